/*
 * Represents one parameter row as a self-tracking entity. Each scalar setter skips a value equal
 * to the current one, gives the old value to the ChangeTracker, then marks the object Modified and
 * raises PropertyChanged. The two child collections, Instanciaciones and ValoresPosibles, are
 * created on first read and hooked so that changes pass to the collection fix-up with a setter
 * pointing each item's Parametro back at this entity, except while the serializer is filling them.
 * The ChangeTracker is also created lazily and empties both collections when the state turns
 * Deleted; finishing deserialization switches tracking on.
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
    /// Entidad self-tracking de ParametroSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class Parametro : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the single-column key; ID returns it and GetHashCode depends on it, so
        /// it must stay stable while the entity sits in a hashed collection.
        /// </summary>
        long _iDParametro;
        string _codigo;
        string _nombre;
        string _descripcion;
        /// <summary>
        /// Raw number behind the TipoParametro enum view; only this int is a DataMember, so only
        /// the number is serialized.
        /// </summary>
        int _tTipoParametro;
        string _query;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        string _categoria;
        /// <summary>
        /// Both collection fields stay null until their getter first runs or a setter or
        /// deserialization assigns them.
        /// </summary>
        TrackableCollection<ParametroInst> _instanciaciones;
        TrackableCollection<ParametroValor> _valoresPosibles;

        /// <summary>
        /// ID and the two name properties report the key; the string "IDParametro" must stay equal
        /// to the key property's name below, and HasOnePropertyID is fixed at true.
        /// </summary>
        public long ID { get { return _iDParametro; } }
        public static string StaticIDPropertyName { get { return "IDParametro"; } }
        public string IDPropertyName { get { return "IDParametro"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDParametro
        {
            get { return _iDParametro; }
            set
            {
                if (_iDParametro != value)
                {
                    // A new key is accepted while tracking is off or the entity is still Added;
                    // for any other tracked state the setter throws and the field keeps its old
                    // value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDParametro' is part of the object's key and cannot be changed.");
                    // Unlike the other setters, the old key is not handed to RecordOriginalValue
                    // before it is overwritten.
                    _iDParametro = value;
                    OnPropertyChanged("IDParametro");
                }
            }
        }

        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // Pattern for every scalar setter below: equal values return early, so reassigning
                // the same text neither records an original nor moves the state to Modified; the
                // original is recorded before the field is overwritten, since afterwards the old
                // value is gone.
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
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
        public int tTipoParametro
        {
            get { return _tTipoParametro; }
            set
            {
                if (_tTipoParametro != value)
                {
                    // Goes through the same recording as the other scalars, so a change made
                    // through the TipoParametro wrapper is tracked under the name
                    // "tTipoParametro".
                    ChangeTracker.RecordOriginalValue("tTipoParametro", _tTipoParametro);
                    _tTipoParametro = value;
                    OnPropertyChanged("tTipoParametro");
                }
            }
        }

        [DataMember]
        public string Query
        {
            get { return _query; }
            set
            {
                if (_query != value)
                {
                    ChangeTracker.RecordOriginalValue("Query", _query);
                    _query = value;
                    OnPropertyChanged("Query");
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
                // DateTime inequality compares ticks only, so a value that differs just in Kind
                // counts as unchanged and is not stored.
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
                // Lifted nullable comparison: null to 5 counts as a change, null to null does not.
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
                // Arrays are compared by reference, so assigning a new array with identical bytes
                // still records the old array and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public string Categoria
        {
            get { return _categoria; }
            set
            {
                if (_categoria != value)
                {
                    ChangeTracker.RecordOriginalValue("Categoria", _categoria);
                    _categoria = value;
                    OnPropertyChanged("Categoria");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public TrackableCollection<ParametroInst> Instanciaciones
        {
            get
            {
                // Created on first read, so callers never see null here even for a new or freshly
                // deserialized entity.
                if (_instanciaciones == null)
                {
                    _instanciaciones = new TrackableCollection<ParametroInst>();
                    // The lambda passed as setInverse sets each item's Parametro to this entity;
                    // RecordCollectionChanges receives it along with the event arguments.
                    _instanciaciones.CollectionChanged += (s, e) => FixupCollection("Instanciaciones", e, x => ((ParametroInst)x).Parametro = this);
                }
                return _instanciaciones;
            }
            set
            {
                if (!ReferenceEquals(_instanciaciones, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // ManualPropertySet is true; otherwise it throws and the old collection stays.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _instanciaciones = value;
                    // The replacement gets the same fix-up handler; a null value is stored as is,
                    // and the next get then builds a fresh empty collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Instanciaciones", e, x => ((ParametroInst)x).Parametro = this);
                    // Raises PropertyChanged without touching the state, so swapping the
                    // collection object does not mark the entity Modified.
                    OnNavigationPropertyChanged("Instanciaciones");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ParametroValor> ValoresPosibles
        {
            get
            {
                if (_valoresPosibles == null)
                {
                    _valoresPosibles = new TrackableCollection<ParametroValor>();
                    // Same wiring as Instanciaciones: each ParametroValor handled by the fix-up
                    // gets its Parametro set to this entity.
                    _valoresPosibles.CollectionChanged += (s, e) => FixupCollection("ValoresPosibles", e, x => ((ParametroValor)x).Parametro = this);
                }
                return _valoresPosibles;
            }
            set
            {
                if (!ReferenceEquals(_valoresPosibles, value))
                {
                    // Same guard as Instanciaciones: with tracking on, the list can only be
                    // changed in place unless ManualPropertySet is true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _valoresPosibles = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("ValoresPosibles", e, x => ((ParametroValor)x).Parametro = this);
                    OnNavigationPropertyChanged("ValoresPosibles");
                }
            }
        }
        #endregion

        /// <summary>
        /// Enum view over tTipoParametro with no DataMember, so it is not serialized; any int is
        /// cast, including values with no named member, and setting it routes through the tracked
        /// setter.
        /// </summary>
        public TipoParametro TipoParametro
        {
            get { return (TipoParametro)tTipoParametro; }
            set { tTipoParametro = (int)value; }
        }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted take precedence and are left as they are; any other state, such as
            // Unchanged, becomes Modified on the first real change.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation: handlers attach only through an INotifyPropertyChanged
        /// reference, and they land on the private _propertyChanged below.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Has no DataMember, so subscribed handlers are not serialized with the entity.
        /// </summary>
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Serialized as a DataMember, so the tracker object travels with the entity; reading it
        /// from any setter creates one on demand.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    // The Deleted handler is attached at creation, so a lazily made tracker
                    // already clears the collections on delete.
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Moves the state-change subscription from the old tracker to the new one; null is
                // allowed and the next get then creates a fresh tracker.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted matters here; other state changes leave the collections
            // alone.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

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
            // Tracking is switched on once the object is read, so edits made after deserialization
            // are recorded and the key setter guard applies.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Clear raises CollectionChanged, so both removals pass through FixupCollection and,
            // unless deserializing, are recorded.
            Instanciaciones.Clear();
            ValoresPosibles.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // While the serializer fills the collections nothing is recorded, so a received graph
            // does not show its loaded items as additions.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // With a positive key the key itself is the hash, e.g. IDParametro 42 hashes to 42;
            // zero or negative falls back to the reference hash, so the hash changes once a key is
            // assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Delegates to the shared IsEntityEqual extension; note that GetHashCode above uses
            // ID.
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns a new empty list on each call; it is virtual so a derived type can supply
        /// constraints.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty, so validation never fails for this type unless a derived type overrides it.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
