/*
 * Holds one loyalty record that ties a ClienteRetail to a TarjetaFidelizacion, with a number, a
 * decimal points balance, an optional expiry date, audit fields and collections of related
 * invoices, payment lines and movements. Each scalar setter records the old value in the shared
 * ObjectChangeTracker and raises PropertyChanged, which also moves the tracker to Modified.
 * Reference setters call fixup methods that keep the other side's collection and this entity's
 * foreign key in step. Collection properties are created on first read and run fixup handlers on
 * CollectionChanged, which set each item's back-reference and record additions and removals.
 * Fixups are skipped while IsDeserializing is set, and tracking is switched on once
 * deserialization ends.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the data contract serializer write shared objects once and refer to
    /// them afterwards. Without it, the two-way links between this entity and its client, card and
    /// child collections would form cycles during serialization. The KnownType entries list the
    /// related entity types that can appear in the navigation properties.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ClienteRetail))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(TarjetaFidelizacion))]
    [KnownType(typeof(FacturaMedioPago))]
    [KnownType(typeof(ReciboMedioPago))]
    [KnownType(typeof(MovimientoFidelizacion))]
    public class FidelizacionCliente : ISTEntity, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
    
        #region Primitive Properties
    
        /// <summary>
        /// Returns the same backing field as IDFidelizacionCliente. It is kept out of serialization
        /// because the key already travels through IDFidelizacionCliente, and GetHashCode reads it.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDFidelizacionCliente; }
        }

        /// <summary>
        /// Gives the key property's name without an instance. It returns the same string as
        /// IDPropertyName below.
        /// </summary>
        [DataMember]
        public static string StaticIDPropertyName { get { return "IDFidelizacionCliente"; } }

        [IgnoreDataMember]
        public string IDPropertyName { get { return "IDFidelizacionCliente"; } }
        
        /// <summary>
        /// The key is a single column, so both this static flag and the instance flag below are
        /// fixed at true.
        /// </summary>
        [DataMember]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMember]
        public bool HasOnePropertyID { get { return true; } }
    
        /// <summary>
        /// This key setter never calls RecordOriginalValue, so no original key is kept. Assigning
        /// the value it already holds does nothing at all.
        /// </summary>
        [DataMember]
        public long IDFidelizacionCliente
        {
            get { return _iDFidelizacionCliente; }
            set
            {
                if (_iDFidelizacionCliente != value)
                {
                    // A new key can be assigned while tracking is off or while the entity is
                    // Added, for example after an insert. On a tracked entity in any other state,
                    // such as Unchanged or Modified, any new value throws here.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDFidelizacionCliente' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDFidelizacionCliente = value;
                    OnPropertyChanged("IDFidelizacionCliente");
                }
            }
        }
        private long _iDFidelizacionCliente;

        /// <summary>
        /// Every scalar setter from here on follows the same order: compare with the current value,
        /// record the old value under the property name, assign, then call OnPropertyChanged. A
        /// repeated equal value therefore neither records anything nor marks the entity Modified.
        /// </summary>
        [DataMember]
        public long Numero
        {
            get { return _numero; }
            set
            {
                if (_numero != value)
                {
                    ChangeTracker.RecordOriginalValue("Numero", _numero);
                    _numero = value;
                    OnPropertyChanged("Numero");
                }
            }
        }
        private long _numero;

        /// <summary>
        /// ToString formats this value with at most two decimal places.
        /// </summary>
        [DataMember]
        public decimal Puntos
        {
            get { return _puntos; }
            set
            {
                if (_puntos != value)
                {
                    ChangeTracker.RecordOriginalValue("Puntos", _puntos);
                    _puntos = value;
                    OnPropertyChanged("Puntos");
                }
            }
        }
        private decimal _puntos;

        /// <summary>
        /// This is the foreign key to the client. Together with the ClienteRetail reference it
        /// forms the client link that Validate requires.
        /// </summary>
        [DataMember]
        public long IDClienteRetail
        {
            get { return _iDClienteRetail; }
            set
            {
                if (_iDClienteRetail != value)
                {
                    ChangeTracker.RecordOriginalValue("IDClienteRetail", _iDClienteRetail);
                    // During deserialization the reference and the key can arrive in either order,
                    // so the consistency check is skipped until OnDeserializedMethod clears the
                    // flag.
                    if (!IsDeserializing)
                    {
                        // If the loaded client's IDCliente disagrees with the new key, the
                        // reference is dropped so the key and the object never point at different
                        // clients. For example, with IDClienteRetail 5 and a client whose
                        // IDCliente is 5, setting 7 nulls ClienteRetail, and its fixup removes
                        // this entity from that client's Fidelizaciones before the key becomes 7.
                        if (ClienteRetail != null && ClienteRetail.IDCliente != value)
                        {
                            ClienteRetail = null;
                        }
                    }
                    _iDClienteRetail = value;
                    OnPropertyChanged("IDClienteRetail");
                }
            }
        }
        private long _iDClienteRetail;

        /// <summary>
        /// This is the card foreign key. Its setter works like IDClienteRetail's: a loaded
        /// TarjetaFidelizacion whose IDTarjetaFidelizacion differs from the new value is detached
        /// first.
        /// </summary>
        [DataMember]
        public long IDTarjetaFidelizacion
        {
            get { return _iDTarjetaFidelizacion; }
            set
            {
                if (_iDTarjetaFidelizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTarjetaFidelizacion", _iDTarjetaFidelizacion);
                    if (!IsDeserializing)
                    {
                        if (TarjetaFidelizacion != null && TarjetaFidelizacion.IDTarjetaFidelizacion != value)
                        {
                            TarjetaFidelizacion = null;
                        }
                    }
                    _iDTarjetaFidelizacion = value;
                    OnPropertyChanged("IDTarjetaFidelizacion");
                }
            }
        }
        private long _iDTarjetaFidelizacion;

        /// <summary>
        /// The creation and modification fields implement the auditable contract. They are ordinary
        /// tracked properties, and nothing in this class fills them in.
        /// </summary>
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

        /// <summary>
        /// The != operator on Nullable&lt;long&gt; lifts the comparison: null compared with null
        /// counts as equal and causes no change, while null compared with a value counts as a
        /// change.
        /// </summary>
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
        public Nullable<DateTime> FechaModificacion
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
        private Nullable<DateTime> _fechaModificacion;

        /// <summary>
        /// Dato1 through Dato6 are generic optional slots with no rules in this class. Each is
        /// tracked like any other scalar property.
        /// </summary>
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

        /// <summary>
        /// For string properties, != compares contents, so assigning a different string instance
        /// with the same text is not recorded as a change.
        /// </summary>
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

        /// <summary>
        /// Arrays are compared by reference here. Assigning a new byte array with identical
        /// contents still records the old value and marks the entity Modified.
        /// </summary>
        [DataMember]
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
        /// Setting this flag is an ordinary property change that leaves the entity Modified. It is
        /// separate from the ObjectState.Deleted path handled by HandleObjectStateChanging.
        /// </summary>
        [DataMember]
        public bool Borrado
        {
            get { return _borrado; }
            set
            {
                if (_borrado != value)
                {
                    ChangeTracker.RecordOriginalValue("Borrado", _borrado);
                    _borrado = value;
                    OnPropertyChanged("Borrado");
                }
            }
        }
        private bool _borrado;

        /// <summary>
        /// DiasRestanteVencimiento below derives its result from this date and returns null when it
        /// is empty.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Vencimiento
        {
            get { return _vencimiento; }
            set
            {
                if (_vencimiento != value)
                {
                    ChangeTracker.RecordOriginalValue("Vencimiento", _vencimiento);
                    _vencimiento = value;
                    OnPropertyChanged("Vencimiento");
                }
            }
        }
        private Nullable<DateTime> _vencimiento;

        /// <summary>
        /// Throws InvalidPropertyValueException for the first rule that fails, checking the client
        /// first, then Numero, then the card. An entity that is missing both its client and its
        /// card therefore reports only ClienteRetail.
        /// </summary>
        public virtual void Validate()
        {
            // The client may be supplied either as a non-zero key or as an object. A new, unsaved
            // client object whose IDCliente is still 0 passes because the reference is set.
            if (this.IDClienteRetail == 0 && this.ClienteRetail == null)
                throw new InvalidPropertyValueException(this, "ClienteRetail");
            // Zero and negative numbers are rejected, so the smallest valid Numero is 1.
            if (this.Numero <= 0)
                throw new InvalidPropertyValueException(this, "Numero");
            // The card uses the same key-or-object rule as the client.
            if (this.IDTarjetaFidelizacion == 0 && this.TarjetaFidelizacion == null)
                throw new InvalidPropertyValueException(this, "TarjetaFidelizacion");
        }

        /// <summary>
        /// Builds a new list on every call. Its single constraint declares that the pair of
        /// TarjetaFidelizacion and Numero must be unique.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            var uniqueConstraints = new List<UniqueConstraint>();

            // The constraint is expressed as property selector expressions, so whatever evaluates
            // it can read the member names rather than fixed strings.
            uniqueConstraints.Add(new UniqueConstraint<FidelizacionCliente>(null, x => x.TarjetaFidelizacion, x => x.Numero));

            return uniqueConstraints;
        }
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The reference setter does not call OnPropertyChanged, so switching the navigation object
        /// alone does not mark the entity Modified. The state changes only when the fixup goes on
        /// to alter IDClienteRetail.
        /// </summary>
        [DataMember]
        public ClienteRetail ClienteRetail
        {
            get { return _clienteRetail; }
            set
            {
                // Equality here means the same object instance. Assigning the client that is
                // already set skips the fixup, which also stops the fixups on the two sides from
                // calling each other without end.
                if (!ReferenceEquals(_clienteRetail, value))
                {
                    // The new value is stored before the fixup runs, because FixupClienteRetail
                    // reads ClienteRetail as the new value and receives the old one as an
                    // argument.
                    var previousValue = _clienteRetail;
                    _clienteRetail = value;
                    // When ManualPropertySet is on, the field is assigned without any fixup or
                    // notification. The inverse collection, the foreign key and the recorded
                    // original value are then left as they were.
                    if (!ChangeTracker.ManualPropertySet)
                        FixupClienteRetail(previousValue);
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ClienteRetail");
                }
            }
        }

        private ClienteRetail _clienteRetail;

        /// <summary>
        /// All four collection properties follow this pattern: the getter creates an empty
        /// TrackableCollection on first read and hooks its fixup handler, so reading the property
        /// never returns null.
        /// </summary>
        [DataMember]
        public TrackableCollection<Factura> Facturas
        {
            get
            {
                // Nothing is hooked until the first read, and the setter can store null, in which
                // case the next read creates a fresh collection.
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
                    // While tracking is on, the whole collection can only be replaced with
                    // ManualPropertySet set; otherwise the setter throws. Replacing the collection
                    // does not run the fixup for the items already in the new one.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The handler is taken off the old collection so that later edits to it no
                    // longer change this entity or its tracker.
                    if (_facturas != null)
                    {
                        _facturas.CollectionChanged -= FixupFacturas;
                    }

                    // The handler is then attached to the incoming collection, unless it is null.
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

        /// <summary>
        /// Gives whole days from today's midnight to Vencimiento, or null when there is no date. It
        /// has no DataMember, so it is not serialized, and it raises no change notification.
        /// </summary>
        public Int32? DiasRestanteVencimiento
        {
            get
            {
                if (Vencimiento.HasValue)
                {
                    // TimeSpan.Days truncates toward zero. Tomorrow at 06:00 gives 1, and
                    // yesterday at 00:00 gives -1, but yesterday at 12:00 is minus 12 hours and
                    // gives 0, the same as any time today.
                    return (Vencimiento.Value - DateTime.Today).Days;
                }
                else
                    return null;
            }
        }
        private TrackableCollection<Factura> _facturas;
    
        /// <summary>
        /// The card reference setter mirrors ClienteRetail's: it assigns first, then runs
        /// FixupTarjetaFidelizacion with the old value and notifies, unless ManualPropertySet is
        /// on.
        /// </summary>
        [DataMember]
        public TarjetaFidelizacion TarjetaFidelizacion
        {
            get { return _tarjetaFidelizacion; }
            set
            {
                if (!ReferenceEquals(_tarjetaFidelizacion, value))
                {
                    var previousValue = _tarjetaFidelizacion;
                    _tarjetaFidelizacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                        FixupTarjetaFidelizacion(previousValue);
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("TarjetaFidelizacion");
                }
            }
        }

        private TarjetaFidelizacion _tarjetaFidelizacion;

        /// <summary>
        /// This collection follows the same lazy creation and replacement rules as Facturas, with
        /// FixupFacturasMedioPago as its handler.
        /// </summary>
        [DataMember]
        public TrackableCollection<FacturaMedioPago> FacturasMedioPago
        {
            get
            {
                if (_facturasMedioPago == null)
                {
                    _facturasMedioPago = new TrackableCollection<FacturaMedioPago>();
                    _facturasMedioPago.CollectionChanged += FixupFacturasMedioPago;
                }
                return _facturasMedioPago;
            }
            set
            {
                if (!ReferenceEquals(_facturasMedioPago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_facturasMedioPago != null)
                    {
                        _facturasMedioPago.CollectionChanged -= FixupFacturasMedioPago;
                    }

                    _facturasMedioPago = value;
                    if (_facturasMedioPago != null)
                    {
                        _facturasMedioPago.CollectionChanged += FixupFacturasMedioPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("FacturasMedioPago");
                }
            }
        }
        private TrackableCollection<FacturaMedioPago> _facturasMedioPago;

        /// <summary>
        /// This collection follows the same pattern, handled by FixupRecibo_Medio_Pago.
        /// </summary>
        [DataMember]
        public TrackableCollection<ReciboMedioPago> Recibo_Medio_Pago
        {
            get
            {
                if (_recibo_Medio_Pago == null)
                {
                    _recibo_Medio_Pago = new TrackableCollection<ReciboMedioPago>();
                    _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                }
                return _recibo_Medio_Pago;
            }
            set
            {
                if (!ReferenceEquals(_recibo_Medio_Pago, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged -= FixupRecibo_Medio_Pago;
                    }

                    _recibo_Medio_Pago = value;
                    if (_recibo_Medio_Pago != null)
                    {
                        _recibo_Medio_Pago.CollectionChanged += FixupRecibo_Medio_Pago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Recibo_Medio_Pago");
                }
            }
        }
        private TrackableCollection<ReciboMedioPago> _recibo_Medio_Pago;

        /// <summary>
        /// This collection follows the same pattern, handled by FixupMOVIMIENTO_FIDELIZACION.
        /// </summary>
        [DataMember]
        public TrackableCollection<MovimientoFidelizacion> MOVIMIENTO_FIDELIZACION
        {
            get
            {
                if (_mOVIMIENTO_FIDELIZACION == null)
                {
                    _mOVIMIENTO_FIDELIZACION = new TrackableCollection<MovimientoFidelizacion>();
                    _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                }
                return _mOVIMIENTO_FIDELIZACION;
            }
            set
            {
                if (!ReferenceEquals(_mOVIMIENTO_FIDELIZACION, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged -= FixupMOVIMIENTO_FIDELIZACION;
                    }

                    _mOVIMIENTO_FIDELIZACION = value;
                    if (_mOVIMIENTO_FIDELIZACION != null)
                    {
                        _mOVIMIENTO_FIDELIZACION.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("MOVIMIENTO_FIDELIZACION");
                }
            }
        }
        private TrackableCollection<MovimientoFidelizacion> _mOVIMIENTO_FIDELIZACION;
    
        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Used by the scalar setters. It raises the event after any state change, so handlers
        /// already see the Modified state.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // An Added entity stays Added so it is still inserted, and a Deleted one stays
            // Deleted, so a late property write cannot undo either state.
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
        /// Used for navigation properties. It only raises the event and leaves the tracker state
        /// untouched.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The event is implemented explicitly, so subscribers must reach it through an
        /// INotifyPropertyChanged reference. The add and remove accessors forward to the private
        /// delegate field below.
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
        /// <summary>
        /// This private event is what OnPropertyChanged and OnNavigationPropertyChanged invoke.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Every setter in the class goes through this getter, so the first property write creates
        /// the tracker and subscribes HandleObjectStateChanging. The tracker is a DataMember, so
        /// its state travels with the entity when serialized.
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
                // When the tracker is replaced, the subscription moves with it. The old tracker no
                // longer clears this entity's navigation properties, and the new one does.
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
        /// Only the change into Deleted is acted on, and it detaches the entity from every related
        /// object before the new state takes effect.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        // This entity type is the dependent end in at least one association that 
        // performs cascade deletes. This event handler will process notifications 
        // that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // This acts only when the sender is entering Deleted; every other state change of the
            // sender is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// While true, the foreign key setters skip their consistency check and all fixup methods
        /// return at once, so partly filled objects are not cross-linked.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// This runs before any member is filled in, which is what keeps the setters from running
        /// fixups on half-built objects.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// After deserialization, tracking is always switched on, so from then on key changes throw
        /// unless the state is Added.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Reading ChangeTracker here creates a tracker if none was serialized, so the entity
            // always ends up with an enabled tracker.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each step goes through a setter or a collection event, so the usual fixups run: the
        /// client and card drop this entity from their collections, and each removed child has its
        /// back-reference cleared if it still points here.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // Setting null runs FixupClienteRetail, which removes this entity from the old
            // client's Fidelizaciones and records the old client as the original value when
            // tracking is on.
            ClienteRetail = null;
            Facturas.Clear();
            TarjetaFidelizacion = null;
            FacturasMedioPago.Clear();
            Recibo_Medio_Pago.Clear();
            MOVIMIENTO_FIDELIZACION.Clear();
        }
    
        #endregion
    
        #region Association Fixup
    
        /// <summary>
        /// Keeps both ends of the client link in step after the reference changes. It removes this
        /// entity from the previous client's Fidelizaciones, adds it to the new client's
        /// collection, copies the client key into IDClienteRetail, and then updates the tracker.
        /// </summary>
        private void FixupClienteRetail(ClienteRetail previousValue)
        {
            // During deserialization the serializer restores both ends itself, so adding here
            // would only risk duplicates.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains checks keep this entity from being added twice or removed when it is
            // absent, whichever side started the change.
            if (previousValue != null && previousValue.Fidelizaciones.Contains(this))
            {
                previousValue.Fidelizaciones.Remove(this);
            }
    
            // When the new value is null, only the old link is removed, and IDClienteRetail keeps
            // its last value.
            if (ClienteRetail != null)
            {
                if (!ClienteRetail.Fidelizaciones.Contains(this))
                {
                    ClienteRetail.Fidelizaciones.Add(this);
                }
                // After this assignment the key equals ClienteRetail.IDCliente, so the check in
                // IDClienteRetail's setter does not null the reference again. A new client with
                // IDCliente 0 sets the key to 0, which Validate still accepts because the
                // reference is set.
                if (IDClienteRetail != ClienteRetail.IDCliente)
                {
                    IDClienteRetail = ClienteRetail.IDCliente;
                }
            }
            // The original reference is recorded only while tracking is on, which also applies to
            // the StartTracking call on the new client.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Going back to the recorded original, as in A to B to A, removes the entry so the
                // link no longer shows as changed. Any other change records the previous client.
                if (ChangeTracker.OriginalValues.ContainsKey("ClienteRetail")
                    && ReferenceEquals(ChangeTracker.OriginalValues["ClienteRetail"], ClienteRetail))
                {
                    ChangeTracker.OriginalValues.Remove("ClienteRetail");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ClienteRetail", previousValue);
                }
                // A client attached to a tracked entity is made tracked too, so later changes on
                // either side are recorded.
                if (ClienteRetail != null && !ClienteRetail.ChangeTracker.ChangeTrackingEnabled)
                {
                    ClienteRetail.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Does the same work as FixupClienteRetail for the card, using FidelizacionesClientes on
        /// the card side and IDTarjetaFidelizacion as the key.
        /// </summary>
        private void FixupTarjetaFidelizacion(TarjetaFidelizacion previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.FidelizacionesClientes.Contains(this))
            {
                previousValue.FidelizacionesClientes.Remove(this);
            }
    
            if (TarjetaFidelizacion != null)
            {
                if (!TarjetaFidelizacion.FidelizacionesClientes.Contains(this))
                {
                    TarjetaFidelizacion.FidelizacionesClientes.Add(this);
                }
                // The copied key then matches the card's IDTarjetaFidelizacion, so the foreign key
                // setter leaves the reference in place.
                if (IDTarjetaFidelizacion != TarjetaFidelizacion.IDTarjetaFidelizacion)
                {
                    IDTarjetaFidelizacion = TarjetaFidelizacion.IDTarjetaFidelizacion;
                }
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TarjetaFidelizacion")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TarjetaFidelizacion"], TarjetaFidelizacion))
                {
                    ChangeTracker.OriginalValues.Remove("TarjetaFidelizacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TarjetaFidelizacion", previousValue);
                }
                if (TarjetaFidelizacion != null && !TarjetaFidelizacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    TarjetaFidelizacion.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Runs on each change to Facturas. New items are pointed back at this entity and recorded
        /// as additions, and removed items are unlinked and recorded as removals.
        /// </summary>
        private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // NewItems and OldItems can each be null, for example when only additions or only
            // removals occurred, so each branch is guarded.
            if (e.NewItems != null)
            {
                foreach (Factura item in e.NewItems)
                {
                    // Setting the item's reference makes the item's side run its own fixup, so the
                    // link is kept even when the item came from another entity's collection.
                    item.FidelizacionCliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An added item is tracked as well once this entity is tracked, before the
                        // addition is recorded against the collection name.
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
                // The removal is recorded under the same name as additions, so the tracker can
                // pair the two.
                foreach (Factura item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here. An item that has
                    // already been assigned to another entity keeps its new owner.
                    if (ReferenceEquals(item.FidelizacionCliente, this))
                    {
                        item.FidelizacionCliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Works like FixupFacturas, except that the back-reference on each payment line is the
        /// property TarjetaFidFidelizacionCliente.
        /// </summary>
        private void FixupFacturasMedioPago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    // The same back-reference property is cleared on removal, but only when it
                    // still points to this entity.
                    item.TarjetaFidFidelizacionCliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasMedioPago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.TarjetaFidFidelizacionCliente, this))
                    {
                        item.TarjetaFidFidelizacionCliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasMedioPago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Works like FixupFacturasMedioPago, using the same back-reference property name on
        /// ReciboMedioPago and recording under Recibo_Medio_Pago.
        /// </summary>
        private void FixupRecibo_Medio_Pago(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.TarjetaFidFidelizacionCliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    if (ReferenceEquals(item.TarjetaFidFidelizacionCliente, this))
                    {
                        item.TarjetaFidFidelizacionCliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Recibo_Medio_Pago", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Works like FixupFacturas, with FidelizacionCliente as the back-reference on each
        /// movement.
        /// </summary>
        private void FixupMOVIMIENTO_FIDELIZACION(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (MovimientoFidelizacion item in e.NewItems)
                {
                    item.FidelizacionCliente = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (MovimientoFidelizacion item in e.OldItems)
                {
                    if (ReferenceEquals(item.FidelizacionCliente, this))
                    {
                        item.FidelizacionCliente = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION", item);
                    }
                }
            }
        }
    
        #endregion

    	/// <summary>
    	/// The result comes entirely from IsEntityEqual, not from reference equality.
    	/// </summary>
    	public override bool Equals(object o)
    	{
            return this.IsEntityEqual(o);
    	}

        /// <summary>
        /// The hash code is the key when there is one. For an unsaved entity it falls back to the
        /// object's default hash, so the value changes once a positive ID is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            // The long key is cast to int. ID 5 gives 5, and in an unchecked context ID 4294967301
            // (2^32 + 5) also gives 5 because the high bits are dropped.
            if (ID > 0)
                return (int)ID;
            else
                return base.GetHashCode();
        }

        /// <summary>
        /// Returns the card's own text, a dash, and the points balance.
        /// </summary>
        public override string ToString()
        {
            // When there is no card, ?. yields null, which concatenates as an empty string, so the
            // result starts with " - ". The format "#,#0.##" groups thousands and rounds to at
            // most two decimals using the current culture: 1234.567 becomes "1,234.57" under
            // en-US, and 0 becomes "0".
            return (TarjetaFidelizacion?.ToString() + " - " + string.Format("{0:#,#0.##}",Puntos));
        }
    }
}
