/*
 * Represents one credit-card record as a self-tracking entity. Each primitive setter compares the
 * new value with the old one, records the old value in the ObjectChangeTracker, and calls
 * OnPropertyChanged, which moves the entity to Modified and notifies listeners. The Financiera and
 * Imagen setters also copy the related entity's ID into the matching foreign-key property. The two
 * child collections are created on first read, with a hook that records adds and removals except
 * while deserialization is running. The tracker's ObjectStateChanging event drives cleanup: a move
 * to Deleted clears all navigation members. Equality and hashing follow the key.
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
    /// Entidad self-tracking de TarjetaCreditoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class TarjetaCredito : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing fields for the properties below. Code in this class changes them only through
        /// the property setters, apart from the lazy creation of the two collections in their
        /// getters.
        /// </summary>
        long _iDTarjetaCredito;
        string _nombre;
        string _codigo;
        long _iDFinanciera;
        long? _iDImagen;
        int _tTipo;
        decimal _costoTransaccion;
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
        long _iDCliente;
        ClienteMayorista _clienteMayorista;
        Financiera _financiera;
        Imagen _imagen;
        TrackableCollection<CuponesConciliacion> _cuponesConciliacion;
        TrackableCollection<PlanPagos> _planesPagos;

        /// <summary>
        /// ID, IDPropertyName and HasOnePropertyID let generic code reach the key without knowing
        /// the concrete type. The static and instance variants return the same values and name
        /// IDTarjetaCredito as the single key property.
        /// </summary>
        public long ID { get { return _iDTarjetaCredito; } }
        public static string StaticIDPropertyName { get { return "IDTarjetaCredito"; } }
        public string IDPropertyName { get { return "IDTarjetaCredito"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDTarjetaCredito
        {
            get { return _iDTarjetaCredito; }
            set
            {
                if (_iDTarjetaCredito != value)
                {
                    // The key may change only while tracking is off or the entity is still Added;
                    // any other state throws. Unlike the other setters, no original value is
                    // recorded for the key. Assigning the current value is filtered out by the
                    // outer comparison, so it never throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDTarjetaCredito' is part of the object's key and cannot be changed.");
                    _iDTarjetaCredito = value;
                    OnPropertyChanged("IDTarjetaCredito");
                }
            }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // Every primitive setter follows this order: skip an equal value, record the
                // previous value, overwrite, then call OnPropertyChanged. Recording after the
                // overwrite would store the new value as the original.
                if (_nombre != value)
                {
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }

        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                if (_codigo != value)
                {
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }

        [DataMember]
        public long IDFinanciera
        {
            get { return _iDFinanciera; }
            set
            {
                if (_iDFinanciera != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFinanciera", _iDFinanciera);
                    _iDFinanciera = value;
                    OnPropertyChanged("IDFinanciera");
                }
            }
        }

        [DataMember]
        public long? IDImagen
        {
            get { return _iDImagen; }
            set
            {
                if (_iDImagen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDImagen", _iDImagen);
                    _iDImagen = value;
                    OnPropertyChanged("IDImagen");
                }
            }
        }

        /// <summary>
        /// Raw integer behind TipoTarjeta; writes through either property are recorded here under
        /// the name "tTipo".
        /// </summary>
        [DataMember]
        public int tTipo
        {
            get { return _tTipo; }
            set
            {
                if (_tTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipo", _tTipo);
                    _tTipo = value;
                    OnPropertyChanged("tTipo");
                }
            }
        }

        [DataMember]
        public decimal CostoTransaccion
        {
            get { return _costoTransaccion; }
            set
            {
                if (_costoTransaccion != value)
                {
                    ChangeTracker.RecordOriginalValue("CostoTransaccion", _costoTransaccion);
                    _costoTransaccion = value;
                    OnPropertyChanged("CostoTransaccion");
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
                // byte[] is compared by reference, so assigning a new array with identical
                // contents still records an original value and marks the entity Modified.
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
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }

        /// <summary>
        /// This is set on its own: the ClienteMayorista setter does not write this field, so the
        /// reference and this ID can differ until both are assigned.
        /// </summary>
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public ClienteMayorista ClienteMayorista
        {
            get { return _clienteMayorista; }
            set
            {
                // Navigation setters compare by reference, not Equals, so a different instance
                // with the same key is still treated as a new value and recorded.
                if (!ReferenceEquals(_clienteMayorista, value))
                {
                    ChangeTracker.RecordOriginalValue("ClienteMayorista", _clienteMayorista);
                    _clienteMayorista = value;
                    // If this card is tracking, a related entity that is not yet tracking is made
                    // to start, so both sides are tracked together.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // OnNavigationPropertyChanged only notifies listeners; unlike
                    // OnPropertyChanged it does not change the entity state itself.
                    OnNavigationPropertyChanged("ClienteMayorista");
                }
            }
        }

        [DataMember]
        public Financiera Financiera
        {
            get { return _financiera; }
            set
            {
                if (!ReferenceEquals(_financiera, value))
                {
                    ChangeTracker.RecordOriginalValue("Financiera", _financiera);
                    _financiera = value;
                    // The key is copied only for a non-null value, so setting Financiera to null
                    // leaves IDFinanciera at its previous number. The copy goes through the
                    // IDFinanciera setter. For example, assigning a Financiera with ID 7 to a card
                    // whose IDFinanciera is 3 records 3 as the original, stores 7, and marks the
                    // card Modified unless it is Added or Deleted.
                    if (value != null)
                        IDFinanciera = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Financiera");
                }
            }
        }

        [DataMember]
        public Imagen Imagen
        {
            get { return _imagen; }
            set
            {
                if (!ReferenceEquals(_imagen, value))
                {
                    ChangeTracker.RecordOriginalValue("Imagen", _imagen);
                    _imagen = value;
                    // Unlike Financiera, a null Imagen also sets the nullable IDImagen to null,
                    // again through its tracked setter.
                    IDImagen = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Imagen");
                }
            }
        }

        [DataMember]
        public TrackableCollection<CuponesConciliacion> CuponesConciliacion
        {
            get
            {
                // The collection is created on the first read, and its CollectionChanged hook is
                // attached at that moment. Each change then goes to FixupCollection together with
                // a delegate that points the child's TarjetaCredito at this card.
                if (_cuponesConciliacion == null)
                {
                    _cuponesConciliacion = new TrackableCollection<CuponesConciliacion>();
                    _cuponesConciliacion.CollectionChanged += (s, e) => FixupCollection("CuponesConciliacion", e, x => ((CuponesConciliacion)x).TarjetaCredito = this);
                }
                return _cuponesConciliacion;
            }
            set
            {
                if (!ReferenceEquals(_cuponesConciliacion, value))
                {
                    // Replacing the whole collection throws while tracking is on, unless the
                    // tracker's ManualPropertySet flag is true. A null value is stored as given,
                    // and the next read of the getter creates a fresh empty collection.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _cuponesConciliacion = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("CuponesConciliacion", e, x => ((CuponesConciliacion)x).TarjetaCredito = this);
                    OnNavigationPropertyChanged("CuponesConciliacion");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PlanPagos> PlanesPagos
        {
            get
            {
                // Same lazy pattern as CuponesConciliacion; here the inverse delegate sets each
                // PlanPagos' TarjetaCredito to this card.
                if (_planesPagos == null)
                {
                    _planesPagos = new TrackableCollection<PlanPagos>();
                    _planesPagos.CollectionChanged += (s, e) => FixupCollection("PlanesPagos", e, x => ((PlanPagos)x).TarjetaCredito = this);
                }
                return _planesPagos;
            }
            set
            {
                if (!ReferenceEquals(_planesPagos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _planesPagos = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("PlanesPagos", e, x => ((PlanPagos)x).TarjetaCredito = this);
                    OnNavigationPropertyChanged("PlanesPagos");
                }
            }
        }
        #endregion

        /// <summary>
        /// Typed view over tTipo. The enum cast does not validate, so an integer with no matching
        /// TipoTarjeta member passes through unchanged in both directions. Setting this property
        /// goes through tTipo and is therefore tracked.
        /// </summary>
        public TipoTarjeta TipoTarjeta
        {
            get { return (TipoTarjeta)tTipo; }
            set { tTipo = (int)value; }
        }

        /// <summary>
        /// Orders cards by Nombre using the current culture's string rules. A null argument or one
        /// that is not a TarjetaCredito gives -1, so this card sorts before it.
        /// </summary>
        public int CompareTo(object obj)
        {
            TarjetaCredito otra = obj as TarjetaCredito;
            return otra == null ? -1 : string.Compare(Nombre, otra.Nombre, StringComparison.CurrentCulture);
        }

        #region ChangeTracking
        /// <summary>
        /// Called after every primitive change. Any state other than Added or Deleted becomes
        /// Modified, so a pending insert or delete is not turned into an update. Listeners are then
        /// told the property name.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event backed by the private _propertyChanged delegate. Subscribers
        /// attach through INotifyPropertyChanged, while the class raises the field directly.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The getter creates the tracker on first access and subscribes to its ObjectStateChanging
        /// event, so the getter never returns null. The setter moves that subscription from the old
        /// tracker to the new one, so deletion cleanup keeps working when the tracker is replaced,
        /// for example when this DataMember is deserialized.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        /// <summary>
        /// When the tracker reports a move to Deleted, every navigation reference and collection on
        /// this card is cleared.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Handler for another object's ObjectStateChanging event. When that object moves to
        /// Deleted, this card is marked deleted too, which cascades the delete.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        /// <summary>
        /// True between OnDeserializingMethod and OnDeserializedMethod. FixupCollection checks this
        /// flag, so items the serializer puts into the collections are not recorded as collection
        /// changes.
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
            // Tracking is switched on after all members have been read, so the deserialized
            // instance is tracked from then on, whatever flag the serialized tracker carried.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference is cleared through its own setter, so the old values are recorded.
        /// Financiera's null is not copied, so IDFinanciera keeps its number, while IDImagen
        /// becomes null. The collections are emptied in place rather than replaced, which avoids
        /// the replacement check in their setters.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ClienteMayorista = null;
            Financiera = null;
            Imagen = null;
            CuponesConciliacion.Clear();
            PlanesPagos.Clear();
        }

        /// <summary>
        /// While deserializing, nothing is recorded. Otherwise the event and the inverse delegate
        /// go to RecordCollectionChanges.
        /// </summary>
        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        /// <summary>
        /// The hash follows the key once a positive ID exists and otherwise falls back to the
        /// default object hash. For example, ID 42 hashes to 42, and ID 0 uses the base
        /// implementation.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// Equality is delegated to IsEntityEqual and is paired with the key-based GetHashCode
        /// above.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns a new empty list on each call, so no unique constraints are declared unless a
        /// subclass overrides this.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// The body is empty, so validation always succeeds unless a subclass overrides it.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
