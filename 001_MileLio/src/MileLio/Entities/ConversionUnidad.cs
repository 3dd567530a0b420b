/*
 * Holds a conversion factor between an origin and a destination Unidad as a serializable,
 * self-tracking entity. Each scalar setter ignores unchanged values, stores the old value in the
 * ChangeTracker and calls OnPropertyChanged, which marks the entity Modified unless it is Added or
 * Deleted. The two navigation setters run fixup methods that keep the Unidad inverse collections
 * and the matching ID fields in step, and record the previous reference as an original value. The
 * deserialization callbacks raise IsDeserializing so that fixup and reference clearing stay off
 * while the graph is rebuilt, then switch tracking on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference preserves object identity in the serialized graph, so a Unidad reached from
    /// several conversions is written once; KnownType lets the serializer accept Unidad instances
    /// in the navigation members.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Unidad))]
    public class ConversionUnidad : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of the key field, excluded from serialization because IDConversionUnidad
        /// already carries the same value.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDConversionUnidad; }
        }
    
        /// <summary>
        /// Gives the key property's name without needing an instance; it returns the same text as
        /// IDPropertyName.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get { return "IDConversionUnidad"; }
        }
    
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get { return "IDConversionUnidad"; }
        }
    
        /// <summary>
        /// True because the key is the single IDConversionUnidad value; the instance property below
        /// reports the same.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }
    
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDConversionUnidad
        {
            get { return _iDConversionUnidad; }
            // Once tracking is on, the key can change only in the Added state: a new entity may
            // still receive its ID, but changing the ID of a tracked entity in any other state
            // throws. Unlike the other setters, no original value is recorded for the key.
            set { if (_iDConversionUnidad != value) { if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added) { throw new InvalidOperationException("The property 'IDConversionUnidad' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state."); }
                        _iDConversionUnidad = value;
                        OnPropertyChanged("IDConversionUnidad");
                    }}
        }
        private long _iDConversionUnidad;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDUnidadOrigen
        {
            get { return _iDUnidadOrigen; }
            // The old value is recorded before the field is overwritten so the tracker keeps what
            // was there first.
            set { if (_iDUnidadOrigen != value) { ChangeTracker.RecordOriginalValue("IDUnidadOrigen", _iDUnidadOrigen);
                    if (!IsDeserializing)
                    {
                        // Drops a loaded reference that no longer matches the new ID. For example,
                        // if UnidadOrigen has IDUnidad 5 and this is set to 7, UnidadOrigen
                        // becomes null, and its fixup removes this from unit 5's
                        // ConversionesUnidadesOrigen. When fixup itself assigns the ID, the IDs
                        // already match, so the reference is kept.
                        if (UnidadOrigen != null && UnidadOrigen.IDUnidad != value)
                        {
                            UnidadOrigen = null;
                        }
                    }
                        _iDUnidadOrigen = value;
                        OnPropertyChanged("IDUnidadOrigen");
                    }}
        }
        private long _iDUnidadOrigen;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IDUnidadDestino
        {
            get { return _iDUnidadDestino; }
            set { if (_iDUnidadDestino != value) { ChangeTracker.RecordOriginalValue("IDUnidadDestino", _iDUnidadDestino);
                    if (!IsDeserializing)
                    {
                        // Same rule for the destination: a reference whose IDUnidad differs from
                        // the new value is cleared. The check is skipped during deserialization so
                        // that reading the ID cannot wipe a reference that was already read.
                        if (UnidadDestino != null && UnidadDestino.IDUnidad != value)
                        {
                            UnidadDestino = null;
                        }
                    }
                        _iDUnidadDestino = value;
                        OnPropertyChanged("IDUnidadDestino");
                    }}
        }
        private long _iDUnidadDestino;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Conversion
        {
            get { return _conversion; }
            // Plain value comparison on double; assigning the same factor again records nothing
            // and does not change the state.
            set { if (_conversion != value) { ChangeTracker.RecordOriginalValue("Conversion", _conversion);
                        _conversion = value;
                        OnPropertyChanged("Conversion");
                    }}
        }
        private double _conversion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long UsrCreacion
        {
            get { return _usrCreacion; }
            set { if (_usrCreacion != value) { ChangeTracker.RecordOriginalValue("UsrCreacion", _usrCreacion);
                        _usrCreacion = value;
                        OnPropertyChanged("UsrCreacion");
                    }}
        }
        private long _usrCreacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set { if (_fechaCreacion != value) { ChangeTracker.RecordOriginalValue("FechaCreacion", _fechaCreacion);
                        _fechaCreacion = value;
                        OnPropertyChanged("FechaCreacion");
                    }}
        }
        private System.DateTime _fechaCreacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> UsrModificacion
        {
            get { return _usrModificacion; }
            // Nullable comparison is lifted: null to null counts as unchanged, while null to a
            // value or a value to null counts as a change and is recorded.
            set { if (_usrModificacion != value) { ChangeTracker.RecordOriginalValue("UsrModificacion", _usrModificacion);
                        _usrModificacion = value;
                        OnPropertyChanged("UsrModificacion");
                    }}
        }
        private Nullable<long> _usrModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> FechaModificacion
        {
            get { return _fechaModificacion; }
            set { if (_fechaModificacion != value) { ChangeTracker.RecordOriginalValue("FechaModificacion", _fechaModificacion);
                        _fechaModificacion = value;
                        OnPropertyChanged("FechaModificacion");
                    }}
        }
        private Nullable<System.DateTime> _fechaModificacion;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get { return _dato1; }
            set { if (_dato1 != value) { ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                        _dato1 = value;
                        OnPropertyChanged("Dato1");
                    }}
        }
        private Nullable<double> _dato1;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato2
        {
            get { return _dato2; }
            set { if (_dato2 != value) { ChangeTracker.RecordOriginalValue("Dato2", _dato2);
                        _dato2 = value;
                        OnPropertyChanged("Dato2");
                    }}
        }
        private Nullable<double> _dato2;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<double> Dato3
        {
            get { return _dato3; }
            set { if (_dato3 != value) { ChangeTracker.RecordOriginalValue("Dato3", _dato3);
                        _dato3 = value;
                        OnPropertyChanged("Dato3");
                    }}
        }
        private Nullable<double> _dato3;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato4
        {
            get { return _dato4; }
            // String inequality compares content, so assigning an equal string with a different
            // reference does not mark the entity Modified.
            set { if (_dato4 != value) { ChangeTracker.RecordOriginalValue("Dato4", _dato4);
                        _dato4 = value;
                        OnPropertyChanged("Dato4");
                    }}
        }
        private string _dato4;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato5
        {
            get { return _dato5; }
            set { if (_dato5 != value) { ChangeTracker.RecordOriginalValue("Dato5", _dato5);
                        _dato5 = value;
                        OnPropertyChanged("Dato5");
                    }}
        }
        private string _dato5;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dato6
        {
            get { return _dato6; }
            set { if (_dato6 != value) { ChangeTracker.RecordOriginalValue("Dato6", _dato6);
                        _dato6 = value;
                        OnPropertyChanged("Dato6");
                    }}
        }
        private string _dato6;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            // Arrays compare by reference here, so a new array with the same bytes still counts as
            // a change, is recorded and marks the entity Modified.
            set { if (_rowVersion != value) { ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                        _rowVersion = value;
                        OnPropertyChanged("RowVersion");
                    }}
        }
        private byte[] _rowVersion;

        #endregion
    
        #region Navigation Properties
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Unidad UnidadDestino
        {
            get
            {
                return _unidadDestino;
            }
            set
            {
                // Fixup runs only when the reference really changes, which stops the fixup and
                // collection updates from calling each other again.
                if (!ReferenceEquals(_unidadDestino, value))
                {
                    // The previous reference is kept so fixup can take this out of its collection.
                    // In ManualPropertySet mode it is null and no fixup or notification happens,
                    // so only the field is assigned.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadDestino;
                    _unidadDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadDestino(previousValue);
                        OnNavigationPropertyChanged("UnidadDestino");
                    }
                }
            }
        }
        private Unidad _unidadDestino;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Unidad UnidadOrigen
        {
            get
            {
                return _unidadOrigen;
            }
            set
            {
                if (!ReferenceEquals(_unidadOrigen, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _unidadOrigen;
                    _unidadOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUnidadOrigen(previousValue);
                        OnNavigationPropertyChanged("UnidadOrigen");
                    }
                }
            }
        }
        private Unidad _unidadOrigen;

        #endregion

        #region ChangeTracking

        #region INotifyPropertyChanged Members
    
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // State rule: Unchanged becomes Modified, while Added stays Added and Deleted stays
            // Deleted, so editing a new or deleted entity keeps its pending insert or delete.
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
        /// The state is not touched here; a navigation change reaches Modified through the ID
        /// setter that fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Explicit implementation, so subscribers must go through the INotifyPropertyChanged
        /// interface; handlers are kept on the private event.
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
    
        #endregion
    
        #region IObjectWithChangeTracker Members
    
        /// <summary>
        /// THIS IS FOR INTERNAL MANIPULATION ONLY!
        /// Most modifications to this object and its graph unless otherwise noted should not be done when ChangeTracker.ChangeTrackingEnabled is false.
        /// You can set ChangeTracker.ChangeTrackingEnabled = false and manipulate to your hearts content and perform maintanence such
        /// as Attach, Detach, etc. but the modification is not tracked and you will get unexpected results.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get 
            {
                // The tracker is created on first use, and its state-change handler is attached at
                // once so a later switch to Deleted clears the references.
                if (_changeTracker == null) 
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker; 
            }
            set
            {
                // The handler is removed from the old tracker before replacing it, so a discarded
                // tracker can no longer clear this entity's references.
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
        /// THIS IS FOR INTERNAL MANIPULATION ONLY!
        /// Callback when an an associated object's ObjectState has changed.
        /// Modify ChangeTracker.State accordingly.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On deletion both references are cleared through their setters, so fixup removes this
            // from each unit's collection.
            if( e.NewState == ObjectState.Deleted )
            {
                ClearNavigationProperties();
            }
        }
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted) 
            {
                // The dependent is deleted together with the principal that raised the event.
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// Guards fixup and reference clearing while the serializer is filling members in its own
        /// order.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before any member is read, so setters called by the serializer skip the graph
            // work.
            IsDeserializing = true;
        }
    
        [global::System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // A deserialized entity comes back with tracking enabled and can record changes at
            // once.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
                // Uses the setters rather than the fields, so both fixups run and the inverse
                // collections are updated.
                UnidadDestino = null;
                UnidadOrigen = null;
        }


        #endregion

        #endregion

        #region Association Fixup
    
        private void FixupUnidadDestino(Unidad previousValue)
        {
            // While deserializing, the graph is left as it is read instead of being linked again
            // here.
            if (IsDeserializing)
            {
                return;
            }
    
            // Detaches this from the unit it pointed to before, so that unit no longer lists it
            // among its destination conversions.
            if (previousValue != null && previousValue.ConversionesUnidadesDestino.Contains(this))
            {
                previousValue.ConversionesUnidadesDestino.Remove(this);
            }
    
            if (UnidadDestino != null)
            {
                // The Contains check prevents a duplicate entry when the collection already holds
                // this.
                if (!UnidadDestino.ConversionesUnidadesDestino.Contains(this))
                {
                    UnidadDestino.ConversionesUnidadesDestino.Add(this);
                }
                // The ID is copied through its setter, so the foreign key matches the reference,
                // the old ID is recorded and the state moves to Modified.
                IDUnidadDestino = UnidadDestino.IDUnidad;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the recorded reference cancels the pending change. Example: A is
                // replaced by B, so A is recorded; setting A again matches the recorded value and
                // the entry is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadDestino")
                   && (ChangeTracker.OriginalValues["UnidadDestino"] == UnidadDestino))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadDestino");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadDestino", previousValue);
                }
                // A newly linked unit that is not tracking yet is switched on so its own changes
                // are recorded too.
                if (UnidadDestino != null && !UnidadDestino.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadDestino.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirror of FixupUnidadDestino for the origin side, using ConversionesUnidadesOrigen and
        /// IDUnidadOrigen with the same order of steps.
        /// </summary>
        private void FixupUnidadOrigen(Unidad previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ConversionesUnidadesOrigen.Contains(this))
            {
                previousValue.ConversionesUnidadesOrigen.Remove(this);
            }
    
            if (UnidadOrigen != null)
            {
                if (!UnidadOrigen.ConversionesUnidadesOrigen.Contains(this))
                {
                    UnidadOrigen.ConversionesUnidadesOrigen.Add(this);
                }
                IDUnidadOrigen = UnidadOrigen.IDUnidad;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnidadOrigen")
                   && (ChangeTracker.OriginalValues["UnidadOrigen"] == UnidadOrigen))
                {
                    ChangeTracker.OriginalValues.Remove("UnidadOrigen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnidadOrigen", previousValue);
                }
                if (UnidadOrigen != null && !UnidadOrigen.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnidadOrigen.StartTracking();
                }
            }
        }


        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // A positive ID is used directly as the hash, for example ID 42 gives 42; an unsaved
            // entity with ID 0 falls back to the object's default hash.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public void Validate()
        {
                // Each end passes if either its ID or its reference is set; with ID 0 and no
                // reference the exception names the navigation property, and the origin is checked
                // before the destination.
                if ((IDUnidadOrigen == 0) && (UnidadOrigen == null)) throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "UnidadOrigen");
                if ((IDUnidadDestino == 0) && (UnidadDestino == null)) throw new Commons.Exceptions.Validation.InvalidPropertyValueException(this, "UnidadDestino");
        }

        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            List<MileLio.Commons.Utils.UniqueConstraint> res = new List<Commons.Utils.UniqueConstraint>();
            // One constraint over the pair of unit IDs, read through the navigation references
            // rather than the scalar ID fields, with null passed as the first argument.
            res.Add(new Commons.Utils.UniqueConstraint<ConversionUnidad>(null, x => x.UnidadOrigen.IDUnidad, x => x.UnidadDestino.IDUnidad));
            return res;
        }
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            // A missing side yields null from the null-conditional operator, which concatenation
            // treats as empty, so a conversion without a destination renders as the origin text
            // followed by " --> ".
            return UnidadOrigen?.ToString() + " --> " + UnidadDestino?.ToString();
        }
        #endregion

    }
}
