/*
 * Holds one TipoEntidad record as a self-tracking entity that can travel through DataContract
 * serialization. It carries a numeric key, a name, creation and modification audit fields, a row
 * version, three nullable double slots and three string slots. Every non-key setter compares
 * against its field, records the old value with the lazily created ObjectChangeTracker, stores the
 * new value and calls OnPropertyChanged. OnPropertyChanged moves the tracker to Modified unless
 * the entity is Added or Deleted, then raises PropertyChanged. The key setter instead refuses
 * changes while tracking is enabled outside the Added state, and deserialization ends by switching
 * tracking on.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the serializer write each instance once and refer to it by id
    /// elsewhere in the graph, so shared references survive a round trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class TipoEntidad : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
    	/// <summary>
    	/// ID is read-only and mirrors _iDTipoEntidad, so it follows any change made through
    	/// IDTipoEntidad; it stays out of the contract because IDTipoEntidad already carries the
    	/// value.
    	/// </summary>
    	[IgnoreDataMember]
        public long ID
        {
            get { return _iDTipoEntidad; }
        }
    	/// <summary>
    	/// The key column name is exposed both statically and per instance, with the same text, so
    	/// callers can look it up with or without an instance.
    	/// </summary>
    	[DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDTipoEntidad"; }
        }
    	[IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDTipoEntidad"; }
        }
    	/// <summary>
    	/// Both HasOnePropertyID forms report true, matching the single key column IDTipoEntidad.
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
        public long IDTipoEntidad
        {
            get
            {
                return _iDTipoEntidad;
            }
            set
            {
                if (_iDTipoEntidad != value)
                {
                    // Key edits are allowed only while tracking is off or while the entity is
                    // still Added; a tracked entity in any other state throws rather than changing
                    // its identity.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDTipoEntidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Unlike the other setters, the old key is not passed to RecordOriginalValue
                    // before being overwritten.
                    _iDTipoEntidad = value;
                    OnPropertyChanged("IDTipoEntidad");
                }
            }
        }
        private long _iDTipoEntidad;
    
    	[DataMember]
        public string NombreEntidad
        {
            get
            {
                return _nombreEntidad;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string is a no-op: no
                // original is recorded and no event fires.
                if (_nombreEntidad != value)
                {
                    // The old value is recorded before the field is overwritten; swapping these
                    // two lines would record the new value as the original.
                    ChangeTracker.RecordOriginalValue("NombreEntidad", _nombreEntidad);
                    _nombreEntidad = value;
                    OnPropertyChanged("NombreEntidad");
                }
            }
        }
        private string _nombreEntidad;
    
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
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as unchanged.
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
                // Lifted comparison: null to 5 or 5 to null counts as a change, null to null does
                // not.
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
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // For arrays != compares references, so assigning a new array with identical bytes
                // still counts as a change and marks the entity Modified, while editing bytes
                // inside the current array goes unnoticed.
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
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                // Lifted double comparison; since NaN != NaN is true, reassigning NaN is treated
                // as a change every time.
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
    
        #region INotifyPropertyChanged
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept so a new entity stays an insert and a deleted one stays a
            // delete; any other state becomes Modified. The state is set before listeners run, so
            // handlers already see it.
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
        /// Unlike OnPropertyChanged this leaves the tracker state alone, so it never marks the
        /// entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation: subscribers must go through INotifyPropertyChanged, and both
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
                // Created on first access, so every setter, OnPropertyChanged and
                // OnDeserializedMethod work even when no tracker was assigned; the entity
                // subscribes at once so deletion can trigger cleanup.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribing from the old tracker keeps a discarded tracker from still calling
                // HandleObjectStateChanging; assigning null leaves the field null until the next
                // get creates a fresh tracker.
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
            // Only a transition to Deleted triggers cleanup; here ClearNavigationProperties has an
            // empty body, so the call does nothing unless a subclass overrides it.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a Deleted notification from the principal cascades; its other state changes are
            // ignored.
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
            // IsDeserializing stays true from before the first member is read until
            // OnDeserializedMethod runs.
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking is enabled only after every member has been restored; from then on the key
            // setter rejects changes unless the entity is Added.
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
        }

        public override int GetHashCode()
        {
            // Positive IDs hash to themselves, e.g. ID 42 gives 42; ID 0 or below falls back to
            // the reference-based hash. In the default unchecked context the cast keeps only the
            // low 32 bits of larger IDs. Because the hash changes once a key is assigned, give the
            // entity its ID before using it as a set member or dictionary key.
            return ID > 0? (int)ID : base.GetHashCode();
        }
    }
}
