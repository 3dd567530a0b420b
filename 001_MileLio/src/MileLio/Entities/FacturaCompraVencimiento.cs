/*
 * A serializable data-contract entity holding one numbered instalment (Cuota out of TotalCuotas)
 * with an amount, an amount paid, a due date, an optional settled date and audit columns, linked
 * to one FacturaCompra and to a collection of ReciboVencimientoPago items. Each primitive setter
 * follows the same order: skip if the value is equal, record the old value on the ChangeTracker,
 * assign, then call OnPropertyChanged, which marks the entity Modified and notifies listeners.
 * Navigation setters keep the foreign key in step, and collection edits pass through
 * FixupCollection to RecordCollectionChanges. Deserialization first suppresses collection
 * recording and then turns tracking on, and moving to the Deleted state clears the navigation
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Entidad self-tracking de FacturaCompraVencimientoSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class FacturaCompraVencimiento : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        /// <summary>
        /// Key backing field. ID, GetHashCode and the key guard in IDFacturaCompraVencimiento all
        /// read it.
        /// </summary>
        long _iDFacturaCompraVencimiento;
        long _iDFacturaCompra;
        int _cuota;
        int _totalCuotas;
        decimal _monto;
        decimal _montoPago;
        DateTime _fechaVencimiento;
        /// <summary>
        /// Nullable, so null means no settled date has been set. Moving between null and a date
        /// counts as a change in the setter.
        /// </summary>
        DateTime? _fechaSaldado;
        long _iDSucursalImputacion;
        bool _activeForReplication;
        long _usrCreacion;
        DateTime _fechaCreacion;
        long? _usrModificacion;
        DateTime? _fechaModificacion;
        byte[] _rowVersion;
        double? _dato1;
        double? _dato2;
        double? _dato3;
        string _dato4;
        string _dato5;
        string _dato6;
        FacturaCompra _facturaCompra;
        /// <summary>
        /// Stays null until RECIBO_VENCIMIENTO_PAGO is first read or assigned. Only those two paths
        /// attach the CollectionChanged handler.
        /// </summary>
        TrackableCollection<ReciboVencimientoPago> _rECIBO_VENCIMIENTO_PAGO;

        /// <summary>
        /// Read-only alias of the key. GetHashCode uses it, and it can be read without touching the
        /// change tracker.
        /// </summary>
        public long ID { get { return _iDFacturaCompraVencimiento; } }
        /// <summary>
        /// Key column name as a string. The static and instance forms return the same literal, so
        /// both must change together if the key property is renamed.
        /// </summary>
        public static string StaticIDPropertyName { get { return "IDFacturaCompraVencimiento"; } }
        public string IDPropertyName { get { return "IDFacturaCompraVencimiento"; } }
        /// <summary>
        /// True because the key is the single column IDFacturaCompraVencimiento, in both the static
        /// and instance forms.
        /// </summary>
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDFacturaCompraVencimiento
        {
            get { return _iDFacturaCompraVencimiento; }
            set
            {
                if (_iDFacturaCompraVencimiento != value)
                {
                    // The key may change only while tracking is off (for example before
                    // deserialization finishes) or while the entity is Added. No original value is
                    // recorded, because a tracked key is never allowed to change.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDFacturaCompraVencimiento' is part of the object's key and cannot be changed.");
                    _iDFacturaCompraVencimiento = value;
                    OnPropertyChanged("IDFacturaCompraVencimiento");
                }
            }
        }

        [DataMember]
        public long IDFacturaCompra
        {
            get { return _iDFacturaCompra; }
            set
            {
                // The inequality guard means that assigning the current value records nothing,
                // leaves the state alone and raises no event. The same holds for every primitive
                // setter below.
                if (_iDFacturaCompra != value)
                {
                    // The old value is recorded before the field is overwritten. If the order were
                    // swapped, the tracker would receive the new value as the original.
                    ChangeTracker.RecordOriginalValue("IDFacturaCompra", _iDFacturaCompra);
                    _iDFacturaCompra = value;
                    OnPropertyChanged("IDFacturaCompra");
                }
            }
        }

        [DataMember]
        public int Cuota
        {
            get { return _cuota; }
            set
            {
                if (_cuota != value)
                {
                    ChangeTracker.RecordOriginalValue("Cuota", _cuota);
                    _cuota = value;
                    OnPropertyChanged("Cuota");
                }
            }
        }

        [DataMember]
        public int TotalCuotas
        {
            get { return _totalCuotas; }
            set
            {
                if (_totalCuotas != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalCuotas", _totalCuotas);
                    _totalCuotas = value;
                    OnPropertyChanged("TotalCuotas");
                }
            }
        }

        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }

        [DataMember]
        public decimal MontoPago
        {
            get { return _montoPago; }
            set
            {
                if (_montoPago != value)
                {
                    ChangeTracker.RecordOriginalValue("MontoPago", _montoPago);
                    _montoPago = value;
                    OnPropertyChanged("MontoPago");
                }
            }
        }

        [DataMember]
        public DateTime FechaVencimiento
        {
            get { return _fechaVencimiento; }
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
        public DateTime? FechaSaldado
        {
            get { return _fechaSaldado; }
            set
            {
                // Lifted nullable comparison: null to null is no change, while null to a date (or
                // back) is a change and gets recorded.
                if (_fechaSaldado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaSaldado", _fechaSaldado);
                    _fechaSaldado = value;
                    OnPropertyChanged("FechaSaldado");
                }
            }
        }

        [DataMember]
        public long IDSucursalImputacion
        {
            get { return _iDSucursalImputacion; }
            set
            {
                if (_iDSucursalImputacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalImputacion", _iDSucursalImputacion);
                    _iDSucursalImputacion = value;
                    OnPropertyChanged("IDSucursalImputacion");
                }
            }
        }

        [DataMember]
        public bool ActiveForReplication
        {
            get { return _activeForReplication; }
            set
            {
                if (_activeForReplication != value)
                {
                    ChangeTracker.RecordOriginalValue("ActiveForReplication", _activeForReplication);
                    _activeForReplication = value;
                    OnPropertyChanged("ActiveForReplication");
                }
            }
        }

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

        [DataMember]
        public long? UsrModificacion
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

        [DataMember]
        public DateTime? FechaModificacion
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

        [DataMember]
        public byte[] RowVersion
        {
            get { return _rowVersion; }
            set
            {
                // For arrays, != compares references. A new array with identical bytes is still
                // treated as a change, so its old value is recorded and the state becomes
                // Modified.
                if (_rowVersion != value)
                {
                    ChangeTracker.RecordOriginalValue("RowVersion", _rowVersion);
                    _rowVersion = value;
                    OnPropertyChanged("RowVersion");
                }
            }
        }

        [DataMember]
        public double? Dato1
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

        [DataMember]
        public double? Dato2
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

        [DataMember]
        public double? Dato3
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
        #endregion

        #region Navigation Properties
        [DataMember]
        public FacturaCompra FacturaCompra
        {
            get { return _facturaCompra; }
            set
            {
                // ReferenceEquals is used here, not the overridden Equals. A different instance
                // that represents the same invoice still counts as a change.
                if (!ReferenceEquals(_facturaCompra, value))
                {
                    ChangeTracker.RecordOriginalValue("FacturaCompra", _facturaCompra);
                    _facturaCompra = value;
                    // Assigning an invoice with ID 15 sets IDFacturaCompra to 15 through its own
                    // setter, so the foreign key change is also recorded. Assigning null leaves
                    // IDFacturaCompra at its last value.
                    if (value != null)
                        IDFacturaCompra = value.ID;
                    // A tracked instalment switches tracking on for an attached invoice that is
                    // not yet tracked, so edits on both sides are captured.
                    if (value != null && ChangeTracker.ChangeTrackingEnabled && !value.ChangeTracker.ChangeTrackingEnabled)
                        value.StartTracking();
                    // This raises the event without changing state. Any change to Modified came
                    // earlier, from the IDFacturaCompra setter, and only if the ID differed.
                    OnNavigationPropertyChanged("FacturaCompra");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ReciboVencimientoPago> RECIBO_VENCIMIENTO_PAGO
        {
            get
            {
                // Created lazily on first read. Every add or remove then runs FixupCollection,
                // whose inverse action sets the item's VencimientoCompra to this instance.
                if (_rECIBO_VENCIMIENTO_PAGO == null)
                {
                    _rECIBO_VENCIMIENTO_PAGO = new TrackableCollection<ReciboVencimientoPago>();
                    _rECIBO_VENCIMIENTO_PAGO.CollectionChanged += (s, e) => FixupCollection("RECIBO_VENCIMIENTO_PAGO", e, x => ((ReciboVencimientoPago)x).VencimientoCompra = this);
                }
                return _rECIBO_VENCIMIENTO_PAGO;
            }
            set
            {
                if (!ReferenceEquals(_rECIBO_VENCIMIENTO_PAGO, value))
                {
                    // Replacing the whole collection throws while tracking is on, unless
                    // ManualPropertySet is true. With tracking off, as during deserialization, the
                    // assignment goes through.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    _rECIBO_VENCIMIENTO_PAGO = value;
                    // The replacement gets the same fixup handler. Assigning null leaves the field
                    // null, and the next read of the getter creates a fresh empty collection.
                    if (value != null)
                        value.CollectionChanged += (s, e) => FixupCollection("RECIBO_VENCIMIENTO_PAGO", e, x => ((ReciboVencimientoPago)x).VencimientoCompra = this);
                    OnNavigationPropertyChanged("RECIBO_VENCIMIENTO_PAGO");
                }
            }
        }
        #endregion

        /// <summary>
        /// Derived on each read and not a DataMember, so it is never serialized and raises no
        /// PropertyChanged when Monto or MontoPago change. Example: Monto 1000 and MontoPago 250
        /// give 750, and MontoPago 1200 gives -200.
        /// </summary>
        public decimal ImportePendiente { get { return Monto - MontoPago; } }

        #region ChangeTracking
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted keep their state, and every other state becomes Modified. Example:
            // an Unchanged entity whose Monto changes becomes Modified, while a new Added one
            // stays Added.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // Unlike OnPropertyChanged, this only notifies listeners and leaves the tracker state
            // untouched.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface implementation, so callers subscribe through an
        /// INotifyPropertyChanged reference rather than through the class.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        ObjectChangeTracker _changeTracker;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access, and HandleObjectStateChanging is wired
                // at the same moment, so deletion handling exists before any state change can
                // happen.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is unhooked from the old tracker and hooked to the new one. Without
                // this, a tracker assigned by deserialization would not clear navigation
                // properties on Deleted.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move into Deleted clears the links. Other state changes pass through without
            // action.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Raised before members are populated. FixupCollection reads this flag so that items
            // arriving from the stream are not recorded as collection changes.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on only after all members are set. From then on, edits are
            // recorded and the key guard in IDFacturaCompraVencimiento applies.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            // Going through the setter records FacturaCompra's original value but keeps
            // IDFacturaCompra unchanged.
            FacturaCompra = null;
            // Reading through the getter creates an empty collection if none exists. Clear then
            // raises CollectionChanged, which routes through FixupCollection.
            RECIBO_VENCIMIENTO_PAGO.Clear();
        }

        void FixupCollection(string propertyName, System.Collections.Specialized.NotifyCollectionChangedEventArgs e, Action<object> setInverse = null)
        {
            // While deserializing, collection changes are dropped. Otherwise, the change and the
            // inverse setter go to RecordCollectionChanges.
            if (!IsDeserializing) this.RecordCollectionChanges(propertyName, e, setInverse);
        }
        #endregion

        public override int GetHashCode()
        {
            // A saved entity with ID 42 hashes to 42. An entity whose ID is 0 or negative falls
            // back to the reference-based object hash, and IDs above int range are truncated by
            // the unchecked cast.
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to the IsEntityEqual extension, so Equals and GetHashCode
            // follow different code paths.
            return this.IsEntityEqual(o);
        }

        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            // Returns a new empty list on each call, meaning no unique constraints are declared
            // beyond the key. The method is virtual so other code can override it.
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty, virtual validation hook. It accepts every state unless overridden.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
