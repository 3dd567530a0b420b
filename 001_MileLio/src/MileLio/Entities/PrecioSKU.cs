/*
 * Defines a serializable price entry that ties a ListaPrecio to a SKUEmpresa and holds a price, a
 * percentage, audit fields, spare data slots and a row version. Non-key scalar setters skip equal
 * values; otherwise they pass the old value to the change tracker, assign, and call
 * OnPropertyChanged, which can move the entity to Modified. The navigation setters run fixup
 * methods that keep each parent's collection and the matching foreign-key ID in step and record
 * the previous reference. The deserialization hooks stop fixup and foreign-key resets while data
 * is read in, then switch tracking on. Validation, unique-key rules and equality go through shared
 * helpers.
 */
namespace MileLio.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.ComponentModel;

    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;
    using System.Linq.Expressions;
    using MileLio.Commons.Exceptions.Validation;

    /// <summary>
    /// IsReference keeps object identity during serialization, so the cycle formed by this entity
    /// and the parent collections that contain it can be written. KnownType lets the serializer
    /// resolve both navigation types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ListaPrecio))]
    [KnownType(typeof(SKUEmpresa))]
    public class PrecioSKU: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Holds the key that both ID and IDPrecioSKU return.
        /// </summary>
        private long _iDPrecioSKU;
        private double _porcentaje;
        private decimal _precio;
        private long _iDListaPrecio;
        private long _iDSKUEmpresa;
        private long _usrCreacion;
        private System.DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<System.DateTime> _fechaModificacion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// The setter compares this array by reference, so assigning a new array with the same
        /// bytes still counts as a change.
        /// </summary>
        private byte[] _rowVersion;
        private ListaPrecio _listaPrecio;
        private SKUEmpresa _sKUEmpresa;

        #region Primitive Properties

        /// <summary>
        /// Read-only alias of IDPrecioSKU, used by GetHashCode.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDPrecioSKU; }
        }

        /// <summary>
        /// Gives callers the key property name without needing an instance, and matches
        /// IDPropertyName.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDPrecioSKU"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDPrecioSKU"; }
        }
        /// <summary>
        /// True means the key is the single IDPrecioSKU column.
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
        public long IDPrecioSKU
        {
            get { return _iDPrecioSKU; }
            set
            {
                if (_iDPrecioSKU != value)
                {
                    // After tracking is enabled, the key can change only while the entity is
                    // Added. For example, a tracked Unchanged entity with key 5 throws when set to
                    // 6. An untracked entity can change its key freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property '" + IDPropertyName + "' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDPrecioSKU = value;
                    OnPropertyChanged("IDPrecioSKU");
                }
            }
        }
    
        [DataMember]
        public double Porcentaje
        {
            get { return _porcentaje; }
            set
            {
                if (_porcentaje != value)
                {
                    // The tracker is called before the assignment so it receives the old value.
                    ChangeTracker.RecordOriginalValue("Porcentaje", _porcentaje);
                    _porcentaje = value;
                    OnPropertyChanged("Porcentaje");
                }
            }
        }
    
        [DataMember]
        public decimal Precio
        {
            get { return _precio; }
            set
            {
                if (_precio != value)
                {
                    ChangeTracker.RecordOriginalValue("Precio", _precio);
                    _precio = value;
                    OnPropertyChanged("Precio");
                }
            }
        }
    
        [DataMember]
        public long IDListaPrecio
        {
            get { return _iDListaPrecio; }
            set
            {
                if (_iDListaPrecio != value)
                {
                    ChangeTracker.RecordOriginalValue("IDListaPrecio", _iDListaPrecio);
                    // The reset is skipped during deserialization so that reading the key does not
                    // discard a ListaPrecio reference that was already restored.
                    if (!IsDeserializing)
                    {
                        // A loaded reference whose key disagrees is dropped. For example, with
                        // ListaPrecio at ID 3, setting IDListaPrecio to 4 nulls the reference, and
                        // that fixup removes this entry from list 3's PreciosSKUs. Because a null
                        // reference never writes back to IDListaPrecio, this does not re-enter the
                        // setter.
                        if (ListaPrecio != null && ListaPrecio.IDListaPrecio != value)
                        {
                            ListaPrecio = null;
                        }
                    }
                    _iDListaPrecio = value;
                    OnPropertyChanged("IDListaPrecio");
                }
            }
        }

        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    // Same rule as IDListaPrecio: when not deserializing, a SKUEmpresa whose key
                    // differs from the new value is detached before the key is stored.
                    if (!IsDeserializing)
                    {
                        if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
                        {
                            SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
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
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Reference comparison, as noted on the field.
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
        public ListaPrecio ListaPrecio
        {
            get { return _listaPrecio; }
            set
            {
                if (!ReferenceEquals(_listaPrecio, value))
                {
                    ListaPrecio previousValue = null;
                    // While ManualPropertySet is true, the field is only assigned. Fixup,
                    // original-value recording and notification are all skipped, so previousValue
                    // is not needed.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _listaPrecio;
                    }
                    _listaPrecio = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners see parent collections
                        // and IDListaPrecio already consistent.
                        FixupListaPrecio(previousValue);
                        OnNavigationPropertyChanged("ListaPrecio");
                    }
                }
            }
        }
    
        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    SKUEmpresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _sKUEmpresa;
                    }
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Same order as ListaPrecio: the collections and IDSKUEmpresa are fixed
                        // before listeners are told.
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Any scalar change sets Unchanged to Modified. Added and Deleted are kept, so a new
        /// entity still inserts and a deleted one still deletes.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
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
    	/// Reference changes only raise the event and leave the state alone. Their effect reaches
    	/// the state through the foreign-key setters that fixup calls.
    	/// </summary>
    	protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation, so the event is reachable only through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged{ add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
    
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created lazily, so every access path has a tracker. The setter moves the state-change
        /// handler to the new tracker, so a replaced tracker no longer clears this entity's
        /// references.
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
        /// When the entity moves to Deleted, its references are cleared, and fixup then removes it
        /// from both parents' collections.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Lets a parent cascade its deletion: this entity is marked deleted when the sender
        /// becomes Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set by the serialization callbacks below, and read by the foreign-key setters and the
        /// fixup methods.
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
            IsDeserializing = false;
            // Tracking starts only after every member is read, so the assignments made during
            // deserialization are not recorded as changes. After this point, key changes throw
            // unless the entity is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Uses the public setters rather than the fields, so fixup runs and the parent collections
        /// are updated.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            ListaPrecio = null;
            SKUEmpresa = null;
        }
 
         #endregion
        #region Association Fixup
    
        private void FixupListaPrecio(ListaPrecio previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Detaches this entry from the parent it had before.
            if (previousValue != null && previousValue.PreciosSKUs.Contains(this))
            {
                previousValue.PreciosSKUs.Remove(this);
            }
    
            if (ListaPrecio != null)
            {
                if (!ListaPrecio.PreciosSKUs.Contains(this))
                {
                    ListaPrecio.PreciosSKUs.Add(this);
                }
                // Copies the parent's key through the IDListaPrecio setter. The values match, so
                // that setter does not null the reference again.
                IDListaPrecio = ListaPrecio.IDListaPrecio;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Assigning back to the recorded original reference drops the entry. So a change
                // from A to B and back to A leaves no recorded change for ListaPrecio.
                if (ChangeTracker.OriginalValues.ContainsKey("ListaPrecio") 
                    && ChangeTracker.OriginalValues["ListaPrecio"] == ListaPrecio)
                {
                    ChangeTracker.OriginalValues.Remove("ListaPrecio");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ListaPrecio", previousValue);
                }
                // A newly attached parent that is not yet tracked starts tracking, so its later
                // changes are recorded too.
                if (ListaPrecio != null && !ListaPrecio.ChangeTracker.ChangeTrackingEnabled)
                {
                    ListaPrecio.StartTracking();
                }
            }
        }
    
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Mirrors FixupListaPrecio for the SKUEmpresa side and its Precios collection.
            if (previousValue != null && previousValue.Precios.Contains(this))
            {
                previousValue.Precios.Remove(this);
            }
    
            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.Precios.Contains(this))
                {
                    SKUEmpresa.Precios.Add(this);
                }
                // Routed through the IDSKUEmpresa setter with a matching value, so the reference
                // is kept.
                IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A return to the original SKUEmpresa clears the recorded entry. Any other change
                // records the previous reference.
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa") 
                    && ChangeTracker.OriginalValues["SKUEmpresa"] == SKUEmpresa)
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

        #endregion

        /// <summary>
        /// A saved entity hashes by its key truncated to int, for example ID 42 gives 42. An entity
        /// with ID 0 falls back to the reference-based hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID > 0 ? (int)ID : base.GetHashCode();
        }

        /// <summary>
        /// Both fields already hold zero, and 0.00M equals 0M, so these setters find no change:
        /// nothing is recorded and the state is not touched.
        /// </summary>
        public PrecioSKU()
        {
            this.Precio = 0.00M;
            this.Porcentaje = 0;
        }

        /// <summary>
        /// References are checked in order, so when both are missing the exception names
        /// ListaPrecio.
        /// </summary>
        public void Validate()
        {
            if (this.ReferenceNulleableID<PrecioSKU, ListaPrecio>(x => x.ListaPrecio) == null)
                throw new InvalidPropertyValueException(this, "ListaPrecio");
			if (this.ReferenceNulleableID<PrecioSKU, SKUEmpresa>(x => x.SKUEmpresa) == null)
                throw new InvalidPropertyValueException(this, "SKUEmpresa");
        }

        /// <summary>
        /// With SKUEmpresa loaded, returns its Nombre. Otherwise it builds text from the fields in
        /// current-culture format: IDSKUEmpresa 7, Precio 12.50 and Porcentaje 10 give "7 - 12.50
        /// (10 %)".
        /// </summary>
        public override string ToString()
        {
            return this.SKUEmpresa != null ?
                this.SKUEmpresa.Nombre :
                this.IDSKUEmpresa.ToString() + " - " + this.Precio.ToString() + " (" + this.Porcentaje.ToString() + " %)";
        }

        /// <summary>
        /// Declares one constraint: the pair of SKUEmpresa and ListaPrecio must be unique, so a SKU
        /// has at most one price per list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>
            {
                new UniqueConstraint<PrecioSKU>(null, x => x.SKUEmpresa, x => x.ListaPrecio),
            };
        }

        /// <summary>
        /// Plain properties with no DataMember and no change tracking. This class never sets them,
        /// so they hold whatever callers assign.
        /// </summary>
        public decimal OriginalPrecio { get; set; }
        public double OriginalPorcentaje { get; set; }

        /// <summary>
        /// Equality is delegated to the shared IsEntityEqual helper.
        /// </summary>
        public override bool Equals(Object o)
        {
            return this.IsEntityEqual(o);
        }
    }
}
