/*
 * Holds one row per product category with an ordering value, keyed by that category's ID, and
 * records its own changes so it can travel between tiers. Each scalar setter compares the new
 * value with the stored one, records the old value on the ObjectChangeTracker and calls
 * OnPropertyChanged, which marks the row Modified unless it is Added or Deleted. The
 * Categoria_Producto setter writes the category's ID into the key, so the key setter's guard
 * applies to it. The tracker is created on first access, its move to Deleted clears the category
 * reference, and tracking is switched on after deserialization.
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
    /// Entidad self-tracking de PlanVentaDiariaConfigSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class PlanVentaDiariaConfig : IObjectWithChangeTracker, INotifyPropertyChanged, ISTEntity
    {
        int _orden;
        /// <summary>
        /// Serves as both the primary key and the foreign key to the category, so ID, the key
        /// setter and the navigation setter all read or write this one field.
        /// </summary>
        long _iDCategoriaProducto;
        CategoriaProducto _categoria_Producto;

        /// <summary>
        /// A value of 0 or less, as on a new row, makes GetHashCode fall back to the object's own
        /// hash.
        /// </summary>
        public long ID { get { return _iDCategoriaProducto; } }
        public static string StaticIDPropertyName { get { return "IDCategoriaProducto"; } }
        public string IDPropertyName { get { return "IDCategoriaProducto"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden != value)
                {
                    // The old value is recorded before the assignment, so the tracker keeps the
                    // loaded value and not the new one.
                    ChangeTracker.RecordOriginalValue("Orden", _orden);
                    _orden = value;
                    OnPropertyChanged("Orden");
                }
            }
        }

        [DataMember]
        public long IDCategoriaProducto
        {
            get { return _iDCategoriaProducto; }
            set
            {
                if (_iDCategoriaProducto != value)
                {
                    // With tracking on, the key may change only while the row is Added: a loaded
                    // row with key 5 set to 7 throws, while a new row can be renumbered. Unlike
                    // the other setters, this one does not record the old key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDCategoriaProducto' is part of the object's key and cannot be changed.");
                    _iDCategoriaProducto = value;
                    OnPropertyChanged("IDCategoriaProducto");
                }
            }
        }
        #endregion

        #region Navigation Properties
        [DataMember]
        public CategoriaProducto Categoria_Producto
        {
            get { return _categoria_Producto; }
            set
            {
                if (!ReferenceEquals(_categoria_Producto, value))
                {
                    ChangeTracker.RecordOriginalValue("Categoria_Producto", _categoria_Producto);
                    _categoria_Producto = value;
                    // Keeps the key in step with the category, so assigning a category with ID 7
                    // to a tracked, non-Added row whose key is 5 throws from the key setter.
                    // Assigning null leaves the key unchanged.
                    if (value != null)
                        IDCategoriaProducto = value.ID;
                    // A related entity that is not yet tracking is started, so its own edits are
                    // recorded once it joins this tracked graph.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    OnNavigationPropertyChanged("Categoria_Producto");
                }
            }
        }
        #endregion

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added stays an insert and Deleted stays a delete; any other state becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Leaves the state alone; any state change comes from the key setter called just before.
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

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // A tracker created here is subscribed at once, so a later move to Deleted reaches
                // HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so a replaced tracker no
                // longer clears this row's reference.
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

        /// <summary>
        /// When attached to another tracker's ObjectStateChanging, that entity's move to Deleted
        /// marks this row deleted as well.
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
            // Tracking is switched on only once the whole object has been read, so the key guard
            // applies from here on.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Categoria_Producto = null;
        }
        #endregion

        public override int GetHashCode()
        {
            // A positive key is the hash, so key 42 hashes to 42. A row with key 0 uses its
            // reference hash, which means its hash changes once a key is set.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, so no unique constraint other than the key is
            // declared here.
            return new List<UniqueConstraint>();
        }

        public virtual void Validate()
        {
        }
    }
}
