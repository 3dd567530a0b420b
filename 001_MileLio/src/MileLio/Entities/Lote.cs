/*
 * Holds one lot record: its number, expiry date, quantity, audit fields, six free data slots, a
 * row version, and two child collections. Every scalar setter that sees a new value first records
 * the old value on the ChangeTracker, then calls OnPropertyChanged, which marks the object
 * Modified unless it is Added or Deleted. The child collections are created lazily, and their
 * CollectionChanged handlers keep each child's Lote reference in step with the list. Those
 * handlers also report additions and removals to the tracker. Deserialization suspends the
 * handlers and then switches tracking on, so a lot received over the wire starts recording changes
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true keeps object identity when serializing, so the two-way links between this
    /// lot and its children do not recurse forever; the KnownType entries let the serializer
    /// resolve the child types held in the collections.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(SKUEmpresa))]
    [KnownType(typeof(UnidadFisica))]
    public class Lote: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        private long _iDLote;
        private long _numero;
        private DateTime _fechaVencimiento;
        private Nullable<double> _cantidad;
        private long _usrCreacion;
        private DateTime _fechaCreacion;
        private Nullable<long> _usrModificacion;
        private Nullable<DateTime> _fechaModificacion;
        private Nullable<double> _dato1;
        private Nullable<double> _dato2;
        private Nullable<double> _dato3;
        private string _dato4;
        private string _dato5;
        private string _dato6;
        /// <summary>
        /// Stored and compared as an array reference, not by content.
        /// </summary>
        private byte[] _rowVersion;
    
        /// <summary>
        /// Read-only alias of IDLote; it is excluded from serialization because IDLote already
        /// carries the same value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        { 
            get
            {
                return _iDLote;
            }
        }
    
        [DataMember]
        public static string StaticIDPropertyName
        { 
            get
            {
                return "IDLote";
            }
        }
    
        [IgnoreDataMember]
        public string IDPropertyName
        { 
            get
            {
                return "IDLote";
            }
        }
    
        [DataMember]
        public static bool StaticHasOnePropertyID
        { 
            get
            {
                return true;
            }
        }
    
        [IgnoreDataMember]
        public bool HasOnePropertyID
        { 
            get
            {
                return true;
            }
        }
    
        /// <summary>
        /// Key property; the setter only lets it change while the tracker is off or the object is
        /// still Added.
        /// </summary>
        [DataMember]
        public long IDLote
        {
            get
            {
                return _iDLote;
            }
            set
            {
                if (_iDLote != value)
                {
                    // If an already tracked, saved lot tried to change its key, this throws before
                    // any field or notification changes, so the object stays as it was.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDLote' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDLote = value;
                    OnPropertyChanged("IDLote");
                }
            }
        }
    
        [DataMember]
        public long Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                if (_numero != value)
                {
                    // The old value must be recorded before the assignment; if the order were
                    // swapped, the tracker would store the new value as the original.
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
    
        [DataMember]
        public DateTime FechaVencimiento
        {
            get
            {
                return _fechaVencimiento;
            }
            set
            {
                if (_fechaVencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaVencimiento", _fechaVencimiento);
                    _fechaVencimiento = value;
                    OnPropertyChanged("FechaVencimiento");
                }
            }
        }
    
        [DataMember]
        public Nullable<double> Cantidad
        {
            get
            {
                return _cantidad;
            }
            set
            {
                // Lifted nullable comparison: null and 0 count as different values, so going from
                // null to 0 records a change, while null to null does not.
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }
    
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
    
        [DataMember]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Reference comparison: assigning a new array with the same bytes still records
                // the old array and marks the object Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        /// <summary>
        /// Backing list for the SKUEmpresa children, created on first read.
        /// </summary>
        private TrackableCollection<SKUEmpresa> _sKUsEmpresa;
        [DataMember]
        public TrackableCollection<SKUEmpresa> SKUsEmpresa
        {
            get
            {
                // Lazy creation wires FixupSKUsEmpresa at the same moment, so every list returned
                // by the getter already keeps each child's Lote in step.
                if (_sKUsEmpresa == null)
                {
                    _sKUsEmpresa = new TrackableCollection<SKUEmpresa>();
                    _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                }
                return _sKUsEmpresa;
            }
            set
            {
                if (!ReferenceEquals(_sKUsEmpresa, value))
                {
                    // Swapping the whole list is refused while tracking is on, unless the tracker
                    // is in manual-set mode; otherwise additions and removals would bypass the
                    // fixup and the tracker's records.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    // The handler is moved from the old list to the new one, so edits to the
                    // discarded list no longer touch this lot; a null value leaves no list until
                    // the getter creates a fresh one.
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged -= FixupSKUsEmpresa;
                    }
                    _sKUsEmpresa = value;
                    if (_sKUsEmpresa != null)
                    {
                        _sKUsEmpresa.CollectionChanged += FixupSKUsEmpresa;
                    }
                    // Navigation changes raise only PropertyChanged and leave the tracker's state
                    // as it is.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("SKUsEmpresa");
                }
            }
        }

        /// <summary>
        /// Same lazy-list and handler pattern as SKUsEmpresa, for UnidadFisica children.
        /// </summary>
        private TrackableCollection<UnidadFisica> _unidadesFisicas;
        [DataMember]
        public TrackableCollection<UnidadFisica> UnidadesFisicas
        {
            get
            {
                if (_unidadesFisicas == null)
                {
                    _unidadesFisicas = new TrackableCollection<UnidadFisica>();
                    _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                }
                return _unidadesFisicas;
            }
            set
            {
                if (!ReferenceEquals(_unidadesFisicas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged -= FixupUnidadesFisicas;
                    }
                    _unidadesFisicas = value;
                    if (_unidadesFisicas != null)
                    {
                        _unidadesFisicas.CollectionChanged += FixupUnidadesFisicas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("UnidadesFisicas");
                }
            }
        }
        
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept as they are, so editing a new or deleted lot does not
            // turn it into Modified.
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
        /// Used for collection swaps: it notifies listeners without setting the Modified state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
       
        /// <summary>
        /// Explicit interface event backed by the private delegate below, so OnPropertyChanged can
        /// raise it directly.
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
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first access, and the state-change handler is attached at creation, so
        /// cascading clears work even when no tracker was ever assigned.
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
                // Moves the handler from the old tracker to the new one; a null value is allowed
                // and makes the next read create a fresh tracker.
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
        /// When the lot moves to Deleted, both child lists are emptied; through the fixup handlers
        /// this sets each child's Lote to null and, while tracking is on, records each removal.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Meant to be subscribed to another object's state-change event: when that object becomes
        /// Deleted, this lot is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
    	{
    	    if (e.NewState == ObjectState.Deleted)
    	    {
                this.MarkAsDeleted();
    	    }
    	}
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; the fixup handlers
        /// check it to stay inactive while the serializer fills the lists.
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
            // Tracking is switched on after the lists are filled, so changes made after the object
            // arrives are recorded, while the deserialized contents are not recorded as additions.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Uses the getters, so a list that was never created is created empty and then cleared.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            SKUsEmpresa.Clear();
            UnidadesFisicas.Clear();
        }
    
        #region Association Fixup
        /// <summary>
        /// Keeps the child-to-lot link in step with the list: added children point to this lot, and
        /// removed children stop pointing to it.
        /// </summary>
        private void FixupSKUsEmpresa(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (SKUEmpresa item in e.NewItems)
                {
                    // The back-reference is set first, whether or not tracking is on, so the
                    // object graph stays consistent even on an untracked lot.
                    item.Lote = this;

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A child joining a tracked lot starts tracking before the addition is
                        // recorded, so its own later edits are captured as well.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (SKUEmpresa item in e.OldItems)
                {
                    // The child's Lote is cleared only if it still points here; a child already
                    // moved to another lot keeps its new parent.
                    if (ReferenceEquals(item.Lote, this))
                    {
                        item.Lote = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUsEmpresa", item);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors FixupSKUsEmpresa for the UnidadFisica list, with the same order of
        /// back-reference, tracking start and recording.
        /// </summary>
        private void FixupUnidadesFisicas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (UnidadFisica item in e.NewItems)
                {
                    item.Lote = this;

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("UnidadesFisicas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (UnidadFisica item in e.OldItems)
                {
                    if (ReferenceEquals(item.Lote, this))
                    {
                        item.Lote = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("UnidadesFisicas", item);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A positive ID gives the hash directly, for example ID 42 gives 42; a lot with ID 0 or
        /// less uses the object's reference hash. The long is narrowed to int, so IDs above
        /// int.MaxValue keep only their low 32 bits.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID> 0) return (int)ID;
            return base.GetHashCode();
        }

        public Lote() {
            // Numero is already 0, so this assignment changes nothing; Cantidad goes from null to
            // 0, which runs the setter's record-and-notify path and creates the tracker.
            Numero = 0;
            Cantidad = 0;
            
        }

        #region ISTEntity Members

        /// <summary>
        /// This entity declares no unique key properties and returns null, not an empty list.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        public void Validate()
        {
            // Traced cases: Numero 0 or -5 throws with the range text "[1..]", Numero 1 passes,
            // and Int64.MinValue also passes because the second test is false for it.
            if(Numero <= 0 && Numero > Int64.MinValue) 
				throw new InvalidPropertyValueException(this, "Numero", Numero, "[1..]");
        }
        #endregion
        
        /// <summary>
        /// Equality is delegated to IsEntityEqual.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        public override string ToString()
        {
            // The number followed by the expiry date in parentheses; the date is formatted by
            // DateTime's default ToString, so the text depends on the current culture.
            return Numero + " (" + FechaVencimiento + ")";
        }
    }
}
