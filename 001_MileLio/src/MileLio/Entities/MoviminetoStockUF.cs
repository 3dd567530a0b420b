/*
 * Holds one row linking a stock movement to a physical unit, with a quantity and audit columns, as
 * a self-tracking entity that records its own edits. Each scalar setter ignores equal values,
 * stores the old value in the ObjectChangeTracker, then calls OnPropertyChanged, which raises
 * PropertyChanged and moves an existing row to Modified. Navigation setters copy the related
 * entity's key into the matching foreign key and turn tracking on for that entity when this one is
 * tracked. The tracker is created lazily, and whenever one is set it is wired to
 * HandleObjectStateChanging, so a move to Deleted detaches MovimientoStock before the new state is
 * stored.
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
    /// Entidad self-tracking de MoviminetoStockUFSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class MoviminetoStockUF : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backs both ID and IDMovimientoStock; the entity's key is this single column.
        /// </summary>
        long _iDMovimientoStock;
        /// <summary>
        /// Nullable; clearing UnidadFisica does not reset it, because that setter copies a key only
        /// from a non-null value.
        /// </summary>
        long? _iDUnidadFisica;
        double _cantidadUF;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        MovimientoStock _movimientoStock;
        UnidadFisica _unidadFisica;

        /// <summary>
        /// Key-based identity used by GetHashCode; it is 0 until a key is assigned.
        /// </summary>
        public long ID { get { return _iDMovimientoStock; } }
        /// <summary>
        /// The key column name is exposed both statically and per instance, and HasOnePropertyID
        /// states that the key is a single column.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDMovimientoStock"; } }
        public string IDPropertyName { get { return "IDMovimientoStock"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDMovimientoStock
        {
            get { return _iDMovimientoStock; }
            set
            {
                if (_iDMovimientoStock != value)
                {
                    // Once tracking is on, the key may change only while the entity is Added: an
                    // Unchanged or Modified row with IDMovimientoStock 10 set to 11 throws, while
                    // with tracking off any value is accepted.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDMovimientoStock' is part of the object's key and cannot be changed.");
                    _iDMovimientoStock = value;
                    // The old key is not recorded; the only tracked state that allows the change
                    // is Added, and in that state RecordOriginalValue stores nothing anyway.
                    OnPropertyChanged("IDMovimientoStock");
                }
            }
        }

        [DataMember]
        public long? IDUnidadFisica
        {
            get { return _iDUnidadFisica; }
            set
            {
                if (_iDUnidadFisica != value)
                {
                    // Only the first pre-edit value since the last AcceptChanges is kept, so
                    // setting 4, then 7, then 9 leaves 4 as the original.
                    ChangeTracker.RecordOriginalValue("IDUnidadFisica", _iDUnidadFisica);
                    _iDUnidadFisica = value;
                    OnPropertyChanged("IDUnidadFisica");
                }
            }
        }

        [DataMember]
        public double CantidadUF
        {
            get { return _cantidadUF; }
            set
            {
                if (_cantidadUF != value)
                {
                    ChangeTracker.RecordOriginalValue("CantidadUF", _cantidadUF);
                    _cantidadUF = value;
                    OnPropertyChanged("CantidadUF");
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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so a new array with identical bytes still
                // counts as a change and marks the row Modified.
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
        public MovimientoStock MovimientoStock
        {
            get { return _movimientoStock; }
            set
            {
                // Reference comparison, not Equals, so a different instance carrying the same key
                // is still treated as a new assignment.
                if (!ReferenceEquals(_movimientoStock, value))
                {
                    ChangeTracker.RecordOriginalValue("MovimientoStock", _movimientoStock);
                    _movimientoStock = value;
                    // This goes through the key setter, so on a tracked, non-Added row a movement
                    // whose ID differs from the current key throws; assigning null leaves the key
                    // as it is.
                    if (value != null)
                        IDMovimientoStock = value.ID;
                    // Brings an untracked related entity into tracking so its later edits are
                    // recorded too; one that is already tracked is left alone.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This only raises PropertyChanged; any move to Modified came from the
                    // foreign-key setter above.
                    OnNavigationPropertyChanged("MovimientoStock");
                }
            }
        }

        [DataMember]
        public UnidadFisica UnidadFisica
        {
            get { return _unidadFisica; }
            set
            {
                if (!ReferenceEquals(_unidadFisica, value))
                {
                    ChangeTracker.RecordOriginalValue("UnidadFisica", _unidadFisica);
                    _unidadFisica = value;
                    if (value != null)
                    {
                        // The foreign key is taken from the unit's IDUnidadFisica property rather
                        // than its ID.
                        IDUnidadFisica = value.IDUnidadFisica;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("UnidadFisica");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept, so an insert or delete is never turned into an update;
            // while tracking is off, the tracker ignores the Modified assignment.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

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
        /// Serialized with the entity, so the state and original values travel with it.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // With lazy creation, a new entity starts as Added with tracking off, which are
                // the tracker's defaults.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing from the old tracker first stops a replaced tracker from still
                // clearing this entity's navigations.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Runs before the tracker stores Deleted, so the navigation is cleared while the old
            // state is still current.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// Has the ObjectStateChanging signature so it can be attached to another tracker; when
        /// that tracker moves to Deleted, this entity is marked Deleted too, which also turns its
        /// own tracking on.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) this.MarkAsDeleted();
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
            // ChangeTrackingEnabled is not serialized, so it is turned back on here and edits made
            // after receiving the entity are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Only MovimientoStock is cleared; IDMovimientoStock keeps its value because the
            // setter copies keys only from non-null entities.
            MovimientoStock = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // Rows with a key hash by that key, so ID 42 gives 42; rows with ID 0 fall back to the
            // reference hash, which means the hash changes once a positive key is assigned.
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
            // Returns a new empty list on every call, so no unique keys are declared here; it is
            // virtual so a subclass can supply them.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty virtual hook; it performs no checks in this class.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
