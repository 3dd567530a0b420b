/*
 * Holds the persisted state of an invoice as a self-tracking entity: each DataMember property sits
 * behind a private field and reports changes to ChangeTracker and to property-changed listeners.
 * Scalar setters record the old value before overwriting it, and foreign-key setters also drop a
 * loaded navigation whose key no longer matches. Reference setters run a Fixup method that moves
 * the invoice between the inverse collections of the old and new parent, copies the parent's key
 * into the foreign key and starts tracking the parent. Collection properties are created on first
 * read and wired to CollectionChanged handlers that set each child's back-reference and record
 * additions and removals, with cascade-delete hooks for Lineas and PromocionesAplicadas.
 */
namespace MileLio.Entities
{
    using System;
    using System.Runtime.Serialization;
    
    
    [DataContractAttribute(IsReference=true)]
    [KnownTypeAttribute(typeof(AsuntoCliente))]
    [KnownTypeAttribute(typeof(Cliente))]
    [KnownTypeAttribute(typeof(EnvioVenta))]
    [KnownTypeAttribute(typeof(FidelizacionCliente))]
    [KnownTypeAttribute(typeof(FacturaLinea))]
    [KnownTypeAttribute(typeof(ListaPrecio))]
    [KnownTypeAttribute(typeof(Pedido))]
    [KnownTypeAttribute(typeof(Usuario))]
    [KnownTypeAttribute(typeof(Vale))]
    [KnownTypeAttribute(typeof(FacturaMedioPago))]
    [KnownTypeAttribute(typeof(Remito))]
    [KnownTypeAttribute(typeof(Factura))]
    [KnownTypeAttribute(typeof(ArqueoCaja))]
    [KnownTypeAttribute(typeof(PromocionAplicada))]
    [KnownTypeAttribute(typeof(FacturaTerminoPago))]
    [KnownTypeAttribute(typeof(TipoEmpleado))]
    [KnownTypeAttribute(typeof(RecalculoComision))]
    [KnownTypeAttribute(typeof(ReciboMedioPago))]
    [KnownTypeAttribute(typeof(FacturaVencimiento))]
    [KnownTypeAttribute(typeof(MovimientoFidelizacion))]
    [KnownTypeAttribute(typeof(Sucursal))]
    [KnownTypeAttribute(typeof(CanalVenta))]
    [KnownTypeAttribute(typeof(OrdenWeb))]
    public partial class Factura : Documento, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, MileLio.Commons.Interfaces.ISTAuditableEntity, MileLio.Commons.Interfaces.IFactura, MileLio.Commons.Interfaces.ISTEntity, Brilania.PromocionesCommons.Interfaces.IInvoice, Brilania.PromocionesCommons.Interfaces.IRuleBusinessObject
    {
        /// <summary>
        /// Backing fields for the DataMember properties below; the setters compare the new value
        /// against these, record the old value with ChangeTracker and only then overwrite them.
        /// </summary>
        private decimal _monto;
        private decimal _totalImpuestos;
        private decimal _totalDescuentos;
        private decimal _redondeo;
        private double _descuento;
        private bool _extornada;
        private bool _ingresoManual;
        private string _numRegImpositivo;
        private string _empresaCliente;
        private string _mensaje;
        private string _observaciones;
        private bool _suspendida;
        private string _cometariosPendiente;
        private Nullable<long> _teimpoOperativo;
        /// <summary>
        /// Integer behind the TipoFactura enum property.
        /// </summary>
        private int _tTipo;
        private System.DateTime _fechaVencimiento;
        private long _iDCajero;
        private long _iDVendedor;
        private Nullable<long> _iDEnvioVenta;
        private Nullable<long> _iDCliente;
        private Nullable<long> _iDPedido;
        private Nullable<long> _iDListaPrecio;
        private Nullable<long> _iDFidelizacionCliente;
        private decimal _totalFinalIVAIncl;
        private decimal _totalDescuentosSinIVA;
        private decimal _recargo;
        private Nullable<long> _iDFacturaAnulacion;
        private decimal _valorCotizacion;
        private long _iDArqueoApertura;
        private Nullable<long> _iDValeAutoGenerado;
        private Nullable<long> _iDValeVendido;
        private decimal _totalNeto;
        private string _direccion;
        private string _serieFacturaAnulacion;
        private Nullable<long> _numeroFacturaAnulacion;
        private decimal _descuentoTotalUsuarioSinIVA;
        private decimal _descuentoTotalPromoFinancierasIVAInc;
        private decimal _descuentoTotalPromoReglasSinIVA;
        private decimal _descuentoTotalPromoReglasIVAInc;
        private double _descuentoPromoReglas;
        private double _descuentoTotalPorcentaje;
        private double _factorPuntosGeneradosPromociones;
        private double _comisionVendedor;
        private string _comisionVendedorColor;
        private Nullable<long> _iDUsuarioDtoAuditado;
        private long _iDSucursalFactura;
        private string _codigoDescuento;
        private Nullable<long> _iDTipoEmpleadoVendedor;
        private Nullable<long> _iDRecalculoComision;
        private Nullable<decimal> _importePendiente;
        /// <summary>
        /// Integer behind the nullable MotivoNoRegistroCliente enum property.
        /// </summary>
        private Nullable<int> _tMotivoNoRegistroCliente;
        private Nullable<byte> _expoModoVenta;
        private Nullable<byte> _expoViaTransporte;
        private string _expoClausulaVenta;
        private Nullable<decimal> _cotizacionUSD;
        private Nullable<decimal> _descuentoTotalPuntosIVAInc;
        private Nullable<long> _iDSucursalVenta;
        private Nullable<int> _iDCanalVenta;
        private string _intervencionInterfaz;
        private Nullable<System.DateTime> _periodoFacturacion;
        /// <summary>
        /// Collection fields start null; each collection getter creates its TrackableCollection on
        /// first read and attaches the matching Fixup handler.
        /// </summary>
        private TrackableCollection<AsuntoCliente> _asuntosCliente;
        private Cliente _cliente;
        private EnvioVenta _envioVenta;
        private FidelizacionCliente _fidelizacionCliente;
        private TrackableCollection<FacturaLinea> _lineas;
        private ListaPrecio _listaPrecio;
        private Pedido _pedido;
        private Usuario _cajero;
        private Usuario _vendedor;
        private Vale _valeAutoGenerado;
        private Vale _valeVendido;
        private TrackableCollection<FacturaMedioPago> _mediosPago;
        private TrackableCollection<Remito> _remitos;
        private TrackableCollection<Factura> _facturasContraDocumento;
        private Factura _facturaAnulacion;
        private ArqueoCaja _arqueoApertura;
        private TrackableCollection<PromocionAplicada> _promocionesAplicadas;
        private Usuario _usuarioDtoAuditado;
        private TrackableCollection<FacturaTerminoPago> _terminosPago;
        private TrackableCollection<FacturaMedioPago> _mediosPagoDevuelveIVA;
        private TipoEmpleado _tipoEmpleadoVendedor;
        private RecalculoComision _recalculoComision;
        private TrackableCollection<ReciboMedioPago> _recibosMedioPagoDevIVA;
        private TrackableCollection<FacturaVencimiento> _vencimientos;
        private TrackableCollection<MovimientoFidelizacion> _mOVIMIENTO_FIDELIZACION1;
        private Sucursal _sucursalVenta;
        private CanalVenta _canalVenta;
        private TrackableCollection<OrdenWeb> _orden_Web;
        /// <summary>
        /// Number of decimals Math.Round keeps in GetTotalIVA and GetTotalMontoGravado.
        /// </summary>
        private const int CIFRAS_REDONDEO = 2;
        /// <summary>
        /// Every scalar property follows the same setter pattern: assigning an equal value does
        /// nothing; otherwise the old value goes to ChangeTracker.RecordOriginalValue under the
        /// property name, the field is overwritten and OnPropertyChanged raises that same name.
        /// Monto itself is read by MontoMenosTotalNeto.
        /// </summary>
        [DataMemberAttribute()]
        public decimal Monto
        {
            get
            {
                return this._monto;
            }
            set
            {
                // The equality guard means re-assigning the current value records nothing and
                // raises no event, so bound views are not refreshed by it.
                if ((this._monto != value))
                {
                    // The old value is recorded before the field changes; done in the other order,
                    // the new value would be recorded as the original.
                    this.ChangeTracker.RecordOriginalValue("Monto", this._monto);
                    this._monto = value;
                    this.OnPropertyChanged("Monto");
                }
            }
        }
        /// <summary>
        /// Stored tax total: TotalFinalSinIVA subtracts it, and GetTotalIVA returns it outright
        /// when every entry of LineasReales shares the requested rate.
        /// </summary>
        [DataMemberAttribute()]
        public decimal TotalImpuestos
        {
            get
            {
                return this._totalImpuestos;
            }
            set
            {
                if ((this._totalImpuestos != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalImpuestos", this._totalImpuestos);
                    this._totalImpuestos = value;
                    this.OnPropertyChanged("TotalImpuestos");
                }
            }
        }
        /// <summary>
        /// Stored discount total, copied as is by Clone.
        /// </summary>
        [DataMemberAttribute()]
        public decimal TotalDescuentos
        {
            get
            {
                return this._totalDescuentos;
            }
            set
            {
                if ((this._totalDescuentos != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalDescuentos", this._totalDescuentos);
                    this._totalDescuentos = value;
                    this.OnPropertyChanged("TotalDescuentos");
                }
            }
        }
        /// <summary>
        /// Rounding adjustment: TotalSinRedondear subtracts it, and GetTotalIVA and
        /// GetTotalMontoGravado split it into tax and net at the company rate.
        /// </summary>
        [DataMemberAttribute()]
        public decimal Redondeo
        {
            get
            {
                return this._redondeo;
            }
            set
            {
                if ((this._redondeo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Redondeo", this._redondeo);
                    this._redondeo = value;
                    this.OnPropertyChanged("Redondeo");
                }
            }
        }
        /// <summary>
        /// User discount percentage as a double; Validate keeps it within 0 to 100, and
        /// DescuentoUsuarioYPromoReglas combines it with DescuentoPromoReglas.
        /// </summary>
        [DataMemberAttribute()]
        public double Descuento
        {
            get
            {
                return this._descuento;
            }
            set
            {
                if ((this._descuento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Descuento", this._descuento);
                    this._descuento = value;
                    this.OnPropertyChanged("Descuento");
                }
            }
        }
        /// <summary>
        /// Flag copied as is by Clone.
        /// </summary>
        [DataMemberAttribute()]
        public bool Extornada
        {
            get
            {
                return this._extornada;
            }
            set
            {
                if ((this._extornada != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Extornada", this._extornada);
                    this._extornada = value;
                    this.OnPropertyChanged("Extornada");
                }
            }
        }
        [DataMemberAttribute()]
        public bool IngresoManual
        {
            get
            {
                return this._ingresoManual;
            }
            set
            {
                if ((this._ingresoManual != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IngresoManual", this._ingresoManual);
                    this._ingresoManual = value;
                    this.OnPropertyChanged("IngresoManual");
                }
            }
        }
        /// <summary>
        /// Customer tax registration number. Validate trims it, turns a blank value into null and,
        /// once it has a value, requires EmpresaCliente and, when there are lines, payments or
        /// terms, Direccion.
        /// </summary>
        [DataMemberAttribute()]
        public string NumRegImpositivo
        {
            get
            {
                return this._numRegImpositivo;
            }
            set
            {
                if ((this._numRegImpositivo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NumRegImpositivo", this._numRegImpositivo);
                    this._numRegImpositivo = value;
                    this.OnPropertyChanged("NumRegImpositivo");
                }
            }
        }
        /// <summary>
        /// Customer company name; Validate turns a blank value into null, which counts as missing
        /// when NumRegImpositivo is set.
        /// </summary>
        [DataMemberAttribute()]
        public string EmpresaCliente
        {
            get
            {
                return this._empresaCliente;
            }
            set
            {
                if ((this._empresaCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("EmpresaCliente", this._empresaCliente);
                    this._empresaCliente = value;
                    this.OnPropertyChanged("EmpresaCliente");
                }
            }
        }
        /// <summary>
        /// Mensaje, Observaciones and CometariosPendiente are trimmed and normalized by Validate
        /// through these setters, so that rewrite is recorded like any other change.
        /// </summary>
        [DataMemberAttribute()]
        public string Mensaje
        {
            get
            {
                return this._mensaje;
            }
            set
            {
                if ((this._mensaje != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Mensaje", this._mensaje);
                    this._mensaje = value;
                    this.OnPropertyChanged("Mensaje");
                }
            }
        }
        /// <summary>
        /// AddObservaciones appends new text here on its own line rather than replacing what is
        /// already stored.
        /// </summary>
        [DataMemberAttribute()]
        public string Observaciones
        {
            get
            {
                return this._observaciones;
            }
            set
            {
                if ((this._observaciones != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Observaciones", this._observaciones);
                    this._observaciones = value;
                    this.OnPropertyChanged("Observaciones");
                }
            }
        }
        /// <summary>
        /// When true, Validate skips the address and payment-balance checks.
        /// </summary>
        [DataMemberAttribute()]
        public bool Suspendida
        {
            get
            {
                return this._suspendida;
            }
            set
            {
                if ((this._suspendida != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Suspendida", this._suspendida);
                    this._suspendida = value;
                    this.OnPropertyChanged("Suspendida");
                }
            }
        }
        [DataMemberAttribute()]
        public string CometariosPendiente
        {
            get
            {
                return this._cometariosPendiente;
            }
            set
            {
                if ((this._cometariosPendiente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CometariosPendiente", this._cometariosPendiente);
                    this._cometariosPendiente = value;
                    this.OnPropertyChanged("CometariosPendiente");
                }
            }
        }
        /// <summary>
        /// Nullable long copied as is by Clone; Validate does not check it.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> TeimpoOperativo
        {
            get
            {
                return this._teimpoOperativo;
            }
            set
            {
                if ((this._teimpoOperativo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TeimpoOperativo", this._teimpoOperativo);
                    this._teimpoOperativo = value;
                    this.OnPropertyChanged("TeimpoOperativo");
                }
            }
        }
        /// <summary>
        /// Stored integer of TipoFactura. The setter is internal, so code outside the assembly
        /// writes through TipoFactura; the change is recorded under the name tTipo, not
        /// TipoFactura.
        /// </summary>
        [DataMemberAttribute()]
        public int tTipo
        {
            get
            {
                return this._tTipo;
            }
            internal set
            {
                if ((this._tTipo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("tTipo", this._tTipo);
                    this._tTipo = value;
                    this.OnPropertyChanged("tTipo");
                }
            }
        }
        /// <summary>
        /// Non-nullable date, so an invoice never given one keeps DateTime's default value; Clone
        /// copies it.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime FechaVencimiento
        {
            get
            {
                return this._fechaVencimiento;
            }
            set
            {
                if ((this._fechaVencimiento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FechaVencimiento", this._fechaVencimiento);
                    this._fechaVencimiento = value;
                    this.OnPropertyChanged("FechaVencimiento");
                }
            }
        }
        /// <summary>
        /// Foreign-key setters add one step to the scalar pattern: outside deserialization, a
        /// loaded Cajero whose IDUsuario differs from the new key is dropped by setting Cajero to
        /// null, so key and navigation do not disagree. IDCajero is a non-nullable long, and
        /// Validate treats 0 as unset unless Cajero is loaded.
        /// </summary>
        [DataMemberAttribute()]
        public long IDCajero
        {
            get
            {
                return this._iDCajero;
            }
            set
            {
                if ((this._iDCajero != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDCajero", this._iDCajero);
                    // While IsDeserializing is true, keys and navigations are restored as found,
                    // and a key arriving next to its navigation does not clear it.
                    if ((this.IsDeserializing == false))
                    {
                        // Trace: Cajero loaded with IDUsuario 4, IDCajero set to 9. The old value
                        // 4 is recorded, Cajero becomes null, FixupCajero removes the invoice from
                        // that user's FacturasCajero and, having no branch for null, leaves
                        // IDCajero alone; then the field becomes 9.
                        if (((this.Cajero != null) 
                                    && (this.Cajero.IDUsuario != value)))
                        {
                            this.Cajero = null;
                        }
                    }
                    this._iDCajero = value;
                    this.OnPropertyChanged("IDCajero");
                }
            }
        }
        /// <summary>
        /// Same rule as IDCajero for the seller: a loaded Vendedor with another IDUsuario is
        /// dropped, and 0 fails Validate unless Vendedor is loaded.
        /// </summary>
        [DataMemberAttribute()]
        public long IDVendedor
        {
            get
            {
                return this._iDVendedor;
            }
            set
            {
                if ((this._iDVendedor != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDVendedor", this._iDVendedor);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.Vendedor != null) 
                                    && (this.Vendedor.IDUsuario != value)))
                        {
                            this.Vendedor = null;
                        }
                    }
                    this._iDVendedor = value;
                    this.OnPropertyChanged("IDVendedor");
                }
            }
        }
        /// <summary>
        /// Compared with EnvioVenta.IDEnvio; the key is nullable, and assigning null also drops a
        /// loaded shipment because no IDEnvio equals null.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDEnvioVenta
        {
            get
            {
                return this._iDEnvioVenta;
            }
            set
            {
                if ((this._iDEnvioVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDEnvioVenta", this._iDEnvioVenta);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.EnvioVenta != null) 
                                    && (this.EnvioVenta.IDEnvio != value)))
                        {
                            this.EnvioVenta = null;
                        }
                    }
                    this._iDEnvioVenta = value;
                    this.OnPropertyChanged("IDEnvioVenta");
                }
            }
        }
        /// <summary>
        /// Nullable key with a round trip: Cliente with IDCliente 3 loaded, IDCliente set to 5. The
        /// setter records 3 and sets Cliente to null; FixupCliente then sees no client and, with
        /// skipKeys false, sets IDCliente to null, which re-enters this setter, records 3 again and
        /// stores null. Back in the outer call the field is written with 5, so the key ends at 5
        /// with no client loaded.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDCliente
        {
            get
            {
                return this._iDCliente;
            }
            set
            {
                if ((this._iDCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDCliente", this._iDCliente);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.Cliente != null) 
                                    && (this.Cliente.IDCliente != value)))
                        {
                            this.Cliente = null;
                        }
                    }
                    this._iDCliente = value;
                    this.OnPropertyChanged("IDCliente");
                }
            }
        }
        /// <summary>
        /// Compared with Pedido.IDDocumento, the document key of the order.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDPedido
        {
            get
            {
                return this._iDPedido;
            }
            set
            {
                if ((this._iDPedido != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDPedido", this._iDPedido);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.Pedido != null) 
                                    && (this.Pedido.IDDocumento != value)))
                        {
                            this.Pedido = null;
                        }
                    }
                    this._iDPedido = value;
                    this.OnPropertyChanged("IDPedido");
                }
            }
        }
        /// <summary>
        /// Compared with ListaPrecio.IDListaPrecio; assigning null drops a loaded price list.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDListaPrecio
        {
            get
            {
                return this._iDListaPrecio;
            }
            set
            {
                if ((this._iDListaPrecio != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDListaPrecio", this._iDListaPrecio);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.ListaPrecio != null) 
                                    && (this.ListaPrecio.IDListaPrecio != value)))
                        {
                            this.ListaPrecio = null;
                        }
                    }
                    this._iDListaPrecio = value;
                    this.OnPropertyChanged("IDListaPrecio");
                }
            }
        }
        /// <summary>
        /// Compared with FidelizacionCliente.IDFidelizacionCliente; the loyalty accessors read the
        /// navigation, so after a mismatched key drops it they find nothing.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDFidelizacionCliente
        {
            get
            {
                return this._iDFidelizacionCliente;
            }
            set
            {
                if ((this._iDFidelizacionCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDFidelizacionCliente", this._iDFidelizacionCliente);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.FidelizacionCliente != null) 
                                    && (this.FidelizacionCliente.IDFidelizacionCliente != value)))
                        {
                            this.FidelizacionCliente = null;
                        }
                    }
                    this._iDFidelizacionCliente = value;
                    this.OnPropertyChanged("IDFidelizacionCliente");
                }
            }
        }
        /// <summary>
        /// Final total with tax. TotalFinalSinIVA, TotalSinRedondear, DtoTarjetas, Total,
        /// TotalFinalIVAIncConSigno and the payment-balance check all read this stored value; none
        /// of them recompute it from the lines.
        /// </summary>
        [DataMemberAttribute()]
        public decimal TotalFinalIVAIncl
        {
            get
            {
                return this._totalFinalIVAIncl;
            }
            set
            {
                if ((this._totalFinalIVAIncl != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalFinalIVAIncl", this._totalFinalIVAIncl);
                    this._totalFinalIVAIncl = value;
                    this.OnPropertyChanged("TotalFinalIVAIncl");
                }
            }
        }
        [DataMemberAttribute()]
        public decimal TotalDescuentosSinIVA
        {
            get
            {
                return this._totalDescuentosSinIVA;
            }
            set
            {
                if ((this._totalDescuentosSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalDescuentosSinIVA", this._totalDescuentosSinIVA);
                    this._totalDescuentosSinIVA = value;
                    this.OnPropertyChanged("TotalDescuentosSinIVA");
                }
            }
        }
        /// <summary>
        /// Surcharge with tax included: DtoTarjetas subtracts it from its base, and GetTotalIVA and
        /// GetTotalMontoGravado split it into tax and net at the company rate.
        /// </summary>
        [DataMemberAttribute()]
        public decimal Recargo
        {
            get
            {
                return this._recargo;
            }
            set
            {
                if ((this._recargo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Recargo", this._recargo);
                    this._recargo = value;
                    this.OnPropertyChanged("Recargo");
                }
            }
        }
        /// <summary>
        /// Key of the invoice this one annuls, compared with FacturaAnulacion.IDDocumento;
        /// IFactura.NroFacturaAnulacion reads the navigation rather than this key.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDFacturaAnulacion
        {
            get
            {
                return this._iDFacturaAnulacion;
            }
            set
            {
                if ((this._iDFacturaAnulacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDFacturaAnulacion", this._iDFacturaAnulacion);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.FacturaAnulacion != null) 
                                    && (this.FacturaAnulacion.IDDocumento != value)))
                        {
                            this.FacturaAnulacion = null;
                        }
                    }
                    this._iDFacturaAnulacion = value;
                    this.OnPropertyChanged("IDFacturaAnulacion");
                }
            }
        }
        /// <summary>
        /// Exchange rate of the invoice: Validate requires it above 0, and SumPagosIgualTotalFinal
        /// multiplies TotalFinalIVAIncl by it.
        /// </summary>
        [DataMemberAttribute()]
        public decimal ValorCotizacion
        {
            get
            {
                return this._valorCotizacion;
            }
            set
            {
                if ((this._valorCotizacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValorCotizacion", this._valorCotizacion);
                    this._valorCotizacion = value;
                    this.OnPropertyChanged("ValorCotizacion");
                }
            }
        }
        /// <summary>
        /// Non-nullable key of the opening cash count; FixupArqueoApertura writes it only when a
        /// new ArqueoApertura is assigned and never resets it.
        /// </summary>
        [DataMemberAttribute()]
        public long IDArqueoApertura
        {
            get
            {
                return this._iDArqueoApertura;
            }
            set
            {
                if ((this._iDArqueoApertura != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDArqueoApertura", this._iDArqueoApertura);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.ArqueoApertura != null) 
                                    && (this.ArqueoApertura.IDArqueoCaja != value)))
                        {
                            this.ArqueoApertura = null;
                        }
                    }
                    this._iDArqueoApertura = value;
                    this.OnPropertyChanged("IDArqueoApertura");
                }
            }
        }
        /// <summary>
        /// Compared with ValeAutoGenerado.IDDocumento; ValeAutogeneradoID reads the navigation
        /// instead of this key.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDValeAutoGenerado
        {
            get
            {
                return this._iDValeAutoGenerado;
            }
            set
            {
                if ((this._iDValeAutoGenerado != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDValeAutoGenerado", this._iDValeAutoGenerado);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.ValeAutoGenerado != null) 
                                    && (this.ValeAutoGenerado.IDDocumento != value)))
                        {
                            this.ValeAutoGenerado = null;
                        }
                    }
                    this._iDValeAutoGenerado = value;
                    this.OnPropertyChanged("IDValeAutoGenerado");
                }
            }
        }
        /// <summary>
        /// Compared with ValeVendido.IDDocumento.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDValeVendido
        {
            get
            {
                return this._iDValeVendido;
            }
            set
            {
                if ((this._iDValeVendido != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDValeVendido", this._iDValeVendido);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.ValeVendido != null) 
                                    && (this.ValeVendido.IDDocumento != value)))
                        {
                            this.ValeVendido = null;
                        }
                    }
                    this._iDValeVendido = value;
                    this.OnPropertyChanged("IDValeVendido");
                }
            }
        }
        /// <summary>
        /// Stored net total; MontoMenosTotalNeto subtracts it from Monto.
        /// </summary>
        [DataMemberAttribute()]
        public decimal TotalNeto
        {
            get
            {
                return this._totalNeto;
            }
            set
            {
                if ((this._totalNeto != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalNeto", this._totalNeto);
                    this._totalNeto = value;
                    this.OnPropertyChanged("TotalNeto");
                }
            }
        }
        /// <summary>
        /// Customer address text: ClienteDireccion returns it, and Validate requires it together
        /// with a tax registration number once the invoice has lines, payments or terms.
        /// </summary>
        [DataMemberAttribute()]
        public string Direccion
        {
            get
            {
                return this._direccion;
            }
            set
            {
                if ((this._direccion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Direccion", this._direccion);
                    this._direccion = value;
                    this.OnPropertyChanged("Direccion");
                }
            }
        }
        /// <summary>
        /// Series of the annulled invoice; SerieYNumeroFacturaAnulacion uses it only when
        /// NumeroFacturaAnulacion has a value.
        /// </summary>
        [DataMemberAttribute()]
        public string SerieFacturaAnulacion
        {
            get
            {
                return this._serieFacturaAnulacion;
            }
            set
            {
                if ((this._serieFacturaAnulacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SerieFacturaAnulacion", this._serieFacturaAnulacion);
                    this._serieFacturaAnulacion = value;
                    this.OnPropertyChanged("SerieFacturaAnulacion");
                }
            }
        }
        /// <summary>
        /// Nullable number whose presence alone decides whether SerieYNumeroFacturaAnulacion
        /// returns anything but an empty string.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> NumeroFacturaAnulacion
        {
            get
            {
                return this._numeroFacturaAnulacion;
            }
            set
            {
                if ((this._numeroFacturaAnulacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NumeroFacturaAnulacion", this._numeroFacturaAnulacion);
                    this._numeroFacturaAnulacion = value;
                    this.OnPropertyChanged("NumeroFacturaAnulacion");
                }
            }
        }
        /// <summary>
        /// Stored discount amounts at invoice level, copied by Clone; the percentages that Validate
        /// range-checks are the double properties further down.
        /// </summary>
        [DataMemberAttribute()]
        public decimal DescuentoTotalUsuarioSinIVA
        {
            get
            {
                return this._descuentoTotalUsuarioSinIVA;
            }
            set
            {
                if ((this._descuentoTotalUsuarioSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalUsuarioSinIVA", this._descuentoTotalUsuarioSinIVA);
                    this._descuentoTotalUsuarioSinIVA = value;
                    this.OnPropertyChanged("DescuentoTotalUsuarioSinIVA");
                }
            }
        }
        /// <summary>
        /// Card-promotion discount with tax: Validate rejects a negative value, and DtoTarjetas
        /// turns it into a percentage of the total before that discount.
        /// </summary>
        [DataMemberAttribute()]
        public decimal DescuentoTotalPromoFinancierasIVAInc
        {
            get
            {
                return this._descuentoTotalPromoFinancierasIVAInc;
            }
            set
            {
                if ((this._descuentoTotalPromoFinancierasIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPromoFinancierasIVAInc", this._descuentoTotalPromoFinancierasIVAInc);
                    this._descuentoTotalPromoFinancierasIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPromoFinancierasIVAInc");
                }
            }
        }
        [DataMemberAttribute()]
        public decimal DescuentoTotalPromoReglasSinIVA
        {
            get
            {
                return this._descuentoTotalPromoReglasSinIVA;
            }
            set
            {
                if ((this._descuentoTotalPromoReglasSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPromoReglasSinIVA", this._descuentoTotalPromoReglasSinIVA);
                    this._descuentoTotalPromoReglasSinIVA = value;
                    this.OnPropertyChanged("DescuentoTotalPromoReglasSinIVA");
                }
            }
        }
        [DataMemberAttribute()]
        public decimal DescuentoTotalPromoReglasIVAInc
        {
            get
            {
                return this._descuentoTotalPromoReglasIVAInc;
            }
            set
            {
                if ((this._descuentoTotalPromoReglasIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPromoReglasIVAInc", this._descuentoTotalPromoReglasIVAInc);
                    this._descuentoTotalPromoReglasIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPromoReglasIVAInc");
                }
            }
        }
        /// <summary>
        /// Rule-promotion percentage: Validate keeps it within 0 to 100, and
        /// DescuentoUsuarioYPromoReglas stacks it with Descuento.
        /// </summary>
        [DataMemberAttribute()]
        public double DescuentoPromoReglas
        {
            get
            {
                return this._descuentoPromoReglas;
            }
            set
            {
                if ((this._descuentoPromoReglas != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoPromoReglas", this._descuentoPromoReglas);
                    this._descuentoPromoReglas = value;
                    this.OnPropertyChanged("DescuentoPromoReglas");
                }
            }
        }
        /// <summary>
        /// Invoice-wide discount percentage, kept within 0 to 100 by Validate; GetTotalIVA and
        /// GetTotalMontoGravado multiply line sums by one minus this value over 100, so 10 keeps
        /// 90% of them.
        /// </summary>
        [DataMemberAttribute()]
        public double DescuentoTotalPorcentaje
        {
            get
            {
                return this._descuentoTotalPorcentaje;
            }
            set
            {
                if ((this._descuentoTotalPorcentaje != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPorcentaje", this._descuentoTotalPorcentaje);
                    this._descuentoTotalPorcentaje = value;
                    this.OnPropertyChanged("DescuentoTotalPorcentaje");
                }
            }
        }
        /// <summary>
        /// The constructor sets it to 1, so a new invoice does not start at the field's default 0.
        /// </summary>
        [DataMemberAttribute()]
        public double FactorPuntosGeneradosPromociones
        {
            get
            {
                return this._factorPuntosGeneradosPromociones;
            }
            set
            {
                if ((this._factorPuntosGeneradosPromociones != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FactorPuntosGeneradosPromociones", this._factorPuntosGeneradosPromociones);
                    this._factorPuntosGeneradosPromociones = value;
                    this.OnPropertyChanged("FactorPuntosGeneradosPromociones");
                }
            }
        }
        /// <summary>
        /// Seller commission as a double; Clone copies it together with its display color.
        /// </summary>
        [DataMemberAttribute()]
        public double ComisionVendedor
        {
            get
            {
                return this._comisionVendedor;
            }
            set
            {
                if ((this._comisionVendedor != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ComisionVendedor", this._comisionVendedor);
                    this._comisionVendedor = value;
                    this.OnPropertyChanged("ComisionVendedor");
                }
            }
        }
        /// <summary>
        /// Semicolon-separated color text that ComisionVendedorColorReal turns into a brush, three
        /// parts for RGB and four for ARGB.
        /// </summary>
        [DataMemberAttribute()]
        public string ComisionVendedorColor
        {
            get
            {
                return this._comisionVendedorColor;
            }
            set
            {
                if ((this._comisionVendedorColor != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ComisionVendedorColor", this._comisionVendedorColor);
                    this._comisionVendedorColor = value;
                    this.OnPropertyChanged("ComisionVendedorColor");
                }
            }
        }
        /// <summary>
        /// Compared with UsuarioDtoAuditado.IDUsuario; FixupUsuarioDtoAuditado writes it when a
        /// user object is assigned.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDUsuarioDtoAuditado
        {
            get
            {
                return this._iDUsuarioDtoAuditado;
            }
            set
            {
                if ((this._iDUsuarioDtoAuditado != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDUsuarioDtoAuditado", this._iDUsuarioDtoAuditado);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.UsuarioDtoAuditado != null) 
                                    && (this.UsuarioDtoAuditado.IDUsuario != value)))
                        {
                            this.UsuarioDtoAuditado = null;
                        }
                    }
                    this._iDUsuarioDtoAuditado = value;
                    this.OnPropertyChanged("IDUsuarioDtoAuditado");
                }
            }
        }
        /// <summary>
        /// Plain key with no navigation of its own, so its setter clears nothing; Validate fills it
        /// from the Sucursal reference when 0 and throws when it differs.
        /// </summary>
        [DataMemberAttribute()]
        public long IDSucursalFactura
        {
            get
            {
                return this._iDSucursalFactura;
            }
            set
            {
                if ((this._iDSucursalFactura != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDSucursalFactura", this._iDSucursalFactura);
                    this._iDSucursalFactura = value;
                    this.OnPropertyChanged("IDSucursalFactura");
                }
            }
        }
        /// <summary>
        /// Backed by _activeForReplication, which is declared next to the constructor and starts
        /// true, whereas the other backing fields start at their type defaults.
        /// </summary>
        [DataMemberAttribute()]
        public bool ActiveForReplication
        {
            get
            {
                return this._activeForReplication;
            }
            set
            {
                if ((this._activeForReplication != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ActiveForReplication", this._activeForReplication);
                    this._activeForReplication = value;
                    this.OnPropertyChanged("ActiveForReplication");
                }
            }
        }
        /// <summary>
        /// Discount code text copied by Clone; nothing here validates it.
        /// </summary>
        [DataMemberAttribute()]
        public string CodigoDescuento
        {
            get
            {
                return this._codigoDescuento;
            }
            set
            {
                if ((this._codigoDescuento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CodigoDescuento", this._codigoDescuento);
                    this._codigoDescuento = value;
                    this.OnPropertyChanged("CodigoDescuento");
                }
            }
        }
        /// <summary>
        /// Compared with TipoEmpleadoVendedor.IDTipoEmpleado.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDTipoEmpleadoVendedor
        {
            get
            {
                return this._iDTipoEmpleadoVendedor;
            }
            set
            {
                if ((this._iDTipoEmpleadoVendedor != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDTipoEmpleadoVendedor", this._iDTipoEmpleadoVendedor);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.TipoEmpleadoVendedor != null) 
                                    && (this.TipoEmpleadoVendedor.IDTipoEmpleado != value)))
                        {
                            this.TipoEmpleadoVendedor = null;
                        }
                    }
                    this._iDTipoEmpleadoVendedor = value;
                    this.OnPropertyChanged("IDTipoEmpleadoVendedor");
                }
            }
        }
        /// <summary>
        /// Compared with RecalculoComision.IDRecalculoComision; Clone carries neither this key nor
        /// its navigation to the copy.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDRecalculoComision
        {
            get
            {
                return this._iDRecalculoComision;
            }
            set
            {
                if ((this._iDRecalculoComision != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDRecalculoComision", this._iDRecalculoComision);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.RecalculoComision != null) 
                                    && (this.RecalculoComision.IDRecalculoComision != value)))
                        {
                            this.RecalculoComision = null;
                        }
                    }
                    this._iDRecalculoComision = value;
                    this.OnPropertyChanged("IDRecalculoComision");
                }
            }
        }
        /// <summary>
        /// Nullable pending amount; the equality guard treats null and 0 as different, so switching
        /// between them is recorded.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<decimal> ImportePendiente
        {
            get
            {
                return this._importePendiente;
            }
            set
            {
                if ((this._importePendiente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ImportePendiente", this._importePendiente);
                    this._importePendiente = value;
                    this.OnPropertyChanged("ImportePendiente");
                }
            }
        }
        /// <summary>
        /// Stored integer of MotivoNoRegistroCliente; Clone copies this integer directly rather
        /// than the enum.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<int> tMotivoNoRegistroCliente
        {
            get
            {
                return this._tMotivoNoRegistroCliente;
            }
            set
            {
                if ((this._tMotivoNoRegistroCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("tMotivoNoRegistroCliente", this._tMotivoNoRegistroCliente);
                    this._tMotivoNoRegistroCliente = value;
                    this.OnPropertyChanged("tMotivoNoRegistroCliente");
                }
            }
        }
        /// <summary>
        /// The export fields are nullable bytes copied by Clone; only ExpoClausulaVenta is
        /// normalized, to upper case, in Validate.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<byte> ExpoModoVenta
        {
            get
            {
                return this._expoModoVenta;
            }
            set
            {
                if ((this._expoModoVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoModoVenta", this._expoModoVenta);
                    this._expoModoVenta = value;
                    this.OnPropertyChanged("ExpoModoVenta");
                }
            }
        }
        [DataMemberAttribute()]
        public Nullable<byte> ExpoViaTransporte
        {
            get
            {
                return this._expoViaTransporte;
            }
            set
            {
                if ((this._expoViaTransporte != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoViaTransporte", this._expoViaTransporte);
                    this._expoViaTransporte = value;
                    this.OnPropertyChanged("ExpoViaTransporte");
                }
            }
        }
        [DataMemberAttribute()]
        public string ExpoClausulaVenta
        {
            get
            {
                return this._expoClausulaVenta;
            }
            set
            {
                if ((this._expoClausulaVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoClausulaVenta", this._expoClausulaVenta);
                    this._expoClausulaVenta = value;
                    this.OnPropertyChanged("ExpoClausulaVenta");
                }
            }
        }
        /// <summary>
        /// Nullable rate copied by Clone; separate from ValorCotizacion, which is the rate Validate
        /// and the balance check use.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<decimal> CotizacionUSD
        {
            get
            {
                return this._cotizacionUSD;
            }
            set
            {
                if ((this._cotizacionUSD != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CotizacionUSD", this._cotizacionUSD);
                    this._cotizacionUSD = value;
                    this.OnPropertyChanged("CotizacionUSD");
                }
            }
        }
        /// <summary>
        /// Nullable points discount; Validate lets null through and rejects only negative values.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<decimal> DescuentoTotalPuntosIVAInc
        {
            get
            {
                return this._descuentoTotalPuntosIVAInc;
            }
            set
            {
                if ((this._descuentoTotalPuntosIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPuntosIVAInc", this._descuentoTotalPuntosIVAInc);
                    this._descuentoTotalPuntosIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPuntosIVAInc");
                }
            }
        }
        /// <summary>
        /// Compared with SucursalVenta.IDSucursal; SucursalVentaNombre reads the navigation and
        /// returns an empty string when it is absent.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<long> IDSucursalVenta
        {
            get
            {
                return this._iDSucursalVenta;
            }
            set
            {
                if ((this._iDSucursalVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDSucursalVenta", this._iDSucursalVenta);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.SucursalVenta != null) 
                                    && (this.SucursalVenta.IDSucursal != value)))
                        {
                            this.SucursalVenta = null;
                        }
                    }
                    this._iDSucursalVenta = value;
                    this.OnPropertyChanged("IDSucursalVenta");
                }
            }
        }
        /// <summary>
        /// The one int key among these foreign keys, matching CanalVenta.IDCanalVenta; Clone casts
        /// its helper result to int? to fit it.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<int> IDCanalVenta
        {
            get
            {
                return this._iDCanalVenta;
            }
            set
            {
                if ((this._iDCanalVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDCanalVenta", this._iDCanalVenta);
                    if ((this.IsDeserializing == false))
                    {
                        if (((this.CanalVenta != null) 
                                    && (this.CanalVenta.IDCanalVenta != value)))
                        {
                            this.CanalVenta = null;
                        }
                    }
                    this._iDCanalVenta = value;
                    this.OnPropertyChanged("IDCanalVenta");
                }
            }
        }
        [DataMemberAttribute()]
        public string IntervencionInterfaz
        {
            get
            {
                return this._intervencionInterfaz;
            }
            set
            {
                if ((this._intervencionInterfaz != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IntervencionInterfaz", this._intervencionInterfaz);
                    this._intervencionInterfaz = value;
                    this.OnPropertyChanged("IntervencionInterfaz");
                }
            }
        }
        /// <summary>
        /// Nullable date copied by Clone.
        /// </summary>
        [DataMemberAttribute()]
        public Nullable<System.DateTime> PeriodoFacturacion
        {
            get
            {
                return this._periodoFacturacion;
            }
            set
            {
                if ((this._periodoFacturacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("PeriodoFacturacion", this._periodoFacturacion);
                    this._periodoFacturacion = value;
                    this.OnPropertyChanged("PeriodoFacturacion");
                }
            }
        }
        /// <summary>
        /// Collection properties work in two modes. Reading creates the TrackableCollection on
        /// first use and hooks FixupAsuntosCliente to CollectionChanged, so adding or removing
        /// items always passes through the fixup. Replacing the whole collection is allowed only
        /// while change tracking is off or ManualPropertySet is on.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<AsuntoCliente> AsuntosCliente
        {
            get
            {
                if ((this._asuntosCliente == null))
                {
                    this._asuntosCliente = new TrackableCollection<AsuntoCliente>();
                    _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                }
                return this._asuntosCliente;
            }
            set
            {
                if ((this._asuntosCliente != value))
                {
                    // A swapped collection's items would never pass through
                    // RecordAdditionToCollectionProperties, so with tracking on the swap throws
                    // InvalidOperationException; items are added to and removed from the existing
                    // collection instead.
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler is detached from the old collection so later changes to it no
                    // longer set back-references on this invoice.
                    if ((this._asuntosCliente != null))
                    {
                        _asuntosCliente.CollectionChanged -= FixupAsuntosCliente;
                    }
                    this._asuntosCliente = value;
                    if ((this._asuntosCliente != null))
                    {
                        _asuntosCliente.CollectionChanged += FixupAsuntosCliente;
                    }
                    // Under ManualPropertySet the swap happens without notice; otherwise
                    // OnNavigationPropertyChanged announces it.
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("AsuntosCliente");
                    }
                }
            }
        }
        /// <summary>
        /// Reference setters follow one pattern: on a real change, unless ManualPropertySet is on,
        /// the previous value is kept and FixupCliente reconciles both sides before
        /// OnNavigationPropertyChanged. Under ManualPropertySet the field is only replaced, leaving
        /// IDCliente and the inverse collections as they were.
        /// </summary>
        [DataMemberAttribute()]
        public Cliente Cliente
        {
            get
            {
                return this._cliente;
            }
            set
            {
                if ((this._cliente != value))
                {
                    Cliente oldValue = null;
                    // oldValue stays null under ManualPropertySet, since no fixup runs with it in
                    // that mode.
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._cliente;
                    this._cliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupCliente(oldValue);
                        this.OnNavigationPropertyChanged("Cliente");
                    }
                }
            }
        }
        /// <summary>
        /// Assigning a shipment moves the invoice between EnvioVenta.Facturas lists and writes
        /// IDEnvioVenta through FixupEnvioVenta.
        /// </summary>
        [DataMemberAttribute()]
        public EnvioVenta EnvioVenta
        {
            get
            {
                return this._envioVenta;
            }
            set
            {
                if ((this._envioVenta != value))
                {
                    EnvioVenta oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._envioVenta;
                    this._envioVenta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupEnvioVenta(oldValue);
                        this.OnNavigationPropertyChanged("EnvioVenta");
                    }
                }
            }
        }
        /// <summary>
        /// TarjetaFidelizacionNombre and the other loyalty accessors read this object directly,
        /// without a null check.
        /// </summary>
        [DataMemberAttribute()]
        public FidelizacionCliente FidelizacionCliente
        {
            get
            {
                return this._fidelizacionCliente;
            }
            set
            {
                if ((this._fidelizacionCliente != value))
                {
                    FidelizacionCliente oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._fidelizacionCliente;
                    this._fidelizacionCliente = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupFidelizacionCliente(oldValue);
                        this.OnNavigationPropertyChanged("FidelizacionCliente");
                    }
                }
            }
        }
        /// <summary>
        /// Lines add cascade-delete wiring to the collection pattern: each line's
        /// HandleCascadeDelete is subscribed to this invoice's ChangeTracker.ObjectStateChanging,
        /// by this setter for lines already in an assigned collection and by FixupLineas for lines
        /// added later.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<FacturaLinea> Lineas
        {
            get
            {
                if ((this._lineas == null))
                {
                    this._lineas = new TrackableCollection<FacturaLinea>();
                    _lineas.CollectionChanged += FixupLineas;
                }
                return this._lineas;
            }
            set
            {
                if ((this._lineas != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._lineas != null))
                    {
                        _lineas.CollectionChanged -= FixupLineas;
                        // Handlers of the old lines are removed before the swap, so state changes
                        // of this invoice stop reaching lines that are no longer in its
                        // collection.
                        foreach (FacturaLinea item in _lineas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    this._lineas = value;
                    if ((this._lineas != null))
                    {
                        _lineas.CollectionChanged += FixupLineas;
                        foreach (FacturaLinea item in _lineas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("Lineas");
                    }
                }
            }
        }
        /// <summary>
        /// Price list reference; FixupListaPrecio keeps IDListaPrecio and ListaPrecio.Facturas in
        /// step with it.
        /// </summary>
        [DataMemberAttribute()]
        public ListaPrecio ListaPrecio
        {
            get
            {
                return this._listaPrecio;
            }
            set
            {
                if ((this._listaPrecio != value))
                {
                    ListaPrecio oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._listaPrecio;
                    this._listaPrecio = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupListaPrecio(oldValue);
                        this.OnNavigationPropertyChanged("ListaPrecio");
                    }
                }
            }
        }
        /// <summary>
        /// Order reference; FixupPedido keeps IDPedido and Pedido.Facturas in step with it.
        /// </summary>
        [DataMemberAttribute()]
        public Pedido Pedido
        {
            get
            {
                return this._pedido;
            }
            set
            {
                if ((this._pedido != value))
                {
                    Pedido oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._pedido;
                    this._pedido = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupPedido(oldValue);
                        this.OnNavigationPropertyChanged("Pedido");
                    }
                }
            }
        }
        /// <summary>
        /// Cashier reference. Its fixup has no skipKeys parameter and no branch for null, so
        /// setting Cajero to null removes the invoice from the user's FacturasCajero but leaves
        /// IDCajero unchanged.
        /// </summary>
        [DataMemberAttribute()]
        public Usuario Cajero
        {
            get
            {
                return this._cajero;
            }
            set
            {
                if ((this._cajero != value))
                {
                    Usuario oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._cajero;
                    this._cajero = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupCajero(oldValue);
                        this.OnNavigationPropertyChanged("Cajero");
                    }
                }
            }
        }
        /// <summary>
        /// Seller reference, with the same null behaviour as Cajero: IDVendedor keeps its value
        /// when Vendedor is cleared.
        /// </summary>
        [DataMemberAttribute()]
        public Usuario Vendedor
        {
            get
            {
                return this._vendedor;
            }
            set
            {
                if ((this._vendedor != value))
                {
                    Usuario oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._vendedor;
                    this._vendedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupVendedor(oldValue);
                        this.OnNavigationPropertyChanged("Vendedor");
                    }
                }
            }
        }
        [DataMemberAttribute()]
        public Vale ValeAutoGenerado
        {
            get
            {
                return this._valeAutoGenerado;
            }
            set
            {
                if ((this._valeAutoGenerado != value))
                {
                    Vale oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._valeAutoGenerado;
                    this._valeAutoGenerado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupValeAutoGenerado(oldValue);
                        this.OnNavigationPropertyChanged("ValeAutoGenerado");
                    }
                }
            }
        }
        /// <summary>
        /// Sold voucher; LineasReales sets its TotalLinea to MontoIVAInc on each read, and Clone
        /// copies it only when it is still new or when navigations are cloned.
        /// </summary>
        [DataMemberAttribute()]
        public Vale ValeVendido
        {
            get
            {
                return this._valeVendido;
            }
            set
            {
                if ((this._valeVendido != value))
                {
                    Vale oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._valeVendido;
                    this._valeVendido = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupValeVendido(oldValue);
                        this.OnNavigationPropertyChanged("ValeVendido");
                    }
                }
            }
        }
        /// <summary>
        /// Payments; most payment accessors filter this collection by TipoMPago, and
        /// FixupMediosPago sets each payment's Factura.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<FacturaMedioPago> MediosPago
        {
            get
            {
                if ((this._mediosPago == null))
                {
                    this._mediosPago = new TrackableCollection<FacturaMedioPago>();
                    _mediosPago.CollectionChanged += FixupMediosPago;
                }
                return this._mediosPago;
            }
            set
            {
                if ((this._mediosPago != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._mediosPago != null))
                    {
                        _mediosPago.CollectionChanged -= FixupMediosPago;
                    }
                    this._mediosPago = value;
                    if ((this._mediosPago != null))
                    {
                        _mediosPago.CollectionChanged += FixupMediosPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("MediosPago");
                    }
                }
            }
        }
        /// <summary>
        /// Remito items get their Factura set by FixupRemitos; Clone does not copy this collection.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<Remito> Remitos
        {
            get
            {
                if ((this._remitos == null))
                {
                    this._remitos = new TrackableCollection<Remito>();
                    _remitos.CollectionChanged += FixupRemitos;
                }
                return this._remitos;
            }
            set
            {
                if ((this._remitos != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._remitos != null))
                    {
                        _remitos.CollectionChanged -= FixupRemitos;
                    }
                    this._remitos = value;
                    if ((this._remitos != null))
                    {
                        _remitos.CollectionChanged += FixupRemitos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("Remitos");
                    }
                }
            }
        }
        /// <summary>
        /// Invoices that point at this one through FacturaAnulacion; it is the inverse side of that
        /// reference, kept in step by FixupFacturasContraDocumento and FixupFacturaAnulacion.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<Factura> FacturasContraDocumento
        {
            get
            {
                if ((this._facturasContraDocumento == null))
                {
                    this._facturasContraDocumento = new TrackableCollection<Factura>();
                    _facturasContraDocumento.CollectionChanged += FixupFacturasContraDocumento;
                }
                return this._facturasContraDocumento;
            }
            set
            {
                if ((this._facturasContraDocumento != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._facturasContraDocumento != null))
                    {
                        _facturasContraDocumento.CollectionChanged -= FixupFacturasContraDocumento;
                    }
                    this._facturasContraDocumento = value;
                    if ((this._facturasContraDocumento != null))
                    {
                        _facturasContraDocumento.CollectionChanged += FixupFacturasContraDocumento;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("FacturasContraDocumento");
                    }
                }
            }
        }
        /// <summary>
        /// Reference to the annulled invoice, itself a Factura; its fixup adds this invoice to that
        /// one's FacturasContraDocumento.
        /// </summary>
        [DataMemberAttribute()]
        public Factura FacturaAnulacion
        {
            get
            {
                return this._facturaAnulacion;
            }
            set
            {
                if ((this._facturaAnulacion != value))
                {
                    Factura oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._facturaAnulacion;
                    this._facturaAnulacion = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupFacturaAnulacion(oldValue);
                        this.OnNavigationPropertyChanged("FacturaAnulacion");
                    }
                }
            }
        }
        /// <summary>
        /// Opening cash-count reference; its fixup, like Cajero's, never resets the non-nullable
        /// IDArqueoApertura.
        /// </summary>
        [DataMemberAttribute()]
        public ArqueoCaja ArqueoApertura
        {
            get
            {
                return this._arqueoApertura;
            }
            set
            {
                if ((this._arqueoApertura != value))
                {
                    ArqueoCaja oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._arqueoApertura;
                    this._arqueoApertura = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupArqueoApertura(oldValue);
                        this.OnNavigationPropertyChanged("ArqueoApertura");
                    }
                }
            }
        }
        /// <summary>
        /// Invoice-level promotions; as with Lineas, each item's HandleCascadeDelete follows this
        /// invoice's ObjectStateChanging. RemoveAllPromociones removes items from this collection
        /// by type.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<PromocionAplicada> PromocionesAplicadas
        {
            get
            {
                if ((this._promocionesAplicadas == null))
                {
                    this._promocionesAplicadas = new TrackableCollection<PromocionAplicada>();
                    _promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
                }
                return this._promocionesAplicadas;
            }
            set
            {
                if ((this._promocionesAplicadas != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._promocionesAplicadas != null))
                    {
                        _promocionesAplicadas.CollectionChanged -= FixupPromocionesAplicadas;
                        foreach (PromocionAplicada item in _promocionesAplicadas)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    this._promocionesAplicadas = value;
                    if ((this._promocionesAplicadas != null))
                    {
                        _promocionesAplicadas.CollectionChanged += FixupPromocionesAplicadas;
                        foreach (PromocionAplicada item in _promocionesAplicadas)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("PromocionesAplicadas");
                    }
                }
            }
        }
        /// <summary>
        /// Reference to the user behind an audited discount; FixupUsuarioDtoAuditado keeps
        /// IDUsuarioDtoAuditado and the user's FacturasDescuentosAuditados in step.
        /// </summary>
        [DataMemberAttribute()]
        public Usuario UsuarioDtoAuditado
        {
            get
            {
                return this._usuarioDtoAuditado;
            }
            set
            {
                if ((this._usuarioDtoAuditado != value))
                {
                    Usuario oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._usuarioDtoAuditado;
                    this._usuarioDtoAuditado = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupUsuarioDtoAuditado(oldValue);
                        this.OnNavigationPropertyChanged("UsuarioDtoAuditado");
                    }
                }
            }
        }
        /// <summary>
        /// Payment terms: they count toward SumaPagosConCotizacion, and their presence alone is
        /// enough for Validate to run the balance check.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<FacturaTerminoPago> TerminosPago
        {
            get
            {
                if ((this._terminosPago == null))
                {
                    this._terminosPago = new TrackableCollection<FacturaTerminoPago>();
                    _terminosPago.CollectionChanged += FixupTerminosPago;
                }
                return this._terminosPago;
            }
            set
            {
                if ((this._terminosPago != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._terminosPago != null))
                    {
                        _terminosPago.CollectionChanged -= FixupTerminosPago;
                    }
                    this._terminosPago = value;
                    if ((this._terminosPago != null))
                    {
                        _terminosPago.CollectionChanged += FixupTerminosPago;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("TerminosPago");
                    }
                }
            }
        }
        /// <summary>
        /// Payments linked to this invoice through DocDevolucionIVAPromo, a different link from
        /// MediosPago, which uses Factura.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<FacturaMedioPago> MediosPagoDevuelveIVA
        {
            get
            {
                if ((this._mediosPagoDevuelveIVA == null))
                {
                    this._mediosPagoDevuelveIVA = new TrackableCollection<FacturaMedioPago>();
                    _mediosPagoDevuelveIVA.CollectionChanged += FixupMediosPagoDevuelveIVA;
                }
                return this._mediosPagoDevuelveIVA;
            }
            set
            {
                if ((this._mediosPagoDevuelveIVA != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._mediosPagoDevuelveIVA != null))
                    {
                        _mediosPagoDevuelveIVA.CollectionChanged -= FixupMediosPagoDevuelveIVA;
                    }
                    this._mediosPagoDevuelveIVA = value;
                    if ((this._mediosPagoDevuelveIVA != null))
                    {
                        _mediosPagoDevuelveIVA.CollectionChanged += FixupMediosPagoDevuelveIVA;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("MediosPagoDevuelveIVA");
                    }
                }
            }
        }
        /// <summary>
        /// Seller employee-type reference; its fixup writes IDTipoEmpleadoVendedor.
        /// </summary>
        [DataMemberAttribute()]
        public TipoEmpleado TipoEmpleadoVendedor
        {
            get
            {
                return this._tipoEmpleadoVendedor;
            }
            set
            {
                if ((this._tipoEmpleadoVendedor != value))
                {
                    TipoEmpleado oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._tipoEmpleadoVendedor;
                    this._tipoEmpleadoVendedor = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupTipoEmpleadoVendedor(oldValue);
                        this.OnNavigationPropertyChanged("TipoEmpleadoVendedor");
                    }
                }
            }
        }
        /// <summary>
        /// Commission recalculation reference; its fixup writes IDRecalculoComision and updates
        /// RecalculoComision.Facturas.
        /// </summary>
        [DataMemberAttribute()]
        public RecalculoComision RecalculoComision
        {
            get
            {
                return this._recalculoComision;
            }
            set
            {
                if ((this._recalculoComision != value))
                {
                    RecalculoComision oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._recalculoComision;
                    this._recalculoComision = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupRecalculoComision(oldValue);
                        this.OnNavigationPropertyChanged("RecalculoComision");
                    }
                }
            }
        }
        /// <summary>
        /// ReciboMedioPago items linked through DocDevolucionIVAPromo, the same kind of link as
        /// MediosPagoDevuelveIVA.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<ReciboMedioPago> RecibosMedioPagoDevIVA
        {
            get
            {
                if ((this._recibosMedioPagoDevIVA == null))
                {
                    this._recibosMedioPagoDevIVA = new TrackableCollection<ReciboMedioPago>();
                    _recibosMedioPagoDevIVA.CollectionChanged += FixupRecibosMedioPagoDevIVA;
                }
                return this._recibosMedioPagoDevIVA;
            }
            set
            {
                if ((this._recibosMedioPagoDevIVA != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._recibosMedioPagoDevIVA != null))
                    {
                        _recibosMedioPagoDevIVA.CollectionChanged -= FixupRecibosMedioPagoDevIVA;
                    }
                    this._recibosMedioPagoDevIVA = value;
                    if ((this._recibosMedioPagoDevIVA != null))
                    {
                        _recibosMedioPagoDevIVA.CollectionChanged += FixupRecibosMedioPagoDevIVA;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("RecibosMedioPagoDevIVA");
                    }
                }
            }
        }
        /// <summary>
        /// Due-date entries whose Factura is set by FixupVencimientos; Clone does not copy them.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<FacturaVencimiento> Vencimientos
        {
            get
            {
                if ((this._vencimientos == null))
                {
                    this._vencimientos = new TrackableCollection<FacturaVencimiento>();
                    _vencimientos.CollectionChanged += FixupVencimientos;
                }
                return this._vencimientos;
            }
            set
            {
                if ((this._vencimientos != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._vencimientos != null))
                    {
                        _vencimientos.CollectionChanged -= FixupVencimientos;
                    }
                    this._vencimientos = value;
                    if ((this._vencimientos != null))
                    {
                        _vencimientos.CollectionChanged += FixupVencimientos;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("Vencimientos");
                    }
                }
            }
        }
        /// <summary>
        /// MovimientoFidelizacion items whose Factura is this invoice;
        /// FixupMOVIMIENTO_FIDELIZACION1 sets that link.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<MovimientoFidelizacion> MOVIMIENTO_FIDELIZACION1
        {
            get
            {
                if ((this._mOVIMIENTO_FIDELIZACION1 == null))
                {
                    this._mOVIMIENTO_FIDELIZACION1 = new TrackableCollection<MovimientoFidelizacion>();
                    _mOVIMIENTO_FIDELIZACION1.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION1;
                }
                return this._mOVIMIENTO_FIDELIZACION1;
            }
            set
            {
                if ((this._mOVIMIENTO_FIDELIZACION1 != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._mOVIMIENTO_FIDELIZACION1 != null))
                    {
                        _mOVIMIENTO_FIDELIZACION1.CollectionChanged -= FixupMOVIMIENTO_FIDELIZACION1;
                    }
                    this._mOVIMIENTO_FIDELIZACION1 = value;
                    if ((this._mOVIMIENTO_FIDELIZACION1 != null))
                    {
                        _mOVIMIENTO_FIDELIZACION1.CollectionChanged += FixupMOVIMIENTO_FIDELIZACION1;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("MOVIMIENTO_FIDELIZACION1");
                    }
                }
            }
        }
        /// <summary>
        /// Selling-branch reference, separate from Sucursal; its fixup writes IDSucursalVenta.
        /// </summary>
        [DataMemberAttribute()]
        public Sucursal SucursalVenta
        {
            get
            {
                return this._sucursalVenta;
            }
            set
            {
                if ((this._sucursalVenta != value))
                {
                    Sucursal oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._sucursalVenta;
                    this._sucursalVenta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupSucursalVenta(oldValue);
                        this.OnNavigationPropertyChanged("SucursalVenta");
                    }
                }
            }
        }
        /// <summary>
        /// Sales-channel reference; its fixup writes the int key IDCanalVenta.
        /// </summary>
        [DataMemberAttribute()]
        public CanalVenta CanalVenta
        {
            get
            {
                return this._canalVenta;
            }
            set
            {
                if ((this._canalVenta != value))
                {
                    CanalVenta oldValue = null;
                    if (!ChangeTracker.ManualPropertySet) oldValue = this._canalVenta;
                    this._canalVenta = value;
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.FixupCanalVenta(oldValue);
                        this.OnNavigationPropertyChanged("CanalVenta");
                    }
                }
            }
        }
        /// <summary>
        /// OrdenWeb items whose Factura is set by FixupOrden_Web.
        /// </summary>
        [DataMemberAttribute()]
        public TrackableCollection<OrdenWeb> Orden_Web
        {
            get
            {
                if ((this._orden_Web == null))
                {
                    this._orden_Web = new TrackableCollection<OrdenWeb>();
                    _orden_Web.CollectionChanged += FixupOrden_Web;
                }
                return this._orden_Web;
            }
            set
            {
                if ((this._orden_Web != value))
                {
                    if ((ChangeTracker.ChangeTrackingEnabled && !ChangeTracker.ManualPropertySet))
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if ((this._orden_Web != null))
                    {
                        _orden_Web.CollectionChanged -= FixupOrden_Web;
                    }
                    this._orden_Web = value;
                    if ((this._orden_Web != null))
                    {
                        _orden_Web.CollectionChanged += FixupOrden_Web;
                    }
                    if (!ChangeTracker.ManualPropertySet)
                    {
                        this.OnNavigationPropertyChanged("Orden_Web");
                    }
                }
            }
        }
        /// <summary>
        /// Detaches every navigation after the base class does its own: collections are emptied and
        /// references set to null through their properties, so the usual fixups and notifications
        /// run. Unless ManualPropertySet is on, clearing a reference also sets nullable keys to
        /// null, while IDCajero, IDVendedor and IDArqueoApertura keep their values because their
        /// fixups have no branch for null.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
            base.ClearNavigationProperties();
            this.AsuntosCliente.Clear();
            this.Cliente = null;
            this.EnvioVenta = null;
            this.FidelizacionCliente = null;
            this.Lineas.Clear();
            this.ListaPrecio = null;
            this.Pedido = null;
            this.Cajero = null;
            this.Vendedor = null;
            this.ValeAutoGenerado = null;
            this.ValeVendido = null;
            this.MediosPago.Clear();
            this.Remitos.Clear();
            this.FacturasContraDocumento.Clear();
            this.FacturaAnulacion = null;
            this.ArqueoApertura = null;
            this.PromocionesAplicadas.Clear();
            this.UsuarioDtoAuditado = null;
            this.TerminosPago.Clear();
            this.MediosPagoDevuelveIVA.Clear();
            this.TipoEmpleadoVendedor = null;
            this.RecalculoComision = null;
            this.RecibosMedioPagoDevIVA.Clear();
            this.Vencimientos.Clear();
            this.MOVIMIENTO_FIDELIZACION1.Clear();
            this.SucursalVenta = null;
            this.CanalVenta = null;
            this.Orden_Web.Clear();
        }
        /// <summary>
        /// Reconciles both sides after Cliente changes: removes the invoice from the previous
        /// client's Facturas, adds it to the new client's Facturas when missing and copies the key
        /// into IDCliente; with no new client the key becomes null unless skipKeys is true. It then
        /// updates the tracker's original value for Cliente and starts tracking the new client.
        /// </summary>
        private void FixupCliente(Cliente previousValue, bool skipKeys = false)
        {
            // During deserialization both ends come from the serialized graph, so nothing is
            // reconciled here.
            if (this.IsDeserializing)
            {
                return;
            }
            // Contains is checked first, so nothing is removed when the old client no longer lists
            // the invoice.
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.Cliente != null))
            {
                if ((this.Cliente.Facturas.Contains(this) == false))
                {
                    this.Cliente.Facturas.Add(this);
                }
                // Writing the key runs the IDCliente setter; since Cliente already carries that
                // key, the setter keeps the navigation.
                IDCliente = ((Nullable<long>)(this.Cliente.IDCliente));
            }
            else
            {
                // skipKeys lets a caller clear the reference but keep IDCliente; the Cliente
                // setter always uses the default false.
                if ((skipKeys == false))
                {
                    IDCliente = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                // If the recorded original Cliente equals the current one, the reference has been
                // set back, so the entry is removed and the property no longer counts as changed;
                // otherwise previousValue is handed to RecordOriginalValue.
                if ((ChangeTracker.OriginalValues.ContainsKey("Cliente")
                            && (ChangeTracker.OriginalValues["Cliente"] == this.Cliente)))
                {
                    ChangeTracker.OriginalValues.Remove("Cliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cliente", previousValue);
                }
                // A newly attached client that is not tracked yet starts tracking, so its own
                // changes are recorded from then on.
                if (((this.Cliente != null) 
                            && (this.Cliente.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.Cliente.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same reconciliation for the shipment, through EnvioVenta.Facturas and IDEnvioVenta.
        /// </summary>
        private void FixupEnvioVenta(EnvioVenta previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.EnvioVenta != null))
            {
                if ((this.EnvioVenta.Facturas.Contains(this) == false))
                {
                    this.EnvioVenta.Facturas.Add(this);
                }
                IDEnvioVenta = ((Nullable<long>)(this.EnvioVenta.IDEnvio));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDEnvioVenta = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("EnvioVenta")
                            && (ChangeTracker.OriginalValues["EnvioVenta"] == this.EnvioVenta)))
                {
                    ChangeTracker.OriginalValues.Remove("EnvioVenta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("EnvioVenta", previousValue);
                }
                if (((this.EnvioVenta != null) 
                            && (this.EnvioVenta.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.EnvioVenta.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same reconciliation for the loyalty record, through FidelizacionCliente.Facturas and
        /// IDFidelizacionCliente.
        /// </summary>
        private void FixupFidelizacionCliente(FidelizacionCliente previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.FidelizacionCliente != null))
            {
                if ((this.FidelizacionCliente.Facturas.Contains(this) == false))
                {
                    this.FidelizacionCliente.Facturas.Add(this);
                }
                IDFidelizacionCliente = ((Nullable<long>)(this.FidelizacionCliente.IDFidelizacionCliente));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDFidelizacionCliente = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("FidelizacionCliente")
                            && (ChangeTracker.OriginalValues["FidelizacionCliente"] == this.FidelizacionCliente)))
                {
                    ChangeTracker.OriginalValues.Remove("FidelizacionCliente");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FidelizacionCliente", previousValue);
                }
                if (((this.FidelizacionCliente != null) 
                            && (this.FidelizacionCliente.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.FidelizacionCliente.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same reconciliation for the price list, through ListaPrecio.Facturas and IDListaPrecio.
        /// </summary>
        private void FixupListaPrecio(ListaPrecio previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.ListaPrecio != null))
            {
                if ((this.ListaPrecio.Facturas.Contains(this) == false))
                {
                    this.ListaPrecio.Facturas.Add(this);
                }
                IDListaPrecio = ((Nullable<long>)(this.ListaPrecio.IDListaPrecio));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDListaPrecio = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("ListaPrecio")
                            && (ChangeTracker.OriginalValues["ListaPrecio"] == this.ListaPrecio)))
                {
                    ChangeTracker.OriginalValues.Remove("ListaPrecio");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ListaPrecio", previousValue);
                }
                if (((this.ListaPrecio != null) 
                            && (this.ListaPrecio.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.ListaPrecio.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same reconciliation for the order; the key written to IDPedido is Pedido.IDDocumento.
        /// </summary>
        private void FixupPedido(Pedido previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.Pedido != null))
            {
                if ((this.Pedido.Facturas.Contains(this) == false))
                {
                    this.Pedido.Facturas.Add(this);
                }
                IDPedido = ((Nullable<long>)(this.Pedido.IDDocumento));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDPedido = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("Pedido")
                            && (ChangeTracker.OriginalValues["Pedido"] == this.Pedido)))
                {
                    ChangeTracker.OriginalValues.Remove("Pedido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Pedido", previousValue);
                }
                if (((this.Pedido != null) 
                            && (this.Pedido.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.Pedido.StartTracking();
                }
            }
        }
        /// <summary>
        /// Cashier fixup without skipKeys: the user's FacturasCajero list is updated and IDCajero
        /// follows a new cashier, but nothing resets IDCajero when Cajero becomes null, its key
        /// being a non-nullable long.
        /// </summary>
        private void FixupCajero(Usuario previousValue)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasCajero.Contains(this))
            {
                previousValue.FacturasCajero.Remove(this);
            }
            if ((this.Cajero != null))
            {
                if ((this.Cajero.FacturasCajero.Contains(this) == false))
                {
                    this.Cajero.FacturasCajero.Add(this);
                }
                // The IDCajero setter then finds a matching IDUsuario and keeps the navigation.
                IDCajero = this.Cajero.IDUsuario;
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("Cajero")
                            && (ChangeTracker.OriginalValues["Cajero"] == this.Cajero)))
                {
                    ChangeTracker.OriginalValues.Remove("Cajero");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Cajero", previousValue);
                }
                if (((this.Cajero != null) 
                            && (this.Cajero.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.Cajero.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same as FixupCajero for the seller, through FacturasVendedor and IDVendedor.
        /// </summary>
        private void FixupVendedor(Usuario previousValue)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasVendedor.Contains(this))
            {
                previousValue.FacturasVendedor.Remove(this);
            }
            if ((this.Vendedor != null))
            {
                if ((this.Vendedor.FacturasVendedor.Contains(this) == false))
                {
                    this.Vendedor.FacturasVendedor.Add(this);
                }
                IDVendedor = this.Vendedor.IDUsuario;
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("Vendedor")
                            && (ChangeTracker.OriginalValues["Vendedor"] == this.Vendedor)))
                {
                    ChangeTracker.OriginalValues.Remove("Vendedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Vendedor", previousValue);
                }
                if (((this.Vendedor != null) 
                            && (this.Vendedor.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.Vendedor.StartTracking();
                }
            }
        }
        private void FixupValeAutoGenerado(Vale previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasAutoGenerado.Contains(this))
            {
                previousValue.FacturasAutoGenerado.Remove(this);
            }
            if ((this.ValeAutoGenerado != null))
            {
                if ((this.ValeAutoGenerado.FacturasAutoGenerado.Contains(this) == false))
                {
                    this.ValeAutoGenerado.FacturasAutoGenerado.Add(this);
                }
                IDValeAutoGenerado = ((Nullable<long>)(this.ValeAutoGenerado.IDDocumento));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDValeAutoGenerado = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("ValeAutoGenerado")
                            && (ChangeTracker.OriginalValues["ValeAutoGenerado"] == this.ValeAutoGenerado)))
                {
                    ChangeTracker.OriginalValues.Remove("ValeAutoGenerado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ValeAutoGenerado", previousValue);
                }
                if (((this.ValeAutoGenerado != null) 
                            && (this.ValeAutoGenerado.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.ValeAutoGenerado.StartTracking();
                }
            }
        }
        /// <summary>
        /// Sold-voucher counterpart, through FacturasVendido and IDValeVendido.
        /// </summary>
        private void FixupValeVendido(Vale previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasVendido.Contains(this))
            {
                previousValue.FacturasVendido.Remove(this);
            }
            if ((this.ValeVendido != null))
            {
                if ((this.ValeVendido.FacturasVendido.Contains(this) == false))
                {
                    this.ValeVendido.FacturasVendido.Add(this);
                }
                IDValeVendido = ((Nullable<long>)(this.ValeVendido.IDDocumento));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDValeVendido = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("ValeVendido")
                            && (ChangeTracker.OriginalValues["ValeVendido"] == this.ValeVendido)))
                {
                    ChangeTracker.OriginalValues.Remove("ValeVendido");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ValeVendido", previousValue);
                }
                if (((this.ValeVendido != null) 
                            && (this.ValeVendido.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.ValeVendido.StartTracking();
                }
            }
        }
        /// <summary>
        /// Self-referencing fixup: the invoice joins FacturaAnulacion.FacturasContraDocumento. That
        /// Add fires the other invoice's FixupFacturasContraDocumento, which assigns
        /// FacturaAnulacion back to it; the field already holds that invoice, so the setter's
        /// equality guard ends the round trip.
        /// </summary>
        private void FixupFacturaAnulacion(Factura previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasContraDocumento.Contains(this))
            {
                previousValue.FacturasContraDocumento.Remove(this);
            }
            if ((this.FacturaAnulacion != null))
            {
                if ((this.FacturaAnulacion.FacturasContraDocumento.Contains(this) == false))
                {
                    this.FacturaAnulacion.FacturasContraDocumento.Add(this);
                }
                IDFacturaAnulacion = ((Nullable<long>)(this.FacturaAnulacion.IDDocumento));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDFacturaAnulacion = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("FacturaAnulacion")
                            && (ChangeTracker.OriginalValues["FacturaAnulacion"] == this.FacturaAnulacion)))
                {
                    ChangeTracker.OriginalValues.Remove("FacturaAnulacion");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("FacturaAnulacion", previousValue);
                }
                if (((this.FacturaAnulacion != null) 
                            && (this.FacturaAnulacion.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.FacturaAnulacion.StartTracking();
                }
            }
        }
        /// <summary>
        /// Same shape as FixupCajero: FacturasApertura is updated and IDArqueoApertura follows a
        /// new cash count, but is never reset when the reference is cleared.
        /// </summary>
        private void FixupArqueoApertura(ArqueoCaja previousValue)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasApertura.Contains(this))
            {
                previousValue.FacturasApertura.Remove(this);
            }
            if ((this.ArqueoApertura != null))
            {
                if ((this.ArqueoApertura.FacturasApertura.Contains(this) == false))
                {
                    this.ArqueoApertura.FacturasApertura.Add(this);
                }
                IDArqueoApertura = this.ArqueoApertura.IDArqueoCaja;
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("ArqueoApertura")
                            && (ChangeTracker.OriginalValues["ArqueoApertura"] == this.ArqueoApertura)))
                {
                    ChangeTracker.OriginalValues.Remove("ArqueoApertura");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ArqueoApertura", previousValue);
                }
                if (((this.ArqueoApertura != null) 
                            && (this.ArqueoApertura.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.ArqueoApertura.StartTracking();
                }
            }
        }
        /// <summary>
        /// Reconciles through the user's FacturasDescuentosAuditados and IDUsuarioDtoAuditado.
        /// </summary>
        private void FixupUsuarioDtoAuditado(Usuario previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.FacturasDescuentosAuditados.Contains(this))
            {
                previousValue.FacturasDescuentosAuditados.Remove(this);
            }
            if ((this.UsuarioDtoAuditado != null))
            {
                if ((this.UsuarioDtoAuditado.FacturasDescuentosAuditados.Contains(this) == false))
                {
                    this.UsuarioDtoAuditado.FacturasDescuentosAuditados.Add(this);
                }
                IDUsuarioDtoAuditado = ((Nullable<long>)(this.UsuarioDtoAuditado.IDUsuario));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDUsuarioDtoAuditado = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("UsuarioDtoAuditado")
                            && (ChangeTracker.OriginalValues["UsuarioDtoAuditado"] == this.UsuarioDtoAuditado)))
                {
                    ChangeTracker.OriginalValues.Remove("UsuarioDtoAuditado");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UsuarioDtoAuditado", previousValue);
                }
                if (((this.UsuarioDtoAuditado != null) 
                            && (this.UsuarioDtoAuditado.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.UsuarioDtoAuditado.StartTracking();
                }
            }
        }
        /// <summary>
        /// TipoEmpleado's inverse collection for this link is named Factura.
        /// </summary>
        private void FixupTipoEmpleadoVendedor(TipoEmpleado previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Factura.Contains(this))
            {
                previousValue.Factura.Remove(this);
            }
            if ((this.TipoEmpleadoVendedor != null))
            {
                if ((this.TipoEmpleadoVendedor.Factura.Contains(this) == false))
                {
                    this.TipoEmpleadoVendedor.Factura.Add(this);
                }
                IDTipoEmpleadoVendedor = ((Nullable<long>)(this.TipoEmpleadoVendedor.IDTipoEmpleado));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDTipoEmpleadoVendedor = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("TipoEmpleadoVendedor")
                            && (ChangeTracker.OriginalValues["TipoEmpleadoVendedor"] == this.TipoEmpleadoVendedor)))
                {
                    ChangeTracker.OriginalValues.Remove("TipoEmpleadoVendedor");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TipoEmpleadoVendedor", previousValue);
                }
                if (((this.TipoEmpleadoVendedor != null) 
                            && (this.TipoEmpleadoVendedor.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.TipoEmpleadoVendedor.StartTracking();
                }
            }
        }
        /// <summary>
        /// Reconciles through RecalculoComision.Facturas and IDRecalculoComision.
        /// </summary>
        private void FixupRecalculoComision(RecalculoComision previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.RecalculoComision != null))
            {
                if ((this.RecalculoComision.Facturas.Contains(this) == false))
                {
                    this.RecalculoComision.Facturas.Add(this);
                }
                IDRecalculoComision = ((Nullable<long>)(this.RecalculoComision.IDRecalculoComision));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDRecalculoComision = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("RecalculoComision")
                            && (ChangeTracker.OriginalValues["RecalculoComision"] == this.RecalculoComision)))
                {
                    ChangeTracker.OriginalValues.Remove("RecalculoComision");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("RecalculoComision", previousValue);
                }
                if (((this.RecalculoComision != null) 
                            && (this.RecalculoComision.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.RecalculoComision.StartTracking();
                }
            }
        }
        /// <summary>
        /// Sucursal's inverse collection for the selling branch is named Factura; IDSucursalVenta
        /// follows it.
        /// </summary>
        private void FixupSucursalVenta(Sucursal previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Factura.Contains(this))
            {
                previousValue.Factura.Remove(this);
            }
            if ((this.SucursalVenta != null))
            {
                if ((this.SucursalVenta.Factura.Contains(this) == false))
                {
                    this.SucursalVenta.Factura.Add(this);
                }
                IDSucursalVenta = ((Nullable<long>)(this.SucursalVenta.IDSucursal));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDSucursalVenta = default(Nullable<long>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("SucursalVenta")
                            && (ChangeTracker.OriginalValues["SucursalVenta"] == this.SucursalVenta)))
                {
                    ChangeTracker.OriginalValues.Remove("SucursalVenta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SucursalVenta", previousValue);
                }
                if (((this.SucursalVenta != null) 
                            && (this.SucursalVenta.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.SucursalVenta.StartTracking();
                }
            }
        }
        /// <summary>
        /// The key is cast to int? to match IDCanalVenta.
        /// </summary>
        private void FixupCanalVenta(CanalVenta previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((previousValue != null)
                        && previousValue.Facturas.Contains(this))
            {
                previousValue.Facturas.Remove(this);
            }
            if ((this.CanalVenta != null))
            {
                if ((this.CanalVenta.Facturas.Contains(this) == false))
                {
                    this.CanalVenta.Facturas.Add(this);
                }
                IDCanalVenta = ((Nullable<int>)(this.CanalVenta.IDCanalVenta));
            }
            else
            {
                if ((skipKeys == false))
                {
                    IDCanalVenta = default(Nullable<int>);
                }
            }
            if (this.ChangeTracker.ChangeTrackingEnabled)
            {
                if ((ChangeTracker.OriginalValues.ContainsKey("CanalVenta")
                            && (ChangeTracker.OriginalValues["CanalVenta"] == this.CanalVenta)))
                {
                    ChangeTracker.OriginalValues.Remove("CanalVenta");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CanalVenta", previousValue);
                }
                if (((this.CanalVenta != null) 
                            && (this.CanalVenta.ChangeTracker.ChangeTrackingEnabled == false)))
                {
                    this.CanalVenta.StartTracking();
                }
            }
        }
        /// <summary>
        /// CollectionChanged handler for AsuntosCliente. Added items get Factura set to this
        /// invoice and, with tracking on, start tracking and are recorded as additions; removed
        /// items lose the link only if they still point here, and are recorded as removals.
        /// </summary>
        private void FixupAsuntosCliente(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (AsuntoCliente item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (AsuntoCliente item in e.OldItems)
                {
                    // The identity check keeps a removal from clearing an item that has already
                    // been moved to another invoice.
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AsuntosCliente", item);
                    }
                }
            }
        }
        /// <summary>
        /// Lines get Factura set on add and, whatever the tracking state, a cascade-delete
        /// subscription; removal reverses both, clearing Factura only when the line still points
        /// here.
        /// </summary>
        private void FixupLineas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (FacturaLinea item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Lineas", item);
                    }
                    // Subscribed outside the tracking check, so cascade handling follows each
                    // added line whether or not tracking is on; the removal branch unsubscribes it
                    // the same way.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if ((e.OldItems != null))
            {
                foreach (FacturaLinea item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Lineas", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        /// <summary>
        /// Payments get Factura set on add and cleared on removal when they still point here, with
        /// additions and removals recorded only when tracking is on.
        /// </summary>
        private void FixupMediosPago(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MediosPago", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MediosPago", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same handling for Remito items through Remito.Factura.
        /// </summary>
        private void FixupRemitos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (Remito item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Remitos", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (Remito item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Remitos", item);
                    }
                }
            }
        }
        /// <summary>
        /// Adding an invoice here assigns its FacturaAnulacion to this one, which runs that
        /// invoice's FixupFacturaAnulacion; it finds the item already in this collection, so it
        /// only removes it from any earlier parent and writes IDFacturaAnulacion.
        /// </summary>
        private void FixupFacturasContraDocumento(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (Factura item in e.NewItems)
                {
                    item.FacturaAnulacion = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("FacturasContraDocumento", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (Factura item in e.OldItems)
                {
                    if ((item.FacturaAnulacion == this))
                    {
                        item.FacturaAnulacion = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("FacturasContraDocumento", item);
                    }
                }
            }
        }
        /// <summary>
        /// Promotions are handled like lines: Factura set on add, a cascade-delete subscription
        /// regardless of tracking, and both reversed on removal.
        /// </summary>
        private void FixupPromocionesAplicadas(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (PromocionAplicada item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PromocionesAplicadas", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if ((e.OldItems != null))
            {
                foreach (PromocionAplicada item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PromocionesAplicadas", item);
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        /// <summary>
        /// Payment terms get Factura set on add and cleared on removal when they still point here.
        /// </summary>
        private void FixupTerminosPago(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (FacturaTerminoPago item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("TerminosPago", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (FacturaTerminoPago item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("TerminosPago", item);
                    }
                }
            }
        }
        /// <summary>
        /// The back-reference set here is DocDevolucionIVAPromo, not Factura, so these payments
        /// keep their own Factura link unchanged.
        /// </summary>
        private void FixupMediosPagoDevuelveIVA(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (FacturaMedioPago item in e.NewItems)
                {
                    item.DocDevolucionIVAPromo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MediosPagoDevuelveIVA", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (FacturaMedioPago item in e.OldItems)
                {
                    if ((item.DocDevolucionIVAPromo == this))
                    {
                        item.DocDevolucionIVAPromo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MediosPagoDevuelveIVA", item);
                    }
                }
            }
        }
        /// <summary>
        /// Same DocDevolucionIVAPromo handling for ReciboMedioPago items.
        /// </summary>
        private void FixupRecibosMedioPagoDevIVA(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (ReciboMedioPago item in e.NewItems)
                {
                    item.DocDevolucionIVAPromo = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RecibosMedioPagoDevIVA", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (ReciboMedioPago item in e.OldItems)
                {
                    if ((item.DocDevolucionIVAPromo == this))
                    {
                        item.DocDevolucionIVAPromo = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RecibosMedioPagoDevIVA", item);
                    }
                }
            }
        }
        /// <summary>
        /// Due-date entries get Factura set on add and cleared on removal when they still point
        /// here.
        /// </summary>
        private void FixupVencimientos(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (FacturaVencimiento item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Vencimientos", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (FacturaVencimiento item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Vencimientos", item);
                    }
                }
            }
        }
        /// <summary>
        /// MovimientoFidelizacion items get Factura set on add and cleared on removal when they
        /// still point here.
        /// </summary>
        private void FixupMOVIMIENTO_FIDELIZACION1(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (MovimientoFidelizacion item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("MOVIMIENTO_FIDELIZACION1", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (MovimientoFidelizacion item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("MOVIMIENTO_FIDELIZACION1", item);
                    }
                }
            }
        }
        /// <summary>
        /// OrdenWeb items get Factura set on add and cleared on removal when they still point here.
        /// </summary>
        private void FixupOrden_Web(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if ((e.NewItems != null))
            {
                foreach (OrdenWeb item in e.NewItems)
                {
                    item.Factura = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if ((item.ChangeTracker.ChangeTrackingEnabled == false))
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Orden_Web", item);
                    }
                }
            }
            if ((e.OldItems != null))
            {
                foreach (OrdenWeb item in e.OldItems)
                {
                    if ((item.Factura == this))
                    {
                        item.Factura = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Orden_Web", item);
                    }
                }
            }
        }
        /// <summary>
        /// Hash code from the ID once it is positive, so ID 42 gives 42; an entity with ID 0 or
        /// less uses the base hash, which means the value changes when a positive ID is assigned.
        /// </summary>
        public override int GetHashCode()
        {
            if ((this.ID > 0))
                return (int)(this.ID);
			return base.GetHashCode();
        }
    }
}
