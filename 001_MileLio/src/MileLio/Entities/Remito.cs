/*
 * Remito is a data-contract entity that tracks its own changes. Scalar setters hand the old value
 * to ChangeTracker and raise PropertyChanged. Foreign-key setters and navigation references keep
 * each other and the inverse collections on related entities in step through the Fixup methods.
 * Collections are created lazily and wired to CollectionChanged handlers that point items back at
 * this instance, record additions and removals, and manage cascade-delete handlers for Lineas.
 * Most fixup work is skipped while IsDeserializing is true. Domain helpers follow: a typed state,
 * Validate, CopyTo (a line-level merge into another Remito) and derived totals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using MileLio.Commons.Exceptions.Validation;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// IsReference = true makes the DataContractSerializer keep object identity, so the cyclic
    /// graph survives serialization. That graph includes this instance in Cliente.Remitos and each
    /// line pointing back through Remito. Every KnownType listed is a type that may appear in that
    /// graph. Adding a new navigation type without listing it here can make serialization of that
    /// member fail.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Carton))]
    [KnownType(typeof(Cliente))]
    [KnownType(typeof(Deposito))]
    [KnownType(typeof(Factura))]
    [KnownType(typeof(OrdenInsumoConsumido))]
    [KnownType(typeof(PackingListLinea))]
    [KnownType(typeof(Pedido))]
    [KnownType(typeof(Proveedor))]
    [KnownType(typeof(RemitoLinea))]
    [KnownType(typeof(Transporte))]
    [KnownType(typeof(Usuario))]
    [KnownType(typeof(ReservaMercaderia))]
    [KnownType(typeof(Direccion))]
    [KnownType(typeof(ArqueoCaja))]
    [KnownType(typeof(Orden))]
    [KnownType(typeof(OrdenWeb))]
    [KnownType(typeof(OrdenWebLinea))]
    public class Remito : Documento, IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity, ISTEntity
    {
        #region Primitive Properties

        /// <summary>
        /// Backing fields for the serialized scalar properties. Nullable key fields mark optional
        /// relations. _iDDepositoOrigen is the only non-nullable key here, so an unset origin reads
        /// as 0, which Validate treats as missing unless DepositoOrigen is loaded.
        /// </summary>
        private int _tEstado;
        private string _descripcion;
        private decimal? _importeAgencia;
        private decimal? _importeFlete;
        private long? _iDTransporte;
        private long? _iDPedido;
        private long _iDDepositoOrigen;
        private long? _iDDepositoDestino;
        private long? _iDCliente;
        private long? _iDUsuarioConfirmacion;
        private long? _iDProveedor;
        private bool _huboDiferenciasSKU;
        private bool _huboDiferenciasUF;
        private long? _iDUsuarioSalida;
        private decimal? _costosAdicionales;
        private string _descCostosAdicionales;
        private bool _requiereSeguro;
        private bool _revisadoauditoria;
        private int? _ordenEntregaTransporte;
        private long? _iDFactura;
        private DateTime? _fechaEnviar;
        private DateTime? _fechaConfirmado;
        private string _mailNotificaciones;
        private DateTime? _fechaEstimadaArribo;
        private bool? _creadoEnDestino;
        private long? _iDDireccionDestino;
        private long? _iDArqueoApertura;
        private DateTime? _fechaRecibido;
        private DateTime? _fechaEntregado;
        private long? _iDUsuarioRecepcion;
        private int? _bultos;
        private long? _iDOrdenAnulacion;
        private long? _iDOrdenWeb;

        /// <summary>
        /// Raw numeric state behind the typed EstadoRemito property. The setter is internal, so
        /// code outside the assembly changes the state through EstadoRemito, which casts and lands
        /// here. The value is recorded with the tracker before it is overwritten, so the tracker
        /// receives the value being replaced, not the new one.
        /// </summary>
        [DataMember]
        public int tEstado
        {
            get { return _tEstado; }
            internal set
            {
                // The early equality test makes repeated assignments of the same value free: no
                // original value is recorded and no PropertyChanged event fires.
                if (_tEstado != value)
                {
                    ChangeTracker.RecordOriginalValue("tEstado", _tEstado);
                    _tEstado = value;
                    OnPropertyChanged("tEstado");
                }
            }
        }

        /// <summary>
        /// Validate replaces this value with Descripcion.TrimOrEmpty(). When that result differs
        /// from the stored text, validation itself goes through this setter and records a change.
        /// </summary>
        [DataMember]
        public string Descripcion
        {
            get { return _descripcion; }
            set
            {
                // String != compares contents, so assigning a different string instance with the
                // same characters is treated as no change.
                if (_descripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("Descripcion", _descripcion);
                    _descripcion = value;
                    OnPropertyChanged("Descripcion");
                }
            }
        }

        /// <summary>
        /// The nullable comparison uses lifted operators. Going from null to 5 counts as a change,
        /// because null != 5 is true. Going from null to null does not, because null != null is
        /// false. Clearing a set amount therefore records the old value like any other change.
        /// </summary>
        [DataMember]
        public decimal? ImporteAgencia
        {
            get { return _importeAgencia; }
            set
            {
                if (_importeAgencia != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteAgencia", _importeAgencia);
                    _importeAgencia = value;
                    OnPropertyChanged("ImporteAgencia");
                }
            }
        }

        [DataMember]
        public decimal? ImporteFlete
        {
            get { return _importeFlete; }
            set
            {
                if (_importeFlete != value)
                {
                    ChangeTracker.RecordOriginalValue("ImporteFlete", _importeFlete);
                    _importeFlete = value;
                    OnPropertyChanged("ImporteFlete");
                }
            }
        }

        /// <summary>
        /// This foreign-key setter differs from the plain scalar setters in one way: before the key
        /// changes, it detaches a loaded Transporte whose own key no longer matches. This stops the
        /// key and the reference from disagreeing.
        /// </summary>
        [DataMember]
        public long? IDTransporte
        {
            get { return _iDTransporte; }
            set
            {
                if (_iDTransporte != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTransporte", _iDTransporte);
                    // While a graph is being deserialized, keys and references arrive
                    // independently and in no set order. Dropping a reference here could then
                    // discard a Transporte that is about to match, so the consistency check only
                    // runs outside deserialization.
                    if (!IsDeserializing)
                    {
                        // Setting Transporte to null runs FixupTransporte, which removes this
                        // instance from the old Transporte.Remitos. It then also sets IDTransporte
                        // to null through a nested call of this setter. The nested call leaves
                        // _iDTransporte null and raises one PropertyChanged.
                        if (Transporte != null && Transporte.IDTransporte != value)
                        {
                            Transporte = null;
                        }
                    }
                    // The assignment comes after the detach on purpose. Whatever the nested fixup
                    // wrote is overwritten with the requested value. For example, going from key 3
                    // (Transporte with key 3 loaded) to 8 ends with the key 8, no reference, and
                    // two IDTransporte notifications.
                    _iDTransporte = value;
                    OnPropertyChanged("IDTransporte");
                }
            }
        }

        /// <summary>
        /// The loaded Pedido is matched by its IDDocumento rather than by a field named after
        /// Pedido. A Pedido whose IDDocumento differs from the new key is detached before the key
        /// is stored.
        /// </summary>
        [DataMember]
        public long? IDPedido
        {
            get { return _iDPedido; }
            set
            {
                if (_iDPedido != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPedido", _iDPedido);
                    if (!IsDeserializing)
                    {
                        if (Pedido != null && Pedido.IDDocumento != value)
                        {
                            Pedido = null;
                        }
                    }
                    _iDPedido = value;
                    OnPropertyChanged("IDPedido");
                }
            }
        }

        /// <summary>
        /// Being non-nullable, this key can never be cleared. FixupDepositoOrigen therefore only
        /// writes it when a Deposito is assigned and leaves it untouched when DepositoOrigen
        /// becomes null.
        /// </summary>
        [DataMember]
        public long IDDepositoOrigen
        {
            get { return _iDDepositoOrigen; }
            set
            {
                if (_iDDepositoOrigen != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoOrigen", _iDDepositoOrigen);
                    if (!IsDeserializing)
                    {
                        // A loaded origin whose IDDeposito differs from the new key is dropped.
                        // That runs FixupDepositoOrigen, which removes this instance from the old
                        // deposit's RemitosDepositoOrigen but does not re-enter this setter.
                        if (DepositoOrigen != null && DepositoOrigen.IDDeposito != value)
                        {
                            DepositoOrigen = null;
                        }
                    }
                    _iDDepositoOrigen = value;
                    OnPropertyChanged("IDDepositoOrigen");
                }
            }
        }

        /// <summary>
        /// Validate accepts a missing destination deposit only when a Cliente (or a non-zero
        /// IDCliente) is present. The value 0 counts as missing here, the same as null.
        /// </summary>
        [DataMember]
        public long? IDDepositoDestino
        {
            get { return _iDDepositoDestino; }
            set
            {
                if (_iDDepositoDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDepositoDestino", _iDDepositoDestino);
                    if (!IsDeserializing)
                    {
                        if (DepositoDestino != null && DepositoDestino.IDDeposito != value)
                        {
                            DepositoDestino = null;
                        }
                    }
                    _iDDepositoDestino = value;
                    OnPropertyChanged("IDDepositoDestino");
                }
            }
        }

        /// <summary>
        /// Worked case: the key is 7 and Cliente has IDCliente 7; setting 9 first records 7. It
        /// then drops Cliente, which removes this instance from that Cliente's Remitos and, through
        /// FixupCliente, nests a set to null. Finally it stores 9. Cliente stays null until it is
        /// assigned again or reattached by other code.
        /// </summary>
        [DataMember]
        public long? IDCliente
        {
            get { return _iDCliente; }
            set
            {
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    if (!IsDeserializing)
                    {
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

        /// <summary>
        /// Same key and reference pairing as the other foreign keys, here against
        /// Usuario.IDUsuario. UsuarioSalida and UsuarioRecepcion follow the same pattern with their
        /// own inverse collections on Usuario.
        /// </summary>
        [DataMember]
        public long? IDUsuarioConfirmacion
        {
            get { return _iDUsuarioConfirmacion; }
            set
            {
                if (_iDUsuarioConfirmacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioConfirmacion", _iDUsuarioConfirmacion);
                    if (!IsDeserializing)
                    {
                        if (UsuarioConfirmacion != null && UsuarioConfirmacion.IDUsuario != value)
                        {
                            UsuarioConfirmacion = null;
                        }
                    }
                    _iDUsuarioConfirmacion = value;
                    OnPropertyChanged("IDUsuarioConfirmacion");
                }
            }
        }

        /// <summary>
        /// The loaded Proveedor is compared by IDProveedor. An assignment with a mismatching key
        /// detaches it and removes this instance from Proveedor.Remitos through FixupProveedor.
        /// </summary>
        [DataMember]
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    if (!IsDeserializing)
                    {
                        if (Proveedor != null && Proveedor.IDProveedor != value)
                        {
                            Proveedor = null;
                        }
                    }
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }

        /// <summary>
        /// A plain tracked flag with no link to any other member in this class. CopyTo copies it,
        /// together with HuboDiferenciasUF, unchanged.
        /// </summary>
        [DataMember]
        public bool HuboDiferenciasSKU
        {
            get { return _huboDiferenciasSKU; }
            set
            {
                if (_huboDiferenciasSKU != value)
                {
                    ChangeTracker.RecordOriginalValue("HuboDiferenciasSKU", _huboDiferenciasSKU);
                    _huboDiferenciasSKU = value;
                    OnPropertyChanged("HuboDiferenciasSKU");
                }
            }
        }

        [DataMember]
        public bool HuboDiferenciasUF
        {
            get { return _huboDiferenciasUF; }
            set
            {
                if (_huboDiferenciasUF != value)
                {
                    ChangeTracker.RecordOriginalValue("HuboDiferenciasUF", _huboDiferenciasUF);
                    _huboDiferenciasUF = value;
                    OnPropertyChanged("HuboDiferenciasUF");
                }
            }
        }

        [DataMember]
        public long? IDUsuarioSalida
        {
            get { return _iDUsuarioSalida; }
            set
            {
                if (_iDUsuarioSalida != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioSalida", _iDUsuarioSalida);
                    if (!IsDeserializing)
                    {
                        if (UsuarioSalida != null && UsuarioSalida.IDUsuario != value)
                        {
                            UsuarioSalida = null;
                        }
                    }
                    _iDUsuarioSalida = value;
                    OnPropertyChanged("IDUsuarioSalida");
                }
            }
        }

        /// <summary>
        /// Nullable amount with no range check in Validate, so negative values are accepted here.
        /// CopyTo carries it and DescCostosAdicionales across as they are.
        /// </summary>
        [DataMember]
        public decimal? CostosAdicionales
        {
            get { return _costosAdicionales; }
            set
            {
                if (_costosAdicionales != value)
                {
                    ChangeTracker.RecordOriginalValue("CostosAdicionales", _costosAdicionales);
                    _costosAdicionales = value;
                    OnPropertyChanged("CostosAdicionales");
                }
            }
        }

        [DataMember]
        public string DescCostosAdicionales
        {
            get { return _descCostosAdicionales; }
            set
            {
                if (_descCostosAdicionales != value)
                {
                    ChangeTracker.RecordOriginalValue("DescCostosAdicionales", _descCostosAdicionales);
                    _descCostosAdicionales = value;
                    OnPropertyChanged("DescCostosAdicionales");
                }
            }
        }

        /// <summary>
        /// Plain tracked flag. CopyTo copies it to the destination, as it does Revisadoauditoria.
        /// </summary>
        [DataMember]
        public bool RequiereSeguro
        {
            get { return _requiereSeguro; }
            set
            {
                if (_requiereSeguro != value)
                {
                    ChangeTracker.RecordOriginalValue("RequiereSeguro", _requiereSeguro);
                    _requiereSeguro = value;
                    OnPropertyChanged("RequiereSeguro");
                }
            }
        }

        [DataMember]
        public bool Revisadoauditoria
        {
            get { return _revisadoauditoria; }
            set
            {
                if (_revisadoauditoria != value)
                {
                    ChangeTracker.RecordOriginalValue("Revisadoauditoria", _revisadoauditoria);
                    _revisadoauditoria = value;
                    OnPropertyChanged("Revisadoauditoria");
                }
            }
        }

        /// <summary>
        /// Tracked but not copied by CopyTo, so a destination keeps whatever value it already had.
        /// </summary>
        [DataMember]
        public int? OrdenEntregaTransporte
        {
            get { return _ordenEntregaTransporte; }
            set
            {
                if (_ordenEntregaTransporte != value)
                {
                    ChangeTracker.RecordOriginalValue("OrdenEntregaTransporte", _ordenEntregaTransporte);
                    _ordenEntregaTransporte = value;
                    OnPropertyChanged("OrdenEntregaTransporte");
                }
            }
        }

        /// <summary>
        /// A loaded Factura is matched through IDDocumento. FixupFactura keeps the key in step in
        /// the other direction when a Factura is assigned.
        /// </summary>
        [DataMember]
        public long? IDFactura
        {
            get { return _iDFactura; }
            set
            {
                if (_iDFactura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFactura", _iDFactura);
                    if (!IsDeserializing)
                    {
                        if (Factura != null && Factura.IDDocumento != value)
                        {
                            Factura = null;
                        }
                    }
                    _iDFactura = value;
                    OnPropertyChanged("IDFactura");
                }
            }
        }

        /// <summary>
        /// Like FechaConfirmado and FechaEntregado, this date has no ordering check in Validate.
        /// Only FechaEstimadaArribo and FechaRecibido are compared with FechaDocumento.
        /// </summary>
        [DataMember]
        public DateTime? FechaEnviar
        {
            get { return _fechaEnviar; }
            set
            {
                if (_fechaEnviar != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEnviar", _fechaEnviar);
                    _fechaEnviar = value;
                    OnPropertyChanged("FechaEnviar");
                }
            }
        }

        [DataMember]
        public DateTime? FechaConfirmado
        {
            get { return _fechaConfirmado; }
            set
            {
                if (_fechaConfirmado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaConfirmado", _fechaConfirmado);
                    _fechaConfirmado = value;
                    OnPropertyChanged("FechaConfirmado");
                }
            }
        }

        [DataMember]
        public string MailNotificaciones
        {
            get { return _mailNotificaciones; }
            set
            {
                if (_mailNotificaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("MailNotificaciones", _mailNotificaciones);
                    _mailNotificaciones = value;
                    OnPropertyChanged("MailNotificaciones");
                }
            }
        }

        /// <summary>
        /// Validate rejects a value earlier than FechaDocumento. An equal value passes, because the
        /// comparison is strict.
        /// </summary>
        [DataMember]
        public DateTime? FechaEstimadaArribo
        {
            get { return _fechaEstimadaArribo; }
            set
            {
                if (_fechaEstimadaArribo != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEstimadaArribo", _fechaEstimadaArribo);
                    _fechaEstimadaArribo = value;
                    OnPropertyChanged("FechaEstimadaArribo");
                }
            }
        }

        /// <summary>
        /// Three-state flag. CreadoEnOrigen is its negation and keeps null as null.
        /// </summary>
        [DataMember]
        public bool? CreadoEnDestino
        {
            get { return _creadoEnDestino; }
            set
            {
                if (_creadoEnDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("CreadoEnDestino", _creadoEnDestino);
                    _creadoEnDestino = value;
                    OnPropertyChanged("CreadoEnDestino");
                }
            }
        }

        /// <summary>
        /// CopyTo treats this key specially. A new, unsaved Direccion is cloned onto the
        /// destination instead of being referenced by key.
        /// </summary>
        [DataMember]
        public long? IDDireccionDestino
        {
            get { return _iDDireccionDestino; }
            set
            {
                if (_iDDireccionDestino != value)
                {
                    ChangeTracker.RecordOriginalValue("IDDireccionDestino", _iDDireccionDestino);
                    if (!IsDeserializing)
                    {
                        if (DireccionDestino != null && DireccionDestino.IDDireccion != value)
                        {
                            DireccionDestino = null;
                        }
                    }
                    _iDDireccionDestino = value;
                    OnPropertyChanged("IDDireccionDestino");
                }
            }
        }

        /// <summary>
        /// Tracked key paired with ArqueoApertura through ArqueoCaja.IDArqueoCaja. CopyTo does not
        /// carry it, so the destination's value is left in place.
        /// </summary>
        [DataMember]
        public long? IDArqueoApertura
        {
            get { return _iDArqueoApertura; }
            set
            {
                if (_iDArqueoApertura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    if (!IsDeserializing)
                    {
                        if (ArqueoApertura != null && ArqueoApertura.IDArqueoCaja != value)
                        {
                            ArqueoApertura = null;
                        }
                    }
                    _iDArqueoApertura = value;
                    OnPropertyChanged("IDArqueoApertura");
                }
            }
        }

        /// <summary>
        /// Validate rejects a reception date before FechaDocumento. Equal dates pass.
        /// </summary>
        [DataMember]
        public DateTime? FechaRecibido
        {
            get { return _fechaRecibido; }
            set
            {
                if (_fechaRecibido != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaRecibido", _fechaRecibido);
                    _fechaRecibido = value;
                    OnPropertyChanged("FechaRecibido");
                }
            }
        }

        [DataMember]
        public DateTime? FechaEntregado
        {
            get { return _fechaEntregado; }
            set
            {
                if (_fechaEntregado != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaEntregado", _fechaEntregado);
                    _fechaEntregado = value;
                    OnPropertyChanged("FechaEntregado");
                }
            }
        }

        [DataMember]
        public long? IDUsuarioRecepcion
        {
            get { return _iDUsuarioRecepcion; }
            set
            {
                if (_iDUsuarioRecepcion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDUsuarioRecepcion", _iDUsuarioRecepcion);
                    if (!IsDeserializing)
                    {
                        if (UsuarioRecepcion != null && UsuarioRecepcion.IDUsuario != value)
                        {
                            UsuarioRecepcion = null;
                        }
                    }
                    _iDUsuarioRecepcion = value;
                    OnPropertyChanged("IDUsuarioRecepcion");
                }
            }
        }

        /// <summary>
        /// Validate accepts null and 0 and rejects only negative counts. For example, -1 fails and
        /// 0 passes.
        /// </summary>
        [DataMember]
        public int? Bultos
        {
            get { return _bultos; }
            set
            {
                if (_bultos != value)
                {
                    ChangeTracker.RecordOriginalValue("Bultos", _bultos);
                    _bultos = value;
                    OnPropertyChanged("Bultos");
                }
            }
        }

        /// <summary>
        /// Paired with OrdenAnulacion through Orden.IDOrden, whose inverse collection is
        /// RemitoQueAnula. CopyTo does not copy this key.
        /// </summary>
        [DataMember]
        public long? IDOrdenAnulacion
        {
            get { return _iDOrdenAnulacion; }
            set
            {
                if (_iDOrdenAnulacion != value)
                {
                    ChangeTracker.RecordOriginalValue("IDOrdenAnulacion", _iDOrdenAnulacion);
                    if (!IsDeserializing)
                    {
                        if (OrdenAnulacion != null && OrdenAnulacion.IDOrden != value)
                        {
                            OrdenAnulacion = null;
                        }
                    }
                    _iDOrdenAnulacion = value;
                    OnPropertyChanged("IDOrdenAnulacion");
                }
            }
        }

        /// <summary>
        /// This key belongs to the single reference Orden_Web1, not to the Orden_Web collection.
        /// That collection holds OrdenWeb items whose RemitoFinal points here.
        /// </summary>
        [DataMember]
        public long? IDOrdenWeb
        {
            get { return _iDOrdenWeb; }
            set
            {
                if (_iDOrdenWeb != value)
                {
                    ChangeTracker.RecordOriginalValue("IDOrdenWeb", _iDOrdenWeb);
                    if (!IsDeserializing)
                    {
                        if (Orden_Web1 != null && Orden_Web1.IDOrdenWeb != value)
                        {
                            Orden_Web1 = null;
                        }
                    }
                    _iDOrdenWeb = value;
                    OnPropertyChanged("IDOrdenWeb");
                }
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Backing fields for the navigation members. Collection fields start null and are created
        /// on first read by their getters. Reference fields start null and are kept in step with
        /// their keys by the Fixup methods.
        /// </summary>
        private TrackableCollection<Carton> _cartons;
        private Cliente _cliente;
        private Deposito _depositoDestino;
        private Deposito _depositoOrigen;
        private Factura _factura;
        private TrackableCollection<OrdenInsumoConsumido> _insumosConsumidosOrden;
        private TrackableCollection<PackingListLinea> _packingListLineas;
        private Pedido _pedido;
        private Proveedor _proveedor;
        private TrackableCollection<RemitoLinea> _lineas;
        private Transporte _transporte;
        private Usuario _usuarioConfirmacion;
        private Usuario _usuarioSalida;
        private TrackableCollection<ReservaMercaderia> _reservasMercaderia;
        private Direccion _direccionDestino;
        private ArqueoCaja _arqueoApertura;
        private Usuario _usuarioRecepcion;
        private Orden _ordenAnulacion;
        private TrackableCollection<OrdenWeb> _orden_Web;
        private OrdenWeb _orden_Web1;
        private TrackableCollection<OrdenWebLinea> _orden_Web_Linea;

        [DataMember]
        public TrackableCollection<Carton> Cartons
        {
            // Reading the property never returns null. The first read creates an empty collection
            // and subscribes FixupCartons, so items added from then on are wired back to this
            // instance.
            get
            {
                if (_cartons == null)
                {
                    _cartons = new TrackableCollection<Carton>();
                    _cartons.CollectionChanged += FixupCartons;
                }
                return _cartons;
            }
            set
            {
                // Reference comparison, so assigning the same collection instance again does
                // nothing, and neither does assigning null when the field is still null.
                if (!ReferenceEquals(_cartons, value))
                {
                    // Once tracking is on, the whole collection may only be replaced with
                    // ManualPropertySet raised. Otherwise the tracker's record of added and
                    // removed items would no longer describe the new collection.
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is moved from the old collection to the new one. This stops
                    // changes to a discarded collection from still rewriting item.Remito on this
                    // instance. Items already in the new collection are not passed through
                    // FixupCartons here; only later changes are.
                    if (_cartons != null)
                    {
                        _cartons.CollectionChanged -= FixupCartons;
                    }
                    _cartons = value;
                    if (_cartons != null)
                    {
                        _cartons.CollectionChanged += FixupCartons;
                    }
                    // Under ManualPropertySet the swap is silent, with no navigation notification.
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Cartons");
                }
            }
        }

        /// <summary>
        /// Every single-valued navigation setter here follows this pattern: compare by reference,
        /// remember the old value, assign, then run the matching Fixup method before notifying.
        /// </summary>
        [DataMember]
        public Cliente Cliente
        {
            get { return _cliente; }
            set
            {
                if (!ReferenceEquals(_cliente, value))
                {
                    Cliente previousValue = null;
                    // With ManualPropertySet raised, only the field is written. The previous value
                    // is not kept, no fixup runs and no notification is raised, so the inverse
                    // collection and IDCliente are left as they were.
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _cliente;
                    _cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        // The fixup runs before the notification, so listeners that read IDCliente
                        // or the old Cliente's Remitos already see the updated state.
                        FixupCliente(previousValue);
                        OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }

        [DataMember]
        public Deposito DepositoDestino
        {
            get { return _depositoDestino; }
            set
            {
                if (!ReferenceEquals(_depositoDestino, value))
                {
                    Deposito previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _depositoDestino;
                    _depositoDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoDestino(previousValue);
                        OnNavigationPropertyChanged("DepositoDestino");
                    }
                }
            }
        }

        /// <summary>
        /// Same setter pattern as Cliente. Because FixupDepositoOrigen never clears the key,
        /// setting this reference to null keeps IDDepositoOrigen at its last value.
        /// </summary>
        [DataMember]
        public Deposito DepositoOrigen
        {
            get { return _depositoOrigen; }
            set
            {
                if (!ReferenceEquals(_depositoOrigen, value))
                {
                    Deposito previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _depositoOrigen;
                    _depositoOrigen = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDepositoOrigen(previousValue);
                        OnNavigationPropertyChanged("DepositoOrigen");
                    }
                }
            }
        }

        [DataMember]
        public Factura Factura
        {
            get { return _factura; }
            set
            {
                if (!ReferenceEquals(_factura, value))
                {
                    Factura previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _factura;
                    _factura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupFactura(previousValue);
                        OnNavigationPropertyChanged("Factura");
                    }
                }
            }
        }

        [DataMember]
        public TrackableCollection<OrdenInsumoConsumido> InsumosConsumidosOrden
        {
            get
            {
                if (_insumosConsumidosOrden == null)
                {
                    _insumosConsumidosOrden = new TrackableCollection<OrdenInsumoConsumido>();
                    _insumosConsumidosOrden.CollectionChanged += FixupInsumosConsumidosOrden;
                }
                return _insumosConsumidosOrden;
            }
            set
            {
                if (!ReferenceEquals(_insumosConsumidosOrden, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_insumosConsumidosOrden != null)
                    {
                        _insumosConsumidosOrden.CollectionChanged -= FixupInsumosConsumidosOrden;
                    }
                    _insumosConsumidosOrden = value;
                    if (_insumosConsumidosOrden != null)
                    {
                        _insumosConsumidosOrden.CollectionChanged += FixupInsumosConsumidosOrden;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("InsumosConsumidosOrden");
                }
            }
        }

        [DataMember]
        public TrackableCollection<PackingListLinea> PackingListLineas
        {
            get
            {
                if (_packingListLineas == null)
                {
                    _packingListLineas = new TrackableCollection<PackingListLinea>();
                    _packingListLineas.CollectionChanged += FixupPackingListLineas;
                }
                return _packingListLineas;
            }
            set
            {
                if (!ReferenceEquals(_packingListLineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_packingListLineas != null)
                    {
                        _packingListLineas.CollectionChanged -= FixupPackingListLineas;
                    }
                    _packingListLineas = value;
                    if (_packingListLineas != null)
                    {
                        _packingListLineas.CollectionChanged += FixupPackingListLineas;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("PackingListLineas");
                }
            }
        }

        [DataMember]
        public Pedido Pedido
        {
            get { return _pedido; }
            set
            {
                if (!ReferenceEquals(_pedido, value))
                {
                    Pedido previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _pedido;
                    _pedido = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupPedido(previousValue);
                        OnNavigationPropertyChanged("Pedido");
                    }
                }
            }
        }

        [DataMember]
        public Proveedor Proveedor
        {
            get { return _proveedor; }
            set
            {
                if (!ReferenceEquals(_proveedor, value))
                {
                    Proveedor previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _proveedor;
                    _proveedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupProveedor(previousValue);
                        OnNavigationPropertyChanged("Proveedor");
                    }
                }
            }
        }

        /// <summary>
        /// The Lineas collection carries one extra duty compared with the other collections: each
        /// line's HandleCascadeDelete is attached to this instance's
        /// ChangeTracker.ObjectStateChanging.
        /// </summary>
        [DataMember]
        public TrackableCollection<RemitoLinea> Lineas
        {
            get
            {
                if (_lineas == null)
                {
                    _lineas = new TrackableCollection<RemitoLinea>();
                    _lineas.CollectionChanged += FixupLineas;
                }
                return _lineas;
            }
            set
            {
                if (!ReferenceEquals(_lineas, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_lineas != null)
                    {
                        _lineas.CollectionChanged -= FixupLineas;
                        // When the collection is replaced, each old line is unsubscribed and each
                        // new line is subscribed. Without this, lines that no longer belong here
                        // would keep receiving this instance's state changes.
                        foreach (RemitoLinea item in _lineas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _lineas = value;
                    if (_lineas != null)
                    {
                        _lineas.CollectionChanged += FixupLineas;
                        foreach (RemitoLinea item in _lineas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Lineas");
                }
            }
        }

        [DataMember]
        public Transporte Transporte
        {
            get { return _transporte; }
            set
            {
                if (!ReferenceEquals(_transporte, value))
                {
                    Transporte previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _transporte;
                    _transporte = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupTransporte(previousValue);
                        OnNavigationPropertyChanged("Transporte");
                    }
                }
            }
        }

        [DataMember]
        public Usuario UsuarioConfirmacion
        {
            get { return _usuarioConfirmacion; }
            set
            {
                if (!ReferenceEquals(_usuarioConfirmacion, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _usuarioConfirmacion;
                    _usuarioConfirmacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioConfirmacion(previousValue);
                        OnNavigationPropertyChanged("UsuarioConfirmacion");
                    }
                }
            }
        }

        [DataMember]
        public Usuario UsuarioSalida
        {
            get { return _usuarioSalida; }
            set
            {
                if (!ReferenceEquals(_usuarioSalida, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _usuarioSalida;
                    _usuarioSalida = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioSalida(previousValue);
                        OnNavigationPropertyChanged("UsuarioSalida");
                    }
                }
            }
        }

        [DataMember]
        public TrackableCollection<ReservaMercaderia> ReservasMercaderia
        {
            get
            {
                if (_reservasMercaderia == null)
                {
                    _reservasMercaderia = new TrackableCollection<ReservaMercaderia>();
                    _reservasMercaderia.CollectionChanged += FixupReservasMercaderia;
                }
                return _reservasMercaderia;
            }
            set
            {
                if (!ReferenceEquals(_reservasMercaderia, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_reservasMercaderia != null)
                    {
                        _reservasMercaderia.CollectionChanged -= FixupReservasMercaderia;
                    }
                    _reservasMercaderia = value;
                    if (_reservasMercaderia != null)
                    {
                        _reservasMercaderia.CollectionChanged += FixupReservasMercaderia;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("ReservasMercaderia");
                }
            }
        }

        [DataMember]
        public Direccion DireccionDestino
        {
            get { return _direccionDestino; }
            set
            {
                if (!ReferenceEquals(_direccionDestino, value))
                {
                    Direccion previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _direccionDestino;
                    _direccionDestino = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupDireccionDestino(previousValue);
                        OnNavigationPropertyChanged("DireccionDestino");
                    }
                }
            }
        }

        [DataMember]
        public ArqueoCaja ArqueoApertura
        {
            get { return _arqueoApertura; }
            set
            {
                if (!ReferenceEquals(_arqueoApertura, value))
                {
                    ArqueoCaja previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _arqueoApertura;
                    _arqueoApertura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupArqueoApertura(previousValue);
                        OnNavigationPropertyChanged("ArqueoApertura");
                    }
                }
            }
        }

        [DataMember]
        public Usuario UsuarioRecepcion
        {
            get { return _usuarioRecepcion; }
            set
            {
                if (!ReferenceEquals(_usuarioRecepcion, value))
                {
                    Usuario previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _usuarioRecepcion;
                    _usuarioRecepcion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupUsuarioRecepcion(previousValue);
                        OnNavigationPropertyChanged("UsuarioRecepcion");
                    }
                }
            }
        }

        [DataMember]
        public Orden OrdenAnulacion
        {
            get { return _ordenAnulacion; }
            set
            {
                if (!ReferenceEquals(_ordenAnulacion, value))
                {
                    Orden previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _ordenAnulacion;
                    _ordenAnulacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrdenAnulacion(previousValue);
                        OnNavigationPropertyChanged("OrdenAnulacion");
                    }
                }
            }
        }

        /// <summary>
        /// This collection and Orden_Web1 relate to OrdenWeb through different members. Items here
        /// point back through RemitoFinal, while Orden_Web1 appears in OrdenWeb.Remito.
        /// </summary>
        [DataMember]
        public TrackableCollection<OrdenWeb> Orden_Web
        {
            get
            {
                if (_orden_Web == null)
                {
                    _orden_Web = new TrackableCollection<OrdenWeb>();
                    _orden_Web.CollectionChanged += FixupOrden_Web;
                }
                return _orden_Web;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_orden_Web != null)
                    {
                        _orden_Web.CollectionChanged -= FixupOrden_Web;
                    }
                    _orden_Web = value;
                    if (_orden_Web != null)
                    {
                        _orden_Web.CollectionChanged += FixupOrden_Web;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Orden_Web");
                }
            }
        }

        /// <summary>
        /// The single OrdenWeb that IDOrdenWeb refers to. Setting it runs FixupOrden_Web1, which
        /// keeps OrdenWeb.Remito and IDOrdenWeb in step.
        /// </summary>
        [DataMember]
        public OrdenWeb Orden_Web1
        {
            get { return _orden_Web1; }
            set
            {
                if (!ReferenceEquals(_orden_Web1, value))
                {
                    OrdenWeb previousValue = null;
                    if (!ChangeTracker.ManualPropertySet)
                        previousValue = _orden_Web1;
                    _orden_Web1 = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        FixupOrden_Web1(previousValue);
                        OnNavigationPropertyChanged("Orden_Web1");
                    }
                }
            }
        }

        [DataMember]
        public TrackableCollection<OrdenWebLinea> Orden_Web_Linea
        {
            get
            {
                if (_orden_Web_Linea == null)
                {
                    _orden_Web_Linea = new TrackableCollection<OrdenWebLinea>();
                    _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                }
                return _orden_Web_Linea;
            }
            set
            {
                if (!ReferenceEquals(_orden_Web_Linea, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged -= FixupOrden_Web_Linea;
                    }
                    _orden_Web_Linea = value;
                    if (_orden_Web_Linea != null)
                    {
                        _orden_Web_Linea.CollectionChanged += FixupOrden_Web_Linea;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                        OnNavigationPropertyChanged("Orden_Web_Linea");
                }
            }
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Detaches this instance from every related entity. The base class clears its own members
        /// first. Then each collection is emptied and each reference set to null, so that the
        /// handlers and fixups unlink the other side. Nulling references also nulls their nullable
        /// keys. IDDepositoOrigen keeps its value, because FixupDepositoOrigen has no branch for
        /// null.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
            // Clearing goes through the public properties rather than the fields, so the
            // collection handlers and Fixup methods run. A collection that was never read is
            // created here just to be cleared.
            base.ClearNavigationProperties();
            Cartons.Clear();
            Cliente = null;
            DepositoDestino = null;
            DepositoOrigen = null;
            Factura = null;
            InsumosConsumidosOrden.Clear();
            PackingListLineas.Clear();
            Pedido = null;
            Proveedor = null;
            Lineas.Clear();
            Transporte = null;
            UsuarioConfirmacion = null;
            UsuarioSalida = null;
            ReservasMercaderia.Clear();
            DireccionDestino = null;
            ArqueoApertura = null;
            UsuarioRecepcion = null;
            OrdenAnulacion = null;
            Orden_Web.Clear();
            Orden_Web1 = null;
            Orden_Web_Linea.Clear();
        }

        /// <summary>
        /// Keeps three things in agreement after Cliente changes: membership in each Cliente's
        /// Remitos, the IDCliente key, and the tracker's original value for the reference. The
        /// skipKeys flag leaves IDCliente unchanged when the new Cliente is null.
        /// </summary>
        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {
            // The deserializer sets references and keys from the incoming data, so the fixup must
            // not remove or insert inverse entries or rewrite keys during that phase.
            if (IsDeserializing)
            {
                return;
            }

            // The old Cliente gives up this instance first. Otherwise the Remito would appear
            // under two clients.
            if (previousValue != null && previousValue.Remitos.Contains(this))
            {
                previousValue.Remitos.Remove(this);
            }

            if (Cliente != null)
            {
                // The Contains guard stops a duplicate entry when the Cliente side has already
                // added this instance, for example when the change started from that collection.
                if (!Cliente.Remitos.Contains(this))
                {
                    Cliente.Remitos.Add(this);
                }

                // The key follows the reference. The IDCliente setter then sees matching keys and
                // does not detach Cliente again.
                IDCliente = Cliente.IDCliente;
            }
            else if (!skipKeys)
            {
                IDCliente = null;
            }

            // The tracker cancels a reference change that is undone. Example: Cliente is A,
            // OriginalValues holds nothing, and it is set to B, so A is recorded. When it is set
            // back to A, the stored original equals the current Cliente, so the entry is removed
            // and no change remains recorded.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Cliente")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Cliente"], Cliente))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // A related entity that is not yet tracking is started, so changes made through
                // the graph are tracked on both ends.
                if (Cliente != null && !Cliente.ChangeTracker.ChangeTrackingEnabled)
                {
                    Cliente.StartTracking();
                }
            }
        }

        private void FixupDepositoDestino(Deposito previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosDepositoDestino.Contains(this))
            {
                previousValue.RemitosDepositoDestino.Remove(this);
            }

            if (DepositoDestino != null)
            {
                if (!DepositoDestino.RemitosDepositoDestino.Contains(this))
                {
                    DepositoDestino.RemitosDepositoDestino.Add(this);
                }

                IDDepositoDestino = DepositoDestino.IDDeposito;
            }
            else if (!skipKeys)
            {
                IDDepositoDestino = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoDestino")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DepositoDestino"], DepositoDestino))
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
        /// Unlike the other reference fixups, this one has no skipKeys parameter and no else
        /// branch: IDDepositoOrigen cannot hold null, so it is only written when a deposit is
        /// present.
        /// </summary>
        private void FixupDepositoOrigen(Deposito previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosDepositoOrigen.Contains(this))
            {
                previousValue.RemitosDepositoOrigen.Remove(this);
            }

            if (DepositoOrigen != null)
            {
                if (!DepositoOrigen.RemitosDepositoOrigen.Contains(this))
                {
                    DepositoOrigen.RemitosDepositoOrigen.Add(this);
                }

                IDDepositoOrigen = DepositoOrigen.IDDeposito;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DepositoOrigen")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DepositoOrigen"], DepositoOrigen))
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
        /// The key is taken from Factura.IDDocumento, the same member the IDFactura setter compares
        /// against. This keeps the two directions consistent.
        /// </summary>
        private void FixupFactura(Factura previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remitos.Contains(this))
            {
                previousValue.Remitos.Remove(this);
            }

            if (Factura != null)
            {
                if (!Factura.Remitos.Contains(this))
                {
                    Factura.Remitos.Add(this);
                }

                IDFactura = Factura.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDFactura = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Factura")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Factura"], Factura))
                {
                    ChangeTracker.OriginalValues.Remove("Factura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Factura", previousValue);
                }
                if (Factura != null && !Factura.ChangeTracker.ChangeTrackingEnabled)
                {
                    Factura.StartTracking();
                }
            }
        }

        private void FixupPedido(Pedido previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remitos.Contains(this))
            {
                previousValue.Remitos.Remove(this);
            }

            if (Pedido != null)
            {
                if (!Pedido.Remitos.Contains(this))
                {
                    Pedido.Remitos.Add(this);
                }

                IDPedido = Pedido.IDDocumento;
            }
            else if (!skipKeys)
            {
                IDPedido = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Pedido")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Pedido"], Pedido))
                {
                    ChangeTracker.OriginalValues.Remove("Pedido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pedido", previousValue);
                }
                if (Pedido != null && !Pedido.ChangeTracker.ChangeTrackingEnabled)
                {
                    Pedido.StartTracking();
                }
            }
        }

        private void FixupProveedor(Proveedor previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remitos.Contains(this))
            {
                previousValue.Remitos.Remove(this);
            }

            if (Proveedor != null)
            {
                if (!Proveedor.Remitos.Contains(this))
                {
                    Proveedor.Remitos.Add(this);
                }

                IDProveedor = Proveedor.IDProveedor;
            }
            else if (!skipKeys)
            {
                IDProveedor = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Proveedor")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Proveedor"], Proveedor))
                {
                    ChangeTracker.OriginalValues.Remove("Proveedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Proveedor", previousValue);
                }
                if (Proveedor != null && !Proveedor.ChangeTracker.ChangeTrackingEnabled)
                {
                    Proveedor.StartTracking();
                }
            }
        }

        private void FixupTransporte(Transporte previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remitos.Contains(this))
            {
                previousValue.Remitos.Remove(this);
            }

            if (Transporte != null)
            {
                if (!Transporte.Remitos.Contains(this))
                {
                    Transporte.Remitos.Add(this);
                }

                IDTransporte = Transporte.IDTransporte;
            }
            else if (!skipKeys)
            {
                IDTransporte = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Transporte")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Transporte"], Transporte))
                {
                    ChangeTracker.OriginalValues.Remove("Transporte");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Transporte", previousValue);
                }
                if (Transporte != null && !Transporte.ChangeTracker.ChangeTrackingEnabled)
                {
                    Transporte.StartTracking();
                }
            }
        }

        private void FixupUsuarioConfirmacion(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosConfirmacion.Contains(this))
            {
                previousValue.RemitosConfirmacion.Remove(this);
            }

            if (UsuarioConfirmacion != null)
            {
                if (!UsuarioConfirmacion.RemitosConfirmacion.Contains(this))
                {
                    UsuarioConfirmacion.RemitosConfirmacion.Add(this);
                }

                IDUsuarioConfirmacion = UsuarioConfirmacion.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioConfirmacion = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioConfirmacion")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UsuarioConfirmacion"], UsuarioConfirmacion))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioConfirmacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioConfirmacion", previousValue);
                }
                if (UsuarioConfirmacion != null && !UsuarioConfirmacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioConfirmacion.StartTracking();
                }
            }
        }

        private void FixupUsuarioSalida(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosSalida.Contains(this))
            {
                previousValue.RemitosSalida.Remove(this);
            }

            if (UsuarioSalida != null)
            {
                if (!UsuarioSalida.RemitosSalida.Contains(this))
                {
                    UsuarioSalida.RemitosSalida.Add(this);
                }

                IDUsuarioSalida = UsuarioSalida.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioSalida = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioSalida")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UsuarioSalida"], UsuarioSalida))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioSalida");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioSalida", previousValue);
                }
                if (UsuarioSalida != null && !UsuarioSalida.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioSalida.StartTracking();
                }
            }
        }

        /// <summary>
        /// The inverse collection on Direccion is named Remitoes. CopyTo can assign a cloned
        /// Direccion to a destination, and this fixup then adds the destination to the clone's
        /// collection and copies the clone's IDDireccion into IDDireccionDestino.
        /// </summary>
        private void FixupDireccionDestino(Direccion previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remitoes.Contains(this))
            {
                previousValue.Remitoes.Remove(this);
            }

            if (DireccionDestino != null)
            {
                if (!DireccionDestino.Remitoes.Contains(this))
                {
                    DireccionDestino.Remitoes.Add(this);
                }

                IDDireccionDestino = DireccionDestino.IDDireccion;
            }
            else if (!skipKeys)
            {
                IDDireccionDestino = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DireccionDestino")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DireccionDestino"], DireccionDestino))
                {
                    ChangeTracker.OriginalValues.Remove("DireccionDestino");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DireccionDestino", previousValue);
                }
                if (DireccionDestino != null && !DireccionDestino.ChangeTracker.ChangeTrackingEnabled)
                {
                    DireccionDestino.StartTracking();
                }
            }
        }

        private void FixupArqueoApertura(ArqueoCaja previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosApertura.Contains(this))
            {
                previousValue.RemitosApertura.Remove(this);
            }

            if (ArqueoApertura != null)
            {
                if (!ArqueoApertura.RemitosApertura.Contains(this))
                {
                    ArqueoApertura.RemitosApertura.Add(this);
                }

                IDArqueoApertura = ArqueoApertura.IDArqueoCaja;
            }
            else if (!skipKeys)
            {
                IDArqueoApertura = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ArqueoApertura")
                    && ReferenceEquals(ChangeTracker.OriginalValues["ArqueoApertura"], ArqueoApertura))
                {
                    ChangeTracker.OriginalValues.Remove("ArqueoApertura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ArqueoApertura", previousValue);
                }
                if (ArqueoApertura != null && !ArqueoApertura.ChangeTracker.ChangeTrackingEnabled)
                {
                    ArqueoApertura.StartTracking();
                }
            }
        }

        private void FixupUsuarioRecepcion(Usuario previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitosRecepcionados.Contains(this))
            {
                previousValue.RemitosRecepcionados.Remove(this);
            }

            if (UsuarioRecepcion != null)
            {
                if (!UsuarioRecepcion.RemitosRecepcionados.Contains(this))
                {
                    UsuarioRecepcion.RemitosRecepcionados.Add(this);
                }

                IDUsuarioRecepcion = UsuarioRecepcion.IDUsuario;
            }
            else if (!skipKeys)
            {
                IDUsuarioRecepcion = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UsuarioRecepcion")
                    && ReferenceEquals(ChangeTracker.OriginalValues["UsuarioRecepcion"], UsuarioRecepcion))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioRecepcion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioRecepcion", previousValue);
                }
                if (UsuarioRecepcion != null && !UsuarioRecepcion.ChangeTracker.ChangeTrackingEnabled)
                {
                    UsuarioRecepcion.StartTracking();
                }
            }
        }

        /// <summary>
        /// The inverse side lives in Orden.RemitoQueAnula. The key is copied from Orden.IDOrden.
        /// </summary>
        private void FixupOrdenAnulacion(Orden previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.RemitoQueAnula.Contains(this))
            {
                previousValue.RemitoQueAnula.Remove(this);
            }

            if (OrdenAnulacion != null)
            {
                if (!OrdenAnulacion.RemitoQueAnula.Contains(this))
                {
                    OrdenAnulacion.RemitoQueAnula.Add(this);
                }

                IDOrdenAnulacion = OrdenAnulacion.IDOrden;
            }
            else if (!skipKeys)
            {
                IDOrdenAnulacion = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("OrdenAnulacion")
                    && ReferenceEquals(ChangeTracker.OriginalValues["OrdenAnulacion"], OrdenAnulacion))
                {
                    ChangeTracker.OriginalValues.Remove("OrdenAnulacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("OrdenAnulacion", previousValue);
                }
                if (OrdenAnulacion != null && !OrdenAnulacion.ChangeTracker.ChangeTrackingEnabled)
                {
                    OrdenAnulacion.StartTracking();
                }
            }
        }

        /// <summary>
        /// OrdenWeb.Remito is the inverse collection for this reference. It is distinct from
        /// OrdenWeb.RemitoFinal, which FixupOrden_Web maintains for the Orden_Web collection.
        /// </summary>
        private void FixupOrden_Web1(OrdenWeb previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Remito.Contains(this))
            {
                previousValue.Remito.Remove(this);
            }

            if (Orden_Web1 != null)
            {
                if (!Orden_Web1.Remito.Contains(this))
                {
                    Orden_Web1.Remito.Add(this);
                }

                IDOrdenWeb = Orden_Web1.IDOrdenWeb;
            }
            else if (!skipKeys)
            {
                IDOrdenWeb = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Orden_Web1")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Orden_Web1"], Orden_Web1))
                {
                    ChangeTracker.OriginalValues.Remove("Orden_Web1");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Orden_Web1", previousValue);
                }
                if (Orden_Web1 != null && !Orden_Web1.ChangeTracker.ChangeTrackingEnabled)
                {
                    Orden_Web1.StartTracking();
                }
            }
        }

        /// <summary>
        /// CollectionChanged handler for Cartons. It makes each added Carton point at this instance
        /// and unlinks removed ones. While tracking is on, it also records both kinds of change
        /// under the "Cartons" key.
        /// </summary>
        private void FixupCartons(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Both NewItems and OldItems are checked, so an event that carries both, such as a
            // replace, is handled in a single pass.
            if (e.NewItems != null)
            {
                foreach (Carton item in e.NewItems)
                {
                    // Setting the item's reference lets the Carton side run its own fixup. The
                    // Contains guards in these methods keep the two sides from adding each other
                    // twice.
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        // Items joining a tracked graph are started first, so the recorded
                        // addition refers to an entity that tracks its own changes.
                        ChangeTracker.RecordAdditionToCollectionProperties("Cartons", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (Carton item in e.OldItems)
                {
                    // A removed Carton is only unlinked if it still points here. An item that has
                    // already been moved to another Remito keeps its new parent.
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Cartons", item);
                    }
                }
            }
        }

        private void FixupInsumosConsumidosOrden(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.NewItems)
                {
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("InsumosConsumidosOrden", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenInsumoConsumido item in e.OldItems)
                {
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("InsumosConsumidosOrden", item);
                    }
                }
            }
        }

        private void FixupPackingListLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (PackingListLinea item in e.NewItems)
                {
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PackingListLineas", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (PackingListLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PackingListLineas", item);
                    }
                }
            }
        }

        /// <summary>
        /// Handles changes to Lineas like the other collections, with one addition: it attaches or
        /// detaches each line's HandleCascadeDelete on this instance's ObjectStateChanging event.
        /// </summary>
        private void FixupLineas(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (RemitoLinea item in e.NewItems)
                {
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Lineas", item);
                    }
                    // This subscription sits outside the tracking check, so lines added while
                    // tracking is off still react to later state changes of this Remito.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (RemitoLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Lineas", item);
                    }
                    // Removed lines are unsubscribed whether or not tracking is on, mirroring the
                    // unconditional subscription above.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        private void FixupReservasMercaderia(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ReservaMercaderia item in e.NewItems)
                {
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReservasMercaderia", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ReservaMercaderia item in e.OldItems)
                {
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReservasMercaderia", item);
                    }
                }
            }
        }

        /// <summary>
        /// Items in Orden_Web point back through RemitoFinal, not Remito. Unlinking likewise checks
        /// RemitoFinal before clearing it.
        /// </summary>
        private void FixupOrden_Web(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenWeb item in e.NewItems)
                {
                    item.RemitoFinal = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenWeb item in e.OldItems)
                {
                    if (ReferenceEquals(item.RemitoFinal, this))
                    {
                        item.RemitoFinal = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web", item);
                    }
                }
            }
        }

        private void FixupOrden_Web_Linea(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (OrdenWebLinea item in e.NewItems)
                {
                    item.Remito = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (OrdenWebLinea item in e.OldItems)
                {
                    if (ReferenceEquals(item.Remito, this))
                    {
                        item.Remito = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web_Linea", item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The hash is based on a persisted ID when there is one. Entities without an ID fall back
        /// to the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            // For example, an ID of 42 hashes to 42. A cast of a value beyond the int range drops
            // the high bits in the default unchecked context, so distinct large IDs can share a
            // hash. An unsaved entity with ID 0 uses base.GetHashCode().
            if (ID > 0)
                return (int)ID;

            return base.GetHashCode();
        }

        /// <summary>
        /// Gets or sets strongly typed property for Remito's EstadoRemito.
        /// </summary>
        public MileLio.Commons.Utils.EstadoRemito EstadoRemito
        {
            // A direct cast both ways, so any stored integer converts, including numbers that
            // match no named member of EstadoRemito.
            get { return (MileLio.Commons.Utils.EstadoRemito)tEstado; }
            set { tEstado = (int)value; }
        }
        /// <summary>
        /// Creates new instance of Remito.
        /// </summary>
        public Remito()
        {
            // The initial state goes through the tracked tEstado setter. A tracker call and a
            // PropertyChanged happen during construction only if PENDIENTE's numeric value differs
            // from the default 0.
            EstadoRemito = Commons.Utils.EstadoRemito.PENDIENTE;
        }
        /// <summary>
        /// Gets count of lines. 
        /// </summary>
        public override Int32 CantLineas
        {
            get
            {
                // Counts the lines currently loaded. The getter creates an empty collection when
                // there is none, so an unloaded or empty set counts 0.
                return Lineas.Count;
            }
        }

        /// <summary>
        /// Gets mayorista client or null if client is retail.
        /// </summary>
        public ClienteMayorista ClienteMayorista
        {
            // Uses the loaded Cliente only. When only IDCliente is set and Cliente is not loaded,
            // this and ClienteRetail both return null.
            get { return Cliente as ClienteMayorista; }
        }
        /// <summary>
        /// Gets retail client or null if client is mayorista.
        /// </summary>
        public ClienteRetail ClienteRetail
        {
            get { return Cliente as ClienteRetail; }
        }

        /// <summary>
        /// Validates the object and its relations.
        /// </summary>
        public override void Validate()
        {
            // Base checks run first. Then Descripcion is normalized, and each following rule
            // throws InvalidPropertyValueException on its first failure, so only one problem is
            // reported per call.
            base.Validate();

            // Validation writes back to the entity. A trimmed result that differs from the stored
            // value goes through the tracked setter and counts as a change.
            Descripcion = Descripcion.TrimOrEmpty();

            // An origin counts as present if either the key is non-zero or the reference is
            // loaded. A new Deposito that has no key yet still passes.
            if (IDDepositoOrigen == 0 && DepositoOrigen == null)
                throw new InvalidPropertyValueException(this, nameof(DepositoOrigen));

            // A destination is required in the form of a deposit or a client, each given by key or
            // by reference. Example: IDDepositoDestino null, DepositoDestino null, Cliente null
            // and IDCliente 0 throws. Any one of them present passes.
            if ((IDDepositoDestino ?? 0) == 0 && DepositoDestino == null && Cliente == null && (IDCliente ?? 0) == 0)
                throw new InvalidPropertyValueException(this, nameof(DepositoDestino), "Deposito o Cliente");

            // Origin and destination may not resolve to the same ID through
            // IDsHelper.ReferenceNulleableID. For example, deposit 5 to deposit 5 is rejected.
            if (IDsHelper.ReferenceNulleableID(this, x => x.DepositoOrigen) == IDsHelper.ReferenceNulleableID(this, x => x.DepositoDestino))
                throw new InvalidPropertyValueException(this, nameof(DepositoDestino), DepositoDestino, " <> " + DepositoOrigen);

            // Validación fecha: si FechaEstimadaArribo es anterior a FechaDocumento
            if (FechaEstimadaArribo.HasValue && FechaEstimadaArribo.Value < FechaDocumento)
                throw new InvalidPropertyValueException(this, nameof(FechaEstimadaArribo), FechaEstimadaArribo, " > " + FechaDocumento);

            // Validación fecha: si FechaRecibido es anterior a FechaDocumento
            if (FechaRecibido.HasValue && FechaRecibido.Value < FechaDocumento)
                throw new InvalidPropertyValueException(this, nameof(FechaRecibido), FechaRecibido, " > " + FechaDocumento);

            // Null skips the check. Only a value below zero throws.
            if (Bultos.HasValue && Bultos.Value < 0)
                throw new InvalidPropertyValueException(this, nameof(Bultos), Bultos, " > 0");
        }

        /// <summary>
        /// Copies this remito to destino.
        /// </summary>
        public Tuple<List<RemitoLinea>, List<RemitoLinea>, Direccion> CopyTo(Remito destino)
        {            
            // Merges this Remito into destino. It copies scalar values and keys, then matches
            // lines one by one, adding, updating or deleting lines on the destination. It returns
            // the destination lines it created, the ones it removed, and any cloned Direccion, so
            // the caller can act on them separately.
            if (destino == null)
                throw new ArgumentNullException("destino");

            // The document identity is copied first. Destination lines are matched against this
            // instance's line IDs further down.
            destino.IDDocumento = IDDocumento;

            destino.Borrado = Borrado;
            destino.CostosAdicionales = CostosAdicionales;
            destino.CreadoEnDestino = CreadoEnDestino;
            destino.Dato1 = Dato1;
            destino.Dato2 = Dato2;
            destino.Dato3 = Dato3;
            destino.Dato4 = Dato4;
            destino.Dato5 = Dato5;
            destino.Dato6 = Dato6;
            destino.DescCostosAdicionales = DescCostosAdicionales;
            destino.Descripcion = Descripcion;
            // The state is copied through the typed property, which reaches the internal tEstado
            // setter. That setter is accessible because both objects live in this assembly.
            destino.EstadoRemito = EstadoRemito;
            destino.FechaCreacion = FechaCreacion;
            destino.FechaModificacion = FechaModificacion;
            destino.FechaConfirmado = FechaConfirmado;
            destino.FechaEntregado = FechaEntregado;
            destino.FechaDocumento = FechaDocumento;
            destino.FechaEnviar = FechaEnviar;
            destino.FechaEstimadaArribo = FechaEstimadaArribo;
            destino.FechaImpresion = FechaImpresion;
            destino.FechaRecibido = FechaRecibido;
            destino.HuboDiferenciasSKU = HuboDiferenciasSKU;
            destino.HuboDiferenciasUF = HuboDiferenciasUF;
            // Keys are read through IDsHelper on this instance, with the reference as selector,
            // instead of from the raw key fields.
            destino.IDCliente = IDsHelper.ReferenceNulleableID(this, x => x.Cliente);
            destino.IDDepositoDestino = IDsHelper.ReferenceNulleableID(this, x => x.DepositoDestino);
            // Origin, Empresa, Sucursal and TipoDocumento use ReferenceID, which yields a
            // non-nullable key. The other relations use ReferenceNulleableID.
            destino.IDDepositoOrigen = IDsHelper.ReferenceID(this, x => x.DepositoOrigen);
            destino.IDDireccionDestino = IDsHelper.ReferenceID(this, x => x.DireccionDestino);
            destino.Bultos = Bultos;

            // Stays null unless a new Direccion has to be cloned. It becomes the third item of the
            // returned tuple.
            Direccion direccionDestinoCloned = null;
            if(DireccionDestino != null)
            {
                // An unsaved Direccion cannot be referenced by key, so the destination gets its
                // own clone. Assigning it runs FixupDireccionDestino on destino. An existing
                // Direccion instead overwrites the key that was set a few lines above.
                if(DireccionDestino.IsNewEntity())
                {
                    direccionDestinoCloned = DireccionDestino.Clone() as Direccion;
                    destino.DireccionDestino = direccionDestinoCloned;                                        
                }
                else
                {
                    destino.IDDireccionDestino = IDsHelper.ReferenceNulleableID(this, x => x.DireccionDestino);
                }
            }
            
            			
            // These keys come from the base Documento relations and are copied the same way as the
            // ones above.
            destino.IDEmpresa = IDsHelper.ReferenceID(this, x => x.Empresa);
            destino.IDFactura = IDsHelper.ReferenceNulleableID(this, x => x.Factura);
            destino.IDImpuestoIVA = IDsHelper.ReferenceNulleableID(this, x => x.ImpuestoIVA);
            destino.IDMoneda = IDsHelper.ReferenceNulleableID(this, x => x.Moneda);
            destino.IDPedido = IDsHelper.ReferenceNulleableID(this, x => x.Pedido);
            destino.IDPOS = IDsHelper.ReferenceNulleableID(this, x => x.POS);
            destino.IDProveedor = IDsHelper.ReferenceNulleableID(this, x => x.Proveedor);
            destino.IDProximaHoja = IDsHelper.ReferenceNulleableID(this, x => x.ProximaHoja);
            destino.IDSucursal = IDsHelper.ReferenceID(this, x => x.Sucursal);
            destino.IDTipoDocumento = IDsHelper.ReferenceID(this, x => x.TipoDocumento);
            destino.IDTransporte = IDsHelper.ReferenceNulleableID(this, x => x.Transporte);
            destino.IDUsuarioConfirmacion = IDsHelper.ReferenceNulleableID(this, x => x.UsuarioConfirmacion);
            destino.IDUsuarioSalida = IDsHelper.ReferenceNulleableID(this, x => x.UsuarioSalida);
            destino.IDUsuarioRecepcion = IDsHelper.ReferenceNulleableID(this, x => x.UsuarioRecepcion);
            // IDOrdenWeb is copied from the raw field rather than through IDsHelper, so a loaded
            // Orden_Web1 whose key differs is not consulted.
            destino.IDOrdenWeb = this.IDOrdenWeb;
            destino.ImporteAgencia = ImporteAgencia;
            destino.ImporteFlete = ImporteFlete;
            destino.MailNotificaciones = MailNotificaciones;
            destino.NumeroInterno = NumeroInterno;
            destino.RequiereSeguro = RequiereSeguro;
            destino.Revisadoauditoria = Revisadoauditoria;
            destino.SerieInterna = SerieInterna;            
            destino.UltimaReimpresion = UltimaReimpresion;

            // Collects the RemitoLinea objects created on the destination. Callers receive them as
            // the first tuple item.
            var added = new List<RemitoLinea>();
            foreach (var linea in Lineas)
            {
                RemitoLinea linea_destino = null;
                                
                // A source line that is not yet saved never matches anything, so it always gets a
                // fresh destination line.
                if (linea.IsNewEntity())
                {
                    linea_destino = new RemitoLinea();
                    destino.Lineas.Add(linea_destino);

                    added.Add(linea_destino);
                }
                else
                {
                    // A saved line is matched first by ID. SingleOrDefault throws if the
                    // destination holds two lines with that ID.
                    linea_destino = destino.Lineas.SingleOrDefault(x => x.ID == linea.ID);

                    // If no line has that ID, the first destination line with the same
                    // IDSKUEmpresa is reused. If none matches either, a new line is added and
                    // reported as added.
                    if (linea_destino == null)
                        linea_destino = destino.Lineas.FirstOrDefault(x => x.IDSKUEmpresa == linea.IDSKUEmpresa);

                    if(linea_destino == null)
                    {
                        linea_destino = new RemitoLinea();
                        destino.Lineas.Add(linea_destino);

                        added.Add(linea_destino);
                    }
                }

                // Whichever destination line was chosen, the source line's own CopyTo fills it.
                linea.CopyTo(linea_destino);
            }

            var removed = destino.Lineas
                .Where(x => x.ID != 0 && !Lineas.Select(y => y.ID).Contains(x.ID)).ToList();

            // The removed lines are collected into a list before RemoveWithDelete runs, so the
            // collection is not changed while the query over it is still being enumerated.
            removed.ForEach(x => destino.Lineas.RemoveWithDelete(x));

            // Tuple order: lines added, lines removed, cloned Direccion or null.
            var tuple = new Tuple<List<RemitoLinea>, List<RemitoLinea>, Direccion>(added, removed, direccionDestinoCloned);

            return tuple;
        }

        public bool? CreadoEnOrigen
        {
            get
            {
                // Negates CreadoEnDestino and keeps null as null. For example, true gives false
                // and null gives null.
                return CreadoEnDestino.HasValue ? !CreadoEnDestino.Value : (bool?)null;
            }
        }

        public bool Recepcionado 
        { 
            get 
            {
                // True for three states: EN_RECEPCION, RECIBIDO and ENTREGADO. Any other state,
                // including PENDIENTE, yields false.
                return EstadoRemito == Commons.Utils.EstadoRemito.EN_RECEPCION
                    || EstadoRemito == Commons.Utils.EstadoRemito.RECIBIDO
                    || EstadoRemito == Commons.Utils.EstadoRemito.ENTREGADO;
            }
        }

        /// <summary>
        /// A plain auto-property with no DataMember and no tracker call. It is therefore neither
        /// serialized with the entity nor recorded as a change.
        /// </summary>
        public long? ID_LISTA_PRECIO { get; set; }

        //Por definición los precios de los remitos siempre llevan impuestos incluidos.
        public decimal TotalIvaInc
        {
            get
            {
                // Adds up PrecioLineaImpuestoInc over the loaded lines through the SumIfAny
                // extension. Lines not loaded into Lineas are not counted.
                return this.Lineas
                           .SumIfAny(x => x.PrecioLineaImpuestoInc);
            }
        }

		public double TotalArticulosEnviar
		{
			get
			{
				// Sums CantidadEnviar over the loaded lines through SumIfAny and returns a double.
				return this.Lineas
						   .SumIfAny(x => x.CantidadEnviar);
			}
		}
    }
}
