/*
 * Represents a question type: it holds a Tipo label and the same audit fields as the other
 * entities, and owns two child collections, answers (Respuestas) and questions (Preguntas). Both
 * collections are created lazily and wired to Fixup handlers on CollectionChanged. Those handlers
 * point each added item's TipoPregunta back at this type, start tracking it, and log the addition
 * or removal in the ChangeTracker. Only answers are also subscribed to this entity's state
 * changes, so deleting the type cascades a delete to them, while questions are only detached.
 * Scalar setters log original values and mark the entity Modified through OnPropertyChanged.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
    /// <summary>
    /// Serialized by reference so the back-references from answers and questions to this type do
    /// not loop; KnownType covers both child types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(EncuestaPregRespuesta))]
    [KnownType(typeof(EncuestaPregunta))]
    public class EncuestaTipoPregunta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Key under a fixed name for code going through the shared interfaces; not serialized,
        /// since IDEncTipoPregunta carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID { get { return _iDEncTipoPregunta; } }

        /// <summary>
        /// Key-property name in static and instance form; both must match IDEncTipoPregunta.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDEncTipoPregunta"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDEncTipoPregunta"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        [DataMember]
        public long IDEncTipoPregunta
        {
            get { return _iDEncTipoPregunta; }
            set
            {
                if (_iDEncTipoPregunta != value)
                {
                    // A key may change only while tracking is off or the entity is Added;
                    // otherwise this throws. No original value is kept for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDEncTipoPregunta' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEncTipoPregunta = value;
                    OnPropertyChanged("IDEncTipoPregunta");
                }
            }
        }
        private long _iDEncTipoPregunta;

        [DataMember]
        public string Tipo
        {
            get { return _tipo; }
            set
            {
                if (_tipo != value)
                {
                    // The old label is recorded before it is replaced; strings compare by value,
                    // so assigning an equal string does nothing.
                    ChangeTracker.RecordOriginalValue("Tipo", _tipo);
                    _tipo = value;
                    OnPropertyChanged("Tipo");
                }
            }
        }
        private string _tipo;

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
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                if (_rowVersion != value)
                {
                    // Arrays compare by reference, so a copy with the same bytes still counts as a
                    // change.
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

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

        #endregion

        #region Navigation Properties

        [DataMember]
        public TrackableCollection<EncuestaPregRespuesta> Respuestas
        {
            get
            {
                // Lazy creation hooks FixupRespuestas from the start, so every later Add or Remove
                // goes through the fixup.
                if (_respuestas == null)
                {
                    _respuestas = new TrackableCollection<EncuestaPregRespuesta>();
                    _respuestas.CollectionChanged += FixupRespuestas;
                }
                return _respuestas;
            }
            set
            {
                if (!ReferenceEquals(_respuestas, value))
                {
                    // A whole collection may be swapped only while tracking is off or
                    // ManualPropertySet is on; otherwise edits must go through Add and Remove.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Moves both the CollectionChanged hook and each item's cascade-delete
                    // subscription from the old collection to the new one. Items already in the
                    // new collection do not pass through FixupRespuestas, so their TipoPregunta
                    // and the tracker's recorded additions are not touched.
                    if (_respuestas != null)
                    {
                        _respuestas.CollectionChanged -= FixupRespuestas;
                        foreach (var item in _respuestas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _respuestas = value;
                    if (_respuestas != null)
                    {
                        _respuestas.CollectionChanged += FixupRespuestas;
                        foreach (var item in _respuestas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet) { OnNavigationPropertyChanged("Respuestas"); }
                }
            }
        }
        private TrackableCollection<EncuestaPregRespuesta> _respuestas;

        [DataMember]
        public TrackableCollection<EncuestaPregunta> Preguntas
        {
            get
            {
                if (_preguntas == null)
                {
                    _preguntas = new TrackableCollection<EncuestaPregunta>();
                    _preguntas.CollectionChanged += FixupPreguntas;
                }
                return _preguntas;
            }
            set
            {
                if (!ReferenceEquals(_preguntas, value))
                {
                    // Same rule as Respuestas, but only the CollectionChanged hook moves, because
                    // questions get no cascade-delete subscription.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                            throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_preguntas != null)
                    {
                        _preguntas.CollectionChanged -= FixupPreguntas;
                    }
                    _preguntas = value;
                    if (_preguntas != null)
                    {
                        _preguntas.CollectionChanged += FixupPreguntas;
                    }
                    if (!ChangeTracker.ManualPropertySet) { OnNavigationPropertyChanged("Preguntas"); }
                }
            }
        }
        private TrackableCollection<EncuestaPregunta> _preguntas;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            
            // Added and Deleted are kept so a pending insert or delete is not turned into an
            // update; any other state becomes Modified.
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
        /// Raises the event without changing State; collection swaps and navigation changes do not
        /// mark this entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Explicit implementation: handlers can be attached only through an INotifyPropertyChanged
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
        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first read so every setter finds a tracker, with the Deleted handler
                // hooked at creation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set 
            { 
                // Unhooks the old tracker before hooking the new one, so a replaced tracker no
                // longer clears these collections.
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
            // On Deleted, both collections are emptied; each removal the collection reports
            // through CollectionChanged runs the fixups, which null the back-references and drop
            // the cascade subscriptions.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Handler meant for another entity's ObjectStateChanging event: when that entity moves to
        /// Deleted, this one is marked deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
		
        /// <summary>
        /// True between OnDeserializing and OnDeserialized; the fixups check it so a partly built
        /// graph is not rewired.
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
            // Tracking is switched on at the end of every deserialization, so a type coming from
            // the serializer starts out tracked.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Respuestas.Clear();
            Preguntas.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupRespuestas(object sender, NotifyCollectionChangedEventArgs e)
        {
            // During deserialization, items and back-references come from the serialized data, so
            // nothing is rewired here.
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EncuestaPregRespuesta item in e.NewItems)
                {
                    // Sets the back-reference so an answer added straight to the collection still
                    // points at this type.
                    item.TipoPregunta = this;
                    // Additions are logged only while tracking is on; an untracked answer is
                    // started first so its state joins this graph.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Respuestas", item);
                    }
                    // Subscribed whether or not tracking is on, so a later move of this type to
                    // Deleted marks the answer deleted too.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (EncuestaPregRespuesta item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an answer
                    // already reassigned to another type keeps its new owner.
                    if (ReferenceEquals(item.TipoPregunta, this))
                    {
                        item.TipoPregunta = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Respuestas", item);
                    }
                    // Unsubscribes so a removed answer is no longer deleted along with this type.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupRespuestas for questions, but adds no cascade-delete subscription, so
        /// deleting this type only detaches its questions.
        /// </summary>
        private void FixupPreguntas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (EncuestaPregunta item in e.NewItems)
                {
                    item.TipoPregunta = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Preguntas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (EncuestaPregunta item in e.OldItems)
                {
                    // Only a question still pointing at this type loses its back-reference; one
                    // moved elsewhere keeps it.
                    if (ReferenceEquals(item.TipoPregunta, this))
                    {
                        item.TipoPregunta = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Preguntas", item);
                    }
                }
            }
        }
        /// <summary>
        /// Positive IDs hash to the ID itself, so ID 3 gives 3; with an ID of 0 or below, the
        /// object's default hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.ID > 0)
                return (int)this.ID;

            return base.GetHashCode();
        }
        #endregion

    }
}
