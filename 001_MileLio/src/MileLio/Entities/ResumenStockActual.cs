/*
 * Holds the current quantity of one SKUEmpresa at one Sucursal as a serializable entity that
 * records its own edits. Its key, IDSKUEmpresa, is also the foreign key to SKUEmpresa. Scalar
 * setters skip equal values, record the old value in the ObjectChangeTracker and mark the entity
 * Modified unless it is Added or Deleted. The two navigation setters copy the related object's ID
 * into the matching foreign key. A move to Deleted clears both navigations, and
 * HandleCascadeDelete lets a related object's deletion mark this row deleted as well.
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
    /// Entidad self-tracking de ResumenStockActualSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class ResumenStockActual : IObjectWithChangeTracker, INotifyPropertyChanged, ISTEntity
    {
        /// <summary>
        /// Key field and the foreign key to SKUEmpresa at once; ID and GetHashCode read it.
        /// </summary>
        long _iDSKUEmpresa;
        double _cantActual;
        long _iDSucursal;
        SKUEmpresa _sKUEmpresa;
        Sucursal _sucursal;

        public long ID { get { return _iDSKUEmpresa; } }
        public static string StaticIDPropertyName { get { return "IDSKUEmpresa"; } }
        public string IDPropertyName { get { return "IDSKUEmpresa"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    // Once tracking is on, the key changes only while the entity is Added;
                    // otherwise this throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDSKUEmpresa' is part of the object's key and cannot be changed.");
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }

        [DataMember]
        public double CantActual
        {
            get { return _cantActual; }
            set
            {
                // Double != is true for NaN even against NaN, so reassigning NaN is recorded again
                // each time.
                if (_cantActual != value)
                {
                    // The old quantity goes to the tracker before the field is overwritten, so the
                    // original survives the change.
                    ChangeTracker.RecordOriginalValue("CantActual", _cantActual);
                    _cantActual = value;
                    OnPropertyChanged("CantActual");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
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
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", _sKUEmpresa);
                    _sKUEmpresa = value;
                    // Because this writes the key, assigning a SKUEmpresa with a different ID to a
                    // tracked entity that is not Added throws from the IDSKUEmpresa setter.
                    // Assigning null leaves the key unchanged.
                    if (value != null)
                        IDSKUEmpresa = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("SKUEmpresa");
                }
            }
        }

        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", _sucursal);
                    _sucursal = value;
                    // IDSucursal is not part of the key, so a different Sucursal changes it freely
                    // and marks the entity Modified.
                    if (value != null)
                        IDSucursal = value.ID;
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Sucursal");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept; any other state becomes Modified on a scalar change.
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
                // The tracker is created lazily, and the delete handler is attached when it is
                // created.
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

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Attached elsewhere as a handler on another object's tracker. When that object moves
            // to Deleted, this row is marked deleted through MarkAsDeleted, which in turn triggers
            // HandleObjectStateChanging here.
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
            // Tracking starts only after all members are read, so setting fields during
            // deserialization records no changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            SKUEmpresa = null;
            // Both navigations are cleared through their setters, each recording its old value and
            // raising its event. IDSKUEmpresa and IDSucursal keep their values.
            Sucursal = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // Example: key 7 gives hash 7; key 0 uses the object's reference hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new empty list on each call: no unique constraints are declared here.
            return new List<UniqueConstraint>();
        }

        public virtual void Validate()
        {
        }
    }
}
