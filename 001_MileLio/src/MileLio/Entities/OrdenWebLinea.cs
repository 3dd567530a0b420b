/*
 * Represents one line of a web order as a self-tracking entity. Scalar properties hold foreign
 * keys, quantity, flags, audit fields and free data slots, and reference properties link the line
 * to its OrdenWeb, Remito, SKUEmpresa and origin Sucursal. Every tracked setter records the old
 * value in the ObjectChangeTracker and raises PropertyChanged, which moves the entity to Modified
 * unless it is Added or Deleted. Setting a reference runs a fixup that moves this line between the
 * related objects' back collections and aligns the matching key, while changing a key so it no
 * longer matches a loaded reference drops that reference. A shared IsDeserializing flag suspends
 * all of this while the serializer fills members, and tracking is switched on once deserialization
 * completes.
 */
namespace MileLio.Entities
{
    #region Libraries

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System;
    using MileLio.Commons.Exceptions.Validation;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Utils;

    #endregion

    /// <summary>
    /// IsReference keeps object identity in the serialized graph, so an OrdenWeb that lists this
    /// line and this line pointing back to it are written once instead of looping. The KnownType
    /// entries let the data contract serializer resolve the four related entity types reached
    /// through the navigation properties.
    /// </summary>
    [DataContract(IsReference = true), KnownType(typeof(OrdenWeb)), KnownType(typeof(Remito)), KnownType(typeof(SKUEmpresa)), KnownType(typeof(Sucursal))]
    public  class OrdenWebLinea : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Generic key accessor that reads the same field as IDOrdenWebLinea. It is excluded from
        /// the data contract, so the key is serialized only through IDOrdenWebLinea.
        /// </summary>
        [IgnoreDataMember]
        public long ID
        {
            get { return _iDOrdenWebLinea; }
        }


        /// <summary>
        /// Key property name, reachable without an instance. IDPropertyName returns the same text
        /// for code that only holds an instance.
        /// </summary>
        [DataMember]
        public static String StaticIDPropertyName
        {
            get { return "IDOrdenWebLinea"; }
        }


        [IgnoreDataMember]
        public String IDPropertyName
        {
            get { return "IDOrdenWebLinea"; }
        }


        /// <summary>
        /// Both HasOnePropertyID flags report a single-column key, the IDOrdenWebLinea field.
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


        /// <summary>
        /// The primary key may only change while tracking is off or the entity is Added. With
        /// tracking on and state Unchanged or Modified, any differing value throws. Unlike the
        /// other scalars, no original value is recorded for it.
        /// </summary>
        [DataMember]
        public long IDOrdenWebLinea
        {
            get { return _iDOrdenWebLinea; }
            set
            {
                if (_iDOrdenWebLinea != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IDOrdenWebLinea' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDOrdenWebLinea = value;
                    OnPropertyChanged("IDOrdenWebLinea");
                }
            }
        }
        private long _iDOrdenWebLinea;


        /// <summary>
        /// Foreign-key setter pattern shared by the four key properties. It records the old value;
        /// then, outside deserialization, it drops a loaded OrdenWeb whose key differs from the new
        /// one, so reference and key cannot disagree. Dropping the reference runs FixupOrdenWeb,
        /// which removes this line from the old order's OrdenWebLineas. Assigning the same value
        /// returns early without recording or notifying.
        /// </summary>
        [DataMember]
        public long IDOrdenWeb
        {
            get { return _iDOrdenWeb; }
            set
            {
                if (_iDOrdenWeb != value)
                {
                    ChangeTracker.RecordOriginalValue("IDOrdenWeb", _iDOrdenWeb);
                    // During deserialization the loaded reference is left in place, since the
                    // graph is still being assembled and the fixups are suspended.
                    if (!IsDeserializing)
                    {
                        if (OrdenWeb != null && OrdenWeb.IDOrdenWeb != value)
                        {
                            OrdenWeb = null;
                        }
                    }
                    _iDOrdenWeb = value;
                    OnPropertyChanged("IDOrdenWeb");
                }
            }
        }
        private long _iDOrdenWeb;

        /// <summary>
        /// Plain auto-property with no DataMember, so the data contract leaves it out. Changes to
        /// it are neither recorded by the tracker nor announced through PropertyChanged.
        /// </summary>
        public long IDFacturaLinea { get; set; }


        [DataMember]
        public long IDSKUEmpresa
        {
            get { return _iDSKUEmpresa; }
            set
            {
                if (_iDSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSKUEmpresa", _iDSKUEmpresa);
                    if (!IsDeserializing)
                    {
                        if (SKUEmpresa != null && SKUEmpresa.IDSKUEmpresa != value)
                        {
                            SKUEmpresa = null;
                        }
                    }
                    _iDSKUEmpresa = value;
                    OnPropertyChanged("IDSKUEmpresa");
                }
            }
        }
        private long _iDSKUEmpresa;


        [DataMember]
        public Nullable<long> IDSucursalOrigen
        {
            get { return _iDSucursalOrigen; }
            set
            {
                if (_iDSucursalOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursalOrigen", _iDSucursalOrigen);
                    if (!IsDeserializing)
                    {
                        // The nullable comparison is lifted, so setting null while a Sucursal is
                        // loaded also drops the reference. Trace for 5 → 7 with Sucursal 5 loaded:
                        // Sucursal becomes null, and FixupSucursal (skipKeys false) re-enters this
                        // setter and writes null. This outer call then resumes and stores 7, so
                        // the final key is 7 and the reference is gone.
                        if (Sucursal != null && Sucursal.IDSucursal != value)
                        {
                            Sucursal = null;
                        }
                    }
                    _iDSucursalOrigen = value;
                    OnPropertyChanged("IDSucursalOrigen");
                }
            }
        }
        private Nullable<long> _iDSucursalOrigen;


        [DataMember]
        public Nullable<long> IDRemito
        {
            get { return _iDRemito; }
            set
            {
                if (_iDRemito != value)
                {
                    ChangeTracker.RecordOriginalValue("IDRemito", _iDRemito);
                    if (!IsDeserializing)
                    {
                        // The remito is matched on its IDDocumento. The rest follows the
                        // IDSucursalOrigen pattern, including the nested reset to null through
                        // FixupRemito.
                        if (Remito != null && Remito.IDDocumento != value)
                        {
                            Remito = null;
                        }
                    }
                    _iDRemito = value;
                    OnPropertyChanged("IDRemito");
                }
            }
        }
        private Nullable<long> _iDRemito;


        /// <summary>
        /// The remaining scalars share one pattern: skip equal values, record the old value, store
        /// it, notify. No ranges are checked here, so null or negative quantities and distances are
        /// stored as given.
        /// </summary>
        [DataMember]
        public Nullable<int> Cantidad
        {
            get { return _cantidad; }
            set
            {
                if (_cantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("Cantidad", _cantidad);
                    _cantidad = value;
                    OnPropertyChanged("Cantidad");
                }
            }
        }
        private Nullable<int> _cantidad;


        [DataMember]
        public Nullable<decimal> DistanciaPickup
        {
            get { return _distanciaPickup; }
            set
            {
                if (_distanciaPickup != value)
                {
                    ChangeTracker.RecordOriginalValue("DistanciaPickup", _distanciaPickup);
                    _distanciaPickup = value;
                    OnPropertyChanged("DistanciaPickup");
                }
            }
        }
        private Nullable<decimal> _distanciaPickup;


        [DataMember]
        public Nullable<bool> Reservado
        {
            get { return _reservado; }
            set
            {
                if (_reservado != value)
                {
                    ChangeTracker.RecordOriginalValue("Reservado", _reservado);
                    _reservado = value;
                    OnPropertyChanged("Reservado");
                }
            }
        }
        private Nullable<bool> _reservado;


        [DataMember]
        public Nullable<bool> RequiereAtencion
        {
            get { return _requiereAtencion; }
            set
            {
                if (_requiereAtencion != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereAtencion", _requiereAtencion);
                    _requiereAtencion = value;
                    OnPropertyChanged("RequiereAtencion");
                }
            }
        }
        private Nullable<bool> _requiereAtencion;


        [DataMember]
        public Nullable<bool> Alertado
        {
            get { return _alertado; }
            set
            {
                if (_alertado != value)
                {
                    ChangeTracker.RecordOriginalValue("Alertado", _alertado);
                    _alertado = value;
                    OnPropertyChanged("Alertado");
                }
            }
        }
        private Nullable<bool> _alertado;


        [DataMember]
        public string OrdenLineaComentario
        {
            get { return _ordenLineaComentario; }
            set
            {
                // String != compares text, so assigning an equal string held in another instance
                // records and notifies nothing.
                if (_ordenLineaComentario != value)
                {
                    ChangeTracker.RecordOriginalValue("OrdenLineaComentario", _ordenLineaComentario);
                    _ordenLineaComentario = value;
                    OnPropertyChanged("OrdenLineaComentario");
                }
            }
        }
        private string _ordenLineaComentario;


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
                // Arrays compare by reference, so assigning a new array with the same bytes still
                // records the old one and marks the entity Modified. Changing bytes inside the
                // current array raises nothing.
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
        /// Generic data slots with no meaning assigned in this class: three doubles and three
        /// strings, tracked like the other scalars.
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
        public OrdenWeb OrdenWeb
        {
            get { return _ordenWeb; }
            set
            {
                // Navigation setter pattern shared by all four references: only a different
                // instance counts as a change. With ManualPropertySet on the tracker, the field is
                // stored without fixup or notification, and back collections and keys are left as
                // they were. Otherwise the fixup runs before the notification, so listeners see
                // keys and collections already aligned.
                if (!ReferenceEquals(_ordenWeb, value))
                {
                    var previousValue = _ordenWeb;
                    _ordenWeb = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrdenWeb(previousValue);
                        OnNavigationPropertyChanged("OrdenWeb");
                    }
                }
            }
        }
        private OrdenWeb _ordenWeb;


        [DataMember]
        public Remito Remito
        {
            get { return _remito; }
            set
            {
                if (!ReferenceEquals(_remito, value))
                {
                    var previousValue = _remito;
                    _remito = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // FixupRemito gets the default skipKeys false, so clearing Remito also
                        // nulls IDRemito.
                        FixupRemito(previousValue);
                        OnNavigationPropertyChanged("Remito");
                    }
                }
            }
        }
        private Remito _remito;


        [DataMember]
        public SKUEmpresa SKUEmpresa
        {
            get { return _sKUEmpresa; }
            set
            {
                if (!ReferenceEquals(_sKUEmpresa, value))
                {
                    var previousValue = _sKUEmpresa;
                    _sKUEmpresa = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // Clearing SKUEmpresa leaves IDSKUEmpresa unchanged, because
                        // FixupSKUEmpresa writes the key only when a reference is present.
                        FixupSKUEmpresa(previousValue);
                        OnNavigationPropertyChanged("SKUEmpresa");
                    }
                }
            }
        }
        private SKUEmpresa _sKUEmpresa;


        [DataMember]
        public Sucursal Sucursal
        {
            get { return _sucursal; }
            set
            {
                if (!ReferenceEquals(_sucursal, value))
                {
                    var previousValue = _sucursal;
                    _sucursal = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupSucursal(previousValue);
                        OnNavigationPropertyChanged("Sucursal");
                    }
                }
            }
        }
        private Sucursal _sucursal;

        #endregion


        /// <summary>
        /// Scalar changes promote the state: Unchanged becomes Modified, while Added and Deleted
        /// are kept as they are. Reading ChangeTracker here creates a tracker on first use.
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
        /// Reference changes only notify and do not promote the state. When the fixup changes a
        /// key, that key's setter goes through OnPropertyChanged and promotes it there.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event backed by a private field, so subscribers attach only through
        /// INotifyPropertyChanged. The private event has no DataMember and is not serialized.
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
            // Created lazily on first access and hooked to HandleObjectStateChanging. The setter
            // moves the subscription from the old tracker to the new one, so a replaced tracker no
            // longer calls into this entity.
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

        /// <summary>
        /// When this line moves to Deleted, all four references are cleared. Each fixup then
        /// removes the line from the related object's back collection and records the old
        /// reference; FixupRemito and FixupSucursal also null their keys.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Shaped as an ObjectStateChanging handler: whenever the event it is attached to reports a
        /// move to Deleted, this line is marked deleted too.
        /// </summary>
        internal void HandleCascadeDelete(Object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. The key setters and
        /// all four fixups check it to leave the graph untouched while the serializer fills
        /// members.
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
            // The flag is cleared before tracking is enabled, so the serializer's own writes all
            // happen before tracking is switched on.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each reference is cleared through its property rather than its field, which is what
        /// triggers the fixups. The method is virtual, so a subclass can clear more.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            OrdenWeb = null;
            Remito = null;
            SKUEmpresa = null;
            Sucursal = null;
        }


        /// <summary>
        /// Keeps both sides of the order link consistent. It removes this line from the previous
        /// order's OrdenWebLineas, adds it to the new order's collection if absent, and copies the
        /// order's key into IDOrdenWeb. When the reference is cleared, IDOrdenWeb keeps its value.
        /// </summary>
        private void FixupOrdenWeb(OrdenWeb previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.OrdenWebLineas.Contains(this))
            {
                previousValue.OrdenWebLineas.Remove(this);
            }

            if (OrdenWeb != null)
            {
                if (!OrdenWeb.OrdenWebLineas.Contains(this))
                {
                    OrdenWeb.OrdenWebLineas.Add(this);
                }
                if (IDOrdenWeb != OrdenWeb.IDOrdenWeb)
                {
                    IDOrdenWeb = OrdenWeb.IDOrdenWeb;
                }
            }

            // With tracking on, switching back to the recorded original cancels the entry: A → B
            // records A, then B → A finds A stored and removes it, so the reference no longer
            // counts as changed. A newly attached order that is not yet tracked is started, so its
            // own later changes are recorded too.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("OrdenWeb")
                    && (ChangeTracker.OriginalValues["OrdenWeb"] == OrdenWeb))
                {
                    ChangeTracker.OriginalValues.Remove("OrdenWeb");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("OrdenWeb", previousValue);
                }
                if (OrdenWeb != null && !OrdenWeb.ChangeTracker.ChangeTrackingEnabled)
                {
                    OrdenWeb.StartTracking();
                }
            }
        }

        /// <summary>
        /// skipKeys lets a caller clear the reference without nulling IDRemito; the only call here
        /// uses the default false.
        /// </summary>
        private void FixupRemito(Remito previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Orden_Web_Linea.Contains(this))
            {
                previousValue.Orden_Web_Linea.Remove(this);
            }

            // Assigning a Remito with IDDocumento 12 sets IDRemito to 12, and assigning null sets
            // IDRemito to null. FixupOrdenWeb and FixupSKUEmpresa write no key on clear.
            if (Remito != null)
            {
                if (!Remito.Orden_Web_Linea.Contains(this))
                {
                    Remito.Orden_Web_Linea.Add(this);
                }
                if (IDRemito != Remito.IDDocumento)
                {
                    IDRemito = Remito.IDDocumento;
                }
            }
            else if (!skipKeys)
            {
                IDRemito = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Remito")
                    && (ChangeTracker.OriginalValues["Remito"] == Remito))
                {
                    ChangeTracker.OriginalValues.Remove("Remito");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Remito", previousValue);
                }
                if (Remito != null && !Remito.ChangeTracker.ChangeTrackingEnabled)
                {
                    Remito.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors FixupOrdenWeb, using the SKU's Orden_Web_Linea collection and copying its
        /// IDSKUEmpresa into this line.
        /// </summary>
        private void FixupSKUEmpresa(SKUEmpresa previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Orden_Web_Linea.Contains(this))
            {
                previousValue.Orden_Web_Linea.Remove(this);
            }

            if (SKUEmpresa != null)
            {
                if (!SKUEmpresa.Orden_Web_Linea.Contains(this))
                {
                    SKUEmpresa.Orden_Web_Linea.Add(this);
                }
                if (IDSKUEmpresa != SKUEmpresa.IDSKUEmpresa)
                {
                    IDSKUEmpresa = SKUEmpresa.IDSKUEmpresa;
                }
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SKUEmpresa")
                    && (ChangeTracker.OriginalValues["SKUEmpresa"] == SKUEmpresa))
                {
                    ChangeTracker.OriginalValues.Remove("SKUEmpresa");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SKUEmpresa", previousValue);
                }
                if (SKUEmpresa != null && !SKUEmpresa.ChangeTracker.ChangeTrackingEnabled)
                {
                    SKUEmpresa.StartTracking();
                }
            }
        }

        /// <summary>
        /// Mirrors FixupRemito for the origin Sucursal. The key is IDSucursalOrigen, copied from
        /// Sucursal.IDSucursal and nulled on clear unless skipKeys is set.
        /// </summary>
        private void FixupSucursal(Sucursal previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Orden_Web_Linea.Contains(this))
            {
                previousValue.Orden_Web_Linea.Remove(this);
            }

            if (Sucursal != null)
            {
                if (!Sucursal.Orden_Web_Linea.Contains(this))
                {
                    Sucursal.Orden_Web_Linea.Add(this);
                }
                if (IDSucursalOrigen != Sucursal.IDSucursal)
                {
                    IDSucursalOrigen = Sucursal.IDSucursal;
                }
            }
            else if (!skipKeys)
            {
                IDSucursalOrigen = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Sucursal")
                    && (ChangeTracker.OriginalValues["Sucursal"] == Sucursal))
                {
                    ChangeTracker.OriginalValues.Remove("Sucursal");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Sucursal", previousValue);
                }
                if (Sucursal != null && !Sucursal.ChangeTracker.ChangeTrackingEnabled)
                {
                    Sucursal.StartTracking();
                }
            }
        }


        /// <summary>
        /// A positive ID hashes to the key itself (ID 42 gives 42), so two instances with the same
        /// stored key hash alike. Lines with ID 0 or less fall back to the base reference hash. The
        /// cast keeps only the low 32 bits of larger keys.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        #region Constructors
        public OrdenWebLinea() { }

        /// <summary>
        /// Each value goes through its property setter, so the tracker is created on first use, old
        /// values are recorded and PropertyChanged fires for each value that differs from its
        /// default. IDFacturaLinea is simply stored. No references are set, so only keys link the
        /// line to its order, SKU and Sucursal.
        /// </summary>
        public OrdenWebLinea(long idOrdenWeb, long idfactLinea, long idskuEmpresa, long? idSucOrigen,int? cant, decimal? distPickup) {
            IDOrdenWeb = idOrdenWeb;
            IDFacturaLinea = idfactLinea;
            IDSKUEmpresa = idskuEmpresa;
            IDSucursalOrigen = idSucOrigen;
            Cantidad = cant;
            DistanciaPickup = distPickup;
           
        }
        #endregion

        /// <summary>
        /// Requires an order and a SKU, each given by either a positive key or a loaded reference.
        /// IDOrdenWeb 0 with OrdenWeb set passes; IDOrdenWeb 0 with no reference throws
        /// InvalidPropertyValueException naming IDOrdenWeb. The order is checked first, so when
        /// both are missing only IDOrdenWeb is reported. Remito, Sucursal and Cantidad are not
        /// checked.
        /// </summary>
        public void Validate()
        {
            if (IDOrdenWeb <= 0 && OrdenWeb == null)
            {
                throw new InvalidPropertyValueException(this, "IDOrdenWeb");
            }
            if (IDSKUEmpresa <= 0 && SKUEmpresa == null)
            {
                throw new InvalidPropertyValueException(this, "IDSKUEmpresa");
            } }
        #region ISTEntity Members

        /// <summary>
        /// Returns null rather than an empty list, so callers reading the result should expect null
        /// when no unique constraints are declared.
        /// </summary>
        public List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return null;
        }
        #endregion
    }
}
