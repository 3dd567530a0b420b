/*
 * Represents a security permission that ties a user and a role, and optionally a management unit,
 * to an entity identified by IDEntidad and tEntidad, and tracks its own changes. Scalar setters
 * record the old value on ChangeTracker and go through OnPropertyChanged, which marks the object
 * Modified unless it is Added or Deleted. Navigation setters call the Fixup methods, which keep
 * the foreign key ids and each related object's PermisosSeguridad collection in step with the
 * reference. While deserializing, fixups and reference clearing are skipped, and tracking is
 * switched on once deserialization ends. Moving to Deleted clears all three references.
 */
namespace MileLio.Entities
{
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so the cycle
    /// between this permission and the PermisosSeguridad collections of its related objects can be
    /// serialized; KnownType lets those three related types appear in the graph.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(UnidadGestion))]
    [KnownType(typeof(Rol))]
    [KnownType(typeof(Usuario))]
    public class PermisoSeguridad : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Single backing field shared by ID and IDPermisoSeguridad, so both always read the same
        /// key.
        /// </summary>
        private long _iDPermisoSeguridad;

        [IgnoreDataMember]
        public long ID
        {
            // Read-only alias of the key, excluded from serialization so the value travels only
            // through IDPermisoSeguridad.
            get { return _iDPermisoSeguridad; }
        }

        [DataMember]
        public static string StaticIDPropertyName
        {
            // The static and instance forms return the same key name, so callers can look the key
            // up by name with or without an instance.
            get { return "IDPermisoSeguridad"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPermisoSeguridad"; }
        }

        [DataMember]
        public static bool StaticHasOnePropertyID
        {
            // True because the key is the single column IDPermisoSeguridad.
            get { return true; }
        }

        [IgnoreDataMember]
        public bool HasOnePropertyID
        {
            get { return true; }
        }

        [DataMember]
        public long IDPermisoSeguridad
        {
            get { return _iDPermisoSeguridad; }
            set
            {
                if (_iDPermisoSeguridad != value)
                {
                    // A key change is refused only while tracking is on and the state is not
                    // Added: changing 5 to 7 on a tracked Unchanged object throws, while the same
                    // change on an Added or untracked object succeeds. Assigning the current value
                    // returns before this check and never throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDPermisoSeguridad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPermisoSeguridad = value;
                    OnPropertyChanged("IDPermisoSeguridad");
                }
            }
        }
        private Nullable<long> _iDUnidadGestion;
        [DataMember]
        public Nullable<long> IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    // The old id is passed to the tracker before the field is overwritten.
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    if (!IsDeserializing)
                    {
                        // A loaded UnidadGestion whose id differs from the new value is dropped so
                        // reference and id cannot disagree. Trace with id 4 set to 9: the
                        // reference is nulled, its fixup sets IDUnidadGestion to null by
                        // re-entering this setter, and then the outer call stores 9.
                        if (UnidadGestion != null && UnidadGestion.IDUnidadGestion != value)
                        {
                            UnidadGestion = null;
                        }
                    }
                    _iDUnidadGestion = value;
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }
        /// <summary>
        /// Plain scalar with no navigation counterpart, so there is no reference to clear.
        /// </summary>
        private long _iDEntidad;
        [DataMember]
        public long IDEntidad
        {
            get { return _iDEntidad; }
            set
            {
                if (_iDEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEntidad", _iDEntidad);
                    _iDEntidad = value;
                    OnPropertyChanged("IDEntidad");
                }
            }
        }
        private long _iDUsuario;
        [DataMember]
        public long IDUsuario
        {
            get { return _iDUsuario; }
            set
            {
                if (_iDUsuario != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuario", _iDUsuario);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDUnidadGestion, but FixupUsuario never writes IDUsuario
                        // back to zero, so the trace is shorter.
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
        private long _iDRol;
        [DataMember]
        public long IDRol
        {
            get { return _iDRol; }
            set
            {
                if (_iDRol != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRol", _iDRol);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDUsuario: a Rol with another id is detached, and the new
                        // IDRol is kept.
                        if (Rol != null && Rol.IDRol != value)
                        {
                            Rol = null;
                        }
                    }
                    _iDRol = value;
                    OnPropertyChanged("IDRol");
                }
            }
        }
        private int _tEntidad;
        [DataMember]
        public int tEntidad
        {
            get { return _tEntidad; }
            // The setter is internal; outside the assembly the value is set through the Entidad
            // enum property.
            internal set
            {
                if (_tEntidad != value)
                {
                    ChangeTracker.RecordOriginalValue("tEntidad", _tEntidad);
                    _tEntidad = value;
                    OnPropertyChanged("tEntidad");
                }
            }
        }
        private long _usrCreacion;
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
        private System.DateTime _fechaCreacion;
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
        private Nullable<long> _usrModificacion;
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
        private Nullable<System.DateTime> _fechaModificacion;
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
        private byte[] _rowVersion;
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so assigning a new array with identical bytes
                // still counts as a change and marks the object Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        #endregion

        #region Navigation Properties

        private UnidadGestion _unidadGestion;
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                // Only a different instance triggers work; reassigning the same object does
                // nothing.
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    var previousValue = _unidadGestion;
                    _unidadGestion = value;
                    // With ManualPropertySet on, only the field changes: no fixup, no key sync and
                    // no notification.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestion(previousValue);
                        // Navigation changes do not touch the state themselves; the state moves
                        // only if the fixup changes a key property.
                        OnNavigationPropertyChanged("UnidadGestion");
                    }
                }
            }
        }
        private Rol _rol;
        [DataMember]
        public Rol Rol
        {
            get { return _rol; }
            set
            {
                if (!ReferenceEquals(_rol, value))
                {
                    var previousValue = _rol;
                    _rol = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRol(previousValue);
                        OnNavigationPropertyChanged("Rol");
                    }
                }
            }
        }
        private Usuario _usuario;
        [DataMember]
        public Usuario Usuario
        {
            get { return _usuario; }
            set
            {
                if (!ReferenceEquals(_usuario, value))
                {
                    var previousValue = _usuario;
                    _usuario = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuario(previousValue);
                        OnNavigationPropertyChanged("Usuario");
                    }
                }
            }
        }

        #endregion

        #region ChangeTracking

        #region INotifyPropertyChanged
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted win over Modified, so a new object stays Added however many
            // properties are edited.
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
        /// Raises the event without changing state, for reference properties whose effect on state
        /// comes through their keys.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit interface event backed by the private event, so handlers are reachable only
        /// through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
    
        #region ObjectState
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily and subscribed at once, so the first read of
                // ChangeTracker already wires up delete handling.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing the old tracker stops a replaced tracker from clearing this
                // object's references when its state changes.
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
            // Only the move to Deleted matters here; clearing references lets the fixups remove
            // this permission from the related collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a principal moving to Deleted cascades; its other state changes are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// True between the OnDeserializing and OnDeserialized callbacks, during which fixups and
        /// id-driven reference clearing are skipped.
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
            // Tracking starts only after the whole object has been read, so restored values are
            // not logged as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment goes through its setter, so all three fixups run, and FixupUnidadGestion
        /// also resets IDUnidadGestion to null; IDRol and IDUsuario keep their values.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.UnidadGestion = null;
            this.Rol = null;
            this.Usuario = null;
        }
        #endregion

        #endregion

        #region Association Fixup
    
        private void FixupUnidadGestion(UnidadGestion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The permission leaves the previous unit's collection before being added to the new
            // one, so it never belongs to both.
            if (previousValue != null && previousValue.PermisosSeguridad.Contains(this))
            {
                previousValue.PermisosSeguridad.Remove(this);
            }

            if (UnidadGestion != null)
            {
                if (!UnidadGestion.PermisosSeguridad.Contains(this))
                {
                    UnidadGestion.PermisosSeguridad.Add(this);
                }
                // Copying the id re-enters the IDUnidadGestion setter, which keeps the reference
                // because the ids now match.
                if (IDUnidadGestion != UnidadGestion.IDUnidadGestion)
                {
                    IDUnidadGestion = UnidadGestion.IDUnidadGestion;
                }
            }
            else if (!skipKeys)
            {
                IDUnidadGestion = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference is set back to the object already stored as the original value,
                // the entry is removed; for example A to B records A, and B back to A removes that
                // entry.
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestion") && ReferenceEquals(ChangeTracker.OriginalValues["UnidadGestion"], UnidadGestion))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", previousValue);
                }
                // A newly attached unit that is not yet tracking is started, so its later changes
                // are tracked as well.
                if (UnidadGestion != null && !UnidadGestion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same flow as FixupUnidadGestion, except that a null Rol leaves IDRol unchanged because
        /// the key is not nullable.
        /// </summary>
        private void FixupRol(Rol previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.PermisosSeguridad.Contains(this))
            {
                previousValue.PermisosSeguridad.Remove(this);
            }

            if (Rol != null)
            {
                if (!Rol.PermisosSeguridad.Contains(this))
                {
                    Rol.PermisosSeguridad.Add(this);
                }
                if (IDRol != Rol.IDRol)
                {
                    IDRol = Rol.IDRol;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Rol") && ReferenceEquals(ChangeTracker.OriginalValues["Rol"], Rol))
                {
                    ChangeTracker.OriginalValues.Remove("Rol");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Rol", previousValue);
                }
                // Starts tracking a newly attached role that was not tracking yet.
                if (Rol != null && !Rol.ChangeTracker.ChangeTrackingEnabled)
                {
                    Rol.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same flow as FixupRol, applied to Usuario, its PermisosSeguridad collection and
        /// IDUsuario.
        /// </summary>
        private void FixupUsuario(Usuario previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.PermisosSeguridad.Contains(this))
            {
                previousValue.PermisosSeguridad.Remove(this);
            }

            if (Usuario != null)
            {
                if (!Usuario.PermisosSeguridad.Contains(this))
                {
                    Usuario.PermisosSeguridad.Add(this);
                }
                if (IDUsuario != Usuario.IDUsuario)
                {
                    IDUsuario = Usuario.IDUsuario;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Usuario") && ReferenceEquals(ChangeTracker.OriginalValues["Usuario"], Usuario))
                {
                    ChangeTracker.OriginalValues.Remove("Usuario");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Usuario", previousValue);
                }
                // Starts tracking a newly attached user that was not tracking yet.
                if (Usuario != null && !Usuario.ChangeTracker.ChangeTrackingEnabled)
                {
                    Usuario.StartTracking();
                }
            }
        }

        #endregion
        public override int GetHashCode()
        {
            // A saved object hashes to its id (ID 5 gives 5); an unsaved one with ID 0 falls back
            // to the reference-based hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        #region ISTEntity

        public Commons.Utils.Entidad Entidad
        {
            // Converts the stored int to the Entidad enum and back, so the two properties always
            // read the same value.
            get { return (Commons.Utils.Entidad)tEntidad;}
            set { tEntidad = (int)value;}
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the ISTEntity IsEntityEqual implementation.
            return (this as ISTEntity).IsEntityEqual(o);
        }

        void ISTEntity.Validate()
        {
            // IDEntidad must be positive. User and role pass with either a non-zero id or a loaded
            // object, so a role with IDRol 0 and Rol set passes.
            if (IDEntidad <= 0) throw new InvalidPropertyValueException(this, "IDEntidad");
            if (IDUsuario == 0 && Usuario == null) throw new InvalidPropertyValueException(this, "Usuario");
            if (IDRol == 0 && Rol == null) throw new InvalidPropertyValueException(this, "Rol");
        }

        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            var constraints = new List<UniqueConstraint>();
            // Declares one unique combination of Usuario, tEntidad, IDEntidad and Rol, passing
            // null as the first argument.
            constraints.Add(new UniqueConstraint<PermisoSeguridad>(null,
                    x => x.Usuario, x => x.tEntidad, x => x.IDEntidad, x => x.Rol));
            return constraints;
        }

        #endregion

    }
}
