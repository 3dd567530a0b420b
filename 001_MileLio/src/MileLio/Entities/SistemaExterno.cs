/*
 * Defines an entity that serializes with a data contract, keeps its own change tracker and keeps
 * its two reference relations and two collection relations consistent from both ends. Each scalar
 * setter does nothing on an equal value; otherwise it hands the old value to the
 * ObjectChangeTracker, stores the new one and calls OnPropertyChanged, which turns an entity that
 * is neither Added nor Deleted into a Modified one and raises PropertyChanged. Setting Empresa or
 * Imagen runs a fixup that moves this entity between the related SistemasExternos collections and
 * copies the related key, while changing IDEmpresa or IDImagen to a different key drops the
 * reference. The fixups are skipped while IsDeserializing is true, and deserialization ends by
 * switching tracking on.
 */
namespace MileLio.Entities {
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so the cycles formed by
    /// Empresa, Imagen and the child collections pointing back at this entity are written as
    /// references rather than as nested copies. The KnownType list names the types reachable
    /// through the navigation properties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [System.Runtime.Serialization.KnownType(typeof(CuentaCliente))]
    [System.Runtime.Serialization.KnownType(typeof(Empresa))]
    [System.Runtime.Serialization.KnownType(typeof(Imagen))]
    [System.Runtime.Serialization.KnownType(typeof(MapeoCodigosSistema))]
    public class SistemaExterno : MileLio.Commons.Interfaces.ISTEntity, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity {
        private long _iDSistemaExterno;
        private string _nombre;
        private System.Nullable<long> _iDEmpresa;
        private System.Nullable<long> _iDImagen;
        private string _conexion;
        private string _conexionDatos;
        private string _implementacion;
        private System.Nullable<long> _iDGrupo;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private System.Nullable<long> _usrModificacion;
        private System.Nullable<System.DateTime> _fechaModificacion;
        private System.Nullable<double> _dato1;
        private System.Nullable<double> _dato2;
        private System.Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        private byte[] _rowVersion;
        /// <summary>
        /// Created on first read of CuentasClientes with FixupCuentasClientes attached; the setter
        /// moves that handler to any replacement collection.
        /// </summary>
        private TrackableCollection<CuentaCliente> _cuentasClientes;
        private Empresa _empresa;
        private Imagen _imagen;
        private TrackableCollection<MapeoCodigosSistema> _mapeosCodigoSistema;
        /// <summary>
        /// Created on first read of ChangeTracker, which also hooks HandleObjectStateChanging; the
        /// setters reach it through that property, so a tracker exists before anything is recorded.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
        /// <summary>
        /// Writes the TrimOrEmpty result back through the Nombre setter, so a value that changes
        /// there is recorded as an original value and marks the entity modified, and then throws
        /// InvalidPropertyValueException naming Nombre when the result is null or empty. Nothing
        /// else in this class rejects a missing name.
        /// </summary>
        public virtual void Validate() {
            Nombre = MileLio.Commons.Utils.StringUtils.TrimOrEmpty(Nombre);
            if (string.IsNullOrEmpty(Nombre)) throw new MileLio.Commons.Exceptions.Validation.InvalidPropertyValueException((MileLio.Commons.Interfaces.ISTEntity)this, "Nombre");
        }
        /// <summary>
        /// Returns a list holding one constraint built from the single selector x =&gt; x.Nombre,
        /// declaring Nombre as the property that must be unique; the null first argument is passed
        /// on as is. A new list is built on every call, so a caller can change it without affecting
        /// later calls.
        /// </summary>
        public virtual System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties() {
            System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint> constraints = new System.Collections.Generic.List<MileLio.Commons.Utils.UniqueConstraint>();
            constraints.Add((MileLio.Commons.Utils.UniqueConstraint)new MileLio.Commons.Utils.UniqueConstraint<SistemaExterno>((string)null, new System.Linq.Expressions.Expression<System.Func<SistemaExterno, object>>[]{(System.Linq.Expressions.Expression<System.Func<SistemaExterno, object>>)(x => x.Nombre)}));
            return constraints;
        }
        /// <summary>
        /// Equality is delegated to STEntityExtensions.IsEntityEqual while GetHashCode below works
        /// from ID, so a change to either should be checked against the other.
        /// </summary>
        public override bool Equals(object o) {
            return STEntityExtensions.IsEntityEqual(this, o);
        }
        /// <summary>
        /// Returns Nombre exactly as stored, which is null until a name is set; only Validate
        /// normalizes it.
        /// </summary>
        public override string ToString() {
            return Nombre;
        }
        /// <summary>
        /// Alias of IDSistemaExterno for code that handles entities generically; it is left out of
        /// serialization because the key already travels as IDSistemaExterno.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public long ID {
            get {
                return _iDSistemaExterno;
            }
        }
        /// <summary>
        /// The static and instance name properties return the same string, which must stay equal to
        /// the name of the key property IDSistemaExterno; the static one needs only the type, the
        /// instance one an entity.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public static string StaticIDPropertyName {
            get {
                return "IDSistemaExterno";
            }
        }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public string IDPropertyName {
            get {
                return "IDSistemaExterno";
            }
        }
        /// <summary>
        /// Both report that the key is the single property IDSistemaExterno, matching the lone key
        /// returned by ID and named by IDPropertyName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public static bool StaticHasOnePropertyID {
            get {
                return true;
            }
        }
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public bool HasOnePropertyID {
            get {
                return true;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public long IDSistemaExterno {
            get {
                return _iDSistemaExterno;
            }
            // A key change is refused once tracking is on unless the entity is still Added, so a
            // tracked entity cannot be rekeyed; with tracking off the value is stored freely.
            // Unlike the other scalars, no original value is recorded for the key.
            set {
                if (!(_iDSistemaExterno == value)) {
                    if (ChangeTracker.ChangeTrackingEnabled && !(ChangeTracker.State == ObjectState.Added)) {
                        throw new System.InvalidOperationException("The property 'IDSistemaExterno' is part of the object's key and cannot be changed. " +
                            "Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSistemaExterno = value;
                    OnPropertyChanged("IDSistemaExterno");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Nombre {
            get {
                return _nombre;
            }
            set {
                // Strings compare by value, so assigning an equal string records nothing and
                // leaves the state alone; the old value is handed to the tracker before the field
                // is overwritten, the order every scalar setter keeps.
                if (_nombre != value) {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<long> IDEmpresa {
            get {
                return _iDEmpresa;
            }
            set {
                System.Nullable<long> current = _iDEmpresa;
                System.Nullable<long> incoming = value;
                // The two nullables are equal only when both lack a value or both hold the same
                // number: going from null to 0 gives 0 for both defaults, but HasValue differs, so
                // the change is recorded.
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", (object)_iDEmpresa);
                    // While deserializing, the reference is left as the serializer restored it and
                    // only the key is stored.
                    if (!IsDeserializing) {
                        bool mismatch;
                        // A mismatch exists when an Empresa is attached whose key differs from the
                        // incoming one; setting null while an Empresa is attached also counts,
                        // because incoming.HasValue is then false. Example: with Empresa.IDEmpresa
                        // 5, the value 7 is a mismatch and 5 is not.
                        if (this.Empresa != null) {
                            long relatedId = this.Empresa.IDEmpresa;
                            incoming = value;
                            mismatch = !(relatedId == incoming.GetValueOrDefault() & incoming.HasValue);
                        } else mismatch = false;
                        if (mismatch) {
                            // Clearing the reference runs FixupEmpresa, which removes this entity
                            // from the old Empresa's SistemasExternos and, re-entering this
                            // setter, sets IDEmpresa to null; the assignment below then overwrites
                            // that null, so Empresa 5 with value 7 ends as Empresa null and
                            // IDEmpresa 7.
                            this.Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<long> IDImagen {
            get {
                return _iDImagen;
            }
            set {
                System.Nullable<long> current = _iDImagen;
                System.Nullable<long> incoming = value;
                // Same rule as IDEmpresa: a key that differs from the attached Imagen's IDImagen,
                // null included, detaches the Imagen through its setter before the new key is
                // stored, and while deserializing only the key is stored.
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("IDImagen", (object)_iDImagen);
                    if (!IsDeserializing) {
                        bool mismatch;
                        if (this.Imagen != null) {
                            long relatedId = this.Imagen.IDImagen;
                            incoming = value;
                            mismatch = !(relatedId == incoming.GetValueOrDefault() & incoming.HasValue);
                        } else mismatch = false;
                        if (mismatch) {
                            this.Imagen = null;
                        }
                    }
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Conexion {
            get {
                return _conexion;
            }
            set {
                if (_conexion != value) {
                    ChangeTracker.RecordOriginalValue("Conexion", _conexion);
                    _conexion = value;
                    OnPropertyChanged("Conexion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string ConexionDatos {
            get {
                return _conexionDatos;
            }
            set {
                if (_conexionDatos != value) {
                    ChangeTracker.RecordOriginalValue("ConexionDatos", _conexionDatos);
                    _conexionDatos = value;
                    OnPropertyChanged("ConexionDatos");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Implementacion {
            get {
                return _implementacion;
            }
            set {
                if (_implementacion != value) {
                    ChangeTracker.RecordOriginalValue("Implementacion", _implementacion);
                    _implementacion = value;
                    OnPropertyChanged("Implementacion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<long> IDGrupo {
            get {
                return _iDGrupo;
            }
            // IDGrupo has no matching navigation property here, so a change only records the old
            // value, stores the new one and marks the entity modified.
            set {
                System.Nullable<long> current = _iDGrupo;
                System.Nullable<long> incoming = value;
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("IDGrupo", (object)_iDGrupo);
                    _iDGrupo = value;
                    OnPropertyChanged("IDGrupo");
                }
            }
        }
        /// <summary>
        /// UsrCreacion, FechaCreacion, UsrModificacion and FechaModificacion are plain tracked
        /// values; nothing in this class fills them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public long UsrCreacion {
            get {
                return _usrCreacion;
            }
            set {
                if (!(_usrCreacion == value)) {
                    ChangeTracker.RecordOriginalValue("UsrCreacion", (object)_usrCreacion);
                    _usrCreacion = value;
                    OnPropertyChanged("UsrCreacion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.DateTime FechaCreacion {
            get {
                return _fechaCreacion;
            }
            set {
                if (_fechaCreacion != value) {
                    ChangeTracker.RecordOriginalValue("FechaCreacion", (object)_fechaCreacion);
                    _fechaCreacion = value;
                    OnPropertyChanged("FechaCreacion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<long> UsrModificacion {
            get {
                return _usrModificacion;
            }
            set {
                System.Nullable<long> current = _usrModificacion;
                System.Nullable<long> incoming = value;
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", (object)_usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<System.DateTime> FechaModificacion {
            get {
                return _fechaModificacion;
            }
            set {
                System.Nullable<System.DateTime> current = _fechaModificacion;
                System.Nullable<System.DateTime> incoming = value;
                // The same test as the other nullables in another form: a change is seen when
                // exactly one side has a value, or when both have values that differ; two nulls
                // count as equal.
                if (current.HasValue == incoming.HasValue ? current.HasValue ? current.GetValueOrDefault() != incoming.GetValueOrDefault() : false : true) {
                    ChangeTracker.RecordOriginalValue("FechaModificacion", (object)_fechaModificacion);
                    _fechaModificacion = value;
                    OnPropertyChanged("FechaModificacion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<double> Dato1 {
            get {
                return _dato1;
            }
            set {
                System.Nullable<double> current = _dato1;
                System.Nullable<double> incoming = value;
                // Equality of double? uses ==, so NaN never equals itself and assigning NaN over
                // NaN still records a change and marks the entity modified.
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("Dato1", (object)_dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<double> Dato2 {
            get {
                return _dato2;
            }
            set {
                System.Nullable<double> current = _dato2;
                System.Nullable<double> incoming = value;
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("Dato2", (object)_dato2);
                    _dato2 = value;
                    OnPropertyChanged("Dato2");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public System.Nullable<double> Dato3 {
            get {
                return _dato3;
            }
            set {
                System.Nullable<double> current = _dato3;
                System.Nullable<double> incoming = value;
                if (!(current.GetValueOrDefault() == incoming.GetValueOrDefault() & current.HasValue == incoming.HasValue)) {
                    ChangeTracker.RecordOriginalValue("Dato3", (object)_dato3);
                    _dato3 = value;
                    OnPropertyChanged("Dato3");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Dato4 {
            get {
                return _dato4;
            }
            set {
                if (_dato4 != value) {
                    ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
                    OnPropertyChanged("Dato4");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Dato5 {
            get {
                return _dato5;
            }
            set {
                if (_dato5 != value) {
                    ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                    _dato5 = value;
                    OnPropertyChanged("Dato5");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Dato6 {
            get {
                return _dato6;
            }
            set {
                if (_dato6 != value) {
                    ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                    _dato6 = value;
                    OnPropertyChanged("Dato6");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte[] RowVersion {
            get {
                return _rowVersion;
            }
            set {
                // The byte[] is compared by reference, so a new array holding the same bytes
                // counts as a change and is recorded.
                if (!(_rowVersion == value)) {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public TrackableCollection<CuentaCliente> CuentasClientes {
            // Creating the collection on first read with the handler attached lets code add to it
            // without setting it up first; ClearNavigationProperties relies on this when it calls
            // Clear.
            get {
                if (_cuentasClientes == null) {
                    _cuentasClientes = new TrackableCollection<CuentaCliente>();
                    _cuentasClientes.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupCuentasClientes);
                }
                return _cuentasClientes;
            }
            set {
                // Replacing the whole collection is allowed only while tracking is off or
                // ManualPropertySet is set; the handler moves from the old collection to the new
                // one, so only later changes run FixupCuentasClientes, and items already in the
                // new collection are not fixed up here.
                if (!((object)_cuentasClientes == (object)value)) {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet) {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cuentasClientes != null) {
                        _cuentasClientes.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupCuentasClientes);
                    }
                    _cuentasClientes = value;
                    if (_cuentasClientes != null) {
                        _cuentasClientes.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupCuentasClientes);
                    }
                    // In manual mode no PropertyChanged is raised, and the entity state is left
                    // alone either way, because OnNavigationPropertyChanged does not touch
                    // ObjectState.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("CuentasClientes");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Empresa Empresa {
            get {
                return _empresa;
            }
            set {
                // With ManualPropertySet on, only the field changes: no fixup, no key copy and no
                // notification. Otherwise the previous reference is kept so FixupEmpresa can
                // remove this entity from its SistemasExternos. Setting an Empresa whose IDEmpresa
                // is 9 adds this entity to its SistemasExternos and sets IDEmpresa to 9.
                if (!((object)_empresa == (object)value)) {
                    Empresa previous = null;
                    if (!ChangeTracker.ManualPropertySet) previous = _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet) {
                        FixupEmpresa(previous, false);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public Imagen Imagen {
            get {
                return _imagen;
            }
            set {
                // Same steps as Empresa: outside manual mode the previous Imagen is handed to
                // FixupImagen, which moves this entity between the SistemasExternos collections
                // and copies IDImagen.
                if (!((object)_imagen == (object)value)) {
                    Imagen previous = null;
                    if (!ChangeTracker.ManualPropertySet) previous = _imagen;
                    _imagen = value;
                    if (!ChangeTracker.ManualPropertySet) {
                        FixupImagen(previous, false);
                        OnNavigationPropertyChanged("Imagen");
                    }
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute]
        public TrackableCollection<MapeoCodigosSistema> MapeosCodigoSistema {
            get {
                if (_mapeosCodigoSistema == null) {
                    _mapeosCodigoSistema = new TrackableCollection<MapeoCodigosSistema>();
                    _mapeosCodigoSistema.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupMapeosCodigoSistema);
                }
                return _mapeosCodigoSistema;
            }
            set {
                if (!((object)_mapeosCodigoSistema == (object)value)) {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet) {
                        throw new System.InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_mapeosCodigoSistema != null) {
                        _mapeosCodigoSistema.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupMapeosCodigoSistema);
                    }
                    _mapeosCodigoSistema = value;
                    if (_mapeosCodigoSistema != null) {
                        _mapeosCodigoSistema.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupMapeosCodigoSistema);
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("MapeosCodigoSistema");
                }
            }
        }
        /// <summary>
        /// Any scalar change moves a state other than Added or Deleted to Modified, so a change
        /// cannot turn a new or deleted entity into a merely modified one.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (ChangeTracker.State != ObjectState.Added && !(ChangeTracker.State == ObjectState.Deleted)) {
                ChangeTracker.State = ObjectState.Modified;
            }
            if ((object)_propertyChanged != null) {
                _propertyChanged.Invoke((object)this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Navigation changes only notify listeners; their tracking goes through the fixups'
        /// OriginalValues and collection records instead of ObjectState.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName) {
            if ((object)_propertyChanged != null) {
                _propertyChanged.Invoke((object)this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit interface implementation, so subscribers must go through
        /// INotifyPropertyChanged; the handlers are kept in the private _propertyChanged event.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged {
            add {
                _propertyChanged += value;
            }
            remove {
                _propertyChanged -= value;
            }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        [System.Runtime.Serialization.DataMemberAttribute]
        public ObjectChangeTracker ChangeTracker {
            get {
                if (_changeTracker == null) {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += new System.EventHandler<ObjectStateChangingEventArgs>(HandleObjectStateChanging);
                }
                return _changeTracker;
            }
            // Moves HandleObjectStateChanging from the old tracker to the new one, so a tracker
            // restored by deserialization still cuts relations on delete. Null is accepted, and
            // the getter then builds a fresh tracker on the next read.
            set {
                if (_changeTracker != null) {
                    _changeTracker.ObjectStateChanging -= new System.EventHandler<ObjectStateChangingEventArgs>(HandleObjectStateChanging);
                }
                _changeTracker = value;
                if (_changeTracker != null) {
                    _changeTracker.ObjectStateChanging += new System.EventHandler<ObjectStateChangingEventArgs>(HandleObjectStateChanging);
                }
            }
        }
        /// <summary>
        /// When this entity's own tracker moves to Deleted, all relations are cut, detaching it
        /// from Empresa, Imagen and both child collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e) {
            if (e.NewState == ObjectState.Deleted) {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Handler shaped for another entity's ObjectStateChanging event: when that state becomes
        /// Deleted, this entity is marked deleted too; no other state triggers anything.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e) {
            if (e.NewState == ObjectState.Deleted) {
                ObjectWithChangeTrackerExtensions.MarkAsDeleted<SistemaExterno>(this);
            }
        }
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; the setters and fixups
        /// test it to leave relations exactly as the serializer restores them.
        /// </summary>
        protected bool IsDeserializing {
            get;
            private set;
        }
        [System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context) {
            IsDeserializing = true;
        }
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context) {
            // Tracking is switched on for each deserialized entity, so later changes are recorded
            // and the key property is locked unless the state is Added.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// The references are cleared through their setters, so FixupEmpresa and FixupImagen remove
        /// this entity from each SistemasExternos and null IDEmpresa and IDImagen; the collections
        /// are emptied through their getters, which create them if needed.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
            CuentasClientes.Clear();
            this.Empresa = null;
            this.Imagen = null;
            MapeosCodigoSistema.Clear();
        }
        /// <summary>
        /// Keeps the other end and the key in step with Empresa: removes this entity from the
        /// previous Empresa's SistemasExternos, adds it to the new one if absent, and copies its
        /// IDEmpresa; with no Empresa the key is nulled unless skipKeys is true. The Contains
        /// checks avoid removing a missing item or adding a duplicate.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue, bool skipKeys = false) {
            if (IsDeserializing) {
            } else {
                if (previousValue != null && previousValue.SistemasExternos.Contains(this)) {
                    previousValue.SistemasExternos.Remove(this);
                }
                if (this.Empresa != null) {
                    if (!this.Empresa.SistemasExternos.Contains(this)) {
                        this.Empresa.SistemasExternos.Add(this);
                    }
                    // Assigning through IDEmpresa runs its setter, which finds the attached
                    // Empresa's key equal and so keeps the reference.
                    IDEmpresa = new System.Nullable<long>(this.Empresa.IDEmpresa);
                } else if (!skipKeys) {
                    IDEmpresa = default(System.Nullable<long>);
                }
                if (ChangeTracker.ChangeTrackingEnabled) {
                    // A reference set back to the value already recorded as original is a revert,
                    // so that record is dropped; otherwise the previous reference is recorded.
                    // Example: original A, set to B records A; set back to A finds A recorded and
                    // removes the entry.
                    if (ChangeTracker.OriginalValues.ContainsKey("Empresa") && ChangeTracker.OriginalValues["Empresa"] == (object)this.Empresa) {
                        ChangeTracker.OriginalValues.Remove("Empresa");
                    } else {
                        ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                    }
                    // A newly attached Empresa that is not yet tracked starts tracking, so the
                    // connected entities are tracked together.
                    if (this.Empresa != null && !this.Empresa.ChangeTracker.ChangeTrackingEnabled) {
                        ObjectWithChangeTrackerExtensions.StartTracking(this.Empresa);
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as FixupEmpresa applied to Imagen, its SistemasExternos collection and
        /// IDImagen, including dropping the OriginalValues entry when the reference returns to its
        /// recorded original.
        /// </summary>
        private void FixupImagen(Imagen previousValue, bool skipKeys = false) {
            if (IsDeserializing) {
            } else {
                if (previousValue != null && previousValue.SistemasExternos.Contains(this)) {
                    previousValue.SistemasExternos.Remove(this);
                }
                if (this.Imagen != null) {
                    if (!this.Imagen.SistemasExternos.Contains(this)) {
                        this.Imagen.SistemasExternos.Add(this);
                    }
                    IDImagen = new System.Nullable<long>(this.Imagen.IDImagen);
                } else if (!skipKeys) {
                    IDImagen = default(System.Nullable<long>);
                }
                if (ChangeTracker.ChangeTrackingEnabled) {
                    if (ChangeTracker.OriginalValues.ContainsKey("Imagen") && ChangeTracker.OriginalValues["Imagen"] == (object)this.Imagen) {
                        ChangeTracker.OriginalValues.Remove("Imagen");
                    } else {
                        ChangeTracker.RecordOriginalValue("Imagen", previousValue);
                    }
                    if (this.Imagen != null && !this.Imagen.ChangeTracker.ChangeTrackingEnabled) {
                        ObjectWithChangeTrackerExtensions.StartTracking(this.Imagen);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on every CuentasClientes change: each added account gets SistemaExterno pointed at
        /// this and, with tracking on, is made tracked and recorded as an addition; each removed
        /// account is recorded as a removal.
        /// </summary>
        private void FixupCuentasClientes(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            if (IsDeserializing) {
            } else {
                if (e.NewItems != null) {
                    foreach (CuentaCliente added in e.NewItems) {
                        added.SistemaExterno = this;
                        if (ChangeTracker.ChangeTrackingEnabled) {
                            if (!added.ChangeTracker.ChangeTrackingEnabled) {
                                ObjectWithChangeTrackerExtensions.StartTracking(added);
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("CuentasClientes", added);
                        }
                    }
                }
                if (e.OldItems != null) {
                    foreach (CuentaCliente removed in e.OldItems) {
                        // The back reference is cleared only if it still points here, so an
                        // account already moved to another SistemaExterno keeps its new owner.
                        if ((object)removed.SistemaExterno == (object)this) {
                            removed.SistemaExterno = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled) {
                            ChangeTracker.RecordRemovalFromCollectionProperties("CuentasClientes", removed);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same handling as FixupCuentasClientes for MapeosCodigoSistema, including the check that
        /// leaves a mapping already assigned elsewhere untouched.
        /// </summary>
        private void FixupMapeosCodigoSistema(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            if (IsDeserializing) {
            } else {
                if (e.NewItems != null) {
                    foreach (MapeoCodigosSistema added in e.NewItems) {
                        added.SistemaExterno = this;
                        if (ChangeTracker.ChangeTrackingEnabled) {
                            if (!added.ChangeTracker.ChangeTrackingEnabled) {
                                ObjectWithChangeTrackerExtensions.StartTracking(added);
                            }
                            ChangeTracker.RecordAdditionToCollectionProperties("MapeosCodigoSistema", added);
                        }
                    }
                }
                if (e.OldItems != null) {
                    foreach (MapeoCodigosSistema removed in e.OldItems) {
                        if ((object)removed.SistemaExterno == (object)this) {
                            removed.SistemaExterno = null;
                        }
                        if (ChangeTracker.ChangeTrackingEnabled) {
                            ChangeTracker.RecordRemovalFromCollectionProperties("MapeosCodigoSistema", removed);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Entities with a positive key hash by that key cut to int, so ID 42 gives 42; an entity
        /// with ID 0 falls back to the reference-based hash, so its hash changes once a key is
        /// assigned.
        /// </summary>
        public override int GetHashCode() {
            if (ID > 0L) return (int)ID; else return base.GetHashCode();
        }
        /// <summary>
        /// Nothing is set up here: the collections, the tracker and its handler are created on
        /// first access through their getters.
        /// </summary>
        public SistemaExterno() {
        }
    }
}
