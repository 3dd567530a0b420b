/*
 * Holds one record with scalar fields, foreign-key ids, references to an Orden, a Proveedor, a
 * DepositoUbicacion and a FacturaCompra, and collections of SKU lines and stock movements, and
 * keeps these links consistent while tracking edits for data-contract serialization. Scalar
 * setters record the prior value in the ChangeTracker and raise PropertyChanged, which moves the
 * object to Modified unless it is Added or Deleted. Assigning a reference runs a Fixup method that
 * moves this object between the related entities' back-collections, copies the related key into
 * the matching id and records the previous reference. Setting an id that disagrees with the loaded
 * reference drops that reference. While deserializing, all fixups are suppressed, and tracking is
 * switched on once deserialization ends. Validate checks the order link, and CopyTo merges fields
 * and SKU lines into another instance, returning the lines it added and removed.
 */
#pragma warning disable 1591

namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference keeps object identity in the data contract, so the two-way links (this entity
    /// inside Orden.EntregasParciales and Orden back here) are written as references rather than
    /// being nested again; the KnownType entries let the serializer resolve the related types it
    /// meets.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Orden))]
    [KnownType(typeof(OrdenEntregaParcialSKU))]
    [KnownType(typeof(Proveedor))]
    [KnownType(typeof(MovimientoStock))]
    [KnownType(typeof(DepositoUbicacion))]
    [KnownType(typeof(FacturaCompra))]
    public class OrdenEntregaParcial: ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only view of the key used by GetHashCode; it is not serialized because
        /// IDOrdenEntregaParcial already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDOrdenEntregaParcial; }
        }
        
        /// <summary>
        /// Static twin of IDPropertyName; both return the same key property name, so keep the two
        /// strings in step.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDOrdenEntregaParcial"; }
        }
        
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDOrdenEntregaParcial"; }
        }
        
        /// <summary>
        /// True means the key is the single IDOrdenEntregaParcial column; the instance property
        /// HasOnePropertyID answers the same.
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
        
        /// <summary>
        /// Key property: a change is allowed only while tracking is off or the object is Added,
        /// otherwise it throws; for example, a tracked Unchanged entity with key 5 cannot be set to
        /// 6. Unlike the other setters, no original value is recorded for the key.
        /// </summary>
        [DataMember]
        public long IDOrdenEntregaParcial
        {
            get { return _iDOrdenEntregaParcial; }
            set 
            {
                // The equality guard keeps a same-value assignment from raising PropertyChanged,
                // so it does not turn an Unchanged object into Modified.
                if (_iDOrdenEntregaParcial != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDOrdenEntregaParcial' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDOrdenEntregaParcial = value;
                    OnPropertyChanged("IDOrdenEntregaParcial");
                }
            }
        }
        private long _iDOrdenEntregaParcial;
    
        /// <summary>
        /// Every plain scalar setter below follows this order: record the value being replaced,
        /// store the new one, then notify, so the tracker sees the old value before it is lost.
        /// </summary>
        [DataMember]
        public DateTime? FechaEstimadaEntrega
        {
            get { return _fechaEstimadaEntrega; }
            set
            {
                if (_fechaEstimadaEntrega != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEstimadaEntrega", _fechaEstimadaEntrega);
                    _fechaEstimadaEntrega = value;
                    OnPropertyChanged("FechaEstimadaEntrega");
                }
            }
        }
        private DateTime? _fechaEstimadaEntrega;
    
        /// <summary>
        /// Foreign key to Orden; when a loaded Orden has a different IDOrden the reference is
        /// cleared so key and reference never disagree. The check is skipped during deserialization
        /// because members then arrive in an arbitrary order.
        /// </summary>
        [DataMember]
        public long IDOrden
        {
            get { return _iDOrden; }
            set
            {
                if (_iDOrden != value)
                {
                    ChangeTracker.RecordOriginalValue("IDOrden", _iDOrden);
                    if (!IsDeserializing)
                    {
                        // Example: Orden with IDOrden 7 is loaded and IDOrden is set to 9; Orden
                        // becomes null, FixupOrden removes this from order 7's EntregasParciales,
                        // and the field is then set to 9 below.
                        if (Orden != null && Orden.IDOrden != value)
                        {
                            Orden = null;
                        }
                    }
                    _iDOrden = value;
                    OnPropertyChanged("IDOrden");
                }
            }
        }
        private long _iDOrden;
    
        /// <summary>
        /// Nullable foreign key to Proveedor; null means no supplier is linked.
        /// </summary>
        [DataMember]
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    if (!IsDeserializing)
                    {
                        // Clearing Proveedor here runs FixupProveedor, which re-enters this setter
                        // with null; that nested call stores null first, and the outer assignment
                        // below then stores the requested value.
                        if (Proveedor != null && Proveedor.IDProveedor != value)
                        {
                            Proveedor = null;
                        }
                    }
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }
        private long? _iDProveedor;
    
        /// <summary>
        /// Nullable foreign key matched against FacturaCompra.IDDocumento rather than a property
        /// named after this id.
        /// </summary>
        [DataMember]
        public long? IDFacturaCompraTerceros
        {
            get { return _iDFacturaCompraTerceros; }
            set
            {
                if (_iDFacturaCompraTerceros != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaCompraTerceros", _iDFacturaCompraTerceros);
                    if (!IsDeserializing)
                    {
                        // As with IDProveedor, clearing FacturaCompra re-enters this setter
                        // through FixupFacturaCompra with null before the outer call stores the
                        // new value.
                        if (FacturaCompra != null && FacturaCompra.IDDocumento != value)
                        {
                            FacturaCompra = null;
                        }
                    }
                    _iDFacturaCompraTerceros = value;
                    OnPropertyChanged("IDFacturaCompraTerceros");
                }
            }
        }
        private long? _iDFacturaCompraTerceros;
    
        /// <summary>
        /// Strings are compared by value, so assigning an equal string is a no-op for tracking.
        /// </summary>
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
    
        [DataMember]
        public string NroDespachoAduana
        {
            get { return _nroDespachoAduana; }
            set
            {
                if (_nroDespachoAduana != value)
                {
                    ChangeTracker.RecordOriginalValue("NroDespachoAduana", _nroDespachoAduana);
                    _nroDespachoAduana = value;
                    OnPropertyChanged("NroDespachoAduana");
                }
            }
        }
        private string _nroDespachoAduana;
    
        /// <summary>
        /// Audit fields (creation and modification user and date) tied to ISTAuditableEntity; they
        /// are plain tracked scalars here and nothing in this class fills them in.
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
        public long? UsrModificacion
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
        private long? _usrModificacion;
    
        [DataMember]
        public DateTime? FechaModificacion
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
        private DateTime? _fechaModificacion;
    
        [DataMember]
        public double? Dato1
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
        private double? _dato1;
    
        [DataMember]
        public double? Dato2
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
        private double? _dato2;
    
        [DataMember]
        public double? Dato3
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
        private double? _dato3;
    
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
        /// Arrays are compared by reference, so assigning a new array with the same bytes still
        /// counts as a change and marks the entity Modified.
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
    
        [DataMember]
        public string NroDocProveedor
        {
            get { return _nroDocProveedor; }
            set
            {
                if (_nroDocProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("NroDocProveedor", _nroDocProveedor);
                    _nroDocProveedor = value;
                    OnPropertyChanged("NroDocProveedor");
                }
            }
        }
        private string _nroDocProveedor;
    
        [DataMember]
        public DateTime? FechaRecepcionReal
        {
            get { return _fechaRecepcionReal; }
            set
            {
                if (_fechaRecepcionReal != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaRecepcionReal", _fechaRecepcionReal);
                    _fechaRecepcionReal = value;
                    OnPropertyChanged("FechaRecepcionReal");
                }
            }
        }
        private DateTime? _fechaRecepcionReal;
    
        /// <summary>
        /// Foreign key to the entry location; it follows the same clear-on-mismatch rule as
        /// IDProveedor, including the nested reset through FixupDepositoUbicacionIngreso.
        /// </summary>
        [DataMember]
        public long? IDDepositoUbicacionIngreso
        {
            get { return _iDDepositoUbicacionIngreso; }
            set
            {
                if (_iDDepositoUbicacionIngreso != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoUbicacionIngreso", _iDDepositoUbicacionIngreso);
                    if (!IsDeserializing)
                    {
                        if (DepositoUbicacionIngreso != null && DepositoUbicacionIngreso.IDDepositoUbicacion != value)
                        {
                            DepositoUbicacionIngreso = null;
                        }
                    }
                    _iDDepositoUbicacionIngreso = value;
                    OnPropertyChanged("IDDepositoUbicacionIngreso");
                }
            }
        }
        private long? _iDDepositoUbicacionIngreso;
    
        [DataMember]
        public DateTime? FechaDocProveedor
        {
            get { return _fechaDocProveedor; }
            set
            {
                if (_fechaDocProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaDocProveedor", _fechaDocProveedor);
                    _fechaDocProveedor = value;
                    OnPropertyChanged("FechaDocProveedor");
                }
            }
        }
        private DateTime? _fechaDocProveedor;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// When ManualPropertySet is on, only the field changes: no previous value is kept, no
        /// fixup runs and no notification is raised. Otherwise FixupOrden updates both sides before
        /// PropertyChanged fires.
        /// </summary>
        [DataMember]
        public Orden Orden
        {
            get { return _orden; }
            set
            {
                if (!ReferenceEquals(_orden, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _orden;
                    _orden = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrden(previousValue);
                        OnNavigationPropertyChanged("Orden");
                    }
                }
            }
        }
        private Orden _orden;
    
        /// <summary>
        /// The getter never returns null: it creates an empty collection on first access and hooks
        /// FixupSKUs to it. The setter may replace the collection only while tracking is off or
        /// ManualPropertySet is on, and it moves the handler so that only the current collection
        /// drives fixup.
        /// </summary>
        [DataMember]
        public TrackableCollection<OrdenEntregaParcialSKU> SKUs
        {
            get
            {
                if (_sKUs == null)
                {
                    _sKUs = new TrackableCollection<OrdenEntregaParcialSKU>();
                    // Without this subscription, lines added to SKUs would not get EntregaParcial
                    // pointed at this entity and would not be recorded as additions.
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
                    // Setting null is allowed; the next get then creates a fresh empty collection.
                    if (_sKUs != null)
                    {
                        _sKUs.CollectionChanged += FixupSKUs;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUs");
                }
            }
        }
        private TrackableCollection<OrdenEntregaParcialSKU> _sKUs;
    
        /// <summary>
        /// Same rules as Orden: ManualPropertySet bypasses FixupProveedor and the notification.
        /// </summary>
        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _proveedor;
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
    
        /// <summary>
        /// Lazily created like SKUs; FixupMovimientosStock keeps each movement's
        /// OrdenEntregaParcial pointing back here.
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoStock> MovimientosStock
        {
            get
            {
                if (_movimientosStock == null)
                {
                    _movimientosStock = new TrackableCollection<MovimientoStock>();
                    _movimientosStock.CollectionChanged += FixupMovimientosStock;
                }
                return _movimientosStock;
            }
            set
            {
                if (!ReferenceEquals(_movimientosStock, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged -= FixupMovimientosStock;
                    }
                    _movimientosStock = value;
                    if (_movimientosStock != null)
                    {
                        _movimientosStock.CollectionChanged += FixupMovimientosStock;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MovimientosStock");
                }
            }
        }
        private TrackableCollection<MovimientoStock> _movimientosStock;
    
        /// <summary>
        /// Reference to the entry location; FixupDepositoUbicacionIngreso keeps it, the id and the
        /// location's OrdenesEntregaParcialIngreso in step.
        /// </summary>
        [DataMember]
        public DepositoUbicacion DepositoUbicacionIngreso
        {
            get { return _depositoUbicacionIngreso; }
            set
            {
                if (!ReferenceEquals(_depositoUbicacionIngreso, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _depositoUbicacionIngreso;
                    _depositoUbicacionIngreso = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoUbicacionIngreso(previousValue);
                        OnNavigationPropertyChanged("DepositoUbicacionIngreso");
                    }
                }
            }
        }
        private DepositoUbicacion _depositoUbicacionIngreso;
    
        /// <summary>
        /// Reference to the purchase invoice; FixupFacturaCompra keeps it, IDFacturaCompraTerceros
        /// and the invoice's Orden_Entrega_Parcial in step.
        /// </summary>
        [DataMember]
        public FacturaCompra FacturaCompra
        {
            get { return _facturaCompra; }
            set
            {
                if (!ReferenceEquals(_facturaCompra, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _facturaCompra;
                    _facturaCompra = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFacturaCompra(previousValue);
                        OnNavigationPropertyChanged("FacturaCompra");
                    }
                }
            }
        }
        private FacturaCompra _facturaCompra;

        #endregion
        #region ChangeTracking
        
        #region PropertyChanged
    
        /// <summary>
        /// Unchanged or Modified becomes Modified; Added and Deleted are kept so that a new row
        /// stays an insert and a deleted one stays a delete.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Reference changes only notify and do not touch the state; they are recorded instead
        /// through OriginalValues in the fixup methods.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation, so subscribers must go through
        /// INotifyPropertyChanged; the backing event is not a DataMember, so subscriptions are not
        /// carried through serialization.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
        
        /// <summary>
        /// Lazily created and serialized with the entity; the setter, which the deserializer also
        /// uses, moves the ObjectStateChanging subscription so only the current tracker drives
        /// HandleObjectStateChanging.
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
        private ObjectChangeTracker _changeTracker;
    
        #region ObjectState Management
    
        /// <summary>
        /// On a move to Deleted, every reference and collection is cleared, which through the
        /// fixups detaches this entity from its related entities.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
                /// <summary>
                /// Handler for another object's ObjectStateChanging: when that object goes to
                /// Deleted, this entity is marked deleted too via MarkAsDeleted.
                /// </summary>
                internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
                {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
        #endregion

        #region Deserialization Methods
        
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; while set, the id
        /// setters keep their references and every Fixup method returns at once.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// After deserialization ends, tracking is turned on, so changes made to the received
        /// entity are recorded; if no tracker was deserialized, the getter creates one here.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// References are cleared through their setters, so their fixups run; Proveedor,
        /// DepositoUbicacionIngreso and FacturaCompra also null their ids, while IDOrden keeps its
        /// value because FixupOrden never resets it.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Orden = null;
            SKUs.Clear();
            Proveedor = null;
            MovimientosStock.Clear();
            DepositoUbicacionIngreso = null;
            FacturaCompra = null;
        }
    
        /// <summary>
        /// Removes this from the previous order's EntregasParciales, adds it to the new one's and
        /// copies its key. A null Orden leaves IDOrden as it is, since that key is not nullable.
        /// </summary>
        private void FixupOrden(Orden previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EntregasParciales.Contains(this))
            {
                previousValue.EntregasParciales.Remove(this);
            }
    
            if (Orden != null)
            {
                if (!Orden.EntregasParciales.Contains(this))
                {
                    Orden.EntregasParciales.Add(this);
                }
                IDOrden = Orden.IDOrden;
            }
    
            // Example: reference A changed to B records A; changing B back to A finds the stored A
            // equal to the current value and removes the entry, so the reference no longer counts
            // as changed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Orden")
                    && ChangeTracker.OriginalValues["Orden"] == Orden)
                {
                    ChangeTracker.OriginalValues.Remove("Orden");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Orden", previousValue);
                }
                // A newly attached order that is not yet tracked starts tracking, so it records
                // its own later changes.
                if (Orden != null && !Orden.ChangeTracker.ChangeTrackingEnabled)
                {
                    Orden.StartTracking();
                }
            }
        }
        /// <summary>
        /// skipKeys defaults to false; when true, a null Proveedor leaves IDProveedor untouched
        /// instead of setting it to null.
        /// </summary>
        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EntregasParcialesOrden.Contains(this))
            {
                previousValue.EntregasParcialesOrden.Remove(this);
            }
    
            if (Proveedor != null)
            {
                if (!Proveedor.EntregasParcialesOrden.Contains(this))
                {
                    Proveedor.EntregasParcialesOrden.Add(this);
                }
                // This goes through the IDProveedor setter, but because the ids now match, that
                // setter does not clear the reference again.
                IDProveedor = Proveedor.IDProveedor;
            }
            else if (!skipKeys)
            {
                IDProveedor = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
                    && ChangeTracker.OriginalValues["Proveedor"] == Proveedor)
                {
                    ChangeTracker.OriginalValues.Remove("Proveedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
                }
                if (Proveedor != null && !Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {
                    Proveedor.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same steps as FixupProveedor, using the location's OrdenesEntregaParcialIngreso
        /// collection and its IDDepositoUbicacion key.
        /// </summary>
        private void FixupDepositoUbicacionIngreso(DepositoUbicacion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.OrdenesEntregaParcialIngreso.Contains(this))
            {
                previousValue.OrdenesEntregaParcialIngreso.Remove(this);
            }
    
            if (DepositoUbicacionIngreso != null)
            {
                if (!DepositoUbicacionIngreso.OrdenesEntregaParcialIngreso.Contains(this))
                {
                    DepositoUbicacionIngreso.OrdenesEntregaParcialIngreso.Add(this);
                }
                IDDepositoUbicacionIngreso = DepositoUbicacionIngreso.IDDepositoUbicacion;
            }
            else if (!skipKeys)
            {
                IDDepositoUbicacionIngreso = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoUbicacionIngreso")
                    && ChangeTracker.OriginalValues["DepositoUbicacionIngreso"] == DepositoUbicacionIngreso)
                {
                    ChangeTracker.OriginalValues.Remove("DepositoUbicacionIngreso");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DepositoUbicacionIngreso", previousValue);
                }
                if (DepositoUbicacionIngreso != null && !DepositoUbicacionIngreso.ChangeTracker.ChangeTrackingEnabled)
                {
                    DepositoUbicacionIngreso.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same steps as FixupProveedor, using the invoice's Orden_Entrega_Parcial collection and
        /// taking IDDocumento as the key.
        /// </summary>
        private void FixupFacturaCompra(FacturaCompra previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Orden_Entrega_Parcial.Contains(this))
            {
                previousValue.Orden_Entrega_Parcial.Remove(this);
            }
    
            if (FacturaCompra != null)
            {
                if (!FacturaCompra.Orden_Entrega_Parcial.Contains(this))
                {
                    FacturaCompra.Orden_Entrega_Parcial.Add(this);
                }
                IDFacturaCompraTerceros = FacturaCompra.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDFacturaCompraTerceros = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("FacturaCompra")
                    && ChangeTracker.OriginalValues["FacturaCompra"] == FacturaCompra)
                {
                    ChangeTracker.OriginalValues.Remove("FacturaCompra");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaCompra", previousValue);
                }
                if (FacturaCompra != null && !FacturaCompra.ChangeTracker.ChangeTrackingEnabled)
                {
                    FacturaCompra.StartTracking();
                }
            }
        }
        /// <summary>
        /// Added lines get EntregaParcial set to this entity and, if tracking is on, start tracking
        /// and are recorded as additions. Removed lines lose their back-reference only if it still
        /// points here, so a line already moved to another parent keeps its new parent.
        /// </summary>
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrdenEntregaParcialSKU item in e.NewItems)
                {
                    item.EntregaParcial = this;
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
                foreach (OrdenEntregaParcialSKU item in e.OldItems)
                {
                    if (ReferenceEquals(item.EntregaParcial, this))
                    {
                        item.EntregaParcial = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors FixupSKUs for stock movements, through MovimientoStock.OrdenEntregaParcial and
        /// the "MovimientosStock" collection name.
        /// </summary>
        private void FixupMovimientosStock(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoStock item in e.NewItems)
                {
                    item.OrdenEntregaParcial = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MovimientosStock", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoStock item in e.OldItems)
                {
                    if (ReferenceEquals(item.OrdenEntregaParcial, this))
                    {
                        item.OrdenEntregaParcial = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MovimientosStock", item);
                    }
                }
            }
        }

        #endregion

        #region Changing Methods
        
        /// <summary>
        /// Comentarios is replaced through its setter before the check, so a changed value marks
        /// the entity Modified even when validation then throws InvalidPropertyValueException for
        /// Orden.
        /// </summary>
        public void Validate()
        {
            Comentarios = StringUtils.TrimOrEmpty(Comentarios);
            
            // The helper is given both the entity and the Orden selector; a null result is treated
            // as a missing order.
            if (IDsHelper.ReferenceNulleableID<OrdenEntregaParcial, Orden>(this, x => x.Orden) == null)
            {
                throw new InvalidPropertyValueException(this, "Orden");
            }
        }

        #endregion

        /// <summary>
        /// Returns null, not an empty list, so callers must handle null for this entity.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
    
        #region Equals
    
        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension rather than reference comparison.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        #endregion

        /// <summary>
        /// A positive ID gives its value cast to int in an unchecked context; for example, 42 gives
        /// 42, and 4294967297 wraps to 1. An unsaved entity with ID 0 uses the object hash, so the
        /// hash changes once a key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID > 0 ? (int) this.ID : base.GetHashCode();
        }

        #region Copy Methods
    
        /// <summary>
        /// Copies the scalar fields, keys included, through destino's setters, then merges the SKU
        /// lines. RowVersion and the references are not among the fields copied. Returns the lines
        /// newly created for new source lines, and the destination lines removed because they no
        /// longer exist in the source.
        /// </summary>
        public Tuple<List<OrdenEntregaParcialSKU>, List<OrdenEntregaParcialSKU>> CopyTo(OrdenEntregaParcial destino)
        {
            if (destino == null) throw new System.ArgumentNullException("destino");
            
            // Campos
            destino.Comentarios = this.Comentarios;
            destino.Dato1 = this.Dato1;
            destino.Dato2 = this.Dato2;
            destino.Dato3 = this.Dato3;
            destino.Dato4 = this.Dato4;
            destino.Dato5 = this.Dato5;
            destino.Dato6 = this.Dato6;
            destino.FechaCreacion = this.FechaCreacion;
            destino.FechaDocProveedor = this.FechaDocProveedor;
            destino.FechaEstimadaEntrega = this.FechaEstimadaEntrega;
            destino.FechaModificacion = this.FechaModificacion;
            destino.FechaRecepcionReal = this.FechaRecepcionReal;
            // Id assignments go through destino's setters, so a loaded reference there with a
            // different key is dropped, as the id setters do.
            destino.IDDepositoUbicacionIngreso = this.IDDepositoUbicacionIngreso;
            destino.IDFacturaCompraTerceros = this.IDFacturaCompraTerceros;
            destino.IDOrden = this.IDOrden;
            // Copying the key throws if destino is tracked, not Added, and holds a different key.
            destino.IDOrdenEntregaParcial = this.IDOrdenEntregaParcial;
            destino.IDProveedor = this.IDProveedor;
            destino.NroDespachoAduana = this.NroDespachoAduana;
            destino.NroDocProveedor = this.NroDocProveedor;
            destino.UsrCreacion = this.UsrCreacion;
            destino.UsrModificacion = this.UsrModificacion;

            // SKUs
            var nuevas = new List<OrdenEntregaParcialSKU>();
            // Source lines that are new always get a fresh destination line, are reported in
            // nuevas and are added to destino before CopyTo runs, so FixupSKUs on destino links
            // them first.
            foreach (var linea in this.SKUs)
            {
                OrdenEntregaParcialSKU lineaDestino = null;
                if (linea.IsNewEntity())
                {
                    lineaDestino = new OrdenEntregaParcialSKU();
                    destino.SKUs.Add(lineaDestino);
                    nuevas.Add(lineaDestino);
                }
                else
                {
                    // Matches by ID first, then falls back to the first line with the same
                    // IDSKUEmpresa; SingleOrDefault throws if two destination lines share the ID.
                    // Example: source line ID 15 with IDSKUEmpresa 300 and no destination ID 15
                    // overwrites the destination line whose IDSKUEmpresa is 300.
                    lineaDestino = destino.SKUs.SingleOrDefault(x => x.ID == linea.ID) ??
                        destino.SKUs.FirstOrDefault(x => x.IDSKUEmpresa == linea.IDSKUEmpresa);
                    // A saved source line with no match also gets a new destination line, but it
                    // is not reported in nuevas.
                    if (lineaDestino == null)
                    {
                        lineaDestino = new OrdenEntregaParcialSKU();
                        destino.SKUs.Add(lineaDestino);
                    }
                }
                linea.CopyTo(lineaDestino);
            }

            // Destination lines with a non-zero ID absent from the source are removed; for
            // example, source IDs {10, 11} against destination {10, 11, 12} remove 12. ToList
            // materializes the list first, so the removals below do not change the sequence being
            // enumerated.
            var eliminadas = destino.SKUs.Where(x => x.ID != 0 && !this.SKUs.Select(y => y.ID).Contains(x.ID)).ToList();
            eliminadas.ForEach(x => destino.SKUs.RemoveWithDelete(x));

            // The first item holds the lines created for new source lines; the second holds the
            // lines removed through RemoveWithDelete.
            return new Tuple<List<OrdenEntregaParcialSKU>, List<OrdenEntregaParcialSKU>>(nuevas, eliminadas);
        }

        #endregion
    }
}
