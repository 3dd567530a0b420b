/*
 * Holds the link between a RemitoLinea and a UnidadFisica, along with sent and received flags,
 * audit fields and a row version. It is a self-tracking entity: each scalar setter records the old
 * value in the ObjectChangeTracker before overwriting it and then calls OnPropertyChanged, which
 * marks the entity Modified. Each navigation setter calls a Fixup method that keeps both ends of
 * the relationship in step and copies the related key into the matching ID property. IDRemitoLinea
 * is at once this entity's key and its foreign key to RemitoLinea, so that relationship is
 * identifying and one-to-one. While DataContract deserialization runs, IsDeserializing suppresses
 * all fixup, and tracking is switched on only once the graph is complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    #region Classes

    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity. The RemitoLinea and
    /// UnidadFisica that point back to this instance serialize it once, not recursively.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof (RemitoLinea))]
    [KnownType(typeof (UnidadFisica))]
    public class RemitoLineaUF : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key, used by GetHashCode.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDRemitoLinea; }
        }
    	
    	/// <summary>
    	/// The static and instance variants report the same single key property, IDRemitoLinea.
    	/// </summary>
    	[DataMember]
    	public static string StaticIDPropertyName
    	{
    		get { return "IDRemitoLinea"; }
    	}
    	
    	[IgnoreDataMember]
    	public string IDPropertyName
    	{
    		get { return "IDRemitoLinea"; }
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
        public long IDRemitoLinea
        {
            get { return _iDRemitoLinea; }
            set
            {
                // Only a real change does anything, so re-assigning the current key neither throws
                // nor marks the entity Modified.
                if (_iDRemitoLinea != value)
                {
                    // Once the entity is tracked and already persisted, its key is frozen. Unlike
                    // the other setters, no original value is recorded for it.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDRemitoLinea' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        // A loaded RemitoLinea whose key no longer matches is dropped so the
                        // navigation and the key cannot disagree. For example, with
                        // RemitoLinea.IDRemitoLinea = 5, setting 7 nulls RemitoLinea. During
                        // deserialization this step is skipped because the graph is only partly
                        // built.
                        if (RemitoLinea != null && RemitoLinea.IDRemitoLinea != value)
                        {
                            RemitoLinea = null;
                        }
                    }
                    _iDRemitoLinea = value;
                    OnPropertyChanged("IDRemitoLinea");
                }
            }
        }
        private long _iDRemitoLinea;
    
        [DataMember]
        public long IDUnidadFisica
        {
            get { return _iDUnidadFisica; }
            set
            {
                if (_iDUnidadFisica != value)
                {
                    // The previous value is recorded before it is overwritten so the tracker can
                    // report what the stored row held.
                    ChangeTracker.RecordOriginalValue("IDUnidadFisica", _iDUnidadFisica);
                    if (!IsDeserializing)
                    {
                        // As with the key, a UnidadFisica with a different ID is detached when the
                        // foreign key is set directly.
                        if (UnidadFisica != null && UnidadFisica.IDUnidadFisica != value)
                        {
                            UnidadFisica = null;
                        }
                    }
                    _iDUnidadFisica = value;
                    OnPropertyChanged("IDUnidadFisica");
                }
            }
        }
        private long _iDUnidadFisica;
    
        [DataMember]
        public bool Enviada
        {
            get { return _enviada; }
            set
            {
                if (_enviada != value)
                {
                    ChangeTracker.RecordOriginalValue("Enviada", _enviada);
                    _enviada = value;
                    OnPropertyChanged("Enviada");
                }
            }
        }
        private bool _enviada;
    
        [DataMember]
        public bool Recibida
        {
            get { return _recibida; }
            set
            {
                if (_recibida != value)
                {
                    ChangeTracker.RecordOriginalValue("Recibida", _recibida);
                    _recibida = value;
                    OnPropertyChanged("Recibida");
                }
            }
        }
        private bool _recibida;
    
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
        private DateTime _fechaCreacion;
    
        /// <summary>
        /// Comparison uses lifted nullable equality, so null to 5, 5 to null and 5 to 6 each count
        /// as a change.
        /// </summary>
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
        private Nullable<DateTime> _fechaModificacion;
    
        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays compare by reference here, so assigning a new array with the same bytes
                // still records a change and marks the entity Modified.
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
    
        [DataMember]
        public RemitoLinea RemitoLinea
        {
            get { return _remitoLinea; }
            set
            {
                // With ManualPropertySet on, only the field is assigned. previousValue is null and
                // no fixup or notification runs.
                if (!ReferenceEquals(_remitoLinea, value))
                {
                    // For a persisted, tracked entity, the principal can be replaced only by one
                    // carrying the same key; a null value is always accepted. Because of this
                    // check, the IDRemitoLinea assignment inside FixupRemitoLinea cannot hit the
                    // key-change exception.
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        if (!IDRemitoLinea.Equals(value.IDRemitoLinea))
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _remitoLinea;
                    _remitoLinea = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRemitoLinea(previousValue);
                        OnNavigationPropertyChanged("RemitoLinea");
                    }
                }
            }
        }
        private RemitoLinea _remitoLinea;
    
        [DataMember]
        public UnidadFisica UnidadFisica
        {
            get { return _unidadFisica; }
            set
            {
                if (!ReferenceEquals(_unidadFisica, value))
                {
                    // Same pattern as RemitoLinea, but without the key guard, because
                    // IDUnidadFisica is an ordinary foreign key.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadFisica;
                    _unidadFisica = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadFisica(previousValue);
                        OnNavigationPropertyChanged("UnidadFisica");
                    }
                }
            }
        }
        private UnidadFisica _unidadFisica;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Scalar changes move the state to Modified but leave Added and Deleted alone. Navigation
        /// changes use OnNavigationPropertyChanged, which raises the event without touching the
        /// state.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName) 
        {
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is created lazily, so reading ChangeTracker never returns null. The setter
        /// moves the ObjectStateChanging subscription from the old tracker to the new one.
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
        /// On the way to Deleted, both navigations are nulled. Through the fixups, this detaches
        /// the entity from its RemitoLinea and removes it from UnidadFisica.RemitosLineas.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e) 
        {
            if(e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Marks this entity deleted when the tracker that raised the event is moving to Deleted.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if(e.NewState == ObjectState.Deleted)
            {
            	this.MarkAsDeleted();
            }
        }
        #endregion
        #region Association Fixup
    
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
        
        /// <summary>
        /// Tracking is enabled only after all members are populated, so the setters run during
        /// deserialization record no original values.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            RemitoLinea = null;
            UnidadFisica = null;
        }
    
        /// <summary>
        /// Detaches from the previous RemitoLinea only if it still points back here, then points
        /// the new one at this entity and copies its key. Reassigning the original principal
        /// removes the recorded original instead of recording a second change: A then B records A,
        /// and B then A clears the entry.
        /// </summary>
        private void FixupRemitoLinea(RemitoLinea previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.RemitoLineaUnidadFisica == this)
            {
                previousValue.RemitoLineaUnidadFisica = null;
            }
    
            if (RemitoLinea != null)
            {
                RemitoLinea.RemitoLineaUnidadFisica = this;
                IDRemitoLinea = RemitoLinea.IDRemitoLinea;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("RemitoLinea")
                    && (ChangeTracker.OriginalValues["RemitoLinea"] == RemitoLinea))
                {
                    ChangeTracker.OriginalValues.Remove("RemitoLinea");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RemitoLinea", previousValue);
                }
                // A newly attached principal is put under tracking too, so later changes to it are
                // recorded.
                if (RemitoLinea != null && !RemitoLinea.ChangeTracker.ChangeTrackingEnabled)
                {
                    RemitoLinea.StartTracking();
                }
            }
        }
    
        private void FixupUnidadFisica(UnidadFisica previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks stop this entity from being removed twice or added twice to
            // RemitosLineas.
            if (previousValue != null && previousValue.RemitosLineas.Contains(this))
            {
                previousValue.RemitosLineas.Remove(this);
            }
    
            if (UnidadFisica != null)
            {
                if (!UnidadFisica.RemitosLineas.Contains(this))
                {
                    UnidadFisica.RemitosLineas.Add(this);
                }
                // The foreign key is copied from the new UnidadFisica. Setting UnidadFisica to
                // null leaves IDUnidadFisica at its last value.
                IDUnidadFisica = UnidadFisica.IDUnidadFisica;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadFisica")
                    && (ChangeTracker.OriginalValues["UnidadFisica"] == UnidadFisica))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadFisica");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadFisica", previousValue);
                }
                if (UnidadFisica != null && !UnidadFisica.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadFisica.StartTracking();
                }
            }
        }

        #endregion
    
        /// <summary>
        /// A positive key is cast to int; a key above int.MaxValue is truncated by the unchecked
        /// cast. Before a key is assigned, the object-based hash is used, so the hash changes once
        /// the key becomes positive.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

    }
    #endregion
    
}
