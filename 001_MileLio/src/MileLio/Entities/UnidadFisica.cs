/*
 * Holds one physical unit record as a self-tracking entity with four single-valued links and four
 * collections. Scalar setters ignore equal values, record the previous value, store the new one,
 * and mark the entity Modified unless it is Added or Deleted; the key IDUnidadFisica is locked
 * once tracking is on and the entity is not Added. Each single-valued setter copies the related
 * entity's key into the matching foreign key and starts tracking on the related entity when
 * needed. Only Proveedor clears its key on null, because it is the only nullable one. Three
 * collections point their items back through a single reference, while FacturasLineas is
 * many-to-many and adds this unit to each line's UnidadesFisicas. A move to Deleted clears three
 * of the links and all four collections; deserialization mutes collection recording and then
 * enables tracking.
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
    /// Entidad self-tracking de UnidadFisicaSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class UnidadFisica : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key backing field for ID and IDUnidadFisica.
        /// </summary>
        long _iDUnidadFisica;
        /// <summary>
        /// An int, unlike the other numeric fields here, so its setter compares exact integers.
        /// </summary>
        int _numeroSerie;
        string _rFID;
        /// <summary>
        /// StockRestante and StockInicial are separate doubles that change only through their own
        /// setters; no code here ties one to the other.
        /// </summary>
        double _stockRestante;
        double _stockInicial;
        /// <summary>
        /// These three foreign keys are non-nullable, so they always hold some number; setting
        /// their navigation to null leaves the number as it was.
        /// </summary>
        long _iDSKUEmpresa;
        /// <summary>
        /// The only nullable foreign key, set to null when Proveedor is set to null.
        /// </summary>
        long? _iDProveedor;
        long _iDDepositoUbicacion;
        long _iDLote;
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
        /// These three references are kept in step with IDLote, IDProveedor and IDSKUEmpresa by
        /// their setters, but writing a foreign key directly leaves the reference unchanged.
        /// </summary>
        Lote _lote;
        Proveedor _proveedor;
        SKUEmpresa _sKUEmpresa;
        /// <summary>
        /// The four collection fields are null until first read and then created by their getters.
        /// </summary>
        TrackableCollection<AsuntoCliente> _asuntosCliente;
        TrackableCollection<FacturaLinea> _facturasLineas;
        TrackableCollection<PrestamoMercaderia> _prestamo_Mercaderia;
        TrackableCollection<RemitoLineaUF> _remitosLineas;
        /// <summary>
        /// Linked to IDDepositoUbicacion through the DepositoUbicacion setter.
        /// ClearNavigationProperties does not reset it.
        /// </summary>
        DepositoUbicacion _depositoUbicacion;

        /// <summary>
        /// The key without a setter, used by GetHashCode and wherever ISTEntity needs an ID.
        /// </summary>
        public long ID { get { return _iDUnidadFisica; } }
        /// <summary>
        /// These strings must equal the key property's name, because nothing checks them at compile
        /// time.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDUnidadFisica"; } }
        public string IDPropertyName { get { return "IDUnidadFisica"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDUnidadFisica
        {
            get { return _iDUnidadFisica; }
            set
            {
                // Setting the key to its current value returns at once.
                if (_iDUnidadFisica != value)
                {
                    // A tracked, non-Added unit throws on any new key. For example, a loaded unit
                    // with key 100 set to 101 throws, while an Added one takes 101. The key's
                    // original value is never recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDUnidadFisica' is part of the object's key and cannot be changed.");
                    _iDUnidadFisica = value;
                    OnPropertyChanged("IDUnidadFisica");
                }
            }
        }

        [DataMember]
        public int NumeroSerie
        {
            get { return _numeroSerie; }
            set
            {
                if (_numeroSerie != value)
                {
                    // Previous value first, then the new value, then the notification. Handlers
                    // therefore see the new number, and the tracker keeps the old one.
                    ChangeTracker.RecordOriginalValue("NumeroSerie", _numeroSerie);
                    _numeroSerie = value;
                    OnPropertyChanged("NumeroSerie");
                }
            }
        }

        [DataMember]
        public string RFID
        {
            get { return _rFID; }
            set
            {
                if (_rFID != value)
                {
                    // String comparison is by contents, so the same text from a different instance
                    // changes nothing.
                    ChangeTracker.RecordOriginalValue("RFID", _rFID);
                    _rFID = value;
                    OnPropertyChanged("RFID");
                }
            }
        }

        [DataMember]
        public double StockRestante
        {
            get { return _stockRestante; }
            set
            {
                if (_stockRestante != value)
                {
                    // A double compared with !=. NaN always passes this check, so writing NaN
                    // repeatedly records and notifies every time.
                    ChangeTracker.RecordOriginalValue("StockRestante", _stockRestante);
                    _stockRestante = value;
                    OnPropertyChanged("StockRestante");
                }
            }
        }

        [DataMember]
        public double StockInicial
        {
            get { return _stockInicial; }
            set
            {
                if (_stockInicial != value)
                {
                    ChangeTracker.RecordOriginalValue("StockInicial", _stockInicial);
                    _stockInicial = value;
                    OnPropertyChanged("StockInicial");
                }
            }
        }

        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    // Changing only the number leaves _sKUEmpresa pointing at the old SKUEmpresa,
                    // so the key and the reference can disagree until SKUEmpresa is assigned.
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }

        [DataMember]
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    // Lifted comparison: switching between null and a value counts as a change,
                    // while null to null does not.
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }

        [DataMember]
        public long IDDepositoUbicacion
        {
            get { return _iDDepositoUbicacion; }
            set
            {
                if (_iDDepositoUbicacion != value)
                {
                    // Like IDSKUEmpresa, writing this number does not update the DepositoUbicacion
                    // reference.
                    ChangeTracker.RecordOriginalValue("IDDepositoUbicacion", _iDDepositoUbicacion);
                    _iDDepositoUbicacion = value;
                    OnPropertyChanged("IDDepositoUbicacion");
                }
            }
        }

        [DataMember]
        public long IDLote
        {
            get { return _iDLote; }
            set
            {
                if (_iDLote != value)
                {
                    // This is what the Lote setter calls; an equal ID leaves the state untouched.
                    ChangeTracker.RecordOriginalValue("IDLote", _iDLote);
                    _iDLote = value;
                    OnPropertyChanged("IDLote");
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
                // Arrays are compared by reference. A new array with the same bytes counts as a
                // change, while edits inside the stored array are missed.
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
        #endregion

        #region Navigation Properties
        [DataMember]
        public Lote Lote
        {
            get { return _lote; }
            set
            {
                // Reference comparison: another Lote instance with the same ID is still treated as
                // new and copied in.
                if (!ReferenceEquals(_lote, value))
                {
                    ChangeTracker.RecordOriginalValue("Lote", _lote);
                    _lote = value;
                    // The key is copied only when a Lote is given. Setting null leaves IDLote at
                    // its old value, for example 8, because the column cannot hold null. The state
                    // changes to Modified only if the copied ID differs.
                    if (value != null)
                        IDLote = value.ID;
                    // If this unit is tracking and the assigned Lote is not, tracking is started
                    // on the Lote so its edits are recorded as well.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Lote");
                }
            }
        }

        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", _proveedor);
                    _proveedor = value;
                    // Unlike Lote, null is copied through. For example, Proveedor = null turns
                    // IDProveedor from 4 into null, and a Proveedor with ID 9 makes it 9. The
                    // state change comes from the IDProveedor setter, not from the navigation
                    // event.
                    IDProveedor = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Proveedor");
                }
            }
        }

        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", _sKUEmpresa);
                    _sKUEmpresa = value;
                    // Same rule as Lote: only a non-null SKUEmpresa updates IDSKUEmpresa.
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    // Starts tracking on the assigned SKUEmpresa when this unit is tracking and it
                    // is not.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }

        [DataMember]
        public TrackableCollection<AsuntoCliente> AsuntosCliente
        {
            get
            {
                // The getter never returns null. Its handler sets each added AsuntoCliente's
                // UnidadFisica to this unit.
                if (_asuntosCliente == null)
                {
                    _asuntosCliente = new TrackableCollection<AsuntoCliente>();
                    _asuntosCliente.CollectionChanged += (s, e) => FixupCollection("AsuntosCliente", e, x => ((AsuntoCliente)x).UnidadFisica = this);
                }
                return _asuntosCliente;
            }
            set
            {
                if (!ReferenceEquals(_asuntosCliente, value))
                {
                    // Swapping the collection object is allowed only while tracking is off or
                    // ManualPropertySet is true.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _asuntosCliente = value;
                    // The new collection is given the same handler, so additions made after the
                    // swap are still fixed up.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("AsuntosCliente", e, x => ((AsuntoCliente)x).UnidadFisica = this);
                    OnNavigationPropertyChanged("AsuntosCliente");
                }
            }
        }

        [DataMember]
        public TrackableCollection<FacturaLinea> FacturasLineas
        {
            get
            {
                if (_facturasLineas == null)
                {
                    _facturasLineas = new TrackableCollection<FacturaLinea>();
                    // Many-to-many link: instead of a single back reference, this unit is added to
                    // the line's UnidadesFisicas. The Contains check stops a line from listing the
                    // same unit twice if the fixup runs more than once for it.
                    _facturasLineas.CollectionChanged += (s, e) => FixupCollection("FacturasLineas", e, x => { if (!((FacturaLinea)x).UnidadesFisicas.Contains(this)) ((FacturaLinea)x).UnidadesFisicas.Add(this); });
                }
                return _facturasLineas;
            }
            set
            {
                if (!ReferenceEquals(_facturasLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _facturasLineas = value;
                    // Repeats the same guarded add for a replacement collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("FacturasLineas", e, x => { if (!((FacturaLinea)x).UnidadesFisicas.Contains(this)) ((FacturaLinea)x).UnidadesFisicas.Add(this); });
                    OnNavigationPropertyChanged("FacturasLineas");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PrestamoMercaderia> Prestamo_Mercaderia
        {
            get
            {
                if (_prestamo_Mercaderia == null)
                {
                    _prestamo_Mercaderia = new TrackableCollection<PrestamoMercaderia>();
                    // Each PrestamoMercaderia added here gets UnidadFisica set to this unit.
                    _prestamo_Mercaderia.CollectionChanged += (s, e) => FixupCollection("Prestamo_Mercaderia", e, x => ((PrestamoMercaderia)x).UnidadFisica = this);
                }
                return _prestamo_Mercaderia;
            }
            set
            {
                if (!ReferenceEquals(_prestamo_Mercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _prestamo_Mercaderia = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("Prestamo_Mercaderia", e, x => ((PrestamoMercaderia)x).UnidadFisica = this);
                    OnNavigationPropertyChanged("Prestamo_Mercaderia");
                }
            }
        }

        [DataMember]
        public TrackableCollection<RemitoLineaUF> RemitosLineas
        {
            get
            {
                if (_remitosLineas == null)
                {
                    _remitosLineas = new TrackableCollection<RemitoLineaUF>();
                    // Each RemitoLineaUF added here gets UnidadFisica set to this unit.
                    _remitosLineas.CollectionChanged += (s, e) => FixupCollection("RemitosLineas", e, x => ((RemitoLineaUF)x).UnidadFisica = this);
                }
                return _remitosLineas;
            }
            set
            {
                if (!ReferenceEquals(_remitosLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _remitosLineas = value;
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("RemitosLineas", e, x => ((RemitoLineaUF)x).UnidadFisica = this);
                    OnNavigationPropertyChanged("RemitosLineas");
                }
            }
        }

        [DataMember]
        public DepositoUbicacion DepositoUbicacion
        {
            get { return _depositoUbicacion; }
            set
            {
                // Reference comparison decides whether anything happens.
                if (!ReferenceEquals(_depositoUbicacion, value))
                {
                    ChangeTracker.RecordOriginalValue("DepositoUbicacion", _depositoUbicacion);
                    _depositoUbicacion = value;
                    if (value != null)
                    {
                        // This setter reads value.IDDepositoUbicacion, not value.ID like the other
                        // setters. A null value leaves IDDepositoUbicacion as it was.
                        IDDepositoUbicacion = value.IDDepositoUbicacion;
                    }
                    // Brings an untracked DepositoUbicacion under tracking when this unit is
                    // tracking.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("DepositoUbicacion");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted survive edits, and every other state becomes Modified. For
            // example, a loaded unit whose StockRestante moves from 10 to 7 becomes Modified,
            // while an Added one stays Added.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Raises PropertyChanged without touching state; only the foreign-key setters called
            // by the navigation setters change it.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // The explicit interface event shares the private delegate used by both raise methods.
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
                // The tracker is created lazily and subscribed immediately, so deletion always
                // reaches HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The subscription is moved to the new tracker, so a replaced tracker can no
                // longer trigger clearing. A deserialized tracker is also attached through this
                // setter.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When the new state is Deleted, the links are dropped before the state actually
            // changes.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True from OnDeserializingMethod until OnDeserializedMethod.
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
            // Tracking starts only once the whole object has been read, so edits after loading are
            // recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Clearing Lote and SKUEmpresa leaves IDLote and IDSKUEmpresa unchanged, while
            // clearing Proveedor nulls IDProveedor. DepositoUbicacion is left as it is.
            Lote = null;
            Proveedor = null;
            SKUEmpresa = null;
            // Each Clear fires the collection's change event and so runs FixupCollection for that
            // collection.
            AsuntosCliente.Clear();
            FacturasLineas.Clear();
            Prestamo_Mercaderia.Clear();
            RemitosLineas.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // During deserialization, changes are not recorded and inverse links are not set, so a
            // loaded graph produces no collection change entries.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive ID is cast to int. For example, 7 gives 7, and in an unchecked context
            // 4294967303 also gives 7. Otherwise the object hash is used, so an unsaved unit's
            // hash changes when it receives a key.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // IsEntityEqual decides equality; keep it consistent with GetHashCode.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list each time: no unique keys besides the primary key unless a derived
            // class overrides this.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// An empty virtual hook, so calling it here never throws.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
