/*
 * Base request contract that every request type derives from. It sends the caller's identity
 * fields and a timestamp with each call, and it keeps unknown members for round trips.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="Request", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class Request : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// Holds members that the service sends but this class does not declare, so they survive a
        /// read-modify-send round trip.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Branch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientAppId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PosID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemId { get; set; }

        /// <summary>
        /// The name gives the text layout this field carries; it is sent as a plain string and not
        /// checked here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionDateTimeyyyyMMddHHmmssSSS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the handler first means a subscriber removed on another thread, between the
            // null check and the call, cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
