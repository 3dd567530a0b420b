/*
 * Reply to a batch close ticket request; it adds no members to Response.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="CloseBatchTicketResponse", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class CloseBatchTicketResponse : Response {
    }
}
