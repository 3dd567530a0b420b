namespace MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.ConsultaTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentra" +
        "dor")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400ConsultaTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Configuracion ConfiguracionField;
        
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
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Configuracion Configuracion {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.Configuracion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentra" +
        "dor")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400Configuracion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.RespuestaPostearConsultaDatosTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentra" +
        "dor")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400RespuestaPostearConsultaDatosTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.RespuestaConsultarDatosTarjeta", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentra" +
        "dor")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400RespuestaConsultarDatosTarjeta : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int EmisorIdField;
        
        private int Resp_CodigoRespuestaField;
        
        private string Resp_MensajeErrorField;
        
        private int Resp_TokenSegundosReConsultarField;
        
        private bool Resp_TransaccionFinalizadaField;
        
        private bool TarjetaAlimentacionField;
        
        private string TarjetaIINField;
        
        private int TarjetaIdField;
        
        private int TarjetaLargoField;
        
        private string TarjetaNroField;
        
        private bool TarjetaPrepagaField;
        
        private bool TarjetaPrestacionesField;
        
        private string TarjetaTipoField;
        
        private string TarjetaUlt4Field;
        
        private string TokenNroField;
        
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
        public int EmisorId {
            get {
                return this.EmisorIdField;
            }
            set {
                if ((this.EmisorIdField.Equals(value) != true)) {
                    this.EmisorIdField = value;
                    this.RaisePropertyChanged("EmisorId");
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
        public bool Resp_TransaccionFinalizada {
            get {
                return this.Resp_TransaccionFinalizadaField;
            }
            set {
                if ((this.Resp_TransaccionFinalizadaField.Equals(value) != true)) {
                    this.Resp_TransaccionFinalizadaField = value;
                    this.RaisePropertyChanged("Resp_TransaccionFinalizada");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool TarjetaAlimentacion {
            get {
                return this.TarjetaAlimentacionField;
            }
            set {
                if ((this.TarjetaAlimentacionField.Equals(value) != true)) {
                    this.TarjetaAlimentacionField = value;
                    this.RaisePropertyChanged("TarjetaAlimentacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TarjetaIIN {
            get {
                return this.TarjetaIINField;
            }
            set {
                if ((object.ReferenceEquals(this.TarjetaIINField, value) != true)) {
                    this.TarjetaIINField = value;
                    this.RaisePropertyChanged("TarjetaIIN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TarjetaId {
            get {
                return this.TarjetaIdField;
            }
            set {
                if ((this.TarjetaIdField.Equals(value) != true)) {
                    this.TarjetaIdField = value;
                    this.RaisePropertyChanged("TarjetaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TarjetaLargo {
            get {
                return this.TarjetaLargoField;
            }
            set {
                if ((this.TarjetaLargoField.Equals(value) != true)) {
                    this.TarjetaLargoField = value;
                    this.RaisePropertyChanged("TarjetaLargo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TarjetaNro {
            get {
                return this.TarjetaNroField;
            }
            set {
                if ((object.ReferenceEquals(this.TarjetaNroField, value) != true)) {
                    this.TarjetaNroField = value;
                    this.RaisePropertyChanged("TarjetaNro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool TarjetaPrepaga {
            get {
                return this.TarjetaPrepagaField;
            }
            set {
                if ((this.TarjetaPrepagaField.Equals(value) != true)) {
                    this.TarjetaPrepagaField = value;
                    this.RaisePropertyChanged("TarjetaPrepaga");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool TarjetaPrestaciones {
            get {
                return this.TarjetaPrestacionesField;
            }
            set {
                if ((this.TarjetaPrestacionesField.Equals(value) != true)) {
                    this.TarjetaPrestacionesField = value;
                    this.RaisePropertyChanged("TarjetaPrestaciones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TarjetaTipo {
            get {
                return this.TarjetaTipoField;
            }
            set {
                if ((object.ReferenceEquals(this.TarjetaTipoField, value) != true)) {
                    this.TarjetaTipoField = value;
                    this.RaisePropertyChanged("TarjetaTipo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TarjetaUlt4 {
            get {
                return this.TarjetaUlt4Field;
            }
            set {
                if ((object.ReferenceEquals(this.TarjetaUlt4Field, value) != true)) {
                    this.TarjetaUlt4Field = value;
                    this.RaisePropertyChanged("TarjetaUlt4");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ITarjetasTransaccion_400.Transaccion", Namespace="http://schemas.datacontract.org/2004/07/TransActV4ConcentradorWS.TransActV4Concentra" +
        "dor")]
    [System.SerializableAttribute()]
    public class ITarjetasTransaccion_400Transaccion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Comportamiento ComportamientoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Configuracion ConfiguracionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EmisorIdField;
        
        private string EmpCodField;
        
        private string EmpHASHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400TransaccionExtendida ExtendidaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FacturaConsumidorFinalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> FacturaMontoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> FacturaMontoGravadoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> FacturaMontoIVAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> FacturaNroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MonedaISOField;
        
        private double MontoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MontoCashBackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MontoPropinaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MultiEmpField;
        
        private string OperacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> TarjetaAlimentacionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TarjetaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TarjetaTipoField;
        
        private string TermCodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TicketOriginalField;
        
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
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Comportamiento Comportamiento {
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
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400Configuracion Configuracion {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EmisorId {
            get {
                return this.EmisorIdField;
            }
            set {
                if ((this.EmisorIdField.Equals(value) != true)) {
                    this.EmisorIdField = value;
                    this.RaisePropertyChanged("EmisorId");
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
        public MileLio.CreditValidation.TransactT4WS.TransactT4_TransaccionReference.ITarjetasTransaccion_400TransaccionExtendida Extendida {
            get {
                return this.ExtendidaField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtendidaField, value) != true)) {
                    this.ExtendidaField = value;
                    this.RaisePropertyChanged("Extendida");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> FacturaConsumidorFinal {
            get {
                return this.FacturaConsumidorFinalField;
            }
            set {
                if ((this.FacturaConsumidorFinalField.Equals(value) != true)) {
                    this.FacturaConsumidorFinalField = value;
                    this.RaisePropertyChanged("FacturaConsumidorFinal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> FacturaMonto {
            get {
                return this.FacturaMontoField;
            }
            set {
                if ((this.FacturaMontoField.Equals(value) != true)) {
                    this.FacturaMontoField = value;
                    this.RaisePropertyChanged("FacturaMonto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> FacturaMontoGravado {
            get {
                return this.FacturaMontoGravadoField;
            }
            set {
                if ((this.FacturaMontoGravadoField.Equals(value) != true)) {
                    this.FacturaMontoGravadoField = value;
                    this.RaisePropertyChanged("FacturaMontoGravado");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> FacturaMontoIVA {
            get {
                return this.FacturaMontoIVAField;
            }
            set {
                if ((this.FacturaMontoIVAField.Equals(value) != true)) {
                    this.FacturaMontoIVAField = value;
                    this.RaisePropertyChanged("FacturaMontoIVA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> FacturaNro {
            get {
                return this.FacturaNroField;
            }
            set {
                if ((this.FacturaNroField.Equals(value) != true)) {
                    this.FacturaNroField = value;
                    this.RaisePropertyChanged("FacturaNro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonedaISO {
            get {
                return this.MonedaISOField;
            }
            set {
                if ((object.ReferenceEquals(this.MonedaISOField, value) != true)) {
                    this.MonedaISOField = value;
                    this.RaisePropertyChanged("MonedaISO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double Monto {
            get {
                return this.MontoField;
            }
            set {
                if ((this.MontoField.Equals(value) != true)) {
                    this.MontoField = value;
                    this.RaisePropertyChanged("Monto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MontoCashBack {
            get {
                return this.MontoCashBackField;
            }
            set {
                if ((this.MontoCashBackField.Equals(value) != true)) {
                    this.MontoCashBackField = value;
                    this.RaisePropertyChanged("MontoCashBack");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MontoPropina {
            get {
                return this.MontoPropinaField;
            }
            set {
                if ((this.MontoPropinaField.Equals(value) != true)) {
                    this.MontoPropinaField = value;
                    this.RaisePropertyChanged("MontoPropina");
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
        public string Operacion {
            get {
                return this.OperacionField;
            }
            set {
                if ((object.ReferenceEquals(this.OperacionField, value) != true)) {
                    this.OperacionField = value;
                    this.RaisePropertyChanged("Operacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TarjetaAlimentacion {
            get {
                return this.TarjetaAlimentacionField;
            }
            set {
                if ((this.TarjetaAlimentacionField.Equals(value) != true)) {
                    this.TarjetaAlimentacionField = value;
                    this.RaisePropertyChanged("TarjetaAlimentacion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TarjetaId {
            get {
                return this.TarjetaIdField;
            }
            set {
                if ((this.TarjetaIdField.Equals(value) != true)) {
                    this.TarjetaIdField = value;
                    this.RaisePropertyChanged("TarjetaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TarjetaTipo {
            get {
                return this.TarjetaTipoField;
            }
            set {
                if ((object.ReferenceEquals(this.TarjetaTipoField, value) != true)) {
                    this.TarjetaTipoField = value;
                    this.RaisePropertyChanged("TarjetaTipo");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TicketOriginal {
            get {
                return this.TicketOriginalField;
            }
            set {
                if ((this.TicketOriginalField.Equals(value) != true)) {
                    this.TicketOriginalField = value;
                    this.RaisePropertyChanged("TicketOriginal");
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
