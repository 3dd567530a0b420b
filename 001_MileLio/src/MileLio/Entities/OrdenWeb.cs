/*
 * Holds one web order as a serializable entity that records its own changes: each scalar setter
 * logs the old value in ChangeTracker and calls OnPropertyChanged, which also moves the state to
 * Modified. Foreign-key IDs and their navigation references (Factura, RemitoFinal,
 * SucursalFacturacion, SucursalRetiro) are kept in step by the Fixup methods, which also add or
 * remove this order in the related entity's inverse collection. The child collections
 * OrdenWebLineas and Remito are watched through CollectionChanged, so added items point back here
 * and removed ones are detached. While DataContract deserialization runs, IsDeserializing suspends
 * all fixup, and the deserialized hook turns tracking on. Marking the order deleted clears its
 * navigations, and a hand-written section adds display text and an ID-based hash code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;

namespace MileLio.Entities
{
/// <summary>
/// IsReference=true makes the serializer write shared objects once and refer back to them, which
/// the cycles here need: an order points to its lines and each line points back through
/// OrdenWebLinea.OrdenWeb. The KnownType attributes let instances of the related entity types
/// appear in the serialized graph.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
[global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Factura))]
[global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Remito))]
[global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.Sucursal))]
[global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MileLio.Entities.OrdenWebLinea))]
    public class OrdenWeb : IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {

        #region Primitive Properties

        /// <summary>
        /// Read-only alias of the key field, excluded from serialization, so callers that work
        /// through the entity interfaces can read the key without knowing its column name.
        /// </summary>
        [IgnoreDataMemberAttribute()]
        public long ID
        {
            get { return _iDOrdenWeb; }
        }

        /// <summary>
        /// Both the static and the instance members report the same key property name, so callers
        /// can get it with or without an instance.
        /// </summary>
        [DataMemberAttribute()]
        public static string StaticIDPropertyName { get { return "IDOrdenWeb"; } }

        [IgnoreDataMemberAttribute()]
        public string IDPropertyName { get { return "IDOrdenWeb"; } }

        [DataMemberAttribute()]
        public static bool StaticHasOnePropertyID { get { return true; } }

        [IgnoreDataMemberAttribute()]
        public bool HasOnePropertyID { get { return true; } }
    
        private long _iDOrdenWeb;
        /// <summary>
        /// The primary key. Unlike the other scalars, its setter records no original value, and it
        /// can change only while tracking is off or the order is still in the Added state.
        /// </summary>
        [DataMemberAttribute()]
        public long IDOrdenWeb
        {
            get
            {
                return _iDOrdenWeb;
            }
            set
            {
                if (_iDOrdenWeb != value)
                {
                    // Once tracking is on and the order is Unchanged, Modified or Deleted, any
                    // change of key throws. Assigning the same value is a no-op and never reaches
                    // this check.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDOrdenWeb' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDOrdenWeb = value;
                    OnPropertyChanged("IDOrdenWeb");
                }
            }
        }
    
        private Nullable<long> _iDSucursalRetiro;
        [DataMemberAttribute()]
        public Nullable<long> IDSucursalRetiro
        {
            get
            {
                return _iDSucursalRetiro;
            }
            set
            {
                // Lifted comparison on Nullable<long>: null against null counts as equal, null
                // against 5 as different, so clearing an already empty ID does nothing.
                if (_iDSucursalRetiro != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalRetiro", _iDSucursalRetiro);
                    if (!IsDeserializing)
                    {
                        // A loaded SucursalRetiro with a different IDSucursal is dropped so the
                        // reference never contradicts the new ID. Example: ID 5 with branch 5
                        // attached, set to 7: the reference goes null, FixupSucursalRetiro removes
                        // this order from the old branch's Orden_Web1 and itself sets the ID to
                        // null, then the next lines overwrite it with 7. Skipped while
                        // deserializing, because the reference and ID arrive in no set order.
                        if (this.SucursalRetiro != null && this.SucursalRetiro.IDSucursal != value)
                        {
                            this.SucursalRetiro = null;
                        }
                    }
                    _iDSucursalRetiro = value;
                    OnPropertyChanged("IDSucursalRetiro");
                }
            }
        }
    
        private Nullable<long> _iDSucursalFacturacion;
        [DataMemberAttribute()]
        public Nullable<long> IDSucursalFacturacion
        {
            get
            {
                return _iDSucursalFacturacion;
            }
            set
            {
                if (_iDSucursalFacturacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalFacturacion", _iDSucursalFacturacion);
                    if (!IsDeserializing)
                    {
                        // Same pattern as IDSucursalRetiro: a mismatching SucursalFacturacion is
                        // detached, its fixup sets the ID to null on the way, and the assignment
                        // below then stores the requested value.
                        if (this.SucursalFacturacion != null && this.SucursalFacturacion.IDSucursal != value)
                        {
                            this.SucursalFacturacion = null;
                        }
                    }
                    _iDSucursalFacturacion = value;
                    OnPropertyChanged("IDSucursalFacturacion");
                }
            }
        }
    
        private long _iDFactura;
        /// <summary>
        /// Non-nullable, so an order always carries some Factura key value; 0 is what a new
        /// instance holds until one is assigned.
        /// </summary>
        [DataMemberAttribute()]
        public long IDFactura
        {
            get
            {
                return _iDFactura;
            }
            set
            {
                if (_iDFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        // Setting the Factura reference to null here runs FixupFactura, which,
                        // having no else branch, leaves IDFactura alone; the requested value is
                        // then stored below. Example: Factura with IDDocumento 10 attached,
                        // IDFactura set to 12: reference cleared, order removed from that
                        // Factura's Orden_Web, IDFactura becomes 12.
                        if (this.Factura != null && this.Factura.IDDocumento != value)
                        {
                            this.Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }
    
        private Nullable<long> _iDRemitoFinal;
        [DataMemberAttribute()]
        public Nullable<long> IDRemitoFinal
        {
            get
            {
                return _iDRemitoFinal;
            }
            set
            {
                if (_iDRemitoFinal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemitoFinal", _iDRemitoFinal);
                    if (!IsDeserializing)
                    {
                        // Same pattern as the branch IDs; FixupRemitoFinal nulls IDRemitoFinal
                        // during the detach, then the new value is stored.
                        if (this.RemitoFinal != null && this.RemitoFinal.IDDocumento != value)
                        {
                            this.RemitoFinal = null;
                        }
                    }
                    _iDRemitoFinal = value;
                    OnPropertyChanged("IDRemitoFinal");
                }
            }
        }
    
        private byte _tipoPickup;
        /// <summary>
        /// Stored as a raw byte; ToString casts it to OrdenWebTipoPickup for display.
        /// </summary>
        [DataMemberAttribute()]
        public byte TipoPickup
        {
            get
            {
                return _tipoPickup;
            }
            set
            {
                if (_tipoPickup != value)
                {
                    ChangeTracker.RecordOriginalValue("TipoPickup", _tipoPickup);
                    _tipoPickup = value;
                    OnPropertyChanged("TipoPickup");
                }
            }
        }
    
        private bool _facturado;
        [DataMemberAttribute()]
        public bool Facturado
        {
            get
            {
                return _facturado;
            }
            set
            {
                if (_facturado != value)
                {
                    ChangeTracker.RecordOriginalValue("Facturado", _facturado);
                    _facturado = value;
                    OnPropertyChanged("Facturado");
                }
            }
        }
    
        private int _estado;
        /// <summary>
        /// Status code held as an int; EstadoString turns the OrdenWebEstado values into display
        /// text and any other number into its digits.
        /// </summary>
        [DataMemberAttribute()]
        public int Estado
        {
            get
            {
                return _estado;
            }
            set
            {
                if (_estado != value)
                {
                    ChangeTracker.RecordOriginalValue("Estado", _estado);
                    _estado = value;
                    OnPropertyChanged("Estado");
                }
            }
        }
    
        private string _numeroTracking;
        [DataMemberAttribute()]
        public string NumeroTracking
        {
            get
            {
                return _numeroTracking;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string from another
                // instance records no change.
                if (_numeroTracking != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroTracking", _numeroTracking);
                    _numeroTracking = value;
                    OnPropertyChanged("NumeroTracking");
                }
            }
        }
    
        private string _personaPickup;
        [DataMemberAttribute()]
        public string PersonaPickup
        {
            get
            {
                return _personaPickup;
            }
            set
            {
                if (_personaPickup != value)
                {
                    ChangeTracker.RecordOriginalValue("PersonaPickup", _personaPickup);
                    _personaPickup = value;
                    OnPropertyChanged("PersonaPickup");
                }
            }
        }
    
        private string _observacion;
        [DataMemberAttribute()]
        public string Observacion
        {
            get
            {
                return _observacion;
            }
            set
            {
                if (_observacion != value)
                {
                    ChangeTracker.RecordOriginalValue("Observacion", _observacion);
                    _observacion = value;
                    OnPropertyChanged("Observacion");
                }
            }
        }
    
        private Nullable<bool> _automaticamenteProcesada;
        [DataMemberAttribute()]
        public Nullable<bool> AutomaticamenteProcesada
        {
            get
            {
                return _automaticamenteProcesada;
            }
            set
            {
                if (_automaticamenteProcesada != value)
                {
                    ChangeTracker.RecordOriginalValue("AutomaticamenteProcesada", _automaticamenteProcesada);
                    _automaticamenteProcesada = value;
                    OnPropertyChanged("AutomaticamenteProcesada");
                }
            }
        }
    
        private long _usrCreacion;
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
    
        private System.DateTime _fechaCreacion;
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
    
        private Nullable<long> _usrModificacion;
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
    
        private Nullable<System.DateTime> _fechaModificacion;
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
    
        private byte[] _rowVersion;
        /// <summary>
        /// Arrays are compared by reference here, so assigning a new array with the same bytes
        /// still counts as a change, records the old array and marks the order Modified.
        /// </summary>
        [DataMemberAttribute()]
        public byte[] RowVersion
        {
            get
            {
                return _rowVersion;
            }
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
    
        private Nullable<double> _dato1;
        [DataMemberAttribute()]
        public Nullable<double> Dato1
        {
            get
            {
                return _dato1;
            }
            set
            {
                // Lifted double comparison: two nulls are equal, but NaN compares unequal to
                // itself, so assigning NaN over NaN records a change every time. Dato2 and Dato3
                // behave the same.
                if (_dato1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Dato1", _dato1);
                    _dato1 = value;
                    OnPropertyChanged("Dato1");
                }
            }
        }
    
        private Nullable<double> _dato2;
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
    
        private Nullable<double> _dato3;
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
    
        private string _dato4;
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
    
        private string _dato5;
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
    
        private string _dato6;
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

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Invoice this order belongs to; its inverse collection on Factura is Orden_Web.
        /// </summary>
        [DataMemberAttribute()]
        public MileLio.Entities.Factura Factura
        {
            get { return _factura; }
            set
            {
                // Reference comparison, so assigning a different instance that stands for the same
                // invoice still runs the full fixup.
                if (!ReferenceEquals(_factura, value))
                {
                    MileLio.Entities.Factura previousValue = null;
                    // When ManualPropertySet is on, only the field is written: no previous value
                    // is captured, no inverse collection or key is updated and no event is raised.
                    // That mode lets the tracker restore references without side effects.
                    if (!ChangeTracker.ManualPropertySet) previousValue = _factura;
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Fixup runs before the notification so listeners already see IDFactura
                        // and Factura.Orden_Web in their updated form.
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }
        private MileLio.Entities.Factura _factura;
    
        /// <summary>
        /// Final delivery note; shares the Orden_Web inverse collection on Remito, distinct from
        /// the Remito collection property below, whose items point back through Orden_Web1.
        /// </summary>
        [DataMemberAttribute()]
        public MileLio.Entities.Remito RemitoFinal
        {
            get { return _remitoFinal; }
            set
            {
                if (!ReferenceEquals(_remitoFinal, value))
                {
                    MileLio.Entities.Remito previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _remitoFinal;
                    _remitoFinal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupRemitoFinal(previousValue);
                        OnNavigationPropertyChanged("RemitoFinal");
                    }
                }
            }
        }
        private MileLio.Entities.Remito _remitoFinal;
    
        /// <summary>
        /// Billing branch; registered in Sucursal.Orden_Web, while the pickup branch below uses
        /// Sucursal.Orden_Web1, so one branch can hold an order in both roles.
        /// </summary>
        [DataMemberAttribute()]
        public MileLio.Entities.Sucursal SucursalFacturacion
        {
            get { return _sucursalFacturacion; }
            set
            {
                if (!ReferenceEquals(_sucursalFacturacion, value))
                {
                    MileLio.Entities.Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursalFacturacion;
                    _sucursalFacturacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalFacturacion(previousValue);
                        OnNavigationPropertyChanged("SucursalFacturacion");
                    }
                }
            }
        }
        private MileLio.Entities.Sucursal _sucursalFacturacion;
    
        [DataMemberAttribute()]
        public MileLio.Entities.Sucursal SucursalRetiro
        {
            get { return _sucursalRetiro; }
            set
            {
                if (!ReferenceEquals(_sucursalRetiro, value))
                {
                    MileLio.Entities.Sucursal previousValue = null;
                    if (!ChangeTracker.ManualPropertySet) previousValue = _sucursalRetiro;
                    _sucursalRetiro = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursalRetiro(previousValue);
                        OnNavigationPropertyChanged("SucursalRetiro");
                    }
                }
            }
        }
        private MileLio.Entities.Sucursal _sucursalRetiro;
    
        [DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.OrdenWebLinea> OrdenWebLineas
        {
            get
            {
                // Created lazily on first read, with the fixup handler attached at once, so items
                // added through this getter are always wired back to this order.
                if (_ordenWebLineas == null)
                {
                    _ordenWebLineas = new TrackableCollection<MileLio.Entities.OrdenWebLinea>();
                    _ordenWebLineas.CollectionChanged += FixupOrdenWebLineas;
                }
                return _ordenWebLineas;
            }
            set
            {
                if (!ReferenceEquals(_ordenWebLineas, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off or
                    // during a manual set; with tracking on, callers must Add and Remove items
                    // instead.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one so that the dropped
                    // collection no longer reaches this order.
                    if (_ordenWebLineas != null)
                    {
                        _ordenWebLineas.CollectionChanged -= FixupOrdenWebLineas;
                    }
                    _ordenWebLineas = value;
                    if (_ordenWebLineas != null)
                    {
                        _ordenWebLineas.CollectionChanged += FixupOrdenWebLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("OrdenWebLineas");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.OrdenWebLinea> _ordenWebLineas;
    
        /// <summary>
        /// Delivery notes whose Orden_Web1 points at this order; kept separate from RemitoFinal.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<MileLio.Entities.Remito> Remito
        {
            get
            {
                if (_remito == null)
                {
                    _remito = new TrackableCollection<MileLio.Entities.Remito>();
                    _remito.CollectionChanged += FixupRemito;
                }
                return _remito;
            }
            set
            {
                if (!ReferenceEquals(_remito, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_remito != null)
                    {
                        _remito.CollectionChanged -= FixupRemito;
                    }
                    _remito = value;
                    if (_remito != null)
                    {
                        _remito.CollectionChanged += FixupRemito;
                    }
                    if (!ChangeTracker.ManualPropertySet) OnNavigationPropertyChanged("Remito");
                }
            }
        }
        private TrackableCollection<MileLio.Entities.Remito> _remito;

        #endregion

        #region ChangeTracking

        #region INotifyPropertyChanged
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any scalar change moves Unchanged to Modified, but an Added or Deleted order keeps
            // its state so it is still inserted or deleted.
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
        /// Navigation changes only notify; they never change the state, since the key and
        /// collection fixups record those changes instead.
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
        /// attach to the private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        #endregion
    
        #region IObjectWithChangeTracker

        [DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Created on first access and subscribed to state changes, so deletion handling
                // works even if no tracker was ever assigned.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is moved to the new tracker; a null tracker detaches it, and the
                // next read of the getter creates a fresh one.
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

        #region ChangeTracking Methods
        
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // On deletion every reference and child collection is emptied, which through the
            // fixups removes this order from its invoice, delivery notes and branches.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Passes a deletion of the sender on to this order; the caller decides which state events
        /// are routed here.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// Set only by the serialization callbacks below; while true, all fixup methods return at
        /// once and the foreign-key setters keep their references.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializingAttribute()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserializedAttribute()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // A deserialized order tracks changes from this point on, so edits made after it
            // arrives are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            // Each null assignment goes through its setter and fixup, so IDRemitoFinal,
            // IDSucursalFacturacion and IDSucursalRetiro become null, while IDFactura keeps its
            // value.
            Factura = null;
            RemitoFinal = null;
            SucursalFacturacion = null;
            SucursalRetiro = null;
            // Clearing goes through the collections' CollectionChanged handlers,
            // FixupOrdenWebLineas and FixupRemito, for whatever items they report as removed.
            OrdenWebLineas.Clear();
            this.Remito.Clear();
        }

        #endregion

        #endregion

        #endregion

        #region Association Fixup
    
        private void FixupFactura(Factura previousValue)
        {
            // Skipped while deserializing because both sides of the association are rebuilt from
            // the stream.
            if (IsDeserializing)
            {
                return;
            }
    
            // The old invoice forgets this order first, so moving the order between invoices never
            // leaves it listed under both.
            if (previousValue != null && previousValue.Orden_Web.Contains(this))
            {
                previousValue.Orden_Web.Remove(this);
            }
    
            if (Factura != null)
            {
                if (!Factura.Orden_Web.Contains(this))
                {
                    Factura.Orden_Web.Add(this);
                }
                // The key follows the reference. Example: Factura with IDDocumento 33 attached
                // while IDFactura is 0: IDFactura becomes 33 through its setter, which records 0
                // as the original value.
                if (IDFactura != Factura.IDDocumento)
                {
                    IDFactura = Factura.IDDocumento;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the reference is set back to the value recorded as original, the entry is
                // dropped, so switching away and back leaves no recorded change. Otherwise the
                // previous reference is recorded, and the tracker decides whether an older
                // original is kept.
                if (ChangeTracker.OriginalValues.ContainsKey("Factura") 
                    && ChangeTracker.OriginalValues["Factura"] == Factura)
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                // A newly attached invoice starts tracking too, so its later changes are recorded
                // alongside this order's.
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// With skipKeys true, a null reference would leave IDRemitoFinal alone; every call in this
        /// class uses the default false.
        /// </summary>
        private void FixupRemitoFinal(Remito previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.Orden_Web.Contains(this))
            {
                previousValue.Orden_Web.Remove(this);
            }
    
            if (RemitoFinal != null)
            {
                if (!RemitoFinal.Orden_Web.Contains(this))
                {
                    RemitoFinal.Orden_Web.Add(this);
                }
                if (IDRemitoFinal != RemitoFinal.IDDocumento)
                {
                    IDRemitoFinal = RemitoFinal.IDDocumento;
                }
            }
            else if (!skipKeys)
            {
                // Detaching the delivery note also clears its key, so a null reference never pairs
                // with a stale ID.
                IDRemitoFinal = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("RemitoFinal") 
                    && ChangeTracker.OriginalValues["RemitoFinal"] == RemitoFinal)
                {
                    ChangeTracker.OriginalValues.Remove("RemitoFinal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RemitoFinal", previousValue);
                }
                if (RemitoFinal != null && !RemitoFinal.ChangeTracker.ChangeTrackingEnabled)
                {
                    RemitoFinal.StartTracking();
                }
            }
        }
    
        private void FixupSucursalFacturacion(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Billing branches list their orders in Sucursal.Orden_Web; the pickup fixup below
            // uses Orden_Web1 instead.
            if (previousValue != null && previousValue.Orden_Web.Contains(this))
            {
                previousValue.Orden_Web.Remove(this);
            }
    
            if (SucursalFacturacion != null)
            {
                if (!SucursalFacturacion.Orden_Web.Contains(this))
                {
                    SucursalFacturacion.Orden_Web.Add(this);
                }
                if (IDSucursalFacturacion != SucursalFacturacion.IDSucursal)
                {
                    IDSucursalFacturacion = SucursalFacturacion.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursalFacturacion = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalFacturacion") 
                    && ChangeTracker.OriginalValues["SucursalFacturacion"] == SucursalFacturacion)
                {
                    ChangeTracker.OriginalValues.Remove("SucursalFacturacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalFacturacion", previousValue);
                }
                if (SucursalFacturacion != null && !SucursalFacturacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalFacturacion.StartTracking();
                }
            }
        }
    
        private void FixupSucursalRetiro(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // Pickup branches use the second inverse collection, Orden_Web1, so the same branch
            // can appear as billing and pickup branch without the two lists mixing.
            if (previousValue != null && previousValue.Orden_Web1.Contains(this))
            {
                previousValue.Orden_Web1.Remove(this);
            }
    
            if (SucursalRetiro != null)
            {
                if (!SucursalRetiro.Orden_Web1.Contains(this))
                {
                    SucursalRetiro.Orden_Web1.Add(this);
                }
                if (IDSucursalRetiro != SucursalRetiro.IDSucursal)
                {
                    IDSucursalRetiro = SucursalRetiro.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursalRetiro = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalRetiro") 
                    && ChangeTracker.OriginalValues["SucursalRetiro"] == SucursalRetiro)
                {
                    ChangeTracker.OriginalValues.Remove("SucursalRetiro");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalRetiro", previousValue);
                }
                if (SucursalRetiro != null && !SucursalRetiro.ChangeTracker.ChangeTrackingEnabled)
                {
                    SucursalRetiro.StartTracking();
                }
            }
        }
    
        private void FixupOrdenWebLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            // NewItems and OldItems are handled in one call, so a replace event both attaches the
            // new line and detaches the old one.
            if (e.NewItems != null)
            {
                foreach (OrdenWebLinea item in e.NewItems)
                {
                    // Setting the line's back-reference runs the line's own fixup; the line is
                    // already in this collection when the event fires.
                    item.OrdenWeb = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // Additions are recorded only while this order tracks; lines added to an
                        // untracked order are not logged.
                        ChangeTracker.RecordAdditionToCollectionProperties("OrdenWebLineas", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrdenWebLinea item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a line
                    // already moved to another order keeps its new parent.
                    if (ReferenceEquals(item.OrdenWeb, this))
                    {
                        item.OrdenWeb = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("OrdenWebLineas", item);
                    }
                }
            }
        }
    
        private void FixupRemito(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Remito item in e.NewItems)
                {
                    // Delivery notes in this collection point back through Orden_Web1, not through
                    // Orden_Web, which belongs to RemitoFinal.
                    item.Orden_Web1 = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Remito", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Remito item in e.OldItems)
                {
                    if (ReferenceEquals(item.Orden_Web1, this))
                    {
                        item.Orden_Web1 = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Remito", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saved orders hash by their key; ID 42 hashes to 42. An order with ID 0 or less uses the
        /// object's default hash. In the default unchecked context keys above int.MaxValue keep
        /// only their low 32 bits, so ID 4294967297 hashes to 1.
        /// </summary>
        public override int GetHashCode() {
            if (this.ID > 0) return (int)this.ID; else return base.GetHashCode();
        }
        
        #region PersonalizedCode

        /// <summary>
        /// Leaves every field at its default: IDFactura 0, nullable keys null, collections and
        /// tracker created on first access.
        /// </summary>
        public OrdenWeb() { }

        public override string ToString() {
            // The pickup type byte is cast to OrdenWebTipoPickup, so a value with no enum member
            // prints as a number. Without an attached Factura the client part is left empty.
            return String.Format("Cliente: {0} Ref: {1} Tipo: {2}",
                                this.Factura != null ? (object)this.Factura.Client : null,
                                this.ID,
                                (Commons.Utils.OrdenWebTipoPickup)this.TipoPickup);
        }

        /// <summary>
        /// Compares Estado against each OrdenWebEstado value in turn and returns the first match's
        /// text; a code with no match, say 99, comes back as "99".
        /// </summary>
        public string EstadoString {

            get {
                if(Estado == (int)Commons.Utils.OrdenWebEstado.EnTransito) {
                    return "EN TRANSITO";
                }
                else if(Estado == (int)Commons.Utils.OrdenWebEstado.ARetirar) {
                    return "A RETIRAR";
                }
                else if(Estado == (int)Commons.Utils.OrdenWebEstado.RequiereAtencion) {
                    return "REQUIERE ATENCION";
                }
                else if(Estado == (int)Commons.Utils.OrdenWebEstado.Asignado) {
                    return "ASIGNADO";
                }
                else if(Estado == (int)Commons.Utils.OrdenWebEstado.Pendiente) {
                    return "PENDIENTE";
                }
                else if(Estado == (int)Commons.Utils.OrdenWebEstado.Finalizada) {
                    return "FINALIZADA";
                }
                else return Estado.ToString();
            }

        }

        #endregion

        #region IEntityWithRelationships Members

        /// <summary>
        /// Returns without any checks, so every order passes validation.
        /// </summary>
        public void Validate() {
            return;
        }

        #endregion

        #region IModificationHistory
        #endregion

        #region IValidatable Members

        #endregion

        #region FunctionalKey

        /// <summary>
        /// Returns a new empty list, so callers find no unique constraints besides the key for this
        /// entity.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            List<UniqueConstraint> props = new List<UniqueConstraint>();

            return props;
        }

        #endregion
    }
}
