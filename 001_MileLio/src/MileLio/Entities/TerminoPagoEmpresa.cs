/*
 * Defines the tracked join entity linking one Empresa to one TerminoPago, and keeps its ID fields,
 * its two references and each side's inverse collection in step. Setting a reference runs a fixup
 * that moves this object between the old and new side's collection, copies that side's key into
 * the ID and records the previous reference in the ObjectChangeTracker. Setting an ID that
 * disagrees with the loaded reference drops that reference. Scalar changes mark the object
 * Modified, a move to Deleted clears both references, and deserialization suppresses these
 * cross-updates.
 */
namespace MileLio.Entities
{
    using System;
    using MileLio.Commons.Interfaces;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(TerminoPago))]
    public partial class TerminoPagoEmpresa: ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        /// <summary>
        /// Backing store for the key; both ID and ID_Termino_Pago_Empresa read it.
        /// </summary>
        private long _iD_Termino_Pago_Empresa;
        private long _iDTerminoPago;
        private long _iDEmpresa;
        private Empresa _empresa;
        private TerminoPago _terminoPago;
    
        public byte[] RowVersion { get; set; }
    
        public long UsrCreacion { get; set; }
    
        public Nullable<long> UsrModificacion { get; set; }
    
        public System.DateTime FechaCreacion { get; set; }
    
        public Nullable<System.DateTime> FechaModificacion { get; set; }

        [IgnoreDataMember]
        public long ID { get { return _iD_Termino_Pago_Empresa; } }
     
        /// <summary>
        /// The static and instance members report the same key property name, and report that the
        /// key is a single property.
        /// </summary>
        [DataMember]
    	public static string StaticIDPropertyName { get { return "ID_Termino_Pago_Empresa"; } }

        [IgnoreDataMember]
    	public string IDPropertyName { get { return "ID_Termino_Pago_Empresa"; } }

        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }
     
        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
        [DataMember]
        public long ID_Termino_Pago_Empresa
        {
            get { return _iD_Termino_Pago_Empresa; }
            set
            {
                if (_iD_Termino_Pago_Empresa != value)
                {
                    // Once tracking is on, the key may change only while the object is Added; an
                    // untracked object can take any new key.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'ID_Termino_Pago_Empresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iD_Termino_Pago_Empresa = value;
                    OnPropertyChanged("ID_Termino_Pago_Empresa");
                }
            }
        }

        [DataMember]
        public long IDTerminoPago
        {
            get { return _iDTerminoPago; }
            set
            {
                if (_iDTerminoPago != value)
                {
                    // The old ID is handed to the tracker before it is overwritten.
                    ChangeTracker.RecordOriginalValue("IDTerminoPago", _iDTerminoPago);
                    if (!IsDeserializing)
                    {
                        // A loaded TerminoPago whose own ID differs from the new value no longer
                        // matches, so it is cleared first, and FixupTerminoPago then removes this
                        // object from that TerminoPago's Empresas. When this setter is reached
                        // from the fixup itself, the IDs already agree and the reference is kept.
                        if (TerminoPago != null && TerminoPago.IDTerminoPago != value)
                        {
                            TerminoPago = null;
                        }
                    }
                    _iDTerminoPago = value;
                    OnPropertyChanged("IDTerminoPago");
                }
            }
        }
    
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    if (!IsDeserializing)
                    {
                        // Same rule as IDTerminoPago: an Empresa that does not match is detached
                        // before the new ID is stored.
                        if (Empresa != null && Empresa.IDEmpresa != value)
                        {
                            Empresa = null;
                        }
                    }
                    _iDEmpresa = value;
                    OnPropertyChanged("IDEmpresa");
                }
            }
        }
    
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                // Only a change of reference does anything, so assigning the same instance again
                // does not re-run the fixup.
                if (!ReferenceEquals(_empresa, value))
                {
                    // With ManualPropertySet the field is written bare: no previous value is kept,
                    // no fixup runs and no notification is raised, so the caller must align the
                    // collections and IDs.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _empresa;
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
    
        [DataMember]
        public TerminoPago TerminoPago
        {
            get { return _terminoPago; }
            set
            {
                if (!ReferenceEquals(_terminoPago, value))
                {
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _terminoPago;
                    _terminoPago = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTerminoPago(previousValue);
                        OnNavigationPropertyChanged("TerminoPago");
                    }
                }
            }
        }
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any scalar change moves an Unchanged or Modified object to Modified, while Added and
            // Deleted are kept so that a scalar edit does not overwrite them.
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
        /// Navigation changes only notify and leave the state alone, though a key copied in by a
        /// fixup goes through OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and subscribed at once, so any code that
                // touches ChangeTracker gets an instance with the delete handler attached.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Replacing the tracker moves the subscription, so the old tracker's later state
                // changes no longer clear this object's references.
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted detaches both references, which takes this object out of the
            // Empresa's TerminosPagos and the TerminoPago's Empresas.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Reacts to whatever state-changing event it is attached to: a move to Deleted marks this
        /// object deleted as well.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks. During that window
        /// the ID setters keep references that do not match and both fixups return at once, so
        /// members can be restored in any order.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // After loading, tracking is switched on, so from then on key changes are guarded and
            // reference changes are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;        }
    
        protected virtual void ClearNavigationProperties()
        {
            Empresa = null;
            TerminoPago = null;
        }

        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks avoid removing an absent item and avoid adding this object
            // twice.
            if (previousValue != null && previousValue.TerminosPagos.Contains(this))
            {
                previousValue.TerminosPagos.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.TerminosPagos.Contains(this))
                {
                    Empresa.TerminosPagos.Add(this);
                }
                // Copying the key back re-enters the IDEmpresa setter, and because the IDs now
                // agree, Empresa is not cleared. Example: assigning an Empresa whose IDEmpresa is
                // 7 sets IDEmpresa to 7 and, if it was different before, marks this object
                // Modified.
                IDEmpresa = Empresa.IDEmpresa;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original reference is the one just assigned, the entry is removed;
                // otherwise previousValue is recorded as the original.
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && ChangeTracker.OriginalValues["Empresa"] == Empresa)
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                // A newly attached Empresa that is not yet tracking has StartTracking called on
                // it.
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        private void FixupTerminoPago(TerminoPago previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Mirrors FixupEmpresa, working on TerminoPago.Empresas and IDTerminoPago.
            if (previousValue != null && previousValue.Empresas.Contains(this))
            {
                previousValue.Empresas.Remove(this);
            }
    
            if (TerminoPago != null)
            {
                if (!TerminoPago.Empresas.Contains(this))
                {
                    TerminoPago.Empresas.Add(this);
                }
                IDTerminoPago = TerminoPago.IDTerminoPago;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TerminoPago")
                    && ChangeTracker.OriginalValues["TerminoPago"] == TerminoPago)
                {
                    ChangeTracker.OriginalValues.Remove("TerminoPago");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TerminoPago", previousValue);
                }
                if (TerminoPago != null && !TerminoPago.ChangeTracker.ChangeTrackingEnabled)
                {
                    TerminoPago.StartTracking();
                }
            }
        }

        /// <summary>
        /// A saved row hashes by its key cut to int, so ID 42 gives 42. With an ID of 0 or less,
        /// the default object hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        public TerminoPagoEmpresa() {

        }

    }
}
