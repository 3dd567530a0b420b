/*
 * Self-tracking entity with a code, a name, audit fields, six generic data values, a row version
 * and a collection of TarjetaCredito items. Each scalar setter ignores same-value writes, records
 * the old value in the ObjectChangeTracker, then raises PropertyChanged, which also moves the
 * tracker to Modified. The TarjetaCredito collection is kept in step by a CollectionChanged
 * handler that sets each item's back reference, records the addition or removal, and hooks the
 * item's cascade-delete handler to this entity's ObjectStateChanging event, so deleting this
 * entity deletes its items. Fixup is suppressed while deserializing, and tracking switches on once
 * deserialization ends. Validate trims and requires Codigo and Nombre, and GetUniqueKeyProperties
 * reports each of them as unique on its own.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference keeps object identity when serializing, so the cycle between this entity and its
    /// TarjetaCredito items is written once instead of recursing, and KnownType lets the serializer
    /// accept that item type.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(TarjetaCredito))]
    public class Financiera: IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties
        /// <summary>
        /// Read-only alias of the key for code that handles entities generically; it is not
        /// serialized because IDFinanciera already carries the value.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDFinanciera; }
        }
        
        /// <summary>
        /// The static and instance members return the same key name, so callers can get it either
        /// from the type or from an instance.
        /// </summary>
        [DataMember]
        public static String StaticIDPropertyName { get { return "IDFinanciera"; } }

        [IgnoreDataMember]
        public String IDPropertyName { get { return "IDFinanciera"; } }

        /// <summary>
        /// A true value means the key is the single column IDFinanciera.
        /// </summary>
        [DataMember]
        public static Boolean StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public Boolean HasOnePropertyID { get { return true; } }
        [DataMember]
        public long IDFinanciera
        {
            get { return _iDFinanciera; }
            set
            {
                // The key setter records no original value. A tracked entity may change its key
                // only while Added; for example, an Unchanged tracked entity throws here, but a
                // new Added one can take its generated ID.
                if (_iDFinanciera != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFinanciera' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFinanciera = value;
                    // Because the state is Added when tracking is on, OnPropertyChanged leaves it
                    // Added rather than turning it into Modified.
                    OnPropertyChanged("IDFinanciera");
                }
            }
        }
        private long _iDFinanciera;

        [DataMember]
        public string Codigo
        {
            get { return _codigo; }
            set
            {
                // String != compares text, so assigning equal text is a no-op and does not mark
                // the entity Modified.
                if (_codigo != value)
                {
                    // The old value is captured before the assignment so the tracker holds the
                    // pre-change value.
                    ChangeTracker.RecordOriginalValue("Codigo", _codigo);
                    _codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }
        private string _codigo;
    
        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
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
        private string _nombre;
    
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
        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set
            {
                // DateTime comparison is by value; FechaCreacion is required, unlike the nullable
                // modification fields below.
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
            get { return _usrModificacion; }
            set
            {
                // Lifted comparison on Nullable: null to null is no change, while null to any
                // value, or the reverse, is a change.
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
        private Nullable<double> _dato1;
    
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
        private Nullable<double> _dato2;
    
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
        private Nullable<double> _dato3;
    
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
        private string _dato4;
    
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
        private string _dato5;
    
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
        private string _dato6;
    
        [DataMember]
        public Byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // Arrays are compared by reference, so a new array with identical bytes still
                // counts as a change and is recorded.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private Byte[] _rowVersion;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<TarjetaCredito> TarjetasCredito
        {
            get
            {
                // The collection is created lazily and hooked to the fixup handler, so the getter
                // never returns null and every add or remove goes through FixupTarjetasCredito.
                if (_tarjetasCredito == null)
                {
                    _tarjetasCredito = new TrackableCollection<TarjetaCredito>();
                    _tarjetasCredito.CollectionChanged += FixupTarjetasCredito;
                }
                return _tarjetasCredito;
            }
            set
            {
                if (!ReferenceEquals(_tarjetasCredito, value))
                {
                    // Replacing the whole collection is allowed only when tracking is off or
                    // ManualPropertySet is on.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // Cascade-delete subscriptions are moved from the old collection's items to
                    // the new one's. This setter does not set back references on the new items.
                    if (_tarjetasCredito != null)
                    {
                        _tarjetasCredito.CollectionChanged -= FixupTarjetasCredito;
                        foreach (var existingCreditCard in _tarjetasCredito)
                        {
                            ChangeTracker.ObjectStateChanging -= existingCreditCard.HandleCascadeDelete;
                        }
                    }
                    _tarjetasCredito = value;
                    if (_tarjetasCredito != null)
                    {
                        _tarjetasCredito.CollectionChanged += FixupTarjetasCredito;
                        foreach (var existingCreditCard in _tarjetasCredito)
                        {
                            ChangeTracker.ObjectStateChanging += existingCreditCard.HandleCascadeDelete;
                        }
                    }
                    // During a manual set no notification is raised, and the entity's state is
                    // never changed by this setter.
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("TarjetasCredito");
                }
            }
        }
        private TrackableCollection<TarjetaCredito> _tarjetasCredito;

        #endregion

        #region Change Tracking
    
        /// <summary>
        /// State rule: Unchanged or Modified becomes Modified, while Added and Deleted are kept, so
        /// new or deleted entities keep their pending operation.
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
        /// Navigation changes only notify listeners and leave the tracker state as it is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation: subscribers must go through INotifyPropertyChanged to
        /// attach.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
           // The tracker is created on first use and always hooked to HandleObjectStateChanging,
           // so the delete handling below works even if no tracker was ever assigned.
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
              // On replacement the handler is detached from the old tracker and attached to the
              // new one, so only one tracker drives this entity.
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
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // When this entity is about to become Deleted, its TarjetaCredito collection is
            // cleared, and any removal notifications go through FixupTarjetasCredito.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
    
        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Subscribed to the principal's ObjectStateChanging event, so this runs when the
            // principal is about to be marked Deleted.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod, and read by the fixup
        /// handler to skip its work.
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
            // Tracking is turned on only after all members are restored, so values set during
            // deserialization are not recorded as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            TarjetasCredito.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupTarjetasCredito(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                //Auto property initializers run after the object is constructed, whether
                //a constructor ran as part of materialization or not. This means that
                //they could incorrectly wipe out data that was just deserialized.
                //If the context is in the middle of deserialization then just skip
                //the fixup logic on the assumption that there's data coming that may
                //have already done the fixup but just didn't have the opportunity to
                //run since this was happening before the OnDeserialized event was invoked.
                return;
            }
    
            // For each added item: point its back reference here, start its tracking if this
            // entity is tracked, record the addition, and subscribe its cascade delete.
            if (e.NewItems != null)
            {
                foreach (TarjetaCredito item in e.NewItems)
                {
                    item.Financiera = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TarjetasCredito", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (TarjetaCredito item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here, because the item
                    // may already have been given another Financiera.
                    if (ReferenceEquals(item.Financiera, this))
                    {
                        item.Financiera = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TarjetasCredito", item);
                    }
                    // Unsubscribing stops a later delete of this entity from cascading to an item
                    // it no longer owns.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // A positive key is cast to int, so keys beyond int range wrap; for example,
            // 4294967297 gives 1. A key of zero or less uses the reference hash.
            if (ID > 0) return (int)ID;
            return base.GetHashCode();
        }

        public void Validate()
        {
            // Trimmed values are assigned through the setters, so removing whitespace is recorded
            // as a change and, when tracked, marks the entity Modified.
            Nombre = Nombre.TrimOrEmpty();
            Codigo = Codigo.TrimOrEmpty();

            //El nombre es un campo requerido
            if (String.IsNullOrEmpty(Nombre)) throw new InvalidPropertyValueException(this, "Nombre");

            // Nombre is checked first, so when both fields are empty the exception names Nombre.
            if (String.IsNullOrEmpty(Codigo)) throw new InvalidPropertyValueException(this, "Codigo");
        }

        public override string ToString()
        {
            // Returns Nombre as stored, which can be null before Validate runs.
            return Nombre;
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> uniqueCK = new List<UniqueConstraint>();
            #region Unique constraint CU_Financiera_1 by  ( Codigo )
            // Two separate single-column constraints, one on Codigo and one on Nombre, not one
            // composite key, each built with null as its first argument.
            uniqueCK.Add(new UniqueConstraint<Financiera>(null, x => x.Codigo));
            #endregion
            #region Unique constraint CU_Financiera_2 by  ( Nombre )
            uniqueCK.Add(new UniqueConstraint<Financiera>(null, x => x.Nombre));
            #endregion
            return uniqueCK;
        }
        

        #region IEquatable
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }
        #endregion
    }
}
