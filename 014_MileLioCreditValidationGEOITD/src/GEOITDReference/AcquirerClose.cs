/*
 * One batch close of an acquirer, with its batch, its close date as text and its totals.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="AcquirerClose", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSResponse")]
    public class AcquirerClose : object, System.Runtime.Serialization.IExtensibleDataObject {

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Batch { get; set; }

        /// <summary>
        /// Each element takes its property's name, so renaming a property changes the XML element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CloseDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CloseTotal[] CloseTotals { get; set; }
    }
}
