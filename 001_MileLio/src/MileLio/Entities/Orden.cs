/*
 * Orden is a self-tracking entity. Most scalar setters record the old value in its
 * ObjectChangeTracker and raise PropertyChanged. Navigation setters and collection handlers keep
 * both ends of each relationship and the matching key fields in step. Keys and references
 * reconcile both ways: changing IDProveedor, IDCliente or IDSucursalRecepcion drops a loaded
 * reference whose key disagrees, and assigning a reference writes its key back through the Fixup
 * methods. The tracker is created lazily and subscribed to HandleObjectStateChanging, so a move to
 * Deleted clears the navigation properties, and each Insumos item is wired to be deleted with the
 * order. While DataContract deserialization runs, IsDeserializing suspends this reconciliation,
 * and tracking is switched on once the object is complete.
 */
using MileLio.Commons.Interfaces;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(OrdenEntregaParcial))]
    [KnownType(typeof(OrdenInsumo))]
    [KnownType(typeof(Proveedor))]
    [KnownType(typeof(OrdenSKU))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(FacturaCompra))]
    [KnownType(typeof(Remito))]
    public partial class Orden : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region ID Properties

        /// <summary>
        /// Read-only alias of the IDOrden key, kept out of serialization because IDOrden itself is
        /// serialized; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDOrden; }
        }

        /// <summary>
        /// Returns the key property name without needing an instance; it returns the same string as
        /// IDPropertyName.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDOrden"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDOrden"; }
        }

        /// <summary>
        /// Reports that the key is the single property IDOrden, both statically and per instance.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }

        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Primary key. Unlike the other scalar setters it records no original value. Once tracking
        /// is on, the key may only change while the entity is Added, so a tracked Unchanged or
        /// Modified order throws rather than change identity.
        /// </summary>
        [DataMember]
        public long IDOrden
        {
            get { return _iDOrden; }
            set
            {
                if (_iDOrden != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDOrden' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDOrden = value;
                    OnPropertyChanged("IDOrden");
                }
            }
        }
        private long _iDOrden;

        [DataMember]
        public DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                if (_fecha != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // keeps the prior value. The equality check above means assigning the same
                    // value records nothing and leaves the state alone.
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
        private DateTime _fecha;

        [DataMember]
        public Nullable<DateTime> Entregacompletaest
        {
            get { return _entregacompletaest; }
            set
            {
                if (_entregacompletaest != value)
                {
                    ChangeTracker.RecordOriginalValue("Entregacompletaest", _entregacompletaest);
                    _entregacompletaest = value;
                    OnPropertyChanged("Entregacompletaest");
                }
            }
        }
        private Nullable<DateTime> _entregacompletaest;

        /// <summary>
        /// Raw integer behind the TipoOrden enum property in the other part of this class. The
        /// setter is internal, so code outside the assembly changes the type through TipoOrden.
        /// </summary>
        [DataMember]
        public int tTipoOrden
        {
            get { return _tTipoOrden; }
            internal set
            {
                if (_tTipoOrden != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoOrden", _tTipoOrden);
                    _tTipoOrden = value;
                    OnPropertyChanged("tTipoOrden");
                }
            }
        }
        private int _tTipoOrden;

        [DataMember]
        public Nullable<long> IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    // Skipped while deserializing, so the incoming key is taken as is. Otherwise a
                    // loaded Proveedor with a different ID is detached. For example, with
                    // Proveedor.IDProveedor 5, assigning 7 sets Proveedor to null. Its fixup
                    // removes this order from that Proveedor's Ordenes and briefly sets
                    // IDProveedor to null, and the assignment below then stores 7.
                    if (!IsDeserializing)
                    {
                        if (this.Proveedor != null && this.Proveedor.IDProveedor != value)
                        {
                            this.Proveedor = null;
                        }
                    }
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }
        private Nullable<long> _iDProveedor;

        [DataMember]
        public bool Finalizada
        {
            get { return _finalizada; }
            set
            {
                if (_finalizada != value)
                {
                    ChangeTracker.RecordOriginalValue("Finalizada", _finalizada);
                    _finalizada = value;
                    OnPropertyChanged("Finalizada");
                }
            }
        }
        private bool _finalizada;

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
        public DateTime FechaCreacion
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
        private DateTime _fechaCreacion;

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
        public Nullable<DateTime> FechaModificacion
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
        private Nullable<DateTime> _fechaModificacion;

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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so a new array with the same bytes still
                // counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        [DataMember]
        public string NroOrdenProveedor
        {
            get { return _nroOrdenProveedor; }
            set
            {
                if (_nroOrdenProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("NroOrdenProveedor", _nroOrdenProveedor);
                    _nroOrdenProveedor = value;
                    OnPropertyChanged("NroOrdenProveedor");
                }
            }
        }
        private string _nroOrdenProveedor;

        [DataMember]
        public long IDSucursalRecepcion
        {
            get { return _iDSucursalRecepcion; }
            set
            {
                if (_iDSucursalRecepcion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalRecepcion", _iDSucursalRecepcion);
                    // Same reconciliation as IDProveedor, but this key is a non-nullable long. A
                    // SucursalRecepcion with a different IDSucursal is dropped, and
                    // FixupSucursalRecepcion leaves this key unchanged when the reference becomes
                    // null.
                    if (!IsDeserializing)
                    {
                        if (SucursalRecepcion != null && SucursalRecepcion.IDSucursal != value)
                        {
                            SucursalRecepcion = null;
                        }
                    }
                    _iDSucursalRecepcion = value;
                    OnPropertyChanged("IDSucursalRecepcion");
                }
            }
        }
        private long _iDSucursalRecepcion;

        [DataMember]
        public Nullable<long> IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    // As with IDProveedor, a mismatched Cliente is detached; its fixup sets
                    // IDCliente to null just before the new value is stored below.
                    if (!IsDeserializing)
                    {
                        if (this.Cliente != null && this.Cliente.IDCliente != value)
                        {
                            this.Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private Nullable<long> _iDCliente;

        [DataMember]
        public string Comentarios
        {
            get { return _comentarios; }
            set
            {
                if (_comentarios != value)
                {
                    ChangeTracker.RecordOriginalValue("Comentarios", _comentarios);
                    _comentarios = value;
                    OnPropertyChanged("Comentarios");
                }
            }
        }
        private string _comentarios;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Created on first read with FixupEntregasParciales attached, so adds and removes made
        /// through this getter update each item's Orden and the tracker.
        /// </summary>
        [DataMember]
        public TrackableCollection<OrdenEntregaParcial> EntregasParciales
        {
            get
            {
                if (_entregasParciales == null)
                {
                    _entregasParciales = new TrackableCollection<OrdenEntregaParcial>();
                    _entregasParciales.CollectionChanged += FixupEntregasParciales;
                }
                return _entregasParciales;
            }
            set
            {
                if (!ReferenceEquals(_entregasParciales, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is raised. The handler moves from the old collection to
                    // the new one. Items already inside the new collection get no fixup, because
                    // no CollectionChanged is raised for them.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_entregasParciales != null)
                    {
                        _entregasParciales.CollectionChanged -= FixupEntregasParciales;
                    }
                    _entregasParciales = value;
                    if (_entregasParciales != null)
                    {
                        _entregasParciales.CollectionChanged += FixupEntregasParciales;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("EntregasParciales");
                }
            }
        }
        private TrackableCollection<OrdenEntregaParcial> _entregasParciales;

        /// <summary>
        /// Same rules as EntregasParciales, plus cascade wiring. While an OrdenInsumo is in this
        /// collection, its HandleCascadeDelete listens to this order's ObjectStateChanging, so
        /// deleting the order marks the insumo deleted.
        /// </summary>
        [DataMember]
        public TrackableCollection<OrdenInsumo> Insumos
        {
            get
            {
                if (_insumos == null)
                {
                    _insumos = new TrackableCollection<OrdenInsumo>();
                    _insumos.CollectionChanged += FixupInsumos;
                }
                return _insumos;
            }
            set
            {
                if (!ReferenceEquals(_insumos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_insumos != null)
                    {
                        _insumos.CollectionChanged -= FixupInsumos;
                        // This is the principal end in an association that performs cascade deletes.
                        // Remove the cascade delete event handler for any entities in the current collection.
                        foreach (OrdenInsumo item in _insumos)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _insumos = value;
                    if (_insumos != null)
                    {
                        _insumos.CollectionChanged += FixupInsumos;
                        // This is the principal end in an association that performs cascade deletes.
                        // Add the cascade delete event handler for any entities that are already in the new collection.
                        foreach (OrdenInsumo item in _insumos)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Insumos");
                }
            }
        }
        private TrackableCollection<OrdenInsumo> _insumos;

        /// <summary>
        /// With ManualPropertySet raised, only the field is stored: no back-link, key copy,
        /// original-value record or notification. Otherwise the previous value is captured before
        /// the overwrite, so FixupProveedor can unlink this order from it.
        /// </summary>
        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    Proveedor previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _proveedor;
                    _proveedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProveedor(previousValue);
                        OnNavigationPropertyChanged("Proveedor");
                    }
                }
            }
        }
        private Proveedor _proveedor;

        [DataMember]
        public TrackableCollection<OrdenSKU> SKUs
        {
            get
            {
                if (_sKUs == null)
                {
                    _sKUs = new TrackableCollection<OrdenSKU>();
                    _sKUs.CollectionChanged += FixupSKUs;
                }
                return _sKUs;
            }
            set
            {
                if (!ReferenceEquals(_sKUs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged -= FixupSKUs;
                    }
                    _sKUs = value;
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<OrdenSKU> _sKUs;

        /// <summary>
        /// Same pattern as Proveedor, with FixupSucursalRecepcion doing the linking.
        /// </summary>
        [DataMember]
        public Sucursal SucursalRecepcion
        {
            get { return _sucursalRecepcion; }
            set
            {
                if (!ReferenceEquals(_sucursalRecepcion, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _sucursalRecepcion;
                    _sucursalRecepcion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalRecepcion(previousValue);
                        OnNavigationPropertyChanged("SucursalRecepcion");
                    }
                }
            }
        }
        private Sucursal _sucursalRecepcion;

        /// <summary>
        /// Same pattern as Proveedor, with FixupCliente doing the linking.
        /// </summary>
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
                        previousValue = _cliente;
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

        [DataMember]
        public TrackableCollection<FacturaCompra> FacturasCompra
        {
            get
            {
                if (_facturasCompra == null)
                {
                    _facturasCompra = new TrackableCollection<FacturaCompra>();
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
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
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
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FacturasCompra");
                }
            }
        }
        private TrackableCollection<FacturaCompra> _facturasCompra;

        /// <summary>
        /// The Remito items here link back through OrdenAnulacion rather than Orden;
        /// FixupRemitoQueAnula keeps that link.
        /// </summary>
        [DataMember]
        public TrackableCollection<Remito> RemitoQueAnula
        {
            get
            {
                if (_remitoQueAnula == null)
                {
                    _remitoQueAnula = new TrackableCollection<Remito>();
                    _remitoQueAnula.CollectionChanged += FixupRemitoQueAnula;
                }
                return _remitoQueAnula;
            }
            set
            {
                if (!ReferenceEquals(_remitoQueAnula, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remitoQueAnula != null)
                    {
                        _remitoQueAnula.CollectionChanged -= FixupRemitoQueAnula;
                    }
                    _remitoQueAnula = value;
                    if (_remitoQueAnula != null)
                    {
                        _remitoQueAnula.CollectionChanged += FixupRemitoQueAnula;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("RemitoQueAnula");
                }
            }
        }
        private TrackableCollection<Remito> _remitoQueAnula;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// A scalar change moves any other state to Modified, but Added stays Added and Deleted
        /// stays Deleted, so a new order is not downgraded and a deleted one is not revived. The
        /// event is raised in every state.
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
        /// Navigation changes only raise the event and leave the state alone; the Fixup methods
        /// record them as original values or as collection additions and removals.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation over a private event, so handlers can only be attached through
        /// the INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created on first use and subscribed to HandleObjectStateChanging; the setter moves that
        /// subscription to a replacement tracker. The Insumos cascade handlers are not moved and
        /// stay on the tracker they were added to.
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

        /// <summary>
        /// On a move to Deleted, ClearNavigationProperties unlinks this order from its related
        /// entities before the new state applies.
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
            // Only a move of the principal to Deleted cascades; its other state changes are
            // ignored here.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the serializer's OnDeserializing and OnDeserialized callbacks. While
        /// it is set, the key setters keep their references and every Fixup method returns at once,
        /// so the incoming graph is taken as received.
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
            // Runs after all members are set, so a deserialized order is always tracked
            // afterwards, whatever flag the incoming tracker carried.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// The references are set to null through their setters, so their Fixup methods run.
        /// IDProveedor and IDCliente become null, while IDSucursalRecepcion keeps its value because
        /// FixupSucursalRecepcion never clears it.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            EntregasParciales.Clear();
            Insumos.Clear();
            this.Proveedor = null;
            SKUs.Clear();
            SucursalRecepcion = null;
            this.Cliente = null;
            FacturasCompra.Clear();
            RemitoQueAnula.Clear();
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Runs after the Proveedor reference changes. It unlinks this order from the previous
        /// Proveedor's Ordenes, adds it to the new one's if missing, copies the key and records the
        /// old reference. With skipKeys true, a null reference leaves IDProveedor as it was.
        /// </summary>
        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks make the remove and add idempotent, so a repeated fixup neither
            // duplicates the order nor removes it twice.
            if (previousValue != null && previousValue.Ordenes.Contains(this))
            {
                previousValue.Ordenes.Remove(this);
            }

            if (this.Proveedor != null)
            {
                if (!this.Proveedor.Ordenes.Contains(this))
                {
                    this.Proveedor.Ordenes.Add(this);
                }

                IDProveedor = this.Proveedor.IDProveedor;
            }
            else if (!skipKeys)
            {
                IDProveedor = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original equals the current reference, the entry is dropped
                // instead of overwritten. For example, if the entry holds A and Proveedor is set
                // back to A, no reference change remains pending.
                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
                    && (ChangeTracker.OriginalValues["Proveedor"] == this.Proveedor))
                {
                    ChangeTracker.OriginalValues.Remove("Proveedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
                }
                // A newly attached Proveedor is put under tracking too, so its own changes are
                // recorded from now on.
                if (this.Proveedor != null && !this.Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Proveedor.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupProveedor but with no skipKeys and no null branch: a null
        /// SucursalRecepcion leaves IDSucursalRecepcion untouched, since that key cannot hold null.
        /// </summary>
        private void FixupSucursalRecepcion(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Ordenes.Contains(this))
            {
                previousValue.Ordenes.Remove(this);
            }

            if (SucursalRecepcion != null)
            {
                if (!SucursalRecepcion.Ordenes.Contains(this))
                {
                    SucursalRecepcion.Ordenes.Add(this);
                }

                IDSucursalRecepcion = SucursalRecepcion.IDSucursal;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalRecepcion")
                    && (ChangeTracker.OriginalValues["SucursalRecepcion"] == SucursalRecepcion))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalRecepcion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalRecepcion", previousValue);
                }
                if (SucursalRecepcion != null && !SucursalRecepcion.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalRecepcion.StartTracking();
                }
            }
        }

        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // On Cliente, the collection of orders is the property named Orden.
            if (previousValue != null && previousValue.Orden.Contains(this))
            {
                previousValue.Orden.Remove(this);
            }

            if (this.Cliente != null)
            {
                if (!this.Cliente.Orden.Contains(this))
                {
                    this.Cliente.Orden.Add(this);
                }

                IDCliente = this.Cliente.IDCliente;
            }
            else if (!skipKeys)
            {
                IDCliente = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && (ChangeTracker.OriginalValues["Cliente"] == this.Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                if (this.Cliente != null && !this.Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Cliente.StartTracking();
                }
            }
        }

        /// <summary>
        /// Runs on every change to EntregasParciales. Added items get this order as Orden and, when
        /// tracking is on, start tracking and are recorded as additions. Removed items are recorded
        /// as removals.
        /// </summary>
        private void FixupEntregasParciales(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenEntregaParcial item in e.NewItems)
                {
                    item.Orden = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("EntregasParciales", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenEntregaParcial item in e.OldItems)
                {
                    // A removed item is unlinked only if it still points here, so an item already
                    // moved to another order keeps its new parent.
                    if (ReferenceEquals(item.Orden, this))
                    {
                        item.Orden = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("EntregasParciales", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as FixupEntregasParciales. In addition, each item's cascade handler is
        /// subscribed on add and unsubscribed on remove, whether or not tracking is enabled.
        /// </summary>
        private void FixupInsumos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenInsumo item in e.NewItems)
                {
                    item.Orden = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Insumos", item);
                    }
                    // This is the principal end in an association that performs cascade deletes.
                    // Update the event listener to refer to the new dependent.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenInsumo item in e.OldItems)
                {
                    if (ReferenceEquals(item.Orden, this))
                    {
                        item.Orden = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Insumos", item);
                    }
                    // This is the principal end in an association that performs cascade deletes.
                    // Remove the previous dependent from the event listener.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        /// <summary>
        /// Same add and remove steps for OrdenSKU lines, with no cascade wiring.
        /// </summary>
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenSKU item in e.NewItems)
                {
                    item.Orden = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.Orden, this))
                    {
                        item.Orden = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }

        /// <summary>
        /// Same add and remove steps for FacturaCompra items, linking them through their Orden
        /// property.
        /// </summary>
        private void FixupFacturasCompra(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (FacturaCompra item in e.NewItems)
                {
                    item.Orden = this;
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
                foreach (FacturaCompra item in e.OldItems)
                {
                    if (ReferenceEquals(item.Orden, this))
                    {
                        item.Orden = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasCompra", item);
                    }
                }
            }
        }

        private void FixupRemitoQueAnula(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    // Remito links back through OrdenAnulacion, so that property is what gets set
                    // here and cleared below.
                    item.OrdenAnulacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RemitoQueAnula", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.OrdenAnulacion, this))
                    {
                        item.OrdenAnulacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RemitoQueAnula", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saved orders hash by key, so separate instances with the same positive ID get the same
        /// hash; IDs of zero or below fall back to the base hash. The cast keeps the low 32 bits in
        /// the default unchecked context, so ID 4294967297 hashes to 1.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
    }
}
