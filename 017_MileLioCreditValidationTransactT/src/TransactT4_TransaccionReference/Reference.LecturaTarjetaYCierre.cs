namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.RespuestaCancelarTransaccion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400RespuestaCancelarTransaccion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Resp_CodigoRespuestaField;
        
        private string Resp_MensajeErrorField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Resp_CodigoRespuesta {
            get {
                return this.Resp_CodigoRespuestaField;
            }
            set {
                if ((this.Resp_CodigoRespuestaField.Equals(value) != true)) {
                    this.Resp_CodigoRespuestaField = value;
                    this.RaisePropertyChanged("Resp_CodigoRespuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Resp_MensajeError {
            get {
                return this.Resp_MensajeErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.Resp_MensajeErrorField, value) != true)) {
                    this.Resp_MensajeErrorField = value;
                    this.RaisePropertyChanged("Resp_MensajeError");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TarjetasTransaccion_400Client : System.ServiceModel.ClientBase<ITarjetasTransaccion_400>, ITarjetasTransaccion_400 {
        
        public TarjetasTransaccion_400Client() {
        }
        
        public TarjetasTransaccion_400Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TarjetasTransaccion_400Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TarjetasTransaccion_400Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TarjetasTransaccion_400Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta PostearConsultaDatosTarjeta(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400ConsultaTarjeta ConsultaTarjeta) {
            return base.Channel.PostearConsultaDatosTarjeta(ConsultaTarjeta);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta ConsultarDatosTarjeta(string TokenNro) {
            return base.Channel.ConsultarDatosTarjeta(TokenNro);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccion(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion Transaccion) {
            return base.Channel.PostearTransaccion(Transaccion);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaPostearTransaccion PostearTransaccionBatch(MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Transaccion Transaccion, int Referencia, string Descripcion, int MinutosExpira) {
            return base.Channel.PostearTransaccionBatch(Transaccion, Referencia, Descripcion, MinutosExpira);
        }
        
        public bool ConfirmarPosteoTransaccionBatch(string TokenNro) {
            return base.Channel.ConfirmarPosteoTransaccionBatch(TokenNro);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaConsultarTransaccion ConsultarTransaccion(string TokenNro) {
            return base.Channel.ConsultarTransaccion(TokenNro);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400RespuestaCancelarTransaccion CancelarTransaccion(string TokenNro) {
            return base.Channel.CancelarTransaccion(TokenNro);
        }
    }
}

namespace MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ILecturaTarjeta_400.LecturaTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ILecturaTarjeta_400LecturaTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400Configuracion ConfiguracionField;
        
        private string EmpCodField;
        
        private string EmpHASHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MultiEmpField;
        
        private string TermCodField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400Configuracion Configuracion {
            get {
                return this.ConfiguracionField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfiguracionField, value) != true)) {
                    this.ConfiguracionField = value;
                    this.RaisePropertyChanged("Configuracion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmpCod {
            get {
                return this.EmpCodField;
            }
            set {
                if ((object.ReferenceEquals(this.EmpCodField, value) != true)) {
                    this.EmpCodField = value;
                    this.RaisePropertyChanged("EmpCod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmpHASH {
            get {
                return this.EmpHASHField;
            }
            set {
                if ((object.ReferenceEquals(this.EmpHASHField, value) != true)) {
                    this.EmpHASHField = value;
                    this.RaisePropertyChanged("EmpHASH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MultiEmp {
            get {
                return this.MultiEmpField;
            }
            set {
                if ((this.MultiEmpField.Equals(value) != true)) {
                    this.MultiEmpField = value;
                    this.RaisePropertyChanged("MultiEmp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TermCod {
            get {
                return this.TermCodField;
            }
            set {
                if ((object.ReferenceEquals(this.TermCodField, value) != true)) {
                    this.TermCodField = value;
                    this.RaisePropertyChanged("TermCod");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ILecturaTarjeta_400.Configuracion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ILecturaTarjeta_400Configuracion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> GUIModoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ModoEmulacionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GUIModo {
            get {
                return this.GUIModoField;
            }
            set {
                if ((this.GUIModoField.Equals(value) != true)) {
                    this.GUIModoField = value;
                    this.RaisePropertyChanged("GUIModo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ModoEmulacion {
            get {
                return this.ModoEmulacionField;
            }
            set {
                if ((this.ModoEmulacionField.Equals(value) != true)) {
                    this.ModoEmulacionField = value;
                    this.RaisePropertyChanged("ModoEmulacion");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ILecturaTarjeta_400.RespuestaPostearLecturaTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ILecturaTarjeta_400RespuestaPostearLecturaTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int Resp_CodigoRespuestaField;
        
        private string Resp_MensajeErrorField;
        
        private string TokenNroField;
        
        private int TokenSegundosConsultarField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Resp_CodigoRespuesta {
            get {
                return this.Resp_CodigoRespuestaField;
            }
            set {
                if ((this.Resp_CodigoRespuestaField.Equals(value) != true)) {
                    this.Resp_CodigoRespuestaField = value;
                    this.RaisePropertyChanged("Resp_CodigoRespuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Resp_MensajeError {
            get {
                return this.Resp_MensajeErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.Resp_MensajeErrorField, value) != true)) {
                    this.Resp_MensajeErrorField = value;
                    this.RaisePropertyChanged("Resp_MensajeError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TokenNro {
            get {
                return this.TokenNroField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenNroField, value) != true)) {
                    this.TokenNroField = value;
                    this.RaisePropertyChanged("TokenNro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TokenSegundosConsultar {
            get {
                return this.TokenSegundosConsultarField;
            }
            set {
                if ((this.TokenSegundosConsultarField.Equals(value) != true)) {
                    this.TokenSegundosConsultarField = value;
                    this.RaisePropertyChanged("TokenSegundosConsultar");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ILecturaTarjeta_400.RespuestaConsultarLecturaTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ILecturaTarjeta_400RespuestaConsultarLecturaTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string MsgRespuestaField;
        
        private int Resp_CodigoRespuestaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400TipoEstadoAvance Resp_EstadoAvanceField;
        
        private bool Resp_LecturaFinalizadaField;
        
        private string Resp_MensajeErrorField;
        
        private int Resp_TokenSegundosReConsultarField;
        
        private string TokenNroField;
        
        private string Track1Field;
        
        private string Track2Field;
        
        private string Track3Field;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MsgRespuesta {
            get {
                return this.MsgRespuestaField;
            }
            set {
                if ((object.ReferenceEquals(this.MsgRespuestaField, value) != true)) {
                    this.MsgRespuestaField = value;
                    this.RaisePropertyChanged("MsgRespuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Resp_CodigoRespuesta {
            get {
                return this.Resp_CodigoRespuestaField;
            }
            set {
                if ((this.Resp_CodigoRespuestaField.Equals(value) != true)) {
                    this.Resp_CodigoRespuestaField = value;
                    this.RaisePropertyChanged("Resp_CodigoRespuesta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400TipoEstadoAvance Resp_EstadoAvance {
            get {
                return this.Resp_EstadoAvanceField;
            }
            set {
                if ((this.Resp_EstadoAvanceField.Equals(value) != true)) {
                    this.Resp_EstadoAvanceField = value;
                    this.RaisePropertyChanged("Resp_EstadoAvance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Resp_LecturaFinalizada {
            get {
                return this.Resp_LecturaFinalizadaField;
            }
            set {
                if ((this.Resp_LecturaFinalizadaField.Equals(value) != true)) {
                    this.Resp_LecturaFinalizadaField = value;
                    this.RaisePropertyChanged("Resp_LecturaFinalizada");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Resp_MensajeError {
            get {
                return this.Resp_MensajeErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.Resp_MensajeErrorField, value) != true)) {
                    this.Resp_MensajeErrorField = value;
                    this.RaisePropertyChanged("Resp_MensajeError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Resp_TokenSegundosReConsultar {
            get {
                return this.Resp_TokenSegundosReConsultarField;
            }
            set {
                if ((this.Resp_TokenSegundosReConsultarField.Equals(value) != true)) {
                    this.Resp_TokenSegundosReConsultarField = value;
                    this.RaisePropertyChanged("Resp_TokenSegundosReConsultar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TokenNro {
            get {
                return this.TokenNroField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenNroField, value) != true)) {
                    this.TokenNroField = value;
                    this.RaisePropertyChanged("TokenNro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Track1 {
            get {
                return this.Track1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Track1Field, value) != true)) {
                    this.Track1Field = value;
                    this.RaisePropertyChanged("Track1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Track2 {
            get {
                return this.Track2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Track2Field, value) != true)) {
                    this.Track2Field = value;
                    this.RaisePropertyChanged("Track2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Track3 {
            get {
                return this.Track3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Track3Field, value) != true)) {
                    this.Track3Field = value;
                    this.RaisePropertyChanged("Track3");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LecturaTarjeta_400Client : System.ServiceModel.ClientBase<ILecturaTarjeta_400>, ILecturaTarjeta_400 {
        
        public LecturaTarjeta_400Client() {
        }
        
        public LecturaTarjeta_400Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LecturaTarjeta_400Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LecturaTarjeta_400Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LecturaTarjeta_400Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400RespuestaPostearLecturaTarjeta PostearLecturaTarjeta(MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400LecturaTarjeta LecturaTarjeta) {
            return base.Channel.PostearLecturaTarjeta(LecturaTarjeta);
        }
        
        public MileLio.CreditValidation.TransactT4WS.TransactT4_LecturaTarjetaReference.ILecturaTarjeta_400RespuestaConsultarLecturaTarjeta ConsultarLecturaTarjeta(string TokenNro) {
            return base.Channel.ConsultarLecturaTarjeta(TokenNro);
        }
    }
}

namespace MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.Cierre", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ITarjetasCierre_400Cierre : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> CierreCentralizadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Comportamiento ComportamientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Configuracion ConfiguracionField;
        
        private string EmpCodField;
        
        private string EmpHASHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MultiEmpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ProcesadorIdField;
        
        private string TermCodField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> CierreCentralizado {
            get {
                return this.CierreCentralizadoField;
            }
            set {
                if ((this.CierreCentralizadoField.Equals(value) != true)) {
                    this.CierreCentralizadoField = value;
                    this.RaisePropertyChanged("CierreCentralizado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Comportamiento Comportamiento {
            get {
                return this.ComportamientoField;
            }
            set {
                if ((object.ReferenceEquals(this.ComportamientoField, value) != true)) {
                    this.ComportamientoField = value;
                    this.RaisePropertyChanged("Comportamiento");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.CreditValidation.TransactT4WS.TransactT4_CierreReference.ITarjetasCierre_400Configuracion Configuracion {
            get {
                return this.ConfiguracionField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfiguracionField, value) != true)) {
                    this.ConfiguracionField = value;
                    this.RaisePropertyChanged("Configuracion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmpCod {
            get {
                return this.EmpCodField;
            }
            set {
                if ((object.ReferenceEquals(this.EmpCodField, value) != true)) {
                    this.EmpCodField = value;
                    this.RaisePropertyChanged("EmpCod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmpHASH {
            get {
                return this.EmpHASHField;
            }
            set {
                if ((object.ReferenceEquals(this.EmpHASHField, value) != true)) {
                    this.EmpHASHField = value;
                    this.RaisePropertyChanged("EmpHASH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MultiEmp {
            get {
                return this.MultiEmpField;
            }
            set {
                if ((this.MultiEmpField.Equals(value) != true)) {
                    this.MultiEmpField = value;
                    this.RaisePropertyChanged("MultiEmp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ProcesadorId {
            get {
                return this.ProcesadorIdField;
            }
            set {
                if ((this.ProcesadorIdField.Equals(value) != true)) {
                    this.ProcesadorIdField = value;
                    this.RaisePropertyChanged("ProcesadorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TermCod {
            get {
                return this.TermCodField;
            }
            set {
                if ((object.ReferenceEquals(this.TermCodField, value) != true)) {
                    this.TermCodField = value;
                    this.RaisePropertyChanged("TermCod");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.Comportamiento", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ITarjetasCierre_400Comportamiento : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ModificarProcesadorIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ModificarProcesadorId {
            get {
                return this.ModificarProcesadorIdField;
            }
            set {
                if ((this.ModificarProcesadorIdField.Equals(value) != true)) {
                    this.ModificarProcesadorIdField = value;
                    this.RaisePropertyChanged("ModificarProcesadorId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasCierre_400.Configuracion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concent" +
        "rador")]
    [System.SerializableAttribute()]
    public class ITarjetasCierre_400Configuracion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> GUIModoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ImpresionCopiasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ImpresionModoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImpresionNombreImpresoraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ImpresionTipoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ImpresionTipoImpresoraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ModoEmulacionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GUIModo {
            get {
                return this.GUIModoField;
            }
            set {
                if ((this.GUIModoField.Equals(value) != true)) {
                    this.GUIModoField = value;
                    this.RaisePropertyChanged("GUIModo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ImpresionCopias {
            get {
                return this.ImpresionCopiasField;
            }
            set {
                if ((this.ImpresionCopiasField.Equals(value) != true)) {
                    this.ImpresionCopiasField = value;
                    this.RaisePropertyChanged("ImpresionCopias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ImpresionModo {
            get {
                return this.ImpresionModoField;
            }
            set {
                if ((this.ImpresionModoField.Equals(value) != true)) {
                    this.ImpresionModoField = value;
                    this.RaisePropertyChanged("ImpresionModo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImpresionNombreImpresora {
            get {
                return this.ImpresionNombreImpresoraField;
            }
            set {
                if ((object.ReferenceEquals(this.ImpresionNombreImpresoraField, value) != true)) {
                    this.ImpresionNombreImpresoraField = value;
                    this.RaisePropertyChanged("ImpresionNombreImpresora");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ImpresionTipo {
            get {
                return this.ImpresionTipoField;
            }
            set {
                if ((this.ImpresionTipoField.Equals(value) != true)) {
                    this.ImpresionTipoField = value;
                    this.RaisePropertyChanged("ImpresionTipo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ImpresionTipoImpresora {
            get {
                return this.ImpresionTipoImpresoraField;
            }
            set {
                if ((this.ImpresionTipoImpresoraField.Equals(value) != true)) {
                    this.ImpresionTipoImpresoraField = value;
                    this.RaisePropertyChanged("ImpresionTipoImpresora");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ModoEmulacion {
            get {
                return this.ModoEmulacionField;
            }
            set {
                if ((this.ModoEmulacionField.Equals(value) != true)) {
                    this.ModoEmulacionField = value;
                    this.RaisePropertyChanged("ModoEmulacion");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
