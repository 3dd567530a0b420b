/*
 * Holds one survey record: its scalar columns, the user and time audit fields, and four
 * collections of related results, products, branches and users. Every scalar setter hands the old
 * value to ChangeTracker before overwriting it, then OnPropertyChanged moves the state to Modified
 * and raises PropertyChanged. Each collection reports its changes through FixupCollection, which
 * passes them to RecordCollectionChanges together with an action that sets the inverse side on the
 * other entity. Moving the tracker to Deleted empties all four collections. During deserialization
 * that recording is skipped, and tracking is switched on once the object has been read.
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
    /// Entidad self-tracking de EncuestaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class Encuesta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key backing field. ID and GetHashCode read it, and only the IDEncuesta setter writes it,
        /// without recording an original value.
        /// </summary>
        long _iDEncuesta;
        bool _porProducto;
        string _nombre;
        string _descripcion;
        DateTime _fecha;
        long _usrCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        /// <summary>
        /// Concurrency token held as an array reference; the RowVersion setter compares references,
        /// not bytes.
        /// </summary>
        byte[] _rowVersion;
        DateTime _fechaCreacion;
        /// <summary>
        /// The four collection fields stay null until their getter first runs, which creates the
        /// collection and attaches its fixup handler.
        /// </summary>
        TrackableCollection<EncuestaResultado> _resultados;
        TrackableCollection<Producto> _productos;
        TrackableCollection<Sucursal> _sucursalesDestino;
        TrackableCollection<Usuario> _usuarios;

        /// <summary>
        /// Gives the same value as IDEncuesta; IDPropertyName and StaticIDPropertyName name that
        /// property, so generic code can find the single key column.
        /// </summary>
        public long ID { get { return _iDEncuesta; } }
        public static string StaticIDPropertyName { get { return "IDEncuesta"; } }
        public string IDPropertyName { get { return "IDEncuesta"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDEncuesta
        {
            get { return _iDEncuesta; }
            set
            {
                // Assigning the current value returns here without reaching the tracker, so
                // setting IDEncuesta to the value it already holds never throws.
                if (_iDEncuesta != value)
                {
                    // Once tracking is on, the key may change only while the entity is Added. For
                    // example, a tracked Unchanged survey with key 7 throws when set to 8, while
                    // an Added one can take any key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDEncuesta' is part of the object's key and cannot be changed.");
                    _iDEncuesta = value;
                    OnPropertyChanged("IDEncuesta");
                }
            }
        }

        [DataMember]
        public bool PorProducto
        {
            get { return _porProducto; }
            set
            {
                if (_porProducto != value)
                {
                    // The old value goes to the tracker before the field is overwritten; swapping
                    // these two lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("PorProducto", _porProducto);
                    _porProducto = value;
                    OnPropertyChanged("PorProducto");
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
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }

        [DataMember]
        public DateTime Fecha
        {
            get { return _fecha; }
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
                // For byte[], != compares references, so assigning a new array with identical
                // bytes still records an original value and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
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
        #endregion

        #region Navigation Properties
        [DataMember]
        public TrackableCollection<EncuestaResultado> Resultados
        {
            get
            {
                // Lazy creation means reading Resultados never yields null, even on an instance
                // whose collection was never set.
                if (_resultados == null)
                {
                    _resultados = new TrackableCollection<EncuestaResultado>();
                    // Every change to the list goes through FixupCollection, and the inverse
                    // action points each affected result's Encuesta back at this survey.
                    _resultados.CollectionChanged += (s, e) => FixupCollection("Resultados", e, x => ((EncuestaResultado)x).Encuesta = this);
                }
                return _resultados;
            }
            set
            {
                // Assigning the same instance is a no-op: it neither throws nor raises a change.
                if (!ReferenceEquals(_resultados, value))
                {
                    // Replacing the whole collection while tracking is on throws unless the
                    // tracker's ManualPropertySet is set. With tracking off, any instance or null
                    // is accepted.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _resultados = value;
                    // A null value is stored as it is, and the next read through the getter builds
                    // a fresh empty collection in its place.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Resultados", e, x => ((EncuestaResultado)x).Encuesta = this);
                    OnNavigationPropertyChanged("Resultados");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    // Inverse of a many-to-many link: each affected product gets this survey in
                    // its own Encuestas list, and the Contains check stops a second copy when the
                    // product already holds it.
                    _productos.CollectionChanged += (s, e) => FixupCollection("Productos", e, x => { if (!((Producto)x).Encuestas.Contains(this)) ((Producto)x).Encuestas.Add(this); });
                }
                return _productos;
            }
            set
            {
                if (!ReferenceEquals(_productos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _productos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Productos", e, x => { if (!((Producto)x).Encuestas.Contains(this)) ((Producto)x).Encuestas.Add(this); });
                    OnNavigationPropertyChanged("Productos");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Sucursal> SucursalesDestino
        {
            get
            {
                if (_sucursalesDestino == null)
                {
                    _sucursalesDestino = new TrackableCollection<Sucursal>();
                    // Same inverse pattern as Productos, applied to each branch's Encuestas list.
                    _sucursalesDestino.CollectionChanged += (s, e) => FixupCollection("SucursalesDestino", e, x => { if (!((Sucursal)x).Encuestas.Contains(this)) ((Sucursal)x).Encuestas.Add(this); });
                }
                return _sucursalesDestino;
            }
            set
            {
                if (!ReferenceEquals(_sucursalesDestino, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _sucursalesDestino = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("SucursalesDestino", e, x => { if (!((Sucursal)x).Encuestas.Contains(this)) ((Sucursal)x).Encuestas.Add(this); });
                    OnNavigationPropertyChanged("SucursalesDestino");
                }
            }
        }

        [DataMember]
        public TrackableCollection<Usuario> Usuarios
        {
            get
            {
                if (_usuarios == null)
                {
                    _usuarios = new TrackableCollection<Usuario>();
                    // Each user added here is made to list this survey in its Encuestas, again
                    // only if it is absent there.
                    _usuarios.CollectionChanged += (s, e) => FixupCollection("Usuarios", e, x => { if (!((Usuario)x).Encuestas.Contains(this)) ((Usuario)x).Encuestas.Add(this); });
                }
                return _usuarios;
            }
            set
            {
                if (!ReferenceEquals(_usuarios, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _usuarios = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Usuarios", e, x => { if (!((Usuario)x).Encuestas.Contains(this)) ((Usuario)x).Encuestas.Add(this); });
                    OnNavigationPropertyChanged("Usuarios");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so editing a new survey leaves it Added and
            // editing a deleted one does not revive it; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Changes to a reference or a collection only raise PropertyChanged; they do not move the
        /// state to Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The event is exposed only through explicit INotifyPropertyChanged, so a subscriber must
        /// cast the entity to that interface.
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
                // Lazy creation subscribes HandleObjectStateChanging at the same moment, so every
                // tracker created here reacts to deletion.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching from the old tracker before the swap keeps a later Deleted state on
                // that tracker from clearing this entity's collections.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted clears navigations; other state changes pass through
            // untouched.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Runs before the serializer reads any member, and the flag stays true until
        /// OnDeserializedMethod runs.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Every deserialized survey comes out with tracking enabled, whatever the incoming
            // tracker held, and the getter builds a tracker if none arrived.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Clear raises each collection's change event, so every removal here still reaches
            // FixupCollection and its inverse action.
            Resultados.Clear();
            Productos.Clear();
            SucursalesDestino.Clear();
            Usuarios.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // While the serializer fills the collections, their changes are not passed to
            // RecordCollectionChanges, so loading is not recorded as edits.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A stored survey hashes by its key, so ID 42 gives 42. One with ID 0 uses the
            // reference-based hash, which therefore changes once a key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the IsEntityEqual extension; GetHashCode must agree with it
            // for hashed collections to work.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call; an override is where unique constraints would
            // be declared.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty hook: nothing is checked unless an override adds rules.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
