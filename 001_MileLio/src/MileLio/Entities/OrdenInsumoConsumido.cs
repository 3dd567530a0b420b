/*
 * Stores one row of OrdenInsumoConsumidoSet as a self-tracking entity. Each scalar setter runs
 * only on a real change. It records the old value in the ObjectChangeTracker, stores the new one,
 * moves the state to Modified unless the entity is Added or Deleted, and raises PropertyChanged.
 * The MovimientoStock, Insumo and Remito setters copy the related entity's ID into the matching
 * foreign key through that key's own setter, and they start tracking on the related entity when
 * this one is tracked. The tracker is built on first use and hooked to HandleObjectStateChanging,
 * so a move to Deleted drops all three references. Deserialization ends by enabling tracking.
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
    /// Entidad self-tracking de OrdenInsumoConsumidoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class OrdenInsumoConsumido : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Backing field of the key; ID, IDPropertyName's property and GetHashCode all go through
        /// it.
        /// </summary>
        long _iDOrdenInsumoConsumido;
        long _iDInsumo;
        long? _iDRemito;
        long _iDMovimientoStock;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        /// <summary>
        /// References kept in step with the foreign-key fields above by the navigation setters, not
        /// by the scalar setters.
        /// </summary>
        MovimientoStock _movimientoStock;
        OrdenInsumo _insumo;
        Remito _remito;

        /// <summary>
        /// Key exposed through ISTEntity; it reads 0 until a key is assigned, which GetHashCode
        /// treats as having no identity yet.
        /// </summary>
        public long ID { get { return _iDOrdenInsumoConsumido; } }
        /// <summary>
        /// The key's property name as a string, both static and per instance; it must match
        /// IDOrdenInsumoConsumido if that property is renamed.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDOrdenInsumoConsumido"; } }
        public string IDPropertyName { get { return "IDOrdenInsumoConsumido"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDOrdenInsumoConsumido
        {
            get { return _iDOrdenInsumoConsumido; }
            set
            {
                if (_iDOrdenInsumoConsumido != value)
                {
                    // The key can change while tracking is off or while the entity is Added; a
                    // tracked entity in any other state throws here, so a stored row keeps its
                    // identity.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDOrdenInsumoConsumido' is part of the object's key and cannot be changed.");
                    _iDOrdenInsumoConsumido = value;
                    OnPropertyChanged("IDOrdenInsumoConsumido");
                }
            }
        }

        [DataMember]
        public long IDInsumo
        {
            get { return _iDInsumo; }
            set
            {
                if (_iDInsumo != value)
                {
                    // The old value is recorded before the field is overwritten, so the tracker
                    // keeps the value from before this edit.
                    ChangeTracker.RecordOriginalValue("IDInsumo", _iDInsumo);
                    _iDInsumo = value;
                    OnPropertyChanged("IDInsumo");
                }
            }
        }

        [DataMember]
        public long? IDRemito
        {
            get { return _iDRemito; }
            set
            {
                // Nullable comparison: null to 5 and 5 to null both count as changes; null to null
                // does not.
                if (_iDRemito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemito", _iDRemito);
                    _iDRemito = value;
                    OnPropertyChanged("IDRemito");
                }
            }
        }

        [DataMember]
        public long IDMovimientoStock
        {
            get { return _iDMovimientoStock; }
            set
            {
                if (_iDMovimientoStock != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMovimientoStock", _iDMovimientoStock);
                    _iDMovimientoStock = value;
                    OnPropertyChanged("IDMovimientoStock");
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
                // Arrays compare by reference here, so a new array with the same bytes still
                // counts as a change and is recorded.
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
                // Reference comparison: a different instance with the same ID still runs the whole
                // setter.
                if (!ReferenceEquals(_movimientoStock, value))
                {
                    ChangeTracker.RecordOriginalValue("MovimientoStock", _movimientoStock);
                    _movimientoStock = value;
                    // Only a non-null entity overwrites IDMovimientoStock; setting null leaves the
                    // key as it was. The assignment goes through the key's setter, so it records
                    // the old key and can mark this entity Modified.
                    if (value != null)
                        IDMovimientoStock = value.ID;
                    // The related entity is started only when this one is tracked and that one is
                    // not, so later edits on both sides are recorded.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This event leaves the state alone; any state change comes from the
                    // foreign-key assignment above.
                    OnNavigationPropertyChanged("MovimientoStock");
                }
            }
        }

        [DataMember]
        public OrdenInsumo Insumo
        {
            get { return _insumo; }
            set
            {
                if (!ReferenceEquals(_insumo, value))
                {
                    ChangeTracker.RecordOriginalValue("Insumo", _insumo);
                    _insumo = value;
                    if (value != null)
                        IDInsumo = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Insumo");
                }
            }
        }

        [DataMember]
        public Remito Remito
        {
            get { return _remito; }
            set
            {
                if (!ReferenceEquals(_remito, value))
                {
                    ChangeTracker.RecordOriginalValue("Remito", _remito);
                    _remito = value;
                    // Unlike the other two references, clearing Remito also clears its key: a
                    // Remito with ID 7 replaced by null takes IDRemito from 7 to null.
                    IDRemito = value == null ? (long?)null : value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Remito");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept, so editing a new row leaves it an insert; every other
            // state becomes Modified.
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

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first read, so the setters can use ChangeTracker without a null
                // check, and the delete handler is attached at the same moment.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching from the old tracker first stops a replaced tracker from still
                // clearing this entity's references.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // A move to Deleted drops the references; for Remito this also sets IDRemito to null
            // through its setter.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // True only between the two serialization callbacks.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after the serializer has set every DataMember of the
            // graph.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            MovimientoStock = null;
            Insumo = null;
            Remito = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // Positive keys hash to themselves, e.g. ID 42 gives 42. Keys above int.MaxValue are
            // truncated by the cast; in the default unchecked context, 4294967297 gives 1. With ID
            // 0 the reference hash is used, so the hash changes once a key is assigned.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is handed to the shared IsEntityEqual helper.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call; derived classes can override it to add
            // constraints.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// No checks here; derived classes can override this.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
