/*
 * Holds one event row tied to a customer matter and a user, as a serializable entity that tracks
 * its own changes and keeps both ends of its relationships in step. Each scalar setter ignores an
 * unchanged value, gives the old value to the ObjectChangeTracker, stores the new one and calls
 * OnPropertyChanged, which moves the entity to Modified unless it is Added or Deleted. Setting the
 * AsuntoCliente or Usuario reference runs a fixup method that moves this entity between the
 * parents' AsuntosClienteEventos collections, copies the parent key into the matching id property
 * and records the original reference. The two deserialization callbacks raise IsDeserializing
 * while members arrive, which suspends that fixup, and then switch tracking on. Equality and
 * hashing are based on the key held in ID.
 */
namespace MileLio.Entities
{
    #pragma warning disable 1591

    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Interfaces;

    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so the cycle between this
    /// entity and its parents' event collections can be written and read back. The KnownType
    /// entries let the two navigation types appear in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(AsuntoCliente))]
    [KnownType(typeof(Usuario))]
    public class AsuntoClienteEvento : INotifyPropertyChanged, IObjectWithChangeTracker, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Returns the same backing field as IDAsuntoClienteEvento and is excluded from
        /// serialization, so the key travels only once, under its real name.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDAsuntoClienteEvento; }
        }
    
        /// <summary>
        /// The static and instance versions must both return the exact name of the key property,
        /// because callers identify the key by this string.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDAsuntoClienteEvento";} }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDAsuntoClienteEvento"; } }
    
        /// <summary>
        /// Reports a key made of one property. Both the static and the instance version return
        /// true, matching the single IDAsuntoClienteEvento field.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true;} }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true;} }
    
    
        [DataMember]
        public long IDAsuntoClienteEvento
        {
            get { return _iDAsuntoClienteEvento; }
            set
            {
                if (_iDAsuntoClienteEvento != value)
                {
                    // The key may change only while tracking is off or the entity is still Added;
                    // any other change throws. Unlike the other setters, it records no original
                    // value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDAsuntoClienteEvento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDAsuntoClienteEvento = value;
                    OnPropertyChanged("IDAsuntoClienteEvento");
                }
            }
        }
        private long _iDAsuntoClienteEvento;
    
        /// <summary>
        /// The setter is internal. Other assemblies change this value through EstadoAsuntoCliente,
        /// which passes through this setter and so is tracked the same way.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            internal set
            {
                if (_tEstado != value)
                {
                    // The old value is given to the tracker before the field is overwritten, so
                    // the value from before the change is the one captured.
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;
    
        [DataMember]
        public Nullable<DateTime> Fecha
        {
            get { return _fecha; }
            set
            {
                // Comparing nullables with != treats null and null as equal and null and a value
                // as unequal. Setting null twice therefore records and raises nothing the second
                // time.
                if (_fecha != value)
                {
                    ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
                    OnPropertyChanged("Fecha");
                }
            }
        }
        private Nullable<DateTime> _fecha;
    
        [DataMember]
        public string Respuesta
        {
            get { return _respuesta; }
            set
            {
                if (_respuesta != value)
                {
                    ChangeTracker.RecordOriginalValue("Respuesta", _respuesta);
                    _respuesta = value;
                    OnPropertyChanged("Respuesta");
                }
            }
        }
        private string _respuesta;
    
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    // During deserialization the id and the Usuario reference arrive in any order,
                    // so the reference is left alone. At other times a loaded Usuario whose key
                    // differs is cleared. For example, with Usuario.IDUsuario = 5, setting
                    // IDUsuario = 7 first sets Usuario to null, which removes this entity from
                    // that user's collection, and then stores 7.
                    if (!IsDeserializing)
                    {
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
        public long IDAsuntoCliente
        {
            get { return _iDAsuntoCliente; }
            set
            {
                if (_iDAsuntoCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDAsuntoCliente", _iDAsuntoCliente);
                    // Same rule as for IDUsuario. A loaded AsuntoCliente with a different key is
                    // dropped through its setter, so its collection is updated, and
                    // deserialization skips the check.
                    if (!IsDeserializing)
                    {
                        if (AsuntoCliente != null && AsuntoCliente.IDAsuntoCliente != value)
                        {
                            AsuntoCliente = null;
                        }
                    }
                    _iDAsuntoCliente = value;
                    OnPropertyChanged("IDAsuntoCliente");
                }
            }
        }
        private long _iDAsuntoCliente;
    
        [DataMember]
        public bool CerrarAsunto
        {
            get { return _cerrarAsunto; }
            set
            {
                if (_cerrarAsunto != value)
                {
                    ChangeTracker.RecordOriginalValue("CerrarAsunto", _cerrarAsunto);
                    _cerrarAsunto = value;
                    OnPropertyChanged("CerrarAsunto");
                }
            }
        }
        private bool _cerrarAsunto;
    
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
                // Arrays are compared by reference. Assigning a new array with identical bytes
                // still counts as a change and marks the entity Modified.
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
    
        [DataMember]
        public AsuntoCliente AsuntoCliente
        {
            get { return _asuntoCliente; }
            set
            {
                if (!ReferenceEquals(_asuntoCliente, value))
                {
                    // With ManualPropertySet on, only the field is assigned. There is no fixup and
                    // no notification, and previousValue is discarded.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _asuntoCliente;
                    _asuntoCliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the event is raised, so handlers already see the
                        // parent collections and the IDAsuntoCliente key updated.
                        FixupAsuntoCliente(previousValue);
                        OnNavigationPropertyChanged("AsuntoCliente");
                    }
                }
            }
        }
        private AsuntoCliente _asuntoCliente;
    
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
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

        #region NotifyPropertyChanged
        /// <summary>
        /// Any state other than Added or Deleted becomes Modified. An Added entity stays Added
        /// until it is saved, and a Deleted one is not brought back by a late property change.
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
        /// Raises the event but leaves the state alone. A reference change alters the state only
        /// through the id setter that the fixup calls, and only when the copied key differs.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must reach the event through the
        /// INotifyPropertyChanged interface.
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
                // Created on first access, so ChangeTracker never returns null and the Deleted
                // handler is always attached.
                if (_changeTracker == null) 
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooks the handler from the old tracker before replacing it, so a discarded
                // tracker can no longer clear this entity's references. After a null assignment,
                // the next get builds a fresh tracker.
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
    
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted matters here. Clearing the references goes through their
            // setters, so the entity leaves its parents' collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Reacts only to the principal's move to Deleted. Every other state change on the
            // principal is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Deserialization Method
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // IsDeserializing is cleared before tracking is enabled, so setters called after
            // deserialization perform fixup and are recorded.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Deserialization Method
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is populated, so the setters skip fixup and the check that
            // clears a reference whose key differs.
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Only the two serialization callbacks change this flag. The setters and fixup methods
        /// only read it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Clears the navigation properties
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // Both assignments use the setters, so fixup removes this entity from the old parents'
            // collections and records the old references. The IDAsuntoCliente and IDUsuario values
            // stay as they were, because fixup copies a key only from a non-null parent.
            AsuntoCliente = null;
            Usuario = null;
        }

        private void FixupAsuntoCliente(AsuntoCliente previousValue)
        {
            if (IsDeserializing)
            {
                // don't fixup when deserializing
            }
            else
            {
                // Detaches this entity from the parent it is leaving. Because previousValue is
                // null under ManualPropertySet, nothing is detached in that mode.
                if (previousValue != null && previousValue.AsuntosClienteEventos.Contains(this))
                {
                    previousValue.AsuntosClienteEventos.Remove(this);
                }
    
                if (AsuntoCliente != null)
                {
                    // The Contains check avoids adding this entity twice when the parent's
                    // collection already holds it, for example when the collection itself set this
                    // reference.
                    if (!AsuntoCliente.AsuntosClienteEventos.Contains(this))
                    {
                        AsuntoCliente.AsuntosClienteEventos.Add(this);
                    }
                    // Goes through the IDAsuntoCliente setter, which records and notifies only if
                    // the key differs. That setter's clearing check does not fire, since the keys
                    // now match.
                    IDAsuntoCliente = AsuntoCliente.IDAsuntoCliente;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // Moving the reference back to the recorded original deletes the entry, so the
                    // association no longer counts as changed. Any other move records
                    // previousValue. For example, going from A to B records A, and going back to A
                    // removes the entry. The == check compares references.
                    if (ChangeTracker.OriginalValues.ContainsKey("AsuntoCliente")
                        && (ChangeTracker.OriginalValues["AsuntoCliente"] == AsuntoCliente))
                    {
                        ChangeTracker.OriginalValues.Remove("AsuntoCliente");
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("AsuntoCliente", previousValue);
                    }
                    // A parent that is not yet tracking is started, so edits made to it after
                    // attachment are captured too.
                    if (AsuntoCliente != null && !AsuntoCliente.ChangeTracker.ChangeTrackingEnabled)
                    {
                        AsuntoCliente.StartTracking();
                    }
                }
            }
        }
    
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                // don't fixup when deserializing
            }
            else
            {
                // Same removal as for AsuntoCliente, applied to the user that this entity is
                // leaving.
                if (previousValue != null && previousValue.AsuntosClienteEventos.Contains(this))
                {
                    previousValue.AsuntosClienteEventos.Remove(this);
                }
    
                if (Usuario != null)
                {
                    if (!Usuario.AsuntosClienteEventos.Contains(this))
                    {
                        Usuario.AsuntosClienteEventos.Add(this);
                    }
                    // Keeps IDUsuario equal to the new user's key through the tracked setter.
                    // Clearing the reference leaves IDUsuario at its last value.
                    IDUsuario = Usuario.IDUsuario;
                }
                if (ChangeTracker.ChangeTrackingEnabled)
                {
                    // Same original-value bookkeeping as for AsuntoCliente. Returning to the
                    // recorded user removes the entry, and any other change records the previous
                    // user.
                    if (ChangeTracker.OriginalValues.ContainsKey("Usuario")
                        && (ChangeTracker.OriginalValues["Usuario"] == Usuario))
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
        }

        #endregion
        
        public override int GetHashCode ()
        {
            // A positive key becomes the hash, so ID 42 hashes to 42. Keys above int.MaxValue wrap
            // in the default unchecked cast, so 4294967297 becomes 1. A key of zero or below falls
            // back to the reference-based hash.
            if (ID > 0) return (int)ID;
            return base.GetHashCode ();
        }
        
        /// <summary>
        /// Casts tEstado to the enum and back. Any integer is accepted, even one with no named enum
        /// member. The setter uses the internal tEstado setter, so the change is tracked and
        /// notified.
        /// </summary>
        public EstadoAsuntoCliente EstadoAsuntoCliente {
            get {
                return (EstadoAsuntoCliente)tEstado;
            }
            set {
                tEstado = (int)value;
            }
        }
        
        #region ISTEntity
        
        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, which pairs with the key-based GetHashCode
            // above.
            return this.IsEntityEqual(o);
        }
        
        #endregion

        /// <summary>
        /// A new, empty list is built on every call, so this entity declares no unique constraints
        /// besides its key.
        /// </summary>
        public System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties() { return new System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint>(); }

        /// <summary>
        /// The body is empty, so calling it performs no checks and never throws.
        /// </summary>
        public void Validate() { }
    }
}
