/*
 * CartonSKU holds a quantity of one SKUEmpresa for a carton as a self-tracking entity, keyed by
 * IDCarton alone. Scalar setters record the old value with the ObjectChangeTracker, store the new
 * one and mark the entity Modified unless it is Added or Deleted. The SKUEmpresa and Carton
 * references copy their keys into IDSKUEmpresa and IDCarton. When the tracker moves to Deleted,
 * the SKUEmpresa link is cleared, and HandleCascadeDelete lets another tracker's deletion mark
 * this entity deleted. Deserialization ends with tracking enabled.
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
    /// Entidad self-tracking de CartonSKUSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class CartonSKU : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// _iDCarton serves as both the entity key and the foreign key to Carton.
        /// </summary>
        long _iDCarton;
        long _iDSKUEmpresa;
        double _cantidad;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        SKUEmpresa _sKUEmpresa;
        Carton _carton;

        /// <summary>
        /// ID is IDCarton only. IDSKUEmpresa is not part of it, so hashing and the key-name
        /// properties use the carton key alone.
        /// </summary>
        public long ID { get { return _iDCarton; } }
        public static string StaticIDPropertyName { get { return "IDCarton"; } }
        public string IDPropertyName { get { return "IDCarton"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        /// <summary>
        /// The key may change only while tracking is off or the entity is Added; otherwise the
        /// setter throws. Because the Carton setter writes this property, assigning a Carton with a
        /// different IDCarton to a tracked entity that is not Added throws here.
        /// </summary>
        [DataMember]
        public long IDCarton
        {
            get { return _iDCarton; }
            set
            {
                if (_iDCarton != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDCarton' is part of the object's key and cannot be changed.");
                    _iDCarton = value;
                    OnPropertyChanged("IDCarton");
                }
            }
        }

        /// <summary>
        /// The SKUEmpresa setter writes this from value.ID, but only when a non-null SKU is
        /// assigned.
        /// </summary>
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

        /// <summary>
        /// Values are compared as doubles, so setting 2 to 2.0 is no change. Setting 2 to 2.5
        /// records 2 as the original and marks the entity Modified.
        /// </summary>
        [DataMember]
        public double Cantidad
        {
            get { return _cantidad; }
            set
            {
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }

        /// <summary>
        /// The audit values use the normal tracking path, so setting them on a saved entity also
        /// marks it Modified.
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

        /// <summary>
        /// The array is compared by reference, so a new array with identical bytes still counts as
        /// a change.
        /// </summary>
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
        #endregion

        #region Navigation Properties
        /// <summary>
        /// The steps run in order: record the old reference, store the new one and copy value.ID
        /// into IDSKUEmpresa, which marks Modified only if the key differs. Then the SKU starts
        /// tracking if this entity tracks and the SKU does not, and listeners are notified. A null
        /// value leaves IDSKUEmpresa untouched.
        /// </summary>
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
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }

        /// <summary>
        /// This copies value.IDCarton into the key, so it is the one navigation setter here that
        /// can throw, through the rule in the IDCarton setter.
        /// </summary>
        [DataMember]
        public Carton Carton
        {
            get { return _carton; }
            set
            {
                if (!ReferenceEquals(_carton, value))
                {
                    ChangeTracker.RecordOriginalValue("Carton", _carton);
                    _carton = value;
                    if (value != null)
                    {
                        IDCarton = value.IDCarton;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Carton");
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Added and Deleted are left as they are; any other state becomes Modified before
        /// listeners are notified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Navigation changes only notify listeners. The state moves only through the key setters
        /// that they call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The tracker is created on first read, even after null was assigned. The setter moves
        /// HandleObjectStateChanging from the old tracker to the new one, so only the current
        /// tracker triggers it.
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
        /// On Deleted, only SKUEmpresa is cleared; the Carton reference stays as it is.
        /// </summary>
        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// The signature matches ObjectStateChanging. Whichever tracker raises it with a new state
        /// of Deleted makes this entity call MarkAsDeleted on itself.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
        }

        /// <summary>
        /// This is true only between the two serialization callbacks below.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Every deserialized CartonSKU ends this method with tracking enabled, regardless of the
        /// serialized tracker.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Setting SKUEmpresa to null runs its setter, which leaves IDSKUEmpresa as it was.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            SKUEmpresa = null;
        }
        #endregion

        /// <summary>
        /// A positive key hashes to its value cast to int, so IDCarton 7 gives 7. Otherwise the
        /// identity hash is used, so the hash changes once a positive key is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// Equality is delegated to the IsEntityEqual extension.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Each call returns a new empty list, so no unique constraints are declared. Subtypes may
        /// override it.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// This does nothing unless overridden.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
