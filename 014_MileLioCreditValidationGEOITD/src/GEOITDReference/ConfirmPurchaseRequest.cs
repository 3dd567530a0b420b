/*
 * Request confirming a purchase, tied to it by TransacctionId, with the amount, currency, invoice
 * data, plan, number of quotas and tax refund.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfirmPurchaseRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class ConfirmPurchaseRequest : Request {

        /// <summary>
        /// Amount and InvoiceAmount travel as text, not numbers, so their format is whatever the
        /// caller writes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Plan, Quotas and TaxRefound are plain ints, sent as 0 when they are not set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Plan { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quotas { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxRefound { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransacctionId { get; set; }
    }
}
