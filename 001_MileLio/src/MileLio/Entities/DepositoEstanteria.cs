/*
 * Keeps one DepositoEstanteria row as a self-tracking entity. Each scalar setter other than the
 * key ignores an unchanged value, passes the old value to the lazily created ObjectChangeTracker,
 * stores the new one and raises PropertyChanged, which also moves an Unchanged or Modified entity
 * to Modified. The Estantes and Ubicaciones collections and the single Pasillo reference link it
 * to neighbouring entities, and Pasillo copies the pasillo's key into IDPasillo. Data-contract
 * serialization with IsReference keeps the pasillo and its estanterías as shared objects, so the
 * back references survive a round trip. The deserialization callbacks pause collection recording
 * until loading ends and then switch tracking on. A pending move to Deleted empties both
 * collections.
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
    /// Entidad self-tracking de DepositoEstanteriaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class DepositoEstanteria : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Primary key backing field. ID, IDDepositoEstanteria and GetHashCode all read it, and
        /// only the key setter writes it.
        /// </summary>
        long _iDDepositoEstanteria;
        string _nombre;
        int _orden;
        /// <summary>
        /// Stored as a plain int so it can be serialized and tracked. The Lado property below views
        /// the same value as the Lado enum.
        /// </summary>
        int _tLado;
        long _iDPasillo;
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
        /// In a new instance the collection fields start null and are created on the first read of
        /// their property.
        /// </summary>
        TrackableCollection<DepositoEstante> _estantes;
        TrackableCollection<DepositoUbicacion> _ubicaciones;
        DepositoPasillo _pasillo;

        public long ID { get { return _iDDepositoEstanteria; } }
        /// <summary>
        /// The static and instance forms return the same column name, so code can find the key
        /// property with or without an instance. The HasOnePropertyID pair likewise reports a
        /// single-column key.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDDepositoEstanteria"; } }
        public string IDPropertyName { get { return "IDDepositoEstanteria"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDDepositoEstanteria
        {
            get { return _iDDepositoEstanteria; }
            set
            {
                // Assigning the current value returns early, so setting the same key again never
                // throws and never raises PropertyChanged.
                if (_iDDepositoEstanteria != value)
                {
                    // The key may change while tracking is off or while the entity is still Added.
                    // For example, a new entity can take key 5, but once it is Unchanged with
                    // tracking on, setting 6 throws. No original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDDepositoEstanteria' is part of the object's key and cannot be changed.");
                    _iDDepositoEstanteria = value;
                    OnPropertyChanged("IDDepositoEstanteria");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre != value)
                {
                    // The old value goes to the tracker before the field is overwritten, because
                    // afterwards it would be lost. Each later scalar setter keeps the same order:
                    // record, assign, notify.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden != value)
                {
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }

        [DataMember]
        public int tLado
        {
            get { return _tLado; }
            set
            {
                if (_tLado != value)
                {
                    // Changes made through the Lado property arrive here, so they are recorded and
                    // announced under the name tLado.
                    ChangeTracker.RecordOriginalValue("tLado", _tLado);
                    _tLado = value;
                    OnPropertyChanged("tLado");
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
                    ChangeTracker.RecordOriginalValue("IDPasillo", _iDPasillo);
                    _iDPasillo = value;
                    OnPropertyChanged("IDPasillo");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so a new array with identical bytes still
                // counts as a change and is recorded.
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
                if (_borrado != value)
                {
                    // The flag goes through OnPropertyChanged like any other scalar, so the
                    // tracker ends up Modified, not Deleted.
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public TrackableCollection<DepositoEstante> Estantes
        {
            get
            {
                // Creates the collection on demand and subscribes FixupCollection, so the getter
                // never returns null.
                if (_estantes == null)
                {
                    _estantes = new TrackableCollection<DepositoEstante>();
                    // Estantes passes no inverse callback, unlike Ubicaciones.
                    _estantes.CollectionChanged += (s, e) => FixupCollection("Estantes", e);
                }
                return _estantes;
            }
            set
            {
                if (!ReferenceEquals(_estantes, value))
                {
                    // Replacing the whole collection is refused while tracking is on, unless the
                    // tracker's ManualPropertySet flag is raised.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _estantes = value;
                    // The replacement collection gets its own FixupCollection handler. A null
                    // value is stored as is, and the next getter call then creates an empty
                    // collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Estantes", e);
                    OnNavigationPropertyChanged("Estantes");
                }
            }
        }

        [DataMember]
        public TrackableCollection<DepositoUbicacion> Ubicaciones
        {
            get
            {
                if (_ubicaciones == null)
                {
                    _ubicaciones = new TrackableCollection<DepositoUbicacion>();
                    // The callback casts each item to DepositoUbicacion and sets its Estanteria to
                    // this entity. It is handed to RecordCollectionChanges as setInverse.
                    _ubicaciones.CollectionChanged += (s, e) => FixupCollection("Ubicaciones", e, x => ((DepositoUbicacion)x).Estanteria = this);
                }
                return _ubicaciones;
            }
            set
            {
                if (!ReferenceEquals(_ubicaciones, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _ubicaciones = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Ubicaciones", e, x => ((DepositoUbicacion)x).Estanteria = this);
                    OnNavigationPropertyChanged("Ubicaciones");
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
                    // The previous pasillo is recorded before the reference changes, in the same
                    // order the scalar setters use.
                    ChangeTracker.RecordOriginalValue("Pasillo", _pasillo);
                    _pasillo = value;
                    // Only a non-null pasillo updates IDPasillo, so assigning null leaves the
                    // foreign key as it was. For example, linking a pasillo whose
                    // IDDepositoPasillo is 7 while IDPasillo is 3 sets IDPasillo to 7, and that
                    // setter marks an Unchanged entity Modified.
                    if (value != null)
                    {
                        IDPasillo = value.IDDepositoPasillo;
                    }
                    // When this entity is tracking and the newly linked pasillo is not,
                    // StartTracking is called on the pasillo.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Pasillo");
                }
            }
        }
        #endregion

        /// <summary>
        /// Not a DataMember, so it is not serialized on its own. It casts to and from tLado, and an
        /// int outside the enum's defined members passes through the cast unchanged.
        /// </summary>
        public Lado Lado
        {
            get { return (Lado)tLado; }
            set { tLado = (int)value; }
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted take precedence over Modified. An Added entity stays Added after
            // edits, while an Unchanged or Modified one becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged without touching the tracker state, so changing links alone does
        /// not mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Listeners can reach PropertyChanged only through the INotifyPropertyChanged interface,
        /// and both raising methods fire the private _propertyChanged event.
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
                // The first access creates a tracker and subscribes HandleObjectStateChanging. The
                // setters read ChangeTracker, so the first property assignment creates the tracker
                // if nothing else has.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the subscription from the old tracker to the new one, so only the current
                // tracker's state changes reach HandleObjectStateChanging.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On a move to Deleted, Estantes and Ubicaciones are emptied, while the Pasillo
            // reference and IDPasillo stay as they are.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this is true, FixupCollection skips recording, so items the serializer puts
            // into the collections are not recorded as changes.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only once this object's members are loaded, so a
            // deserialized entity always comes out tracking.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Clearing raises CollectionChanged, so each removal passes through FixupCollection.
            Estantes.Clear();
            Ubicaciones.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive ID is used as the hash, and the cast keeps only the low 32 bits, so ID
            // 4294967297 hashes to 1. With an ID of 0 or below the identity hash is used, so the
            // hash changes once a positive key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the IsEntityEqual extension.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a fresh empty list on each call. The method is virtual, so a derived class
            // can supply constraints.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Accepts any state as valid. A derived class can override it.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
