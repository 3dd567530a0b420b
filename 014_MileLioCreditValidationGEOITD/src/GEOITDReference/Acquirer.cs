/*
 * Data contract for an acquirer in the GEOITD service's responses, holding its code and its batch
 * closes. ExtensionData keeps elements this class lacks, so they survive a round trip.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="Acquirer", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class Acquirer : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcquirerCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AcquirerClose[] AcquirersClose { get; set; }
    }
}
