#pragma warning disable 1591

namespace MileLio.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.CodigoBarra))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.DatosEmpresa))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Orden))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.OrdenEntregaParcial))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Pedido))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.PrecioProveedor))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Remito))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Transporte))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.UnidadFisica))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.ProductoEmpresa))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.ChequeEmitido))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.FacturaCompra))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Recibo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Empresa))]
    public partial class Proveedor : global::MileLio.Commons.Interfaces.ISTEntity, IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, global::MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get
            {
                return _iDProveedor;
            }
        }
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName { get { return "IDProveedor"; } }
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName { get { return "IDProveedor"; } }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID { get { return true; } }
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDProveedor
        {
            get
            {
                return _iDProveedor;
            }
            set
            {
                if (_iDProveedor != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new global::System.InvalidOperationException("The property '" + "IDProveedor" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }
        private long _iDProveedor;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NumRegImpositivo
        {
            get
            {
                return _numRegImpositivo;
            }
            set
            {
                if (_numRegImpositivo != value)
                {
                    ChangeTracker.RecordOriginalValue("NumRegImpositivo", _numRegImpositivo);
                    _numRegImpositivo = value;
                    OnPropertyChanged("NumRegImpositivo");
                }
            }
        }
        private string _numRegImpositivo;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDDatosEmpresa
        {
            get
            {
                return _iDDatosEmpresa;
            }
            set
            {
                if (_iDDatosEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDatosEmpresa", _iDDatosEmpresa);
                    if (!IsDeserializing)
                    {
                        if (DatosEmpresa != null && DatosEmpresa.IDDatosEmpresa != value)
                        {
                            DatosEmpresa = null;
                        }
                    }
                    _iDDatosEmpresa = value;
                    OnPropertyChanged("IDDatosEmpresa");
                }
            }
        }
        private long _iDDatosEmpresa;
    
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> UsrModificacion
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
        private global::System.Nullable<long> _usrModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaModificacion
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
        private global::System.Nullable<global::System.DateTime> _fechaModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<double> Dato1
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
        private global::System.Nullable<double> _dato1;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<double> Dato2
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
        private global::System.Nullable<double> _dato2;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<double> Dato3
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
        private global::System.Nullable<double> _dato3;
    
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
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Borrado
        {
            get
            {
                return _borrado;
            }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email != value)
                {
                    ChangeTracker.RecordOriginalValue("Email", _email);
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Notas
        {
            get
            {
                return _notas;
            }
            set
            {
                if (_notas != value)
                {
                    ChangeTracker.RecordOriginalValue("Notas", _notas);
                    _notas = value;
                    OnPropertyChanged("Notas");
                }
            }
        }
        private string _notas;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RazonSocial
        {
            get
            {
                return _razonSocial;
            }
            set
            {
                if (_razonSocial != value)
                {
                    ChangeTracker.RecordOriginalValue("RazonSocial", _razonSocial);
                    _razonSocial = value;
                    OnPropertyChanged("RazonSocial");
                }
            }
        }
        private string _razonSocial;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefono1
        {
            get
            {
                return _telefono1;
            }
            set
            {
                if (_telefono1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono1", _telefono1);
                    _telefono1 = value;
                    OnPropertyChanged("Telefono1");
                }
            }
        }
        private string _telefono1;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefono2
        {
            get
            {
                return _telefono2;
            }
            set
            {
                if (_telefono2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Telefono2", _telefono2);
                    _telefono2 = value;
                    OnPropertyChanged("Telefono2");
                }
            }
        }
        private string _telefono2;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                if (_fax != value)
                {
                    ChangeTracker.RecordOriginalValue("Fax", _fax);
                    _fax = value;
                    OnPropertyChanged("Fax");
                }
            }
        }
        private string _fax;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NroContabilidad
        {
            get
            {
                return _nroContabilidad;
            }
            set
            {
                if (_nroContabilidad != value)
                {
                    ChangeTracker.RecordOriginalValue("NroContabilidad", _nroContabilidad);
                    _nroContabilidad = value;
                    OnPropertyChanged("NroContabilidad");
                }
            }
        }
        private string _nroContabilidad;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EsProveedorPlaza
        {
            get
            {
                return _esProveedorPlaza;
            }
            set
            {
                if (_esProveedorPlaza != value)
                {
                    ChangeTracker.RecordOriginalValue("EsProveedorPlaza", _esProveedorPlaza);
                    _esProveedorPlaza = value;
                    OnPropertyChanged("EsProveedorPlaza");
                }
            }
        }
        private bool _esProveedorPlaza;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> IDEmpresa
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
                    if (!IsDeserializing)
                    {
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        private global::System.Nullable<long> _iDEmpresa;

        #endregion

        #region Navigation Properties
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.CodigoBarra> CodigosBarras
        {
            get
            {
                if (_codigosBarras == null)
                {
                    _codigosBarras = new TrackableCollection<MileLio.Entities.CodigoBarra>();
                    _codigosBarras.CollectionChanged += FixupCodigosBarras;
                }
                return _codigosBarras;
            }
            set
            {
                if (!ReferenceEquals(_codigosBarras, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_codigosBarras != null)
                    {
                        _codigosBarras.CollectionChanged -= FixupCodigosBarras;
                    }
                    _codigosBarras = value;
                    if (_codigosBarras != null)
                    {
                        _codigosBarras.CollectionChanged += FixupCodigosBarras;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CodigosBarras");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.CodigoBarra> _codigosBarras;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.Entities.DatosEmpresa DatosEmpresa
        {
            get
            {
                return _datosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_datosEmpresa, value))
                {
                    MileLio.Entities.DatosEmpresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _datosEmpresa;
                    _datosEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDatosEmpresa(previousValue);
                        OnNavigationPropertyChanged("DatosEmpresa");
                    }
                }
            }
        }
        private MileLio.Entities.DatosEmpresa _datosEmpresa;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Orden> Ordenes
        {
            get
            {
                if (_ordenes == null)
                {
                    _ordenes = new TrackableCollection<MileLio.Entities.Orden>();
                    _ordenes.CollectionChanged += FixupOrdenes;
                }
                return _ordenes;
            }
            set
            {
                if (!ReferenceEquals(_ordenes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_ordenes != null)
                    {
                        _ordenes.CollectionChanged -= FixupOrdenes;
                    }
                    _ordenes = value;
                    if (_ordenes != null)
                    {
                        _ordenes.CollectionChanged += FixupOrdenes;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Ordenes");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Orden> _ordenes;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.OrdenEntregaParcial> EntregasParcialesOrden
        {
            get
            {
                if (_entregasParcialesOrden == null)
                {
                    _entregasParcialesOrden = new TrackableCollection<MileLio.Entities.OrdenEntregaParcial>();
                    _entregasParcialesOrden.CollectionChanged += FixupEntregasParcialesOrden;
                }
                return _entregasParcialesOrden;
            }
            set
            {
                if (!ReferenceEquals(_entregasParcialesOrden, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_entregasParcialesOrden != null)
                    {
                        _entregasParcialesOrden.CollectionChanged -= FixupEntregasParcialesOrden;
                    }
                    _entregasParcialesOrden = value;
                    if (_entregasParcialesOrden != null)
                    {
                        _entregasParcialesOrden.CollectionChanged += FixupEntregasParcialesOrden;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("EntregasParcialesOrden");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.OrdenEntregaParcial> _entregasParcialesOrden;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Pedido> Pedidos
        {
            get
            {
                if (_pedidos == null)
                {
                    _pedidos = new TrackableCollection<MileLio.Entities.Pedido>();
                    _pedidos.CollectionChanged += FixupPedidos;
                }
                return _pedidos;
            }
            set
            {
                if (!ReferenceEquals(_pedidos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_pedidos != null)
                    {
                        _pedidos.CollectionChanged -= FixupPedidos;
                    }
                    _pedidos = value;
                    if (_pedidos != null)
                    {
                        _pedidos.CollectionChanged += FixupPedidos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Pedidos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Pedido> _pedidos;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.PrecioProveedor> PreciosProveedoresSKUs
        {
            get
            {
                if (_preciosProveedoresSKUs == null)
                {
                    _preciosProveedoresSKUs = new TrackableCollection<MileLio.Entities.PrecioProveedor>();
                    _preciosProveedoresSKUs.CollectionChanged += FixupPreciosProveedoresSKUs;
                }
                return _preciosProveedoresSKUs;
            }
            set
            {
                if (!ReferenceEquals(_preciosProveedoresSKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_preciosProveedoresSKUs != null)
                    {
                        _preciosProveedoresSKUs.CollectionChanged -= FixupPreciosProveedoresSKUs;
                    }
                    _preciosProveedoresSKUs = value;
                    if (_preciosProveedoresSKUs != null)
                    {
                        _preciosProveedoresSKUs.CollectionChanged += FixupPreciosProveedoresSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("PreciosProveedoresSKUs");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.PrecioProveedor> _preciosProveedoresSKUs;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Remito> Remitos
        {
            get
            {
                if (_remitos == null)
                {
                    _remitos = new TrackableCollection<MileLio.Entities.Remito>();
                    _remitos.CollectionChanged += FixupRemitos;
                }
                return _remitos;
            }
            set
            {
                if (!ReferenceEquals(_remitos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_remitos != null)
                    {
                        _remitos.CollectionChanged -= FixupRemitos;
                    }
                    _remitos = value;
                    if (_remitos != null)
                    {
                        _remitos.CollectionChanged += FixupRemitos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Remitos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Remito> _remitos;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Transporte> Transportes
        {
            get
            {
                if (_transportes == null)
                {
                    _transportes = new TrackableCollection<MileLio.Entities.Transporte>();
                    _transportes.CollectionChanged += FixupTransportes;
                }
                return _transportes;
            }
            set
            {
                if (!ReferenceEquals(_transportes, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_transportes != null)
                    {
                        _transportes.CollectionChanged -= FixupTransportes;
                    }
                    _transportes = value;
                    if (_transportes != null)
                    {
                        _transportes.CollectionChanged += FixupTransportes;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Transportes");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Transporte> _transportes;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.UnidadFisica> UnidadesFisicas
        {
            get
            {
                if (_unidadesFisicas == null)
                {
                    _unidadesFisicas = new TrackableCollection<MileLio.Entities.UnidadFisica>();
                    _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                }
                return _unidadesFisicas;
            }
            set
            {
                if (!ReferenceEquals(_unidadesFisicas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged -= FixupUnidadesFisicas;
                    }
                    _unidadesFisicas = value;
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("UnidadesFisicas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.UnidadFisica> _unidadesFisicas;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.ProductoEmpresa> ProductosEmpresa
        {
            get
            {
                if (_productosEmpresa == null)
                {
                    _productosEmpresa = new TrackableCollection<MileLio.Entities.ProductoEmpresa>();
                    _productosEmpresa.CollectionChanged += FixupProductosEmpresa;
                }
                return _productosEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_productosEmpresa, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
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
        private TrackableCollection<MileLio.Entities.ProductoEmpresa> _productosEmpresa;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.ChequeEmitido> ChequesEmitidos
        {
            get
            {
                if (_chequesEmitidos == null)
                {
                    _chequesEmitidos = new TrackableCollection<MileLio.Entities.ChequeEmitido>();
                    _chequesEmitidos.CollectionChanged += FixupChequesEmitidos;
                }
                return _chequesEmitidos;
            }
            set
            {
                if (!ReferenceEquals(_chequesEmitidos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_chequesEmitidos != null)
                    {
                        _chequesEmitidos.CollectionChanged -= FixupChequesEmitidos;
                    }
                    _chequesEmitidos = value;
                    if (_chequesEmitidos != null)
                    {
                        _chequesEmitidos.CollectionChanged += FixupChequesEmitidos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("ChequesEmitidos");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.ChequeEmitido> _chequesEmitidos;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.FacturaCompra> FacturasCompra
        {
            get
            {
                if (_facturasCompra == null)
                {
                    _facturasCompra = new TrackableCollection<MileLio.Entities.FacturaCompra>();
                    _facturasCompra.CollectionChanged += FixupFacturasCompra;
                }
                return _facturasCompra;
            }
            set
            {
                if (!ReferenceEquals(_facturasCompra, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged -= FixupFacturasCompra;
                    }
                    _facturasCompra = value;
                    if (_facturasCompra != null)
                    {
                        _facturasCompra.CollectionChanged += FixupFacturasCompra;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FacturasCompra");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.FacturaCompra> _facturasCompra;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Recibo> RECIBO
        {
            get
            {
                if (_rECIBO == null)
                {
                    _rECIBO = new TrackableCollection<MileLio.Entities.Recibo>();
                    _rECIBO.CollectionChanged += FixupRECIBO;
                }
                return _rECIBO;
            }
            set
            {
                if (!ReferenceEquals(_rECIBO, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new global::System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_rECIBO != null)
                    {
                        _rECIBO.CollectionChanged -= FixupRECIBO;
                    }
                    _rECIBO = value;
                    if (_rECIBO != null)
                    {
                        _rECIBO.CollectionChanged += FixupRECIBO;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("RECIBO");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Recibo> _rECIBO;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MileLio.Entities.Empresa Empresa
        {
            get
            {
                return _empresa;
            }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    MileLio.Entities.Empresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        private MileLio.Entities.Empresa _empresa;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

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
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
	    }

        protected bool IsDeserializing { get; private set; }

        [global::System.Runtime.Serialization.OnDeserializingAttribute]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [global::System.Runtime.Serialization.OnDeserializedAttribute]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            CodigosBarras.Clear();
            DatosEmpresa = null;
            Ordenes.Clear();
            EntregasParcialesOrden.Clear();
            Pedidos.Clear();
            PreciosProveedoresSKUs.Clear();
            Remitos.Clear();
            Transportes.Clear();
            UnidadesFisicas.Clear();
            ProductosEmpresa.Clear();
            ChequesEmitidos.Clear();
            FacturasCompra.Clear();
            RECIBO.Clear();
            Empresa = null;
        }

        #endregion


        #region Association Fixup
    
        private void FixupDatosEmpresa(MileLio.Entities.DatosEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (previousValue != null && previousValue.Proveedores.Contains(this))
            {
                previousValue.Proveedores.Remove(this);
            }
    
            if (DatosEmpresa != null)
            {
                if (!DatosEmpresa.Proveedores.Contains(this))
                {
                    DatosEmpresa.Proveedores.Add(this);
                }
    
                IDDatosEmpresa = DatosEmpresa.IDDatosEmpresa;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DatosEmpresa")
                    && (ChangeTracker.OriginalValues["DatosEmpresa"] == DatosEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("DatosEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DatosEmpresa", previousValue);
                }
                if (DatosEmpresa != null && !DatosEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    DatosEmpresa.StartTracking();
                }
            }
        }
    
        private void FixupEmpresa(MileLio.Entities.Empresa previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (previousValue != null && previousValue.Proveedor.Contains(this))
            {
                previousValue.Proveedor.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.Proveedor.Contains(this))
                {
                    Empresa.Proveedor.Add(this);
                }
    
                IDEmpresa = Empresa.IDEmpresa;
            } 
            else if (!skipKeys)
            {
                IDEmpresa = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && (ChangeTracker.OriginalValues["Empresa"] == Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }

        private void FixupCodigosBarras(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.CodigoBarra item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CodigosBarras", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.CodigoBarra item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CodigosBarras", item);
                    }
                }
            }
        }
    
        private void FixupOrdenes(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.Orden item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Ordenes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.Orden item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Ordenes", item);
                    }
                }
            }
        }
    
        private void FixupEntregasParcialesOrden(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.OrdenEntregaParcial item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EntregasParcialesOrden", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.OrdenEntregaParcial item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EntregasParcialesOrden", item);
                    }
                }
            }
        }
    
        private void FixupPedidos(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.Pedido item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Pedidos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.Pedido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Pedidos", item);
                    }
                }
            }
        }
    
        private void FixupPreciosProveedoresSKUs(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.PrecioProveedor item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PreciosProveedoresSKUs", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.PrecioProveedor item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PreciosProveedoresSKUs", item);
                    }
                }
            }
        }
    
        private void FixupRemitos(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.Remito item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Remitos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Remitos", item);
                    }
                }
            }
        }
    
        private void FixupTransportes(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.Transporte item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Transportes", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.Transporte item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Transportes", item);
                    }
                }
            }
        }
    
        private void FixupUnidadesFisicas(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.UnidadFisica item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("UnidadesFisicas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.UnidadFisica item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesFisicas", item);
                    }
                }
            }
        }
    
        private void FixupProductosEmpresa(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.ProductoEmpresa item in e.NewItems)
                {
                    item.Proveedor = this;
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
                foreach (MileLio.Entities.ProductoEmpresa item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ProductosEmpresa", item);
                    }
                }
            }
        }
    
        private void FixupChequesEmitidos(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.ChequeEmitido item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ChequesEmitidos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.ChequeEmitido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ChequesEmitidos", item);
                    }
                }
            }
        }
    
        private void FixupFacturasCompra(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.FacturaCompra item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasCompra", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.FacturaCompra item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasCompra", item);
                    }
                }
            }
        }
    
        private void FixupRECIBO(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // this will be fixed up after deserialization is complete
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MileLio.Entities.Recibo item in e.NewItems)
                {
                    item.Proveedor = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RECIBO", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MileLio.Entities.Recibo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Proveedor, this))
                    {
                        item.Proveedor = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RECIBO", item);
                    }
                }
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
