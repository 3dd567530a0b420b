namespace MileLio.Entities
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons.Exceptions;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContractAttribute(IsReference=true)]
    public class VWFacturas : IObjectWithChangeTracker, INotifyPropertyChanged, ISTAuditableEntity
    {
        private long _iDDocumento;

        private Nullable<long> _iDCliente;

        private string _clienteNombre;

        private string _clienteRetailApellido;

        private string _clienteEmpresa;

        private bool _suspendida;

        private Nullable<System.DateTime> _fechaImpresion;

        private System.DateTime _fechaDocumento;

        private Nullable<long> _iDMoneda;

        private string _serieInterna;

        private Nullable<long> _numeroInterno;

        private string _seriePreImpresaVia1;

        private Nullable<long> _numeroPreImpresoVia1;

        private long _iDSucursal;

        private string _sucursalNombre;

        private long _iDTipoDocumento;

        private double _descuento;

        private decimal _monto;

        private decimal _totalImpuestos;

        private decimal _totalDescuentos;

        private decimal _totalDescuentosSinIVA;

        private decimal _totalFinalIVAInc;

        private decimal _redondeo;

        private decimal _recargo;

        private long _iDVendedor;

        private string _vendedorNombreUsuario;

        private Nullable<System.DateTime> _ultimaReimpresion;

        private Nullable<long> _iDFacturaLinea;

        private Nullable<double> _lineaCantidad;

        private string _lineaSKUEmpresaCalidadNombre;

        private string _lineaSKUEmpersaCodigoBarras;

        private string _lineaProductoNombre;

        private string _lienaTalleValor1;

        private string _lienaTalleValor2;

        private string _lienaTalleValor3;

        private Nullable<decimal> _totalLinea;

        private string _textoLinea;

        private Nullable<bool> _lineaSKUEmpresaEsSaldo;

        private Nullable<int> _tMedioPagoTipo;

        private Nullable<decimal> _medioPagoMonto;

        private string _medioPagoDescripcion;

        private Nullable<long> _iDValeAutogenerado;

        private Nullable<decimal> _valeAutogeneradoMontoIVAInc;

        private string _valeAutogeneradoSerieInterna;

        private Nullable<long> _valeAutogeneradoNumeroInterno;

        private Nullable<long> _iDValeVendido;

        private Nullable<decimal> _valeVendidoMontoIVAInc;

        private string _valeVendidoSerieInterna;

        private Nullable<long> _valeVendidoNumeroInterno;

        private int _tTipoFactura;

        private Nullable<long> _iDPOS;

        private Nullable<long> _medioPagoID;

        private string _observaciones;

        private string _numRegImpositivo;

        private string _mensaje;

        private string _empresaNombre;

        private string _nroRegImpositivoSucursal;

        private string _sucursalDireccionCalle;

        private string _sucursalDireccionNumero;

        private string _sucursalDireccionApto;

        private string _cajeroNombre;

        private long _cajeroNumero;

        private long _vendedorNumero;

        private int _pOSNumero;

        private string _tarjetaFidelizacionNombre;

        private Nullable<decimal> _tarjetaFidelizacionPuntos;

        private Nullable<decimal> _lineaPrecioUnitario;

        private Nullable<decimal> _lineaDescuento;

        private Nullable<long> _lineaIDFacturaOrigenVenta;

        private Nullable<bool> _lineaCambiarPrecio;

        private Nullable<bool> _lineaCambiarDescripcion;

        private Nullable<decimal> _lineaImpuesto;

        private Nullable<decimal> _medioPagoValeMontoIVAInc;

        private Nullable<double> _medioPagoValeTasaImpuestoIVA;

        private string _medioPagoTipoNombre;

        private Nullable<long> _medioPagoTCNroTarjetaCredito;

        private Nullable<int> _medioPagoTCLote;

        private string _medioPagoTCNroDocIdentidad;

        private string _medioPagoTCTitularTarjeta;

        private string _medioPagoTCNumeroTicket;

        private string _cajeroApellido;

        private string _vendedorApellido;

        private Nullable<System.DateTime> _valeAutogeneradoVencimiento;

        private Nullable<System.DateTime> _valeVendidoVencimiento;

        private Nullable<decimal> _valeAutogeneradoMontoSinIVA;

        private Nullable<decimal> _valeVendidoMontoSinIVA;

        private Nullable<decimal> _medioPagoValeMontoSinIVA;

        private string _medioPagoTCNombreTarjeta;

        private Nullable<int> _medioPagoTCCuotasPlan;

        private bool _manual;

        private string _sucursalCodigoValidacionTC;

        private string _empresaNroRegistroImpositivo;

        private string _facturaAnulacionSerieInterna;

        private Nullable<long> _facturaAnulacionNumeroInterno;

        private string _sucursalTelefono1;

        private string _sucursalTelefono2;

        private Nullable<long> _medioPagoValeID;

        private Nullable<bool> _medioPagoTCCodigoAutorizacionExterna;

        private string _valeVendidoComentarios;

        private decimal _totalNetoSinIVA;

        private string _medioPagoTCAutorizacion;

        private string _versionApp;

        private string _clienteNroDocumento;

        private Nullable<decimal> _medioPagoValorCotizacion;

        private string _medioPagoTCCodigoTarjeta;

        private Nullable<int> _tClienteCondicionIVA;

        private Nullable<long> _clienteIDTipoDocIdentidad;

        private string _direccion;

        private decimal _valorCotizacion;

        private Nullable<long> _facturaAnulacionID;

        private long _iDArqueoApertura;

        private Nullable<long> _iDCajaAcumula;

        private string _cajaAcumulaNombre;

        private decimal _descuentoTotalUsuarioSinIVA;

        private decimal _descuentoTotalPromoFinancierasIVAInc;

        private decimal _descuentoTotalPromoReglasSinIVA;

        private decimal _descuentoTotalPromoReglasIVAInc;

        private double _descuentoPromoReglas;

        private double _descuentoTotalPorcentaje;

        private Nullable<double> _lineaDescuentoPromoReglas;

        private double _factorPuntosGeneradosPromociones;

        private Nullable<double> _lineaFactorPuntosGeneradosPromociones;

        private string _medioPagoTCCodComercio;

        private Nullable<int> _medioPagoTCEsDebito;

        private string _terminoPagoDescripcion;

        private Nullable<decimal> _terminoPagoMonto;

        private Nullable<decimal> _terminoPagoValorCotizacion;

        private string _terminoPagoTerminoPagoCodigo;

        private string _terminoPagoTerminoPagoNombre;

        private Nullable<long> _terminoPagoIDTerminoPago;

        private Nullable<long> _terminoPagoIDMoneda;

        private Nullable<long> _terminoPagoID;

        private Nullable<bool> _medioPagoTCAutorizacionManual;

        private long _iDEmpresa;

        private Nullable<decimal> _importePendiente;

        private string _ordenCompraCliente;

        private string _lineaTextoLote;

        private string _lineaComentario;

        private Nullable<long> _medioPagoIDMoneda;

        private Nullable<long> _valeAutogeneradoIDTipoDocumento;

        private Nullable<long> _valeAutogeneradoIDMoneda;

        private Nullable<long> _valeVendidoIDTipoDocumento;

        private Nullable<long> _valeVendidoIDMoneda;

        private string _lineaProductoCodigoInterno;

        private string _clienteMayCodigo;

        private Nullable<byte> _expoModVta;

        private Nullable<byte> _expoViaTransporte;

        private string _expoClausulaVta;

        private Nullable<decimal> _medioPagoTCMontoInteres;

        private Nullable<long> _lineaSKUEmpresa;

        private Nullable<System.DateTime> _tarjetaFidelizacionVencimiento;

        private Nullable<decimal> _descuentoTotalPuntosIVAInc;

        private Nullable<long> _iDSucursalVenta;

        private string _sucursalVentaNombre;

        private Nullable<long> _iDEnvioVenta;

        private string _canalVenta;

        private Nullable<int> _rubro_Interfaz_Shopping;

        private string _intervencionInterfaz;

        private Nullable<decimal> _tarjetaFidelizacionTasaConversionMLPuntos;

        private Nullable<decimal> _tarjetaFidelizacionTasaConversionPuntosML;

        private Nullable<decimal> _cotizacionUSD;

        private Nullable<System.DateTime> _periodoFacturacion;

        private Nullable<double> _lineaProductoTasaImpuestoInterno;

        [DebuggerNonUserCode()]
        public MileLio.Commons.Utils.TipoMPago MedioPagoTipo
        {
            get
            {
                return (MileLio.Commons.Utils.TipoMPago)this.tMedioPagoTipo.Value;
            }
        }

        [DebuggerNonUserCode()]
        public MileLio.Commons.Utils.TipoFactura Tipo
        {
            get
            {
                return (MileLio.Commons.Utils.TipoFactura)this.tTipoFactura;
            }
        }

        [DebuggerNonUserCode()]
        public MileLio.Commons.Utils.CondicionIVA ClienteCondicionIVA
        {
            get
            {
                return (MileLio.Commons.Utils.CondicionIVA)this.tClienteCondicionIVA.Value;
            }
            set
            {
                this.tClienteCondicionIVA = (int)value;
            }
        }

        public MileLio.Commons.Utils.CondicionIVA TipoDocumentoCondicionIVA { get; set; }

        [DebuggerNonUserCode()]
        public byte[] RowVersion
        {
            get
            {
                return null;
            }
        }

        [DebuggerNonUserCode()]
        public long UsrCreacion { get; set; }

        [DebuggerNonUserCode()]
        public long? UsrModificacion { get; set; }

        [DebuggerNonUserCode()]
        public System.DateTime FechaCreacion { get; set; }

        [DebuggerNonUserCode()]
        public System.DateTime? FechaModificacion { get; set; }

        [DebuggerNonUserCode()]
        public string SerieYNumeroFacturaAnulacion
        {
            get
            {
                if ((this.FacturaAnulacionNumeroInterno.HasValue == true))
                {
                    return MileLio.Entities.Documento.GetSerieYNumero(this.FacturaAnulacionSerieInterna, this.FacturaAnulacionNumeroInterno);
                }
                else
                {
                    return "";
                }
            }
        }

        [IgnoreDataMember()]
        [DebuggerNonUserCode()]
        public long ID
        {
            get
            {
                throw new ErrorDeProgramacionException("La entidad 'VWFacturas' tiene una clave compuesta, y por lo tanto no se puede llamar a la propiedad 'ID'");
            }
        }

        [DataMember()]
        [DebuggerNonUserCode()]
        public static bool StaticHasOnePropertyID
        {
            get
            {
                return false;
            }
        }

        [DebuggerNonUserCode()]
        public bool HasOnePropertyID
        {
            get
            {
                return VWFacturas.StaticHasOnePropertyID;
            }
        }

        [DebuggerNonUserCode()]
        public string IDPropertyName
        {
            get
            {
                throw new ErrorDeProgramacionException("La entidad 'VWFacturas' tiene una clave compuesta, y por lo tanto no se puede llamar a 'IDPropertyName'");
            }
        }

        /// <summary>
        /// There are no comments for Property IDDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDDocumento
        {
            get
            {
                return _iDDocumento;
            }
            set
            {
                if ((_iDDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDDocumento", _iDDocumento);
                    _iDDocumento = value;
                    this.OnPropertyChanged("IDDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDCliente in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDCliente
        {
            get
            {
                return _iDCliente;
            }
            set
            {
                if ((_iDCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    this.OnPropertyChanged("IDCliente");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ClienteNombre
        {
            get
            {
                return _clienteNombre;
            }
            set
            {
                if ((_clienteNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteNombre", _clienteNombre);
                    _clienteNombre = value;
                    this.OnPropertyChanged("ClienteNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteRetailApellido in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ClienteRetailApellido
        {
            get
            {
                return _clienteRetailApellido;
            }
            set
            {
                if ((_clienteRetailApellido != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteRetailApellido", _clienteRetailApellido);
                    _clienteRetailApellido = value;
                    this.OnPropertyChanged("ClienteRetailApellido");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteEmpresa in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ClienteEmpresa
        {
            get
            {
                return _clienteEmpresa;
            }
            set
            {
                if ((_clienteEmpresa != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteEmpresa", _clienteEmpresa);
                    _clienteEmpresa = value;
                    this.OnPropertyChanged("ClienteEmpresa");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Suspendida in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public bool Suspendida
        {
            get
            {
                return _suspendida;
            }
            set
            {
                if ((_suspendida != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Suspendida' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _suspendida = value;
                    this.OnPropertyChanged("Suspendida");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FechaImpresion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> FechaImpresion
        {
            get
            {
                return _fechaImpresion;
            }
            set
            {
                if ((_fechaImpresion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FechaImpresion", _fechaImpresion);
                    _fechaImpresion = value;
                    this.OnPropertyChanged("FechaImpresion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FechaDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public System.DateTime FechaDocumento
        {
            get
            {
                return _fechaDocumento;
            }
            set
            {
                if ((_fechaDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FechaDocumento", _fechaDocumento);
                    _fechaDocumento = value;
                    this.OnPropertyChanged("FechaDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDMoneda in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDMoneda
        {
            get
            {
                return _iDMoneda;
            }
            set
            {
                if ((_iDMoneda != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    _iDMoneda = value;
                    this.OnPropertyChanged("IDMoneda");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SerieInterna in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SerieInterna
        {
            get
            {
                return _serieInterna;
            }
            set
            {
                if ((_serieInterna != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SerieInterna", _serieInterna);
                    _serieInterna = value;
                    this.OnPropertyChanged("SerieInterna");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property NumeroInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> NumeroInterno
        {
            get
            {
                return _numeroInterno;
            }
            set
            {
                if ((_numeroInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NumeroInterno", _numeroInterno);
                    _numeroInterno = value;
                    this.OnPropertyChanged("NumeroInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SeriePreImpresaVia1 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SeriePreImpresaVia1
        {
            get
            {
                return _seriePreImpresaVia1;
            }
            set
            {
                if ((_seriePreImpresaVia1 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SeriePreImpresaVia1", _seriePreImpresaVia1);
                    _seriePreImpresaVia1 = value;
                    this.OnPropertyChanged("SeriePreImpresaVia1");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property NumeroPreImpresoVia1 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> NumeroPreImpresoVia1
        {
            get
            {
                return _numeroPreImpresoVia1;
            }
            set
            {
                if ((_numeroPreImpresoVia1 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NumeroPreImpresoVia1", _numeroPreImpresoVia1);
                    _numeroPreImpresoVia1 = value;
                    this.OnPropertyChanged("NumeroPreImpresoVia1");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDSucursal in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDSucursal
        {
            get
            {
                return _iDSucursal;
            }
            set
            {
                if ((_iDSucursal != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    this.OnPropertyChanged("IDSucursal");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalNombre
        {
            get
            {
                return _sucursalNombre;
            }
            set
            {
                if ((_sucursalNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalNombre", _sucursalNombre);
                    _sucursalNombre = value;
                    this.OnPropertyChanged("SucursalNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDTipoDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDTipoDocumento
        {
            get
            {
                return _iDTipoDocumento;
            }
            set
            {
                if ((_iDTipoDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    _iDTipoDocumento = value;
                    this.OnPropertyChanged("IDTipoDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Descuento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public double Descuento
        {
            get
            {
                return _descuento;
            }
            set
            {
                if ((_descuento != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Descuento' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuento = value;
                    this.OnPropertyChanged("Descuento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Monto in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal Monto
        {
            get
            {
                return _monto;
            }
            set
            {
                if ((_monto != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Monto' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _monto = value;
                    this.OnPropertyChanged("Monto");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalImpuestos in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal TotalImpuestos
        {
            get
            {
                return _totalImpuestos;
            }
            set
            {
                if ((_totalImpuestos != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'TotalImpuestos' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _totalImpuestos = value;
                    this.OnPropertyChanged("TotalImpuestos");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalDescuentos in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal TotalDescuentos
        {
            get
            {
                return _totalDescuentos;
            }
            set
            {
                if ((_totalDescuentos != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'TotalDescuentos' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _totalDescuentos = value;
                    this.OnPropertyChanged("TotalDescuentos");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalDescuentosSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal TotalDescuentosSinIVA
        {
            get
            {
                return _totalDescuentosSinIVA;
            }
            set
            {
                if ((_totalDescuentosSinIVA != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'TotalDescuentosSinIVA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _totalDescuentosSinIVA = value;
                    this.OnPropertyChanged("TotalDescuentosSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalFinalIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal TotalFinalIVAInc
        {
            get
            {
                return _totalFinalIVAInc;
            }
            set
            {
                if ((_totalFinalIVAInc != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'TotalFinalIVAInc' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _totalFinalIVAInc = value;
                    this.OnPropertyChanged("TotalFinalIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Redondeo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal Redondeo
        {
            get
            {
                return _redondeo;
            }
            set
            {
                if ((_redondeo != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Redondeo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _redondeo = value;
                    this.OnPropertyChanged("Redondeo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Recargo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal Recargo
        {
            get
            {
                return _recargo;
            }
            set
            {
                if ((_recargo != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Recargo' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _recargo = value;
                    this.OnPropertyChanged("Recargo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDVendedor in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDVendedor
        {
            get
            {
                return _iDVendedor;
            }
            set
            {
                if ((_iDVendedor != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'IDVendedor' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDVendedor = value;
                    this.OnPropertyChanged("IDVendedor");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property VendedorNombreUsuario in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string VendedorNombreUsuario
        {
            get
            {
                return _vendedorNombreUsuario;
            }
            set
            {
                if ((_vendedorNombreUsuario != value))
                {
                    this.ChangeTracker.RecordOriginalValue("VendedorNombreUsuario", _vendedorNombreUsuario);
                    _vendedorNombreUsuario = value;
                    this.OnPropertyChanged("VendedorNombreUsuario");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property UltimaReimpresion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> UltimaReimpresion
        {
            get
            {
                return _ultimaReimpresion;
            }
            set
            {
                if ((_ultimaReimpresion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("UltimaReimpresion", _ultimaReimpresion);
                    _ultimaReimpresion = value;
                    this.OnPropertyChanged("UltimaReimpresion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDFacturaLinea in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDFacturaLinea
        {
            get
            {
                return _iDFacturaLinea;
            }
            set
            {
                if ((_iDFacturaLinea != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDFacturaLinea", _iDFacturaLinea);
                    _iDFacturaLinea = value;
                    this.OnPropertyChanged("IDFacturaLinea");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaCantidad in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<double> LineaCantidad
        {
            get
            {
                return _lineaCantidad;
            }
            set
            {
                if ((_lineaCantidad != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaCantidad", _lineaCantidad);
                    _lineaCantidad = value;
                    this.OnPropertyChanged("LineaCantidad");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaSKUEmpresaCalidadNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaSKUEmpresaCalidadNombre
        {
            get
            {
                return _lineaSKUEmpresaCalidadNombre;
            }
            set
            {
                if ((_lineaSKUEmpresaCalidadNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaSKUEmpresaCalidadNombre", _lineaSKUEmpresaCalidadNombre);
                    _lineaSKUEmpresaCalidadNombre = value;
                    this.OnPropertyChanged("LineaSKUEmpresaCalidadNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaSKUEmpersaCodigoBarras in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaSKUEmpersaCodigoBarras
        {
            get
            {
                return _lineaSKUEmpersaCodigoBarras;
            }
            set
            {
                if ((_lineaSKUEmpersaCodigoBarras != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaSKUEmpersaCodigoBarras", _lineaSKUEmpersaCodigoBarras);
                    _lineaSKUEmpersaCodigoBarras = value;
                    this.OnPropertyChanged("LineaSKUEmpersaCodigoBarras");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaProductoNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaProductoNombre
        {
            get
            {
                return _lineaProductoNombre;
            }
            set
            {
                if ((_lineaProductoNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaProductoNombre", _lineaProductoNombre);
                    _lineaProductoNombre = value;
                    this.OnPropertyChanged("LineaProductoNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LienaTalleValor1 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LienaTalleValor1
        {
            get
            {
                return _lienaTalleValor1;
            }
            set
            {
                if ((_lienaTalleValor1 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LienaTalleValor1", _lienaTalleValor1);
                    _lienaTalleValor1 = value;
                    this.OnPropertyChanged("LienaTalleValor1");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LienaTalleValor2 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LienaTalleValor2
        {
            get
            {
                return _lienaTalleValor2;
            }
            set
            {
                if ((_lienaTalleValor2 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LienaTalleValor2", _lienaTalleValor2);
                    _lienaTalleValor2 = value;
                    this.OnPropertyChanged("LienaTalleValor2");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LienaTalleValor3 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LienaTalleValor3
        {
            get
            {
                return _lienaTalleValor3;
            }
            set
            {
                if ((_lienaTalleValor3 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LienaTalleValor3", _lienaTalleValor3);
                    _lienaTalleValor3 = value;
                    this.OnPropertyChanged("LienaTalleValor3");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalLinea in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TotalLinea
        {
            get
            {
                return _totalLinea;
            }
            set
            {
                if ((_totalLinea != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TotalLinea", _totalLinea);
                    _totalLinea = value;
                    this.OnPropertyChanged("TotalLinea");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TextoLinea in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string TextoLinea
        {
            get
            {
                return _textoLinea;
            }
            set
            {
                if ((_textoLinea != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TextoLinea", _textoLinea);
                    _textoLinea = value;
                    this.OnPropertyChanged("TextoLinea");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaSKUEmpresaEsSaldo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<bool> LineaSKUEmpresaEsSaldo
        {
            get
            {
                return _lineaSKUEmpresaEsSaldo;
            }
            set
            {
                if ((_lineaSKUEmpresaEsSaldo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaSKUEmpresaEsSaldo", _lineaSKUEmpresaEsSaldo);
                    _lineaSKUEmpresaEsSaldo = value;
                    this.OnPropertyChanged("LineaSKUEmpresaEsSaldo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property tMedioPagoTipo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> tMedioPagoTipo
        {
            get
            {
                return _tMedioPagoTipo;
            }
            set
            {
                if ((_tMedioPagoTipo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("tMedioPagoTipo", _tMedioPagoTipo);
                    _tMedioPagoTipo = value;
                    this.OnPropertyChanged("tMedioPagoTipo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoMonto in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> MedioPagoMonto
        {
            get
            {
                return _medioPagoMonto;
            }
            set
            {
                if ((_medioPagoMonto != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoMonto", _medioPagoMonto);
                    _medioPagoMonto = value;
                    this.OnPropertyChanged("MedioPagoMonto");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoDescripcion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoDescripcion
        {
            get
            {
                return _medioPagoDescripcion;
            }
            set
            {
                if ((_medioPagoDescripcion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoDescripcion", _medioPagoDescripcion);
                    _medioPagoDescripcion = value;
                    this.OnPropertyChanged("MedioPagoDescripcion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDValeAutogenerado in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDValeAutogenerado
        {
            get
            {
                return _iDValeAutogenerado;
            }
            set
            {
                if ((_iDValeAutogenerado != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDValeAutogenerado", _iDValeAutogenerado);
                    _iDValeAutogenerado = value;
                    this.OnPropertyChanged("IDValeAutogenerado");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoMontoIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> ValeAutogeneradoMontoIVAInc
        {
            get
            {
                return _valeAutogeneradoMontoIVAInc;
            }
            set
            {
                if ((_valeAutogeneradoMontoIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoMontoIVAInc", _valeAutogeneradoMontoIVAInc);
                    _valeAutogeneradoMontoIVAInc = value;
                    this.OnPropertyChanged("ValeAutogeneradoMontoIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoSerieInterna in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ValeAutogeneradoSerieInterna
        {
            get
            {
                return _valeAutogeneradoSerieInterna;
            }
            set
            {
                if ((_valeAutogeneradoSerieInterna != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoSerieInterna", _valeAutogeneradoSerieInterna);
                    _valeAutogeneradoSerieInterna = value;
                    this.OnPropertyChanged("ValeAutogeneradoSerieInterna");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoNumeroInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeAutogeneradoNumeroInterno
        {
            get
            {
                return _valeAutogeneradoNumeroInterno;
            }
            set
            {
                if ((_valeAutogeneradoNumeroInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoNumeroInterno", _valeAutogeneradoNumeroInterno);
                    _valeAutogeneradoNumeroInterno = value;
                    this.OnPropertyChanged("ValeAutogeneradoNumeroInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDValeVendido in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDValeVendido
        {
            get
            {
                return _iDValeVendido;
            }
            set
            {
                if ((_iDValeVendido != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDValeVendido", _iDValeVendido);
                    _iDValeVendido = value;
                    this.OnPropertyChanged("IDValeVendido");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoMontoIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> ValeVendidoMontoIVAInc
        {
            get
            {
                return _valeVendidoMontoIVAInc;
            }
            set
            {
                if ((_valeVendidoMontoIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoMontoIVAInc", _valeVendidoMontoIVAInc);
                    _valeVendidoMontoIVAInc = value;
                    this.OnPropertyChanged("ValeVendidoMontoIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoSerieInterna in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ValeVendidoSerieInterna
        {
            get
            {
                return _valeVendidoSerieInterna;
            }
            set
            {
                if ((_valeVendidoSerieInterna != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoSerieInterna", _valeVendidoSerieInterna);
                    _valeVendidoSerieInterna = value;
                    this.OnPropertyChanged("ValeVendidoSerieInterna");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoNumeroInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeVendidoNumeroInterno
        {
            get
            {
                return _valeVendidoNumeroInterno;
            }
            set
            {
                if ((_valeVendidoNumeroInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoNumeroInterno", _valeVendidoNumeroInterno);
                    _valeVendidoNumeroInterno = value;
                    this.OnPropertyChanged("ValeVendidoNumeroInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property tTipoFactura in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public int tTipoFactura
        {
            get
            {
                return _tTipoFactura;
            }
            set
            {
                if ((_tTipoFactura != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'tTipoFactura' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _tTipoFactura = value;
                    this.OnPropertyChanged("tTipoFactura");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDPOS in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDPOS
        {
            get
            {
                return _iDPOS;
            }
            set
            {
                if ((_iDPOS != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDPOS", _iDPOS);
                    _iDPOS = value;
                    this.OnPropertyChanged("IDPOS");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoID in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> MedioPagoID
        {
            get
            {
                return _medioPagoID;
            }
            set
            {
                if ((_medioPagoID != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoID", _medioPagoID);
                    _medioPagoID = value;
                    this.OnPropertyChanged("MedioPagoID");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Observaciones in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string Observaciones
        {
            get
            {
                return _observaciones;
            }
            set
            {
                if ((_observaciones != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    this.OnPropertyChanged("Observaciones");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property NumRegImpositivo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string NumRegImpositivo
        {
            get
            {
                return _numRegImpositivo;
            }
            set
            {
                if ((_numRegImpositivo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NumRegImpositivo", _numRegImpositivo);
                    _numRegImpositivo = value;
                    this.OnPropertyChanged("NumRegImpositivo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Mensaje in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string Mensaje
        {
            get
            {
                return _mensaje;
            }
            set
            {
                if ((_mensaje != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Mensaje", _mensaje);
                    _mensaje = value;
                    this.OnPropertyChanged("Mensaje");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property EmpresaNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string EmpresaNombre
        {
            get
            {
                return _empresaNombre;
            }
            set
            {
                if ((_empresaNombre != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'EmpresaNombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _empresaNombre = value;
                    this.OnPropertyChanged("EmpresaNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property NroRegImpositivoSucursal in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string NroRegImpositivoSucursal
        {
            get
            {
                return _nroRegImpositivoSucursal;
            }
            set
            {
                if ((_nroRegImpositivoSucursal != value))
                {
                    this.ChangeTracker.RecordOriginalValue("NroRegImpositivoSucursal", _nroRegImpositivoSucursal);
                    _nroRegImpositivoSucursal = value;
                    this.OnPropertyChanged("NroRegImpositivoSucursal");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalDireccionCalle in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalDireccionCalle
        {
            get
            {
                return _sucursalDireccionCalle;
            }
            set
            {
                if ((_sucursalDireccionCalle != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalDireccionCalle", _sucursalDireccionCalle);
                    _sucursalDireccionCalle = value;
                    this.OnPropertyChanged("SucursalDireccionCalle");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalDireccionNumero in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalDireccionNumero
        {
            get
            {
                return _sucursalDireccionNumero;
            }
            set
            {
                if ((_sucursalDireccionNumero != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalDireccionNumero", _sucursalDireccionNumero);
                    _sucursalDireccionNumero = value;
                    this.OnPropertyChanged("SucursalDireccionNumero");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalDireccionApto in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalDireccionApto
        {
            get
            {
                return _sucursalDireccionApto;
            }
            set
            {
                if ((_sucursalDireccionApto != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalDireccionApto", _sucursalDireccionApto);
                    _sucursalDireccionApto = value;
                    this.OnPropertyChanged("SucursalDireccionApto");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CajeroNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string CajeroNombre
        {
            get
            {
                return _cajeroNombre;
            }
            set
            {
                if ((_cajeroNombre != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'CajeroNombre' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _cajeroNombre = value;
                    this.OnPropertyChanged("CajeroNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CajeroNumero in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long CajeroNumero
        {
            get
            {
                return _cajeroNumero;
            }
            set
            {
                if ((_cajeroNumero != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'CajeroNumero' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _cajeroNumero = value;
                    this.OnPropertyChanged("CajeroNumero");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property VendedorNumero in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long VendedorNumero
        {
            get
            {
                return _vendedorNumero;
            }
            set
            {
                if ((_vendedorNumero != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'VendedorNumero' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _vendedorNumero = value;
                    this.OnPropertyChanged("VendedorNumero");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property POSNumero in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public int POSNumero
        {
            get
            {
                return _pOSNumero;
            }
            set
            {
                if ((_pOSNumero != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'POSNumero' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _pOSNumero = value;
                    this.OnPropertyChanged("POSNumero");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TarjetaFidelizacionNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string TarjetaFidelizacionNombre
        {
            get
            {
                return _tarjetaFidelizacionNombre;
            }
            set
            {
                if ((_tarjetaFidelizacionNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TarjetaFidelizacionNombre", _tarjetaFidelizacionNombre);
                    _tarjetaFidelizacionNombre = value;
                    this.OnPropertyChanged("TarjetaFidelizacionNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TarjetaFidelizacionPuntos in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TarjetaFidelizacionPuntos
        {
            get
            {
                return _tarjetaFidelizacionPuntos;
            }
            set
            {
                if ((_tarjetaFidelizacionPuntos != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TarjetaFidelizacionPuntos", _tarjetaFidelizacionPuntos);
                    _tarjetaFidelizacionPuntos = value;
                    this.OnPropertyChanged("TarjetaFidelizacionPuntos");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaPrecioUnitario in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> LineaPrecioUnitario
        {
            get
            {
                return _lineaPrecioUnitario;
            }
            set
            {
                if ((_lineaPrecioUnitario != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaPrecioUnitario", _lineaPrecioUnitario);
                    _lineaPrecioUnitario = value;
                    this.OnPropertyChanged("LineaPrecioUnitario");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaDescuento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> LineaDescuento
        {
            get
            {
                return _lineaDescuento;
            }
            set
            {
                if ((_lineaDescuento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaDescuento", _lineaDescuento);
                    _lineaDescuento = value;
                    this.OnPropertyChanged("LineaDescuento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaIDFacturaOrigenVenta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> LineaIDFacturaOrigenVenta
        {
            get
            {
                return _lineaIDFacturaOrigenVenta;
            }
            set
            {
                if ((_lineaIDFacturaOrigenVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaIDFacturaOrigenVenta", _lineaIDFacturaOrigenVenta);
                    _lineaIDFacturaOrigenVenta = value;
                    this.OnPropertyChanged("LineaIDFacturaOrigenVenta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaCambiarPrecio in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<bool> LineaCambiarPrecio
        {
            get
            {
                return _lineaCambiarPrecio;
            }
            set
            {
                if ((_lineaCambiarPrecio != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaCambiarPrecio", _lineaCambiarPrecio);
                    _lineaCambiarPrecio = value;
                    this.OnPropertyChanged("LineaCambiarPrecio");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaCambiarDescripcion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<bool> LineaCambiarDescripcion
        {
            get
            {
                return _lineaCambiarDescripcion;
            }
            set
            {
                if ((_lineaCambiarDescripcion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaCambiarDescripcion", _lineaCambiarDescripcion);
                    _lineaCambiarDescripcion = value;
                    this.OnPropertyChanged("LineaCambiarDescripcion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaImpuesto in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> LineaImpuesto
        {
            get
            {
                return _lineaImpuesto;
            }
            set
            {
                if ((_lineaImpuesto != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaImpuesto", _lineaImpuesto);
                    _lineaImpuesto = value;
                    this.OnPropertyChanged("LineaImpuesto");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoValeMontoIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> MedioPagoValeMontoIVAInc
        {
            get
            {
                return _medioPagoValeMontoIVAInc;
            }
            set
            {
                if ((_medioPagoValeMontoIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoValeMontoIVAInc", _medioPagoValeMontoIVAInc);
                    _medioPagoValeMontoIVAInc = value;
                    this.OnPropertyChanged("MedioPagoValeMontoIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoValeTasaImpuestoIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<double> MedioPagoValeTasaImpuestoIVA
        {
            get
            {
                return _medioPagoValeTasaImpuestoIVA;
            }
            set
            {
                if ((_medioPagoValeTasaImpuestoIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoValeTasaImpuestoIVA", _medioPagoValeTasaImpuestoIVA);
                    _medioPagoValeTasaImpuestoIVA = value;
                    this.OnPropertyChanged("MedioPagoValeTasaImpuestoIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTipoNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTipoNombre
        {
            get
            {
                return _medioPagoTipoNombre;
            }
            set
            {
                if ((_medioPagoTipoNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTipoNombre", _medioPagoTipoNombre);
                    _medioPagoTipoNombre = value;
                    this.OnPropertyChanged("MedioPagoTipoNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCNroTarjetaCredito in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> MedioPagoTCNroTarjetaCredito
        {
            get
            {
                return _medioPagoTCNroTarjetaCredito;
            }
            set
            {
                if ((_medioPagoTCNroTarjetaCredito != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCNroTarjetaCredito", _medioPagoTCNroTarjetaCredito);
                    _medioPagoTCNroTarjetaCredito = value;
                    this.OnPropertyChanged("MedioPagoTCNroTarjetaCredito");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCLote in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> MedioPagoTCLote
        {
            get
            {
                return _medioPagoTCLote;
            }
            set
            {
                if ((_medioPagoTCLote != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCLote", _medioPagoTCLote);
                    _medioPagoTCLote = value;
                    this.OnPropertyChanged("MedioPagoTCLote");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCNroDocIdentidad in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCNroDocIdentidad
        {
            get
            {
                return _medioPagoTCNroDocIdentidad;
            }
            set
            {
                if ((_medioPagoTCNroDocIdentidad != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCNroDocIdentidad", _medioPagoTCNroDocIdentidad);
                    _medioPagoTCNroDocIdentidad = value;
                    this.OnPropertyChanged("MedioPagoTCNroDocIdentidad");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCTitularTarjeta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCTitularTarjeta
        {
            get
            {
                return _medioPagoTCTitularTarjeta;
            }
            set
            {
                if ((_medioPagoTCTitularTarjeta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCTitularTarjeta", _medioPagoTCTitularTarjeta);
                    _medioPagoTCTitularTarjeta = value;
                    this.OnPropertyChanged("MedioPagoTCTitularTarjeta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCNumeroTicket in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCNumeroTicket
        {
            get
            {
                return _medioPagoTCNumeroTicket;
            }
            set
            {
                if ((_medioPagoTCNumeroTicket != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCNumeroTicket", _medioPagoTCNumeroTicket);
                    _medioPagoTCNumeroTicket = value;
                    this.OnPropertyChanged("MedioPagoTCNumeroTicket");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CajeroApellido in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string CajeroApellido
        {
            get
            {
                return _cajeroApellido;
            }
            set
            {
                if ((_cajeroApellido != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'CajeroApellido' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _cajeroApellido = value;
                    this.OnPropertyChanged("CajeroApellido");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property VendedorApellido in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string VendedorApellido
        {
            get
            {
                return _vendedorApellido;
            }
            set
            {
                if ((_vendedorApellido != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'VendedorApellido' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _vendedorApellido = value;
                    this.OnPropertyChanged("VendedorApellido");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoVencimiento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> ValeAutogeneradoVencimiento
        {
            get
            {
                return _valeAutogeneradoVencimiento;
            }
            set
            {
                if ((_valeAutogeneradoVencimiento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoVencimiento", _valeAutogeneradoVencimiento);
                    _valeAutogeneradoVencimiento = value;
                    this.OnPropertyChanged("ValeAutogeneradoVencimiento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoVencimiento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> ValeVendidoVencimiento
        {
            get
            {
                return _valeVendidoVencimiento;
            }
            set
            {
                if ((_valeVendidoVencimiento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoVencimiento", _valeVendidoVencimiento);
                    _valeVendidoVencimiento = value;
                    this.OnPropertyChanged("ValeVendidoVencimiento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoMontoSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> ValeAutogeneradoMontoSinIVA
        {
            get
            {
                return _valeAutogeneradoMontoSinIVA;
            }
            set
            {
                if ((_valeAutogeneradoMontoSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoMontoSinIVA", _valeAutogeneradoMontoSinIVA);
                    _valeAutogeneradoMontoSinIVA = value;
                    this.OnPropertyChanged("ValeAutogeneradoMontoSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoMontoSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> ValeVendidoMontoSinIVA
        {
            get
            {
                return _valeVendidoMontoSinIVA;
            }
            set
            {
                if ((_valeVendidoMontoSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoMontoSinIVA", _valeVendidoMontoSinIVA);
                    _valeVendidoMontoSinIVA = value;
                    this.OnPropertyChanged("ValeVendidoMontoSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoValeMontoSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> MedioPagoValeMontoSinIVA
        {
            get
            {
                return _medioPagoValeMontoSinIVA;
            }
            set
            {
                if ((_medioPagoValeMontoSinIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoValeMontoSinIVA", _medioPagoValeMontoSinIVA);
                    _medioPagoValeMontoSinIVA = value;
                    this.OnPropertyChanged("MedioPagoValeMontoSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCNombreTarjeta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCNombreTarjeta
        {
            get
            {
                return _medioPagoTCNombreTarjeta;
            }
            set
            {
                if ((_medioPagoTCNombreTarjeta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCNombreTarjeta", _medioPagoTCNombreTarjeta);
                    _medioPagoTCNombreTarjeta = value;
                    this.OnPropertyChanged("MedioPagoTCNombreTarjeta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCCuotasPlan in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> MedioPagoTCCuotasPlan
        {
            get
            {
                return _medioPagoTCCuotasPlan;
            }
            set
            {
                if ((_medioPagoTCCuotasPlan != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCCuotasPlan", _medioPagoTCCuotasPlan);
                    _medioPagoTCCuotasPlan = value;
                    this.OnPropertyChanged("MedioPagoTCCuotasPlan");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Manual in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public bool Manual
        {
            get
            {
                return _manual;
            }
            set
            {
                if ((_manual != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'Manual' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _manual = value;
                    this.OnPropertyChanged("Manual");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalCodigoValidacionTC in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalCodigoValidacionTC
        {
            get
            {
                return _sucursalCodigoValidacionTC;
            }
            set
            {
                if ((_sucursalCodigoValidacionTC != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalCodigoValidacionTC", _sucursalCodigoValidacionTC);
                    _sucursalCodigoValidacionTC = value;
                    this.OnPropertyChanged("SucursalCodigoValidacionTC");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property EmpresaNroRegistroImpositivo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string EmpresaNroRegistroImpositivo
        {
            get
            {
                return _empresaNroRegistroImpositivo;
            }
            set
            {
                if ((_empresaNroRegistroImpositivo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("EmpresaNroRegistroImpositivo", _empresaNroRegistroImpositivo);
                    _empresaNroRegistroImpositivo = value;
                    this.OnPropertyChanged("EmpresaNroRegistroImpositivo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FacturaAnulacionSerieInterna in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string FacturaAnulacionSerieInterna
        {
            get
            {
                return _facturaAnulacionSerieInterna;
            }
            set
            {
                if ((_facturaAnulacionSerieInterna != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FacturaAnulacionSerieInterna", _facturaAnulacionSerieInterna);
                    _facturaAnulacionSerieInterna = value;
                    this.OnPropertyChanged("FacturaAnulacionSerieInterna");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FacturaAnulacionNumeroInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> FacturaAnulacionNumeroInterno
        {
            get
            {
                return _facturaAnulacionNumeroInterno;
            }
            set
            {
                if ((_facturaAnulacionNumeroInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FacturaAnulacionNumeroInterno", _facturaAnulacionNumeroInterno);
                    _facturaAnulacionNumeroInterno = value;
                    this.OnPropertyChanged("FacturaAnulacionNumeroInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalTelefono1 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalTelefono1
        {
            get
            {
                return _sucursalTelefono1;
            }
            set
            {
                if ((_sucursalTelefono1 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalTelefono1", _sucursalTelefono1);
                    _sucursalTelefono1 = value;
                    this.OnPropertyChanged("SucursalTelefono1");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalTelefono2 in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalTelefono2
        {
            get
            {
                return _sucursalTelefono2;
            }
            set
            {
                if ((_sucursalTelefono2 != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalTelefono2", _sucursalTelefono2);
                    _sucursalTelefono2 = value;
                    this.OnPropertyChanged("SucursalTelefono2");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoValeID in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> MedioPagoValeID
        {
            get
            {
                return _medioPagoValeID;
            }
            set
            {
                if ((_medioPagoValeID != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoValeID", _medioPagoValeID);
                    _medioPagoValeID = value;
                    this.OnPropertyChanged("MedioPagoValeID");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCCodigoAutorizacionExterna in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<bool> MedioPagoTCCodigoAutorizacionExterna
        {
            get
            {
                return _medioPagoTCCodigoAutorizacionExterna;
            }
            set
            {
                if ((_medioPagoTCCodigoAutorizacionExterna != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCCodigoAutorizacionExterna", _medioPagoTCCodigoAutorizacionExterna);
                    _medioPagoTCCodigoAutorizacionExterna = value;
                    this.OnPropertyChanged("MedioPagoTCCodigoAutorizacionExterna");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoComentarios in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ValeVendidoComentarios
        {
            get
            {
                return _valeVendidoComentarios;
            }
            set
            {
                if ((_valeVendidoComentarios != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoComentarios", _valeVendidoComentarios);
                    _valeVendidoComentarios = value;
                    this.OnPropertyChanged("ValeVendidoComentarios");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TotalNetoSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal TotalNetoSinIVA
        {
            get
            {
                return _totalNetoSinIVA;
            }
            set
            {
                if ((_totalNetoSinIVA != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'TotalNetoSinIVA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _totalNetoSinIVA = value;
                    this.OnPropertyChanged("TotalNetoSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCAutorizacion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCAutorizacion
        {
            get
            {
                return _medioPagoTCAutorizacion;
            }
            set
            {
                if ((_medioPagoTCAutorizacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCAutorizacion", _medioPagoTCAutorizacion);
                    _medioPagoTCAutorizacion = value;
                    this.OnPropertyChanged("MedioPagoTCAutorizacion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property VersionApp in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string VersionApp
        {
            get
            {
                return _versionApp;
            }
            set
            {
                if ((_versionApp != value))
                {
                    this.ChangeTracker.RecordOriginalValue("VersionApp", _versionApp);
                    _versionApp = value;
                    this.OnPropertyChanged("VersionApp");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteNroDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ClienteNroDocumento
        {
            get
            {
                return _clienteNroDocumento;
            }
            set
            {
                if ((_clienteNroDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteNroDocumento", _clienteNroDocumento);
                    _clienteNroDocumento = value;
                    this.OnPropertyChanged("ClienteNroDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoValorCotizacion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> MedioPagoValorCotizacion
        {
            get
            {
                return _medioPagoValorCotizacion;
            }
            set
            {
                if ((_medioPagoValorCotizacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoValorCotizacion", _medioPagoValorCotizacion);
                    _medioPagoValorCotizacion = value;
                    this.OnPropertyChanged("MedioPagoValorCotizacion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCCodigoTarjeta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCCodigoTarjeta
        {
            get
            {
                return _medioPagoTCCodigoTarjeta;
            }
            set
            {
                if ((_medioPagoTCCodigoTarjeta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCCodigoTarjeta", _medioPagoTCCodigoTarjeta);
                    _medioPagoTCCodigoTarjeta = value;
                    this.OnPropertyChanged("MedioPagoTCCodigoTarjeta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property tClienteCondicionIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> tClienteCondicionIVA
        {
            get
            {
                return _tClienteCondicionIVA;
            }
            set
            {
                if ((_tClienteCondicionIVA != value))
                {
                    this.ChangeTracker.RecordOriginalValue("tClienteCondicionIVA", _tClienteCondicionIVA);
                    _tClienteCondicionIVA = value;
                    this.OnPropertyChanged("tClienteCondicionIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteIDTipoDocIdentidad in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ClienteIDTipoDocIdentidad
        {
            get
            {
                return _clienteIDTipoDocIdentidad;
            }
            set
            {
                if ((_clienteIDTipoDocIdentidad != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteIDTipoDocIdentidad", _clienteIDTipoDocIdentidad);
                    _clienteIDTipoDocIdentidad = value;
                    this.OnPropertyChanged("ClienteIDTipoDocIdentidad");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Direccion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string Direccion
        {
            get
            {
                return _direccion;
            }
            set
            {
                if ((_direccion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Direccion", _direccion);
                    _direccion = value;
                    this.OnPropertyChanged("Direccion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValorCotizacion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal ValorCotizacion
        {
            get
            {
                return _valorCotizacion;
            }
            set
            {
                if ((_valorCotizacion != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'ValorCotizacion' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _valorCotizacion = value;
                    this.OnPropertyChanged("ValorCotizacion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FacturaAnulacionID in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> FacturaAnulacionID
        {
            get
            {
                return _facturaAnulacionID;
            }
            set
            {
                if ((_facturaAnulacionID != value))
                {
                    this.ChangeTracker.RecordOriginalValue("FacturaAnulacionID", _facturaAnulacionID);
                    _facturaAnulacionID = value;
                    this.OnPropertyChanged("FacturaAnulacionID");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDArqueoApertura in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDArqueoApertura
        {
            get
            {
                return _iDArqueoApertura;
            }
            set
            {
                if ((_iDArqueoApertura != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    _iDArqueoApertura = value;
                    this.OnPropertyChanged("IDArqueoApertura");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDCajaAcumula in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDCajaAcumula
        {
            get
            {
                return _iDCajaAcumula;
            }
            set
            {
                if ((_iDCajaAcumula != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDCajaAcumula", _iDCajaAcumula);
                    _iDCajaAcumula = value;
                    this.OnPropertyChanged("IDCajaAcumula");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CajaAcumulaNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string CajaAcumulaNombre
        {
            get
            {
                return _cajaAcumulaNombre;
            }
            set
            {
                if ((_cajaAcumulaNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CajaAcumulaNombre", _cajaAcumulaNombre);
                    _cajaAcumulaNombre = value;
                    this.OnPropertyChanged("CajaAcumulaNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalUsuarioSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal DescuentoTotalUsuarioSinIVA
        {
            get
            {
                return _descuentoTotalUsuarioSinIVA;
            }
            set
            {
                if ((_descuentoTotalUsuarioSinIVA != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoTotalUsuarioSinIVA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoTotalUsuarioSinIVA = value;
                    this.OnPropertyChanged("DescuentoTotalUsuarioSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalPromoFinancierasIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal DescuentoTotalPromoFinancierasIVAInc
        {
            get
            {
                return _descuentoTotalPromoFinancierasIVAInc;
            }
            set
            {
                if ((_descuentoTotalPromoFinancierasIVAInc != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoTotalPromoFinancierasIVAInc' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoTotalPromoFinancierasIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPromoFinancierasIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalPromoReglasSinIVA in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal DescuentoTotalPromoReglasSinIVA
        {
            get
            {
                return _descuentoTotalPromoReglasSinIVA;
            }
            set
            {
                if ((_descuentoTotalPromoReglasSinIVA != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoTotalPromoReglasSinIVA' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoTotalPromoReglasSinIVA = value;
                    this.OnPropertyChanged("DescuentoTotalPromoReglasSinIVA");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalPromoReglasIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public decimal DescuentoTotalPromoReglasIVAInc
        {
            get
            {
                return _descuentoTotalPromoReglasIVAInc;
            }
            set
            {
                if ((_descuentoTotalPromoReglasIVAInc != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoTotalPromoReglasIVAInc' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoTotalPromoReglasIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPromoReglasIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoPromoReglas in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public double DescuentoPromoReglas
        {
            get
            {
                return _descuentoPromoReglas;
            }
            set
            {
                if ((_descuentoPromoReglas != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoPromoReglas' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoPromoReglas = value;
                    this.OnPropertyChanged("DescuentoPromoReglas");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalPorcentaje in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public double DescuentoTotalPorcentaje
        {
            get
            {
                return _descuentoTotalPorcentaje;
            }
            set
            {
                if ((_descuentoTotalPorcentaje != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'DescuentoTotalPorcentaje' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _descuentoTotalPorcentaje = value;
                    this.OnPropertyChanged("DescuentoTotalPorcentaje");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaDescuentoPromoReglas in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<double> LineaDescuentoPromoReglas
        {
            get
            {
                return _lineaDescuentoPromoReglas;
            }
            set
            {
                if ((_lineaDescuentoPromoReglas != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaDescuentoPromoReglas", _lineaDescuentoPromoReglas);
                    _lineaDescuentoPromoReglas = value;
                    this.OnPropertyChanged("LineaDescuentoPromoReglas");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property FactorPuntosGeneradosPromociones in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public double FactorPuntosGeneradosPromociones
        {
            get
            {
                return _factorPuntosGeneradosPromociones;
            }
            set
            {
                if ((_factorPuntosGeneradosPromociones != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'FactorPuntosGeneradosPromociones' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _factorPuntosGeneradosPromociones = value;
                    this.OnPropertyChanged("FactorPuntosGeneradosPromociones");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaFactorPuntosGeneradosPromociones in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<double> LineaFactorPuntosGeneradosPromociones
        {
            get
            {
                return _lineaFactorPuntosGeneradosPromociones;
            }
            set
            {
                if ((_lineaFactorPuntosGeneradosPromociones != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaFactorPuntosGeneradosPromociones", _lineaFactorPuntosGeneradosPromociones);
                    _lineaFactorPuntosGeneradosPromociones = value;
                    this.OnPropertyChanged("LineaFactorPuntosGeneradosPromociones");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCCodComercio in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string MedioPagoTCCodComercio
        {
            get
            {
                return _medioPagoTCCodComercio;
            }
            set
            {
                if ((_medioPagoTCCodComercio != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCCodComercio", _medioPagoTCCodComercio);
                    _medioPagoTCCodComercio = value;
                    this.OnPropertyChanged("MedioPagoTCCodComercio");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCEsDebito in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> MedioPagoTCEsDebito
        {
            get
            {
                return _medioPagoTCEsDebito;
            }
            set
            {
                if ((_medioPagoTCEsDebito != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCEsDebito", _medioPagoTCEsDebito);
                    _medioPagoTCEsDebito = value;
                    this.OnPropertyChanged("MedioPagoTCEsDebito");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoDescripcion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string TerminoPagoDescripcion
        {
            get
            {
                return _terminoPagoDescripcion;
            }
            set
            {
                if ((_terminoPagoDescripcion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoDescripcion", _terminoPagoDescripcion);
                    _terminoPagoDescripcion = value;
                    this.OnPropertyChanged("TerminoPagoDescripcion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoMonto in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TerminoPagoMonto
        {
            get
            {
                return _terminoPagoMonto;
            }
            set
            {
                if ((_terminoPagoMonto != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoMonto", _terminoPagoMonto);
                    _terminoPagoMonto = value;
                    this.OnPropertyChanged("TerminoPagoMonto");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoValorCotizacion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TerminoPagoValorCotizacion
        {
            get
            {
                return _terminoPagoValorCotizacion;
            }
            set
            {
                if ((_terminoPagoValorCotizacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoValorCotizacion", _terminoPagoValorCotizacion);
                    _terminoPagoValorCotizacion = value;
                    this.OnPropertyChanged("TerminoPagoValorCotizacion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoTerminoPagoCodigo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string TerminoPagoTerminoPagoCodigo
        {
            get
            {
                return _terminoPagoTerminoPagoCodigo;
            }
            set
            {
                if ((_terminoPagoTerminoPagoCodigo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoTerminoPagoCodigo", _terminoPagoTerminoPagoCodigo);
                    _terminoPagoTerminoPagoCodigo = value;
                    this.OnPropertyChanged("TerminoPagoTerminoPagoCodigo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoTerminoPagoNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string TerminoPagoTerminoPagoNombre
        {
            get
            {
                return _terminoPagoTerminoPagoNombre;
            }
            set
            {
                if ((_terminoPagoTerminoPagoNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoTerminoPagoNombre", _terminoPagoTerminoPagoNombre);
                    _terminoPagoTerminoPagoNombre = value;
                    this.OnPropertyChanged("TerminoPagoTerminoPagoNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoIDTerminoPago in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> TerminoPagoIDTerminoPago
        {
            get
            {
                return _terminoPagoIDTerminoPago;
            }
            set
            {
                if ((_terminoPagoIDTerminoPago != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoIDTerminoPago", _terminoPagoIDTerminoPago);
                    _terminoPagoIDTerminoPago = value;
                    this.OnPropertyChanged("TerminoPagoIDTerminoPago");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoIDMoneda in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> TerminoPagoIDMoneda
        {
            get
            {
                return _terminoPagoIDMoneda;
            }
            set
            {
                if ((_terminoPagoIDMoneda != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoIDMoneda", _terminoPagoIDMoneda);
                    _terminoPagoIDMoneda = value;
                    this.OnPropertyChanged("TerminoPagoIDMoneda");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TerminoPagoID in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> TerminoPagoID
        {
            get
            {
                return _terminoPagoID;
            }
            set
            {
                if ((_terminoPagoID != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TerminoPagoID", _terminoPagoID);
                    _terminoPagoID = value;
                    this.OnPropertyChanged("TerminoPagoID");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCAutorizacionManual in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<bool> MedioPagoTCAutorizacionManual
        {
            get
            {
                return _medioPagoTCAutorizacionManual;
            }
            set
            {
                if ((_medioPagoTCAutorizacionManual != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCAutorizacionManual", _medioPagoTCAutorizacionManual);
                    _medioPagoTCAutorizacionManual = value;
                    this.OnPropertyChanged("MedioPagoTCAutorizacionManual");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDEmpresa in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public long IDEmpresa
        {
            get
            {
                return _iDEmpresa;
            }
            set
            {
                if ((_iDEmpresa != value))
                {
                    if (((this.ChangeTracker.ChangeTrackingEnabled == true) 
                                && (this.ChangeTracker.State != ObjectState.Added)))
                    {
                        throw new InvalidOperationException("The property 'IDEmpresa' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iDEmpresa = value;
                    this.OnPropertyChanged("IDEmpresa");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ImportePendiente in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> ImportePendiente
        {
            get
            {
                return _importePendiente;
            }
            set
            {
                if ((_importePendiente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ImportePendiente", _importePendiente);
                    _importePendiente = value;
                    this.OnPropertyChanged("ImportePendiente");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property OrdenCompraCliente in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string OrdenCompraCliente
        {
            get
            {
                return _ordenCompraCliente;
            }
            set
            {
                if ((_ordenCompraCliente != value))
                {
                    this.ChangeTracker.RecordOriginalValue("OrdenCompraCliente", _ordenCompraCliente);
                    _ordenCompraCliente = value;
                    this.OnPropertyChanged("OrdenCompraCliente");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaTextoLote in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaTextoLote
        {
            get
            {
                return _lineaTextoLote;
            }
            set
            {
                if ((_lineaTextoLote != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaTextoLote", _lineaTextoLote);
                    _lineaTextoLote = value;
                    this.OnPropertyChanged("LineaTextoLote");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaComentario in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaComentario
        {
            get
            {
                return _lineaComentario;
            }
            set
            {
                if ((_lineaComentario != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaComentario", _lineaComentario);
                    _lineaComentario = value;
                    this.OnPropertyChanged("LineaComentario");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoIDMoneda in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> MedioPagoIDMoneda
        {
            get
            {
                return _medioPagoIDMoneda;
            }
            set
            {
                if ((_medioPagoIDMoneda != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoIDMoneda", _medioPagoIDMoneda);
                    _medioPagoIDMoneda = value;
                    this.OnPropertyChanged("MedioPagoIDMoneda");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoIDTipoDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeAutogeneradoIDTipoDocumento
        {
            get
            {
                return _valeAutogeneradoIDTipoDocumento;
            }
            set
            {
                if ((_valeAutogeneradoIDTipoDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoIDTipoDocumento", _valeAutogeneradoIDTipoDocumento);
                    _valeAutogeneradoIDTipoDocumento = value;
                    this.OnPropertyChanged("ValeAutogeneradoIDTipoDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeAutogeneradoIDMoneda in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeAutogeneradoIDMoneda
        {
            get
            {
                return _valeAutogeneradoIDMoneda;
            }
            set
            {
                if ((_valeAutogeneradoIDMoneda != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeAutogeneradoIDMoneda", _valeAutogeneradoIDMoneda);
                    _valeAutogeneradoIDMoneda = value;
                    this.OnPropertyChanged("ValeAutogeneradoIDMoneda");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoIDTipoDocumento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeVendidoIDTipoDocumento
        {
            get
            {
                return _valeVendidoIDTipoDocumento;
            }
            set
            {
                if ((_valeVendidoIDTipoDocumento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoIDTipoDocumento", _valeVendidoIDTipoDocumento);
                    _valeVendidoIDTipoDocumento = value;
                    this.OnPropertyChanged("ValeVendidoIDTipoDocumento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ValeVendidoIDMoneda in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> ValeVendidoIDMoneda
        {
            get
            {
                return _valeVendidoIDMoneda;
            }
            set
            {
                if ((_valeVendidoIDMoneda != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ValeVendidoIDMoneda", _valeVendidoIDMoneda);
                    _valeVendidoIDMoneda = value;
                    this.OnPropertyChanged("ValeVendidoIDMoneda");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaProductoCodigoInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string LineaProductoCodigoInterno
        {
            get
            {
                return _lineaProductoCodigoInterno;
            }
            set
            {
                if ((_lineaProductoCodigoInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaProductoCodigoInterno", _lineaProductoCodigoInterno);
                    _lineaProductoCodigoInterno = value;
                    this.OnPropertyChanged("LineaProductoCodigoInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ClienteMayCodigo in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ClienteMayCodigo
        {
            get
            {
                return _clienteMayCodigo;
            }
            set
            {
                if ((_clienteMayCodigo != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ClienteMayCodigo", _clienteMayCodigo);
                    _clienteMayCodigo = value;
                    this.OnPropertyChanged("ClienteMayCodigo");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ExpoModVta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<byte> ExpoModVta
        {
            get
            {
                return _expoModVta;
            }
            set
            {
                if ((_expoModVta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoModVta", _expoModVta);
                    _expoModVta = value;
                    this.OnPropertyChanged("ExpoModVta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ExpoViaTransporte in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<byte> ExpoViaTransporte
        {
            get
            {
                return _expoViaTransporte;
            }
            set
            {
                if ((_expoViaTransporte != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoViaTransporte", _expoViaTransporte);
                    _expoViaTransporte = value;
                    this.OnPropertyChanged("ExpoViaTransporte");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property ExpoClausulaVta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string ExpoClausulaVta
        {
            get
            {
                return _expoClausulaVta;
            }
            set
            {
                if ((_expoClausulaVta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("ExpoClausulaVta", _expoClausulaVta);
                    _expoClausulaVta = value;
                    this.OnPropertyChanged("ExpoClausulaVta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property MedioPagoTCMontoInteres in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> MedioPagoTCMontoInteres
        {
            get
            {
                return _medioPagoTCMontoInteres;
            }
            set
            {
                if ((_medioPagoTCMontoInteres != value))
                {
                    this.ChangeTracker.RecordOriginalValue("MedioPagoTCMontoInteres", _medioPagoTCMontoInteres);
                    _medioPagoTCMontoInteres = value;
                    this.OnPropertyChanged("MedioPagoTCMontoInteres");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaSKUEmpresa in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> LineaSKUEmpresa
        {
            get
            {
                return _lineaSKUEmpresa;
            }
            set
            {
                if ((_lineaSKUEmpresa != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaSKUEmpresa", _lineaSKUEmpresa);
                    _lineaSKUEmpresa = value;
                    this.OnPropertyChanged("LineaSKUEmpresa");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TarjetaFidelizacionVencimiento in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> TarjetaFidelizacionVencimiento
        {
            get
            {
                return _tarjetaFidelizacionVencimiento;
            }
            set
            {
                if ((_tarjetaFidelizacionVencimiento != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TarjetaFidelizacionVencimiento", _tarjetaFidelizacionVencimiento);
                    _tarjetaFidelizacionVencimiento = value;
                    this.OnPropertyChanged("TarjetaFidelizacionVencimiento");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property DescuentoTotalPuntosIVAInc in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> DescuentoTotalPuntosIVAInc
        {
            get
            {
                return _descuentoTotalPuntosIVAInc;
            }
            set
            {
                if ((_descuentoTotalPuntosIVAInc != value))
                {
                    this.ChangeTracker.RecordOriginalValue("DescuentoTotalPuntosIVAInc", _descuentoTotalPuntosIVAInc);
                    _descuentoTotalPuntosIVAInc = value;
                    this.OnPropertyChanged("DescuentoTotalPuntosIVAInc");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDSucursalVenta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDSucursalVenta
        {
            get
            {
                return _iDSucursalVenta;
            }
            set
            {
                if ((_iDSucursalVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDSucursalVenta", _iDSucursalVenta);
                    _iDSucursalVenta = value;
                    this.OnPropertyChanged("IDSucursalVenta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property SucursalVentaNombre in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string SucursalVentaNombre
        {
            get
            {
                return _sucursalVentaNombre;
            }
            set
            {
                if ((_sucursalVentaNombre != value))
                {
                    this.ChangeTracker.RecordOriginalValue("SucursalVentaNombre", _sucursalVentaNombre);
                    _sucursalVentaNombre = value;
                    this.OnPropertyChanged("SucursalVentaNombre");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IDEnvioVenta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<long> IDEnvioVenta
        {
            get
            {
                return _iDEnvioVenta;
            }
            set
            {
                if ((_iDEnvioVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IDEnvioVenta", _iDEnvioVenta);
                    _iDEnvioVenta = value;
                    this.OnPropertyChanged("IDEnvioVenta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CanalVenta in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string CanalVenta
        {
            get
            {
                return _canalVenta;
            }
            set
            {
                if ((_canalVenta != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CanalVenta", _canalVenta);
                    _canalVenta = value;
                    this.OnPropertyChanged("CanalVenta");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property Rubro_Interfaz_Shopping in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<int> Rubro_Interfaz_Shopping
        {
            get
            {
                return _rubro_Interfaz_Shopping;
            }
            set
            {
                if ((_rubro_Interfaz_Shopping != value))
                {
                    this.ChangeTracker.RecordOriginalValue("Rubro_Interfaz_Shopping", _rubro_Interfaz_Shopping);
                    _rubro_Interfaz_Shopping = value;
                    this.OnPropertyChanged("Rubro_Interfaz_Shopping");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property IntervencionInterfaz in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public string IntervencionInterfaz
        {
            get
            {
                return _intervencionInterfaz;
            }
            set
            {
                if ((_intervencionInterfaz != value))
                {
                    this.ChangeTracker.RecordOriginalValue("IntervencionInterfaz", _intervencionInterfaz);
                    _intervencionInterfaz = value;
                    this.OnPropertyChanged("IntervencionInterfaz");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TarjetaFidelizacionTasaConversionMLPuntos in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TarjetaFidelizacionTasaConversionMLPuntos
        {
            get
            {
                return _tarjetaFidelizacionTasaConversionMLPuntos;
            }
            set
            {
                if ((_tarjetaFidelizacionTasaConversionMLPuntos != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TarjetaFidelizacionTasaConversionMLPuntos", _tarjetaFidelizacionTasaConversionMLPuntos);
                    _tarjetaFidelizacionTasaConversionMLPuntos = value;
                    this.OnPropertyChanged("TarjetaFidelizacionTasaConversionMLPuntos");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property TarjetaFidelizacionTasaConversionPuntosML in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> TarjetaFidelizacionTasaConversionPuntosML
        {
            get
            {
                return _tarjetaFidelizacionTasaConversionPuntosML;
            }
            set
            {
                if ((_tarjetaFidelizacionTasaConversionPuntosML != value))
                {
                    this.ChangeTracker.RecordOriginalValue("TarjetaFidelizacionTasaConversionPuntosML", _tarjetaFidelizacionTasaConversionPuntosML);
                    _tarjetaFidelizacionTasaConversionPuntosML = value;
                    this.OnPropertyChanged("TarjetaFidelizacionTasaConversionPuntosML");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property CotizacionUSD in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<decimal> CotizacionUSD
        {
            get
            {
                return _cotizacionUSD;
            }
            set
            {
                if ((_cotizacionUSD != value))
                {
                    this.ChangeTracker.RecordOriginalValue("CotizacionUSD", _cotizacionUSD);
                    _cotizacionUSD = value;
                    this.OnPropertyChanged("CotizacionUSD");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property PeriodoFacturacion in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<System.DateTime> PeriodoFacturacion
        {
            get
            {
                return _periodoFacturacion;
            }
            set
            {
                if ((_periodoFacturacion != value))
                {
                    this.ChangeTracker.RecordOriginalValue("PeriodoFacturacion", _periodoFacturacion);
                    _periodoFacturacion = value;
                    this.OnPropertyChanged("PeriodoFacturacion");
                }
            }
        }

        /// <summary>
        /// There are no comments for Property LineaProductoTasaImpuestoInterno in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public Nullable<double> LineaProductoTasaImpuestoInterno
        {
            get
            {
                return _lineaProductoTasaImpuestoInterno;
            }
            set
            {
                if ((_lineaProductoTasaImpuestoInterno != value))
                {
                    this.ChangeTracker.RecordOriginalValue("LineaProductoTasaImpuestoInterno", _lineaProductoTasaImpuestoInterno);
                    _lineaProductoTasaImpuestoInterno = value;
                    this.OnPropertyChanged("LineaProductoTasaImpuestoInterno");
                }
            }
        }

        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [DebuggerNonUserCode()]
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (((this.ChangeTracker.State != ObjectState.Added) 
                        && (this.ChangeTracker.State != ObjectState.Deleted)))
            {
                this.ChangeTracker.State = ObjectState.Modified;
            }
            if ((this._propertyChanged != null))
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// There are no comments for OnNavigationPropertyChanged in the schema.
        /// </summary>
        [DebuggerNonUserCode()]
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if ((this._propertyChanged != null))
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            [DebuggerNonUserCode()]
            add
            {
                _propertyChanged += value;
            }
            [DebuggerNonUserCode()]
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// There are no comments for ChangeTracker in the schema.
        /// </summary>
        [DataMember()]
        [DebuggerNonUserCode()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if ((this._changeTracker == null))
                {
                    this._changeTracker = new ObjectChangeTracker();
                    this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return this._changeTracker;
            }
            set
            {
                if ((this._changeTracker != null))
                {
                    this._changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                this._changeTracker = value;
                if ((this._changeTracker != null))
                {
                    this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        [DebuggerNonUserCode()]
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if ((e.NewState == ObjectState.Deleted))
            {
                this.ClearNavigationProperties();
            }
        }

        [DebuggerNonUserCode()]
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if ((e.NewState == ObjectState.Deleted))
            {
                this.MarkAsDeleted();
            }
        }

        /// <summary>
        /// There are no comments for IsDeserializing in the schema.
        /// </summary>
        [DebuggerNonUserCode()]
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// There are no comments for OnDeserializingMethod in the schema.
        /// </summary>
        [OnDeserializing()]
        [DebuggerNonUserCode()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            this.IsDeserializing = true;
        }

        /// <summary>
        /// There are no comments for OnDeserializedMethod in the schema.
        /// </summary>
        [OnDeserialized()]
        [DebuggerNonUserCode()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            this.IsDeserializing = false;
            this.ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// There are no comments for ClearNavigationProperties in the schema.
        /// </summary>
        [DebuggerNonUserCode()]
        protected virtual void ClearNavigationProperties()
        {
        }

        [DebuggerNonUserCode()]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
