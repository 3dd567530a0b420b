/*
 * Holds one value entry of an ArqueoCaja: the MontoReal and MontoTeorico amounts and their ML
 * counterparts, foreign keys with matching navigation references to six related entities, and
 * audit fields. Each primitive setter passes the old value to the shared ObjectChangeTracker and
 * calls OnPropertyChanged, which moves the tracker to Modified unless it is Added or Deleted.
 * Assigning a navigation reference runs its Fixup method, which keeps the related entity's inverse
 * collection and the foreign key in step and records the previous reference. Assigning a foreign
 * key drops a loaded reference whose key no longer matches. While deserializing, IsDeserializing
 * suppresses fixups and key checks; OnDeserializedMethod turns tracking on afterwards.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference=true makes the DataContractSerializer keep object identity, so cycles such as
    /// this entity sitting inside ArqueoCaja.Valores while pointing back to it serialize without
    /// duplication or infinite recursion. The KnownType list covers every type reachable through
    /// the navigation properties.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(TipoMedioPago))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(PlanPagos))]
    [KnownType(typeof(TipoMovimientoCaja))]
    [KnownType(typeof(TipoDocumento))]
    public class ArqueoValorCaja : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Campos

        private long _iDValorCaja;
        private decimal _montoReal;
        private decimal _montoTeorico;
        private long _iDArqueoCaja;
        private long _iDMoneda;
        private long? _iDTipoMedioPago;
        /// <summary>
        /// Holds the TipoValorArqueo enum as its integer value; the TipoValorArqueo wrapper
        /// property near the end converts in both directions.
        /// </summary>
        private int _tTipoValorArqueo;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private long? _usrModificacion;
        private DateTime? _fechaModificacion;
        private double? _dato1;
        private double? _dato2;
        private double? _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// The RowVersion setter compares arrays by reference, so assigning a new array with
        /// identical bytes still counts as a change and is recorded.
        /// </summary>
        private byte[] _rowVersion;
        private string _nombre;
        private long? _iDPlanPagos;
        private long? _iDTipoMovCajaManual;
        private decimal _montoRealML;
        private long? _iDTipoDocVale;
        private decimal _montoTeoricoML;
        private ArqueoCaja _arqueoCaja;
        private TipoMedioPago _tipoMedioPago;
        private Moneda _moneda;
        private PlanPagos _planPagos;
        private TipoMovimientoCaja _tipoMovCajaManual;
        private TipoDocumento _tipoDocVale;
        private ObjectChangeTracker _changeTracker;

        #endregion

        #region Identificador

        /// <summary>
        /// ID is read-only and excluded from serialization; it mirrors IDValorCaja, which is the
        /// serialized key. GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDValorCaja; }
        }

        /// <summary>
        /// Both name properties return the same string, which must stay equal to the key property's
        /// name, IDValorCaja. Code that looks the key up by name depends on this.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDValorCaja"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDValorCaja"; }
        }

        /// <summary>
        /// True because the key is the single column IDValorCaja; there is no composite key.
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

        #endregion

        #region Primitive Properties

        /// <summary>
        /// This is the primary key. It may change only while tracking is off or the entity is still
        /// Added. For example, with tracking on and state Modified, assigning 7 when the value is 5
        /// throws; assigning 5 again does nothing, because equal values skip the whole block.
        /// </summary>
        [DataMember]
        public long IDValorCaja
        {
            get { return _iDValorCaja; }
            set
            {
                if (_iDValorCaja != value)
                {
                    // The check runs before the field is written, so a rejected change leaves the
                    // old key and the tracker untouched.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDValorCaja' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDValorCaja = value;
                    OnPropertyChanged("IDValorCaja");
                }
            }
        }

        [DataMember]
        public decimal MontoReal
        {
            get { return _montoReal; }
            set
            {
                if (_montoReal != value)
                {
                    // The original value is recorded before the field is overwritten, so the
                    // tracker receives the value from before this edit.
                    ChangeTracker.RecordOriginalValue("MontoReal", _montoReal);
                    _montoReal = value;
                    OnPropertyChanged("MontoReal");
                }
            }
        }

        [DataMember]
        public decimal MontoTeorico
        {
            get { return _montoTeorico; }
            set
            {
                if (_montoTeorico != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoTeorico", _montoTeorico);
                    _montoTeorico = value;
                    OnPropertyChanged("MontoTeorico");
                }
            }
        }

        /// <summary>
        /// Foreign key to the parent ArqueoCaja. If the loaded ArqueoCaja has a different key, the
        /// reference is dropped first, so the key and the reference never disagree.
        /// </summary>
        [DataMember]
        public long IDArqueoCaja
        {
            get { return _iDArqueoCaja; }
            set
            {
                if (_iDArqueoCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoCaja", _iDArqueoCaja);
                    // During deserialization the reference may not be populated yet, and dropping
                    // it would also run a fixup. The key is therefore written without any check.
                    if (!IsDeserializing)
                    {
                        if (ArqueoCaja != null && ArqueoCaja.IDArqueoCaja != value)
                        {
                            // Setting the reference to null runs FixupArqueoCaja, which removes
                            // this entity from the old parent's Valores. Because this key is not
                            // nullable, the fixup leaves IDArqueoCaja alone, and the line below
                            // then stores the new value.
                            ArqueoCaja = null;
                        }
                    }
                    _iDArqueoCaja = value;
                    OnPropertyChanged("IDArqueoCaja");
                }
            }
        }

        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }

        /// <summary>
        /// For a nullable key the drop goes deeper. With TipoMedioPago holding key 3 and value 8
        /// assigned, TipoMedioPago = null runs FixupTipoMedioPago, which sets IDTipoMedioPago to
        /// null through this same setter. Control then returns here and the field is set to 8, so
        /// the final key is 8.
        /// </summary>
        [DataMember]
        public long? IDTipoMedioPago
        {
            get { return _iDTipoMedioPago; }
            set
            {
                if (_iDTipoMedioPago != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMedioPago", _iDTipoMedioPago);
                    if (!IsDeserializing)
                    {
                        if (TipoMedioPago != null && TipoMedioPago.IDTipoMedioPago != value)
                        {
                            TipoMedioPago = null;
                        }
                    }
                    _iDTipoMedioPago = value;
                    OnPropertyChanged("IDTipoMedioPago");
                }
            }
        }

        /// <summary>
        /// The setter is internal. Code outside the assembly changes the value through
        /// TipoValorArqueo, which casts and routes through here, so tracking still applies.
        /// </summary>
        [DataMember]
        public int tTipoValorArqueo
        {
            get { return _tTipoValorArqueo; }
            internal set
            {
                if (_tTipoValorArqueo != value)
                {
                    ChangeTracker.RecordOriginalValue("tTipoValorArqueo", _tTipoValorArqueo);
                    _tTipoValorArqueo = value;
                    OnPropertyChanged("tTipoValorArqueo");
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
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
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

        /// <summary>
        /// Follows the same key and reference rule as IDTipoMedioPago. Dropping a mismatched
        /// PlanPagos also removes this entity from that plan's ValoresArqueosCaja collection.
        /// </summary>
        [DataMember]
        public long? IDPlanPagos
        {
            get { return _iDPlanPagos; }
            set
            {
                if (_iDPlanPagos != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPlanPagos", _iDPlanPagos);
                    if (!IsDeserializing)
                    {
                        if (PlanPagos != null && PlanPagos.IDPlanPagos != value)
                        {
                            PlanPagos = null;
                        }
                    }
                    _iDPlanPagos = value;
                    OnPropertyChanged("IDPlanPagos");
                }
            }
        }

        /// <summary>
        /// The key is compared against IDTipoMovimientoCaja on TipoMovimientoCaja, since the
        /// property names differ between the two types.
        /// </summary>
        [DataMember]
        public long? IDTipoMovCajaManual
        {
            get { return _iDTipoMovCajaManual; }
            set
            {
                if (_iDTipoMovCajaManual != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoMovCajaManual", _iDTipoMovCajaManual);
                    if (!IsDeserializing)
                    {
                        if (TipoMovCajaManual != null && TipoMovCajaManual.IDTipoMovimientoCaja != value)
                        {
                            TipoMovCajaManual = null;
                        }
                    }
                    _iDTipoMovCajaManual = value;
                    OnPropertyChanged("IDTipoMovCajaManual");
                }
            }
        }

        [DataMember]
        public decimal MontoRealML
        {
            get { return _montoRealML; }
            set
            {
                if (_montoRealML != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoRealML", _montoRealML);
                    _montoRealML = value;
                    OnPropertyChanged("MontoRealML");
                }
            }
        }

        /// <summary>
        /// The key is compared against IDTipoDocumento on the referenced TipoDocumento.
        /// </summary>
        [DataMember]
        public long? IDTipoDocVale
        {
            get { return _iDTipoDocVale; }
            set
            {
                if (_iDTipoDocVale != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocVale", _iDTipoDocVale);
                    if (!IsDeserializing)
                    {
                        if (TipoDocVale != null && TipoDocVale.IDTipoDocumento != value)
                        {
                            TipoDocVale = null;
                        }
                    }
                    _iDTipoDocVale = value;
                    OnPropertyChanged("IDTipoDocVale");
                }
            }
        }

        [DataMember]
        public decimal MontoTeoricoML
        {
            get { return _montoTeoricoML; }
            set
            {
                if (_montoTeoricoML != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoTeoricoML", _montoTeoricoML);
                    _montoTeoricoML = value;
                    OnPropertyChanged("MontoTeoricoML");
                }
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// When ChangeTracker.ManualPropertySet is true, only the field is stored: no fixup runs,
        /// no notification is raised, and the previous value is not kept. Otherwise FixupArqueoCaja
        /// syncs the collections and the key before listeners hear of the change.
        /// </summary>
        [DataMember]
        public ArqueoCaja ArqueoCaja
        {
            get { return _arqueoCaja; }
            set
            {
                // Comparison is by reference, not by Equals. Assigning a distinct instance that
                // represents the same row still triggers a full fixup.
                if (!ReferenceEquals(_arqueoCaja, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _arqueoCaja;
                    _arqueoCaja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArqueoCaja(previousValue);
                        OnNavigationPropertyChanged("ArqueoCaja");
                    }
                }
            }
        }

        /// <summary>
        /// TipoMedioPago has no inverse collection in the fixup. Setting it only syncs
        /// IDTipoMedioPago and the tracker.
        /// </summary>
        [DataMember]
        public TipoMedioPago TipoMedioPago
        {
            get { return _tipoMedioPago; }
            set
            {
                if (!ReferenceEquals(_tipoMedioPago, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMedioPago;
                    _tipoMedioPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMedioPago(previousValue);
                        OnNavigationPropertyChanged("TipoMedioPago");
                    }
                }
            }
        }

        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _moneda;
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }

        [DataMember]
        public PlanPagos PlanPagos
        {
            get { return _planPagos; }
            set
            {
                if (!ReferenceEquals(_planPagos, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _planPagos;
                    _planPagos = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPlanPagos(previousValue);
                        OnNavigationPropertyChanged("PlanPagos");
                    }
                }
            }
        }

        [DataMember]
        public TipoMovimientoCaja TipoMovCajaManual
        {
            get { return _tipoMovCajaManual; }
            set
            {
                if (!ReferenceEquals(_tipoMovCajaManual, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoMovCajaManual;
                    _tipoMovCajaManual = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoMovCajaManual(previousValue);
                        OnNavigationPropertyChanged("TipoMovCajaManual");
                    }
                }
            }
        }

        [DataMember]
        public TipoDocumento TipoDocVale
        {
            get { return _tipoDocVale; }
            set
            {
                if (!ReferenceEquals(_tipoDocVale, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocVale;
                    _tipoDocVale = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocVale(previousValue);
                        OnNavigationPropertyChanged("TipoDocVale");
                    }
                }
            }
        }

        #endregion

        #region ChangeTracking

        /// <summary>
        /// State rules: Unchanged or Modified become Modified, while Added and Deleted stay as they
        /// are, so a new entity is not demoted to an update. Listeners are notified after the state
        /// change.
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
        /// Navigation changes only notify listeners. The state change for the matching foreign key
        /// comes from that key's own setter, reached through the fixup.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The event is exposed only through the INotifyPropertyChanged interface and is stored in
        /// the private _propertyChanged field, which the notify methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The getter creates a tracker on first access, so ChangeTracker is never null when read.
        /// The setter moves the ObjectStateChanging subscription from the old tracker to the new
        /// one, so only the current tracker can trigger cleanup. Assigning null leaves no
        /// subscription until the next read creates a fresh tracker.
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
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        /// <summary>
        /// When this entity is marked Deleted, every reference is cleared. Each setter's fixup then
        /// removes the entity from the related collections before the state changes.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Has the ObjectStateChanging handler signature. When the entity raising the event moves
        /// to Deleted, this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks. It stays true for the whole time the
        /// serializer is assigning members.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Deserialized entities come back with tracking on, so edits made after loading are
        /// recorded.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each assignment goes through its setter, so the fixups run and inverse collections are
        /// updated. Keys for ArqueoCaja and Moneda keep their values, because those fixups never
        /// clear a non-nullable key.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ArqueoCaja = null;
            TipoMedioPago = null;
            Moneda = null;
            PlanPagos = null;
            TipoMovCajaManual = null;
            TipoDocVale = null;
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Keeps both ends of the link consistent: it removes this entity from the previous
        /// parent's Valores, adds it to the new parent's Valores if it is missing, and copies the
        /// parent key. The Contains checks keep repeated calls from adding duplicates.
        /// </summary>
        private void FixupArqueoCaja(ArqueoCaja previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Valores.Contains(this))
            {
                previousValue.Valores.Remove(this);
            }

            if (ArqueoCaja != null)
            {
                if (!ArqueoCaja.Valores.Contains(this))
                {
                    ArqueoCaja.Valores.Add(this);
                }
                // Copying the key goes through IDArqueoCaja's setter. The keys already match, so
                // the mismatch check there does not drop the reference just assigned.
                IDArqueoCaja = ArqueoCaja.IDArqueoCaja;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original equals the current reference, the edit has been undone
                // and the entry is removed. Otherwise the previous reference is recorded as the
                // original. For example, switching from A to B records A, and switching back to A
                // removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("ArqueoCaja")
                    && ChangeTracker.OriginalValues["ArqueoCaja"] == ArqueoCaja)
                {
                    ChangeTracker.OriginalValues.Remove("ArqueoCaja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ArqueoCaja", previousValue);
                }
                // A newly attached related entity that is not being tracked has tracking started,
                // so later edits on it are recorded as well.
                if (ArqueoCaja != null && !ArqueoCaja.ChangeTracker.ChangeTrackingEnabled)
                {
                    ArqueoCaja.StartTracking();
                }
            }
        }

        /// <summary>
        /// skipKeys lets a caller clear the reference while keeping IDTipoMedioPago. Callers in
        /// this class use the default false, so clearing the reference also nulls the key.
        /// </summary>
        private void FixupTipoMedioPago(TipoMedioPago previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (TipoMedioPago != null)
            {
                IDTipoMedioPago = TipoMedioPago.IDTipoMedioPago;
            }
            else if (!skipKeys)
            {
                IDTipoMedioPago = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMedioPago")
                    && ChangeTracker.OriginalValues["TipoMedioPago"] == TipoMedioPago)
                {
                    ChangeTracker.OriginalValues.Remove("TipoMedioPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMedioPago", previousValue);
                }
                if (TipoMedioPago != null && !TipoMedioPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMedioPago.StartTracking();
                }
            }
        }

        /// <summary>
        /// Follows the same steps as FixupArqueoCaja, using Moneda.ArqueosValoresCaja as the
        /// inverse collection. Clearing Moneda leaves IDMoneda unchanged, so Validate can still
        /// pass on the key alone.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ArqueosValoresCaja.Contains(this))
            {
                previousValue.ArqueosValoresCaja.Remove(this);
            }

            if (Moneda != null)
            {
                if (!Moneda.ArqueosValoresCaja.Contains(this))
                {
                    Moneda.ArqueosValoresCaja.Add(this);
                }
                IDMoneda = Moneda.IDMoneda;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ChangeTracker.OriginalValues["Moneda"] == Moneda)
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }

        /// <summary>
        /// Combines collection sync on PlanPagos.ValoresArqueosCaja with the nullable-key handling
        /// of FixupTipoMedioPago. Without skipKeys, clearing the plan also sets IDPlanPagos to
        /// null.
        /// </summary>
        private void FixupPlanPagos(PlanPagos previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ValoresArqueosCaja.Contains(this))
            {
                previousValue.ValoresArqueosCaja.Remove(this);
            }

            if (PlanPagos != null)
            {
                if (!PlanPagos.ValoresArqueosCaja.Contains(this))
                {
                    PlanPagos.ValoresArqueosCaja.Add(this);
                }
                IDPlanPagos = PlanPagos.IDPlanPagos;
            }
            else if (!skipKeys)
            {
                IDPlanPagos = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("PlanPagos")
                    && ChangeTracker.OriginalValues["PlanPagos"] == PlanPagos)
                {
                    ChangeTracker.OriginalValues.Remove("PlanPagos");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("PlanPagos", previousValue);
                }
                if (PlanPagos != null && !PlanPagos.ChangeTracker.ChangeTrackingEnabled)
                {
                    PlanPagos.StartTracking();
                }
            }
        }

        /// <summary>
        /// Uses TipoMovimientoCaja.ValoresArqueosCaja as the inverse collection and copies
        /// IDTipoMovimientoCaja into IDTipoMovCajaManual.
        /// </summary>
        private void FixupTipoMovCajaManual(TipoMovimientoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ValoresArqueosCaja.Contains(this))
            {
                previousValue.ValoresArqueosCaja.Remove(this);
            }

            if (TipoMovCajaManual != null)
            {
                if (!TipoMovCajaManual.ValoresArqueosCaja.Contains(this))
                {
                    TipoMovCajaManual.ValoresArqueosCaja.Add(this);
                }
                IDTipoMovCajaManual = TipoMovCajaManual.IDTipoMovimientoCaja;
            }
            else if (!skipKeys)
            {
                IDTipoMovCajaManual = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoMovCajaManual")
                    && ChangeTracker.OriginalValues["TipoMovCajaManual"] == TipoMovCajaManual)
                {
                    ChangeTracker.OriginalValues.Remove("TipoMovCajaManual");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoMovCajaManual", previousValue);
                }
                if (TipoMovCajaManual != null && !TipoMovCajaManual.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoMovCajaManual.StartTracking();
                }
            }
        }

        /// <summary>
        /// Uses TipoDocumento.Arqueo_Valor_Caja as the inverse collection and copies
        /// IDTipoDocumento into IDTipoDocVale.
        /// </summary>
        private void FixupTipoDocVale(TipoDocumento previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Arqueo_Valor_Caja.Contains(this))
            {
                previousValue.Arqueo_Valor_Caja.Remove(this);
            }

            if (TipoDocVale != null)
            {
                if (!TipoDocVale.Arqueo_Valor_Caja.Contains(this))
                {
                    TipoDocVale.Arqueo_Valor_Caja.Add(this);
                }
                IDTipoDocVale = TipoDocVale.IDTipoDocumento;
            }
            else if (!skipKeys)
            {
                IDTipoDocVale = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocVale")
                    && ChangeTracker.OriginalValues["TipoDocVale"] == TipoDocVale)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocVale");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocVale", previousValue);
                }
                if (TipoDocVale != null && !TipoDocVale.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocVale.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// A positive ID is used directly, so ID 42 hashes to 42. Unsaved entities with ID 0 or
        /// less fall back to the per-instance default hash. The long is cast to int.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        #region Propiedades

        /// <summary>
        /// The cast is a plain integer conversion in both directions, so a stored number with no
        /// named enum member still reads back as that number.
        /// </summary>
        public TipoValorArqueo TipoValorArqueo 
        {
            get { return (TipoValorArqueo)tTipoValorArqueo; }
            set { tTipoValorArqueo = (int)value; }
        }

        #endregion
        #region Validacion

        /// <summary>
        /// A currency must be given either by key or by reference. For example, IDMoneda 0 with
        /// Moneda null throws, while IDMoneda 0 with Moneda set passes, because the fixup will
        /// supply the key.
        /// </summary>
        public void Validate()
        {
            if (IDMoneda == 0 && Moneda == null)
                throw new InvalidPropertyValueException(this, "Moneda");
        }

        #endregion

        #region Unique key Properties;

        /// <summary>
        /// Returns null rather than a list, so callers must check for null before iterating.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Equality is delegated to STEntityExtensions.IsEntityEqual, alongside the ID-based
        /// GetHashCode override above.
        /// </summary>
        public override bool Equals(object o)
        {
            return STEntityExtensions.IsEntityEqual(this, o);
        }

        #region Reportable

        /// <summary>
        /// Computed on each read and not serialized, since it has no DataMember attribute. For
        /// example, MontoReal 150.00 and MontoTeorico 120.00 give 30.00; the result is negative
        /// when the real amount is lower.
        /// </summary>
        public decimal Diferencia
        {
            get { return MontoReal - MontoTeorico; }
        }

        /// <summary>
        /// Same calculation on the ML amounts. For example, MontoRealML 80 and MontoTeoricoML 95
        /// give -15.
        /// </summary>
        public decimal DiferenciaML
        {
            get { return MontoRealML - MontoTeoricoML; }
        }

        #endregion
    }
}
