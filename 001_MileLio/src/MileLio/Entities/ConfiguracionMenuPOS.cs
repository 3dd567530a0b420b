/*
 * Self-tracking entity that ties one POS, one TipoDocumento and one Moneda to an ordering value
 * and audit fields, and keeps those links in step with the parent objects and a change tracker.
 * Scalar setters pass the old value to the tracker, raise a property-changed event and mark the
 * entity Modified unless it is Added or Deleted. Each reference setter runs a fixup that moves
 * this entity between the parents' collections, copies the parent's ID into the matching foreign
 * key and logs the prior reference. A foreign-key setter whose new value no longer matches drops
 * the reference. During data-contract deserialization these fixups and drops are suspended, and
 * tracking is switched on when deserialization ends.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes the serializer write each shared object once and refer back to it, which
    /// the two-way links between this entity and its parents' collections rely on to serialize
    /// without repeating or looping.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(POS))]
    [KnownType(typeof(TipoDocumento))]
    public class ConfiguracionMenuPOS : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Mirrors the key field and is kept out of the contract, so the key is serialized only
        /// once, through IDConfiguracionMenuPOS.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDConfiguracionMenuPOS; } }
    
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDConfiguracionMenuPOS"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDConfiguracionMenuPOS"; } }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        [DataMember]
        public long IDConfiguracionMenuPOS
        {
            get { return _iDConfiguracionMenuPOS; }
            set
            {
                if (_iDConfiguracionMenuPOS != value)
                {
                    // The key may change only while tracking is off or the entity is Added. In any
                    // other tracked state the setter throws before writing, so the field and the
                    // event stay untouched. Assigning the current value returns earlier and never
                    // reaches this check.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDConfiguracionMenuPOS' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDConfiguracionMenuPOS = value;
                    OnPropertyChanged("IDConfiguracionMenuPOS");
                }
            }
        }
        private long _iDConfiguracionMenuPOS;
    
        [DataMember]
        public long IDPOS
        {
            get { return _iDPOS; }
            set
            {
                if (_iDPOS != value)
                {
                    // The old key is handed to the tracker before the write. Outside
                    // deserialization, a POS whose IDPOS differs from the new value is dropped
                    // through its setter, which runs its fixup, so reference and key cannot
                    // disagree. For example, POS.IDPOS 5 and a new value of 7 leave POS null and
                    // IDPOS 7.
                    ChangeTracker.RecordOriginalValue("IDPOS", _iDPOS);
                    if (!IsDeserializing)
                    {
                        if (POS != null && POS.IDPOS != value)
                        {
                            POS = null;
                        }
                    }
                    _iDPOS = value;
                    OnPropertyChanged("IDPOS");
                }
            }
        }
        private long _iDPOS;
    
        [DataMember]
        public long IDTipoDocumento
        {
            get { return _iDTipoDocumento; }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    // Same key-and-reference rule as IDPOS, applied against
                    // TipoDocumento.IDTipoDocumento.
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    if (!IsDeserializing)
                    {
                        if (TipoDocumento != null && TipoDocumento.IDTipoDocumento != value)
                        {
                            TipoDocumento = null;
                        }
                    }
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }
        private long _iDTipoDocumento;
    
        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    // Same key-and-reference rule as IDPOS, applied against Moneda.IDMoneda.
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
        private long _iDMoneda;
    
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
        private long _usrCreacion;
    
        [DataMember]
        public System.DateTime FechaCreacion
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
        private System.DateTime _fechaCreacion;
    
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // The nullable comparison is lifted: null to null counts as no change, while null
                // to a value, or a value to null, is recorded and marks the entity Modified.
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
        private Nullable<System.DateTime> _fechaModificacion;
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference. A new array holding the same bytes still
                // records an original value and raises the event, while editing bytes inside the
                // current array does neither.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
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
        private int _orden;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    // With ManualPropertySet on, only the field is replaced: no fixup, no event,
                    // and previousValue is null. Otherwise the fixup receives the old reference so
                    // it can unlink this entity from it.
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
        private Moneda _moneda;
    
        [DataMember]
        public POS POS
        {
            get { return _pOS; }
            set
            {
                if (!ReferenceEquals(_pOS, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _pOS;
                    _pOS = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPOS(previousValue);
                        OnNavigationPropertyChanged("POS");
                    }
                }
            }
        }
        private POS _pOS;
    
        [DataMember]
        public TipoDocumento TipoDocumento
        {
            get { return _tipoDocumento; }
            set
            {
                if (!ReferenceEquals(_tipoDocumento, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _tipoDocumento;
                    _tipoDocumento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTipoDocumento(previousValue);
                        OnNavigationPropertyChanged("TipoDocumento");
                    }
                }
            }
        }
        private TipoDocumento _tipoDocumento;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // An Added entity stays Added and a Deleted one stays Deleted. Every other state
            // becomes Modified on any scalar change, audit fields included.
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
        /// Navigation changes raise the event but leave State alone. The state moves only when the
        /// fixup writes a different foreign-key value through a scalar setter.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit interface event, so handlers attach only through an INotifyPropertyChanged
        /// reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily on first read and hooked up at once, so any setter that touches
                // ChangeTracker gets a wired tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The outgoing tracker is unhooked first, so its later state changes no longer
                // clear this entity's references. A null assignment is allowed, and the next read
                // then creates a fresh tracker.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted clears all three references. Each setter then runs its fixup,
            // which removes this entity from that parent's collection and logs the old reference.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Marks this entity deleted whenever the state event it is attached to reports
            // Deleted.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. While it is set,
        /// foreign-key setters keep their references and all three fixups return at once.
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
            // Once deserialization ends, tracking is on, so a later key change throws unless the
            // entity is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Order is Moneda, POS, then TipoDocumento. Each null assignment goes through the full
            // setter, so fixup and events still run.
            Moneda = null;
            POS = null;
            TipoDocumento = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                // This fixup will occur after all entities are materialized.
                return;
            }
    
            // Unlinks from the old parent, and only when it actually holds this entity.
            if (previousValue != null && previousValue.TiposDocumentosUsuarios.Contains(this))
            {
                previousValue.TiposDocumentosUsuarios.Remove(this);
            }
    
            if (Moneda != null)
            {
                // The Contains check prevents adding this entity twice to the same collection.
                if (!Moneda.TiposDocumentosUsuarios.Contains(this))
                {
                    Moneda.TiposDocumentosUsuarios.Add(this);
                }
                // The IDMoneda setter compares against Moneda.IDMoneda, which now matches, so the
                // copy cannot drop the reference it came from. When Moneda is null, IDMoneda keeps
                // its old value.
                IDMoneda = Moneda.IDMoneda;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If OriginalValues already holds the new reference, the change is a revert and
                // the entry is removed. Otherwise the previous reference is recorded. For example,
                // A to B records A, and B back to A finds A and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && ChangeTracker.OriginalValues["Moneda"] == Moneda)
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
    
                // A new parent that is not yet tracked has tracking started, so its own later
                // edits are tracked too.
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupMoneda, applied to POS.TiposDocumentoUsuarios and IDPOS under the
        /// "POS" original-value key.
        /// </summary>
        private void FixupPOS(POS previousValue)
        {
            if (IsDeserializing)
            {
                // This fixup will occur after all entities are materialized.
                return;
            }
    
            if (previousValue != null && previousValue.TiposDocumentoUsuarios.Contains(this))
            {
                previousValue.TiposDocumentoUsuarios.Remove(this);
            }
    
            if (POS != null)
            {
                if (!POS.TiposDocumentoUsuarios.Contains(this))
                {
                    POS.TiposDocumentoUsuarios.Add(this);
                }
                IDPOS = POS.IDPOS;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("POS")
                    && ChangeTracker.OriginalValues["POS"] == POS)
                {
                    ChangeTracker.OriginalValues.Remove("POS");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("POS", previousValue);
                }
    
                if (POS != null && !POS.ChangeTracker.ChangeTrackingEnabled)
                {
                    POS.StartTracking();
                }
            }
        }

        /// <summary>
        /// Same steps as FixupMoneda, applied to TipoDocumento.TiposDocumentosUsuarios and
        /// IDTipoDocumento under the "TipoDocumento" key.
        /// </summary>
        private void FixupTipoDocumento(TipoDocumento previousValue)
        {
            if (IsDeserializing)
            {
                // This fixup will occur after all entities are materialized.
                return;
            }
    
            if (previousValue != null && previousValue.TiposDocumentosUsuarios.Contains(this))
            {
                previousValue.TiposDocumentosUsuarios.Remove(this);
            }
    
            if (TipoDocumento != null)
            {
                if (!TipoDocumento.TiposDocumentosUsuarios.Contains(this))
                {
                    TipoDocumento.TiposDocumentosUsuarios.Add(this);
                }
                IDTipoDocumento = TipoDocumento.IDTipoDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TipoDocumento")
                    && ChangeTracker.OriginalValues["TipoDocumento"] == TipoDocumento)
                {
                    ChangeTracker.OriginalValues.Remove("TipoDocumento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoDocumento", previousValue);
                }
    
                if (TipoDocumento != null && !TipoDocumento.ChangeTracker.ChangeTrackingEnabled)
                {
                    TipoDocumento.StartTracking();
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // A stored entity hashes by its key, which the default unchecked cast truncates to its
            // low 32 bits: ID 42 gives 42, and ID 4294967297 gives 1. An entity with ID 0 or below
            // falls back to the object hash, so its hash changes once a key is assigned.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        public void Validate()
        {
            // Each link passes with either a nonzero foreign key or a loaded reference. Checks run
            // in the order TipoDocumento, POS, Moneda, and only the first failure is reported:
            // with IDPOS 0, POS null, IDMoneda 0 and Moneda null, the exception names POS.
            if (IDTipoDocumento == 0 && TipoDocumento == null)
                throw new InvalidPropertyValueException(this, nameof(TipoDocumento));

            if (IDPOS == 0 && POS == null)
                throw new InvalidPropertyValueException(this, nameof(POS));

            if (IDMoneda == 0 && Moneda == null)
                throw new InvalidPropertyValueException(this, nameof(Moneda));
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> res = new List<UniqueConstraint>();
            // A single constraint spans the three references together, so the same POS,
            // TipoDocumento and Moneda combination forms one unique key. The first argument is
            // passed as null.
            res.Add(new UniqueConstraint<ConfiguracionMenuPOS>(null, new Expression<Func<ConfiguracionMenuPOS, object>>[] { x => x.TipoDocumento, x => x.POS, x => x.Moneda }));
            return res;
        }


        public override string ToString()
        {
            // Unloaded references print as empty text: with POS and Moneda missing, the result is
            // ": " followed by the TipoDocumento text, then " - ".
            return $"{POS?.ToString()}: {TipoDocumento?.ToString()} - {Moneda?.ToString()}";
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above uses the key.
            return this.IsEntityEqual(o);
        }

    }
}
