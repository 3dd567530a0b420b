/*
 * Stores one document's secondary data (a delivery place, audit fields, a row version and the
 * values Dato1 to Dato6) as a serializable entity that records its own changes. Each primitive
 * setter ignores an unchanged value, hands the old value to the ChangeTracker and then calls
 * OnPropertyChanged, which moves the state to Modified unless it is Added or Deleted. The
 * Documento reference is kept in step with Documento.DatosSecundarios and with the IDDocumento key
 * by FixupDocumento, which does nothing while a deserialization is running. A change of the
 * tracker's state to Deleted clears Documento through HandleObjectStateChanging.
 */
namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so the Documento
    /// that points back to this instance is written once rather than looping.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Documento))]
    public class DocumentoDatosSecundarios : IObjectWithChangeTracker, INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the IDDocumento key, left out of serialization because IDDocumento
        /// already carries the value; GetHashCode relies on it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDDocumento; }
        }
    
        [DataMember]
        public static string StaticIDPropertyName{ get { return "IDDocumento"; } }
        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDDocumento"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// IDDocumento is both this entity's key and the value that must match
        /// Documento.IDDocumento.
        /// </summary>
        [DataMember]
        public long IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    // Once tracking is on, the key may change only while the entity is Added; in
                    // any other state the setter throws before anything is stored, and no original
                    // value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDDocumento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization a loaded Documento whose key differs from the new
                    // value is dropped, so the reference and the key cannot disagree; during
                    // deserialization the check is skipped so the order in which members are
                    // filled cannot drop a Documento set earlier.
                    if (!IsDeserializing)
                    {
                        if (Documento != null && Documento.IDDocumento != value)
                        {
                            Documento = null;
                        }
                    }
                    _iDDocumento = value;
                    OnPropertyChanged("IDDocumento");
                }
            }
        }
        private long _iDDocumento;
    
        [DataMember]
        public string LugarEntrega
        {
            get { return _lugarEntrega; }
            set
            {
                if (_lugarEntrega != value)
                {
                    // The old value goes to the tracker before the field is overwritten; every
                    // primitive setter in this class keeps the same record, assign, notify order.
                    ChangeTracker.RecordOriginalValue("LugarEntrega", _lugarEntrega);
                    _lugarEntrega = value;
                    OnPropertyChanged("LugarEntrega");
                }
            }
        }
        private string _lugarEntrega;
    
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
                // The arrays are compared by reference, so assigning a new array with the same
                // bytes still counts as a change and marks the entity Modified.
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

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Documento Documento
        {
            get { return _documento; }
            set
            {
                if (!ReferenceEquals(_documento, value))
                {
                    if (!ChangeTracker.ManualPropertySet && ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        // This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
                        // otherwise it can only be set to an entity with a primary key that is the same value as the dependent's foreign key.
                        if (IDDocumento != value.IDDocumento)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    // While ChangeTracker.ManualPropertySet is true only the field is assigned: no
                    // fixup, no original value and no notification, so the other side and the key
                    // are left to the caller.
                    Documento previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _documento;
                    _documento = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification, so listeners already see
                        // DatosSecundarios and IDDocumento updated when PropertyChanged fires.
                        FixupDocumento(previousValue);
                        OnNavigationPropertyChanged("Documento");
                    }
                }
            }
        }
        private Documento _documento;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Serialized with the entity, so its state and recorded original values travel together
        /// with the data.
        /// </summary>
        [DataMember]
        private ObjectChangeTracker _changeTracker;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Example: an Unchanged entity becomes Modified on its first primitive change, while an
        /// Added or Deleted one keeps its state.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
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
        /// Navigation changes only raise PropertyChanged and leave the state alone; FixupDocumento
        /// records the previous reference as the original value instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Implemented explicitly, so subscribers must go through the INotifyPropertyChanged
        /// interface to reach the private event.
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
        #region IObjectWithChangeTracker

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // Created on first access and subscribed at once, so the deletion handler is attached
            // before any state change can happen.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // The handler is moved from the old tracker to the new one, so only the current
            // tracker can trigger ClearNavigationProperties.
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
        /// Only a change to Deleted reacts: the Documento link is cleared, which also removes this
        /// entity from Documento.DatosSecundarios.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// When the tracker raising the event is moving to Deleted, this entity is marked deleted
        /// as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the one-to-one link and the key consistent after Documento changed;
        /// it returns at once while deserializing, because the serialized graph already holds both
        /// ends.
        /// </summary>
        private void FixupDocumento(Documento previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The old Documento is unlinked only if it still points at this instance, so a
            // Documento already moved to other data is left untouched.
            if (previousValue != null && ReferenceEquals(previousValue.DatosSecundarios, this))
            {
                previousValue.DatosSecundarios = null;
            }
    
            // Example: linking a Documento with IDDocumento 12 sets its DatosSecundarios to this
            // and the key to 12; the key setter then finds a matching Documento and keeps it, and
            // the check in the Documento setter ensures this copy never hits the key-change
            // exception.
            if (Documento != null)
            {
                Documento.DatosSecundarios = this;
                IDDocumento = Documento.IDDocumento;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new reference equals the recorded original, the change has been undone
                // and the entry is removed; otherwise the previous reference is recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Documento")
                    && (ChangeTracker.OriginalValues["Documento"] == Documento))
                {
                    ChangeTracker.OriginalValues.Remove("Documento");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Documento", previousValue);
                }
                // A newly linked Documento that is not yet tracking starts tracking, so changes on
                // both ends are recorded.
                if (Documento != null && !Documento.ChangeTracker.ChangeTrackingEnabled)
                {
                    Documento.StartTracking();
                }
            }
        }

        #endregion
    
        #region DeserializationMethods

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod; setters and fixup read
        /// it to avoid rewiring a graph that is only half filled.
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
            // Tracking is switched on only after all members are filled, so the values set by the
            // serializer are not recorded as changes.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        #endregion

        #region NavigationPropertyClearers

        /// <summary>
        /// Runs the Documento setter with null, so the previous Documento loses its link through
        /// FixupDocumento; IDDocumento keeps its value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Documento = null;
        }
    
        #endregion

        #endregion

        #region Methods

        #region STEntity
        /// <summary>
        /// Example: ID 42 gives hash 42; an ID of 0 or less falls back to the object's default
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        public void Validate()
        {

        }
        /// <summary>
        /// Reports no unique constraints; callers receive null, not an empty list.
        /// </summary>
        public List<MileLio.Commons.Utils.UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }

        public override bool Equals(object obj)
        {
            return this.IsEntityEqual(obj);
        }

        /// <summary>
        /// Example: IDDocumento 12 with a null LugarEntrega gives "Doc: 12 - Lugar Entrega " with
        /// nothing after the label.
        /// </summary>
        public override string ToString()
        {
            return "Doc: " + IDDocumento + " - Lugar Entrega " + LugarEntrega;
        }
        #endregion
        #endregion
    }
}
