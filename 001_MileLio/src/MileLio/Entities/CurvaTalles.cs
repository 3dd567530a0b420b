/*
 * Models a size curve that owns a set of CurvaTallesItem rows and is referenced by Producto rows,
 * with self-tracking change state that travels with the object through data-contract
 * serialization. Scalar setters compare the value, pass the old value to the ChangeTracker, assign
 * it and call OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted.
 * The Items and Productos collections are created lazily and wired to fixup handlers. These
 * handlers keep each child's back-reference and the tracker's collection records in step, and for
 * Items they also keep the cascade-delete subscription in step. Deserialization callbacks suspend
 * that fixup while the serializer fills the graph, then switch tracking on once it finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference makes the serializer write shared instances and cycles, such as an item pointing
    /// back to its curve, as references instead of nested copies.
    /// </summary>
    [KnownType(typeof(CurvaTallesItem))]
    [KnownType(typeof(Producto))]
    [DataContract(IsReference = true)]
    public class CurvaTalles : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
    
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key that reads the field directly, so no tracking logic runs.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCurvaTalles; }
        }
        /// <summary>
        /// Key property name available without an instance; the instance member IDPropertyName
        /// returns the same text.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDCurvaTalles"; }
        }
        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDCurvaTalles"; }
        }
        /// <summary>
        /// True because the key is the single column IDCurvaTalles, unlike CurvaTallesItem whose
        /// key has two parts.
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
    
        [DataMember]
        public long IDCurvaTalles
        {
            get { return _iDCurvaTalles; }
            set
            {
                if (_iDCurvaTalles != value)
                {
                    // Once tracking is enabled the key may change only while the entity is Added:
                    // a tracked Unchanged curve with ID 5 throws when set to 7, while an untracked
                    // or Added one accepts it. Assigning the current value returns earlier and
                    // never throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDCurvaTalles' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other scalars, no original value is recorded for the key before
                    // it is replaced.
                    _iDCurvaTalles = value;
                    OnPropertyChanged("IDCurvaTalles");
                }
            }
        }
        private long _iDCurvaTalles;
    
        [DataMember]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set
            {
                if (_usrCreacion != value)
                {
                    // The value being replaced goes to the tracker before assignment, and
                    // OnPropertyChanged then updates the state.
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
        private Nullable<double> _dato1;
    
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
        private Nullable<double> _dato2;
    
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
        private Nullable<double> _dato3;
    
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
        private string _dato4;
    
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
        private string _dato5;
    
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
        private string _dato6;
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // The != test compares array references, so assigning a new array with identical
                // bytes still counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Created on first read and subscribed to FixupItems, so adding to a freshly constructed
        /// curve already sets each item's back-reference.
        /// </summary>
        [DataMember]
        public TrackableCollection<CurvaTallesItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new TrackableCollection<CurvaTallesItem>();
                    _items.CollectionChanged += FixupItems;
                }
                return _items;
            }
            set
            {
                if (!ReferenceEquals(_items, value))
                {
                    // Replacing the whole collection is allowed only with tracking off or during a
                    // manual property set; otherwise changes must go through Add and Remove so
                    // fixup sees them.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Cascade-delete handlers move from the old items to the new ones, so only
                    // members of the current collection follow this curve into the Deleted state.
                    if (_items != null)
                    {
                        _items.CollectionChanged -= FixupItems;
                        foreach (var item in _items)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _items = value;
                    if (_items != null)
                    {
                        _items.CollectionChanged += FixupItems;
                        foreach (var item in _items)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    // A manual set suppresses the notification as well as permitting the
                    // replacement.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Items");
                }
            }
        }
        private TrackableCollection<CurvaTallesItem> _items;

        /// <summary>
        /// Same lazy creation and replacement rules as Items, but no cascade-delete handlers are
        /// moved for products.
        /// </summary>
        [DataMember]
        public TrackableCollection<Producto> Productos
        {
            get
            {
                if (_productos == null)
                {
                    _productos = new TrackableCollection<Producto>();
                    _productos.CollectionChanged += FixupProductos;
                }
                return _productos;
            }
            set
            {
                if (!ReferenceEquals(_productos, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_productos != null)
                    {
                        _productos.CollectionChanged -= FixupProductos;
                    }
                    _productos = value;
                    if (_productos != null)
                    {
                        _productos.CollectionChanged += FixupProductos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Productos");
                }
            }
        }
        private TrackableCollection<Producto> _productos;

        #endregion

        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are; any other state, including Unchanged,
            // becomes Modified before listeners hear of the change.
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
        /// Navigation changes notify listeners without touching the state, since fixup records them
        /// in the tracker instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event over a private backing event, so subscribers attach only
        /// through an INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first access and subscribed to HandleObjectStateChanging; the setter moves
        /// that subscription whenever a tracker is assigned, including one set during
        /// deserialization.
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

        /// <summary>
        /// A transition to Deleted empties both navigation collections through
        /// ClearNavigationProperties.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Handler for another tracker's ObjectStateChanging event: a transition to Deleted there
        /// calls MarkAsDeleted on this curve.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Makes FixupItems and FixupProductos return at once, so the collection changes the
            // serializer makes while rebuilding the graph record nothing.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // From here on the key and collection-replacement guards apply, because tracking is
            // enabled.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected bool IsDeserializing { get; private set; }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Setting item.CurvaTalles runs the item's own fixup, which finds the item already in
        /// Items, skips re-adding it and copies IDCurvaTalles into the item's key.
        /// </summary>
        private void FixupItems(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (CurvaTallesItem item in e.NewItems)
                {
                    item.CurvaTalles = this;
                    // Tracking spreads to each added item before its addition is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Items", item);
                    }
                    // Each added item listens to this curve's tracker, so deleting the curve
                    // cascades to it.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CurvaTallesItem item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an item
                    // already moved to another curve keeps its new parent.
                    if (ReferenceEquals(item.CurvaTalles, this))
                    {
                        item.CurvaTalles = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Items", item);
                        // IDCurvaTalles is part of the item key, so a removed item that is not
                        // Added is marked deleted, while an Added item is simply dropped.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        /// <summary>
        /// Same link keeping as FixupItems for products, except that removal only clears the
        /// back-reference and records the removal: products are neither marked deleted nor
        /// subscribed for cascade delete.
        /// </summary>
        private void FixupProductos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (Producto item in e.NewItems)
                {
                    item.CurvaTalles = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Productos", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Producto item in e.OldItems)
                {
                    if (ReferenceEquals(item.CurvaTalles, this))
                    {
                        item.CurvaTalles = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Productos", item);
                    }
                }
            }
        }

        #endregion
    
        #region Methods
        public override int GetHashCode()
        {
            // Positive IDs hash to themselves, so ID 42 gives 42; an ID of 0 or less falls back to
            // the instance-based hash.
            if (ID > 0)
                return (int)ID;
    
            return base.GetHashCode();
        }
    
        public void Validate()
        {
        }
    
        /// <summary>
        /// Reached from HandleObjectStateChanging when the curve moves to Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Items.Clear();
            Productos.Clear();
        }
        #endregion
        
        #region Key de Unicidad
        /// <summary>
        /// Returns null rather than a list, so callers must handle null.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion
        
        #region ToString
        /// <summary>
        /// Item texts are joined with ", " and the final separator is cut: items showing S and M
        /// build "S, M, ", which becomes "S, M". With no items the result is empty.
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            foreach (CurvaTallesItem cti in this.Items)
                s += cti.ToString() + ", ";
            
            if (s.Length > 0)
                s = s.Substring(0, s.Length - 2);
            
            return s;
        }
        #endregion
        #region Comparison for absolutly equals
        public override bool Equals(object obj)
        {
            // Equality is delegated to the IsEntityEqual helper.
            return this.IsEntityEqual(obj);
        }
        #endregion
    }
}
