/*
 * Request for processFinancialPurchase: the common Request fields plus amounts, currency, invoice
 * data, issuer, plan and tax details.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class PurchaseRequest : Request {

        /// <summary>
        /// Amounts travel as strings, so whoever fills them sets their number format; nothing here
        /// validates them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedToReadCard { get; set; }

        /// <summary>
        /// Plan, Quotas and TaxRefound are integers that default to 0 when unset, and they are
        /// serialized even at that default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Plan { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quotas { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxRefound { get; set; }
    }
}
