/*
 * A self-tracking payment line that ties an amount paid on a receipt to either a sales installment
 * or a purchase installment, plus an issuing branch, and carries it across DataContract
 * serialization. Each scalar setter passes the old value to the shared ObjectChangeTracker and
 * calls OnPropertyChanged, which moves the entity to Modified unless it is Added or Deleted.
 * Foreign-key setters drop a loaded reference whose key no longer matches. Navigation setters run
 * Fixup methods that keep the parent's inverse collection and the foreign key in step. An
 * IsDeserializing flag suppresses all of this until OnDeserializedMethod turns tracking on, and
 * moving to Deleted clears every reference.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using MileLio.Commons.Interfaces;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Linq;
    using System.Linq.Expressions;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Utils;
    
    /// <summary>
    /// IsReference preserves object identity, so the cycle from this entity to
    /// Recibo.VencimientosPagos and back serializes as references rather than recursing; the
    /// KnownType entries let the serializer resolve the four navigation types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(FacturaVencimiento))]
    [KnownType(typeof(Recibo))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(FacturaCompraVencimiento))]
    public class ReciboVencimientoPago : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        [DataMember]
        public long IDReciboVencimientoPago
        {
            get { return _iDReciboVencimientoPago; }
            set
            {
                // This is the key property, so no original value is recorded for it. Once tracking
                // is on, it can only change while the entity is still Added.
                if (_iDReciboVencimientoPago != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled &&
                        ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDReciboVencimientoPago' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDReciboVencimientoPago = value;
                    OnPropertyChanged("IDReciboVencimientoPago");
                }
            }
        }
        private long _iDReciboVencimientoPago;
    
        [DataMember]
        public long IDRecibo
        {
            get { return _iDRecibo; }
            set
            {
                if (_iDRecibo != value)
                {
                    // This runs before the field is overwritten, so the tracker receives the old
                    // key.
                    ChangeTracker.RecordOriginalValue("IDRecibo", _iDRecibo);
                    if (!IsDeserializing)
                    {
                        // A loaded Recibo whose IDDocumento differs from the new key is detached
                        // so reference and key cannot disagree. FixupRecibo does not reset
                        // IDRecibo when the reference becomes null, so the assignment below
                        // stands. The check is skipped while deserializing, because members are
                        // then assigned one at a time and may not match yet.
                        if (Recibo != null && Recibo.IDDocumento != value)
                        {
                            Recibo = null;
                        }
                    }
                    _iDRecibo = value;
                    OnPropertyChanged("IDRecibo");
                }
            }
        }
        private long _iDRecibo;
    
        [DataMember]
        public Nullable<long> IDVencimiento
        {
            get { return _iDVencimiento; }
            set
            {
                if (_iDVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDVencimiento", _iDVencimiento);
                    if (!IsDeserializing)
                    {
                        // This compares nullable values: clearing the key to null while a
                        // Vencimiento with id 42 is loaded gives 42 != null, so the reference is
                        // dropped. FixupVencimiento then writes null into IDVencimiento through a
                        // nested call, and the assignment below overwrites that with the requested
                        // value.
                        if (Vencimiento != null && Vencimiento.IDFacturaVencimiento != value)
                        {
                            Vencimiento = null;
                        }
                    }
                    _iDVencimiento = value;
                    OnPropertyChanged("IDVencimiento");
                }
            }
        }
        private Nullable<long> _iDVencimiento;
    
        [DataMember]
        public decimal MontoPago
        {
            get { return _montoPago; }
            set
            {
                if (_montoPago != value)
                {
                    // Every non-key scalar setter from here on follows this pattern: pass the old
                    // value to the tracker, store the new one, then raise the change.
                    ChangeTracker.RecordOriginalValue("MontoPago", _montoPago);
                    _montoPago = value;
                    OnPropertyChanged("MontoPago");
                }
            }
        }
        private decimal _montoPago;
    
        [DataMember]
        public decimal ImporteDescuento
        {
            get { return _importeDescuento; }
            set
            {
                if (_importeDescuento != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteDescuento", _importeDescuento);
                    _importeDescuento = value;
                    OnPropertyChanged("ImporteDescuento");
                }
            }
        }
        private decimal _importeDescuento;
    
        [DataMember]
        public decimal ValorCotizacion
        {
            get { return _valorCotizacion; }
            set
            {
                if (_valorCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorCotizacion", _valorCotizacion);
                    _valorCotizacion = value;
                    OnPropertyChanged("ValorCotizacion");
                }
            }
        }
        private decimal _valorCotizacion;
    
        [DataMember]
        public long IDSucursalEmision
        {
            get { return _iDSucursalEmision; }
            set
            {
                if (_iDSucursalEmision != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalEmision", _iDSucursalEmision);
                    if (!IsDeserializing)
                    {
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursalEmision = value;
                    OnPropertyChanged("IDSucursalEmision");
                }
            }
        }
        private long _iDSucursalEmision;
    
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
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so assigning a new array with identical bytes
                // still counts as a change and is recorded.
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
                // String inequality compares contents, so reassigning equal text raises nothing,
                // unlike RowVersion.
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
        public bool ActiveForReplication
        {
            get { return _activeForReplication; }
            set
            {
                if (_activeForReplication != value)
                {
                    ChangeTracker.RecordOriginalValue("ActiveForReplication", _activeForReplication);
                    _activeForReplication = value;
                    OnPropertyChanged("ActiveForReplication");
                }
            }
        }
        /// <summary>
        /// The initializer bypasses the setter, so a new instance starts with true without
        /// recording an original value or changing state.
        /// </summary>
        private bool _activeForReplication = true;
    
        [DataMember]
        public Nullable<long> IDVencimientoCompra
        {
            get { return _iDVencimientoCompra; }
            set
            {
                if (_iDVencimientoCompra != value)
                {
                    ChangeTracker.RecordOriginalValue("IDVencimientoCompra", _iDVencimientoCompra);
                    if (!IsDeserializing)
                    {
                        // This follows the same rule as IDVencimiento: a loaded purchase
                        // installment with a different id is detached, and that detach nulls the
                        // key before the assignment below.
                        if (VencimientoCompra != null && VencimientoCompra.IDFacturaCompraVencimiento != value)
                        {
                            VencimientoCompra = null;
                        }
                    }
                    _iDVencimientoCompra = value;
                    OnPropertyChanged("IDVencimientoCompra");
                }
            }
        }
        private Nullable<long> _iDVencimientoCompra;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public FacturaVencimiento Vencimiento
        {
            get { return _vencimiento; }
            set
            {
                // The comparison is by reference, so assigning a different instance that
                // represents the same row still runs the fixup.
                if (!ReferenceEquals(_vencimiento, value))
                {
                    FacturaVencimiento previousValue = null;
                    // With ManualPropertySet on, only the field is stored: no fixup, no key copy
                    // and no notification, so inverse collections and keys are left to the caller.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _vencimiento;
                    _vencimiento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupVencimiento(previousValue);
                        OnNavigationPropertyChanged("Vencimiento");
                    }
                }
            }
        }
        private FacturaVencimiento _vencimiento;
    
        [DataMember]
        public Recibo Recibo
        {
            get { return _recibo; }
            set
            {
                if (!ReferenceEquals(_recibo, value))
                {
                    Recibo previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _recibo;
                    _recibo = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRecibo(previousValue);
                        OnNavigationPropertyChanged("Recibo");
                    }
                }
            }
        }
        private Recibo _recibo;
    
        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursal;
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
    
        [DataMember]
        public FacturaCompraVencimiento VencimientoCompra
        {
            get { return _vencimientoCompra; }
            set
            {
                if (!ReferenceEquals(_vencimientoCompra, value))
                {
                    FacturaCompraVencimiento previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _vencimientoCompra;
                    _vencimientoCompra = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupVencimientoCompra(previousValue);
                        OnNavigationPropertyChanged("VencimientoCompra");
                    }
                }
            }
        }
        private FacturaCompraVencimiento _vencimientoCompra;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Only scalar changes reach this path. Added and Deleted are kept so a new row is not
            // turned into an update and a deleted one stays deleted. Navigation changes use
            // OnNavigationPropertyChanged and do not touch the state themselves.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through
        /// INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion
        #region ChangeTracking

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily on first read, and the delete handler is attached
                // at that point, so even code that never assigns a tracker gets the clearing
                // behavior.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is detached from the old tracker before the swap, so it stops
                // calling into this entity. Assigning null is accepted, and the getter then
                // creates a fresh tracker on its next read.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Nulling the references runs each fixup. This removes the entity from the Recibo and
            // installment collections and nulls IDVencimiento and IDVencimientoCompra, while
            // IDRecibo and IDSucursalEmision keep their values.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // All other state transitions of the principal are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
        #region Deserialization Methods
    
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // The flag is raised before any member is read, so the key-mismatch checks in the
            // setters and every Fixup method are skipped until the object is complete.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking starts only after the whole object is read. From then on, key edits throw
            // unless the entity is Added, and fixups record original references.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Each assignment triggers its own fixup and notification.
            Vencimiento = null;
            Recibo = null;
            Sucursal = null;
            VencimientoCompra = null;
        }

        #endregion
        #region Associations
    
        private void FixupVencimiento(FacturaVencimiento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The entity is removed from the previous installment's collection and then added to
            // the new one. The Contains checks keep it from being added twice when the inverse
            // side has already been updated.
            if (previousValue != null && previousValue.PagoEnRecibo.Contains(this))
            {
                previousValue.PagoEnRecibo.Remove(this);
            }
    
            if (Vencimiento != null)
            {
                if (!Vencimiento.PagoEnRecibo.Contains(this))
                {
                    Vencimiento.PagoEnRecibo.Add(this);
                }
                // For example, a Vencimiento with IDFacturaVencimiento 42 sets IDVencimiento to
                // 42. The key setter then sees a matching id and keeps the reference.
                IDVencimiento = Vencimiento.IDFacturaVencimiento;
            }
            else if (!skipKeys)
            {
                // When skipKeys is true, clearing the reference leaves IDVencimiento unchanged.
                IDVencimiento = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Restoring the reference that was first recorded, for example A then B then A,
                // removes the entry, so the association no longer looks changed. Any other change
                // records the previous reference.
                if (ChangeTracker.OriginalValues.ContainsKey("Vencimiento")
                    && (ChangeTracker.OriginalValues["Vencimiento"] == Vencimiento))
                {
                    ChangeTracker.OriginalValues.Remove("Vencimiento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Vencimiento", previousValue);
                }
                // A newly attached installment that is not yet tracking is started, so its later
                // edits are recorded too.
                if (Vencimiento != null && !Vencimiento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Vencimiento.StartTracking();
                }
            }
        }
    
        private void FixupRecibo(Recibo previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.VencimientosPagos.Contains(this))
            {
                previousValue.VencimientosPagos.Remove(this);
            }
    
            // This has no else branch: IDRecibo is a non-nullable long, so clearing Recibo leaves
            // the old receipt id in place.
            if (Recibo != null)
            {
                if (!Recibo.VencimientosPagos.Contains(this))
                {
                    Recibo.VencimientosPagos.Add(this);
                }
                IDRecibo = Recibo.IDDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Recibo")
                    && (ChangeTracker.OriginalValues["Recibo"] == Recibo))
                {
                    ChangeTracker.OriginalValues.Remove("Recibo");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Recibo", previousValue);
                }
                if (Recibo != null && !Recibo.ChangeTracker.ChangeTrackingEnabled)
                {
                    Recibo.StartTracking();
                }
            }
        }
    
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // A branch keeps no inverse collection of payments, so only the key is copied, and
            // clearing the reference keeps IDSucursalEmision.
            if (Sucursal != null)
            {
                IDSucursalEmision = Sucursal.IDSucursal;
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
    
        private void FixupVencimientoCompra(FacturaCompraVencimiento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The purchase-side inverse collection is RECIBO_VENCIMIENTO_PAGO, and it follows the
            // same remove, add, key-copy and tracking sequence as FixupVencimiento.
            if (previousValue != null && previousValue.RECIBO_VENCIMIENTO_PAGO.Contains(this))
            {
                previousValue.RECIBO_VENCIMIENTO_PAGO.Remove(this);
            }
    
            if (VencimientoCompra != null)
            {
                if (!VencimientoCompra.RECIBO_VENCIMIENTO_PAGO.Contains(this))
                {
                    VencimientoCompra.RECIBO_VENCIMIENTO_PAGO.Add(this);
                }
                IDVencimientoCompra = VencimientoCompra.IDFacturaCompraVencimiento;
            }
            else if (!skipKeys)
            {
                IDVencimientoCompra = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("VencimientoCompra")
                    && (ChangeTracker.OriginalValues["VencimientoCompra"] == VencimientoCompra))
                {
                    ChangeTracker.OriginalValues.Remove("VencimientoCompra");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("VencimientoCompra", previousValue);
                }
                if (VencimientoCompra != null && !VencimientoCompra.ChangeTracker.ChangeTrackingEnabled)
                {
                    VencimientoCompra.StartTracking();
                }
            }
        }

        #endregion
    
        /// <summary>
        /// This has no DataMember, so DataContract serialization does not carry it and the tracker
        /// never sees it.
        /// </summary>
        public long IDFacturaTEMP { get; set; }
        
        [IgnoreDataMember]
        public long ID
        {
            // This is a read-only alias of the key that is excluded from serialization.
            get { return this._iDReciboVencimientoPago; }
        }
        
        [DataMember]
        public static string StaticIDPropertyName
        {
            // The string must match the key property's name, so renaming IDReciboVencimientoPago
            // requires changing this and IDPropertyName as well.
            get { return "IDReciboVencimientoPago"; }
        }
        
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDReciboVencimientoPago"; }
        }
    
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

        public void Validate()
        {
            // The rules throw on the first failure. IDVencimiento is nullable, so null == 0 is
            // false, and a payment with no sales installment id passes this check, for example one
            // tied only to IDVencimientoCompra.
            if(this.IDVencimiento == 0 && this.Vencimiento == null)
                throw new InvalidPropertyValueException(this, "Vencimiento");

            if(this.IDRecibo == 0 && this.Recibo == null)
                throw new InvalidPropertyValueException(this, "Recibo");

            // Only zero is rejected here, so a negative amount passes.
            if(this.MontoPago == 0)
                throw new InvalidPropertyValueException(this, "MontoPago");

            // The exchange value must be strictly positive: 0 and -1 both fail, and 0.0001 passes.
            if(this.ValorCotizacion <= 0)
                throw new InvalidPropertyValueException(this, "ValorCotizacion");
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var res = new List<UniqueConstraint>(); 

            // The single constraint is on the pair of Recibo and Vencimiento.
            res.Add(new UniqueConstraint<ReciboVencimientoPago>(null,
                    x => x.Recibo, 
                    x => x.Vencimiento
                ));

            return res;
        }

        public Factura Factura
        {
            get
            {
                // This needs the Vencimiento reference loaded. A set IDVencimiento with a null
                // reference still yields null.
                return (Vencimiento != null) ? Vencimiento.Factura : null;
            }
        }

        public override string ToString()
        {
            if (Vencimiento != null)
                return string.Format("Pago {0:C2} Vencimiento: {1}.", this.MontoPago, this.Vencimiento);

            // When the reference is not loaded, the raw id is printed instead, and a null
            // IDVencimiento formats as empty text.
            return string.Format("Pago {0:C2}. Vencimiento Ref: {1}", this.MontoPago, this.IDVencimiento);
        }

        public override int GetHashCode()
        {
            // Saved rows hash to their id cast to int. This is unchecked by default, so 4294967297
            // becomes 1. An instance with ID 0 uses the reference hash, so the value differs
            // before and after the key is assigned.
            if (this.ID > 0) return (int)this.ID;
            return base.GetHashCode();
        }
    }
}
