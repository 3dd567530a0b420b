/*
 * Request to cancel a purchase, which it names by TransacctionId; the property's spelling is the
 * XML element name.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="CancelPurchaseRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class CancelPurchaseRequest : Request {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransacctionId { get; set; }
    }
}
