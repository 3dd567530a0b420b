/*
 * Holds a Cantidad tied to one Orden and one SKUEmpresa, plus audit fields, a row version and a
 * child collection of OrdenInsumoConsumido records. It is a self-tracking entity. Scalar setters
 * skip same-value writes, pass the old value to ChangeTracker.RecordOriginalValue and call
 * OnPropertyChanged, which marks the entity Modified unless it is Added or Deleted. FixupOrden and
 * FixupSKUEmpresa keep the two links consistent with IDOrden, IDSKUEmpresa and the parents'
 * Insumos and InsumosOrden collections. FixupInsumosConsumidos listens to the child collection,
 * points each added child's Insumo back here and records additions and removals. Deserialization
 * pauses all fixup and enables tracking at the end; a move to Deleted clears all three links.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    
    /// <summary>
    /// IsReference lets shared objects in the graph be written once and referenced afterwards,
    /// which the Orden-to-Insumos and SKUEmpresa-to-InsumosOrden back references need. The three
    /// KnownType entries allow those related types on the navigation members.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Orden))]
    [KnownType(typeof(OrdenInsumoConsumido))]
    [KnownType(typeof(SKUEmpresa))]
    public class OrdenInsumo: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key used by GetHashCode, left out of serialization so the key is
        /// written only under IDOrdenInsumo.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDOrdenInsumo; }
        }
    
        /// <summary>
        /// Static and instance versions report the same key name and that the key is a single
        /// column, for callers with or without an instance.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDOrdenInsumo"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDOrdenInsumo"; } }
    
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
            
    
        /// <summary>
        /// When tracking is on, the key may be changed only while the entity is Added; in any other
        /// tracked state the setter throws before storing, and with tracking off any value is
        /// accepted. No original value is recorded for it.
        /// </summary>
        [DataMember]
        public long IDOrdenInsumo
        {
            get { return _iDOrdenInsumo; }
            set
            {
                if (_iDOrdenInsumo != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDOrdenInsumo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDOrdenInsumo = value;
                    OnPropertyChanged("IDOrdenInsumo");
                }
            }
        }
        private long _iDOrdenInsumo;
    
        /// <summary>
        /// Plain double compare: setting 2.0 over 2.0 is ignored, while any other value records the
        /// old quantity and marks the row Modified.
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
        private double _cantidad;
    
        /// <summary>
        /// Foreign key to Orden. A loaded Orden whose IDOrden differs from the new value is
        /// dropped, except while deserializing, when key and reference arrive separately. For
        /// example, with Orden 3 loaded, setting IDOrden to 4 nulls Orden, and FixupOrden takes
        /// this row out of order 3's Insumos.
        /// </summary>
        [DataMember]
        public long IDOrden
        {
            get { return _iDOrden; }
            set
            {
                if (_iDOrden != value)
                {
                    ChangeTracker.RecordOriginalValue("IDOrden", _iDOrden);
                    if (!IsDeserializing)
                    {
                        if (this.Orden != null && !(this.Orden.IDOrden == value))
                        {
                            this.Orden = null;
                        }
                    }
                    _iDOrden = value;
                    OnPropertyChanged("IDOrden");
                }
            }
        }
        private long _iDOrden;
    
        /// <summary>
        /// Same rule for SKUEmpresa: a mismatching loaded SKUEmpresa is set to null, removing this
        /// row from its InsumosOrden, before the new key is stored.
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
                    if (!IsDeserializing)
                    {
                        if (this.SKUEmpresa != null && !(this.SKUEmpresa.IDSKUEmpresa == value))
                        {
                            this.SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private long _iDSKUEmpresa;
    
        /// <summary>
        /// Audit fields are plain tracked values; nothing in this class assigns them.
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
    
        /// <summary>
        /// byte[] is compared by reference here, so any new array instance counts as a change, even
        /// one with the same bytes.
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
        private byte[] _rowVersion;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference equality guards the setter. Outside ManualPropertySet, the assignment is
        /// followed by FixupOrden, which moves this row between the orders' Insumos lists and
        /// copies IDOrden.
        /// </summary>
        [DataMember]
        public Orden Orden
        {
            get { return _orden; }
            set
            {
                if (!ReferenceEquals(_orden, value))
                {
                    // With ManualPropertySet on, only the field changes: no fixup, no original
                    // value and no notification, so the caller keeps the other side and the key
                    // consistent.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _orden;
                    _orden = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrden(previousValue);
                        OnNavigationPropertyChanged("Orden");
                    }
                }
            }
        }
        private Orden _orden;
    
        /// <summary>
        /// Created lazily and hooked to FixupInsumosConsumidos at creation, so every Add or Remove
        /// on the collection returned here passes through fixup.
        /// </summary>
        [DataMember]
        public TrackableCollection<OrdenInsumoConsumido> InsumosConsumidos
        {
            get
            {
                if (_insumosConsumidos == null)
                {
                    _insumosConsumidos = new TrackableCollection<OrdenInsumoConsumido>();
                    _insumosConsumidos.CollectionChanged += FixupInsumosConsumidos;
                }
                return _insumosConsumidos;
            }
            set
            {
                if (!ReferenceEquals(_insumosConsumidos, value))
                {
                    // Swapping the whole collection is refused while tracking is on, unless
                    // ManualPropertySet is set, because the per-item additions and removals would
                    // not be recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                
                    // The fixup handler is moved from the old collection to the new one, so edits
                    // to a discarded collection no longer change this row's children.
                    if (_insumosConsumidos != null)
                    {
                        _insumosConsumidos.CollectionChanged -= FixupInsumosConsumidos;
                    }
                    _insumosConsumidos = value;
                    if (_insumosConsumidos != null)
                    {
                        _insumosConsumidos.CollectionChanged += FixupInsumosConsumidos;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("InsumosConsumidos");
                }
            }
        }
        private TrackableCollection<OrdenInsumoConsumido> _insumosConsumidos;
    
        /// <summary>
        /// Same pattern as Orden: a reference change runs FixupSKUEmpresa and then raises
        /// PropertyChanged, unless ManualPropertySet is on.
        /// </summary>
        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sKUEmpresa;
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;

        #endregion

        #region ChangeTracking
    
        #region PropertyChanged
        /// <summary>
        /// Every scalar setter ends here. An Unchanged row becomes Modified; Added and Deleted rows
        /// keep their state so an insert stays an insert and a delete is not undone. Listeners are
        /// told afterwards.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Reference and collection changes only notify; the state moves to Modified only through
        /// the key assignment inside the fixup routines.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Exposed only through the interface, so handlers are attached via an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        #endregion
    
        #region ChangeTracker
        /// <summary>
        /// Lazily built the first time it is read, with HandleObjectStateChanging attached, so
        /// callers never see a null tracker from the getter.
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
            // Reattaching the handler on replacement keeps exactly the current tracker able to
            // trigger ClearNavigationProperties.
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
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// On a move to Deleted, clears Orden, SKUEmpresa and the consumed-items collection, so no
        /// live parent list keeps pointing at a deleted row.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
           if (e.NewState == ObjectState.Deleted)
           {
              ClearNavigationProperties();
           }
        }
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// When the entity raising this event moves to Deleted, this row is marked deleted as well
        /// via MarkAsDeleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        #endregion
    
        #endregion

        #region Deserialization Methods
    
        /// <summary>
        /// Set for the span between the two serializer callbacks; while true, all three fixup
        /// routines and the key-consistency checks in IDOrden and IDSKUEmpresa are skipped.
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
            // Fixup is re-enabled before tracking is switched on, so every deserialized instance
            // ends up tracking.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion
    
        #region Navigation Fixup
    
        /// <summary>
        /// All three links are cleared through their normal setters and collection, so the parents'
        /// collections are updated by fixup. IDOrden and IDSKUEmpresa keep their last values.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        { 
            this.Orden = null;
            // Clear empties the child collection; the consumed items are fixed up only through
            // whatever CollectionChanged event the collection raises for it.
            this.InsumosConsumidos.Clear();
            this.SKUEmpresa = null;
        }
    
        /// <summary>
        /// Keeps Orden, IDOrden and both orders' Insumos lists consistent after the reference
        /// changes, and records the old reference.
        /// </summary>
        private void FixupOrden(Orden previousValue)
        {
            if (IsDeserializing)
            {
                //no need to fix up if deserializing
                return;
            }
    
            // Detaching from the previous order first keeps the row from sitting in two orders'
            // Insumos at once.
            if (previousValue != null && previousValue.Insumos.Contains(this))
            {
                previousValue.Insumos.Remove(this);
            }
    
            // The Contains test avoids a duplicate when the order's own collection fixup has
            // already added the row. Copying IDOrden goes through the IDOrden setter, which sees a
            // matching Orden.IDOrden and keeps the reference.
            if (Orden != null)
            {
                if (!Orden.Insumos.Contains(this))
                {
                    Orden.Insumos.Add(this);
                }
                IDOrden = Orden.IDOrden;
            }
            // If the new reference matches the stored original, the original is dropped because
            // the link is back to its starting value; otherwise the previous reference is
            // recorded. For example, X set to Y records X, and Y set back to X removes it.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Orden")
                    && (ChangeTracker.OriginalValues["Orden"] == Orden))
                {
                    ChangeTracker.OriginalValues.Remove("Orden");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Orden", previousValue);
                }
                // Starts tracking on the new order if it is off, so its later edits are recorded
                // as well.
                if (Orden != null && !Orden.ChangeTracker.ChangeTrackingEnabled)
                {
                    Orden.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupOrden for the SKUEmpresa link, its InsumosOrden collection and the
        /// IDSKUEmpresa key.
        /// </summary>
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                //no need to fix up if deserializing
                return;
            }
    
            // For example, switching SKUEmpresa from S1 (ID 10) to S2 (ID 11) removes this row
            // from S1.InsumosOrden, adds it to S2.InsumosOrden, and sets IDSKUEmpresa to 11.
            if (previousValue != null && previousValue.InsumosOrden.Contains(this))
            {
                previousValue.InsumosOrden.Remove(this);
            }
    
            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.InsumosOrden.Contains(this))
                {
                    SKUEmpresa.InsumosOrden.Add(this);
                }
                IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
            }
            // The original SKUEmpresa entry is removed when the link returns to it and recorded
            // otherwise; a new related SKUEmpresa that is not tracking is started.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
                    && (ChangeTracker.OriginalValues["SKUEmpresa"] == SKUEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("SKUEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
                }
                if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKUEmpresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs for every change reported by the InsumosConsumidos collection. Added items get
        /// their Insumo pointed at this row; removed items are let go only if they still point
        /// here.
        /// </summary>
        private void FixupInsumosConsumidos(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                //no need to fix up if deserializing
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.NewItems)
                {
                    // Setting the child's Insumo keeps its back reference in step with this
                    // collection.
                    item.Insumo = this;
                    
                    // Only with tracking on is the child started, if needed, and the addition
                    // recorded, so the change is sent with this row's tracker.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("InsumosConsumidos", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.OldItems)
                {
                    // A removed child may already point at another OrdenInsumo after a move; the
                    // check keeps that newer link from being nulled.
                    if (ReferenceEquals(item.Insumo, this))
                    {
                        item.Insumo = null;
                    }
    
                    // The removal is recorded only while tracking is on; otherwise the child just
                    // leaves the list.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("InsumosConsumidos", item);
                    }
                }
            }
        }

        #endregion
        
        #region GetHashCode
        /// <summary>
        /// IDs above zero hash as the key cast to int, which in the default unchecked context keeps
        /// only the low 32 bits, so 4294967297 hashes as 1. Rows not yet saved, with ID 0 or less,
        /// use the default object hash.
        /// </summary>
        public override int GetHashCode()
        {
            if(this.ID > 0)
                return (int)this.ID;
            
            return base.GetHashCode();
        }
        #endregion
    
    }
}
