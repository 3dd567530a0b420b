/*
 * Holds a stock limit from an origin Sucursal to a destination Sucursal, with an optional
 * destination Deposito, as a serializable entity that tracks its own edits. Every scalar setter
 * except the key's passes the old value to ChangeTracker.RecordOriginalValue and then calls
 * OnPropertyChanged, which moves an existing object to Modified. Navigation setters call a Fixup
 * method that keeps the related entity's collection and the matching foreign key in step.
 * Foreign-key setters drop a loaded reference whose id no longer matches. While deserializing,
 * those checks and fixups are skipped, and OnDeserializedMethod turns tracking on afterwards.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
namespace MileLio.Entities
{
    /// <summary>
    /// IsReference preserves object identity, so a Sucursal that lists this entity and is also
    /// referenced by it is written once rather than recursing. The KnownType attributes let the
    /// serializer accept the two related entity types.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    [KnownType(typeof(Sucursal))]
    [KnownType(typeof(Deposito))]

    public class StockSucursalLimite: IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {  
        #region Primitive Properties
        /// <summary>
        /// Mirrors the key field; it is not serialized because IDStockSucursalLimite already
        /// carries the same value.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public long ID { get { return _iDStockSucursalLimite;  } }
        /// <summary>
        /// The DataMember on static properties has no effect on what is serialized.
        /// </summary>
        [DataMemberAttribute]
        public static string StaticIDPropertyName { get { return "IDStockSucursalLimite"; } }
        /// <summary>
        /// Instance counterpart of StaticIDPropertyName; both return the same key name, so callers
        /// with or without an instance get the same answer.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public string IDPropertyName { get { return "IDStockSucursalLimite"; } }

        /// <summary>
        /// True because the key is the single IDStockSucursalLimite column.
        /// </summary>
        [DataMemberAttribute]
        public static bool StaticHasOnePropertyID { get { return true; } }
        [IgnoreDataMemberAttribute]
        public bool HasOnePropertyID { get { return true; } }

        /// <summary>
        /// Unlike the other scalars, the key setter records no original value, because a tracked
        /// key may not change at all.
        /// </summary>
        [DataMemberAttribute()]
        public long IDStockSucursalLimite
        {
            get { return _iDStockSucursalLimite; }
            set
            {
                if (_iDStockSucursalLimite != value)
                {
                    // For example, an entity loaded and tracked in the Unchanged state throws here
                    // when given a new id, while a new entity in the Added state, or any untracked
                    // one, may take it.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'IDStockSucursalLimite' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }

                    _iDStockSucursalLimite = value;
                    OnPropertyChanged("IDStockSucursalLimite");
                }
            }
        }
        private long _iDStockSucursalLimite;
    
        [DataMemberAttribute()]
        public long IDSucursalOrigen
        {
            get { return _iDSucursalOrigen; }
            set
            {
                if (_iDSucursalOrigen != value)
                {
                    // The old value is recorded before anything else changes, so the tracker sees
                    // the value as it was before this assignment.
                    ChangeTracker.RecordOriginalValue("IDSucursalOrigen", _iDSucursalOrigen);
                    // During deserialization the key and the navigation can arrive in either
                    // order, so comparing them then could wrongly discard a reference.
                    if (!IsDeserializing)
                    {
                        // If SucursalOrigen is loaded with a different IDSucursal, it is cleared.
                        // That runs FixupSucursalOrigen, which removes this entity from the old
                        // Sucursal's LimitesStockOrigen but leaves this key alone, because that
                        // fixup has no null branch.
                        if (SucursalOrigen != null && SucursalOrigen.IDSucursal != value)
                        {
                            SucursalOrigen = null;
                        }
                    }
                    _iDSucursalOrigen = value;
                    OnPropertyChanged("IDSucursalOrigen");
                }
            }
        }
        private long _iDSucursalOrigen;
    
        [DataMemberAttribute()]
        public long IDSucursalDestino
        {
            get { return _iDSucursalDestino; }
            set
            {
                if (_iDSucursalDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalDestino", _iDSucursalDestino);
                    if (!IsDeserializing)
                    {
                        // Same rule as the origin: a mismatched SucursalDestino is dropped and
                        // this entity leaves its LimitesStockDestino.
                        if (SucursalDestino != null && SucursalDestino.IDSucursal != value)
                        {
                            SucursalDestino = null;
                        }
                    }
                    _iDSucursalDestino = value;
                    OnPropertyChanged("IDSucursalDestino");
                }
            }
        }
        private long _iDSucursalDestino;
    
        /// <summary>
        /// Optional key of the destination Deposito; null means no Deposito.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDDepositoDetino
        {
            get { return _iDDepositoDetino; }
            set
            {
                if (_iDDepositoDetino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoDetino", _iDDepositoDetino);
                    if (!IsDeserializing)
                    {
                        // A null value differs from any valued IDDeposito, so clearing this key
                        // also clears a loaded Deposito.
                        if (Deposito != null && Deposito.IDDeposito != value)
                        {
                            // Clearing Deposito runs FixupDeposito, which sets this property to
                            // null through a nested call: for example, changing 5 to 7 first
                            // records 5 and sets null. Then the assignment below stores 7, so the
                            // final value is still the one given.
                            Deposito = null;
                        }
                    }
                    _iDDepositoDetino = value;
                    OnPropertyChanged("IDDepositoDetino");
                }
            }
        }
        private Nullable<long> _iDDepositoDetino;
    
        /// <summary>
        /// Null means no quantity limit. Validate lets null through, because null &lt; 0 is false
        /// under lifted comparison.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<int> LimiteCantidad
        {
            get { return _limiteCantidad; }
            set
            {
                if (_limiteCantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("LimiteCantidad", _limiteCantidad);
                    _limiteCantidad = value;
                    OnPropertyChanged("LimiteCantidad");
                }
            }
        }
        private Nullable<int> _limiteCantidad;
    
        /// <summary>
        /// Percentage limit; Validate accepts 0 to 100 inclusive, so 100 passes and 100.5 throws.
        /// </summary>
        [DataMemberAttribute()]
        public double LimitePtaje
        {
            get { return _limitePtaje; }
            set
            {
                if (_limitePtaje != value)
                {
                    ChangeTracker.RecordOriginalValue("LimitePtaje", _limitePtaje);
                    _limitePtaje = value;
                    OnPropertyChanged("LimitePtaje");
                }
            }
        }
        private double _limitePtaje;
    
        /// <summary>
        /// The audit fields follow the same record-then-notify pattern as the other scalars; this
        /// class never fills them itself.
        /// </summary>
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        /// <summary>
        /// Arrays compare by reference here, so assigning a new array with identical bytes still
        /// counts as a change and records the old array.
        /// </summary>
        [DataMemberAttribute()]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }
        private byte[] _rowVersion;

        /// <summary>
        /// Dato1 to Dato6 repeat the scalar pattern. Nullable doubles use lifted equality, so null
        /// to null is no change. Strings compare by value, so assigning an equal string raises
        /// nothing.
        /// </summary>
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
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
    
        [DataMemberAttribute()]
        public Deposito Deposito
        {
            get { return _deposito; }
            set
            {
                // Reference comparison: assigning the same instance again does nothing, even when
                // other instances would be equal by Equals.
                if (!ReferenceEquals(_deposito, value))
                {
                    // With ManualPropertySet, only the field is stored: no fixup, no key copy, no
                    // collection update and no event, so the caller must keep those in step.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _deposito;
                    _deposito = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {  
                        // The fixup must run after the field is set, because it reads the new
                        // Deposito through the property.
                        FixupDeposito(previousValue);
                        OnNavigationPropertyChanged("Deposito");
                    }
                }
            }
        }
        private Deposito _deposito;
    
        [DataMemberAttribute()]
        public Sucursal SucursalDestino
        {
            get { return _sucursalDestino; }
            set
            {
                if (!ReferenceEquals(_sucursalDestino, value))
                {
                    // Same scheme as Deposito; FixupSucursalDestino syncs LimitesStockDestino and
                    // IDSucursalDestino.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalDestino;
                    _sucursalDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {  
                        FixupSucursalDestino(previousValue);
                        OnNavigationPropertyChanged("SucursalDestino");
                    }
                }
            }
        }
        private Sucursal _sucursalDestino;
    
        [DataMemberAttribute()]
        public Sucursal SucursalOrigen
        {
            get { return _sucursalOrigen; }
            set
            {
                if (!ReferenceEquals(_sucursalOrigen, value))
                {
                    // Same scheme; FixupSucursalOrigen syncs LimitesStockOrigen and
                    // IDSucursalOrigen.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalOrigen;
                    _sucursalOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {  
                        FixupSucursalOrigen(previousValue);
                        OnNavigationPropertyChanged("SucursalOrigen");
                    }
                }
            }
        }
        private Sucursal _sucursalOrigen;

        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Mark the object as modified if it already exists.
            if (ChangeTracker.State != ObjectState.Added &&
                ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the event without touching the state. A navigation change marks the object
        /// Modified only through the foreign-key setter that its fixup calls.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit implementation, so handlers can be attached only through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        [DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily on first read, and subscribed at once so that a later switch to
            // Deleted clears the navigation properties.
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
                // Moves the handler from the old tracker to the new one, so the replaced tracker
                // can no longer clear this entity. Setting null makes the next read create a fresh
                // tracker.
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
            // Clearing the references runs each fixup, so the deleted entity leaves the Deposito
            // and Sucursal collections that held it.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Another entity's tracker can call this handler, so deleting that entity also marks
            // this one deleted.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Set before any member is read, so setters skip the key-versus-navigation checks and the
        /// fixups return early while the graph is partly built.
        /// </summary>
        [OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Runs after every member is read. Tracking is switched on only then, so building the
        /// object leaves no original values or state changes behind.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
                IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Deposito = null also nulls IDDepositoDetino through its fixup. The two Sucursal fixups
        /// keep IDSucursalOrigen and IDSucursalDestino unchanged.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Deposito = null;
            SucursalDestino = null;
            SucursalOrigen = null;
        }
    
        /// <summary>
        /// With skipKeys true, a null Deposito leaves IDDepositoDetino untouched. The Deposito
        /// setter calls it with the default false.
        /// </summary>
        private void FixupDeposito(Deposito previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
            // The Contains guard makes removal harmless when the old Deposito never listed this
            // entity.
            if (previousValue != null && previousValue.STOCK_SUCURSAL_LIMITE.Contains(this))
            {
                previousValue.STOCK_SUCURSAL_LIMITE.Remove(this);
            }
        
            if (Deposito != null)
            {
                // The Contains guard keeps the entity from being added twice to the same
                // collection.
                if (!Deposito.STOCK_SUCURSAL_LIMITE.Contains(this))
                {
                    Deposito.STOCK_SUCURSAL_LIMITE.Add(this);
                }
                // Copying the key runs the IDDepositoDetino setter. Its check finds the Deposito
                // already matching, so it does not clear it again.
                IDDepositoDetino = Deposito.IDDeposito;
            }
            else if (!skipKeys)
            {
                IDDepositoDetino = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the original reference drops the entry. For example, if setting A
                // to B left A stored under "Deposito", setting B back to A finds A there and
                // removes it, so no change stays recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Deposito") 
                    && (ChangeTracker.OriginalValues["Deposito"] == Deposito))
                {
                    ChangeTracker.OriginalValues.Remove("Deposito");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Deposito", previousValue);
                }
                // A Deposito reached from a tracked entity starts tracking too, so later edits
                // across the graph are recorded.
                if (Deposito != null && !Deposito.ChangeTracker.ChangeTrackingEnabled)
                {
                    Deposito.StartTracking();
                }
            }
        }
    
        private void FixupSucursalDestino(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.LimitesStockDestino.Contains(this))
            {
                previousValue.LimitesStockDestino.Remove(this);
            }
        
            // There is no else branch: a null SucursalDestino leaves IDSucursalDestino as it was.
            if (SucursalDestino != null)
            {
                if (!SucursalDestino.LimitesStockDestino.Contains(this))
                {
                    SucursalDestino.LimitesStockDestino.Add(this);
                }
                IDSucursalDestino = SucursalDestino.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalDestino") 
                    && (ChangeTracker.OriginalValues["SucursalDestino"] == SucursalDestino))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalDestino");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalDestino", previousValue);
                }
                if (SucursalDestino != null && !SucursalDestino.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalDestino.StartTracking();
                }
            }
        }
    
        private void FixupSucursalOrigen(Sucursal previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.LimitesStockOrigen.Contains(this))
            {
                previousValue.LimitesStockOrigen.Remove(this);
            }
        
            // As with the destination, a null SucursalOrigen leaves IDSucursalOrigen unchanged.
            if (SucursalOrigen != null)
            {
                if (!SucursalOrigen.LimitesStockOrigen.Contains(this))
                {
                    SucursalOrigen.LimitesStockOrigen.Add(this);
                }
                IDSucursalOrigen = SucursalOrigen.IDSucursal;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalOrigen") 
                    && (ChangeTracker.OriginalValues["SucursalOrigen"] == SucursalOrigen))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalOrigen");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalOrigen", previousValue);
                }
                if (SucursalOrigen != null && !SucursalOrigen.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalOrigen.StartTracking();
                }
            }
        }

        public override int GetHashCode()
        {
            // A saved entity hashes by its key, for example ID 42 gives 42. With ID 0 or below,
            // the reference hash from the base class is used.
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        public void Validate()
        {
            // The first broken rule throws, and LimitePtaje is checked before LimiteCantidad. For
            // example, -1 gives the range "[0..100]", and LimiteCantidad -3 with a valid
            // percentage gives ">=0".
            if(this.LimitePtaje > 100 || this.LimitePtaje < 0)
            { throw new InvalidPropertyValueException(this, "LimitePtaje","[0..100]"); }
            if(this.LimiteCantidad < 0)
            { throw new InvalidPropertyValueException(this, "LimiteCantidad", ">=0"); }
        }

        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> l = new List<UniqueConstraint>();
            // Declares that no two limits may share the same SucursalOrigen and SucursalDestino
            // pair.
            l.Add(new UniqueConstraint<StockSucursalLimite>(null, x => x.SucursalOrigen , x => x.SucursalDestino));
            return l;
        }
        public override bool Equals(object o)
        {
            // Equality is handed to IsEntityEqual, while GetHashCode above is keyed on ID.
            return this.IsEntityEqual(o);
        }
        public override string ToString()
        {
            // Null-conditional calls turn a missing Sucursal into an empty part, and a null
            // LimiteCantidad prints as empty text. For example, origin "A", destination "B", 10
            // and 5 give "A -->  B10u 5%".
            return  SucursalOrigen?.ToString() + " -->  " + SucursalDestino?.ToString() +  LimiteCantidad.ToString() + "u " + LimitePtaje.ToString() + "%";
        }
    }
}
