/*
 * Represents an inventory record as a self-tracking entity. It holds scalar columns, foreign-key
 * IDs, references to a deposit, a management unit, a responsible user and a location, and a
 * collection of InventarioSKU lines. Every scalar setter ignores an equal value. Otherwise it
 * records the old value with the ObjectChangeTracker, assigns the new one, and calls
 * OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. Each reference
 * setter except SKUs also copies the related entity's key into the matching ID property, so that
 * copy takes the same tracked path. The SKUs collection routes its changes through
 * FixupCollection, and a tracker transition to Deleted clears the references.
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
    /// Entidad self-tracking de InventarioSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class Inventario : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backs both IDInventario and the read-only ID, which GetHashCode reads.
        /// </summary>
        long _iDInventario;
        int _tEstado;
        DateTime _fechaInicio;
        DateTime? _fechaFin;
        long _iDUsuarioResponsable;
        long _iDUnidadGestion;
        /// <summary>
        /// Nullable, unlike _iDDepositoUbicacion. The Deposito setter writes it only for a non-null
        /// Deposito, so setting Deposito to null leaves the last ID in place.
        /// </summary>
        long? _iDDeposito;
        long _iDDepositoUbicacion;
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
        /// <summary>
        /// The setter compares this array by reference, so assigning a different array with the
        /// same bytes still records an original value and raises a change.
        /// </summary>
        byte[] _rowVersion;
        string _filtros;
        Deposito _deposito;
        UnidadGestion _unidadGestion;
        Usuario _usuarioResponsable;
        /// <summary>
        /// Stays null until the SKUs getter or setter first assigns it.
        /// </summary>
        TrackableCollection<InventarioSKU> _sKUs;
        DepositoUbicacion _depositoUbicacion;

        /// <summary>
        /// Read-only mirror of the key. It is positive only once a key has been assigned, which
        /// GetHashCode depends on.
        /// </summary>
        public long ID { get { return _iDInventario; } }
        /// <summary>
        /// These strings must match the key property's name exactly. Renaming IDInventario means
        /// updating both strings.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDInventario"; } }
        public string IDPropertyName { get { return "IDInventario"; } }
        /// <summary>
        /// The key is a single column, IDInventario.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        /// <summary>
        /// Key property. Once tracking is enabled, it may change only while the state is Added, and
        /// any other state throws. An equal value returns before the check, so reassigning the
        /// current key never throws. Unlike the other setters, it records no original value.
        /// </summary>
        [DataMember]
        public long IDInventario
        {
            get { return _iDInventario; }
            set
            {
                if (_iDInventario != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDInventario' is part of the object's key and cannot be changed.");
                    _iDInventario = value;
                    OnPropertyChanged("IDInventario");
                }
            }
        }

        /// <summary>
        /// Template for every scalar setter below. The old value is recorded before assignment,
        /// because recording afterwards would store the new value. An equal value returns early, so
        /// it neither records anything nor marks the entity Modified.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            set
            {
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }

        [DataMember]
        public DateTime FechaInicio
        {
            get { return _fechaInicio; }
            set
            {
                if (_fechaInicio != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaInicio", _fechaInicio);
                    _fechaInicio = value;
                    OnPropertyChanged("FechaInicio");
                }
            }
        }

        /// <summary>
        /// The lifted != on DateTime? treats null and null as equal, and null against any date as
        /// different. Clearing an already-null date is therefore a no-op.
        /// </summary>
        [DataMember]
        public DateTime? FechaFin
        {
            get { return _fechaFin; }
            set
            {
                if (_fechaFin != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaFin", _fechaFin);
                    _fechaFin = value;
                    OnPropertyChanged("FechaFin");
                }
            }
        }

        /// <summary>
        /// Also written by the UsuarioResponsable setter, which copies value.ID here.
        /// </summary>
        [DataMember]
        public long IDUsuarioResponsable
        {
            get { return _iDUsuarioResponsable; }
            set
            {
                if (_iDUsuarioResponsable != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioResponsable", _iDUsuarioResponsable);
                    _iDUsuarioResponsable = value;
                    OnPropertyChanged("IDUsuarioResponsable");
                }
            }
        }

        /// <summary>
        /// Also written by the UnidadGestion setter.
        /// </summary>
        [DataMember]
        public long IDUnidadGestion
        {
            get { return _iDUnidadGestion; }
            set
            {
                if (_iDUnidadGestion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUnidadGestion", _iDUnidadGestion);
                    _iDUnidadGestion = value;
                    OnPropertyChanged("IDUnidadGestion");
                }
            }
        }

        /// <summary>
        /// Also written by the Deposito setter, and only for a non-null Deposito.
        /// </summary>
        [DataMember]
        public long? IDDeposito
        {
            get { return _iDDeposito; }
            set
            {
                if (_iDDeposito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDeposito", _iDDeposito);
                    _iDDeposito = value;
                    OnPropertyChanged("IDDeposito");
                }
            }
        }

        /// <summary>
        /// The DepositoUbicacion setter fills this from value.IDDepositoUbicacion rather than from
        /// an ID property.
        /// </summary>
        [DataMember]
        public long IDDepositoUbicacion
        {
            get { return _iDDepositoUbicacion; }
            set
            {
                if (_iDDepositoUbicacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoUbicacion", _iDDepositoUbicacion);
                    _iDDepositoUbicacion = value;
                    OnPropertyChanged("IDDepositoUbicacion");
                }
            }
        }

        /// <summary>
        /// The audit fields go through the same tracked path. Setting UsrCreacion or FechaCreacion
        /// on an Unchanged entity marks it Modified.
        /// </summary>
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

        /// <summary>
        /// String != compares contents, so assigning an equal string held in another instance
        /// changes nothing.
        /// </summary>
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

        /// <summary>
        /// Read by EsParcial. Changing this value can switch the inventory between total and
        /// partial.
        /// </summary>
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
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public string Filtros
        {
            get { return _filtros; }
            set
            {
                if (_filtros != value)
                {
                    ChangeTracker.RecordOriginalValue("Filtros", _filtros);
                    _filtros = value;
                    OnPropertyChanged("Filtros");
                }
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// Stores the reference first, then copies value.ID into IDDeposito, and that setter
        /// records the old ID and marks the entity Modified. For example, assigning a Deposito with
        /// ID 7 to an Unchanged inventory whose IDDeposito is 3 records 3, sets 7 and moves the
        /// state to Modified. If this entity is tracking, a related entity that is not tracking is
        /// started.
        /// </summary>
        [DataMember]
        public Deposito Deposito
        {
            get { return _deposito; }
            set
            {
                if (!ReferenceEquals(_deposito, value))
                {
                    ChangeTracker.RecordOriginalValue("Deposito", _deposito);
                    _deposito = value;
                    if (value != null)
                        IDDeposito = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Deposito");
                }
            }
        }

        /// <summary>
        /// Same sequence as Deposito, with the key copied into IDUnidadGestion.
        /// </summary>
        [DataMember]
        public UnidadGestion UnidadGestion
        {
            get { return _unidadGestion; }
            set
            {
                if (!ReferenceEquals(_unidadGestion, value))
                {
                    ChangeTracker.RecordOriginalValue("UnidadGestion", _unidadGestion);
                    _unidadGestion = value;
                    if (value != null)
                        IDUnidadGestion = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("UnidadGestion");
                }
            }
        }

        /// <summary>
        /// Same sequence as Deposito, with the key copied into IDUsuarioResponsable.
        /// </summary>
        [DataMember]
        public Usuario UsuarioResponsable
        {
            get { return _usuarioResponsable; }
            set
            {
                if (!ReferenceEquals(_usuarioResponsable, value))
                {
                    ChangeTracker.RecordOriginalValue("UsuarioResponsable", _usuarioResponsable);
                    _usuarioResponsable = value;
                    if (value != null)
                        IDUsuarioResponsable = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("UsuarioResponsable");
                }
            }
        }

        /// <summary>
        /// The getter creates the collection on first read and subscribes the fixup handler, so it
        /// never returns null. ClearNavigationProperties relies on that when it calls SKUs.Clear().
        /// </summary>
        [DataMember]
        public TrackableCollection<InventarioSKU> SKUs
        {
            get
            {
                if (_sKUs == null)
                {
                    _sKUs = new TrackableCollection<InventarioSKU>();
                    // Every collection change goes to FixupCollection, together with an inverse
                    // setter that assigns the item's Inventario to this inventory. Through the
                    // InventarioSKU.Inventario setter, that copies this ID into the item's
                    // IDInventario.
                    _sKUs.CollectionChanged += (s, e) => FixupCollection("SKUs", e, x => ((InventarioSKU)x).Inventario = this);
                }
                return _sKUs;
            }
            set
            {
                if (!ReferenceEquals(_sKUs, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // ManualPropertySet is true. Otherwise the setter throws before anything is
                    // assigned.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _sKUs = value;
                    // The replacement collection gets the same fixup handler as a lazily created
                    // one. A null value leaves _sKUs null until the getter recreates it.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("SKUs", e, x => ((InventarioSKU)x).Inventario = this);
                    OnNavigationPropertyChanged("SKUs");
                }
            }
        }

        /// <summary>
        /// Copies value.IDDepositoUbicacion into the foreign key, then starts tracking the related
        /// entity under the same condition as the other references.
        /// </summary>
        [DataMember]
        public DepositoUbicacion DepositoUbicacion
        {
            get { return _depositoUbicacion; }
            set
            {
                if (!ReferenceEquals(_depositoUbicacion, value))
                {
                    ChangeTracker.RecordOriginalValue("DepositoUbicacion", _depositoUbicacion);
                    _depositoUbicacion = value;
                    if (value != null)
                    {
                        IDDepositoUbicacion = value.IDDepositoUbicacion;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("DepositoUbicacion");
                }
            }
        }
        #endregion

        // Un inventario que no es total ("TOTAL" en Dato6) es parcial.
        public static bool EsInventarioParcial(string dato6) { return dato6 != "TOTAL"; }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. "TOTAL" gives false, while null, an empty
        /// string or "total" give true.
        /// </summary>
        public bool EsParcial { get { return EsInventarioParcial(Dato6); } }

        #region ChangeTracking
        /// <summary>
        /// Unchanged or Modified becomes Modified. Added and Deleted are kept, so a new entity
        /// stays an insert and a deleted one stays a delete. Listeners are notified after the state
        /// update.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Changes no state. Reference setters get their Modified transition from the foreign-key
        /// property they write.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The getter creates a tracker on first access and hooks HandleObjectStateChanging. The
        /// setter moves that hook from the old tracker to the new one, so a tracker assigned here
        /// still triggers the clearing on Deleted. Assigning null unhooks it, and the next read
        /// creates a fresh tracker.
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
        /// Only a transition to Deleted triggers clearing. Other state changes pass through.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True between the two serialization callbacks. FixupCollection reads it to skip recording
        /// while the serializer fills SKUs.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Clears the flag before enabling tracking. From then on, later edits are recorded and
        /// IDInventario is locked unless the state is Added.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment to null goes through its setter, so the old references are recorded as
        /// original values. The foreign-key IDs are untouched, because the setters copy only from
        /// non-null values. SKUs.Clear() raises CollectionChanged and ends up in FixupCollection.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Deposito = null;
            UnidadGestion = null;
            UsuarioResponsable = null;
            SKUs.Clear();
        }

        /// <summary>
        /// Passes the change and the inverse setter to RecordCollectionChanges only when not
        /// deserializing. While deserializing, neither the recording nor the inverse assignment
        /// happens here.
        /// </summary>
        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        /// <summary>
        /// A positive ID is cast to int, so ID 42 hashes to 42. An ID of 0 or less falls back to
        /// the object's identity hash. The hash therefore changes when ID goes from 0 to a positive
        /// value.
        /// </summary>
        public override int GetHashCode()
        {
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
            // Declares no unique constraints, and each call returns a new empty list.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Does nothing here. Validation rules must come from an override.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
