/*
 * Defines a serializable, self-tracking salary-advance entity whose property setters report each
 * change to an ObjectChangeTracker and raise PropertyChanged. Scalar setters pass the pre-change
 * value to the tracker and, through OnPropertyChanged, move an Unchanged entity to Modified. The
 * two foreign keys, IDUsuario and IDSucursalEmision, are kept consistent with the Usuario and
 * SucursalEmision references in both directions. Setting a reference runs a fixup that updates the
 * related object's AdelantosSueldo collection and copies its id into the foreign key. Changing the
 * key to a different id drops a mismatched reference. The IsDeserializing flag, set and cleared by
 * the serialization callbacks, suppresses these fixups while the data contract serializer fills
 * the object.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace MileLio.Entities{
    /// <summary>
    /// IsReference=true makes the serializer keep object identity, so the cycle formed by this
    /// entity and the AdelantosSueldo collections of Sucursal and Usuario can be written out. The
    /// KnownType attributes let those two related types appear in the graph.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(global::MileLio.Entities.Sucursal))]
    [KnownType(typeof(global::MileLio.Entities.Usuario))]
    public class AdelantoSueldo: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity {
        #region Primitive Properties
    
        /// <summary>
        /// Exposes the key for code that works through ISTAuditableEntity. It is excluded from
        /// serialization because IDAdelantoSueldo already carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDAdelantoSueldo; }
        }
        /// <summary>
        /// Returns the same key property name as IDPropertyName, for callers that have the type but
        /// no instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName 
        {
            get { return "IDAdelantoSueldo"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDAdelantoSueldo"; }
        }
        /// <summary>
        /// Reports that the key is made of a single property, IDAdelantoSueldo.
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
        [DataMember]
        public long IDAdelantoSueldo
        {
            get
            {
                return _iDAdelantoSueldo;
            }
            set
            {
                if (_iDAdelantoSueldo != value)
                {
                    // The key may change only while tracking is off or the entity is Added. For
                    // example, setting 5 on an Added entity succeeds, but setting it on an
                    // Unchanged tracked entity throws. No original value is recorded, because a
                    // tracked persisted key never changes.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDAdelantoSueldo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDAdelantoSueldo = value;
                    OnPropertyChanged("IDAdelantoSueldo");
                }
            }
        }
        private long _iDAdelantoSueldo;
    
        [DataMember]
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                // Strings are compared by value, so assigning the same text again records nothing
                // and leaves the state as it is.
                if (_descripcion != value)
                {
                    // The old value is passed before the field is overwritten so the tracker
                    // receives the pre-change value. Every scalar setter below follows this order.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
        [DataMember]
        public System.DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
        private System.DateTime _fecha;
    
        [DataMember]
        public decimal Monto
        {
            get
            {
                return _monto;
            }
            set
            {
                // Decimal equality compares numeric value, so changing 1.0m to 1.00m counts as no
                // change and the state stays as it is.
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
        private decimal _monto;
    
        [DataMember]
        public bool Pago
        {
            get
            {
                return _pago;
            }
            set
            {
                if (_pago != value)
                {
                    ChangeTracker.RecordOriginalValue("Pago", _pago);
                    _pago = value;
                    OnPropertyChanged("Pago");
                }
            }
        }
        private bool _pago;
    
        [DataMember]
        public long IDUsuario
        {
            get
            {
                return _iDUsuario;
            }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    // During deserialization the Usuario reference already read from the stream is
                    // left in place, whatever id it currently holds.
                    if (!IsDeserializing)
                    {
                        // This keeps the reference consistent with the key. If Usuario has
                        // IDUsuario 7 and the key is set to 9, Usuario becomes null, and that
                        // setter's fixup removes this entity from user 7's AdelantosSueldo.
                        if (Usuario != null && Usuario.IDUsuario != value)
                        {
                            Usuario = null;
                        }
                    }
                    _iDUsuario = value;
                    OnPropertyChanged("IDUsuario");
                }
            }
        }
        private long _iDUsuario;
    
        [DataMember]
        public long IDSucursalEmision
        {
            get
            {
                return _iDSucursalEmision;
            }
            set
            {
                if (_iDSucursalEmision != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalEmision", _iDSucursalEmision);
                    if (!IsDeserializing)
                    {
                        // Uses the same rule as IDUsuario, comparing against
                        // SucursalEmision.IDSucursal and clearing the branch reference when the
                        // ids differ.
                        if (SucursalEmision != null && SucursalEmision.IDSucursal != value)
                        {
                            SucursalEmision = null;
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
    
        [DataMember]
        public System.DateTime FechaCreacion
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
        private System.DateTime _fechaCreacion;
    
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
            set
            {
                // Nullable values are compared with lifted operators, so null to null is no
                // change, while null to 3 or 3 to null is a change.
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        [DataMember]
        public Nullable<double> Dato1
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
        private Nullable<double> _dato1;
    
        [DataMember]
        public Nullable<double> Dato2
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
        private Nullable<double> _dato2;
    
        [DataMember]
        public Nullable<double> Dato3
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
        private Nullable<double> _dato3;
    
        [DataMember]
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
    
        [DataMember]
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
    
        [DataMember]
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
    
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Byte arrays are compared by reference, so assigning a new array that holds the
                // same bytes still records an original value and marks the entity Modified.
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
        /// Navigation setter: identity, not equality, decides whether anything changes. When
        /// ManualPropertySet is on, only the field is assigned, with no fixup and no event.
        /// </summary>
        [DataMember]
        public Sucursal SucursalEmision
        {
            get
            {
                return _sucursalEmision;
            }
            set
            {
                if (!ReferenceEquals(_sucursalEmision, value))
                {
                    // The previous value is captured before assignment because the fixup needs it
                    // to detach this entity from the old branch's collection.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalEmision;
                    _sucursalEmision = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs before the notification, so listeners see the inverse
                        // collection and IDSucursalEmision already updated.
                        FixupSucursalEmision(previousValue);
                        OnNavigationPropertyChanged("SucursalEmision");
                    }
                }
            }
        }
        private Sucursal _sucursalEmision;
    
        [DataMember]
        public Usuario Usuario
        {
            get
            {
                return _usuario;
            }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    // Uses the same capture-then-fixup order as SucursalEmision, here for the
                    // Usuario reference.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }
        private Usuario _usuario;

        #endregion

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// An Unchanged or Modified entity becomes Modified, while Added and Deleted keep their
        /// state so that new or removed rows are not turned into updates. The event is raised
        /// afterwards.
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
        /// Navigation changes raise the event without touching State. Their tracking goes through
        /// the original values that the fixup methods record.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// The event is implemented explicitly, so subscribers must reach it through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// The getter creates a tracker on first use, so ChangeTracker is never null when read. The
        /// setter moves the state-change subscription from the old tracker to the new one, so only
        /// the current tracker's transitions reach HandleObjectStateChanging.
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
    
        /// <summary>
        /// When the entity moves to Deleted, its references are cleared, and the fixups detach it
        /// from the AdelantosSueldo collections of its branch and user.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// When a subscribed object reports a transition to Deleted, this entity is also marked
        /// deleted through MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// Tells whether the object is being deserialized by the serializer or not.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Hooks onto the OnDeserializing event so that the object now knows that it is being deserialized.
        /// </summary>
        /// <param name="context">Serialization context</param>
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // The flag is set before any member is read, so the foreign-key and navigation setters
            // skip their consistency work while the graph is incomplete.
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Hooks onto the OnDeserialized action so that it now knows when the deserialization
        /// of the object is complete and can start performing fixups and start tracking itself.
        /// </summary>
        /// <param name="context">Serialization context</param>
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared first, and only then is tracking switched on for the fully
            // populated object.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// Clears all the navigation properties of the object setting them to null, and also removes the object from all navigation collections that it was a part of.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // Both references are cleared through their setters rather than their fields, so the
            // usual fixups run.
            SucursalEmision = null;
            Usuario = null;
        }
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the branch association in step. It detaches this entity from the old
        /// branch, attaches it to the new one, copies the id, then updates the tracker's original
        /// value for SucursalEmision.
        /// </summary>
        private void FixupSucursalEmision(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            // The Contains checks, here and before Add, make the fixup idempotent, so running it
            // again neither removes nor duplicates an entry.
            if (previousValue != null && previousValue.AdelantosSueldo.Contains(this))
            {
                previousValue.AdelantosSueldo.Remove(this);
            }
    
            if (SucursalEmision != null)
            {
                if (!SucursalEmision.AdelantosSueldo.Contains(this))
                {
                    SucursalEmision.AdelantosSueldo.Add(this);
                }
                // This goes through the IDSucursalEmision setter. Because the ids now match, that
                // setter keeps the reference instead of clearing it.
                IDSucursalEmision = SucursalEmision.IDSucursal;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reassigning the original branch cancels the pending change. For example, going
                // from A to B records A, and going back to A finds A stored and removes the entry.
                // Any other move records the previous value.
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalEmision")
                    && ReferenceEquals(ChangeTracker.OriginalValues["SucursalEmision"], SucursalEmision))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalEmision");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalEmision", previousValue);
                }
                // A newly attached branch that is not yet tracked starts tracking, so changes made
                // to it afterwards are recorded too.
                if (SucursalEmision != null && !SucursalEmision.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalEmision.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupSucursalEmision for the Usuario association, maintaining
        /// Usuario.AdelantosSueldo, copying IDUsuario and recording the original Usuario.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.AdelantosSueldo.Contains(this))
            {
                previousValue.AdelantosSueldo.Remove(this);
            }
    
            if (Usuario != null)
            {
                if (!Usuario.AdelantosSueldo.Contains(this))
                {
                    Usuario.AdelantosSueldo.Add(this);
                }
                IDUsuario = Usuario.IDUsuario;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Usuario"], Usuario))
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }
        #endregion

        /// <summary>
        /// A positive key gives the hash directly, so ID 42 hashes to 42. Objects whose key is 0 or
        /// negative, such as new unsaved ones, fall back to the reference-based hash from object.
        /// </summary>
        public override int GetHashCode()
        {
            // a positive key is used as the hash code
            if (this.ID > 0) return (int)this.ID;
            // use the default:
            return base.GetHashCode();
        }
    }
}
