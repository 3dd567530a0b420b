/*
 * Defines a sales-channel entity whose name, audit fields and spare data fields report changes to
 * an ObjectChangeTracker and to PropertyChanged subscribers, with Facturas as its tracked
 * one-to-many collection. Setters record the previous value before assigning and then mark the
 * entity Modified through OnPropertyChanged, while FixupFacturas keeps each invoice's CanalVenta
 * reference and the tracker's collection log in step. Deserialization suspends the fixup and
 * enables tracking once the object is complete. Validate trims and checks Nombre,
 * GetUniqueKeyProperties declares Nombre as unique, and equality and text form rely on
 * IsEntityEqual and Nombre.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Entities
{
    /// <summary>
    /// Reference-preserving contract: an invoice pointing back at its channel is written once
    /// instead of looping; Factura is declared known so Facturas can be read back.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Factura))]
    public class CanalVenta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// The key is stored as int and widened to long here, so ID always lies within the int
        /// range.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCanalVenta; }
        }
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDCanalVenta"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDCanalVenta"; } }
    
    	[DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
    	private int _iDCanalVenta;
    	[DataMember]
    	public int IDCanalVenta
    	{
    		get { return _iDCanalVenta; }
    		set
    		{
    			if (_iDCanalVenta != value)
    			{
    				// The key may change only while the entity is untracked or Added; a channel
    				// already loaded and tracked throws on any new value.
    				if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
    				{
    					throw new InvalidOperationException("The property 'IDCanalVenta' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    				}
    				_iDCanalVenta = value;
    				OnPropertyChanged("IDCanalVenta");
    			}
    		}
    	}
    
    	private string _nombre;
    	[DataMember]
    	public string Nombre
    	{
    		get { return _nombre; }
    		set
    		{
    			// Same pattern in each scalar setter: equal values are ignored, the old value is
    			// recorded first, then the field is set and the state updated.
    			if (_nombre != value)
    			{
    				ChangeTracker.RecordOriginalValue("Nombre", _nombre);
    				_nombre = value;
    				OnPropertyChanged("Nombre");
    			}
    		}
    	}
    
    	private long _usrCreacion;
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
    
    	private DateTime _fechaCreacion;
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
    
    	private Nullable<long> _usrModificacion;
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
    
    	private Nullable<DateTime> _fechaModificacion;
    	[DataMember]
    	public Nullable<DateTime> FechaModificacion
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
    
    	private byte[] _rowVersion;
    	[DataMember]
    	public byte[] RowVersion
    	{
    		get { return _rowVersion; }
    		set
    		{
    			// Reference comparison for the array: a copy with the same bytes is still treated
    			// as a new value.
    			if (_rowVersion != value)
    			{
    				ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
    				_rowVersion = value;
    				OnPropertyChanged("RowVersion");
    			}
    		}
    	}
    
    	private Nullable<double> _dato1;
    	[DataMember]
    	public Nullable<double> Dato1
    	{
    		get { return _dato1; }
    		set
    		{
    			// A null value and a number compare unequal, so clearing Dato1 from 3.5 to null is
    			// recorded; null to null is a no-op.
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
    
    	private Nullable<double> _dato3;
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
    
    	private string _dato4;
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
    
    	private string _dato5;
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
    
    	private string _dato6;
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

        #endregion

    	[DataMember]
        public TrackableCollection<Factura> Facturas
        {
            get
            {
                // Lazy creation keeps Facturas non-null for readers and attaches FixupFacturas
                // before any invoice can be added.
                if (_facturas == null)
                {
                    _facturas = new TrackableCollection<Factura>();
                    _facturas.CollectionChanged += FixupFacturas;
                }
                return _facturas;
            }
            set
            {
                if (!ReferenceEquals(_facturas, value))
                {
                    // Replacement is allowed only when tracking is off or ManualPropertySet is
                    // raised; otherwise whole-collection swaps would bypass the per-item log.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged -= FixupFacturas;
                    }
                    // Invoices already present in the new collection are not fixed up, since
                    // assigning the reference raises no CollectionChanged event.
                    _facturas = value;
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged += FixupFacturas;
                    }
                    // With ManualPropertySet raised, no notification goes out for the swap.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Facturas");
                }
            }
        }
        private TrackableCollection<Factura> _facturas;
    
        #region ChangeTracking
    
        #region INotifyPropertyChanged
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Only the Unchanged-to-Modified path applies; Added and Deleted survive any later
            // property edits.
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
        /// Raises PropertyChanged for a collection swap without altering the tracker's state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
    
        private PropertyChangedEventHandler _propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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
    
        #endregion
    
        #endregion
    
    	private ObjectChangeTracker _changeTracker;
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Reading this from any setter creates the tracker on demand and subscribes the
            // handler that clears Facturas on deletion.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Assigning a tracker moves the subscription from the old instance to the new one.
            set
            {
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
        /// <summary>
        /// When the tracker announces Deleted, Facturas is emptied before the state takes effect.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Hooked to a principal's state-change event; that entity's move to Deleted is passed
            // on through MarkAsDeleted.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// Guards FixupFacturas while the serializer fills the object.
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
            // Tracking is turned on only after the whole object has been read, so loaded invoices
            // are not logged as new additions.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
	    protected virtual void ClearNavigationProperties()
        {
            Facturas.Clear();
        }
    	/// <summary>
    	/// Keeps each invoice's CanalVenta reference aligned with collection membership and, while
    	/// tracking, logs the change under the Facturas name.
    	/// </summary>
    	private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    // An added invoice is pointed at this channel and, if the channel is tracked,
                    // made to track too before the addition is recorded.
                    item.CanalVenta = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Facturas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    // Only an invoice still pointing at this channel loses its reference, so one
                    // reassigned elsewhere is left alone.
                    if (ReferenceEquals(item.CanalVenta, this))
                    {
                        item.CanalVenta = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);
                    }
                }
            }
        }

        public override int GetHashCode()
        {
            // The int key converts without loss, so channel 7 hashes to 7; a new channel with key
            // 0 uses the reference-based hash.
            if (ID > 0)
                return (int) ID;
            return base.GetHashCode();
        }

        #endregion

        #region Validations
    
        public void Validate()
        {
            // Trimming goes through the setter, so if the stored name had surrounding spaces the
            // change is recorded and the entity may become Modified.
            Nombre = StringUtils.TrimOrEmpty(Nombre);
            // A name that is empty after trimming, such as "   ", fails with
            // InvalidPropertyValueException naming the Nombre property.
            if (String.IsNullOrEmpty(Nombre))
                throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "Nombre");

        }
    
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uk = new List<UniqueConstraint>();
            // Declares a single uniqueness rule on Nombre, with null as the constraint's first
            // argument.
            uk.Add(new UniqueConstraint<CanalVenta>(null, x => x.Nombre));
            return uk;
        }
        #endregion
    
        #region Equals
    
        public override bool Equals(object o)
        {
            // Equality is delegated entirely to IsEntityEqual.
            return this.IsEntityEqual(o);
        }

        #endregion
    
        #region ToString
    
        public override string ToString()
        {
            // Returns the name as stored, so an unnamed channel yields null.
            return Nombre;
        }
        #endregion
    }
}
