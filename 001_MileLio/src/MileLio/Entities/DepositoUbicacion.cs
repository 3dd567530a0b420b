/*
 * Represents one DepositoUbicacion row as a self-tracking entity that a DataContract serializer
 * can read and write: its key, foreign keys to Deposito, DepositoPasillo, DepositoEstanteria and
 * DepositoEstante, CodigoBarras, audit columns, six Dato columns, RowVersion and Borrado. Each
 * scalar setter passes the old value to ChangeTracker.RecordOriginalValue before assigning it. It
 * then goes through OnPropertyChanged, which moves the state to Modified. Reference setters copy
 * the assigned object's ID into the matching foreign key. The three child collections route their
 * changes through FixupCollection, along with a delegate that points the child back at this
 * object. When the tracker changes to Deleted, every navigation property is emptied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de DepositoUbicacionSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class DepositoUbicacion : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing fields for the columns. Change recording and notification happen only in the
        /// public setters, so assigning a field directly leaves the tracker unaware of the edit.
        /// </summary>
        long _iDDepositoUbicacion;
        long _iDDeposito;
        long _iDPasillo;
        long _iDEstanteria;
        long _iDEstante;
        string _codigoBarras;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        byte[] _rowVersion;
        bool _borrado;
        /// <summary>
        /// Referenced parent objects. Each is paired with one of the ID fields above, and its
        /// setter updates that ID whenever a non-null object is assigned.
        /// </summary>
        Deposito _deposito;
        DepositoPasillo _pasillo;
        DepositoEstanteria _estanteria;
        DepositoEstante _estante;
        /// <summary>
        /// Child collections stay null until their getter first runs. The getter creates them and
        /// attaches the fixup handler.
        /// </summary>
        TrackableCollection<Deposito> _depositosUbicacionDefaults;
        TrackableCollection<MovimientoStock> _movimientosStock;
        TrackableCollection<OrdenEntregaParcial> _ordenesEntregaParcialIngreso;

        /// <summary>
        /// Read-only alias of IDDepositoUbicacion, used by GetHashCode.
        /// </summary>
        public long ID { get { return _iDDepositoUbicacion; } }
        /// <summary>
        /// The returned name must match the key property's name exactly. The static and instance
        /// forms return the same string, so callers can read it with or without an instance.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDDepositoUbicacion"; } }
        public string IDPropertyName { get { return "IDDepositoUbicacion"; } }
        /// <summary>
        /// Reports a single-column key to both static and instance callers.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDDepositoUbicacion
        {
            get { return _iDDepositoUbicacion; }
            set
            {
                // Equal values return early, so reassigning the current key never throws or raises
                // an event.
                if (_iDDepositoUbicacion != value)
                {
                    // Once tracking is on, the key may change only while the entity is Added. For
                    // example, a tracked Modified row with key 10 throws if set to 11. Unlike the
                    // other setters, no original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDDepositoUbicacion' is part of the object's key and cannot be changed.");
                    _iDDepositoUbicacion = value;
                    OnPropertyChanged("IDDepositoUbicacion");
                }
            }
        }

        [DataMember]
        public long IDDeposito
        {
            get { return _iDDeposito; }
            set
            {
                if (_iDDeposito != value)
                {
                    // The old value must be recorded before the field is overwritten. Swapping
                    // these two lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("IDDeposito", _iDDeposito);
                    _iDDeposito = value;
                    // Notification comes last, so listeners read the new value and the updated
                    // state.
                    OnPropertyChanged("IDDeposito");
                }
            }
        }

        [DataMember]
        public long IDPasillo
        {
            get { return _iDPasillo; }
            set
            {
                if (_iDPasillo != value)
                {
                    // The Pasillo setter also writes this value, so assigning a DepositoPasillo
                    // object updates it through the same recording path.
                    ChangeTracker.RecordOriginalValue("IDPasillo", _iDPasillo);
                    _iDPasillo = value;
                    OnPropertyChanged("IDPasillo");
                }
            }
        }

        [DataMember]
        public long IDEstanteria
        {
            get { return _iDEstanteria; }
            set
            {
                if (_iDEstanteria != value)
                {
                    // Also written by the Estanteria setter when a non-null object is assigned.
                    ChangeTracker.RecordOriginalValue("IDEstanteria", _iDEstanteria);
                    _iDEstanteria = value;
                    OnPropertyChanged("IDEstanteria");
                }
            }
        }

        [DataMember]
        public long IDEstante
        {
            get { return _iDEstante; }
            set
            {
                if (_iDEstante != value)
                {
                    // Also written by the Estante setter when a non-null object is assigned.
                    ChangeTracker.RecordOriginalValue("IDEstante", _iDEstante);
                    _iDEstante = value;
                    OnPropertyChanged("IDEstante");
                }
            }
        }

        [DataMember]
        public string CodigoBarras
        {
            get { return _codigoBarras; }
            set
            {
                // String != compares contents, so an equal string in another instance is not
                // treated as a change. Null and the empty string do count as different.
                if (_codigoBarras != value)
                {
                    ChangeTracker.RecordOriginalValue("CodigoBarras", _codigoBarras);
                    _codigoBarras = value;
                    OnPropertyChanged("CodigoBarras");
                }
            }
        }

        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                // Audit columns use the same tracked path as data columns, so setting them on a
                // loaded entity also marks it Modified.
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
                // Lifted comparison on long?: null to null is no change, but null to 0 is a change
                // and gets recorded.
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
        public double? Dato1
        {
            get { return _dato1; }
            set
            {
                // Double? compares by value, and null is unequal to any number.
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Byte[] is compared by reference. A new array with identical bytes still counts
                // as a change, while editing the contents of the same array in place does not.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                // A plain tracked flag: setting it records the change and marks the entity
                // Modified. Nothing in this class reacts to it, and it is separate from the
                // Deleted tracker state.
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public Deposito Deposito
        {
            get { return _deposito; }
            set
            {
                // The comparison is by reference, so assigning a different object with the same ID
                // still runs the full update.
                if (!ReferenceEquals(_deposito, value))
                {
                    ChangeTracker.RecordOriginalValue("Deposito", _deposito);
                    _deposito = value;
                    // A non-null Deposito's ID is copied through the IDDeposito setter, which
                    // records the old key and marks this entity Modified. For example, IDDeposito
                    // 3 plus a Deposito with ID 7 leaves IDDeposito at 7 with 3 recorded.
                    // Assigning null leaves IDDeposito unchanged.
                    if (value != null)
                        IDDeposito = value.ID;
                    // When this entity is tracked, an untracked parent is started tracking too, so
                    // later edits on both sides are recorded.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Raises PropertyChanged without touching State. Any state change comes from
                    // the foreign-key setter above, and only when the ID actually differed.
                    OnNavigationPropertyChanged("Deposito");
                }
            }
        }

        [DataMember]
        public DepositoPasillo Pasillo
        {
            get { return _pasillo; }
            set
            {
                if (!ReferenceEquals(_pasillo, value))
                {
                    // Same order as Deposito: record the old reference, store the new one, then
                    // set IDPasillo.
                    ChangeTracker.RecordOriginalValue("Pasillo", _pasillo);
                    _pasillo = value;
                    // A DepositoPasillo whose ID is still 0 sets IDPasillo to 0.
                    if (value != null)
                        IDPasillo = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Pasillo");
                }
            }
        }

        [DataMember]
        public DepositoEstanteria Estanteria
        {
            get { return _estanteria; }
            set
            {
                if (!ReferenceEquals(_estanteria, value))
                {
                    ChangeTracker.RecordOriginalValue("Estanteria", _estanteria);
                    _estanteria = value;
                    // IDEstanteria follows the assigned object only when it is non-null.
                    if (value != null)
                        IDEstanteria = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Estanteria");
                }
            }
        }

        [DataMember]
        public DepositoEstante Estante
        {
            get { return _estante; }
            set
            {
                if (!ReferenceEquals(_estante, value))
                {
                    ChangeTracker.RecordOriginalValue("Estante", _estante);
                    _estante = value;
                    // IDEstante follows the assigned object only when it is non-null.
                    if (value != null)
                        IDEstante = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Estante");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Deposito> DepositosUbicacionDefaults
        {
            get
            {
                // Created on first read, so this getter never returns null, even on a freshly
                // constructed entity.
                if (_depositosUbicacionDefaults == null)
                {
                    _depositosUbicacionDefaults = new TrackableCollection<Deposito>();
                    // Each change goes to FixupCollection with a delegate that sets the Deposito's
                    // UbicacionDefault to this object, keeping the inverse reference in step.
                    _depositosUbicacionDefaults.CollectionChanged += (s, e) => FixupCollection("DepositosUbicacionDefaults", e, x => ((Deposito)x).UbicacionDefault = this);
                }
                return _depositosUbicacionDefaults;
            }
            set
            {
                if (!ReferenceEquals(_depositosUbicacionDefaults, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _depositosUbicacionDefaults = value;
                    // A replacement collection gets the same fixup handler as a lazily created
                    // one. If null is stored, the next read creates a fresh collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("DepositosUbicacionDefaults", e, x => ((Deposito)x).UbicacionDefault = this);
                    OnNavigationPropertyChanged("DepositosUbicacionDefaults");
                }
            }
        }

        [DataMember]
        public TrackableCollection<MovimientoStock> MovimientosStock
        {
            get
            {
                if (_movimientosStock == null)
                {
                    _movimientosStock = new TrackableCollection<MovimientoStock>();
                    // Movements added here get this object as their Ubicacion.
                    _movimientosStock.CollectionChanged += (s, e) => FixupCollection("MovimientosStock", e, x => ((MovimientoStock)x).Ubicacion = this);
                }
                return _movimientosStock;
            }
            set
            {
                if (!ReferenceEquals(_movimientosStock, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _movimientosStock = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("MovimientosStock", e, x => ((MovimientoStock)x).Ubicacion = this);
                    OnNavigationPropertyChanged("MovimientosStock");
                }
            }
        }

        [DataMember]
        public TrackableCollection<OrdenEntregaParcial> OrdenesEntregaParcialIngreso
        {
            get
            {
                if (_ordenesEntregaParcialIngreso == null)
                {
                    _ordenesEntregaParcialIngreso = new TrackableCollection<OrdenEntregaParcial>();
                    // Orders added here get this object as their DepositoUbicacionIngreso.
                    _ordenesEntregaParcialIngreso.CollectionChanged += (s, e) => FixupCollection("OrdenesEntregaParcialIngreso", e, x => ((OrdenEntregaParcial)x).DepositoUbicacionIngreso = this);
                }
                return _ordenesEntregaParcialIngreso;
            }
            set
            {
                if (!ReferenceEquals(_ordenesEntregaParcialIngreso, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _ordenesEntregaParcialIngreso = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("OrdenesEntregaParcialIngreso", e, x => ((OrdenEntregaParcial)x).DepositoUbicacionIngreso = this);
                    OnNavigationPropertyChanged("OrdenesEntregaParcialIngreso");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, and any other state becomes Modified. The
            // event is raised afterwards, so handlers see the updated state.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Navigation changes only notify and never change State themselves.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Implemented explicitly, so subscribers must go through INotifyPropertyChanged. The
        /// handlers live in the private _propertyChanged field.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily with the delete handler attached, so even the first setter call
                // finds a tracker ready.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the delete handler from the old tracker to the new one, so only the
                // current tracker can trigger ClearNavigationProperties.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// Reacts only to a transition into Deleted, by emptying references and collections.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Has the ObjectStateChanging handler signature, so it can be attached to another entity's
        /// tracker. When that tracker moves to Deleted, this entity is passed to MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        /// <summary>
        /// True only between the two serialization callbacks below. FixupCollection reads it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any members are read, so collections filled by the serializer skip change
            // recording.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after all members are read, so it is on for every later
            // edit of a deserialized entity.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Each reference is cleared through its setter, so the old object is recorded while
            // the foreign-key field keeps its value.
            Deposito = null;
            Pasillo = null;
            Estanteria = null;
            Estante = null;
            // Collections are cleared after the references. Any change they report goes through
            // FixupCollection.
            DepositosUbicacionDefaults.Clear();
            MovimientosStock.Clear();
            OrdenesEntregaParcialIngreso.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // While deserializing, collection changes are neither recorded nor passed to
            // setInverse. At all other times they go to RecordCollectionChanges with the property
            // name and the inverse delegate.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // In the default unchecked context, a positive key hashes to its low 32 bits: ID 42
            // gives 42, and so does ID 4294967338. A zero or negative key falls back to the
            // reference hash, so the hash changes when a new entity gets its key.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Delegates to IsEntityEqual. Any change there has to stay consistent with GetHashCode
            // above.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call. It is virtual so derived classes can supply
            // constraints.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Does nothing here. It is virtual so derived classes can add checks.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
