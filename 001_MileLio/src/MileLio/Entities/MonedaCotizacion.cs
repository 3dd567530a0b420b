/*
 * Represents a tracked entity that holds a date, two decimal amounts (Compra and Venta) and audit
 * fields, with references to one Moneda and one Sucursal and a collection of FacturaMedioPago
 * items. The scalar setters record the previous value in the ObjectChangeTracker, and
 * OnPropertyChanged then moves an unchanged or modified entity to Modified. The navigation setters
 * call fixup methods that keep both ends of each association and the foreign-key ids consistent,
 * and they start tracking on newly attached objects. While DataContract deserialization runs, the
 * IsDeserializing flag suppresses that fixup; when it finishes, change tracking is switched on.
 * Validate, GetUniqueKeyProperties, GetHashCode and Equals give generic persistence code its
 * checks and identity.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions.Validation;


namespace MileLio.Entities
{
	/// <summary>
	/// No Description
	/// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(Moneda))]
    [KnownType(typeof(Sucursal))]
	public class MonedaCotizacion: IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
    
        #region Primitive Properties

		
    	/// <summary>
    	/// ID and IDMonedaCotizacion both read and write this one field. ID is a read-only alias
    	/// that is kept out of serialization.
    	/// </summary>
    	private long _iDMonedaCotizacion;
        [IgnoreDataMember]
    	public long ID
        {
			get { return _iDMonedaCotizacion; }
        }
        /// <summary>
        /// These members expose the key column name as a string and report a single-property key,
        /// so generic code can find the key from the type alone or from an instance.
        /// </summary>
        [DataMember]
        public static String StaticIDPropertyName { get { return "IDMonedaCotizacion"; } }
        [IgnoreDataMember]
        public String IDPropertyName { get { return "IDMonedaCotizacion"; } }
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }		

        [DataMember]
    	public long IDMonedaCotizacion
        {
			get { return _iDMonedaCotizacion; }
    		set
    		{
    			if (_iDMonedaCotizacion != value)
    			{
    				// A key change is allowed only while tracking is off or the entity is still
    				// Added; otherwise the setter throws. Unlike the other setters, it records no
    				// original value.
    				if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
    				{
    					throw new InvalidOperationException("The property 'IDMonedaCotizacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    				}
                    _iDMonedaCotizacion = value;
    			    OnPropertyChanged("IDMonedaCotizacion");
        		}
        	}
        }
		
    	private DateTime _fecha;
        [DataMember]
    	public DateTime Fecha
        {
			get 
			{ 
				 return _fecha; 
			}
    		set
    		{
    			if (_fecha != value)
    			{
					// The old value is recorded before the field is overwritten, so the tracker
					// keeps the previous value. OnPropertyChanged afterwards flips the state to
					// Modified.
					ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                    _fecha = value;
    			    OnPropertyChanged("Fecha");
    			    
    			    
        		}
        	}
        }
    	
    	private decimal _compra;
        [DataMember]
    	public decimal Compra
        {
			get 
			{ 
				 return _compra; 
			}
    		set
    		{
    			if (_compra != value)
    			{
					// The amount is stored exactly as given. The setter checks no range or sign,
					// and it does not compare Compra with Venta.
					ChangeTracker.RecordOriginalValue("Compra", _compra);
                    _compra = value;
    			    OnPropertyChanged("Compra");
    			    
    			    
        		}
        	}
        }
    	
    	private decimal _venta;
        [DataMember]
    	public decimal Venta
        {
			get 
			{ 
				 return _venta; 
			}
    		set
    		{
    			if (_venta != value)
    			{
					ChangeTracker.RecordOriginalValue("Venta", _venta);
                    _venta = value;
    			    OnPropertyChanged("Venta");
    			    
    			    
        		}
        	}
        }

    

		
    	private long _iDMoneda;
        [DataMember]
    	public long IDMoneda
        {
			get { return _iDMoneda; }
    		set
    		{
    			if (_iDMoneda != value)
    			{
					ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
					// The check is skipped during deserialization because members can arrive in
					// any order, and the reference may be restored before the id. Otherwise a
					// loaded Moneda with a different id is dropped. For example, if IDMoneda is 3,
					// Moneda.IDMoneda is 3 and you assign 5, Moneda becomes null, which removes
					// this entity from the old Moneda's collection, and then IDMoneda becomes 5.
					if (!IsDeserializing)
					{
					    if (Moneda != null && Moneda.IDMoneda != value)
						{
							Moneda = null;
						}
					}
                    _iDMoneda = value;
    			    OnPropertyChanged("IDMoneda");
    			    
    			    
        		}
        	}
        }		
		
    	private long _iDSucursal;
        [DataMember]
    	public long IDSucursal
        {
			get { return _iDSucursal; }
    		set
    		{
    			if (_iDSucursal != value)
    			{
					ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
					if (!IsDeserializing)
					{
					    // This follows the same rule as IDMoneda. A Sucursal whose id differs from
					    // the new value is detached first, so the id and the reference never
					    // disagree afterwards.
					    if (Sucursal != null && Sucursal.IDSucursal != value)
						{
							Sucursal = null;
						}
					}
                    _iDSucursal = value;
    			    OnPropertyChanged("IDSucursal");
    			    
    			    
        		}
        	}
        }
    	
    	private long _usrCreacion;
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
    	
    	private DateTime _fechaCreacion;
        [DataMember]
    	public DateTime FechaCreacion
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
    	
    	
    	private Nullable<long> _usrModificacion;
        [DataMember]
    	public Nullable<long> UsrModificacion
        {
			get 
			{ 
				 return _usrModificacion; 
			}
    		set
    		{
    			// The comparison on Nullable values is lifted: null against null counts as equal,
    			// and null against a value counts as a change.
    			if (_usrModificacion != value)
    			{
					ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                    _usrModificacion = value;
    			    OnPropertyChanged("UsrModificacion");
    			    
    			    
        		}
        	}
        }
    	
    	
    	private Nullable<DateTime> _fechaModificacion;
        [DataMember]
    	public Nullable<DateTime> FechaModificacion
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
    	
    	private Nullable<double> _dato1;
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
    	
    	private Nullable<double> _dato2;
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
    	
    	private Nullable<double> _dato3;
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
    	
    	private String _dato4;
        [DataMember]
    	public String Dato4
        {
			get 
			{ 
				 return _dato4; 
			}
    		set
    		{
    			// The != operator on String compares contents, so assigning equal text raises no
    			// change and records no original value.
    			if (_dato4 != value)
    			{
					ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                    _dato4 = value;
    			    OnPropertyChanged("Dato4");
    			    
    			    
        		}
        	}
        }
    	
    	private String _dato5;
        [DataMember]
    	public String Dato5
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
    	
    	private String _dato6;
        [DataMember]
    	public String Dato6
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
    	
    	private byte[] _rowVersion;
        [DataMember]
    	public byte[] RowVersion
        {
			get 
			{ 
				 return _rowVersion; 
			}
    		set
    		{
    			// Byte arrays are compared by reference. Assigning a different array instance
    			// records a change even when its bytes match.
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
    
    	private TrackableCollection<FacturaMedioPago> _facturasMediosPago;
        [DataMember]
    	public TrackableCollection<FacturaMedioPago> FacturasMediosPago
    	{
    		get 
    		{
    			// The collection is created lazily and hooked to FixupFacturasMediosPago, so the
    			// getter never returns null.
    			if (_facturasMediosPago == null)
    			{
    				_facturasMediosPago = new TrackableCollection<FacturaMedioPago>();
    				_facturasMediosPago.CollectionChanged += FixupFacturasMediosPago;
    			}
    			return _facturasMediosPago;
    		}
    		set
    		{
    			if (!ReferenceEquals(_facturasMediosPago, value))
    			{
    				// Replacing the whole collection is refused while tracking is on, unless
    				// ManualPropertySet is true. The handler moves from the old instance to the
    				// new one, so the old collection's events stop affecting this entity. Items
    				// that are already in the new collection raise no event, so fixup does not run
    				// for them.
    				if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
    				{
    					throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    				}
    				if (_facturasMediosPago != null)
    				{
    					_facturasMediosPago.CollectionChanged -= FixupFacturasMediosPago;
    				}
    				_facturasMediosPago = value;
    				if (_facturasMediosPago != null)
    				{
    					_facturasMediosPago.CollectionChanged += FixupFacturasMediosPago;
    				}
					if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FacturasMediosPago"); 
    			}
    		}
    	}

    	private Moneda _moneda;
        [DataMember]
    	public Moneda Moneda
    	{
    		get { return _moneda; }
    		set
    		{
    			if (!ReferenceEquals(_moneda, value))
    			{
    			    // When ManualPropertySet is true, only the field is assigned. FixupMoneda and
    			    // the notification are skipped, and previousValue stays null.
    			    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
    				    previousValue = _moneda;
    				_moneda = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					FixupMoneda(previousValue);
    					OnNavigationPropertyChanged("Moneda");
    				}
    			}
    		}
    	}

    	private Sucursal _sucursal;
        [DataMember]
    	public Sucursal Sucursal
    	{
    		get { return _sucursal; }
    		set
    		{
    			if (!ReferenceEquals(_sucursal, value))
    			{
    			    // This follows the same pattern as Moneda. With ManualPropertySet false,
    			    // FixupSucursal gets the old reference so it can detach this entity from it.
    			    Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
    				    previousValue = _sucursal;
    				_sucursal = value;
    				if (!ChangeTracker.ManualPropertySet)
    				{
    					FixupSucursal(previousValue);
    					OnNavigationPropertyChanged("Sucursal");
    				}
    			}
    		}
    	}
    	#endregion
    	
    	#region ChangeTracking
    	
        #region PropertyChanged
    	
    	/// <summary>
    	/// Property already changed.
    	/// This event is used when something internal change
    	/// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
		
		    // The Added and Deleted states are kept, and any other state becomes Modified.
		    // Navigation changes go through OnNavigationPropertyChanged instead, which never
		    // touches the state.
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
    	/// Use OnNavigationPropertyChanged instead of OnPropertyChanged for navigation properties.
    	/// </summary>	
        /// <param name="propertyName"></param>
    	protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // This raises only the event. It leaves the tracker state as it is.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// The interface event is implemented explicitly and forwards to the private event, so
        /// subscribers must go through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        
        #endregion
        #region ChangeTracker
    	[DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and subscribed to
                // HandleObjectStateChanging. The setter moves that subscription when a tracker is
                // replaced, or when a deserialized tracker is assigned.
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

        
    	private ObjectChangeTracker _changeTracker;
        
    	
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // A move to Deleted clears every navigation property. Each step runs its fixup, so
            // this entity is also removed from the related Moneda and Sucursal collections.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        
    	internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // This reacts to another tracker's state change: when that state becomes Deleted, this
            // entity is marked as deleted too.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

    	protected bool IsDeserializing { get; private set; }

    	[System.Runtime.Serialization.OnDeserializing]
    	public void OnDeserializingMethod(StreamingContext context)
    	{
    		// The flag set here makes the key-mismatch checks and all three fixup methods return
    		// early until OnDeserializedMethod clears it.
    		IsDeserializing = true;
    	}

    	[System.Runtime.Serialization.OnDeserialized]
    	public void OnDeserializedMethod(StreamingContext context)
    	{
    		IsDeserializing = false;
    		// Tracking is enabled only after deserialization ends, so restoring members does not
    		// itself record changes.
    		ChangeTracker.ChangeTrackingEnabled = true;
    	}
    	
        protected virtual void ClearNavigationProperties()
        {
            // Clearing goes through the collection handler, and assigning null to Moneda and
            // Sucursal goes through their setters. Each one therefore unlinks the other side.
            FacturasMediosPago.Clear();
            Moneda = null;
            Sucursal = null;
        }
        
        #endregion
        #region Association Fixup
        
        private void FixupMoneda(Moneda previousValue)
        {
            // Fixup during deserialization would change collections that are still only partly
            // built, so it returns early.
            if (IsDeserializing)
            {
                return;
			}

            // The entity is removed from the old Moneda first, and then added to the new one only
            // if it is not already there. This stops it from being listed twice.
            if (previousValue != null && previousValue.MonedasCotizaciones.Contains(this))
            {
                previousValue.MonedasCotizaciones.Remove(this);
            }

            if (Moneda != null)
            {
                if (!Moneda.MonedasCotizaciones.Contains(this))
                {
                    Moneda.MonedasCotizaciones.Add(this);
                }
                // The id is copied from the reference. Going through the IDMoneda setter records
                // the old id and marks the entity Modified.
                if (IDMoneda != Moneda.IDMoneda)
                {
                    IDMoneda = Moneda.IDMoneda;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new reference equals the recorded original, the change is undone and that
                // entry is dropped. Otherwise the previous reference is recorded as the original.
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                // A newly attached Moneda starts tracking, so its own later changes are captured
                // as well.
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }

        private void FixupSucursal(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
			}

            // This mirrors FixupMoneda for Sucursal: it removes the entity from the old
            // collection, adds it to the new one if missing, and syncs IDSucursal.
            if (previousValue != null && previousValue.MonedasCotizaciones.Contains(this))
            {
                previousValue.MonedasCotizaciones.Remove(this);
            }

            if (Sucursal != null)
            {
                if (!Sucursal.MonedasCotizaciones.Contains(this))
                {
                    Sucursal.MonedasCotizaciones.Add(this);
                }
                if (IDSucursal != Sucursal.IDSucursal)
                {
                    IDSucursal = Sucursal.IDSucursal;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    // When the assignment is not a return to the stored original, the reference
                    // being replaced is recorded under the "Sucursal" key.
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }

        private void FixupFacturasMediosPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Each added item is pointed back at this entity and starts tracking if needed. Its
            // addition is recorded only while this entity tracks.
            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.Cotizacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMediosPago", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here. An item that has
                    // already been moved to another owner keeps its new owner.
                    if (ReferenceEquals(item.Cotizacion, this))
                    {
                        item.Cotizacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMediosPago", item);
                    }
                }
            }
        }

        #endregion
        #endregion
	
	
		#region Methods
		
        public override int GetHashCode()
        {
            // A positive ID becomes the hash by an unchecked cast; for example, ID 42 gives 42. An
            // ID of zero or less falls back to the object hash, so the hash changes once a
            // positive ID is assigned.
            if (ID > 0)
                return (int) ID;
            else
                return base.GetHashCode();
        }
		
		public void Validate()
		{
			var _ = this.Fecha;
			{
				// A Moneda counts as present if either the foreign-key id is non-zero or the
				// reference is set. With IDMoneda 0 and Moneda null, the method throws for
				// "Moneda". That check comes first, so only the first failure is reported.
				if (this.IDMoneda == 0 && this.Moneda == null)
					throw new InvalidPropertyValueException(this, "Moneda");
			}
			{
				// The same rule applies to Sucursal. A non-zero IDSucursal alone is enough, even
				// when no Sucursal object is loaded.
				if (this.IDSucursal == 0 && this.Sucursal == null)
					throw new InvalidPropertyValueException(this, "Sucursal");
			}
		}

		public List<UniqueConstraint> GetUniqueKeyProperties()
		{
			var constraints = new List<UniqueConstraint>();	
			// A single constraint combines Sucursal, Moneda and Fecha, so at most one entity may
			// exist per Sucursal, Moneda and date. The first argument is passed as null.
			constraints.Add(new UniqueConstraint<MonedaCotizacion>(null, 
				get => get.Sucursal, 
				get => get.Moneda, 
				get => get.Fecha)); 
			return constraints;
		}

		public override string ToString()
		{		
			
			// A null Sucursal or Moneda prints as empty text, and the symbol falls back to "$$".
			// For example, with both null, Compra 10 and Venta 12, the result is "/ ($$): 10 -
			// 12".
			return $"{this.Sucursal}/{this.Moneda} ({(this.Moneda != null ? this.Moneda.Simbolo : "$$")}): {Compra} - {Venta}";		
		}
		
		public override bool Equals(object o)		
		{		
			// Equality is delegated entirely to STEntityExtensions.IsEntityEqual. GetHashCode
			// above is computed separately from the ID.
			return STEntityExtensions.IsEntityEqual(this, o);
		}
		
        #endregion
    }

}
