/*
 * One total of a batch close, for a currency and an issuer, with its amount, its tax refund amount
 * and its number of transactions.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="CloseTotal", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class CloseTotal : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer { get; set; }

        /// <summary>
        /// Amounts are decimals here, while ConfirmPurchaseRequest sends its amounts as strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalTaxRefundAmount { get; set; }

        /// <summary>
        /// When an element is absent on reading, this count stays 0, and so does each decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionsCount { get; set; }
    }
}
