/*
 * Holds one row of a client, company and currency balance (DEUDA plus audit and free-form Dato
 * fields) as a self-tracking entity that records its own edits. Every scalar setter follows the
 * same path: it skips equal values, hands the old value to ChangeTracker.RecordOriginalValue,
 * stores the new one, and calls OnPropertyChanged, which moves the state to Modified. The three
 * navigation setters route through a Fixup method instead. That method keeps the foreign key and
 * the inverse SALDOS_CALCULADOS collection on Cliente, Empresa and Moneda in step, and records the
 * previous reference. The IsDeserializing flag, set and cleared by the serialization callbacks,
 * suppresses that syncing while members arrive. A Deleted transition clears all three references.
 */
namespace MileLio.Entities
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using MileLio.Commons.Interfaces;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// IsReference = true makes the data contract serializer write shared objects once and refer
    /// back to them. This matters because Cliente, Empresa and Moneda each hold this entity in
    /// their SALDOS_CALCULADOS collections, creating cycles.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Empresa))]
    [KnownType(typeof(Moneda))]
    public class SaldosCalculado : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        #region Primitive Properties
    
        /// <summary>
        /// Read-only alias of IDSaldoCalculado. It has no setter, so it is not serialized;
        /// IDSaldoCalculado carries the key.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDSaldoCalculado; }
        }
    
        /// <summary>
        /// Gives the key property name without needing an instance. It must stay equal to
        /// IDPropertyName and to the real key property, IDSaldoCalculado.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName
        {
            get { return "IDSaldoCalculado"; }
        }

        [IgnoreDataMember]
        public string IDPropertyName
        {
            get { return "IDSaldoCalculado"; }
        }

        /// <summary>
        /// Static counterpart of HasOnePropertyID: the key is the single property IDSaldoCalculado.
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
        public long IDSaldoCalculado
        {
            get { return _iDSaldoCalculado; }
            set
            {
                // Returns early on an equal value, so re-assigning the current key is always
                // allowed, even while tracked.
                if (_iDSaldoCalculado != value)
                {
                    // A different key is accepted only when tracking is off or the entity is still
                    // Added. For example, an Unchanged tracked row whose key goes from 10 to 11
                    // throws here and keeps 10.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDSaldoCalculado' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDSaldoCalculado = value;
                    // Unlike the other scalars, the key setter records no original value;
                    // OnPropertyChanged still marks an Unchanged entity Modified.
                    OnPropertyChanged("IDSaldoCalculado");
                }
            }
        }
        private long _iDSaldoCalculado;
    
        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    // The old value is passed before the field is overwritten, so the tracker
                    // receives the pre-edit foreign key.
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    // Skipped during deserialization because IDCliente and Cliente can arrive in
                    // either order, and a half-built Cliente must not be discarded.
                    if (!IsDeserializing)
                    {
                        // Keeps key and reference consistent. If Cliente.IDCliente is 5 and 7 is
                        // assigned, Cliente becomes null first. That runs FixupCliente, which
                        // removes this from the old client's SALDOS_CALCULADOS; then 7 is stored.
                        if (Cliente != null && Cliente.IDCliente != value)
                        {
                            Cliente = null;
                        }
                    }
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }
        private long _iDCliente;
    
        [DataMember]
        public long IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                if (_iDMoneda != value)
                {
                    // Same order as IDCliente: record the old key, drop a Moneda whose IDMoneda no
                    // longer matches, then store.
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    if (!IsDeserializing)
                    {
                        if (Moneda != null && Moneda.IDMoneda != value)
                        {
                            Moneda = null;
                        }
                    }
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }
        private long _iDMoneda;
    
        [DataMember]
        public long IDEmpresa
        {
            get { return _iDEmpresa; }
            set
            {
                if (_iDEmpresa != value)
                {
                    // Same order as IDCliente, applied to Empresa and IDEmpresa.
                    ChangeTracker.RecordOriginalValue("IDEmpresa", _iDEmpresa);
                    if (!IsDeserializing)
                    {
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
        private long _iDEmpresa;
    
        [DataMember]
        public System.DateTime FechaCalculo
        {
            get { return _fechaCalculo; }
            set
            {
                // DateTime equality compares ticks, so a value that differs only in Kind counts as
                // unchanged and is not recorded.
                if (_fechaCalculo != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaCalculo", _fechaCalculo);
                    _fechaCalculo = value;
                    OnPropertyChanged("FechaCalculo");
                }
            }
        }
        private System.DateTime _fechaCalculo;
    
        [DataMember]
        public Nullable<decimal> DEUDA
        {
            get { return _dEUDA; }
            set
            {
                // Lifted comparison on decimal?: null equals null, but null differs from 0.
                // Assigning 0 over null is therefore recorded as a change.
                if (_dEUDA != value)
                {
                    ChangeTracker.RecordOriginalValue("DEUDA", _dEUDA);
                    _dEUDA = value;
                    OnPropertyChanged("DEUDA");
                }
            }
        }
        private Nullable<decimal> _dEUDA;
    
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
                // Arrays compare by reference here, so assigning a new array with identical bytes
                // still records the old array and marks the entity Modified.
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
                // Lifted double comparison: NaN never equals NaN, so assigning NaN over NaN
                // records a change every time.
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
                // String comparison is by value and ordinal; null and the empty string are treated
                // as different.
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
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                // Navigation values compare by reference, so a different Cliente instance with the
                // same IDCliente still triggers fixup.
                if (!ReferenceEquals(_cliente, value))
                {
                    Cliente previousValue = null;
                    // With ManualPropertySet on, only the field is replaced. No fixup runs, no
                    // original value is recorded, and no event is raised, so the foreign key and
                    // the inverse collections are left as they are.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _cliente;
                    }
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification so listeners already see the synced
                        // IDCliente and collections.
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        private Cliente _cliente;
    
        [DataMember]
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (!ReferenceEquals(_empresa, value))
                {
                    Empresa previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _empresa;
                    }
                    _empresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupEmpresa(previousValue);
                        OnNavigationPropertyChanged("Empresa");
                    }
                }
            }
        }
        private Empresa _empresa;
    
        [DataMember]
        public Moneda Moneda
        {
            get { return _moneda; }
            set
            {
                if (!ReferenceEquals(_moneda, value))
                {
                    Moneda previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        previousValue = _moneda;
                    }
                    _moneda = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupMoneda(previousValue);
                        OnNavigationPropertyChanged("Moneda");
                    }
                }
            }
        }
        private Moneda _moneda;

        #endregion

        #region ChangeTracking
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// This event is raised when a property value changes.  This is most frequently used in the UI to update bindings when the value of the entity changes.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicitly implemented, so subscribers must go through the INotifyPropertyChanged
        /// interface; both scalar and navigation changes are raised on this one event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        /// <summary>
        /// This method is called when a property has been changed
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted are preserved, so editing a new row never turns it into an update
            // and editing a deleted row does not revive it. Any other state becomes Modified.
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
        /// Raises the event without touching State; navigation changes affect state only through
        /// the foreign key setters called from the fixups.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ObjectWithChangeTracker Members

        /// <summary>
        /// Returns the <see cref="ObjectChangeTracker"/> that records the changes of this object.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created lazily, so ChangeTracker is never null on read. The state-change handler
                // is attached exactly once, at creation.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaches from the old tracker before attaching to the new one, so a replaced
                // tracker no longer clears this entity's references. Assigning null leaves the
                // field null until the next read recreates one.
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
        /// Handles object state changing events
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Moving to Deleted drops all three references, which also removes this entity from
            // each parent's SALDOS_CALCULADOS through the fixups.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Intended as a handler on another object's ObjectStateChanging. When that object goes to
        /// Deleted, this entity is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion

        #region Deserialization Methods
    
        /// <summary>
        /// Returns true while the object is being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Handles deserializing.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Runs before any member is populated, so setters skip key-reference clearing and
            // fixups return immediately.
            IsDeserializing = true;
        }
        
        /// <summary>
        /// Handles deserialized.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared before tracking is enabled, so the first edit after
            // deserialization goes through the normal setter and fixup path.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each assignment goes through the navigation setter. Unless ManualPropertySet is on,
        /// every old parent loses this row and the null reference is recorded as a change.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Cliente = null;
            Empresa = null;
            Moneda = null;
        }
    
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Takes the old reference and syncs both ends. It removes this from the previous client's
        /// collection, adds it once to the new one, and copies the new IDCliente into the foreign
        /// key.
        /// </summary>
        private void FixupCliente(Cliente previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains check guards the Remove; it also makes the step harmless if the old
            // client never listed this row.
            if (previousValue != null && previousValue.SALDOS_CALCULADOS.Contains(this))
            {
                previousValue.SALDOS_CALCULADOS.Remove(this);
            }
    
            if (Cliente != null)
            {
                // Without this check, the add would repeat each time the same client is reassigned
                // by a different path, duplicating the row in the collection.
                if (!Cliente.SALDOS_CALCULADOS.Contains(this))
                {
                    Cliente.SALDOS_CALCULADOS.Add(this);
                }
                // Goes through the IDCliente setter, so the old key is recorded. Because
                // Cliente.IDCliente already equals the value, that setter does not null Cliente
                // again.
                if (IDCliente != Cliente.IDCliente)
                {
                    IDCliente = Cliente.IDCliente;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Reassigning the client that was the recorded original undoes the change, so its
                // entry is dropped. For example, client A replaced by B, then B replaced by A,
                // leaves no "Cliente" entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && (ChangeTracker.OriginalValues["Cliente"] == Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    // Otherwise the previous reference, which may be null, is recorded as the
                    // original for "Cliente".
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // A newly attached client whose tracking is off is switched on, so later edits to
                // it are recorded too.
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence as FixupCliente, applied to Empresa, IDEmpresa and the "Empresa"
        /// original-value entry.
        /// </summary>
        private void FixupEmpresa(Empresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.SALDOS_CALCULADOS.Contains(this))
            {
                previousValue.SALDOS_CALCULADOS.Remove(this);
            }
    
            if (Empresa != null)
            {
                if (!Empresa.SALDOS_CALCULADOS.Contains(this))
                {
                    Empresa.SALDOS_CALCULADOS.Add(this);
                }
                if (IDEmpresa != Empresa.IDEmpresa)
                {
                    // Uses the IDEmpresa setter, so the old company key is recorded and the
                    // matching Empresa reference is kept.
                    IDEmpresa = Empresa.IDEmpresa;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Empresa")
                    && (ChangeTracker.OriginalValues["Empresa"] == Empresa))
                {
                    ChangeTracker.OriginalValues.Remove("Empresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Empresa", previousValue);
                }
                if (Empresa != null && !Empresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    Empresa.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same sequence as FixupCliente, applied to Moneda, IDMoneda and the "Moneda"
        /// original-value entry.
        /// </summary>
        private void FixupMoneda(Moneda previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.SALDOS_CALCULADOS.Contains(this))
            {
                previousValue.SALDOS_CALCULADOS.Remove(this);
            }
    
            if (Moneda != null)
            {
                if (!Moneda.SALDOS_CALCULADOS.Contains(this))
                {
                    Moneda.SALDOS_CALCULADOS.Add(this);
                }
                if (IDMoneda != Moneda.IDMoneda)
                {
                    IDMoneda = Moneda.IDMoneda;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Dropping the entry on a return to the original currency keeps OriginalValues
                // limited to net changes.
                if (ChangeTracker.OriginalValues.ContainsKey("Moneda")
                    && (ChangeTracker.OriginalValues["Moneda"] == Moneda))
                {
                    ChangeTracker.OriginalValues.Remove("Moneda");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Moneda", previousValue);
                }
                if (Moneda != null && !Moneda.ChangeTracker.ChangeTrackingEnabled)
                {
                    Moneda.StartTracking();
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Equals is not overridden, so equality stays by reference, and this hash only has to be
        /// consistent with that.
        /// </summary>
        public override int GetHashCode()
        {
            // A positive key is cast to int, which truncates in an unchecked context: 4294967297
            // gives 1. Zero or a negative key falls back to the identity hash, so the hash changes
            // once a key is assigned.
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

    }
}
