/*
 * Holds a TipoFalla record as a self-tracking, serializable entity that owns a collection of
 * FallaMercaderia items. Its fields are a name, a description, audit fields, six data slots, a row
 * version and a Borrado flag. Scalar setters record the old value in the lazily created
 * ObjectChangeTracker and route through OnPropertyChanged, which marks the entity Modified unless
 * it is Added or Deleted. Changes to FallasMercaderia flow through FixupFallasMercaderia, which
 * points each added item back at this entity, starts its tracking and logs additions and removals;
 * a move to Deleted empties that collection. Validate trims and length-checks the text fields, and
 * GetUniqueKeyProperties returns one constraint built on Nombre.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// KnownType lets the serializer accept FallaMercaderia instances reached through
    /// FallasMercaderia, and IsReference lets the two-way links between this entity and its items
    /// serialize as references.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(FallaMercaderia))]
    public class TipoFalla : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
    	/// <summary>
    	/// Read-only mirror of _iDTipoFalla, kept out of the contract because IDTipoFalla already
    	/// carries the value.
    	/// </summary>
    	[IgnoreDataMember]
        public long ID
        {
            get { return _iDTipoFalla; }
        }
    	/// <summary>
    	/// Static and instance forms return the same key column name, so callers can ask with or
    	/// without an instance.
    	/// </summary>
    	[DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDTipoFalla"; }
        }
    	[IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDTipoFalla"; }
        }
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
        public long IDTipoFalla
        {
            get
            {
                return _iDTipoFalla;
            }
            set
            {
                if (_iDTipoFalla != value)
                {
                    // Key edits are allowed only while tracking is off or while the entity is
                    // Added; otherwise the setter throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTipoFalla' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDTipoFalla = value;
                    OnPropertyChanged("IDTipoFalla");
                }
            }
        }
        private long _iDTipoFalla;
    
    	[DataMember]
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                // Strings compare by value, so assigning an equal string records nothing and
                // raises no event.
                if (_nombre != value)
                {
                    // The old value must be recorded before the field is overwritten, or the
                    // tracker would keep the new value as the original.
                    ChangeTracker.RecordOriginalValue("Nombre", _nombre);
                    _nombre = value;
                    OnPropertyChanged("Nombre");
                }
            }
        }
        private string _nombre;
    
    	[DataMember]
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
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }
        private string _descripcion;
    
    	[DataMember]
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
    
    	[DataMember]
        public System.DateTime FechaCreacion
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
        private System.DateTime _fechaCreacion;
    
    	[DataMember]
        public Nullable<long> UsrModificacion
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
        private Nullable<long> _usrModificacion;
    
    	[DataMember]
        public Nullable<System.DateTime> FechaModificacion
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
        private Nullable<System.DateTime> _fechaModificacion;
    
    	[DataMember]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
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
            get
            {
                return _dato2;
            }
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
            get
            {
                return _dato3;
            }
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
            get
            {
                return _dato4;
            }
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
            get
            {
                return _dato5;
            }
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
            get
            {
                return _dato6;
            }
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
            get
            {
                return _rowVersion;
            }
            set
            {
                // Arrays compare by reference, so a new array with identical bytes still counts as
                // a change, and edits inside the current array are not seen.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;
    
    	[DataMember]
        public bool Borrado
        {
            get
            {
                return _borrado;
            }
            set
            {
                // Borrado is tracked like any scalar: flipping it records the old value and marks
                // the entity Modified; nothing in this class filters on it.
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;
    
    	[DataMember]
        public TrackableCollection<FallaMercaderia> FallasMercaderia
        {
            get
            {
                // Created on first read and wired to FixupFallasMercaderia at once, so items added
                // to a fresh collection get their back-reference and tracking like any others.
                if (_fallasMercaderia == null)
                {
                    _fallasMercaderia = new TrackableCollection<FallaMercaderia>();
                    _fallasMercaderia.CollectionChanged += FixupFallasMercaderia;
                }
                return _fallasMercaderia;
            }
            set
            {
                if (!ReferenceEquals(_fallasMercaderia, value))
                {
                    // Replacing the whole collection is refused while tracking is on unless the
                    // tracker's ManualPropertySet flag is set. Assignment raises no
                    // CollectionChanged, so items already inside a replacement collection never
                    // pass through FixupFallasMercaderia and get no back-reference or addition
                    // record.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    				
                    // The fixup handler moves from the old collection to the new one, so later
                    // edits to a discarded collection no longer touch this entity; a null value
                    // leaves the field null until the getter creates an empty collection.
                    if (_fallasMercaderia != null)
                    {
                        _fallasMercaderia.CollectionChanged -= FixupFallasMercaderia;
                    }
                    _fallasMercaderia = value;
                    if (_fallasMercaderia != null)
                    {
                        _fallasMercaderia.CollectionChanged += FixupFallasMercaderia;
                    }
                    // The notification is skipped under ManualPropertySet, and since it goes
                    // through OnNavigationPropertyChanged it never marks the entity Modified.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("FallasMercaderia");
                }
            }
        }
        private TrackableCollection<FallaMercaderia> _fallasMercaderia;
    
        #region INotifyPropertyChanged
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states are kept; any other state becomes Modified before listeners
            // are told of the change.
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
        /// Raises the event without touching the tracker state, so navigation changes alone never
        /// mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation: subscribers attach through INotifyPropertyChanged, and both
        /// raise methods invoke the private backing event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion
    
        #region ChangeTracking
    	[DataMember]
        public ObjectChangeTracker ChangeTracker 
        {
            get
            {
                // Lazily created so setters and OnDeserializedMethod always have a tracker, and
                // subscribed immediately so a move to Deleted reaches HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing from the old tracker stops a discarded tracker from triggering
                // cleanup on this entity; null leaves the field empty until the next get.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // A transition to Deleted runs ClearNavigationProperties, which empties
            // FallasMercaderia; other transitions leave the collection alone.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the principal's move to Deleted cascades to this entity; other state changes
            // are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion
    
        #region Deserialization Methods
            
        /// <summary>
        /// This method is called during the object graph deserialization process. The
        /// ObjectChangeTracker is set to null while the object graph is being deserialized
        /// so that it does not conflict with the values being restored. This method
        /// is necessary in order to reset the change tracker to other Entities.
        /// This new ObjectChangeTracker created should have ChangeTrackingEnabled = true
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    	[OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is restored, so FixupFallasMercaderia returns early while the
            // collection is filled from the stream.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Once the graph is restored the flag drops and tracking is enabled; items added
            // during deserialization were not given a back-reference or tracking by this entity's
            // fixup.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    
    
        /// <summary>
        /// Nulls out any reference navigation properties that have their corresponding foreign keys mapped.  
        /// This method is called as part of the cleanup performed when an object is delete from a graph.
        /// If an object is being tracked independent of any other object graph, it is recommended you call
        /// 'MarkAsDetached' against the object instead of Delete.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // FallasMercaderia is the only navigation this entity owns, so emptying it is the
            // whole of the delete cleanup.
            FallasMercaderia.Clear();
        }
    
    
        #region Navigation Fixup
        private void FixupFallasMercaderia(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                //This is to handle fixup when deserialization occurs. Because the object graph is
                //being reconstructed, the related objects will be added to the graph before the 
                //snapshot values have been read in, so there is no good way to know if a delete occurred
                //at the time this method is called. We need to wait until all objects are materialized
                //before the delete operation is performed. If the delete happens as the objects
                //are being fixed up, the snapshot data will reintroduce the relationship, and the delete
                //will not be persisted to the database.
                return;
            }
    
            // NewItems and OldItems are each null when the change carries none, so adds and
            // removes take one branch each and a replace passes through both.
            if (e.NewItems != null)
            {
                foreach (FallaMercaderia item in e.NewItems)
                {
                    // Setting the item's TipoFalla keeps both ends of the relationship in step,
                    // whether or not tracking is on.
                    item.TipoFalla = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An item starts tracking only when this entity is tracking; an untracked
                        // item is switched on first, then the addition is logged under the
                        // collection's property name.
                        if (item.ChangeTracker.ChangeTrackingEnabled is false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FallasMercaderia", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (FallaMercaderia item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an item
                    // already moved elsewhere keeps its new owner. Example: item X is added to B,
                    // setting X.TipoFalla to B; when A later removes X, X.TipoFalla is B, not A,
                    // and stays B.
                    if (ReferenceEquals(item.TipoFalla, this))
                    {
                        item.TipoFalla = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // Removals are logged whenever this entity is tracking, even for items
                        // whose back-reference pointed elsewhere.
                        ChangeTracker.RecordRemovalFromCollectionProperties("FallasMercaderia", item);
                    }
                }
            }
        }
        #endregion

    
        public override int GetHashCode()
        {
            // Positive IDs hash to themselves (ID 7 gives 7); ID 0 or below uses the reference
            // hash. Since the hash changes once a key is assigned, set the ID before using the
            // entity in a hash set or dictionary.
            return ID > 0? (int)ID : base.GetHashCode();
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // A new list is built on every call and holds one constraint on Nombre, created with a
            // null first argument; callers may change the returned list without affecting later
            // calls.
            List<UniqueConstraint> uniquekeys = new List<UniqueConstraint>();
            uniquekeys.Add(new UniqueConstraint<TipoFalla>(null, x => x.Nombre));
            return uniquekeys;
        }

        public void Validate()
        {
            // Trimming assigns through the setters, so a value that changes, such as "  Rotura "
            // becoming "Rotura", records its original and marks a tracked entity Modified;
            // already-trimmed values cause no change.
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            Descripcion = StringUtils.TrimOrEmpty(Descripcion);

            // Checked after trimming, so a whitespace-only Nombre is rejected as empty.
            if (string.IsNullOrEmpty(Nombre))
                throw new InvalidPropertyValueException(this, "Nombre");

            // Length is measured on the trimmed text: 301 characters fails, reporting 301 and the
            // 300 limit, while exactly 300 passes.
            if (Nombre.Length > 300)
                throw new InvalidPropertyValueException(this, "Nombre", Nombre.Length, 300);

            // Descripcion may be empty; only a length above 500 is rejected, reported with the
            // actual length and the limit.
            if (Descripcion != null && Descripcion.Length > 500)
                throw new InvalidPropertyValueException(this, "Descripcion", Descripcion.Length, 500);
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual; keep it consistent with GetHashCode above,
            // which hashes by ID once the ID is positive.
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns Nombre as stored, which is null until a name has been set.
        /// </summary>
        public override string ToString() { return this.Nombre; }
    }
}
