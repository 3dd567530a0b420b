/*
 * Holds an order document whose scalar fields, foreign keys and related objects stay in step while
 * every change is recorded in ChangeTracker. Scalar setters hand the old value to
 * RecordOriginalValue, store the new one and raise PropertyChanged. Key setters also drop a loaded
 * related object whose ID no longer matches. Reference setters and collection handlers run the
 * Fixup methods, which update the other side of each relation and the matching key, and start
 * tracking newly linked entities; all of this is skipped while IsDeserializing is true. On top of
 * that the class offers enum views of state and priority, validation of origin, address and
 * destination, and CopyTo, which pushes values and lines into another order.
 */
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace MileLio.Entities {

    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so the cycles built by
    /// the fixups (order to client and back to its Pedidos) serialize as references rather than
    /// endless nesting. The KnownType list names the related entity types the serializer must
    /// accept inside this graph.
    /// </summary>
    [DataContract(IsReference = true)]

    [KnownType(typeof(Cliente))]

    [KnownType(typeof(Direccion))]

    [KnownType(typeof(Factura))]

    [KnownType(typeof(PedidoSKU))]

    [KnownType(typeof(Proveedor))]

    [KnownType(typeof(Sucursal))]

    [KnownType(typeof(VendedorMayorista))]

    [KnownType(typeof(Remito))]

    [KnownType(typeof(Surtido))]

    [KnownType(typeof(Temporada))]

    [KnownType(typeof(Deposito))]
    [KnownType(typeof(Usuario))]

    public class Pedido : Documento, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity {
        #region Primitive Properties
    
        private string _descripcion;

        [DataMember]

        public string Descripcion
        {

            get { return _descripcion; }

            // Equal values return early, so nothing is recorded and no notification fires.
            // Otherwise the old value goes to RecordOriginalValue before the field is overwritten,
            // and PropertyChanged is raised last, so listeners read the new value. The other plain
            // scalar setters below follow the same steps.
            set { if (_descripcion != value) { ChangeTracker.RecordOriginalValue("Descripcion", _descripcion); _descripcion = value; OnPropertyChanged("Descripcion"); } }

        }
    
        private int _tEstado;

        [DataMember]

        public int tEstado
        {

            get { return _tEstado; }

            // The setter is internal, so code outside the assembly changes the state through the
            // EstadoPedido enum property further down.
            internal set { if (_tEstado != value) { ChangeTracker.RecordOriginalValue("tEstado", _tEstado); _tEstado = value; OnPropertyChanged("tEstado"); } }

        }
    
        private Nullable<System.DateTime> _fechaPedido;

        [DataMember]

        public Nullable<System.DateTime> FechaPedido
        {

            get { return _fechaPedido; }

            set { if (_fechaPedido != value) { ChangeTracker.RecordOriginalValue("FechaPedido", _fechaPedido); _fechaPedido = value; OnPropertyChanged("FechaPedido"); } }

        }
    
        private long _iDSucursalOrigen;

        [DataMember]

        public long IDSucursalOrigen
        {

            get { return _iDSucursalOrigen; }

            // A loaded SucursalOrigen with a different IDSucursal is dropped so object and key
            // cannot disagree. Dropping it runs FixupSucursalOrigen, which removes this order from
            // that branch's PedidosOrigen but never writes the key, so the new value is simply
            // stored next. While deserializing the object is left alone, because keys and objects
            // arrive in any order.
            set { if (_iDSucursalOrigen != value) { ChangeTracker.RecordOriginalValue("IDSucursalOrigen", _iDSucursalOrigen); if (!IsDeserializing) { if (SucursalOrigen != null && SucursalOrigen.IDSucursal != value) { SucursalOrigen = null; } } _iDSucursalOrigen = value; OnPropertyChanged("IDSucursalOrigen"); } }

        }
    
        private Nullable<long> _iDSucursalDestino;

        [DataMember]

        public Nullable<long> IDSucursalDestino
        {

            get { return _iDSucursalDestino; }

            // Worked trace: with IDSucursalDestino 4 and SucursalDestino loaded with IDSucursal 4,
            // setting 9 clears SucursalDestino. Its fixup then sets IDSucursalDestino to null,
            // which re-enters this setter, records 4 and raises a change for null. Control returns
            // here and stores 9, so the requested key wins, but listeners see an intermediate
            // null.
            set { if (_iDSucursalDestino != value) { ChangeTracker.RecordOriginalValue("IDSucursalDestino", _iDSucursalDestino); if (!IsDeserializing) { if (SucursalDestino != null && SucursalDestino.IDSucursal != value) { SucursalDestino = null; } } _iDSucursalDestino = value; OnPropertyChanged("IDSucursalDestino"); } }

        }
    
        private Nullable<System.DateTime> _fechalimite;

        [DataMember]

        public Nullable<System.DateTime> Fechalimite
        {

            get { return _fechalimite; }

            set { if (_fechalimite != value) { ChangeTracker.RecordOriginalValue("Fechalimite", _fechalimite); _fechalimite = value; OnPropertyChanged("Fechalimite"); } }

        }
    
        private Nullable<double> _tPrioridad;

        [DataMember]

        public Nullable<double> tPrioridad
        {

            get { return _tPrioridad; }

            // Priority is stored as a nullable double. The Prioridad enum property below converts
            // in both directions and is the public way to change it.
            internal set { if (_tPrioridad != value) { ChangeTracker.RecordOriginalValue("tPrioridad", _tPrioridad); _tPrioridad = value; OnPropertyChanged("tPrioridad"); } }

        }
    
        private Nullable<long> _iDCliente;

        [DataMember]

        public Nullable<long> IDCliente
        {

            get { return _iDCliente; }

            // Same sequence as IDSucursalDestino: a mismatching Cliente is cleared, its fixup
            // briefly writes a null key through this setter, and then the requested value is
            // stored.
            set { if (_iDCliente != value) { ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente); if (!IsDeserializing) { if (Cliente != null && Cliente.IDCliente != value) { Cliente = null; } } _iDCliente = value; OnPropertyChanged("IDCliente"); } }

        }
    
        private Nullable<long> _iDVendedorMayorista;

        [DataMember]

        public Nullable<long> IDVendedorMayorista
        {

            get { return _iDVendedorMayorista; }

            set { if (_iDVendedorMayorista != value) { ChangeTracker.RecordOriginalValue("IDVendedorMayorista", _iDVendedorMayorista); if (!IsDeserializing) { if (VendedorMayorista != null && VendedorMayorista.IDVendedorMayorista != value) { VendedorMayorista = null; } } _iDVendedorMayorista = value; OnPropertyChanged("IDVendedorMayorista"); } }

        }
    
        private long _iDDireccion;

        [DataMember]

        public long IDDireccion
        {

            get { return _iDDireccion; }

            // IDDireccion is not nullable, and FixupDireccion never resets it, so clearing a
            // mismatching Direccion leaves only the new key in place.
            set { if (_iDDireccion != value) { ChangeTracker.RecordOriginalValue("IDDireccion", _iDDireccion); if (!IsDeserializing) { if (Direccion != null && Direccion.IDDireccion != value) { Direccion = null; } } _iDDireccion = value; OnPropertyChanged("IDDireccion"); } }

        }
    
        private Nullable<long> _iDProveedor;

        [DataMember]

        public Nullable<long> IDProveedor
        {

            get { return _iDProveedor; }

            set { if (_iDProveedor != value) { ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor); if (!IsDeserializing) { if (Proveedor != null && Proveedor.IDProveedor != value) { Proveedor = null; } } _iDProveedor = value; OnPropertyChanged("IDProveedor"); } }

        }
    
        private string _mailNotificaciones;

        [DataMember]

        public string MailNotificaciones
        {

            get { return _mailNotificaciones; }

            set { if (_mailNotificaciones != value) { ChangeTracker.RecordOriginalValue("MailNotificaciones", _mailNotificaciones); _mailNotificaciones = value; OnPropertyChanged("MailNotificaciones"); } }

        }
    
        private Nullable<bool> _creadoEnDestino;

        [DataMember]

        public Nullable<bool> CreadoEnDestino
        {

            get { return _creadoEnDestino; }

            set { if (_creadoEnDestino != value) { ChangeTracker.RecordOriginalValue("CreadoEnDestino", _creadoEnDestino); _creadoEnDestino = value; OnPropertyChanged("CreadoEnDestino"); } }

        }
    
        private Nullable<long> _iDTemporada;

        [DataMember]

        public Nullable<long> IDTemporada
        {

            get { return _iDTemporada; }

            // A loaded Temporada is dropped only when its IDTemporada differs from the new key; a
            // nested null write from FixupTemporada is overwritten by the assignment that follows.
            set { if (_iDTemporada != value) { ChangeTracker.RecordOriginalValue("IDTemporada", _iDTemporada); if (!IsDeserializing) { if (Temporada != null && Temporada.IDTemporada != value) { Temporada = null; } } _iDTemporada = value; OnPropertyChanged("IDTemporada"); } }

        }
    
        private string _nroPedidoExterno;

        [DataMember]

        public string NroPedidoExterno
        {

            get { return _nroPedidoExterno; }

            set { if (_nroPedidoExterno != value) { ChangeTracker.RecordOriginalValue("NroPedidoExterno", _nroPedidoExterno); _nroPedidoExterno = value; OnPropertyChanged("NroPedidoExterno"); } }

        }
    
        private Nullable<long> _iDDepositoOrigen;

        [DataMember]

        public Nullable<long> IDDepositoOrigen
        {

            get { return _iDDepositoOrigen; }

            // The origin warehouse key is kept consistent with DepositoOrigen in the same way as
            // the other nullable keys.
            set { if (_iDDepositoOrigen != value) { ChangeTracker.RecordOriginalValue("IDDepositoOrigen", _iDDepositoOrigen); if (!IsDeserializing) { if (DepositoOrigen != null && DepositoOrigen.IDDeposito != value) { DepositoOrigen = null; } } _iDDepositoOrigen = value; OnPropertyChanged("IDDepositoOrigen"); } }

        }
    
        private Nullable<long> _iDDepositoDestino;

        [DataMember]

        public Nullable<long> IDDepositoDestino
        {

            get { return _iDDepositoDestino; }

            // The destination warehouse key is kept consistent with DepositoDestino in the same
            // way as the other nullable keys.
            set { if (_iDDepositoDestino != value) { ChangeTracker.RecordOriginalValue("IDDepositoDestino", _iDDepositoDestino); if (!IsDeserializing) { if (DepositoDestino != null && DepositoDestino.IDDeposito != value) { DepositoDestino = null; } } _iDDepositoDestino = value; OnPropertyChanged("IDDepositoDestino"); } }

        }
    
        private Nullable<long> _iDUsuarioPicking;

        [DataMember]

        public Nullable<long> IDUsuarioPicking
        {

            get { return _iDUsuarioPicking; }

            // A loaded UsuarioPicking is dropped when its IDUsuario differs from the new key.
            set { if (_iDUsuarioPicking != value) { ChangeTracker.RecordOriginalValue("IDUsuarioPicking", _iDUsuarioPicking); if (!IsDeserializing) { if (UsuarioPicking != null && UsuarioPicking.IDUsuario != value) { UsuarioPicking = null; } } _iDUsuarioPicking = value; OnPropertyChanged("IDUsuarioPicking"); } }

        }
    
        #endregion
        #region Navigation Properties
    
        private Cliente _cliente;

        [DataMember]

        public Cliente Cliente
        {

            get { return _cliente; }

            set
            {

                // The comparison is by reference, so assigning the same instance again does
                // nothing, while a different object with the same ID still runs the fixup.
                if (!ReferenceEquals(_cliente, value))
                {

                    // Under ManualPropertySet the previous value is not kept and no fixup runs, so
                    // the field is set raw and the inverse collection and key stay as they were.
                    // The other reference properties behave the same way.
                    var previousValue = ChangeTracker.ManualPropertySet ? null : _cliente;

                    _cliente = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // The fixup must run after the field is written, because it reads
                        // this.Cliente to find the new side of the relation.
                        FixupCliente(previousValue);

                        OnNavigationPropertyChanged("Cliente");

                    }

                }

            }

        }
    
        private Direccion _direccion;

        [DataMember]

        public Direccion Direccion
        {

            get { return _direccion; }

            set
            {

                if (!ReferenceEquals(_direccion, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _direccion;

                    _direccion = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupDireccion keeps the address's Pedidos and IDDireccion in step;
                        // setting null only removes this order from the old address.
                        FixupDireccion(previousValue);

                        OnNavigationPropertyChanged("Direccion");

                    }

                }

            }

        }
    
        private TrackableCollection<Factura> _facturas;

        [DataMember]

        public TrackableCollection<Factura> Facturas
        {

            get
            {

                // The collection is created lazily on first read and hooked to FixupFacturas, so
                // adding to Facturas on a new order already updates each item's Pedido.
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

                    // Replacing the whole collection would bypass the per-item fixups and tracking
                    // records, so it is refused while tracking is on. It is allowed only before
                    // tracking starts or under ManualPropertySet, as during deserialization.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {

                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    }

                    // The handler is moved from the old collection to the new one so that edits to
                    // a detached collection no longer affect this order.
                    if (_facturas != null)
                    {

                        _facturas.CollectionChanged -= FixupFacturas;

                    }

                    _facturas = value;

                    if (_facturas != null)
                    {

                        _facturas.CollectionChanged += FixupFacturas;

                    }

                    // Under ManualPropertySet the swap happens silently, without a navigation
                    // change notification.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Facturas");

                }

            }

        }
    
        private TrackableCollection<PedidoSKU> _sKUs;

        [DataMember]

        public TrackableCollection<PedidoSKU> SKUs
        {

            get
            {

                if (_sKUs == null)
                {

                    _sKUs = new TrackableCollection<PedidoSKU>();

                    _sKUs.CollectionChanged += FixupSKUs;

                }

                return _sKUs;

            }

            set
            {

                if (!ReferenceEquals(_sKUs, value))
                {

                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {

                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    }

                    if (_sKUs != null)
                    {

                        _sKUs.CollectionChanged -= FixupSKUs;

                        // Each line's HandleCascadeDelete is subscribed to this order's
                        // ObjectStateChanging. When the collection is swapped, the old lines are
                        // unsubscribed so they stop reacting to this order's state changes.
                        foreach(var item in _sKUs)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }

                    }

                    _sKUs = value;

                    if (_sKUs != null)
                    {

                        _sKUs.CollectionChanged += FixupSKUs;

                        // The lines of the incoming collection are subscribed here because they
                        // were never added one by one, so FixupSKUs never saw them.
                        foreach (var item in _sKUs)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }

                    }

                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("SKUs");

                }

            }

        }
    
        private Proveedor _proveedor;

        [DataMember]

        public Proveedor Proveedor
        {

            get { return _proveedor; }

            set
            {

                if (!ReferenceEquals(_proveedor, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _proveedor;

                    _proveedor = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupProveedor moves this order between suppliers' Pedidos and copies or
                        // clears IDProveedor.
                        FixupProveedor(previousValue);

                        OnNavigationPropertyChanged("Proveedor");

                    }

                }

            }

        }
    
        private Sucursal _sucursalDestino;

        [DataMember]

        public Sucursal SucursalDestino
        {

            get { return _sucursalDestino; }

            set
            {

                if (!ReferenceEquals(_sucursalDestino, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalDestino;

                    _sucursalDestino = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupSucursalDestino works on the branch's PedidosDestino collection,
                        // which is distinct from PedidosOrigen.
                        FixupSucursalDestino(previousValue);

                        OnNavigationPropertyChanged("SucursalDestino");

                    }

                }

            }

        }
    
        private Sucursal _sucursalOrigen;

        [DataMember]

        public Sucursal SucursalOrigen
        {

            get { return _sucursalOrigen; }

            set
            {

                if (!ReferenceEquals(_sucursalOrigen, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _sucursalOrigen;

                    _sucursalOrigen = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupSucursalOrigen updates PedidosOrigen and copies the key, but never
                        // clears it, because IDSucursalOrigen is not nullable.
                        FixupSucursalOrigen(previousValue);

                        OnNavigationPropertyChanged("SucursalOrigen");

                    }

                }

            }

        }
    
        private VendedorMayorista _vendedorMayorista;

        [DataMember]

        public VendedorMayorista VendedorMayorista
        {

            get { return _vendedorMayorista; }

            set
            {

                if (!ReferenceEquals(_vendedorMayorista, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _vendedorMayorista;

                    _vendedorMayorista = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupVendedorMayorista keeps the seller's Pedidos and
                        // IDVendedorMayorista in step.
                        FixupVendedorMayorista(previousValue);

                        OnNavigationPropertyChanged("VendedorMayorista");

                    }

                }

            }

        }

        private TrackableCollection<Remito> _remitos;

        [DataMember]

        public TrackableCollection<Remito> Remitos

        {
            get

            {

                // Lazy creation with FixupRemitos attached, matching Facturas.
                if (_remitos == null)

                {

                    _remitos = new TrackableCollection<Remito>();

                    _remitos.CollectionChanged += FixupRemitos;

                }

                return _remitos;

            }

            set

            {

                if (!ReferenceEquals(_remitos, value))

                {

                    // Same guard as Facturas: the collection may only be replaced while tracking
                    // is off or under ManualPropertySet.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)

                    {

                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    }

                    if (_remitos != null)

                    {

                        _remitos.CollectionChanged -= FixupRemitos;

                    }

                    _remitos = value;

                    if (_remitos != null)

                    {

                        _remitos.CollectionChanged += FixupRemitos;

                    }

                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Remitos");

                }

            }
        }

    
        private TrackableCollection<Surtido> _surtidos;

        [DataMember]

        public TrackableCollection<Surtido> Surtidos
        {

            get
            {

                // Lazy creation with FixupSurtidos attached; this relation is many-to-many, so the
                // fixup edits each Surtido's own Pedidos collection.
                if (_surtidos == null)
                {

                    _surtidos = new TrackableCollection<Surtido>();

                    _surtidos.CollectionChanged += FixupSurtidos;

                }

                return _surtidos;

            }

            set
            {

                if (!ReferenceEquals(_surtidos, value))
                {

                    // Same replacement guard as the other collections.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {

                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");

                    }

                    if (_surtidos != null)
                    {

                        _surtidos.CollectionChanged -= FixupSurtidos;

                    }

                    _surtidos = value;

                    if (_surtidos != null)
                    {

                        _surtidos.CollectionChanged += FixupSurtidos;

                    }

                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Surtidos");

                }

            }

        }
    
        private Temporada _temporada;

        [DataMember]

        public Temporada Temporada
        {

            get { return _temporada; }

            set
            {

                if (!ReferenceEquals(_temporada, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _temporada;

                    _temporada = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupTemporada uses the season's collection named Pedido as the inverse
                        // side.
                        FixupTemporada(previousValue);

                        OnNavigationPropertyChanged("Temporada");

                    }

                }

            }

        }
    
        private Deposito _depositoDestino;

        [DataMember]

        public Deposito DepositoDestino
        {

            get { return _depositoDestino; }

            set
            {

                if (!ReferenceEquals(_depositoDestino, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _depositoDestino;

                    _depositoDestino = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupDepositoDestino registers this order in the warehouse's
                        // PedidosHaciaMi.
                        FixupDepositoDestino(previousValue);

                        OnNavigationPropertyChanged("DepositoDestino");

                    }

                }

            }

        }
    
        private Deposito _depositoOrigen;

        [DataMember]

        public Deposito DepositoOrigen
        {

            get { return _depositoOrigen; }

            set
            {

                if (!ReferenceEquals(_depositoOrigen, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _depositoOrigen;

                    _depositoOrigen = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupDepositoOrigen registers this order in the warehouse's
                        // PedidosDesdeMi.
                        FixupDepositoOrigen(previousValue);

                        OnNavigationPropertyChanged("DepositoOrigen");

                    }

                }

            }

        }
    
        private Usuario _usuarioPicking;

        [DataMember]

        public Usuario UsuarioPicking
        {

            get { return _usuarioPicking; }

            set
            {

                if (!ReferenceEquals(_usuarioPicking, value))
                {

                    var previousValue = ChangeTracker.ManualPropertySet ? null : _usuarioPicking;

                    _usuarioPicking = value;

                    if (!ChangeTracker.ManualPropertySet)
                    {

                        // FixupUsuarioPicking uses the user's collection named Pedido as the
                        // inverse side.
                        FixupUsuarioPicking(previousValue);

                        OnNavigationPropertyChanged("UsuarioPicking");

                    }

                }

            }

        }

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Detaches every relation after the base class clears its own. Setting each reference to
        /// null goes through the setters, so unless ManualPropertySet is on, the fixups remove this
        /// order from the old related objects and null the nullable keys. IDDireccion and
        /// IDSucursalOrigen keep their values.
        /// </summary>
        protected override void ClearNavigationProperties()
        {

            base.ClearNavigationProperties();

            Cliente = null;

            Direccion = null;

            // Collections are emptied rather than replaced, because replacing them throws while
            // tracking is on.
            Facturas.Clear();

            SKUs.Clear();

            Proveedor = null;

            SucursalDestino = null;

            SucursalOrigen = null;

            VendedorMayorista = null;

            Remitos.Clear();

            Surtidos.Clear();

            Temporada = null;

            DepositoDestino = null;

            DepositoOrigen = null;

            UsuarioPicking = null;

        }

        /// <summary>
        /// skipKeys lets a caller detach the client without nulling IDCliente; the property setter
        /// always passes false.
        /// </summary>
        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {

            // During deserialization the graph is only half built, so inverse collections and keys
            // are left for the serializer to fill.
            if (IsDeserializing)
            {

                return;

            }

            // The Contains check avoids a second removal when the other side has already removed
            // this order.
            if (previousValue != null && previousValue.Pedidos.Contains(this))
            {

                previousValue.Pedidos.Remove(this);

            }

            if (this.Cliente != null)
            {

                // The Contains check stops a loop: adding to Cliente.Pedidos makes the client's
                // own fixup set Pedido back to this order, which finds the same reference and
                // returns without changes.
                if (!this.Cliente.Pedidos.Contains(this))
                {

                    this.Cliente.Pedidos.Add(this);

                }

                // The key follows the object, so after Cliente = c the value of IDCliente equals
                // c.IDCliente.
                IDCliente = this.Cliente.IDCliente;

            }

            else if (!skipKeys)
            {

                // Writing null here re-enters the IDCliente setter, which records the old key as
                // an original value.
                IDCliente = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                // Undo detection: if the recorded original client is the object now assigned, the
                // change has been reverted and the record is removed. Example: A is replaced by B,
                // so A is recorded; B is then replaced by A, so A matches and the record is
                // dropped.
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente") && (ChangeTracker.OriginalValues["Cliente"] == this.Cliente))
                {

                    ChangeTracker.OriginalValues.Remove("Cliente");

                }

                else
                {

                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);

                }
                // A newly attached client starts tracking as well, so its later changes are
                // recorded along with this order's.
                if (this.Cliente != null && !this.Cliente.ChangeTracker.ChangeTrackingEnabled)
                {

                    this.Cliente.StartTracking();

                }

            }

        }

        /// <summary>
        /// No skipKeys and no else branch: IDDireccion is not nullable, so clearing Direccion
        /// leaves the key unchanged.
        /// </summary>
        private void FixupDireccion(Direccion previousValue)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (previousValue != null && previousValue.Pedidos.Contains(this))

            {

                previousValue.Pedidos.Remove(this);

            }

            if (this.Direccion != null)

            {

                if (!this.Direccion.Pedidos.Contains(this))

                {

                    this.Direccion.Pedidos.Add(this);

                }

                // The address key is copied only when an address is present.
                IDDireccion = this.Direccion.IDDireccion;

            }

            if (ChangeTracker.ChangeTrackingEnabled)

            {

                // Same undo detection as FixupCliente: reverting to the original address removes
                // the recorded original.
                if (ChangeTracker.OriginalValues.ContainsKey("Direccion") && (ChangeTracker.OriginalValues["Direccion"] == this.Direccion))

                {

                    ChangeTracker.OriginalValues.Remove("Direccion");

                }

                else

                {

                    ChangeTracker.RecordOriginalValue("Direccion", previousValue);

                }

                if (this.Direccion != null && !this.Direccion.ChangeTracker.ChangeTrackingEnabled)

                {

                    this.Direccion.StartTracking();

                }

            }

        }

        /// <summary>
        /// Same steps as FixupCliente, applied to the supplier's Pedidos collection and
        /// IDProveedor.
        /// </summary>
        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {

            if (IsDeserializing)
            {

                return;

            }

            if (previousValue != null && previousValue.Pedidos.Contains(this))
            {

                previousValue.Pedidos.Remove(this);

            }

            if (this.Proveedor != null)
            {

                if (!this.Proveedor.Pedidos.Contains(this))
                {

                    this.Proveedor.Pedidos.Add(this);

                }

                IDProveedor = this.Proveedor.IDProveedor;

            }

            else if (!skipKeys)
            {

                // The nested write re-enters the IDProveedor setter, which records the previous
                // key.
                IDProveedor = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor") && (ChangeTracker.OriginalValues["Proveedor"] == this.Proveedor))
                {

                    ChangeTracker.OriginalValues.Remove("Proveedor");

                }

                else
                {

                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);

                }
                if (this.Proveedor != null && !this.Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {

                    this.Proveedor.StartTracking();

                }

            }

        }

        /// <summary>
        /// Same steps as FixupCliente, using the branch's PedidosDestino collection, so one branch
        /// can hold this order as a destination and another as an origin.
        /// </summary>
        private void FixupSucursalDestino(Sucursal previousValue, bool skipKeys = false)
        {

            if (IsDeserializing)
            {

                return;

            }

            if (previousValue != null && previousValue.PedidosDestino.Contains(this))
            {

                previousValue.PedidosDestino.Remove(this);

            }

            if (SucursalDestino != null)
            {

                if (!SucursalDestino.PedidosDestino.Contains(this))
                {

                    SucursalDestino.PedidosDestino.Add(this);

                }

                // The key is taken from IDSucursal on the branch object.
                IDSucursalDestino = SucursalDestino.IDSucursal;

            }

            else if (!skipKeys)
            {

                IDSucursalDestino = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                if (ChangeTracker.OriginalValues.ContainsKey("SucursalDestino") && (ChangeTracker.OriginalValues["SucursalDestino"] == SucursalDestino))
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

        /// <summary>
        /// This fixup has no skipKeys parameter and never writes null, because IDSucursalOrigen is
        /// not nullable.
        /// </summary>
        private void FixupSucursalOrigen(Sucursal previousValue)
        {

            if (IsDeserializing)
            {

                return;

            }

            if (previousValue != null && previousValue.PedidosOrigen.Contains(this))
            {

                previousValue.PedidosOrigen.Remove(this);

            }

            if (SucursalOrigen != null)
            {

                if (!SucursalOrigen.PedidosOrigen.Contains(this))
                {

                    SucursalOrigen.PedidosOrigen.Add(this);

                }

                IDSucursalOrigen = SucursalOrigen.IDSucursal;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                // Reverting to the original origin branch removes its recorded original value.
                if (ChangeTracker.OriginalValues.ContainsKey("SucursalOrigen") && (ChangeTracker.OriginalValues["SucursalOrigen"] == SucursalOrigen))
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

        /// <summary>
        /// Same steps as FixupCliente, using the seller's Pedidos collection.
        /// </summary>
        private void FixupVendedorMayorista(VendedorMayorista previousValue, bool skipKeys = false)
        {

            if (IsDeserializing)
            {

                return;

            }

            if (previousValue != null && previousValue.Pedidos.Contains(this))
            {

                previousValue.Pedidos.Remove(this);

            }

            if (this.VendedorMayorista != null)
            {

                if (!this.VendedorMayorista.Pedidos.Contains(this))
                {

                    this.VendedorMayorista.Pedidos.Add(this);

                }

                IDVendedorMayorista = this.VendedorMayorista.IDVendedorMayorista;

            }

            else if (!skipKeys)
            {

                IDVendedorMayorista = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                if (ChangeTracker.OriginalValues.ContainsKey("VendedorMayorista") && (ChangeTracker.OriginalValues["VendedorMayorista"] == this.VendedorMayorista))
                {

                    ChangeTracker.OriginalValues.Remove("VendedorMayorista");

                }

                else
                {

                    ChangeTracker.RecordOriginalValue("VendedorMayorista", previousValue);

                }
                if (this.VendedorMayorista != null && !this.VendedorMayorista.ChangeTracker.ChangeTrackingEnabled)
                {

                    this.VendedorMayorista.StartTracking();

                }

            }

        }

        /// <summary>
        /// Same steps as FixupCliente; the season's inverse collection is named Pedido.
        /// </summary>
        private void FixupTemporada(Temporada previousValue, bool skipKeys = false)
        {

            if (IsDeserializing)
            {

                return;

            }

            if (previousValue != null && previousValue.Pedido.Contains(this))
            {

                previousValue.Pedido.Remove(this);

            }

            if (this.Temporada != null)
            {

                if (!this.Temporada.Pedido.Contains(this))
                {

                    this.Temporada.Pedido.Add(this);

                }

                IDTemporada = this.Temporada.IDTemporada;

            }

            else if (!skipKeys)
            {

                IDTemporada = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {

                if (ChangeTracker.OriginalValues.ContainsKey("Temporada") && (ChangeTracker.OriginalValues["Temporada"] == this.Temporada))
                {

                    ChangeTracker.OriginalValues.Remove("Temporada");

                }

                else
                {

                    ChangeTracker.RecordOriginalValue("Temporada", previousValue);

                }
                if (this.Temporada != null && !this.Temporada.ChangeTracker.ChangeTrackingEnabled)
                {

                    this.Temporada.StartTracking();

                }
            }
        }

        /// <summary>
        /// Same steps as FixupCliente; a warehouse lists orders sent to it in PedidosHaciaMi.
        /// </summary>
        private void FixupDepositoDestino(Deposito previousValue, bool skipKeys = false)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (previousValue != null && previousValue.PedidosHaciaMi.Contains(this))

            {

                previousValue.PedidosHaciaMi.Remove(this);

            }

            if (DepositoDestino != null)

            {

                if (!DepositoDestino.PedidosHaciaMi.Contains(this))

                {

                    DepositoDestino.PedidosHaciaMi.Add(this);

                }

                // The key is taken from IDDeposito on the warehouse.
                IDDepositoDestino = DepositoDestino.IDDeposito;

            }

            else if (!skipKeys)

            {

                IDDepositoDestino = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)

            {

                if (ChangeTracker.OriginalValues.ContainsKey("DepositoDestino") && (ChangeTracker.OriginalValues["DepositoDestino"] == DepositoDestino))

                {

                    ChangeTracker.OriginalValues.Remove("DepositoDestino");

                }

                else

                {

                    ChangeTracker.RecordOriginalValue("DepositoDestino", previousValue);

                }


                if (DepositoDestino != null && !DepositoDestino.ChangeTracker.ChangeTrackingEnabled)

                {

                    DepositoDestino.StartTracking();

                }

            }

        }

        /// <summary>
        /// Same steps as FixupCliente; a warehouse lists orders leaving it in PedidosDesdeMi.
        /// </summary>
        private void FixupDepositoOrigen(Deposito previousValue, bool skipKeys = false)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (previousValue != null && previousValue.PedidosDesdeMi.Contains(this))

            {

                previousValue.PedidosDesdeMi.Remove(this);

            }

            if (DepositoOrigen != null)

            {

                if (!DepositoOrigen.PedidosDesdeMi.Contains(this))

                {

                    DepositoOrigen.PedidosDesdeMi.Add(this);

                }

                IDDepositoOrigen = DepositoOrigen.IDDeposito;

            }

            else if (!skipKeys)

            {

                IDDepositoOrigen = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)

            {

                if (ChangeTracker.OriginalValues.ContainsKey("DepositoOrigen") && (ChangeTracker.OriginalValues["DepositoOrigen"] == DepositoOrigen))
                {

                    ChangeTracker.OriginalValues.Remove("DepositoOrigen");

                }

                else

                {

                    ChangeTracker.RecordOriginalValue("DepositoOrigen", previousValue);

                }

                if (DepositoOrigen != null && !DepositoOrigen.ChangeTracker.ChangeTrackingEnabled)

                {

                    DepositoOrigen.StartTracking();

                }

            }

        }

        /// <summary>
        /// Same steps as FixupCliente, using the user's Pedido collection and IDUsuarioPicking.
        /// </summary>
        private void FixupUsuarioPicking(Usuario previousValue, bool skipKeys = false)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (previousValue != null && previousValue.Pedido.Contains(this))

            {

                previousValue.Pedido.Remove(this);

            }

            if (UsuarioPicking != null)

            {

                if (!UsuarioPicking.Pedido.Contains(this))

                {

                    UsuarioPicking.Pedido.Add(this);

                }

                IDUsuarioPicking = UsuarioPicking.IDUsuario;

            }

            else if (!skipKeys)

            {

                IDUsuarioPicking = null;

            }

            if (ChangeTracker.ChangeTrackingEnabled)

            {

                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioPicking") && (ChangeTracker.OriginalValues["UsuarioPicking"] == UsuarioPicking))

                {

                    ChangeTracker.OriginalValues.Remove("UsuarioPicking");

                }

                else

                {

                    ChangeTracker.RecordOriginalValue("UsuarioPicking", previousValue);

                }

                if (UsuarioPicking != null && !UsuarioPicking.ChangeTracker.ChangeTrackingEnabled)

                {

                    UsuarioPicking.StartTracking();

                }

            }

        }
    
        /// <summary>
        /// Keeps each invoice's Pedido in step with the Facturas collection and records additions
        /// and removals for the tracker.
        /// </summary>
        private void FixupFacturas(object sender, NotifyCollectionChangedEventArgs e)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (e.NewItems != null)

            {

                foreach (Factura item in e.NewItems)

                {

                    // Setting the back reference runs the invoice's own fixup, which finds this
                    // order already containing it and stops there.
                    item.Pedido = this;

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        // The item starts tracking before the addition is recorded, so its own
                        // later edits are captured too.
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

                    // The back reference is cleared only if it still points here. An invoice that
                    // was moved to another order keeps its new Pedido.
                    if (ReferenceEquals(item.Pedido, this))

                    {

                        item.Pedido = null;

                    }

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        ChangeTracker.RecordRemovalFromCollectionProperties("Facturas", item);

                    }

                }

            }

        }
    
        /// <summary>
        /// Works like FixupFacturas for order lines, and also subscribes or unsubscribes each line
        /// to this order's ObjectStateChanging.
        /// </summary>
        private void FixupSKUs(object sender, NotifyCollectionChangedEventArgs e)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (e.NewItems != null)

            {

                foreach (PedidoSKU item in e.NewItems)
                {

                    item.Pedido = this;

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {

                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {

                            item.StartTracking();

                        }

                        ChangeTracker.RecordAdditionToCollectionProperties("SKUs", item);

                    }

                    // The subscription happens whether or not tracking is enabled, so every line
                    // in the collection listens to this order's state changes.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;

                }

            }

            if (e.OldItems != null)
            {

                foreach (PedidoSKU item in e.OldItems)
                {

                    if (ReferenceEquals(item.Pedido, this))
                    {

                        item.Pedido = null;

                    }

                    if (ChangeTracker.ChangeTrackingEnabled)
                    {

                        ChangeTracker.RecordRemovalFromCollectionProperties("SKUs", item);

                    }

                    // Removed lines are unsubscribed, so a later state change on this order no
                    // longer reaches them.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;

                }

            }

        }
    
        /// <summary>
        /// Works like FixupFacturas for delivery notes: it sets or clears each Remito's Pedido and
        /// records the change.
        /// </summary>
        private void FixupRemitos(object sender, NotifyCollectionChangedEventArgs e)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (e.NewItems != null)

            {

                foreach (Remito item in e.NewItems)

                {

                    item.Pedido = this;

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        if (!item.ChangeTracker.ChangeTrackingEnabled)

                        {

                            item.StartTracking();

                        }

                        ChangeTracker.RecordAdditionToCollectionProperties("Remitos", item);

                    }

                }

            }

            if (e.OldItems != null)

            {

                foreach (Remito item in e.OldItems)

                {

                    if (ReferenceEquals(item.Pedido, this))

                    {

                        item.Pedido = null;

                    }

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        ChangeTracker.RecordRemovalFromCollectionProperties("Remitos", item);

                    }

                }

            }

        }
    
        /// <summary>
        /// Many-to-many fixup: instead of a single back reference, it adds this order to or removes
        /// it from each Surtido's own Pedidos collection.
        /// </summary>
        private void FixupSurtidos(object sender, NotifyCollectionChangedEventArgs e)

        {

            if (IsDeserializing)

            {

                return;

            }

            if (e.NewItems != null)

            {

                foreach (Surtido item in e.NewItems)

                {

                    // The Contains check prevents duplicates and ends the mutual handler calls
                    // between the two collections.
                    if (!item.Pedidos.Contains(this))

                    {

                        item.Pedidos.Add(this);

                    }

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        if (!item.ChangeTracker.ChangeTrackingEnabled)

                        {

                            item.StartTracking();

                        }

                        ChangeTracker.RecordAdditionToCollectionProperties("Surtidos", item);

                    }

                }

            }

            if (e.OldItems != null)

            {

                foreach (Surtido item in e.OldItems)

                {

                    // Removal is symmetric, and the tracker records the removal whether or not the
                    // other side held this order.
                    if (item.Pedidos.Contains(this))

                    {

                        item.Pedidos.Remove(this);

                    }

                    if (ChangeTracker.ChangeTrackingEnabled)

                    {

                        ChangeTracker.RecordRemovalFromCollectionProperties("Surtidos", item);

                    }

                }

            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Saved orders (ID greater than 0) hash by their ID cast to int; unsaved ones use the base
        /// class hash.
        /// </summary>
        public override int GetHashCode()
        {
           
            if (ID > 0)
                return (int)ID;
            return base.GetHashCode();
        }

        public EstadoPedido EstadoPedido
        {
            get
            {
                // The integer state is cast straight to the enum. Any stored integer is accepted,
                // even one without a named member.
                return (EstadoPedido)tEstado;
            }
            set
            {
                tEstado = (int)value;
            }
        }

        public Prioridad Prioridad
        {
            get
            {
                // Reads tPrioridad.Value, so it throws InvalidOperationException when tPrioridad
                // is null. The double is truncated to int before the enum cast, e.g. 2.7 becomes
                // 2.
                return (Prioridad)(int)tPrioridad.Value;
            }
            set
            {
                // The enum value is stored as a whole number in the double column; it goes through
                // the internal tPrioridad setter, so the change is recorded.
                tPrioridad = (double)(int)value;
            }

        }

        /// <summary>
        /// Both defaults pass through the tracked setters. Setting Prioridad here also ensures a
        /// new order never has a null tPrioridad when its getter is read.
        /// </summary>
        public Pedido()
        { 
            EstadoPedido = EstadoPedido.SINDEFINIR;
            Prioridad = Prioridad.NORMAL;
        }

        #endregion

        #region Calculated Properties

        public string Destino {

            get
            {
                // Client name first, then destination branch name, then an empty string. For an
                // order with both a client and a branch set, the client's name is returned.
                return Cliente == null ? (SucursalDestino == null ? "" : SucursalDestino.Nombre) : Cliente.Nombre;
            }
        }

        public override int CantLineas
        {
            // The line count is the number of entries in SKUs; reading it creates the empty
            // collection if none exists yet.
            get { return SKUs.Count; }
        }

        #endregion

        #region Validation
        /// <summary>
        /// Runs the base checks first and then order-specific rules, throwing
        /// InvalidPropertyValueException with the offending property name on the first failure.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            // Descripcion is passed through TrimOrEmpty before the checks, and the assignment goes
            // through the tracked setter.
            Descripcion = Descripcion.TrimOrEmpty();

            // An origin branch counts as present if either the key is non-zero or the object is
            // loaded, so a new branch object with ID 0 still passes.
            if (IDSucursalOrigen == 0 && SucursalOrigen == null)
                throw new InvalidPropertyValueException(this, "SucursalOrigen");

            // The address is required by the same rule: a non-zero key or a loaded object.
            if (IDDireccion == 0 && Direccion == null)
                throw new InvalidPropertyValueException(this, "Direccion");

            // Exactly one kind of destination is expected. It throws when neither a branch nor a
            // client is given by key or object (a null key counts as 0), and when both the
            // SucursalDestino and Cliente objects are set.
            if ( (((IDSucursalDestino ?? 0) == 0 && SucursalDestino == null) && ((IDCliente ?? 0) == 0 && Cliente == null))
                || (SucursalDestino != null && Cliente != null) )
                throw new InvalidPropertyValueException(this, "ClienteMayorista");

            // The origin and destination branch may not be the same. IDsHelper derives both IDs
            // from this order, and the message includes the destination and the origin's text.
            if (IDsHelper.ReferenceID<Pedido, Sucursal>(this, x => x.SucursalOrigen) == IDsHelper.ReferenceNulleableID<Pedido, Sucursal>(this, x => x.SucursalDestino))
                throw new InvalidPropertyValueException(this, "SucursalDestino", SucursalDestino, " <> " + SucursalOrigen?.ToString());
        }

        #endregion

        #region Copy
        /// <summary>
        /// Pushes this order's values into destino so that destino can be saved. It copies scalars,
        /// resolves keys from related objects, then synchronizes lines. It returns the lines it
        /// created and the existing lines it removed, and throws ArgumentNullException for a null
        /// destino.
        /// </summary>
        public Tuple<List<PedidoSKU>,List<PedidoSKU>,Direccion> CopyTo( Pedido destino) {
            if (destino == null) throw new ArgumentNullException("destino");
            // Tracking starts before any assignment, so each copied value and each line change on
            // destino is recorded as a modification.
            destino.StartTracking();
            destino.IDDocumento = IDDocumento;
            destino.Borrado = Borrado;
            destino.CreadoEnDestino = CreadoEnDestino;
            destino.Dato1 = Dato1;
            destino.Dato2 = Dato2;
            destino.Dato3 = Dato3;
            destino.Dato4 = Dato4;
            destino.Dato5 = Dato5;
            destino.Dato6 = Dato6;
            destino.Descripcion = Descripcion;
            destino.FechaCreacion = FechaCreacion;
            destino.FechaModificacion = FechaModificacion;
            destino.EstadoPedido = EstadoPedido;
            destino.FechaDocumento = FechaDocumento;
            destino.FechaImpresion = FechaImpresion;
            destino.Fechalimite = Fechalimite;
            destino.FechaPedido = FechaPedido;
            // Keys are resolved by IDsHelper from this order and the named navigation, rather than
            // copied from the raw key fields, so a related object's ID is used.
            destino.IDCliente = IDsHelper.ReferenceNulleableID<Pedido, Cliente>(this, x => x.Cliente);
            Direccion x_d = null;
            destino.IDDireccion = IDsHelper.ReferenceID<Pedido, Direccion>(this, x => x.Direccion);
            destino.IDEmpresa = IDsHelper.ReferenceID<Pedido, Empresa>(this, x => x.Empresa);
            destino.NroPedidoExterno = NroPedidoExterno;
            destino.IDImpuestoIVA = IDsHelper.ReferenceNulleableID<Pedido, Impuesto>(this, x => x.ImpuestoIVA);
            destino.IDMoneda = IDsHelper.ReferenceNulleableID<Pedido, Moneda>(this, x => x.Moneda);
            destino.IDPOS = IDsHelper.ReferenceNulleableID<Pedido, POS>(this, x => x.POS);
            destino.IDProveedor = IDsHelper.ReferenceNulleableID<Pedido, Proveedor>(this, x => x.Proveedor);
            destino.IDProximaHoja = IDsHelper.ReferenceNulleableID<Pedido, Documento>(this, x => x.ProximaHoja);
            destino.IDSucursal = IDsHelper.ReferenceID<Pedido, Sucursal>(this, x => x.Sucursal);
            destino.IDSucursalDestino = IDsHelper.ReferenceNulleableID<Pedido, Sucursal>(this, x => x.SucursalDestino);
            destino.IDDepositoDestino = IDsHelper.ReferenceNulleableID<Pedido, Deposito>(this, x => x.DepositoDestino);
            destino.IDDepositoOrigen = IDsHelper.ReferenceNulleableID<Pedido, Deposito>(this, x => x.DepositoOrigen);

            destino.IDSucursalOrigen = IDsHelper.ReferenceID<Pedido, Sucursal>(this, x => x.SucursalOrigen);
            destino.IDTipoDocumento = IDsHelper.ReferenceID<Pedido, TipoDocumento>(this, x => x.TipoDocumento);
            destino.IDVendedorMayorista = IDsHelper.ReferenceNulleableID<Pedido, VendedorMayorista>(this, x => x.VendedorMayorista);
            destino.Prioridad = Prioridad;
            destino.MailNotificaciones = MailNotificaciones;
            destino.NumeroInterno = NumeroInterno;
            destino.SerieInterna = SerieInterna;
            destino.UltimaReimpresion = UltimaReimpresion;
            // IDTemporada is the one key copied directly from the field without IDsHelper.
            destino.IDTemporada = IDTemporada;

            var copiados = new List<PedidoSKU>();
            // Lines are matched one by one. New source lines always get a fresh destination line;
            // saved ones are looked up first by ID, then by IDSKUEmpresa.
            foreach (var linea in this.SKUs)
            {
                PedidoSKU x = null;
                // An unsaved source line has no ID to match, so a new PedidoSKU is added and
                // listed in copiados.
                if (linea.IsNewEntity())
                {
                    x = new PedidoSKU();
                    destino.SKUs.Add(x);
                    copiados.Add(x) ;
                }
                else
                {
                    // SingleOrDefault throws InvalidOperationException if more than one
                    // destination line has the same ID.
                    x = destino.SKUs.SingleOrDefault(p => p.ID == linea.ID);
                    // Fallback match by IDSKUEmpresa; two destination lines with the same
                    // IDSKUEmpresa also make SingleOrDefault throw.
                    if (x == null) x = destino.SKUs.SingleOrDefault(p => p.IDSKUEmpresa == linea.IDSKUEmpresa);
                }
                // A saved source line with no match in destino also gets a new line, which is
                // reported in copiados.
                if (x == null)
                {
                    x = new PedidoSKU();
                    destino.SKUs.Add(x);
                    copiados.Add(x);
                }

                // Line content is copied only after the target exists in destino.SKUs, so
                // FixupSKUs has already set its Pedido to destino.
                linea.CopyTo(x);
            }

            var borrados = destino.SKUs.Where(x => x.ID != 0 && !SKUs.Select(y => y.ID).Contains(x.ID)).ToList();
            // The list is built before removal so destino.SKUs is not changed while it is being
            // enumerated.
            borrados.ForEach(x => destino.SKUs.RemoveWithDelete(x));
            // The first tuple item holds the created lines and the second the removed ones.
            var rst = new Tuple<List<PedidoSKU>, List<PedidoSKU>, Direccion>(copiados, borrados, x_d);
            return rst;
        }

        #endregion

        #region Extras
        /// <summary>
        /// It has no DataMember attribute, so it is not serialized with the order and must be set
        /// again on each side.
        /// </summary>
        public byte[] LogoSucursal { get; set; }
        #endregion

        #region Calculated Extras

        /// <summary>
        /// Returns the NombreSucursal of the address's first DatosEmpresasDirecciones entry, or
        /// null when there is no address or the address has no entries.
        /// </summary>
        public string ClienteSucursal
        {
            get
            {
                if (Direccion == null) 
                    return null;

                if (!Direccion.DatosEmpresasDirecciones.Any())
                    return null;

                // The Any check above guarantees FirstOrDefault returns an element here.
                return Direccion.DatosEmpresasDirecciones.FirstOrDefault().NombreSucursal;
            }
        }

        /*Funcion para calcular el precio total*/
        public void CalularTotales()
        {
            // Each line computes its own totals; the order itself keeps no total.
            foreach (var x in SKUs)
                x.CalularTotales();
        }

        #endregion
    }
}
