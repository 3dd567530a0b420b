/*
 * Links a SKUEmpresa to a DepositoUbicacion with a Cantidad, as a self-tracking entity that
 * carries its own change state through DataContract serialization. Every scalar setter ignores an
 * equal value, passes the old value to ChangeTracker.RecordOriginalValue, stores the new one and
 * calls OnPropertyChanged. OnPropertyChanged turns any state other than Added or Deleted into
 * Modified, then raises PropertyChanged. The two navigation setters copy the related entity's ID
 * into IDSKUEmpresa or IDUbicacion through those setters, so the foreign-key change is recorded as
 * well. The tracker is created on first read, and its ObjectStateChanging event calls
 * ClearNavigationProperties when the new state is Deleted.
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
    /// Entidad self-tracking de SKUEmpresaUbicacionSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class SKUEmpresaUbicacion : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field shared by ID and IDSKUEmpresaUbicacion; it is written only through the key
        /// setter, which refuses changes while tracking is on and the entity is not Added.
        /// </summary>
        long _iDSKUEmpresaUbicacion;
        long _iDUbicacion;
        double _cantidad;
        long _iDSKUEmpresa;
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
        /// <summary>
        /// Related entities; assigning a non-null one through its property also overwrites
        /// _iDSKUEmpresa or _iDUbicacion with that entity's ID.
        /// </summary>
        SKUEmpresa _sKUEmpresa;
        DepositoUbicacion _ubicacion;

        /// <summary>
        /// ID reads the same field as IDSKUEmpresaUbicacion, the two name properties return that
        /// property's name as a string, and the HasOnePropertyID pair reports a key made of that
        /// single property.
        /// </summary>
        public long ID { get { return _iDSKUEmpresaUbicacion; } }
        public static string StaticIDPropertyName { get { return "IDSKUEmpresaUbicacion"; } }
        public string IDPropertyName { get { return "IDSKUEmpresaUbicacion"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDSKUEmpresaUbicacion
        {
            get { return _iDSKUEmpresaUbicacion; }
            set
            {
                if (_iDSKUEmpresaUbicacion != value)
                {
                    // With tracking enabled the key may change only while the entity is Added, so
                    // assigning 7 to a tracked Unchanged entity throws; with tracking off any new
                    // value is accepted.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDSKUEmpresaUbicacion' is part of the object's key and cannot be changed.");
                    // Unlike every other setter, the key setter records no original value before
                    // overwriting the field.
                    _iDSKUEmpresaUbicacion = value;
                    OnPropertyChanged("IDSKUEmpresaUbicacion");
                }
            }
        }

        [DataMember]
        public long IDUbicacion
        {
            get { return _iDUbicacion; }
            set
            {
                if (_iDUbicacion != value)
                {
                    // The original is recorded before the field is overwritten, so the tracker
                    // receives the pre-change value; assigning the current value again never gets
                    // here because of the equality check.
                    ChangeTracker.RecordOriginalValue("IDUbicacion", _iDUbicacion);
                    _iDUbicacion = value;
                    OnPropertyChanged("IDUbicacion");
                }
            }
        }

        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                // Exact double comparison: going from 1.0 to 1.0000001 is a change. The value is
                // stored as given, with no range check, so zero or negative quantities pass.
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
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
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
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
                // Lifted comparison on long?: null to 5 and 5 to null count as changes, null to
                // null does not.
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
                // String inequality compares contents, so an equal string from another source is
                // not recorded, while null and the empty string are different values.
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
                // Arrays compare by reference, so assigning a new array with the same bytes still
                // records the old array and marks the entity Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                // Reference comparison, so a different SKUEmpresa instance with the same ID still
                // counts as a change.
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", _sKUEmpresa);
                    _sKUEmpresa = value;
                    // Goes through the IDSKUEmpresa setter, which records its own original and can
                    // mark the entity Modified; assigning null leaves IDSKUEmpresa at its last
                    // value.
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    // A related entity attached to a tracking entity starts tracking too, so later
                    // edits on it are also recorded.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // OnNavigationPropertyChanged does not touch State; only the foreign-key
                    // assignment above can change it.
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }

        [DataMember]
        public DepositoUbicacion Ubicacion
        {
            get { return _ubicacion; }
            set
            {
                if (!ReferenceEquals(_ubicacion, value))
                {
                    ChangeTracker.RecordOriginalValue("Ubicacion", _ubicacion);
                    _ubicacion = value;
                    if (value != null)
                        IDUbicacion = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Ubicacion");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are left as they are; any other state becomes Modified, e.g. an
            // Unchanged entity whose Cantidad goes from 3 to 4.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit implementation, so subscribers reach the event through an
        /// INotifyPropertyChanged reference; handlers are kept in _propertyChanged.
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
                // Lazy creation: the first read, even from inside a setter, builds a tracker and
                // subscribes HandleObjectStateChanging to it.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The subscription moves from the old tracker to the new one, so a replaced
                // tracker no longer clears this entity; assigning null leaves none until the next
                // read creates a fresh one.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Clearing goes through both navigation setters, which record the old references and
            // raise events, but IDSKUEmpresa and IDUbicacion keep their values.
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
            // Tracking is switched on once deserialization ends, so a received entity records
            // later edits and rejects key changes unless it is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            SKUEmpresa = null;
            Ubicacion = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // Positive IDs hash to themselves, e.g. ID 42 gives 42; the cast keeps the low 32 bits
            // in an unchecked context, so 4294967297 gives 1. ID 0 or below uses the reference
            // hash, which means the hash changes when an ID is first assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list on each call: no unique constraints are declared unless an override
            // supplies them.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No checks here; being virtual, a derived class can add them.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
