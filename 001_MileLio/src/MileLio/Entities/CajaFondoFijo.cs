/*
 * Holds one Monto amount linked to a Caja and a Moneda, together with audit fields, spare Dato
 * fields, a row version and a Borrado flag, all serialized through data contracts. Each scalar
 * setter records the old value in the ObjectChangeTracker before it assigns, then calls
 * OnPropertyChanged, which moves the entity to Modified and raises PropertyChanged. The Caja and
 * Moneda setters run FixupCaja or FixupMoneda. These keep the other side's FondosFijos collection
 * and the matching foreign key field in step, and record the previous reference as an original
 * value. During deserialization, IsDeserializing makes the setters and fixups skip relationship
 * work until OnDeserializedMethod turns tracking on.
 */
using MileLio.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Utils;


namespace MileLio.Entities
{
    /// <summary>
    /// There are no comments for CajaFondoFijo in the schema.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Caja))]
    [KnownType(typeof(Moneda))]
    public class CajaFondoFijo: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias for the key, so generic code can read it without knowing the property
        /// name. It is not serialized, because IDCajaFondoFijo already carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCajaFondoFijo; }
        }
    
        /// <summary>
        /// Key property name available on the type itself, for callers that have no instance. It
        /// returns the same string as IDPropertyName and as the key property's own name.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDCajaFondoFijo"; }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDCajaFondoFijo"; }
        }
    
        /// <summary>
        /// True because the key is a single column; the instance property below returns the same
        /// value.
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
    
        private long _iDCajaFondoFijo;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public long IDCajaFondoFijo
        {
            get { return _iDCajaFondoFijo; }
            set
            {
                // Assigning the current value returns early, so re-setting the same key never
                // throws.
                if (_iDCajaFondoFijo != value)
                {
                    // Once tracking is on, the key can change only while the entity is Added. For
                    // example, an entity that is Unchanged after loading throws here, while an
                    // entity still in the Added state can take a new key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCajaFondoFijo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike every other scalar setter here, no original value is recorded for the
                    // key.
                    _iDCajaFondoFijo = value;
                    OnPropertyChanged("IDCajaFondoFijo");
                }
            }
        }
        private decimal _monto;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    // The previous amount is recorded before the assignment, so the tracker keeps
                    // the value as it was when loaded, and OnPropertyChanged then flags the entity
                    // Modified.
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }
        private long _iDCaja;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public long IDCaja
        {
            get { return _iDCaja; }
            set
            {
                if (_iDCaja != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCaja", _iDCaja);
                    // While deserializing, the Caja reference is left alone, so a reference read
                    // before this ID is not dropped.
                    if (!IsDeserializing)
                    {
                        // A loaded Caja whose key disagrees with the new ID is detached, so the
                        // reference and the foreign key never point to different rows. For
                        // example, if Caja has IDCaja 3 and the new value is 7, Caja becomes null;
                        // its setter runs FixupCaja, which removes this entity from the old Caja's
                        // FondosFijos, and then the field is set to 7.
                        if (Caja != null && Caja.IDCaja != value)
                        {
                            Caja = null;
                        }
                    }
                    _iDCaja = value;
                    OnPropertyChanged("IDCaja");
                }
            }
        }
        private long _iDMoneda;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
                        // Same rule as for Caja: a Moneda whose IDMoneda differs from the new
                        // value is set to null, which also removes this entity from that Moneda's
                        // FondosFijos.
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
        private long _usrCreacion;
        /// <summary>
        /// No comments given in schema.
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
        private System.DateTime _fechaCreacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private Nullable<long> _usrModificacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            set
            {
                // Nullable comparison: null against a value counts as a change, and null against
                // null does not.
                if (_usrModificacion != value)
                {
                    ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
                    OnPropertyChanged("UsrModificacion");
                }
            }
        }
        private Nullable<System.DateTime> _fechaModificacion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private Nullable<double> _dato1;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato1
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
        private Nullable<double> _dato2;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato2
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
        private Nullable<double> _dato3;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public Nullable<double> Dato3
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
        private string _dato4;
        /// <summary>
        /// No comments given in schema.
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
        private string _dato5;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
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
        private string _dato6;
        /// <summary>
        /// No comments given in schema.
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
        private byte[] _rowVersion;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // The inequality compares array references, not bytes, so assigning a new array
                // with the same contents still records an original value and marks the entity
                // Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private bool _borrado;
        /// <summary>
        /// No comments given in schema.
        /// </summary>
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
                    // Setting this flag only changes a tracked value; it does not move the entity
                    // to the Deleted state.
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }

        #endregion

        #region Navigation Properties

        private Caja _caja;
        [DataMember]
        public Caja Caja
        {
            get { return _caja; }
            set
            {
                // Reference comparison, so only a different object instance triggers fixup, even
                // when it carries the same IDCaja.
                if (!ReferenceEquals(_caja, value))
                {
                    // With ManualPropertySet on, only the field changes: no previous reference is
                    // kept, and neither fixup nor notification runs.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _caja;
                    _caja = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the navigation notification. Any IDCaja change and its
                        // PropertyChanged event therefore happen first, and listeners of "Caja"
                        // see the collections already updated.
                        FixupCaja(previousValue);
                        OnNavigationPropertyChanged("Caja");
                    }
                }
            }
        }
        private Moneda _moneda;
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    // Same handling as Caja: under ManualPropertySet only the field is replaced.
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

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, and any other state becomes Modified, so a
            // scalar edit never undoes an add or a delete.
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
        /// Only raises the event. A state change comes from the ID setter when a fixup actually
        /// changes the foreign key, so switching to another object with the same key leaves the
        /// state untouched.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation sends subscriptions to the private event, so handlers can be
        /// attached only through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created lazily, so the getter never returns null. Because every
                // setter reads it, a tracker exists as soon as any property is assigned.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before the swap, so a replaced tracker can no longer
                // clear this entity's references.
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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Entering Deleted clears Caja and Moneda. Through the fixups, this removes the entity
            // from both FondosFijos collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a change to Deleted is passed on; any other state change of the sender is
            // ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. The IDCaja and
        /// IDMoneda setters and both fixups read it to skip relationship sync.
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
            // Tracking is turned on after data contract deserialization. From then on, edits
            // record original values and the key setter enforces its guard.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Assigning null through the public setters runs each fixup, so both back-references
            // are removed as well.
            Caja = null;
            Moneda = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupCaja(Caja previousValue)
        {
            // During deserialization both ends are rebuilt from the stream, so no collection or
            // key sync happens here.
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.FondosFijos.Contains(this))
            {
                previousValue.FondosFijos.Remove(this);
            }

            // Adds this entity to the new Caja's FondosFijos only if it is not already there,
            // which prevents duplicates when the collection side started the link.
            if (Caja != null)
            {
                if (!Caja.FondosFijos.Contains(this))
                {
                    Caja.FondosFijos.Add(this);
                }
                if (IDCaja != Caja.IDCaja)
                {
                    // Copies the key from the new Caja. The IDCaja setter then sees that the
                    // reference already matches, so it does not clear Caja again.
                    IDCaja = Caja.IDCaja;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Returning to the recorded original reference removes the entry; any other move
                // records the previous reference. For example, switching from A to B records A,
                // and switching back to A removes the "Caja" entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Caja")
                    && (ChangeTracker.OriginalValues["Caja"] == Caja))
                {
                    ChangeTracker.OriginalValues.Remove("Caja");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Caja", previousValue);
                }
                // A newly attached Caja that is not yet tracking is started, so edits made to it
                // are recorded too.
                if (Caja != null && !Caja.ChangeTracker.ChangeTrackingEnabled)
                {
                    Caja.StartTracking();
                }
            }
        }
    
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.FondosFijos.Contains(this))
            {
                previousValue.FondosFijos.Remove(this);
            }

            if (Moneda != null)
            {
                if (!Moneda.FondosFijos.Contains(this))
                {
                    Moneda.FondosFijos.Add(this);
                }
                // Copies the key from the new Moneda; the IDMoneda setter sees a matching
                // reference and keeps it.
                if (IDMoneda != Moneda.IDMoneda)
                {
                    IDMoneda = Moneda.IDMoneda;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same undo rule as for Caja, applied to the "Moneda" entry in OriginalValues.
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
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

        #endregion

        #region Entity STCore implementation

        public override int GetHashCode()
        {
            // Entities with a positive ID hash by that ID (ID 42 gives 42). Entities with ID 0
            // fall back to the reference hash, so the hash changes when a key is assigned.
            return (this.ID > 0) ? (int)this.ID : base.GetHashCode();
        }

        void ISTEntity.Validate()
        {
            // Each link passes if either the foreign key or the navigation object is set. For
            // example, IDCaja 0 with Caja set passes, and IDCaja 0 with Caja null throws for
            // "Caja". Caja is checked first, so when both links are missing only the Caja error is
            // raised.
            if (this.IDCaja == 0 && this.Caja == null)
                throw new InvalidPropertyValueException(this, "Caja");
     
            if (this.IDMoneda == 0 && this.Moneda == null)
                throw new InvalidPropertyValueException(this, "Moneda");
        }

        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            List<UniqueConstraint> ret = new List<UniqueConstraint>();
		    // Returns a single constraint over the Moneda and Caja pair, with null as its first
		    // argument.
		    ret.Add(new UniqueConstraint<CajaFondoFijo>(null, x => x.Moneda, x => x.Caja));
		    return ret;
        }

        public override bool Equals(object o)
        {
            // Equality goes through IsEntityEqual, while GetHashCode above is based on ID.
            return this.IsEntityEqual(o);
        }
        
        public override string ToString()
        {
            // The null-conditional calls turn a missing Moneda or Caja into an empty segment. For
            // example, with only Caja set the result starts with " - ", followed by the Caja text,
            // " - " and the amount.
            return (this.Moneda?.ToString() + " - " + this.Caja?.ToString() + " - " + this.Monto.ToString());
        }

        #endregion
    }

}
