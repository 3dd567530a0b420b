/*
 * Request of processCloseQuery; it declares no members beyond the common Request.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCloseRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class QueryCloseRequest : Request {
    }
}
