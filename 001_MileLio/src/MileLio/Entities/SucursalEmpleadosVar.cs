/*
 * Models a time-bounded assignment of an employee to a branch with an employee type, as a
 * self-tracking entity serialized through data contracts. Each scalar setter hands the old value
 * to ObjectChangeTracker and, through OnPropertyChanged, moves the state to Modified. The
 * navigation setters run Fixup methods that keep the related objects' EmpleadosVar collections and
 * the matching foreign-key fields in step. Deserialization callbacks bracket loading with
 * IsDeserializing, which suspends that syncing, and then switch tracking on. Validate,
 * GetUniqueKeyProperties, Equals and Clone serve the auditable-entity and cloning interfaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Empleado, Sucursal and TipoEmpleado are known types so the data-contract serializer can
    /// handle the navigation members, and IsReference keeps shared instances and cycles (this
    /// entity also sits in their EmpleadosVar collections) as references rather than copies.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Empleado))]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(TipoEmpleado))]
    public class SucursalEmpleadosVar : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity, ICloneable
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field, used by GetHashCode; it is not serialized because
        /// IDSucursalEmpleadosVar already carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSucursalEmpleadosVar; }
        }
    
        /// <summary>
        /// Key property name available without an instance; it has to match the name of the key
        /// property below.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Matching what entity framework requires")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for Update Model")]
        public static string StaticIDPropertyName { get { return "IDSucursalEmpleadosVar"; } }
    
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDSucursalEmpleadosVar"; } }
    
        [DataMember]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Matching what entity framework requires")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for Update Model")]
        public static bool StaticHasOnePropertyID { get { return true; } }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDSucursalEmpleadosVar
        {
            get
            {
                return _iDSucursalEmpleadosVar;
            }
            set
            {
                if (_iDSucursalEmpleadosVar != value)
                {
                    // Key changes are allowed only while tracking is off or the entity is still
                    // Added; any other tracked state throws. Unlike the other scalars, no original
                    // value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSucursalEmpleadosVar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSucursalEmpleadosVar = value;
                    OnPropertyChanged("IDSucursalEmpleadosVar");
                }
            }
        }
        private long _iDSucursalEmpleadosVar;
    
        [DataMember]
        public long IDEmpleado
        {
            get
            {
                return _iDEmpleado;
            }
            set
            {
                if (_iDEmpleado != value)
                {
                    // Recorded before the field is overwritten, so the tracker receives the value
                    // being replaced.
                    ChangeTracker.RecordOriginalValue("IDEmpleado", _iDEmpleado);
                    // When the new key no longer matches the loaded Empleado's IDCliente, the
                    // navigation object is dropped so object and key cannot disagree; this is
                    // skipped while deserializing, where members may arrive in any order and a key
                    // read early could otherwise discard the navigation object.
                    if (!IsDeserializing)
                    {
                        if (Empleado != null && Empleado.IDCliente != value)
                        {
                            // Clearing goes through the Empleado setter, so FixupEmpleado takes
                            // this entity out of the old employee's collection.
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
        public long IDSucursal
        {
            get
            {
                return _iDSucursal;
            }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    if (!IsDeserializing)
                    {
                        // Same rule as for IDEmpleado: a branch whose IDSucursal differs from the
                        // new key is detached.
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
        public long IDTipoEmpleado
        {
            get
            {
                return _iDTipoEmpleado;
            }
            set
            {
                if (_iDTipoEmpleado != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoEmpleado", _iDTipoEmpleado);
                    if (!IsDeserializing)
                    {
                        // Same rule again for the employee type and its IDTipoEmpleado.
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
        public string Comentarios
        {
            get
            {
                return _comentarios;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string records
                // nothing and raises no change.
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
        public System.DateTime VigenciaDesde
        {
            get
            {
                return _vigenciaDesde;
            }
            set
            {
                if (_vigenciaDesde != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaDesde", _vigenciaDesde);
                    _vigenciaDesde = value;
                    OnPropertyChanged("VigenciaDesde");
                }
            }
        }
        private System.DateTime _vigenciaDesde;
    
        [DataMember]
        public Nullable<System.DateTime> VigenciaHasta
        {
            get
            {
                return _vigenciaHasta;
            }
            set
            {
                // Lifted comparison: null to null counts as no change, null against a date counts
                // as a change.
                if (_vigenciaHasta != value)
                {
                    ChangeTracker.RecordOriginalValue("VigenciaHasta", _vigenciaHasta);
                    _vigenciaHasta = value;
                    OnPropertyChanged("VigenciaHasta");
                }
            }
        }
        private Nullable<System.DateTime> _vigenciaHasta;
    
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
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Compares array references, not bytes, so assigning a new array with the same
                // contents still records a change and marks the entity Modified.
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
        public Empleado Empleado
        {
            get { return _empleado; }
            set
            {
                if (!ReferenceEquals(_empleado, value))
                {
                    // With ManualPropertySet the field is simply replaced: no fixup, no collection
                    // sync and no notification, so previousValue is not needed.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empleado;
                    _empleado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs after the field is assigned because it reads the new value
                        // through the Empleado property.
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
                // Same flow as Empleado, handing the old branch to FixupSucursal.
                if (!ReferenceEquals(_sucursal, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursal;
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
                // Same flow as Empleado, handing the old type to FixupTipoEmpleado.
                if (!ReferenceEquals(_tipoEmpleado, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoEmpleado;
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

        #region ChangeTracking
    
        /// <summary>
        /// Any scalar change moves an Unchanged or Modified entity to Modified, while Added and
        /// Deleted are kept because becoming Modified would lose them. The state is set even when
        /// ChangeTrackingEnabled is false.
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
        /// Navigation changes only notify listeners and leave State alone; the key setters called
        /// from the fixups are what mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Explicit interface event over a private backing event, so handlers attach only through
        /// INotifyPropertyChanged and both raise methods invoke the private field.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily on first access, so every setter can use it on a fresh instance; the
            // state-change handler is wired at creation.
            get
            {
                if (_changeTracker == null) {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so only the current
                // tracker's state changes clear navigation properties.
                if(_changeTracker != null) {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null) {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted detaches Empleado, Sucursal and TipoEmpleado; their setters run
            // the fixups, which remove this entity from each related EmpleadosVar collection.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // When the object raising this event turns Deleted, this entity marks itself Deleted
            // as well.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
    	/// <summary>
    	/// True only between the OnDeserializing and OnDeserialized callbacks; key setters and
    	/// fixups check it to skip syncing while members are being filled.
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
            // Tracking is switched on once every member has been read.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Virtual so a derived type can clear more references; each assignment goes through its
        /// setter and fixup rather than the fields.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Empleado = null;
            this.Sucursal = null;
            this.TipoEmpleado = null;
        }

        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends in step after Empleado changes: the entity leaves
        /// previousValue.EmpleadosVar, joins the new employee's collection, and IDEmpleado takes
        /// the employee's IDCliente. The Contains checks keep a collection from holding this entity
        /// twice.
        /// </summary>
        private void FixupEmpleado(Empleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpleadosVar.Contains(this))
            {
                previousValue.EmpleadosVar.Remove(this);
            }
    
            if (Empleado != null)
            {
                if (!Empleado.EmpleadosVar.Contains(this))
                {
                    Empleado.EmpleadosVar.Add(this);
                }
                if (IDEmpleado != Empleado.IDCliente)
                {
                    // Goes through the IDEmpleado setter, so the old key is recorded and the state
                    // becomes Modified; that setter keeps Empleado because the values now match.
                    IDEmpleado = Empleado.IDCliente;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new value equals the recorded original the change has been undone and the
                // entry is removed; otherwise previousValue is recorded. Example: moving from
                // employee A to B records A, and moving back to A finds A stored and removes the
                // entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Empleado")
                    && ChangeTracker.OriginalValues["Empleado"] == Empleado)
                {
                    ChangeTracker.OriginalValues.Remove("Empleado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empleado", previousValue);
                }
                // A related object picked up while tracking starts tracking too, so its own later
                // changes are recorded.
                if (Empleado != null && !Empleado.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empleado.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupEmpleado for the branch, with the key taken from Sucursal.IDSucursal
        /// and the original value stored under "Sucursal".
        /// </summary>
        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpleadosVar.Contains(this))
            {
                previousValue.EmpleadosVar.Remove(this);
            }
    
            if (Sucursal != null)
            {
                if (!Sucursal.EmpleadosVar.Contains(this))
                {
                    Sucursal.EmpleadosVar.Add(this);
                }
                if (IDSucursal != Sucursal.IDSucursal)
                {
                    IDSucursal = Sucursal.IDSucursal;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && ChangeTracker.OriginalValues["Sucursal"] == Sucursal)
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
        /// Same steps as FixupEmpleado for the employee type, with the key taken from
        /// TipoEmpleado.IDTipoEmpleado and the original value stored under "TipoEmpleado".
        /// </summary>
        private void FixupTipoEmpleado(TipoEmpleado previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.EmpleadosVar.Contains(this))
            {
                previousValue.EmpleadosVar.Remove(this);
            }
    
            if (TipoEmpleado != null)
            {
                if (!TipoEmpleado.EmpleadosVar.Contains(this))
                {
                    TipoEmpleado.EmpleadosVar.Add(this);
                }
                if (IDTipoEmpleado != TipoEmpleado.IDTipoEmpleado)
                {
                    IDTipoEmpleado = TipoEmpleado.IDTipoEmpleado;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoEmpleado")
                    && ChangeTracker.OriginalValues["TipoEmpleado"] == TipoEmpleado)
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

        /// <summary>
        /// An entity with a positive key hashes by that key, e.g. ID 42 gives 42. With ID 0 or less
        /// it falls back to the default object hash, so the hash changes once a key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #endregion
    
        #region MileLio.Commons.Interfaces.ISTAuditableEntity implementation

        /// <summary>
        /// Normalizes Comentarios, then checks the rules in order and throws
        /// InvalidPropertyValueException naming the first property that fails.
        /// </summary>
        public void Validate()
        {
            Comentarios = StringUtils.TrimOrEmpty(Comentarios);

            // An employee counts as given when either the key or the object is set, so an entity
            // whose IDEmpleado is still 0 passes if Empleado is attached.
            if (IDEmpleado == 0 && Empleado == null)
                throw new InvalidPropertyValueException(this, "Empleado");

            if (IDTipoEmpleado == 0 && TipoEmpleado == null)
                throw new InvalidPropertyValueException(this, "TipoEmpleado");

            {
                DateTime desde = VigenciaDesde;
                DateTime? hasta = VigenciaHasta;
                // An open-ended range (VigenciaHasta null) is accepted, and equal dates pass
                // because only a start later than the end fails; a start one day after the end
                // throws with "Vigencia".
                if (hasta != null && desde > hasta)
                    throw new InvalidPropertyValueException(this, "Vigencia");
            }
        }

        /// <summary>
        /// Declares a single constraint over the branch, the employee's IDCliente and
        /// VigenciaDesde; enforcement lies with the code that consumes UniqueConstraint.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var constraints = new List<UniqueConstraint>();
            constraints.Add(new UniqueConstraint<SucursalEmpleadosVar>(null,
                    x => x.Sucursal,
                    x => x.Empleado.IDCliente,
                    x => x.VigenciaDesde));
            return constraints;
        }

        #endregion

        [SuppressMessage("Microsoft.Usage", "CA2180:ImplementEqualsCorrectly")]
        public override bool Equals(object o)
        {
            // Equality is delegated to the IsEntityEqual extension method.
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // Without an employee the text is Comentarios alone, which may be null; otherwise
            // comments "Turno" with an employee give "Turno: " followed by NombreApellido.
            if (Empleado == null)
                return Comentarios;
            return string.Format("{0}: {1}", Comentarios, Empleado.NombreApellido);
        }

        #region ICloneable Members

        /// <summary>
        /// Copies only comments, employee, validity dates and employee type; the key, IDSucursal,
        /// Sucursal and audit fields keep their defaults. Assigning Empleado and TipoEmpleado goes
        /// through their setters, so unless ManualPropertySet is on for the copy's new tracker, the
        /// fixups add the copy to those objects' EmpleadosVar collections and copy their keys.
        /// </summary>
        public object Clone()
        {
            var que = new SucursalEmpleadosVar();
            que.Comentarios = Comentarios;
            que.Empleado = Empleado;
            que.VigenciaDesde = VigenciaDesde;
            que.VigenciaHasta = VigenciaHasta;
            que.TipoEmpleado = TipoEmpleado;
            return que;
        }

        #endregion
    }
}
