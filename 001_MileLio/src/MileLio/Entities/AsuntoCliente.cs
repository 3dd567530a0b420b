/*
 * Holds one record of type AsuntoCliente as a self-tracking entity: each property setter records
 * the old value in its ObjectChangeTracker, marks the object Modified and raises PropertyChanged.
 * Each foreign-key column is paired with a navigation reference. The key setters drop a reference
 * that no longer matches, and the Fixup methods copy the key from a newly set reference and keep
 * the other side's AsuntosCliente or AsuntosClientes collection in step. While IsDeserializing is
 * set, all this syncing is skipped. Tracking is switched on only once deserialization finishes.
 * Deleting the object clears every reference, and the rest of the program sees the status through
 * EstadoAsuntoCliente, with defaults applied in Validate.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
	/// <summary>
	/// IsReference=true makes the data contract serializer keep object identity, so the two-way
	/// links (this entity in a related entity's collection, which points back here) serialise as
	/// references rather than as endless nested copies. The KnownType list names every type
	/// reachable through the navigation properties below.
	/// </summary>
	[DataContract(IsReference=true)]
    [KnownType(typeof(Area))]
    [KnownType(typeof(TipoAsuntoCliente))]
    [KnownType(typeof(UnidadFisica))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(AsuntoClienteEvento))]
    public class AsuntoCliente: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
        /// <summary>
        /// This is a read-only alias of IDAsuntoCliente for code that works on entities
        /// generically. It has no setter, so it is not serialised; IDAsuntoCliente carries the key.
        /// </summary>
        [IgnoreDataMember]
        public long ID        
        { 
            get { return _iDAsuntoCliente; }
        }
    
        /// <summary>
        /// Gives the key property's name without needing an instance. It must stay equal to
        /// IDPropertyName and to the name of the real key property below.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDAsuntoCliente"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDAsuntoCliente"; } }
    
        /// <summary>
        /// True means the key is the single column IDAsuntoCliente. There is no composite key.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public  bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDAsuntoCliente
        {
            get { return _iDAsuntoCliente; }
            set
            {
                // The guard makes a no-op assignment do nothing at all: no state change and no
                // event.
                if (_iDAsuntoCliente != value)
                {
                    // The key is frozen once the object is tracked and past Added. For example, a
                    // tracked Unchanged entity with key 10 that is set to 11 throws. The same
                    // change on an untracked or newly Added entity goes through.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDAsuntoCliente' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDAsuntoCliente = value;
                    OnPropertyChanged("IDAsuntoCliente");
                }
            }
        }
        private long _iDAsuntoCliente;
    
        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                // Strings compare by value here, so setting an equal string does not mark the
                // entity Modified.
                if (_comentarios != value)
                {
                    // The old value is recorded before the field is overwritten. This order is
                    // needed because the tracker must see the value as it stood before the change.
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;
    
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        /// <summary>
        /// The raw status number has an internal setter, so outside this assembly the status is
        /// changed only through the EstadoAsuntoCliente wrapper near the end of the class.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            internal set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;
    
        [DataMember]
        public Nullable<System.DateTime> Vigencia
        {
            get { return _vigencia; }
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
        private Nullable<System.DateTime> _vigencia;
    
        /// <summary>
        /// This nullable foreign key pairs with the UsuarioResponsable reference and is matched
        /// against that object's IDUsuario.
        /// </summary>
        [DataMember]
        public Nullable<long> IDUsuarioResponsable
        {
            get { return _iDUsuarioResponsable; }
            set
            {
                if (_iDUsuarioResponsable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioResponsable", _iDUsuarioResponsable);
                    // During deserialization the key and the reference can arrive in either order,
                    // so the reference is not touched then. Otherwise a key read before its object
                    // could wipe the object out.
                    if (!IsDeserializing)
                    {
                        // Example: the reference holds user 5 and the key is set to 7. The
                        // reference is set to null, and FixupUsuarioResponsable runs through the
                        // nested setter and sets the key to null. Execution then returns here and
                        // stores 7. The final key is 7 with no reference, and PropertyChanged
                        // fires twice.
                        if (UsuarioResponsable != null && UsuarioResponsable.IDUsuario != value)
                        {
                            UsuarioResponsable = null;
                        }
                    }
                    _iDUsuarioResponsable = value;
                    OnPropertyChanged("IDUsuarioResponsable");
                }
            }
        }
        private Nullable<long> _iDUsuarioResponsable;
    
        /// <summary>
        /// This required key pairs with TipoAsuntoCliente. Because it is not nullable, clearing the
        /// reference later in FixupTipoAsuntoCliente leaves the number in place.
        /// </summary>
        [DataMember]
        public long IDTipoAsuntoCliente
        {
            get { return _iDTipoAsuntoCliente; }
            set
            {
                if (_iDTipoAsuntoCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoAsuntoCliente", _iDTipoAsuntoCliente);
                    if (!IsDeserializing)
                    {
                        if (TipoAsuntoCliente != null && TipoAsuntoCliente.IDTipoAsuntoCliente != value)
                        {
                            TipoAsuntoCliente = null;
                        }
                    }
                    _iDTipoAsuntoCliente = value;
                    OnPropertyChanged("IDTipoAsuntoCliente");
                }
            }
        }
        private long _iDTipoAsuntoCliente;
    
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    if (!IsDeserializing)
                    {
                        // Clearing a mismatched Cliente runs FixupCliente, which removes this
                        // entity from that client's AsuntosCliente. The key is not reset there,
                        // because IDCliente is not nullable.
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private long _iDCliente;
    
        [DataMember]
        public long IDArea
        {
            get { return _iDArea; }
            set
            {
                if (_iDArea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArea", _iDArea);
                    if (!IsDeserializing)
                    {
                        if (Area != null && Area.IDArea != value)
                        {
                            Area = null;
                        }
                    }
                    _iDArea = value;
                    OnPropertyChanged("IDArea");
                }
            }
        }
        private long _iDArea;
    
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }
        private long _iDSucursal;
    
        /// <summary>
        /// This nullable key pairs with UnidadFisica. Its fixup sets the key to null when the
        /// reference is cleared.
        /// </summary>
        [DataMember]
        public Nullable<long> IDUnidadFisica
        {
            get { return _iDUnidadFisica; }
            set
            {
                if (_iDUnidadFisica != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadFisica", _iDUnidadFisica);
                    if (!IsDeserializing)
                    {
                        if (UnidadFisica != null && UnidadFisica.IDUnidadFisica != value)
                        {
                            UnidadFisica = null;
                        }
                    }
                    _iDUnidadFisica = value;
                    OnPropertyChanged("IDUnidadFisica");
                }
            }
        }
        private Nullable<long> _iDUnidadFisica;
    
        [DataMember]
        public Nullable<long> IDFactura
        {
            get { return _iDFactura; }
            set
            {
                // This key is matched against the Factura object's IDDocumento property, not
                // against a property named after the key.
                if (_iDFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        // The comparison is between a nullable long and a long. A null key with a
                        // loaded Factura counts as a mismatch, so the reference is dropped.
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
        private Nullable<long> _iDFactura;
    
        [DataMember]
        public Nullable<long> IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    if (!IsDeserializing)
                    {
                        if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
                        {
                            SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private Nullable<long> _iDSKUEmpresa;
    
        /// <summary>
        /// The audit fields (creator, creation time, modifier, modification time) have plain
        /// setters with no related-object syncing. The shown code never fills them in; they hold
        /// whatever the caller assigns.
        /// </summary>
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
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
    
        [DataMember]
        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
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
        private System.DateTime _fechaCreacion;
    
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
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
        private Nullable<long> _usrModificacion;
    
        [DataMember]
        public Nullable<System.DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        /// <summary>
        /// The three Dato fields of this kind compare as nullables: null to null counts as equal,
        /// while null to 0.0 counts as a change.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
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
        private Nullable<double> _dato1;
    
        [DataMember]
        public Nullable<double> Dato2
        {
            get { return _dato2; }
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
        private Nullable<double> _dato2;
    
        [DataMember]
        public Nullable<double> Dato3
        {
            get { return _dato3; }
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
        private Nullable<double> _dato3;
    
        [DataMember]
        public string Dato4
        {
            get { return _dato4; }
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
    
        [DataMember]
        public string Dato5
        {
            get { return _dato5; }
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
    
        [DataMember]
        public string Dato6
        {
            get { return _dato6; }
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
        /// The concurrency token is a byte array compared by reference. Assigning a new array with
        /// the same bytes still counts as a change and marks the entity Modified.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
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

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Navigation setter pattern: when ManualPropertySet is on, only the field is stored, with
        /// no fixup, key copy or event. Otherwise the previous object is kept so FixupArea can
        /// detach from it.
        /// </summary>
        [DataMember]
        public Area Area
        {
            get { return _area; }
            set
            {
                // The check is by reference, so assigning the same Area instance again is a no-op,
                // even if another instance with equal data is already held.
                if (!ReferenceEquals(_area, value))
                {
                    Area previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _area;
                    }
                    _area = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup must run after the field is stored, because it reads the Area
                        // property to find the new end and copy its key.
                        FixupArea(previousValue);
                        OnNavigationPropertyChanged("Area");
                    }
                }
            }
        }
        private Area _area;
    
        [DataMember]
        public TipoAsuntoCliente TipoAsuntoCliente
        {
            get { return _tipoAsuntoCliente; }
            set
            {
                if (!ReferenceEquals(_tipoAsuntoCliente, value))
                {
                    TipoAsuntoCliente previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _tipoAsuntoCliente;
                    }
                    _tipoAsuntoCliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoAsuntoCliente(previousValue);
                        OnNavigationPropertyChanged("TipoAsuntoCliente");
                    }
                }
            }
        }
        private TipoAsuntoCliente _tipoAsuntoCliente;
    
        [DataMember]
        public UnidadFisica UnidadFisica
        {
            get { return _unidadFisica; }
            set
            {
                if (!ReferenceEquals(_unidadFisica, value))
                {
                    UnidadFisica previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _unidadFisica;
                    }
                    _unidadFisica = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadFisica(previousValue);
                        OnNavigationPropertyChanged("UnidadFisica");
                    }
                }
            }
        }
        private UnidadFisica _unidadFisica;
    
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    Cliente previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _cliente;
                    }
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        /// <summary>
        /// Assigning a Factura copies its IDDocumento into IDFactura through FixupFactura.
        /// Assigning null also sets IDFactura to null.
        /// </summary>
        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                if (!ReferenceEquals(_factura, value))
                {
                    Factura previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _factura;
                    }
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        private Factura _factura;
    
        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    SKUEmpresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _sKUEmpresa;
                    }
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;
    
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _sucursal;
                    }
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;
    
        /// <summary>
        /// Setting a user here sets IDUsuarioResponsable to that user's IDUsuario. Setting null
        /// clears the key, because FixupUsuarioResponsable is always called with skipKeys left
        /// false.
        /// </summary>
        [DataMember]
        public Usuario UsuarioResponsable
        {
            get { return _usuarioResponsable; }
            set
            {
                if (!ReferenceEquals(_usuarioResponsable, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _usuarioResponsable;
                    }
                    _usuarioResponsable = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioResponsable(previousValue);
                        OnNavigationPropertyChanged("UsuarioResponsable");
                    }
                }
            }
        }
        private Usuario _usuarioResponsable;
    
        [DataMember]
        public TrackableCollection<AsuntoClienteEvento> AsuntosClienteEventos
        {
            // The collection is created on first read and is always wired to
            // FixupAsuntosClienteEventos. Because of this, adding or removing events later keeps
            // each event's back-reference and the tracker in step.
            get
            {
                if (_asuntosClienteEventos == null)
                {
                    _asuntosClienteEventos = new TrackableCollection<AsuntoClienteEvento>();
                    _asuntosClienteEventos.CollectionChanged += FixupAsuntosClienteEventos;
                }
                return _asuntosClienteEventos;
            }
            set
            {
                if (!ReferenceEquals(_asuntosClienteEventos, value))
                {
                    // Swapping in a whole new collection is refused while tracking is on, unless
                    // ManualPropertySet is also on. Otherwise the swap would bypass the per-item
                    // add and remove records.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    // The handler is moved from the old collection to the new one, so the old
                    // collection stops driving fixups. Assigning null leaves the field empty until
                    // the getter next creates a fresh collection.
                    if (_asuntosClienteEventos != null)
                    {
                        _asuntosClienteEventos.CollectionChanged -= FixupAsuntosClienteEventos;
                    }
                    _asuntosClienteEventos = value;
                    if (_asuntosClienteEventos != null)
                    {
                        _asuntosClienteEventos.CollectionChanged += FixupAsuntosClienteEventos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        OnNavigationPropertyChanged("AsuntosClienteEventos");
                    }
                }
            }
        }
        private TrackableCollection<AsuntoClienteEvento> _asuntosClienteEventos;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Only Unchanged (or any state other than Added or Deleted) moves to Modified. For
        /// example, an Added entity whose Descripcion changes stays Added and is still inserted as
        /// new. A Deleted one stays Deleted.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Navigation changes raise the event without touching State directly. Any state change
        /// comes from the fixup writing the matching key property through its setter.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through
        /// INotifyPropertyChanged. The backing delegate is private and raised only by the two
        /// OnPropertyChanged methods.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is created on first access. This means any setter call, including in the
        /// constructor, brings one into existence. It is also a data member, so its contents travel
        /// with the entity.
        /// </summary>
        [DataMember]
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
                // When a tracker is replaced, the state-change handler is detached from the old
                // one and attached to the new one. This makes sure only the current tracker can
                // trigger the delete cleanup.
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
        /// When the state becomes Deleted, all references are cleared. Through the fixups, this
        /// also removes this entity from the related entities' collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted cascades; any other state change of the principal is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// While this is true, the key setters leave references alone and every Fixup method
        /// returns at once, so serialized links are restored exactly as sent.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after every member has been read. Property assignments
            // made by the serializer therefore do not show up as user changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment runs the matching fixup. The nullable keys (IDUnidadFisica, IDFactura,
        /// IDSKUEmpresa, IDUsuarioResponsable) end up null. The required keys (IDArea,
        /// IDTipoAsuntoCliente, IDCliente, IDSucursal) keep their numbers.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Area = null;
            TipoAsuntoCliente = null;
            UnidadFisica = null;
            Cliente = null;
            Factura = null;
            SKUEmpresa = null;
            Sucursal = null;
            UsuarioResponsable = null;
            AsuntosClienteEventos.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the Area link in step: it leaves the old area's collection, joins the
        /// new one, copies the key and updates the tracker's record for Area.
        /// </summary>
        private void FixupArea(Area previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            // The Contains checks on both sides stop a duplicate entry or a second remove when the
            // collection side has already done its own fixup.
            if (previousValue != null && previousValue.AsuntosClientes.Contains(this))
            {
                previousValue.AsuntosClientes.Remove(this);
            }
    
            if (Area != null)
            {
                if (!Area.AsuntosClientes.Contains(this))
                {
                    Area.AsuntosClientes.Add(this);
                }
    
                // The key follows the reference. For example, assigning an Area whose IDArea is 3
                // sets IDArea to 3 through its setter, which records the old key and may mark this
                // entity Modified.
                IDArea = Area.IDArea;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original equals the current reference, the change has been undone,
                // so the record is dropped. Example: Area goes from A to B (A is recorded), then
                // back to A (the entry for A matches and is removed).
                if (ChangeTracker.OriginalValues.ContainsKey("Area")
                    && (ChangeTracker.OriginalValues["Area"] == Area))
                {
                    ChangeTracker.OriginalValues.Remove("Area");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Area", previousValue);
                }
                // A related object joined to a tracked entity also starts tracking, so changes
                // made to it later are recorded too.
                if (Area != null && !Area.ChangeTracker.ChangeTrackingEnabled)
                {
                    Area.StartTracking();
                }
            }
        }
    
    
        /// <summary>
        /// This works the same way as FixupArea, but the other end's collection is AsuntosCliente,
        /// and the key copied is the type's IDTipoAsuntoCliente.
        /// </summary>
        private void FixupTipoAsuntoCliente(TipoAsuntoCliente previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (TipoAsuntoCliente != null)
            {
                if (!TipoAsuntoCliente.AsuntosCliente.Contains(this))
                {
                    TipoAsuntoCliente.AsuntosCliente.Add(this);
                }
    
                IDTipoAsuntoCliente = TipoAsuntoCliente.IDTipoAsuntoCliente;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoAsuntoCliente")
                    && (ChangeTracker.OriginalValues["TipoAsuntoCliente"] == TipoAsuntoCliente))
                {
                    ChangeTracker.OriginalValues.Remove("TipoAsuntoCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoAsuntoCliente", previousValue);
                }
                if (TipoAsuntoCliente != null && !TipoAsuntoCliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoAsuntoCliente.StartTracking();
                }
            }
        }
    
    
        /// <summary>
        /// skipKeys would keep IDUnidadFisica when the reference is cleared. Every call in this
        /// class leaves it false, so a null reference here also sets the key to null.
        /// </summary>
        private void FixupUnidadFisica(UnidadFisica previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (UnidadFisica != null)
            {
                if (!UnidadFisica.AsuntosCliente.Contains(this))
                {
                    UnidadFisica.AsuntosCliente.Add(this);
                }
    
                IDUnidadFisica = UnidadFisica.IDUnidadFisica;
            }
            else if (!skipKeys)
            {
                // This runs through the key's own setter. There, the reference check does nothing
                // because UnidadFisica is already null, so only the value is recorded and the
                // change event is raised.
                IDUnidadFisica = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadFisica")
                    && (ChangeTracker.OriginalValues["UnidadFisica"] == UnidadFisica))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadFisica");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadFisica", previousValue);
                }
                if (UnidadFisica != null && !UnidadFisica.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadFisica.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the required Cliente link. When the reference is cleared, the entity only leaves
        /// the old client's collection, and IDCliente keeps its last value.
        /// </summary>
        private void FixupCliente(Cliente previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (Cliente != null)
            {
                if (!Cliente.AsuntosCliente.Contains(this))
                {
                    Cliente.AsuntosCliente.Add(this);
                }
    
                IDCliente = Cliente.IDCliente;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && (ChangeTracker.OriginalValues["Cliente"] == Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the optional Factura link. The key is taken from IDDocumento, and clearing the
        /// reference also sets IDFactura to null unless skipKeys is set.
        /// </summary>
        private void FixupFactura(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (Factura != null)
            {
                if (!Factura.AsuntosCliente.Contains(this))
                {
                    Factura.AsuntosCliente.Add(this);
                }
    
                IDFactura = Factura.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDFactura = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && (ChangeTracker.OriginalValues["Factura"] == Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the optional SKUEmpresa link, handled like UnidadFisica: the key is copied from
        /// the reference or set to null when it is cleared.
        /// </summary>
        private void FixupSKUEmpresa(SKUEmpresa previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.AsuntosCliente.Contains(this))
                {
                    SKUEmpresa.AsuntosCliente.Add(this);
                }
    
                IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
            }
            else if (!skipKeys)
            {
                IDSKUEmpresa = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
                    && (ChangeTracker.OriginalValues["SKUEmpresa"] == SKUEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("SKUEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
                }
                if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKUEmpresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the required Sucursal link, handled like Cliente: clearing the reference leaves
        /// IDSucursal unchanged.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (Sucursal != null)
            {
                if (!Sucursal.AsuntosCliente.Contains(this))
                {
                    Sucursal.AsuntosCliente.Add(this);
                }
    
                IDSucursal = Sucursal.IDSucursal;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This is the optional user link. The key is taken from the user's IDUsuario, and a
        /// cleared reference also sets the key to null.
        /// </summary>
        private void FixupUsuarioResponsable(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (previousValue != null && previousValue.AsuntosCliente.Contains(this))
            {
                previousValue.AsuntosCliente.Remove(this);
            }
    
            if (UsuarioResponsable != null)
            {
                if (!UsuarioResponsable.AsuntosCliente.Contains(this))
                {
                    UsuarioResponsable.AsuntosCliente.Add(this);
                }
    
                IDUsuarioResponsable = UsuarioResponsable.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioResponsable = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioResponsable")
                    && (ChangeTracker.OriginalValues["UsuarioResponsable"] == UsuarioResponsable))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioResponsable");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioResponsable", previousValue);
                }
                if (UsuarioResponsable != null && !UsuarioResponsable.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioResponsable.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// This runs on every change to AsuntosClienteEventos. Added events are pointed back at
        /// this entity, and removed events are let go, with both kinds of change recorded in the
        /// tracker while tracking is on.
        /// </summary>
        private void FixupAsuntosClienteEventos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // Deserialization will take care of adding the item to the other end of the relationship.
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (AsuntoClienteEvento item in e.NewItems)
                {
                    // Setting the event's back-reference makes the event side run its own fixup.
                    // The shown code for the reverse direction relies on Contains checks to avoid
                    // adding the same item twice.
                    item.AsuntoCliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                       if (!item.ChangeTracker.ChangeTrackingEnabled)
                       {
                          item.StartTracking();
                       }
                       ChangeTracker.RecordAdditionToCollectionProperties(
                           "AsuntosClienteEventos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (AsuntoClienteEvento item in e.OldItems)
                {
                    // A removed event is detached only if it still points here. If it has already
                    // been moved to another AsuntoCliente, that new link is left intact.
                    if (ReferenceEquals(item.AsuntoCliente, this))
                    {
                        item.AsuntoCliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties(
                            "AsuntosClienteEventos", item);
                    }
                }
            }
        }

        #endregion

		/// <summary>
		/// The hash uses the key once it is positive, and object identity before that. The hash
		/// therefore changes when a new entity gets its key, so it should not sit in a hash set or
		/// dictionary across that moment.
		/// </summary>
		public override int GetHashCode()
		{
			// The cast keeps only the low 32 bits. For example, ID 4294967297 (2^32 + 1) hashes to
			// 1, the same as ID 1.
			if (ID > 0)
				return (int)ID;

			return base.GetHashCode();
		}

        public AsuntoCliente()
        {
            // This goes through the tEstado setter. If Nuevo's number differs from the default 0,
            // the tracker is created here and the change is recorded and announced before the
            // caller sets anything.
            EstadoAsuntoCliente = EstadoAsuntoCliente.Nuevo;
        }

        /// <summary>
        /// This wrapper has no DataMember, so only tEstado is serialised. Casting a number that is
        /// not defined in the enum yields an unnamed value without any error.
        /// </summary>
        public EstadoAsuntoCliente EstadoAsuntoCliente
        {
            get		{ return (EstadoAsuntoCliente)tEstado; }
            set		{ tEstado = (int)value; }
        }

        /// <summary>
        /// The two text fields are written back through their setters, so a trim that changes the
        /// text is recorded and can mark the entity Modified.
        /// </summary>
        public void Validate()
        {
            Descripcion = Descripcion.TrimOrEmpty();
            Comentarios = Comentarios.TrimOrEmpty();

            // An entity with neither an area key nor an Area reference is given area 1. If a
            // reference is set, its own key is taken via FixupArea and the default is not used.
            if (IDArea == 0 && Area == null)
                IDArea = 1;
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Null means this entity declares no unique-key constraints, so callers have to accept
            // null as well as a list.
            return null;
        }

		/// <summary>
		/// Equality is delegated to the shared entity helper, and GetHashCode above uses ID.
		/// Changing either one affects how these entities behave as keys in hashed collections.
		/// </summary>
		public override bool Equals(object o)
		{
			return STEntityExtensions.IsEntityEqual(this, o);
		}

    }
}
