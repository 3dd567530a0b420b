/*
 * Defines a self-tracking entity that links a branch (Sucursal) to a fixed employee (Empleado)
 * with an employee type (TipoEmpleado), plus comments, audit fields and a row version. Scalar
 * setters record the previous value in the shared ObjectChangeTracker and raise OnPropertyChanged,
 * which also moves the entity to Modified. Foreign-key setters drop a loaded reference whose key
 * no longer matches. Navigation setters run a Fixup method that keeps each related object's
 * EmpleadosFijos collection and this entity's key in step. An IsDeserializing flag suspends that
 * synchronisation while a serializer fills the object, and tracking is switched on once
 * deserialization ends.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TipoEmpleado))]
    public class SucursalEmpleadosFijos : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity, ICloneable
    {
        #region Primitive Properties
    
        /// <summary>
        /// Reads the same backing field as IDSucursalEmplFijos but is excluded from serialization,
        /// so the key travels only once, under its real property name.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSucursalEmplFijos; }
        }
    
        /// <summary>
        /// The static and instance name properties return the same column name, so callers with
        /// only the type and callers with an instance resolve the key identically.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDSucursalEmplFijos"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDSucursalEmplFijos"; }
        }
    
        /// <summary>
        /// Reports a single-column key, matching the one long field behind ID.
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
        public long IDSucursalEmplFijos
        {
            get { return _iDSucursalEmplFijos; }
            set
            {
                if (_iDSucursalEmplFijos != value)
                {
                    // A key may change only while tracking is off or the entity is Added; e.g. a
                    // tracked Unchanged row with key 5 set to 6 throws, while a new Added row can
                    // still take a store-generated key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSucursalEmplFijos' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSucursalEmplFijos = value;
                    OnPropertyChanged("IDSucursalEmplFijos");
                }
            }
        }
        private long _iDSucursalEmplFijos;
    
        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    // The old value is passed before the field is overwritten, so the tracker
                    // holds the pre-edit value.
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    // Skipped during deserialization so a key arriving after its reference cannot
                    // clear that reference; otherwise, e.g., a loaded Sucursal with IDSucursal 3
                    // and a new key 4 sets Sucursal to null, and FixupSucursal removes this row
                    // from branch 3's EmpleadosFijos.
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
    
        [DataMember]
        public long IDEmpleado
        {
            get { return _iDEmpleado; }
            set
            {
                if (_iDEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpleado", _iDEmpleado);
                    if (!IsDeserializing)
                    {
                        // The employee reference is checked against its IDCliente, the same value
                        // FixupEmpleado copies into IDEmpleado, so the two stay consistent.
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
        private long _iDEmpleado;
    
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
        /// Arrays are compared by reference here, so assigning a new array with identical bytes
        /// still records an original value and raises a change.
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
        public long IDTipoEmpleado
        {
            get { return _iDTipoEmpleado; }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    if (!IsDeserializing)
                    {
                        // Same rule as the other keys: a loaded TipoEmpleado whose IDTipoEmpleado
                        // differs from the new value is detached.
                        if (TipoEmpleado != null && TipoEmpleado.IDTipoEmpleado != value)
                        {
                            TipoEmpleado = null;
                        }
                    }
                    _iDTipoEmpleado = value;
                    OnPropertyChanged("IDTipoEmpleado");
                }
            }
        }
        private long _iDTipoEmpleado;
    
        [DataMember]
        public Nullable<System.DateTime> FechaComienzoCargo
        {
            get { return _fechaComienzoCargo; }
            set
            {
                if (_fechaComienzoCargo != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaComienzoCargo", _fechaComienzoCargo);
                    _fechaComienzoCargo = value;
                    OnPropertyChanged("FechaComienzoCargo");
                }
            }
        }
        private Nullable<System.DateTime> _fechaComienzoCargo;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Empleado Empleado
        {
            get { return _empleado; }
            set
            {
                // Reassigning the same instance is a no-op, which also stops fixups from recursing
                // when they set this property back.
                if (!ReferenceEquals(_empleado, value))
                {
                    Empleado previousValue = null;
                    // With ManualPropertySet on, only the field is replaced: no fixup, no key copy
                    // and no notification, and previousValue stays null.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _empleado;
                    _empleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpleado(previousValue);
                        OnNavigationPropertyChanged("Empleado");
                    }
                }
            }
        }
        private Empleado _empleado;
    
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
        public TipoEmpleado TipoEmpleado
        {
            get { return _tipoEmpleado; }
            set
            {
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    TipoEmpleado previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _tipoEmpleado;
                    _tipoEmpleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoEmpleado(previousValue);
                        OnNavigationPropertyChanged("TipoEmpleado");
                    }
                }
            }
        }
        private TipoEmpleado _tipoEmpleado;

        #endregion

        #region Change Tracking
    
        #region ChangeTracking methods
        /// <summary>
        /// Added and Deleted are kept as they are so a new row stays an insert and a deletion is
        /// not downgraded; from any other state any scalar change marks the entity Modified.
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
        /// Navigation changes only notify listeners; the state change comes from the key setter
        /// that the fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Implemented explicitly, so subscribers must reach the event through the
        /// INotifyPropertyChanged interface.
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
        #endregion
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // The tracker is created lazily on first access and immediately wired to the
            // state-change handler, so deletion clean-up works even for a fresh entity.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Moving the subscription from the old tracker to the new one keeps a replaced tracker
            // from still clearing this entity's references.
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
        /// When the entity is about to become Deleted, its references are cleared, and each fixup
        /// removes this row from the related EmpleadosFijos collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Propagates a Deleted transition from the object whose event this is subscribed to,
        /// marking this entity deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Serialization Members
    
        /// <summary>
        /// True between the OnDeserializing and OnDeserialized callbacks; the key setters and all
        /// three fixups check it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
    		IsDeserializing = false;
            // Tracking is enabled only after every member has been filled, so values set by the
            // serializer are not recorded as edits.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Each assignment runs the matching fixup, so the row leaves all three inverse
        /// collections.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Empleado = null;
            Sucursal = null;
            TipoEmpleado = null;
        }
    
        private void FixupEmpleado(Empleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Fixup order: leave the old parent's collection, join the new one, copy the key, then
            // reconcile the recorded original; the Contains checks keep each collection free of
            // duplicates.
            if (previousValue != null && previousValue.EmpleadosFijos.Contains(this))
            {
                previousValue.EmpleadosFijos.Remove(this);
            }
    
            if (Empleado != null)
            {
                if (!Empleado.EmpleadosFijos.Contains(this))
                {
                    Empleado.EmpleadosFijos.Add(this);
                }
                // Copies the employee's IDCliente into IDEmpleado, which goes through the key
                // setter and so records the old key and marks the entity Modified.
                IDEmpleado = Empleado.IDCliente;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Returning to the recorded original erases the pending change; e.g. A to B
                // records A, then B back to A finds A and removes the entry, leaving no reference
                // edit.
                if (ChangeTracker.OriginalValues.ContainsKey("Empleado")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Empleado"], Empleado))
                {
                    ChangeTracker.OriginalValues.Remove("Empleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empleado", previousValue);
                }
                // A newly attached employee that is not tracking yet starts tracking, so its own
                // edits are recorded alongside this one.
                if (Empleado != null && !Empleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empleado.StartTracking();
                }
            }
        }
    
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpleadosFijos.Contains(this))
            {
                previousValue.EmpleadosFijos.Remove(this);
            }
    
            if (Sucursal != null)
            {
                if (!Sucursal.EmpleadosFijos.Contains(this))
                {
                    Sucursal.EmpleadosFijos.Add(this);
                }
                // The branch key follows the attached Sucursal, so the key and the reference never
                // disagree after a non-manual set.
                IDSucursal = Sucursal.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Sucursal"], Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                // A newly attached branch that is not tracking yet is put under tracking, as for
                // the employee.
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }
    
        private void FixupTipoEmpleado(TipoEmpleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpleadosFijos.Contains(this))
            {
                previousValue.EmpleadosFijos.Remove(this);
            }
    
            if (TipoEmpleado != null)
            {
                if (!TipoEmpleado.EmpleadosFijos.Contains(this))
                {
                    TipoEmpleado.EmpleadosFijos.Add(this);
                }
                // The type key is copied from the attached TipoEmpleado, through the setter, so
                // its previous value is recorded.
                IDTipoEmpleado = TipoEmpleado.IDTipoEmpleado;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TipoEmpleado"], TipoEmpleado))
                {
                    ChangeTracker.OriginalValues.Remove("TipoEmpleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleado", previousValue);
                }
                if (TipoEmpleado != null && !TipoEmpleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoEmpleado.StartTracking();
                }
            }
        }

        #endregion
            
        #region GetHashCode
        public override int GetHashCode()
        {
            // A saved entity hashes by its positive key, so two instances of the same row share a
            // hash; an unsaved one (key 0) falls back to the object's default hash.
            if(ID > 0) return (Int32) ID;

            return base.GetHashCode();
        }
        #endregion

        #region ISTEntity

        public void Validate()
        {
            // Comentarios is normalised first; then an employee is required by key or by
            // reference, e.g. IDEmpleado 0 with Empleado null throws InvalidPropertyValueException
            // for "Empleado", while IDEmpleado 0 with Empleado set passes.
            Comentarios = Comentarios.TrimOrEmpty();
    		if(IDEmpleado == 0 && Empleado == null) throw new InvalidPropertyValueException(this, "Empleado");
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Declares one uniqueness rule over the branch together with the employee's IDCliente,
            // so the same employee should appear once per branch.
            var override_me = new List<UniqueConstraint>()
            {
              new UniqueConstraint<SucursalEmpleadosFijos>(null, x => x.Sucursal,x => x.Empleado.IDCliente),
            };
            return override_me;
        }

        #endregion

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual rather than to reference identity.
            return this.IsEntityEqual(o);
        }

        #region ISTAuditableEntity
        #endregion

        #region ToString
        public override string ToString()
        {
            // Without an employee only the comment text is returned, which may be null.
            if (Empleado == null) return Comentarios;
            return string.Format("{0}: {1}", Comentarios, Empleado.NombreApellido);
        }
        #endregion

        #region ICloneable
        public object Clone()
        {
            // The clone has no key and no Sucursal, so it is a new unsaved row; assigning Empleado
            // and TipoEmpleado runs their fixups, adding the clone to their EmpleadosFijos
            // collections and copying their keys.
            SucursalEmpleadosFijos clone = new SucursalEmpleadosFijos();
            clone.Comentarios = this.Comentarios;
            clone.Empleado = this.Empleado;
            clone.TipoEmpleado = this.TipoEmpleado;
            return clone;
        }
        #endregion
    }
}
