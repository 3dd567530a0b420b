/*
 * Defines an advertising-campaign entity whose scalar properties, key and Mailings collection
 * report each change to a per-object ObjectChangeTracker and to PropertyChanged listeners. Each
 * scalar setter records the old value, assigns, then calls OnPropertyChanged, which moves an
 * unchanged entity to Modified. Mailings is kept consistent in both directions by FixupMailings,
 * which sets or clears each mailing's back reference and logs additions and removals while
 * tracking is on. Serialization hooks suspend that fixup during deserialization and switch
 * tracking on afterwards. Moving the tracker to Deleted empties Mailings.
 */
using System;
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
    /// IsReference makes the data-contract serializer keep object identity, so a campaign and the
    /// mailings that point back at it travel as one graph rather than as repeated copies; KnownType
    /// lets Mailing instances be read back inside the Mailings collection.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Mailing))]
    public class CampanaPublicitaria : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only view of the key field, excluded from serialization and used by GetHashCode.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDCampanaPublicitaria; }
        }
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDCampanaPublicitaria"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDCampanaPublicitaria"; } }
    
    	[DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
    	private long _iDCampanaPublicitaria;
    	[DataMember]
    	public long IDCampanaPublicitaria
    	{
    		get { return _iDCampanaPublicitaria; }
    		// Key setter: an unchanged value is a no-op; otherwise the change is allowed only
    		// before tracking starts or while the entity is still Added.
    		set
    		{
    			if (_iDCampanaPublicitaria != value)
    			{
    				// For example, an entity read back from the serializer has tracking enabled
    				// and is not Added, so giving it a new key throws instead of silently
    				// retargeting the row.
    				if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
    				{
    					throw new InvalidOperationException("The property 'IDCampanaPublicitaria' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
    				}
    				_iDCampanaPublicitaria = value;
    				OnPropertyChanged("IDCampanaPublicitaria");
    			}
    		}
    	}
    
    	private string _nombre;
    	[DataMember]
    	public string Nombre
    	{
    		get { return _nombre; }
    		// The comparison means assigning the same text does nothing; only a real change
    		// records the previous value (which must happen before the field is overwritten) and
    		// raises a notification.
    		set
    		{
    			if (_nombre != value)
    			{
    				ChangeTracker.RecordOriginalValue("Nombre", _nombre);
    				_nombre = value;
    				OnPropertyChanged("Nombre");
    			}
    		}
    	}
    
    	private string _descripcion;
    	[DataMember]
    	public string Descripcion
    	{
    		get { return _descripcion; }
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
    
    	private DateTime _fecha;
    	[DataMember]
    	public DateTime Fecha
    	{
    		get { return _fecha; }
    		set
    		{
    			if (_fecha != value)
    			{
    				ChangeTracker.RecordOriginalValue("Fecha", _fecha);
    				_fecha = value;
    				OnPropertyChanged("Fecha");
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
    			// Lifted nullable comparison: null against null counts as equal, while null
    			// against 5 counts as a change and is recorded.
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
    
    	private Nullable<double> _dato1;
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
    
    	private byte[] _rowVersion;
    	[DataMember]
    	public byte[] RowVersion
    	{
    		get { return _rowVersion; }
    		set
    		{
    			// For an array this compares references, so assigning a new array with identical
    			// bytes still records the old array and marks the entity modified.
    			if (_rowVersion != value)
    			{
    				ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
    				_rowVersion = value;
    				OnPropertyChanged("RowVersion");
    			}
    		}
    	}
    
    	private bool _borrado;
    	[DataMember]
    	public bool Borrado
    	{
    		get { return _borrado; }
    		set
    		{
    			if (_borrado != value)
    			{
    				ChangeTracker.RecordOriginalValue("Borrado", _borrado);
    				_borrado = value;
    				OnPropertyChanged("Borrado");
    			}
    		}
    	}

        #endregion

    	[DataMember]
        public TrackableCollection<Mailing> Mailings
        {
            // Created on first read and wired to FixupMailings at once, so every add or remove on
            // a fresh collection keeps the mailings' back references in step.
            get
            {
                if (_mailings == null)
                {
                    _mailings = new TrackableCollection<Mailing>();
                    _mailings.CollectionChanged += FixupMailings;
                }
                return _mailings;
            }
            set
            {
                if (!ReferenceEquals(_mailings, value))
                {
                    // Swapping the whole collection is refused while tracking is on, unless the
                    // tracker's ManualPropertySet flag is raised for the assignment.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is moved from the old collection to the new one; without the
                    // unhook, edits to a discarded collection would still rewrite mailings' back
                    // references.
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged -= FixupMailings;
                    }
                    _mailings = value;
                    // Items already inside the assigned collection raise no CollectionChanged, so
                    // they do not pass through FixupMailings and their CampanaPublicitaria is left
                    // as it was.
                    if (_mailings != null)
                    {
                        _mailings.CollectionChanged += FixupMailings;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Mailings");
                }
            }
        }
        private TrackableCollection<Mailing> _mailings;
    
        #region ChangeTracking
    
        #region INotifyPropertyChanged
    
        /// <summary>
        /// An Unchanged entity becomes Modified on any scalar change; Added and Deleted are kept so
        /// that a new or removed row is not turned into an update.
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
        /// Unlike OnPropertyChanged, this only notifies listeners and leaves the tracker state
        /// alone, so replacing a navigation collection does not by itself mark the entity Modified.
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
        /// <summary>
        /// Explicit implementation: handlers can only be attached through an INotifyPropertyChanged
        /// reference.
        /// </summary>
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
            // Lazily created, so the first setter call on a new entity creates the tracker; the
            // subscription made here is what lets deletion clear Mailings.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Replacing the tracker transfers the deletion handler; a null value leaves no tracker
            // until the getter creates a fresh one.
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
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition to Deleted matters here; every other state change is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Meant to be attached to another entity's state-change event; when that entity goes
            // to Deleted this one follows through MarkAsDeleted.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True between the serializer's OnDeserializing and OnDeserialized callbacks;
        /// FixupMailings checks it to stay idle while the graph is rebuilt.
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
            // The flag is cleared before tracking is enabled, so mailings added while the object
            // was being read are neither fixed up nor recorded as additions.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
	    protected virtual void ClearNavigationProperties()
        {
            // Empties the collection, so a deleted campaign no longer holds its mailings.
            Mailings.Clear();
        }
    	private void FixupMailings(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Mailing item in e.NewItems)
                {
                    // Setting the back reference keeps both ends of the relation pointing at each
                    // other.
                    item.CampanaPublicitaria = this;
                    // A mailing added to a tracked campaign starts tracking first if it is not
                    // already tracking, then the addition is logged under the Mailings property
                    // name.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Mailings", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Mailing item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here; a mailing
                    // already moved to another campaign keeps its new owner.
                    if (ReferenceEquals(item.CampanaPublicitaria, this))
                    {
                        item.CampanaPublicitaria = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Mailings", item);
                    }
                }
            }
        }

        public override int GetHashCode()
        {
            // A saved entity hashes by key, e.g. ID 42 gives 42; an unsaved entity with ID 0 falls
            // back to the reference-based hash. In an unchecked context, an ID above int.MaxValue
            // keeps only its low 32 bits, e.g. 4294967338 also gives 42.
            if (ID > 0)
                return (int) ID;
            return base.GetHashCode();
        }

        #endregion
    }
}
