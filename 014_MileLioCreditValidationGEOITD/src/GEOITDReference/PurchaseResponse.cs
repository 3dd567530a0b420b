/*
 * Reply to processFinancialPurchase: ResponseCode plus a long TransacctionId, which is 0 when the
 * service omits it.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class PurchaseResponse : Response {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransacctionId { get; set; }
    }
}
