/*
 * Represents one LiquidacionProducto row as a self-tracking entity: a decimal Presupuesto tied to
 * a Producto and a Liquidacion, plus audit columns. Scalar setters skip equal values, record the
 * old value with the ChangeTracker, store the new one and call OnPropertyChanged, which turns
 * Unchanged into Modified. Navigation setters copy the related key into IDProducto or
 * IDLiquidacion and start tracking on the assigned entity. Deleting the entity clears Producto,
 * and deserialization enables tracking, which locks IDLiquidacionProducto unless the state is
 * Added.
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
    /// Entidad self-tracking de LiquidacionProductoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class LiquidacionProducto : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key field. It backs IDLiquidacionProducto, ID and GetHashCode.
        /// </summary>
        long _iDLiquidacionProducto;
        /// <summary>
        /// Decimal value. Equality ignores scale, so 1.0m and 1.00m compare equal.
        /// </summary>
        decimal _presupuesto;
        long _iDProducto;
        long _iDLiquidacion;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        Producto _producto;
        Liquidacion _liquidacion;

        public long ID { get { return _iDLiquidacionProducto; } }
        /// <summary>
        /// Key property name as text. It must match IDLiquidacionProducto.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDLiquidacionProducto"; } }
        public string IDPropertyName { get { return "IDLiquidacionProducto"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        /// <summary>
        /// Key property. The setter records no original value.
        /// </summary>
        [DataMember]
        public long IDLiquidacionProducto
        {
            get { return _iDLiquidacionProducto; }
            set
            {
                if (_iDLiquidacionProducto != value)
                {
                    // On a tracked entity outside the Added state, any key change throws
                    // InvalidOperationException.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDLiquidacionProducto' is part of the object's key and cannot be changed.");
                    _iDLiquidacionProducto = value;
                    OnPropertyChanged("IDLiquidacionProducto");
                }
            }
        }

        [DataMember]
        public decimal Presupuesto
        {
            get { return _presupuesto; }
            set
            {
                // Changing 1.0m to 1.00m records nothing and keeps the old scale. Changing 1.0m to
                // 2.5m records 1.0m as the original value.
                if (_presupuesto != value)
                {
                    ChangeTracker.RecordOriginalValue("Presupuesto", _presupuesto);
                    _presupuesto = value;
                    OnPropertyChanged("Presupuesto");
                }
            }
        }

        /// <summary>
        /// Foreign key to Producto. The Producto setter fills it from value.ID.
        /// </summary>
        [DataMember]
        public long IDProducto
        {
            get { return _iDProducto; }
            set
            {
                if (_iDProducto != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProducto", _iDProducto);
                    _iDProducto = value;
                    OnPropertyChanged("IDProducto");
                }
            }
        }

        /// <summary>
        /// Foreign key to Liquidacion. The Liquidacion setter fills it from value.IDLiquidacion.
        /// </summary>
        [DataMember]
        public long IDLiquidacion
        {
            get { return _iDLiquidacion; }
            set
            {
                if (_iDLiquidacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDLiquidacion", _iDLiquidacion);
                    _iDLiquidacion = value;
                    OnPropertyChanged("IDLiquidacion");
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
                // Lifted comparison: null and null count as equal, and null and a value do not.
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
                // Compares array references, so a copy with identical bytes still counts as a
                // change.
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
        public Producto Producto
        {
            get { return _producto; }
            set
            {
                // Reference comparison, so another Producto instance with the same id still
                // passes.
                if (!ReferenceEquals(_producto, value))
                {
                    ChangeTracker.RecordOriginalValue("Producto", _producto);
                    _producto = value;
                    // Reads ID from the assigned Producto. Assigning null leaves IDProducto
                    // unchanged.
                    if (value != null)
                        IDProducto = value.ID;
                    // Tracking spreads to the attached Producto only when this entity is already
                    // tracking.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Producto");
                }
            }
        }

        [DataMember]
        public Liquidacion Liquidacion
        {
            get { return _liquidacion; }
            set
            {
                // Reference comparison, bypassing the overridden Equals.
                if (!ReferenceEquals(_liquidacion, value))
                {
                    ChangeTracker.RecordOriginalValue("Liquidacion", _liquidacion);
                    _liquidacion = value;
                    if (value != null)
                    {
                        // If the id differs, this records the old IDLiquidacion and marks this
                        // entity Modified.
                        IDLiquidacion = value.IDLiquidacion;
                    }
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // Notification only. The state change, if any, came from the key assignment.
                    OnNavigationPropertyChanged("Liquidacion");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Keeps Added and Deleted as they are and turns any other state into Modified.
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
                // Created on first use and subscribed to state changes, so the setters can call it
                // without a null check.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Unsubscribes from the old tracker before subscribing to the new one, so the handler
            // runs once per state change.
            set
            {
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted clears navigation references.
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
            // Tracking starts as soon as deserialization finishes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Only Producto is cleared. Its setter records the old reference, and IDProducto keeps its
        /// value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Producto = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A key of 0 or below uses the object hash. A positive key is cast unchecked, so
            // 4294967299 hashes as 3.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// New empty list on each call.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        public virtual void Validate()
        {
        }
    }
}
