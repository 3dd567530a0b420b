/*
 * Represents a record linking one Empleado to one UnidadGestion, holding monthly limits on amount
 * and units plus the remaining amount and units, and it tracks its own changes. Each scalar setter
 * hands the old value to ChangeTracker and then calls OnPropertyChanged, which moves the entity to
 * Modified unless it is Added or Deleted. Assigning Empleado or UnidadGestion runs a fixup. The
 * fixup removes this entity from the old partner's EMPLEADO_LIMITES_UG collection, adds it to the
 * new partner's collection and copies the partner's key into the matching foreign key. An
 * IsDeserializing flag, set by the serialization callbacks, suppresses those fixups, and tracking
 * is switched on once deserialization ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;
	
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the data contract serializer write each instance once and refer back
    /// to it afterwards. This lets the two-way links between this entity and the
    /// EMPLEADO_LIMITES_UG collections of Empleado and UnidadGestion round-trip without endless
    /// recursion. The KnownType attributes let those related types appear in the serialized graph.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(UnidadGestion))]
    public class EmpleadoLimitesUG : IObjectWithChangeTracker, INotifyPropertyChanged,ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; both ID and IDEmpleadoLimitesUG read it, and GetHashCode uses
        /// it once it is positive.
        /// </summary>
        private long _iDEmpleadoLimitesUG;
        
        /// <summary>
        /// Foreign key values; the navigation fixups overwrite them from the related entity
        /// whenever Empleado or UnidadGestion is assigned a non-null object.
        /// </summary>
        private long _iDEmpleado;
        private long _iDUnidadGestion;
        private decimal _limiteMesMonto;
        private int _limiteMesUnidades;
        private decimal _montoRestanteMes;
        private double _unidadesRestantesMes;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private long? _usrModificacion;
        private DateTime? _fechaModificacion;
        /// <summary>
        /// Compared by reference in its setter, so assigning a new array with the same bytes still
        /// counts as a change.
        /// </summary>
        private byte[] _rowVersion;
        /// <summary>
        /// Nullable doubles and strings tracked the same way as the other scalar columns; the
        /// string setters compare by value because string equality in C# is value-based.
        /// </summary>
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private Empleado _empleado;
        private UnidadGestion _unidadGestion;

        /// <summary>
        /// Read-only alias of the key that is left out of serialization; IDEmpleadoLimitesUG
        /// carries the value instead.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDEmpleadoLimitesUG; }
        }

        /// <summary>
        /// The static and instance forms return the same key name and both report a single-column
        /// key, so generic code can look up the key with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDEmpleadoLimitesUG"; } }
		[IgnoreDataMember]
        public string IDPropertyName { get { return "IDEmpleadoLimitesUG"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
		[IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
	
        [DataMember]
        public long IDEmpleadoLimitesUG
        {
            get { return _iDEmpleadoLimitesUG; }
            set
            {
                // Changing the key throws when tracking is on and the state is anything but Added,
                // so a new entity can still receive its key but a tracked, existing one cannot.
                // Unlike the other setters, this one records no original value.
                if (_iDEmpleadoLimitesUG != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property '" + "IDEmpleadoLimitesUG" + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDEmpleadoLimitesUG = value;
                    OnPropertyChanged("IDEmpleadoLimitesUG");
                }
            }
        }
        
        [DataMember]
        public long IDEmpleado
        {
            get { return _iDEmpleado; }
            set
            {
                if (_iDEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpleado", _iDEmpleado);
                    // Outside deserialization, an attached Empleado whose IDCliente differs from
                    // the new value is detached, so the reference and the key cannot disagree.
                    // Detaching goes through the Empleado setter and its fixup, which removes this
                    // entity from that Empleado's collection. During deserialization this step is
                    // skipped because members arrive in no guaranteed order.
                    if (!IsDeserializing)
                    {
                        if (Empleado != null && Empleado.IDCliente != value)
                        {
                            Empleado = null;
                        }
                    }
                    _iDEmpleado = value;
                    OnPropertyChanged("IDEmpleado");
                }
            }
        }
        
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    // Same rule as IDEmpleado: a mismatching UnidadGestion is detached through its
                    // setter, except while deserializing.
                    if (!IsDeserializing)
                    {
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
        
        [DataMember]
        public decimal LimiteMesMonto
        {
            get { return _limiteMesMonto; }
            set
            {
                // Same pattern as every scalar setter below. Assigning an unchanged value does
                // nothing; otherwise the old value goes to the tracker, the field is assigned and
                // OnPropertyChanged marks the entity Modified.
                if (_limiteMesMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteMesMonto", _limiteMesMonto);
                    _limiteMesMonto = value;
                    OnPropertyChanged("LimiteMesMonto");
                }
            }
        }
        
        [DataMember]
        public int LimiteMesUnidades
        {
            get { return _limiteMesUnidades; }
            set
            {
                if (_limiteMesUnidades != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteMesUnidades", _limiteMesUnidades);
                    _limiteMesUnidades = value;
                    OnPropertyChanged("LimiteMesUnidades");
                }
            }
        }
        
        [DataMember]
        public decimal MontoRestanteMes
        {
            get { return _montoRestanteMes; }
            set
            {
                if (_montoRestanteMes != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoRestanteMes", _montoRestanteMes);
                    _montoRestanteMes = value;
                    OnPropertyChanged("MontoRestanteMes");
                }
            }
        }
        
        [DataMember]
        public double UnidadesRestantesMes
        {
            get { return _unidadesRestantesMes; }
            set
            {
                if (_unidadesRestantesMes != value)
                {
                    ChangeTracker.RecordOriginalValue("UnidadesRestantesMes", _unidadesRestantesMes);
                    _unidadesRestantesMes = value;
                    OnPropertyChanged("UnidadesRestantesMes");
                }
            }
        }
        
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

        [DataMember]
        public Empleado Empleado
        {
            get { return _empleado; }
            set
            {
                // ReferenceEquals makes reassigning the same object a no-op even if the type
                // overrides equality. With ManualPropertySet on, only the field changes: there is
                // no fixup, no collection update and no notification.
                if (!ReferenceEquals(_empleado, value))
                {
                    Empleado previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _empleado;
                    _empleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs after the field is set because it reads Empleado for the
                        // new side and uses previousValue for the old side.
                        FixupEmpleado(previousValue);
                        OnNavigationPropertyChanged("Empleado");
                    }
                }
            }
        }
        
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    UnidadGestion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _unidadGestion;
                    _unidadGestion = value;
                    // Same flow as Empleado: the fixup and notification are skipped when
                    // ManualPropertySet is on.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadGestion(previousValue);
                        OnNavigationPropertyChanged("UnidadGestion");
                    }
                }
            }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept so that a new entity is still treated as new and a
            // deleted one as deleted. Any other state, including Unchanged, becomes Modified,
            // whether or not ChangeTrackingEnabled is set.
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
        /// Navigation changes raise the event but leave the state alone. When the key value
        /// actually changes, the foreign key setter called from the fixup is what marks the entity
        /// Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation that forwards to the private _propertyChanged delegate. Handlers
        /// attach only through an INotifyPropertyChanged reference, while OnPropertyChanged invokes
        /// the field directly.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
    
        #region ChangeTracking
        
        [DataMember]
        public ObjectChangeTracker ChangeTracker 
        { 
            get 
            { 
                // Created lazily on first read and wired to HandleObjectStateChanging, so every
                // setter above can use ChangeTracker without a null check.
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
                // tracker no longer clears this entity's references. Assigning null leaves no
                // tracker until the next read creates a fresh one.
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
            // Moving to Deleted clears both navigation properties, and through the fixups this
            // removes the entity from its former partners' EMPLEADO_LIMITES_UG collections. The
            // foreign key fields keep their values because the fixups only copy keys from a
            // non-null reference.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
       
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // When this handler is attached to another tracker's ObjectStateChanging event, a
            // transition of that entity to Deleted marks this one deleted as well.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        
        /// <summary>
        /// True between the OnDeserializing and OnDeserialized callbacks. While it is set, the
        /// foreign key setters keep their references and both fixups return at once.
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
            // Re-enables tracking once all members are in place, so edits made after
            // deserialization are tracked.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        protected virtual void ClearNavigationProperties()
        {
            // Each assignment goes through its setter, so the fixups run and the collections are
            // updated. The method is virtual so a derived type can clear further references.
            Empleado = null;
            UnidadGestion = null;
        }

        #endregion
        
        #region Association Fixup
        
        private void FixupEmpleado(Empleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // Keeps both ends in sync. The method removes this entity from the old Empleado's
            // collection, adds it to the new one only if it is absent, and copies the new
            // Empleado's IDCliente into IDEmpleado. The Contains checks prevent duplicate entries
            // when both sides run fixups.
            if (previousValue != null && previousValue.EMPLEADO_LIMITES_UG.Contains(this))
            {
                previousValue.EMPLEADO_LIMITES_UG.Remove(this);
            }
        
            if (Empleado != null)
            {
                if (!Empleado.EMPLEADO_LIMITES_UG.Contains(this))
                {
                    Empleado.EMPLEADO_LIMITES_UG.Add(this);
                }
                IDEmpleado = Empleado.IDCliente;
            }
        
            // If the tracker already holds the object now assigned, the reference has returned to
            // its first value and the entry is removed; otherwise the previous reference is
            // recorded. Example: replacing A with B records A, and setting A back finds A and
            // removes the entry, so the reference no longer counts as changed.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empleado")
                    && (ChangeTracker.OriginalValues["Empleado"] == (Empleado == null ? null : Empleado)))
                {
                    ChangeTracker.OriginalValues.Remove("Empleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empleado", previousValue);
                }
                // A related Empleado that is not yet tracking is started, so changes reached
                // through this link are tracked as well.
                if (Empleado != null && !Empleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empleado.StartTracking();
                }
            }
        }
        
        private void FixupUnidadGestion(UnidadGestion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
        
            // Same steps as FixupEmpleado, with UnidadGestion.IDUnidadGestion copied into the
            // foreign key and the original-value entry kept under "UnidadGestion".
            if (previousValue != null && previousValue.EMPLEADO_LIMITES_UG.Contains(this))
            {
                previousValue.EMPLEADO_LIMITES_UG.Remove(this);
            }
        
            if (UnidadGestion != null)
            {
                if (!UnidadGestion.EMPLEADO_LIMITES_UG.Contains(this))
                {
                    UnidadGestion.EMPLEADO_LIMITES_UG.Add(this);
                }
                IDUnidadGestion = UnidadGestion.IDUnidadGestion;
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadGestion")
                    && (ChangeTracker.OriginalValues["UnidadGestion"] == (UnidadGestion == null ? null : UnidadGestion)))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadGestion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", previousValue);
                }
                if (UnidadGestion != null && !UnidadGestion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadGestion.StartTracking();
                }
            }
        }
        
        #endregion
        
        #region Additional Business rules
        public override int GetHashCode()
        {
            // Once a positive key exists, the hash is the key cast to int; for example, ID 42
            // hashes to 42. An unsaved entity with key 0 falls back to the reference-based hash,
            // so the hash changes when a key is first assigned.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }
        #endregion
        
        #region IValidatable
        
        public void Validate()
        {
            // An Empleado counts as present either through a nonzero IDEmpleado or through an
            // attached object. When both are missing, an InvalidPropertyValueException naming
            // Empleado is thrown.
            if (IDEmpleado == 0 && Empleado == null)
                throw new InvalidPropertyValueException(this,"Empleado");
            // The UnidadGestion check passes a selector for the reference to
            // IDsHelper.ReferenceNulleableID and throws when that call returns null.
            if (IDsHelper.ReferenceNulleableID(this, (EmpleadoLimitesUG r) => r.UnidadGestion) == null)
                throw new InvalidPropertyValueException(this,"UnidadGestion");
	    }
        
        #endregion

        #region Unique Keys
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var props = new List<UniqueConstraint>();
            // Declares a single unique constraint over the pair IDEmpleado and IDUnidadGestion,
            // with null passed as the first argument. Wherever the constraint is enforced, each
            // Empleado may have at most one row per UnidadGestion.
            props.Add(new UniqueConstraint<EmpleadoLimitesUG>( null, e => e.IDEmpleado, e => e.IDUnidadGestion));
            return props;
        }
        #endregion

        public override string ToString()
        {
            // Null-conditional access turns a missing side into an empty string. With both
            // references null the result is a single space, and with only UnidadGestion set the
            // result starts with a space.
            return Empleado?.Nombre + " " + UnidadGestion?.Nombre;
        }
    }
}
