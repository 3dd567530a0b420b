/*
 * Holds one shipment record as an entity that tracks its own changes and can be serialized as a
 * data contract. Scalar setters ignore unchanged values, record the old value in the
 * ObjectChangeTracker and raise PropertyChanged, which also moves the tracker to Modified unless
 * it is Added or Deleted. The two Direccion references and the Facturas collection are kept in
 * step with their foreign keys and with the inverse collections on the other side. This is done by
 * Fixup methods, run from the reference setters when ManualPropertySet is false and from the
 * collection's CollectionChanged event. While IsDeserializing is true, fixups and key-driven
 * clearing are skipped, a transition to Deleted clears the navigation properties, and the closing
 * region adds key-based hashing, an enum view of tEstado and a rule requiring a shipping address.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Data.EntityClient;
using System.Data;
using System.Collections.Specialized;
using System.Linq;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using STL = MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    [KnownType(typeof (Direccion))]
    [KnownType(typeof (Factura))]
    public class EnvioVenta : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {

        // View start for actual entity
    
        #region Primitive Properties
        #region View

        [IgnoreDataMemberAttribute()]
        public long ID
        {
            // Read-only alias for the key, read straight from the backing field, so reading it
            // never touches the change tracker.
            get { return _iDEnvio; }
        }

        /// <summary>
        /// Returns the key property's name as text, so it has to stay equal to the name of the
        /// IDEnvio property; IDPropertyName returns the same string per instance.
        /// </summary>
        [DataMemberAttribute()]
        public static string StaticIDPropertyName
        {
            get { return "IDEnvio"; }
        }

        [IgnoreDataMemberAttribute()]
        public string IDPropertyName
        {
            get { return "IDEnvio"; }
        }

        /// <summary>
        /// True because the key is the single IDEnvio value; HasOnePropertyID repeats the same
        /// answer per instance.
        /// </summary>
        [DataMemberAttribute()]
        public static bool StaticHasOnePropertyID
        {
            get { return true; }
        }

        [IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID
        {
            get { return true; }
        }
        #endregion

        // NULLABLE PROPERTY AND DEFINED IN AUDITABLE INTERFACE
        private Nullable<System.DateTime> _fechaModificacion;

        // NULLABLE PROPERTY AND DEFINED IN AUDITABLE INTERFACE
        private Nullable<long> _usrModificacion;

        // NULLABLE PROPERTY
        private Nullable<long> _iDDireccionFacturacion;

        // NULLABLE PROPERTY - edmType="Double"
        private Nullable<double> _dato1;

        // NULLABLE PROPERTY - edmType="Double"
        private Nullable<double> _dato2;

        // NULLABLE PROPERTY - edmType="Double"
        private Nullable<double> _dato3;

        #region View

        [DataMemberAttribute()]
        public long IDEnvio
        {
            get
            {
                return _iDEnvio;
            }
            set
            {
                // The key may change only while tracking is off or the tracker is in Added. For
                // example, with tracking on and state Modified, assigning a new ID throws and the
                // field keeps its old value. Unlike the other scalars, no original value is
                // recorded for the key.
                if (_iDEnvio != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (ChangeTracker.State != ObjectState.Added)
                        {
                            throw new InvalidOperationException("The property 'IDEnvio' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                        }
                    }
                    _iDEnvio = value;
                    OnPropertyChanged("IDEnvio");
                }
            }
        }
        private long _iDEnvio;

        [DataMemberAttribute()]
        public int tEstado
        {
            get
            {
                return _tEstado;
            }
            // The setter is internal, so code outside this assembly changes the state through
            // EstadoEnvioVenta, which converts the enum to int and lands here.
            internal set
            {
                // Each scalar setter has this shape: return early on an equal value, record the
                // old value under the property name, store the new one, then call
                // OnPropertyChanged. Assigning the same value again therefore leaves the tracker
                // and its state untouched.
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }
        private int _tEstado;

        [DataMemberAttribute()]
        public System.DateTime EstimadoEntrega
        {
            get
            {
                return _estimadoEntrega;
            }
            set
            {
              if (_estimadoEntrega != value)
              {
                ChangeTracker.RecordOriginalValue("EstimadoEntrega", _estimadoEntrega);
                _estimadoEntrega = value;
                OnPropertyChanged("EstimadoEntrega");
              }
            }
        }
        private System.DateTime _estimadoEntrega;

        [DataMemberAttribute()]
        public System.DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
              if (_fecha != value)
              {
                ChangeTracker.RecordOriginalValue("Fecha", _fecha);
                _fecha = value;
                OnPropertyChanged("Fecha");
              }
            }
        }
        private System.DateTime _fecha;

        [DataMemberAttribute()]
        public string Notas
        {
            get
            {
                return _notas;
            }
            set
            {
              // String inequality compares contents, so assigning a different string instance with
              // the same text counts as no change.
              if (_notas != value)
              {
                ChangeTracker.RecordOriginalValue("Notas", _notas);
                _notas = value;
                OnPropertyChanged("Notas");
              }
            }
        }
        private string _notas;

        [DataMemberAttribute()]
        public long IDDireccionEnvio
        {
            get
            {
                return _iDDireccionEnvio;
            }
            set
            {
              if (_iDDireccionEnvio != value)
              {
                ChangeTracker.RecordOriginalValue("IDDireccionEnvio", _iDDireccionEnvio);
                // A new key that disagrees with the loaded address drops the reference. Example:
                // DireccionEnvio.IDDireccion is 5 and 7 is assigned, so DireccionEnvio becomes
                // null, its fixup removes this shipment from the old address's EnviosVentas, and
                // the field then becomes 7. During deserialization the reference is left alone,
                // because members are restored one at a time and may not match yet.
                if (!IsDeserializing)
                {
                    if (DireccionEnvio != null && DireccionEnvio.IDDireccion != value)
                    {
                        DireccionEnvio = null;
                    }
                }
                _iDDireccionEnvio = value;
                OnPropertyChanged("IDDireccionEnvio");
              }
            }
        }
        private long _iDDireccionEnvio;

        [DataMemberAttribute()]
        public Nullable<long> IDDireccionFacturacion
        {
            get
            {
                return _iDDireccionFacturacion;
            }
            set
            {
              if (_iDDireccionFacturacion != value)
              {
                ChangeTracker.RecordOriginalValue("IDDireccionFacturacion", _iDDireccionFacturacion);
                // The comparison is lifted over Nullable<long>, so assigning null while an address
                // is loaded also clears it. With address 5 loaded and 7 assigned, clearing the
                // reference runs FixupDireccionFacturacion, which sets this property to null
                // re-entrantly and raises its own change. Control then returns here and the field
                // ends at 7.
                if (!IsDeserializing)
                {
                    if (DireccionFacturacion != null && DireccionFacturacion.IDDireccion != value)
                    {
                        DireccionFacturacion = null;
                    }
                }
                _iDDireccionFacturacion = value;
                OnPropertyChanged("IDDireccionFacturacion");
              }
            }
        }

        [DataMemberAttribute()]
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
        private long _usrCreacion;

        [DataMemberAttribute()]
        public System.DateTime FechaCreacion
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
        private System.DateTime _fechaCreacion;

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
        public Nullable<System.DateTime> FechaModificacion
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

        [DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
              // Nullable comparison treats null and null as equal, while null and 0.0 differ, so
              // going from null to 0.0 is recorded as a change.
              if (_dato1 != value)
              {
                ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                _dato1 = value;
                OnPropertyChanged("Dato1");
              }
            }
        }

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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

        [DataMemberAttribute()]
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
        private string _dato4;

        [DataMemberAttribute()]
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
        private string _dato5;

        [DataMemberAttribute()]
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
        private string _dato6;

        [DataMemberAttribute()]
        public Byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
            set
            {
                // Arrays are compared by reference, so a new array holding the same bytes still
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

        #endregion

        #region Navigation Properties
        #region View
        
        [DataMemberAttribute()]
        public Direccion DireccionFacturacion
        {
            get
            {
                return _direccionFacturacion;
            }
            set
            {
                // With ManualPropertySet on, only the field is assigned: no inverse-collection
                // fixup, key update or event runs, and previousValue stays null.
                if (!ReferenceEquals(_direccionFacturacion, value))
                {
                    Direccion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _direccionFacturacion;
                    _direccionFacturacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDireccionFacturacion(previousValue);
                        OnNavigationPropertyChanged("DireccionFacturacion");
                    }
                }
            }
        }
        private Direccion _direccionFacturacion;

        [DataMemberAttribute()]
        public Direccion DireccionEnvio
        {
            get
            {
                return _direccionEnvio;
            }
            set
            {
                if (!ReferenceEquals(_direccionEnvio, value))
                {
                    Direccion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _direccionEnvio;
                    _direccionEnvio = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDireccionEnvio(previousValue);
                        OnNavigationPropertyChanged("DireccionEnvio");
                    }
                }
            }
        }
        private Direccion _direccionEnvio;

        [DataMemberAttribute()]
        public TrackableCollection<Factura> Facturas
        {
            get
            {
                // Created on first read and hooked to FixupFacturas, so items added to the
                // returned collection are linked back to this shipment.
                if (_facturas == null)
                {
                    _facturas = new TrackableCollection<Factura>();
                    _facturas.CollectionChanged += FixupFacturas;
                }
                return _facturas;
            }
            set
            {
                if (!ReferenceEquals(_facturas, value))
                {
                    // Swapping the whole collection is refused while tracking is on unless
                    // ManualPropertySet is set, because the replacement would bypass the per-item
                    // addition and removal records.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // Moves the CollectionChanged subscription from the old collection to the new
                    // one, so edits to the discarded collection no longer fix up this entity.
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged -= FixupFacturas;
                    }
                    _facturas = value;
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged += FixupFacturas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Facturas");
                }
            }
        }
        private TrackableCollection<Factura> _facturas;

        #endregion

        #endregion


        #region ChangeTracking
    
        #region INotifyPropertyChanged Members

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any scalar change on an Unchanged or Modified entity marks it Modified. Added and
            // Deleted are kept, so a new entity is still inserted and a deleted one is still
            // removed.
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
        /// Navigation changes only notify listeners and leave the tracker state alone; their
        /// bookkeeping is done by the Fixup methods instead.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The event is exposed only through INotifyPropertyChanged and is backed by the private
        /// _propertyChanged event that both raise methods invoke.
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

        [DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first use and subscribed to HandleObjectStateChanging, so every path
                // that touches ChangeTracker, including the constructor's Fecha assignment, has a
                // tracker wired for delete handling.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unsubscribes from the old tracker before taking the new one, so a replaced
                // tracker can no longer clear this entity's navigation properties.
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

        #endregion

        #region ComplexTypes and autoIncluded navigation properties Object State Management
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition into Deleted clears the references; other state changes are
            // ignored here.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Shaped as an ObjectStateChanging handler, so it can be attached to another object's
        /// tracker; when that object moves to Deleted, this shipment is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks below; while true, the Fixup methods return
        /// at once and the address key setters do not clear references.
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
            // Tracking starts only after every member is restored, so rebuilding the object does
            // not record spurious original values.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

     
        #endregion

        #region Association Fixup
    
        /// <summary>
        /// The two address references go through their setters, so each is unlinked from its
        /// address's collection and IDDireccionFacturacion becomes null. IDDireccionEnvio keeps its
        /// value.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            DireccionFacturacion = null;
            DireccionEnvio = null;
            Facturas.Clear();
        }

        /// <summary>
        /// skipKeys lets a caller keep IDDireccionFacturacion when the reference is cleared; the
        /// DireccionFacturacion setter always passes false.
        /// </summary>
        private void FixupDireccionFacturacion(Direccion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Unlinks this shipment from the previous address's EnviosVentasFacturacion so the
            // inverse side does not keep a stale entry.
            if (previousValue != null && previousValue.EnviosVentasFacturacion.Contains(this))
            {
                previousValue.EnviosVentasFacturacion.Remove(this);
            }

            if (DireccionFacturacion != null)
            {
                if (!DireccionFacturacion.EnviosVentasFacturacion.Contains(this))
                {
                    DireccionFacturacion.EnviosVentasFacturacion.Add(this);
                }
                // Goes through the key setter; the key equals the loaded address's IDDireccion, so
                // that setter does not clear the reference again.
                IDDireccionFacturacion = DireccionFacturacion.IDDireccion;
            }
            else if (!skipKeys)
            {
                IDDireccionFacturacion = null;
            }

           
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // When the reference is set back to the value stored as original, the entry is
                // dropped so no change remains. Otherwise the previous value is recorded. Example:
                // A is original, B is assigned and A is recorded, then A is assigned again and the
                // entry is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("DireccionFacturacion")
                    && (ChangeTracker.OriginalValues["DireccionFacturacion"] == DireccionFacturacion))
                {
                    ChangeTracker.OriginalValues.Remove("DireccionFacturacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DireccionFacturacion", previousValue);
                }
                // An address attached to a tracked shipment starts tracking too, so changes made
                // to it afterwards are recorded.
                if (DireccionFacturacion != null && !DireccionFacturacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    DireccionFacturacion.StartTracking();
                }
            }
        }

        private void FixupDireccionEnvio(Direccion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.EnviosVentas.Contains(this))
            {
                previousValue.EnviosVentas.Remove(this);
            }

            // Unlike the billing fixup there is no branch for null: IDDireccionEnvio is a
            // non-nullable long, so clearing the reference keeps the last key.
            if (DireccionEnvio != null)
            {
                if (!DireccionEnvio.EnviosVentas.Contains(this))
                {
                    DireccionEnvio.EnviosVentas.Add(this);
                }
                IDDireccionEnvio = DireccionEnvio.IDDireccion;
            }

           
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DireccionEnvio")
                    && (ChangeTracker.OriginalValues["DireccionEnvio"] == DireccionEnvio))
                {
                    ChangeTracker.OriginalValues.Remove("DireccionEnvio");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DireccionEnvio", previousValue);
                }
                if (DireccionEnvio != null && !DireccionEnvio.ChangeTracker.ChangeTrackingEnabled)
                {
                    DireccionEnvio.StartTracking();
                }
            }
        }

        private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Each added invoice is pointed at this shipment and, when tracking is on, starts
            // tracking if needed and is recorded as an addition to Facturas.
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    item.EnvioVenta = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Facturas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Factura item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so an invoice
                    // already moved to another shipment keeps its new owner; the removal is still
                    // recorded.
                    if (ReferenceEquals(item.EnvioVenta, this))
                    {
                        item.EnvioVenta = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Code for favor

        public override int GetHashCode()
        {
            // A saved entity hashes to its key, for example ID 42 gives 42. Zero or negative IDs
            // fall back to the reference hash, so an entity's hash changes once its ID is first
            // assigned.
            if (ID>0)
                return (int) ID;
            return base.GetHashCode();
        }

        public STL.EstadoEnvioVenta EstadoEnvioVenta
        {
            // Plain cast between the int column and the enum; any int is accepted and no range
            // check is made.
            get { return (STL.EstadoEnvioVenta)tEstado; }
            set
            {
                this.tEstado = (int)value;
            }
        }

        public EnvioVenta()
        {
            // Goes through the Fecha setter, so the tracker is created and a change is raised on
            // construction. DataContractSerializer does not run this constructor, so restored
            // objects take Fecha from the stream.
            this.Fecha = DateTime.Now;
        }

        public override bool Equals(object o)
        {
            // Equality is delegated to IsEntityEqual, while GetHashCode above is key-based.
            return this.IsEntityEqual(o);
        }

        void ISTEntity.Validate()
        {
            // Zero is treated as no address, so the rule passes when either a non-zero
            // IDDireccionEnvio or a loaded DireccionEnvio exists. With key 0 and no reference it
            // throws for DireccionEnvio.
            if (IDDireccionEnvio == 0 && DireccionEnvio == null)
                throw new InvalidPropertyValueException(this, "DireccionEnvio");
        }

        System.Collections.Generic.List<STL.UniqueConstraint> ISTEntity.GetUniqueKeyProperties()
        {
            // No unique keys are declared for this entity, and callers receive null rather than an
            // empty list.
            return null;
        }
        #endregion
    }
}
