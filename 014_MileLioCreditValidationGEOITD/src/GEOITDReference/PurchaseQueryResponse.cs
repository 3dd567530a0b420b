/*
 * Reply to processFinancialPurchaseQuery: alongside the inherited integer ResponseCode, it returns
 * the queried purchase's details as strings.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseQueryResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class PurchaseQueryResponse : Response {

        /// <summary>
        /// All fields arrive as text, so numeric values such as Batch must be parsed by the reader.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcquirerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthorizationCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Batch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ci { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer { get; set; }

        /// <summary>
        /// A text code separate from the inherited integer ResponseCode; both arrive in the same
        /// reply.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PosResponseCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ticket { get; set; }
    }
}
