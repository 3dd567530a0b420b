namespace MileLio.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Moneda))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SKUEmpresa))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ProductoEmpresa))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(FacturaCompra))]
    public class Costo : IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, global::MileLio.Commons.Interfaces.ISTAuditableEntity, global::MileLio.Commons.Interfaces.ISTEntity
    {
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDCosto; }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get
            {
                return "IDCosto";
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get
            {
                return "IDCosto";
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get
            {
                return true;
            }
        }

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDCosto
        {
            get
            {
                return _iDCosto;
            }
            set
            {
                if (_iDCosto != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::MileLio.Entities.ObjectState.Added)
                        throw new System.InvalidOperationException("The property '" + "IDCosto" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _iDCosto = value;
                    OnPropertyChanged("IDCosto");
                }
            }
        }
        private long _iDCosto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CostoValor
        {
            get
            {
                return _costoValor;
            }
            set
            {
                if (_costoValor != value)
                {
                    ChangeTracker.RecordOriginalValue("CostoValor", _costoValor);
                    _costoValor = value;
                    OnPropertyChanged("CostoValor");
                }
            }
        }
        private decimal _costoValor;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CostoFinanciero
        {
            get
            {
                return _costoFinanciero;
            }
            set
            {
                if (_costoFinanciero != value)
                {
                    ChangeTracker.RecordOriginalValue("CostoFinanciero", _costoFinanciero);
                    _costoFinanciero = value;
                    OnPropertyChanged("CostoFinanciero");
                }
            }
        }
        private decimal _costoFinanciero;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> PorcetajeCostoSegunda
        {
            get
            {
                return _porcetajeCostoSegunda;
            }
            set
            {
                if (_porcetajeCostoSegunda != value)
                {
                    ChangeTracker.RecordOriginalValue("PorcetajeCostoSegunda", _porcetajeCostoSegunda);
                    _porcetajeCostoSegunda = value;
                    OnPropertyChanged("PorcetajeCostoSegunda");
                }
            }
        }
        private System.Nullable<double> _porcetajeCostoSegunda;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> PorcentajePrevisionObs
        {
            get
            {
                return _porcentajePrevisionObs;
            }
            set
            {
                if (_porcentajePrevisionObs != value)
                {
                    ChangeTracker.RecordOriginalValue("PorcentajePrevisionObs", _porcentajePrevisionObs);
                    _porcentajePrevisionObs = value;
                    OnPropertyChanged("PorcentajePrevisionObs");
                }
            }
        }
        private System.Nullable<double> _porcentajePrevisionObs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> Vigencia
        {
            get
            {
                return _vigencia;
            }
            set
            {
                if (_vigencia != value)
                {
                    ChangeTracker.RecordOriginalValue("Vigencia", _vigencia);
                    _vigencia = value;
                    OnPropertyChanged("Vigencia");
                }
            }
        }
        private System.Nullable<global::System.DateTime> _vigencia;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDMoneda
        {
            get
            {
                return _iDMoneda;
            }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private long _iDMoneda;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
        {
            get
            {
                return _usrCreacion;
            }
            set
            {
                if (_usrCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                    _usrCreacion = value;
                    OnPropertyChanged("UsrCreacion");
                }
            }
        }
        private long _usrCreacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
            set
            {
                if (_fechaCreacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        private global::System.DateTime _fechaCreacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
            set
            {
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private System.Nullable<long> _usrModificacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<global::System.DateTime> FechaModificacion
        {
            get
            {
                return _fechaModificacion;
            }
            set
            {
                if (_fechaModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        private System.Nullable<global::System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        private System.Nullable<double> _dato1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Dato2
        {
            get
            {
                return _dato2;
            }
            set
            {
                if (_dato2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato2", _dato2);
                    _dato2 = value;
                    OnPropertyChanged("Dato2");
                }
            }
        }
        private System.Nullable<double> _dato2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Dato3
        {
            get
            {
                return _dato3;
            }
            set
            {
                if (_dato3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato3", _dato3);
                    _dato3 = value;
                    OnPropertyChanged("Dato3");
                }
            }
        }
        private System.Nullable<double> _dato3;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato4
        {
            get
            {
                return _dato4;
            }
            set
            {
                if (_dato4 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        private string _dato4;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato5
        {
            get
            {
                return _dato5;
            }
            set
            {
                if (_dato5 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                    _dato5 = value;
                    OnPropertyChanged("Dato5");
                }
            }
        }
        private string _dato5;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato6
        {
            get
            {
                return _dato6;
            }
            set
            {
                if (_dato6 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                    _dato6 = value;
                    OnPropertyChanged("Dato6");
                }
            }
        }
        private string _dato6;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDEmpresa
        {
            get
            {
                return _iDEmpresa;
            }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private long _iDEmpresa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> UltimaCompraCosto
        {
            get
            {
                return _ultimaCompraCosto;
            }
            set
            {
                if (_ultimaCompraCosto != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaCompraCosto", _ultimaCompraCosto);
                    _ultimaCompraCosto = value;
                    OnPropertyChanged("UltimaCompraCosto");
                }
            }
        }
        private System.Nullable<decimal> _ultimaCompraCosto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> UltimaCompraIDMoneda
        {
            get
            {
                return _ultimaCompraIDMoneda;
            }
            set
            {
                if (_ultimaCompraIDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaCompraIDMoneda", _ultimaCompraIDMoneda);
                    if (!IsDeserializing)
                    {
                        if (UltimaCompraMoneda != null && UltimaCompraMoneda.IDMoneda != value)
                        {
                            UltimaCompraMoneda = null;
                        }
                    }
                    _ultimaCompraIDMoneda = value;
                    OnPropertyChanged("UltimaCompraIDMoneda");
                }
            }
        }
        private System.Nullable<long> _ultimaCompraIDMoneda;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> UltimaCompraIDDocumento
        {
            get
            {
                return _ultimaCompraIDDocumento;
            }
            set
            {
                if (_ultimaCompraIDDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaCompraIDDocumento", _ultimaCompraIDDocumento);
                    if (!IsDeserializing)
                    {
                        if (UltimaCompraDocumento != null && UltimaCompraDocumento.IDDocumento != value)
                        {
                            UltimaCompraDocumento = null;
                        }
                    }
                    _ultimaCompraIDDocumento = value;
                    OnPropertyChanged("UltimaCompraIDDocumento");
                }
            }
        }
        private System.Nullable<long> _ultimaCompraIDDocumento;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Moneda Moneda
        {
            get
            {
                return _moneda;
            }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged -= FixupProductosEmpresa;
                    }
                    _productosEmpresa = value;
                    if (_productosEmpresa != null)
                    {
                        _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ProductosEmpresa");
                }
            }
        }
        private TrackableCollection<ProductoEmpresa> _productosEmpresa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FacturaCompra UltimaCompraDocumento
        {
            get
            {
                return _ultimaCompraDocumento;
            }
            set
            {
                if (!ReferenceEquals(_ultimaCompraDocumento, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _ultimaCompraDocumento;
                    _ultimaCompraDocumento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUltimaCompraDocumento(previousValue);
                        OnNavigationPropertyChanged("UltimaCompraDocumento");
                    }
                }
            }
        }
        private FacturaCompra _ultimaCompraDocumento;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Moneda UltimaCompraMoneda
        {
            get
            {
                return _ultimaCompraMoneda;
            }
            set
            {
                if (!ReferenceEquals(_ultimaCompraMoneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _ultimaCompraMoneda;
                    _ultimaCompraMoneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUltimaCompraMoneda(previousValue);
                        OnNavigationPropertyChanged("UltimaCompraMoneda");
                    }
                }
            }
        }
        private Moneda _ultimaCompraMoneda;

        #endregion

        #region ChangeTracking
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != global::MileLio.Entities.ObjectState.Added && ChangeTracker.State != global::MileLio.Entities.ObjectState.Deleted)
                ChangeTracker.State = global::MileLio.Entities.ObjectState.Modified;
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        #endregion

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        private void HandleObjectStateChanging(object sender, global::MileLio.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == global::MileLio.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal void HandleCascadeDelete(object sender, global::MileLio.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == global::MileLio.Entities.ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Moneda = null;
            SKUsEmpresa.Clear();
            ProductosEmpresa.Clear();
            UltimaCompraDocumento = null;
            UltimaCompraMoneda = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.CostosSKUs.Contains(this))
            {
                previousValue.CostosSKUs.Remove(this);
            }
            if (Moneda != null)
            {
                if (!Moneda.CostosSKUs.Contains(this))
                {
                    Moneda.CostosSKUs.Add(this);
                }
                if (IDMoneda != Moneda.IDMoneda)
                {
                    IDMoneda = Moneda.IDMoneda;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }
    
        private void FixupUltimaCompraDocumento(FacturaCompra previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.CostosUltimaCompra.Contains(this))
            {
                previousValue.CostosUltimaCompra.Remove(this);
            }
            if (UltimaCompraDocumento != null)
            {
                if (!UltimaCompraDocumento.CostosUltimaCompra.Contains(this))
                {
                    UltimaCompraDocumento.CostosUltimaCompra.Add(this);
                }
                if (UltimaCompraIDDocumento != UltimaCompraDocumento.IDDocumento)
                {
                    UltimaCompraIDDocumento = UltimaCompraDocumento.IDDocumento;
                }
            }
            else if (!skipKeys)
            {
                UltimaCompraIDDocumento = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UltimaCompraDocumento")
                    && (ChangeTracker.OriginalValues["UltimaCompraDocumento"] == UltimaCompraDocumento))
                {
                    ChangeTracker.OriginalValues.Remove("UltimaCompraDocumento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UltimaCompraDocumento", previousValue);
                }
                if (UltimaCompraDocumento != null && !UltimaCompraDocumento.ChangeTracker.ChangeTrackingEnabled)
                {
                    UltimaCompraDocumento.StartTracking();
                }
            }
        }
    
        private void FixupUltimaCompraMoneda(Moneda previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.Costo_SKU.Contains(this))
            {
                previousValue.Costo_SKU.Remove(this);
            }
            if (UltimaCompraMoneda != null)
            {
                if (!UltimaCompraMoneda.Costo_SKU.Contains(this))
                {
                    UltimaCompraMoneda.Costo_SKU.Add(this);
                }
                if (UltimaCompraIDMoneda != UltimaCompraMoneda.IDMoneda)
                {
                    UltimaCompraIDMoneda = UltimaCompraMoneda.IDMoneda;
                }
            }
            else if (!skipKeys)
            {
                UltimaCompraIDMoneda = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UltimaCompraMoneda")
                    && (ChangeTracker.OriginalValues["UltimaCompraMoneda"] == UltimaCompraMoneda))
                {
                    ChangeTracker.OriginalValues.Remove("UltimaCompraMoneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UltimaCompraMoneda", previousValue);
                }
                if (UltimaCompraMoneda != null && !UltimaCompraMoneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    UltimaCompraMoneda.StartTracking();
                }
            }
        }
    
        private void FixupSKUsEmpresa(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    item.Costo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Costo, this))
                    {
                        item.Costo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }
    
        private void FixupProductosEmpresa(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (ProductoEmpresa item in e.NewItems)
                {
                    item.Costo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Costo, this))
                    {
                        item.Costo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            return this.ID > 0? (int)this.ID : base.GetHashCode();
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Costo()
        {
            this.PorcentajePrevisionObs = 0;
            this.PorcetajeCostoSegunda = 0;
        }
        public System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        public void Validate()
        {
               if (IDMoneda == 0 && this.Moneda == null)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Moneda");
 if (IDEmpresa == 0)
                throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Empresa");
 
        }
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        public override string ToString()
        {   
            if(this.Moneda != null) return this.Moneda.Simbolo + " "  + this.CostoValor.ToString();
            else return string.Empty;            
        }
    }
}
