/*
 * Defines the WCF client side of the ITarjetasCierre_400 SOAP contract: the contract interface, a
 * progress-state enum and a response data type for the cancel operation, and a client class that
 * sends calls over a channel. Callers create TarjetasCierre_400Client, choosing an endpoint
 * through one of its constructors. They then call PostearCierre or PostearConsultaUltimoCierre
 * with an ITarjetasCierre_400Cierre, or ConsultarCierre and CancelarCierre with a token string.
 * Each client method passes its argument unchanged to the channel and returns the service's reply,
 * so no state lives here beyond what ClientBase keeps.
 */
namespace MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.RespuestaCancelarCierre", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentr" +
        "ador")]
    [global::System.SerializableAttribute()]
    public partial class ITarjetasCierre_400RespuestaCancelarCierre : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this holder out of binary serialization under the class's
        /// Serializable attribute; the data contract serializer reaches it through ExtensionData
        /// instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// An int defaults to 0, so the code reads 0 until deserialization or a setter assigns it.
        /// </summary>
        private int Resp_CodigoRespuestaField;
        
        private string Resp_MensajeErrorField;
        
        /// <summary>
        /// The DataContractSerializer stores here any incoming elements that match no declared
        /// member and writes them back on reserialization, so newer fields from the service survive
        /// a read-then-write round trip.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// IsRequired=true makes deserialization throw when the response lacks this element,
        /// instead of silently leaving the code at 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Resp_CodigoRespuesta {
            get {
                return this.Resp_CodigoRespuestaField;
            }
            set {
                // The event fires only on a real change: setting 5 when the code is already 5
                // raises nothing.
                if ((this.Resp_CodigoRespuestaField.Equals(value) != true)) {
                    this.Resp_CodigoRespuestaField = value;
                    this.RaisePropertyChanged("Resp_CodigoRespuesta");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Resp_MensajeError {
            get {
                return this.Resp_MensajeErrorField;
            }
            set {
                // ReferenceEquals compares instances, not text, so assigning an equal but distinct
                // string still raises the event, while assigning null over null does not.
                if ((object.ReferenceEquals(this.Resp_MensajeErrorField, value) != true)) {
                    this.Resp_MensajeErrorField = value;
                    this.RaisePropertyChanged("Resp_MensajeError");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Every setter funnels through here, passing the property name that listeners use to tell
        /// which value changed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first keeps a handler removed on another thread,
            // between the null check and the call, from causing a NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="TransactT4_CierreReference.ITarjetasCierre_400")]
    public interface ITarjetasCierre_400 {
        
        /// <summary>
        /// Action and ReplyAction are the SOAP action URIs sent with the request and expected on
        /// the reply; they must match what the service dispatches on, or the call fails.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasCierre_400/PostearCierre", ReplyAction="http://tempuri.org/ITarjetasCierre_400/PostearCierreResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaPostearCierre PostearCierre(MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Cierre Cierre);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasCierre_400/PostearConsultaUltimoCierre", ReplyAction="http://tempuri.org/ITarjetasCierre_400/PostearConsultaUltimoCierreResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaPostearCierre PostearConsultaUltimoCierre(MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Cierre ConsultaUltimoCierre);
        
        /// <summary>
        /// Unlike the two posting operations, which send a whole ITarjetasCierre_400Cierre, this
        /// one and CancelarCierre identify their target only by a token string.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasCierre_400/ConsultarCierre", ReplyAction="http://tempuri.org/ITarjetasCierre_400/ConsultarCierreResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaConsultarCierre ConsultarCierre(string TokenNro);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITarjetasCierre_400/CancelarCierre", ReplyAction="http://tempuri.org/ITarjetasCierre_400/CancelarCierreResponse")]
        MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaCancelarCierre CancelarCierre(string TokenNro);
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.TipoEstadoAvance", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentr" +
        "ador")]
    public enum ITarjetasCierre_400TipoEstadoAvance {
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_SINDEFINIR = 0,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_PENDIENTE_PROCESO = 1,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_ENPROCESO = 2,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_PROCESADA_SIN_CONFIRMAR = 3,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_FINALIZADA_CORRECTAMENTE = 4,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_FINALIZADA_ERROR = 5,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ESTADOAVANCE_CANCELADA = 6,
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TarjetasCierre_400Client : global::System.ServiceModel.ClientBase<MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400>, MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400 {
        
        /// <summary>
        /// With no arguments, ClientBase takes its endpoint from application configuration,
        /// matching the contract name TransactT4_CierreReference.ITarjetasCierre_400; it throws
        /// when the configuration holds several such endpoints.
        /// </summary>
        public TarjetasCierre_400Client() {
        }
        
        /// <summary>
        /// Selects a named endpoint element from configuration, which allows several endpoints for
        /// this contract to coexist.
        /// </summary>
        public TarjetasCierre_400Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes binding and behavior from the named configuration entry, but the address string
        /// given here replaces the configured one.
        /// </summary>
        public TarjetasCierre_400Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TarjetasCierre_400Client(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration at all; binding and address are supplied entirely in code.
        /// </summary>
        public TarjetasCierre_400Client(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Each operation forwards to base.Channel, which ClientBase creates and opens on first
        /// use; transport errors and service faults surface as exceptions from these calls.
        /// </summary>
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaPostearCierre PostearCierre(MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Cierre Cierre) {
            return base.Channel.PostearCierre(Cierre);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaPostearCierre PostearConsultaUltimoCierre(MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Cierre ConsultaUltimoCierre) {
            return base.Channel.PostearConsultaUltimoCierre(ConsultaUltimoCierre);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaConsultarCierre ConsultarCierre(string TokenNro) {
            return base.Channel.ConsultarCierre(TokenNro);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400RespuestaCancelarCierre CancelarCierre(string TokenNro) {
            return base.Channel.CancelarCierre(TokenNro);
        }
    }
}
