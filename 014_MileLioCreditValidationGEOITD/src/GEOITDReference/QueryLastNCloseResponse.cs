/*
 * Reply to processQueryLastNClose: ResponseCode plus an Acquirer array, which is null when the
 * service sends none.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryLastNCloseResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class QueryLastNCloseResponse : Response {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Acquirer[] Acquirers { get; set; }
    }
}
