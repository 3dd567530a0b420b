/*
 * Reply to processFinancialPurchaseVoidByTicket: ResponseCode plus a long TransacctionId, which is
 * 0 when absent.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseVoidResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class PurchaseVoidResponse : Response {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransacctionId { get; set; }
    }
}
