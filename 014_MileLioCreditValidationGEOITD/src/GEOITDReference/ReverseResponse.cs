/*
 * Reply of processFinancialReverse, declaring no members beyond the inherited ResponseCode.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ReverseResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class ReverseResponse : Response {
    }
}
