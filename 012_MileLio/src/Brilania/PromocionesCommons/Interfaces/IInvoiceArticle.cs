namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Invoice line as the promotions see it.
    /// </summary>
    public interface IInvoiceArticle
    {
        string InvoiceArticleID { get; }
        string ArticleCode { get; }
        bool IsReturnItem { get; }
        decimal ItemUnitPrice { get; }
    }
}
