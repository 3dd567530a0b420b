/*
 * Represents a directed link between two products, an origin and a destination. It carries a
 * description and audit fields, and its key is the pair of product IDs. Each scalar setter hands
 * the old value to ChangeTracker and then calls OnPropertyChanged, which marks the entity Modified
 * unless it is Added or Deleted. The two navigation setters call their Fixup method. That method
 * moves this link between the products' ProductosRelacionadosOrigen or
 * ProductosRelacionadosDestino collections and copies the product ID into the matching key.
 * Deserialization hooks suspend the fixups and switch tracking on at the end, and the ISTEntity
 * members add validation and a uniqueness rule over the two product IDs.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// Serialized as a data contract with object references preserved, so a Producto that points
    /// back to this link can be written without looping. Producto is declared a known type because
    /// it is the type of both navigation properties.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Runtime.Serialization.KnownType(typeof(Producto))]
    public class ProductoRelacionado : IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        
        /// <summary>
        /// The key is the pair IDProductoOrigen and IDProductoDestino, so this single-ID accessor
        /// always throws. It is also left out of serialization.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get
            {
                throw new global::MileLio.Commons.Exceptions.ErrorDeProgramacionException("La entidad 'ProductoRelacionado' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'");
            }
        }

        /// <summary>
        /// Always false, reporting that the entity has no single ID property. ID and IDPropertyName
        /// both throw for that reason.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Instance counterpart of StaticHasOnePropertyID, also always false.
        /// </summary>
        public bool HasOnePropertyID
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Throws like ID, since no single property name can describe a two-column key.
        /// </summary>
        public string IDPropertyName
        {
            get
            {
                throw new global::MileLio.Commons.Exceptions.ErrorDeProgramacionException("La entidad 'ProductoRelacionado' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'");
            }
        }

        /// <summary>
        /// One half of the composite key. Once tracking is on, a changed value is rejected unless
        /// the entity is Added. For example, a tracked Unchanged link whose origin ID is 5 throws
        /// when set to 6, while an Added one accepts the new value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDProductoOrigen
        {
            get
            {
                return _iDProductoOrigen;
            }
            set
            {
                // Assigning the same value does nothing: no check, no recording and no event.
                if (_iDProductoOrigen != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new global::System.InvalidOperationException("The property 'IDProductoOrigen' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization, a loaded ProductoOrigen whose IDProducto no longer
                    // matches is dropped, so the key and the navigation never point at different
                    // products. During deserialization the reference is kept exactly as it
                    // arrives.
                    if (!IsDeserializing)
                    {
                        if (this.ProductoOrigen != null && this.ProductoOrigen.IDProducto != value)
                        {
                            this.ProductoOrigen = null;
                        }
                    }
                    // Unlike Descripcion and the audit fields, key changes are not passed to
                    // RecordOriginalValue. They still go through OnPropertyChanged.
                    _iDProductoOrigen = value;
                    OnPropertyChanged("IDProductoOrigen");
                }
            }
        }
        private long _iDProductoOrigen;
        
        /// <summary>
        /// Second half of the key, with the same rules as IDProductoOrigen, checked against
        /// ProductoDestino.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDProductoDestino
        {
            get
            {
                return _iDProductoDestino;
            }
            set
            {
                if (_iDProductoDestino != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new global::System.InvalidOperationException("The property 'IDProductoDestino' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        if (this.ProductoDestino != null && this.ProductoDestino.IDProducto != value)
                        {
                            this.ProductoDestino = null;
                        }
                    }
                    _iDProductoDestino = value;
                    OnPropertyChanged("IDProductoDestino");
                }
            }
        }
        private long _iDProductoDestino;
        
        /// <summary>
        /// Each plain property from here on follows the same pattern. It skips equal values, hands
        /// the previous value to ChangeTracker.RecordOriginalValue, stores the new value, then
        /// notifies.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                if (_descripcion != value)
                {
                    // Recorded before the assignment so the tracker receives the value being
                    // replaced, not the new one.
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
        {
            get
            {
                return _usrCreacion;
            }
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FechaCreacion
        {
            get
            {
                return _fechaCreacion;
            }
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
        private global::System.DateTime _fechaCreacion;
        
        /// <summary>
        /// Nullable comparison: going from null to a value or back counts as a change, while two
        /// nulls do not.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> UsrModificacion
        {
            get
            {
                return _usrModificacion;
            }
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
        private global::System.Nullable<long> _usrModificacion;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaModificacion
        {
            get
            {
                return _fechaModificacion;
            }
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
        private global::System.Nullable<global::System.DateTime> _fechaModificacion;
        
        /// <summary>
        /// Arrays are compared by reference here. Assigning a new array with identical bytes still
        /// counts as a change and is recorded.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
        
        /// <summary>
        /// Reference equality decides whether anything changed, so assigning an equal but distinct
        /// Producto instance still runs the fixup.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Producto ProductoOrigen
        {
            get
            {
                return _productoOrigen;
            }
            set
            {
                if (!ReferenceEquals(_productoOrigen, value))
                {
                    // For a tracked entity that is not Added, a new origin must carry the
                    // IDProducto already held in the key, because the key itself cannot change.
                    // For example, key 5 accepts any Producto with ID 5 but throws for ID 7.
                    // Clearing to null is allowed, and the check is skipped while
                    // ManualPropertySet is on.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (IDProductoOrigen != value.IDProducto)
                        {
                            throw new global::System.InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    // With ManualPropertySet on, only the field is set: no previous value is kept,
                    // no fixup runs and no event fires. Collections and key are left for the
                    // caller to align.
                    Producto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _productoOrigen;
                    }
                    _productoOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs before the event so listeners already see the updated
                        // collections and IDProductoOrigen.
                        FixupProductoOrigen(previousValue);
                        OnNavigationPropertyChanged("ProductoOrigen");
                    }
                }
            }
        }
        private Producto _productoOrigen;
        
        /// <summary>
        /// Same rules as ProductoOrigen, applied against IDProductoDestino and
        /// ProductosRelacionadosDestino.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Producto ProductoDestino
        {
            get
            {
                return _productoDestino;
            }
            set
            {
                if (!ReferenceEquals(_productoDestino, value))
                {
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (IDProductoDestino != value.IDProducto)
                        {
                            throw new global::System.InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    Producto previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _productoDestino;
                    }
                    _productoDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProductoDestino(previousValue);
                        OnNavigationPropertyChanged("ProductoDestino");
                    }
                }
            }
        }
        private Producto _productoDestino;
        /// <summary>
        /// This event is raised when a property is changed and it will result in the entity being marked as Modified.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        
        /// <summary>
        /// Backing delegate for the explicitly implemented INotifyPropertyChanged.PropertyChanged.
        /// Subscribers reach it only through the interface, while both raise methods invoke it
        /// directly.
        /// </summary>
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        ///     This method is called when a change has been made that will result in the entity
        ///     being marked as Modified.
        /// </summary>
        /// <remarks>
        ///     This method may be called multiple times in a single property change so custom logic
        ///     should take this into account.
        /// </remarks>
        /// <param name="propertyName">The name of the property that was changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted take precedence: a new entity stays Added and a deleted one stays
            // Deleted. Any other state, including Unchanged, becomes Modified.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // The delegate is null while nobody is subscribed, hence the check.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        ///     This method is called when a model property changed that will not result in the entity being marked as Modified.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed.</param>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            // Raises the same event but leaves ChangeTracker.State alone. A navigation change can
            // still mark the entity Modified indirectly, when its fixup rewrites a key to a
            // different value.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily on first read and wired to HandleObjectStateChanging. Reading
                // ChangeTracker, as every setter does, never yields null, even after null was
                // assigned.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the state-change subscription from the old instance
                // to the new one. A discarded tracker can then no longer clear this entity's
                // navigations.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        ///     This method is called when the state of the ChangeTracker is changing.
        /// </summary>
        /// <param name="sender">The object that raised this event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted has an effect. Both navigation references are nulled, which
            // through the fixups removes this link from both products' collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        ///     Marks this entity as deleted when the object it depends on is deleted.
        /// </summary>
        /// <param name="sender">The object that raised this event.</param>
        /// <param name="e">The event arguments.</param>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the transition to Deleted cascades; any other new state of the source is
            // ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #region NavigationProperties setup
        
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Set before members are filled in. The key setters then keep incoming navigation
            // references, and the fixups return early instead of editing collections of partly
            // built objects.
            IsDeserializing = true;
        }

        [global::System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // Clears the flag and turns tracking on, so a deserialized entity tracks every change
            // made after it arrives.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// A protected property for determining if the entity is being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        ///     Clears all of the model's reference navigation properties.
        /// </summary>
        /// <remarks>
        ///     When overriding this method, set all navigation properties to their default values.
        ///     Do not manually clear collection navigation properties.
        /// </remarks>
        protected virtual void ClearNavigationProperties()
        {
            // Each assignment goes through its setter. Unless ManualPropertySet is on, the fixups
            // detach this link from both products and record the old references.
            this.ProductoOrigen = null;
            this.ProductoDestino = null;
        }

        /// <summary>
        /// This method is used by the navigation properties setters to set up the opposite sides of the relationship.
        /// </summary>
        /// <param name="previousValue">Previous value of the navigation property.</param>
        private void FixupProductoOrigen(Producto previousValue)
        {
            // While deserializing, collections, keys and original values are taken as they arrive,
            // so nothing is adjusted here.
            if (IsDeserializing)
            {
                return;
            }

            // Detaches from the old product first. The Contains guard makes this a no-op when the
            // link is already gone.
            if (previousValue != null && previousValue.ProductosRelacionadosOrigen.Contains(this))
            {
                previousValue.ProductosRelacionadosOrigen.Remove(this);
            }

            if (ProductoOrigen != null)
            {
                // The guard keeps the link from appearing twice, for example when the product's
                // collection already holds it.
                if (!ProductoOrigen.ProductosRelacionadosOrigen.Contains(this))
                {
                    ProductoOrigen.ProductosRelacionadosOrigen.Add(this);
                }

                // Copies the product's ID into the key through the IDProductoOrigen setter. For a
                // tracked non-Added entity, that setter's check cannot fire here, because the
                // ProductoOrigen setter already required matching IDs. Clearing the navigation
                // leaves the key unchanged.
                IDProductoOrigen = ProductoOrigen.IDProducto;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original equals the product now set, the navigation is back where
                // it started, so the entry is removed; otherwise the previous reference is
                // recorded. For example, if A was stored when moving A to B, moving back from B to
                // A finds A and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("ProductoOrigen") &&
                    ChangeTracker.OriginalValues["ProductoOrigen"] == ProductoOrigen)
                {
                    ChangeTracker.OriginalValues.Remove("ProductoOrigen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProductoOrigen", previousValue);
                }
                // A newly attached product that is not yet tracked has tracking started, so later
                // edits through it are tracked too.
                if (ProductoOrigen != null && !ProductoOrigen.ChangeTracker.ChangeTrackingEnabled)
                {
                    ProductoOrigen.StartTracking();
                }
            }
        }

        /// <summary>
        /// This method is used by the navigation properties setters to set up the opposite sides of the relationship.
        /// </summary>
        /// <param name="previousValue">Previous value of the navigation property.</param>
        private void FixupProductoDestino(Producto previousValue)
        {
            // Mirror of FixupProductoOrigen for the destination side, using
            // ProductosRelacionadosDestino and IDProductoDestino.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ProductosRelacionadosDestino.Contains(this))
            {
                previousValue.ProductosRelacionadosDestino.Remove(this);
            }

            if (ProductoDestino != null)
            {
                if (!ProductoDestino.ProductosRelacionadosDestino.Contains(this))
                {
                    ProductoDestino.ProductosRelacionadosDestino.Add(this);
                }

                // Same reasoning as the origin side: the ProductoDestino setter has already
                // ensured this cannot trip the key check.
                IDProductoDestino = ProductoDestino.IDProducto;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Same revert-or-record rule as for ProductoOrigen.
                if (ChangeTracker.OriginalValues.ContainsKey("ProductoDestino") &&
                    ChangeTracker.OriginalValues["ProductoDestino"] == ProductoDestino)
                {
                    ChangeTracker.OriginalValues.Remove("ProductoDestino");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ProductoDestino", previousValue);
                }
                if (ProductoDestino != null && !ProductoDestino.ChangeTracker.ChangeTrackingEnabled)
                {
                    ProductoDestino.StartTracking();
                }
            }
        }

        #endregion

        /// <summary>
        /// The default object hash, consistent with Equals, which only returns true for the same
        /// instance.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// First rejects anything that is not an ISTEntity of exactly the same runtime type, then
        /// rejects when a loaded product differs by Producto.Equals. It finally returns reference
        /// identity, so two distinct links to the same products compare unequal; the product checks
        /// can only produce an early false.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is ISTEntity))
            {
                return false;
            }
            if (o == null || (this.GetType() != o.GetType()))
                return false;

            if (ProductoDestino != null && !ProductoDestino.Equals((o as ProductoRelacionado).ProductoDestino))
                return false;

            if (ProductoOrigen != null && !ProductoOrigen.Equals((o as ProductoRelacionado).ProductoOrigen))
                return false;

            return this == o;
        }

        void ISTEntity.Validate()
        {
            // The description is normalized and written back through its setter. Validation can
            // therefore record a change and mark the entity Modified when the value differs.
            this.Descripcion = this.Descripcion.TrimOrEmpty();

            // A side counts as present if its key is non-zero or its navigation is loaded, and
            // only both missing fails. For example, IDProductoDestino 0 with ProductoDestino null
            // throws, while ID 0 with a new Producto attached passes. The destination is checked
            // first, so when both sides are missing the error names ProductoDestino.
            if (IDProductoDestino == 0 && ProductoDestino == null)
                throw new InvalidPropertyValueException(this, nameof(ProductoDestino));

            if (IDProductoOrigen == 0 && ProductoOrigen == null)
                throw new InvalidPropertyValueException(this, nameof(ProductoOrigen));

            // Checked on the normalized value from the first step.
            if (string.IsNullOrEmpty(Descripcion))
                throw new InvalidPropertyValueException(this, nameof(Descripcion));

            // Rejects a link from a product to itself, judged by Producto.Equals on the loaded
            // references. When ProductoOrigen is null the check is skipped. The exception carries
            // the offending destination.
            if (this.ProductoOrigen != null && this.ProductoOrigen.Equals(ProductoDestino))
                throw new InvalidPropertyValueException(this, nameof(ProductoDestino), this.ProductoDestino);
        }

        List<UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            var res = new List<UniqueConstraint>();

            // A single constraint over the pair of origin and destination product IDs. They are
            // read through the navigation properties rather than the key fields, and the first
            // argument is null.
            res.Add(new UniqueConstraint<ProductoRelacionado>(null, x => x.ProductoOrigen.IDProducto, x => x.ProductoDestino.IDProducto));

            return res;
        }


        public override string ToString()
        {
            // Null navigations add empty text. For example, description Accesorio with no origin
            // gives "Accesorio:  --> " followed by the destination's text.
            return this.Descripcion + ": " + this.ProductoOrigen?.ToString() + " --> " + this.ProductoDestino?.ToString() ;
        }
    }
}
