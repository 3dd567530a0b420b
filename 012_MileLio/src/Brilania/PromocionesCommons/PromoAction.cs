namespace Brilania.PromocionesCommons
{
    /// <summary>
    /// One result of running a promotion: a discount (or a price) for the invoice or one of its
    /// lines. ShowMessage asks to show the promotion's message.
    /// </summary>
    public class PromoAction
    {
        public PromoActionsEnum Action { get; set; }
        public decimal Discount { get; set; }
        public string InvoiceArticleID { get; set; }
        public bool ShowMessage { get; set; }
        public long PromoID { get; set; }
        public string Message { get; set; }

        public PromoAction(PromoActionsEnum action, decimal discount)
        {
            Action = action;
            Discount = discount;
        }

        public PromoAction(PromoActionsEnum action, decimal discount, string invoiceArticleID, bool showMessage) : this(action, discount)
        {
            InvoiceArticleID = invoiceArticleID;
            ShowMessage = showMessage;
        }
    }
}
