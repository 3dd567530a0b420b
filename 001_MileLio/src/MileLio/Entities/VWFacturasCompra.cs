/*
 * Holds one flattened row of VWFacturasCompra data as a serializable, self-tracking entity keyed
 * by IDDocumento. Its columns are named for the document, its lines, means of payment and payment
 * terms, all in one object. Each setter skips values equal to the stored one. Otherwise it has
 * ObjectChangeTracker record the prior value, assigns the new one and calls OnPropertyChanged,
 * which promotes the tracker state to Modified and raises PropertyChanged. The key setter instead
 * guards against changes once tracking is on. The tracker is created on first access, serialized
 * with the data and enabled after deserialization. Hashing reads only the key.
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
    /// Entidad self-tracking de VWFacturasCompraSet; columnas según las vistas de mapeo.
    /// </summary>
    [DataContract(IsReference = true)]
    public partial class VWFacturasCompra : IObjectWithChangeTracker, INotifyPropertyChanged, ISTEntity
    {
        /// <summary>
        /// Backing field for the key; ID and GetHashCode read it, and this is the only field whose
        /// setter can throw.
        /// </summary>
        long _iDDocumento;
        string _versionApp;
        long _iDCliente;
        string _emisorDireccion;
        string _emisorEmpresa;
        string _emisorNumRegImpositivo;
        string _proveedorCodigo;
        /// <summary>
        /// DateTime? fields compare with lifted operators, so null over null is skipped while a
        /// date over null is tracked. FechaDocumento below is non-nullable and holds
        /// DateTime.MinValue until set.
        /// </summary>
        DateTime? _fechaImpresion;
        DateTime _fechaDocumento;
        long? _iDMoneda;
        string _serieInterna;
        long? _numeroInterno;
        long _iDSucursal;
        string _sucursalNombre;
        long _iDPOS;
        string _cajaAcumulaNombre;
        long _iDTipoDocumento;
        /// <summary>
        /// The document-level discounts are double, so their setters use exact binary equality with
        /// no tolerance.
        /// </summary>
        double _descuento1;
        double _descuento2;
        double _descuento3;
        double _descuentoTotalPorcentaje;
        /// <summary>
        /// Money-named fields mix decimal, decimal? and string, and each setter compares by its
        /// declared type, as traced at the properties below.
        /// </summary>
        decimal _monto;
        decimal _totalImpuestos;
        string _totalDescuentosIVAInc;
        decimal _totalFinalIVAInc;
        decimal? _importePendiente;
        decimal? _redondeo;
        decimal _recargo;
        DateTime? _ultimaReimpresion;
        string _observaciones;
        string _ordenCompraCliente;
        string _empresaNombre;
        string _nroRegImpositivoSucursal;
        long _iD_EMPRESA;
        string _empresaNroRegistroImpositivo;
        string _sucursalTelefono1;
        string _sucursalTelefono2;
        string _sucursalCodigoValidacionTC;
        string _cajeroNombre;
        /// <summary>
        /// Non-nullable int and long fields start at 0 and cannot hold null, so an unset column and
        /// an explicit 0 look the same.
        /// </summary>
        int _cajeroNumero;
        string _cajeroApellido;
        int _pOSNumero;
        string _facturaAnulacionSerieInterna;
        int _facturaAnulacionNumeroInterno;
        decimal _valorCotizacion;
        long? _iDArqueoApertura;
        long? _iDFacturaLinea;
        double _lineaCantidad;
        string _lineaSKUEmpresaCalidadNombre;
        string _lineaSKUEmpersaCodigoBarras;
        string _lineaProductoCodigoInterno;
        string _lineaProductoNombre;
        string _lienaTalleValor1;
        string _lienaTalleValor2;
        string _lienaTalleValor3;
        decimal _totalLinea;
        string _textoLinea;
        string _lineaTextoLote;
        string _lineaComentario;
        decimal _lineaPrecioUnitario;
        string _lineaDescuento1;
        string _lineaDescuento2;
        string _lineaDescuento3;
        decimal _lineaCambiarPrecio;
        string _lineaCambiarDescripcion;
        string _lineaImpuesto;
        /// <summary>
        /// MedioPagoID and MedioPagoIDMoneda are strings while the other ID columns are long or
        /// long?. String comparison is ordinal, so "07" and "7" count as different values.
        /// </summary>
        string _medioPagoID;
        int _tMedioPagoTipo;
        string _medioPagoTipoNombre;
        string _medioPagoIDMoneda;
        decimal _medioPagoMonto;
        string _medioPagoDescripcion;
        decimal _medioPagoTCNroTarjetaCredito;
        string _medioPagoTCTitularTarjeta;
        string _medioPagoTCCodigoTarjeta;
        string _medioPagoTCNombreTarjeta;
        string _medioPagoValorCotizacion;
        string _medioPagoTCEsDebito;
        string _terminoPagoIDTerminoPago;
        string _terminoPagoTerminoPagoCodigo;
        string _terminoPagoTerminoPagoNombre;
        long? _iDProveedor;
        string _proveedorNombre;
        long? _iDCajaAcumula;
        string _lineaSKUEmpresa;

        /// <summary>
        /// ID mirrors IDDocumento for code working through the shared entity contract; the name
        /// accessors return "IDDocumento" and the HasOnePropertyID pair report a single-column key.
        /// </summary>
        public long ID { get { return _iDDocumento; } }
        public static string StaticIDPropertyName { get { return "IDDocumento"; } }
        public string IDPropertyName { get { return "IDDocumento"; } }
        public static bool StaticHasOnePropertyID { get { return true; } }
        public bool HasOnePropertyID { get { return true; } }

        #region Primitive Properties
        [DataMember]
        public long IDDocumento
        {
            get { return _iDDocumento; }
            set
            {
                if (_iDDocumento != value)
                {
                    // With tracking on, only an Added entity may change IDDocumento. Example: a
                    // row deserialized with IDDocumento 100 has tracking enabled by
                    // OnDeserializedMethod, so setting 101 throws unless its state is Added. No
                    // original value is recorded for the key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'IDDocumento' is part of the object's key and cannot be changed.");
                    _iDDocumento = value;
                    // Goes through OnPropertyChanged like any member. An Added entity stays Added,
                    // while with tracking off an Unchanged one still becomes Modified.
                    OnPropertyChanged("IDDocumento");
                }
            }
        }

        [DataMember]
        public string VersionApp
        {
            get { return _versionApp; }
            set
            {
                // An assignment equal to the current string is dropped entirely: nothing is
                // recorded, the state is kept and no event is raised.
                if (_versionApp != value)
                {
                    // Recording before assigning hands the tracker the value being replaced;
                    // swapping the two lines would store the new value as the original.
                    ChangeTracker.RecordOriginalValue("VersionApp", _versionApp);
                    _versionApp = value;
                    OnPropertyChanged("VersionApp");
                }
            }
        }

        [DataMember]
        public long IDCliente
        {
            get { return _iDCliente; }
            set
            {
                // IDCliente is a plain long, so assigning 0 to a fresh entity matches the default
                // and does nothing.
                if (_iDCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCliente", _iDCliente);
                    _iDCliente = value;
                    OnPropertyChanged("IDCliente");
                }
            }
        }

        [DataMember]
        public string EmisorDireccion
        {
            get { return _emisorDireccion; }
            set
            {
                if (_emisorDireccion != value)
                {
                    ChangeTracker.RecordOriginalValue("EmisorDireccion", _emisorDireccion);
                    _emisorDireccion = value;
                    OnPropertyChanged("EmisorDireccion");
                }
            }
        }

        [DataMember]
        public string EmisorEmpresa
        {
            get { return _emisorEmpresa; }
            set
            {
                if (_emisorEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("EmisorEmpresa", _emisorEmpresa);
                    _emisorEmpresa = value;
                    OnPropertyChanged("EmisorEmpresa");
                }
            }
        }

        [DataMember]
        public string EmisorNumRegImpositivo
        {
            get { return _emisorNumRegImpositivo; }
            set
            {
                if (_emisorNumRegImpositivo != value)
                {
                    ChangeTracker.RecordOriginalValue("EmisorNumRegImpositivo", _emisorNumRegImpositivo);
                    _emisorNumRegImpositivo = value;
                    OnPropertyChanged("EmisorNumRegImpositivo");
                }
            }
        }

        [DataMember]
        public string ProveedorCodigo
        {
            get { return _proveedorCodigo; }
            set
            {
                if (_proveedorCodigo != value)
                {
                    ChangeTracker.RecordOriginalValue("ProveedorCodigo", _proveedorCodigo);
                    _proveedorCodigo = value;
                    OnPropertyChanged("ProveedorCodigo");
                }
            }
        }

        [DataMember]
        public DateTime? FechaImpresion
        {
            get { return _fechaImpresion; }
            set
            {
                // Lifted != on DateTime?: null against null is equal and skipped, while any date
                // against null differs and is tracked.
                if (_fechaImpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaImpresion", _fechaImpresion);
                    _fechaImpresion = value;
                    OnPropertyChanged("FechaImpresion");
                }
            }
        }

        [DataMember]
        public DateTime FechaDocumento
        {
            get { return _fechaDocumento; }
            set
            {
                // DateTime equality compares ticks only, so a value with the same ticks but a
                // different Kind is treated as equal and the assignment is skipped.
                if (_fechaDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("FechaDocumento", _fechaDocumento);
                    _fechaDocumento = value;
                    OnPropertyChanged("FechaDocumento");
                }
            }
        }

        [DataMember]
        public long? IDMoneda
        {
            get { return _iDMoneda; }
            set
            {
                // IDMoneda is long?, so clearing it from 3 to null is a tracked change, and
                // assigning null again afterwards does nothing.
                if (_iDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("IDMoneda", _iDMoneda);
                    _iDMoneda = value;
                    OnPropertyChanged("IDMoneda");
                }
            }
        }

        [DataMember]
        public string SerieInterna
        {
            get { return _serieInterna; }
            set
            {
                if (_serieInterna != value)
                {
                    ChangeTracker.RecordOriginalValue("SerieInterna", _serieInterna);
                    _serieInterna = value;
                    OnPropertyChanged("SerieInterna");
                }
            }
        }

        [DataMember]
        public long? NumeroInterno
        {
            get { return _numeroInterno; }
            set
            {
                // Setters are independent: changing SerieInterna and NumeroInterno together
                // records two originals and raises two PropertyChanged events, one per name.
                if (_numeroInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("NumeroInterno", _numeroInterno);
                    _numeroInterno = value;
                    OnPropertyChanged("NumeroInterno");
                }
            }
        }

        [DataMember]
        public long IDSucursal
        {
            get { return _iDSucursal; }
            set
            {
                if (_iDSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("IDSucursal", _iDSucursal);
                    _iDSucursal = value;
                    OnPropertyChanged("IDSucursal");
                }
            }
        }

        [DataMember]
        public string SucursalNombre
        {
            get { return _sucursalNombre; }
            set
            {
                if (_sucursalNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalNombre", _sucursalNombre);
                    _sucursalNombre = value;
                    OnPropertyChanged("SucursalNombre");
                }
            }
        }

        [DataMember]
        public long IDPOS
        {
            get { return _iDPOS; }
            set
            {
                if (_iDPOS != value)
                {
                    ChangeTracker.RecordOriginalValue("IDPOS", _iDPOS);
                    _iDPOS = value;
                    OnPropertyChanged("IDPOS");
                }
            }
        }

        [DataMember]
        public string CajaAcumulaNombre
        {
            get { return _cajaAcumulaNombre; }
            set
            {
                if (_cajaAcumulaNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("CajaAcumulaNombre", _cajaAcumulaNombre);
                    _cajaAcumulaNombre = value;
                    OnPropertyChanged("CajaAcumulaNombre");
                }
            }
        }

        [DataMember]
        public long IDTipoDocumento
        {
            get { return _iDTipoDocumento; }
            set
            {
                if (_iDTipoDocumento != value)
                {
                    ChangeTracker.RecordOriginalValue("IDTipoDocumento", _iDTipoDocumento);
                    _iDTipoDocumento = value;
                    OnPropertyChanged("IDTipoDocumento");
                }
            }
        }

        [DataMember]
        public double Descuento1
        {
            get { return _descuento1; }
            set
            {
                // Double comparison: if the field holds NaN, NaN != NaN is true. Each further NaN
                // assignment therefore records an original, marks the entity Modified and raises
                // the event again.
                if (_descuento1 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento1", _descuento1);
                    _descuento1 = value;
                    OnPropertyChanged("Descuento1");
                }
            }
        }

        [DataMember]
        public double Descuento2
        {
            get { return _descuento2; }
            set
            {
                if (_descuento2 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento2", _descuento2);
                    _descuento2 = value;
                    OnPropertyChanged("Descuento2");
                }
            }
        }

        [DataMember]
        public double Descuento3
        {
            get { return _descuento3; }
            set
            {
                if (_descuento3 != value)
                {
                    ChangeTracker.RecordOriginalValue("Descuento3", _descuento3);
                    _descuento3 = value;
                    OnPropertyChanged("Descuento3");
                }
            }
        }

        [DataMember]
        public double DescuentoTotalPorcentaje
        {
            get { return _descuentoTotalPorcentaje; }
            set
            {
                // Exact double equality: 0.1 + 0.2 assigned over a stored 0.3 differs in the last
                // bit and is recorded as a change.
                if (_descuentoTotalPorcentaje != value)
                {
                    ChangeTracker.RecordOriginalValue("DescuentoTotalPorcentaje", _descuentoTotalPorcentaje);
                    _descuentoTotalPorcentaje = value;
                    OnPropertyChanged("DescuentoTotalPorcentaje");
                }
            }
        }

        [DataMember]
        public decimal Monto
        {
            get { return _monto; }
            set
            {
                // Decimal equality ignores scale: 10.00m assigned over 10.0m compares equal. The
                // old stored value is kept, including its scale.
                if (_monto != value)
                {
                    ChangeTracker.RecordOriginalValue("Monto", _monto);
                    _monto = value;
                    OnPropertyChanged("Monto");
                }
            }
        }

        [DataMember]
        public decimal TotalImpuestos
        {
            get { return _totalImpuestos; }
            set
            {
                if (_totalImpuestos != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalImpuestos", _totalImpuestos);
                    _totalImpuestos = value;
                    OnPropertyChanged("TotalImpuestos");
                }
            }
        }

        [DataMember]
        public string TotalDescuentosIVAInc
        {
            get { return _totalDescuentosIVAInc; }
            set
            {
                // This total is a string, so comparison is textual: "5.00" over "5.0" counts as a
                // change, though decimal Monto would treat such values as equal.
                if (_totalDescuentosIVAInc != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalDescuentosIVAInc", _totalDescuentosIVAInc);
                    _totalDescuentosIVAInc = value;
                    OnPropertyChanged("TotalDescuentosIVAInc");
                }
            }
        }

        [DataMember]
        public decimal TotalFinalIVAInc
        {
            get { return _totalFinalIVAInc; }
            set
            {
                if (_totalFinalIVAInc != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalFinalIVAInc", _totalFinalIVAInc);
                    _totalFinalIVAInc = value;
                    OnPropertyChanged("TotalFinalIVAInc");
                }
            }
        }

        [DataMember]
        public decimal? ImportePendiente
        {
            get { return _importePendiente; }
            set
            {
                // For decimal?, null and 0m differ, so moving from null to 0m is recorded, while
                // 0m over 0m is skipped.
                if (_importePendiente != value)
                {
                    ChangeTracker.RecordOriginalValue("ImportePendiente", _importePendiente);
                    _importePendiente = value;
                    OnPropertyChanged("ImportePendiente");
                }
            }
        }

        [DataMember]
        public decimal? Redondeo
        {
            get { return _redondeo; }
            set
            {
                // Same nullable rule as ImportePendiente; a stored 0.50m and an assigned 0.5m are
                // equal, so the assignment is skipped.
                if (_redondeo != value)
                {
                    ChangeTracker.RecordOriginalValue("Redondeo", _redondeo);
                    _redondeo = value;
                    OnPropertyChanged("Redondeo");
                }
            }
        }

        [DataMember]
        public decimal Recargo
        {
            get { return _recargo; }
            set
            {
                // Recargo is non-nullable and starts at 0m, so it never reads as null even when
                // the column was not set.
                if (_recargo != value)
                {
                    ChangeTracker.RecordOriginalValue("Recargo", _recargo);
                    _recargo = value;
                    OnPropertyChanged("Recargo");
                }
            }
        }

        [DataMember]
        public DateTime? UltimaReimpresion
        {
            get { return _ultimaReimpresion; }
            set
            {
                if (_ultimaReimpresion != value)
                {
                    ChangeTracker.RecordOriginalValue("UltimaReimpresion", _ultimaReimpresion);
                    _ultimaReimpresion = value;
                    OnPropertyChanged("UltimaReimpresion");
                }
            }
        }

        [DataMember]
        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                // Null and the empty string differ under !=, so replacing null with "" in
                // Observaciones is tracked and marks the entity Modified.
                if (_observaciones != value)
                {
                    ChangeTracker.RecordOriginalValue("Observaciones", _observaciones);
                    _observaciones = value;
                    OnPropertyChanged("Observaciones");
                }
            }
        }

        [DataMember]
        public string OrdenCompraCliente
        {
            get { return _ordenCompraCliente; }
            set
            {
                if (_ordenCompraCliente != value)
                {
                    ChangeTracker.RecordOriginalValue("OrdenCompraCliente", _ordenCompraCliente);
                    _ordenCompraCliente = value;
                    OnPropertyChanged("OrdenCompraCliente");
                }
            }
        }

        [DataMember]
        public string EmpresaNombre
        {
            get { return _empresaNombre; }
            set
            {
                if (_empresaNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("EmpresaNombre", _empresaNombre);
                    _empresaNombre = value;
                    OnPropertyChanged("EmpresaNombre");
                }
            }
        }

        [DataMember]
        public string NroRegImpositivoSucursal
        {
            get { return _nroRegImpositivoSucursal; }
            set
            {
                if (_nroRegImpositivoSucursal != value)
                {
                    ChangeTracker.RecordOriginalValue("NroRegImpositivoSucursal", _nroRegImpositivoSucursal);
                    _nroRegImpositivoSucursal = value;
                    OnPropertyChanged("NroRegImpositivoSucursal");
                }
            }
        }

        [DataMember]
        public long ID_EMPRESA
        {
            get { return _iD_EMPRESA; }
            set
            {
                // Only IDDocumento feeds ID and GetHashCode; changing ID_EMPRESA, like the other
                // long columns, is an ordinary tracked change.
                if (_iD_EMPRESA != value)
                {
                    ChangeTracker.RecordOriginalValue("ID_EMPRESA", _iD_EMPRESA);
                    _iD_EMPRESA = value;
                    OnPropertyChanged("ID_EMPRESA");
                }
            }
        }

        [DataMember]
        public string EmpresaNroRegistroImpositivo
        {
            get { return _empresaNroRegistroImpositivo; }
            set
            {
                if (_empresaNroRegistroImpositivo != value)
                {
                    ChangeTracker.RecordOriginalValue("EmpresaNroRegistroImpositivo", _empresaNroRegistroImpositivo);
                    _empresaNroRegistroImpositivo = value;
                    OnPropertyChanged("EmpresaNroRegistroImpositivo");
                }
            }
        }

        [DataMember]
        public string SucursalTelefono1
        {
            get { return _sucursalTelefono1; }
            set
            {
                if (_sucursalTelefono1 != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalTelefono1", _sucursalTelefono1);
                    _sucursalTelefono1 = value;
                    OnPropertyChanged("SucursalTelefono1");
                }
            }
        }

        [DataMember]
        public string SucursalTelefono2
        {
            get { return _sucursalTelefono2; }
            set
            {
                if (_sucursalTelefono2 != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalTelefono2", _sucursalTelefono2);
                    _sucursalTelefono2 = value;
                    OnPropertyChanged("SucursalTelefono2");
                }
            }
        }

        [DataMember]
        public string SucursalCodigoValidacionTC
        {
            get { return _sucursalCodigoValidacionTC; }
            set
            {
                if (_sucursalCodigoValidacionTC != value)
                {
                    ChangeTracker.RecordOriginalValue("SucursalCodigoValidacionTC", _sucursalCodigoValidacionTC);
                    _sucursalCodigoValidacionTC = value;
                    OnPropertyChanged("SucursalCodigoValidacionTC");
                }
            }
        }

        [DataMember]
        public string CajeroNombre
        {
            get { return _cajeroNombre; }
            set
            {
                if (_cajeroNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("CajeroNombre", _cajeroNombre);
                    _cajeroNombre = value;
                    OnPropertyChanged("CajeroNombre");
                }
            }
        }

        [DataMember]
        public int CajeroNumero
        {
            get { return _cajeroNumero; }
            set
            {
                // Integer equality with no range check; any int value is stored as given.
                if (_cajeroNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("CajeroNumero", _cajeroNumero);
                    _cajeroNumero = value;
                    OnPropertyChanged("CajeroNumero");
                }
            }
        }

        [DataMember]
        public string CajeroApellido
        {
            get { return _cajeroApellido; }
            set
            {
                if (_cajeroApellido != value)
                {
                    ChangeTracker.RecordOriginalValue("CajeroApellido", _cajeroApellido);
                    _cajeroApellido = value;
                    OnPropertyChanged("CajeroApellido");
                }
            }
        }

        [DataMember]
        public int POSNumero
        {
            get { return _pOSNumero; }
            set
            {
                if (_pOSNumero != value)
                {
                    ChangeTracker.RecordOriginalValue("POSNumero", _pOSNumero);
                    _pOSNumero = value;
                    OnPropertyChanged("POSNumero");
                }
            }
        }

        [DataMember]
        public string FacturaAnulacionSerieInterna
        {
            get { return _facturaAnulacionSerieInterna; }
            set
            {
                if (_facturaAnulacionSerieInterna != value)
                {
                    ChangeTracker.RecordOriginalValue("FacturaAnulacionSerieInterna", _facturaAnulacionSerieInterna);
                    _facturaAnulacionSerieInterna = value;
                    OnPropertyChanged("FacturaAnulacionSerieInterna");
                }
            }
        }

        [DataMember]
        public int FacturaAnulacionNumeroInterno
        {
            get { return _facturaAnulacionNumeroInterno; }
            set
            {
                // A non-nullable int beside the nullable string FacturaAnulacionSerieInterna, so
                // an absent number reads as 0 while an absent series reads as null.
                if (_facturaAnulacionNumeroInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("FacturaAnulacionNumeroInterno", _facturaAnulacionNumeroInterno);
                    _facturaAnulacionNumeroInterno = value;
                    OnPropertyChanged("FacturaAnulacionNumeroInterno");
                }
            }
        }

        [DataMember]
        public decimal ValorCotizacion
        {
            get { return _valorCotizacion; }
            set
            {
                // ValorCotizacion is decimal, whereas MedioPagoValorCotizacion further down is a
                // string, so the two compare by different rules.
                if (_valorCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("ValorCotizacion", _valorCotizacion);
                    _valorCotizacion = value;
                    OnPropertyChanged("ValorCotizacion");
                }
            }
        }

        [DataMember]
        public long? IDArqueoApertura
        {
            get { return _iDArqueoApertura; }
            set
            {
                if (_iDArqueoApertura != value)
                {
                    ChangeTracker.RecordOriginalValue("IDArqueoApertura", _iDArqueoApertura);
                    _iDArqueoApertura = value;
                    OnPropertyChanged("IDArqueoApertura");
                }
            }
        }

        [DataMember]
        public long? IDFacturaLinea
        {
            get { return _iDFacturaLinea; }
            set
            {
                // IDFacturaLinea is not part of the key: two instances with the same positive
                // IDDocumento but different IDFacturaLinea return the same hash code.
                if (_iDFacturaLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("IDFacturaLinea", _iDFacturaLinea);
                    _iDFacturaLinea = value;
                    OnPropertyChanged("IDFacturaLinea");
                }
            }
        }

        [DataMember]
        public double LineaCantidad
        {
            get { return _lineaCantidad; }
            set
            {
                // LineaCantidad is a double, so a quantity such as 0.1 is stored in binary form
                // and compared exactly.
                if (_lineaCantidad != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaCantidad", _lineaCantidad);
                    _lineaCantidad = value;
                    OnPropertyChanged("LineaCantidad");
                }
            }
        }

        [DataMember]
        public string LineaSKUEmpresaCalidadNombre
        {
            get { return _lineaSKUEmpresaCalidadNombre; }
            set
            {
                if (_lineaSKUEmpresaCalidadNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaSKUEmpresaCalidadNombre", _lineaSKUEmpresaCalidadNombre);
                    _lineaSKUEmpresaCalidadNombre = value;
                    OnPropertyChanged("LineaSKUEmpresaCalidadNombre");
                }
            }
        }

        [DataMember]
        public string LineaSKUEmpersaCodigoBarras
        {
            get { return _lineaSKUEmpersaCodigoBarras; }
            set
            {
                if (_lineaSKUEmpersaCodigoBarras != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaSKUEmpersaCodigoBarras", _lineaSKUEmpersaCodigoBarras);
                    _lineaSKUEmpersaCodigoBarras = value;
                    OnPropertyChanged("LineaSKUEmpersaCodigoBarras");
                }
            }
        }

        [DataMember]
        public string LineaProductoCodigoInterno
        {
            get { return _lineaProductoCodigoInterno; }
            set
            {
                if (_lineaProductoCodigoInterno != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaProductoCodigoInterno", _lineaProductoCodigoInterno);
                    _lineaProductoCodigoInterno = value;
                    OnPropertyChanged("LineaProductoCodigoInterno");
                }
            }
        }

        [DataMember]
        public string LineaProductoNombre
        {
            get { return _lineaProductoNombre; }
            set
            {
                if (_lineaProductoNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaProductoNombre", _lineaProductoNombre);
                    _lineaProductoNombre = value;
                    OnPropertyChanged("LineaProductoNombre");
                }
            }
        }

        [DataMember]
        public string LienaTalleValor1
        {
            get { return _lienaTalleValor1; }
            set
            {
                // The three LienaTalleValor members are separate strings; each records and
                // notifies under its own name as spelled here, and that is the name handlers
                // receive.
                if (_lienaTalleValor1 != value)
                {
                    ChangeTracker.RecordOriginalValue("LienaTalleValor1", _lienaTalleValor1);
                    _lienaTalleValor1 = value;
                    OnPropertyChanged("LienaTalleValor1");
                }
            }
        }

        [DataMember]
        public string LienaTalleValor2
        {
            get { return _lienaTalleValor2; }
            set
            {
                if (_lienaTalleValor2 != value)
                {
                    ChangeTracker.RecordOriginalValue("LienaTalleValor2", _lienaTalleValor2);
                    _lienaTalleValor2 = value;
                    OnPropertyChanged("LienaTalleValor2");
                }
            }
        }

        [DataMember]
        public string LienaTalleValor3
        {
            get { return _lienaTalleValor3; }
            set
            {
                if (_lienaTalleValor3 != value)
                {
                    ChangeTracker.RecordOriginalValue("LienaTalleValor3", _lienaTalleValor3);
                    _lienaTalleValor3 = value;
                    OnPropertyChanged("LienaTalleValor3");
                }
            }
        }

        [DataMember]
        public decimal TotalLinea
        {
            get { return _totalLinea; }
            set
            {
                // The class derives no values: TotalLinea is stored as assigned and is not
                // recomputed when LineaCantidad or LineaPrecioUnitario change.
                if (_totalLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("TotalLinea", _totalLinea);
                    _totalLinea = value;
                    OnPropertyChanged("TotalLinea");
                }
            }
        }

        [DataMember]
        public string TextoLinea
        {
            get { return _textoLinea; }
            set
            {
                if (_textoLinea != value)
                {
                    ChangeTracker.RecordOriginalValue("TextoLinea", _textoLinea);
                    _textoLinea = value;
                    OnPropertyChanged("TextoLinea");
                }
            }
        }

        [DataMember]
        public string LineaTextoLote
        {
            get { return _lineaTextoLote; }
            set
            {
                if (_lineaTextoLote != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaTextoLote", _lineaTextoLote);
                    _lineaTextoLote = value;
                    OnPropertyChanged("LineaTextoLote");
                }
            }
        }

        [DataMember]
        public string LineaComentario
        {
            get { return _lineaComentario; }
            set
            {
                if (_lineaComentario != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaComentario", _lineaComentario);
                    _lineaComentario = value;
                    OnPropertyChanged("LineaComentario");
                }
            }
        }

        [DataMember]
        public decimal LineaPrecioUnitario
        {
            get { return _lineaPrecioUnitario; }
            set
            {
                if (_lineaPrecioUnitario != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaPrecioUnitario", _lineaPrecioUnitario);
                    _lineaPrecioUnitario = value;
                    OnPropertyChanged("LineaPrecioUnitario");
                }
            }
        }

        [DataMember]
        public string LineaDescuento1
        {
            get { return _lineaDescuento1; }
            set
            {
                // Line discounts are strings, unlike the double Descuento1 to Descuento3, so "10"
                // and "10.0" differ here but 10 and 10.0 would not there.
                if (_lineaDescuento1 != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaDescuento1", _lineaDescuento1);
                    _lineaDescuento1 = value;
                    OnPropertyChanged("LineaDescuento1");
                }
            }
        }

        [DataMember]
        public string LineaDescuento2
        {
            get { return _lineaDescuento2; }
            set
            {
                if (_lineaDescuento2 != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaDescuento2", _lineaDescuento2);
                    _lineaDescuento2 = value;
                    OnPropertyChanged("LineaDescuento2");
                }
            }
        }

        [DataMember]
        public string LineaDescuento3
        {
            get { return _lineaDescuento3; }
            set
            {
                if (_lineaDescuento3 != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaDescuento3", _lineaDescuento3);
                    _lineaDescuento3 = value;
                    OnPropertyChanged("LineaDescuento3");
                }
            }
        }

        [DataMember]
        public decimal LineaCambiarPrecio
        {
            get { return _lineaCambiarPrecio; }
            set
            {
                // LineaCambiarPrecio is decimal and LineaCambiarDescripcion is a string; each is
                // tracked separately, and neither setter touches the other.
                if (_lineaCambiarPrecio != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaCambiarPrecio", _lineaCambiarPrecio);
                    _lineaCambiarPrecio = value;
                    OnPropertyChanged("LineaCambiarPrecio");
                }
            }
        }

        [DataMember]
        public string LineaCambiarDescripcion
        {
            get { return _lineaCambiarDescripcion; }
            set
            {
                if (_lineaCambiarDescripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaCambiarDescripcion", _lineaCambiarDescripcion);
                    _lineaCambiarDescripcion = value;
                    OnPropertyChanged("LineaCambiarDescripcion");
                }
            }
        }

        [DataMember]
        public string LineaImpuesto
        {
            get { return _lineaImpuesto; }
            set
            {
                if (_lineaImpuesto != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaImpuesto", _lineaImpuesto);
                    _lineaImpuesto = value;
                    OnPropertyChanged("LineaImpuesto");
                }
            }
        }

        [DataMember]
        public string MedioPagoID
        {
            get { return _medioPagoID; }
            set
            {
                if (_medioPagoID != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoID", _medioPagoID);
                    // Textual identifier: assigning the same characters is a no-op, while any
                    // difference in case or padding records a change.
                    _medioPagoID = value;
                    OnPropertyChanged("MedioPagoID");
                }
            }
        }

        [DataMember]
        public int tMedioPagoTipo
        {
            get { return _tMedioPagoTipo; }
            set
            {
                // tMedioPagoTipo is an int, and MedioPagoTipoNombre is stored independently rather
                // than kept in step with it.
                if (_tMedioPagoTipo != value)
                {
                    ChangeTracker.RecordOriginalValue("tMedioPagoTipo", _tMedioPagoTipo);
                    _tMedioPagoTipo = value;
                    OnPropertyChanged("tMedioPagoTipo");
                }
            }
        }

        [DataMember]
        public string MedioPagoTipoNombre
        {
            get { return _medioPagoTipoNombre; }
            set
            {
                if (_medioPagoTipoNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTipoNombre", _medioPagoTipoNombre);
                    _medioPagoTipoNombre = value;
                    OnPropertyChanged("MedioPagoTipoNombre");
                }
            }
        }

        [DataMember]
        public string MedioPagoIDMoneda
        {
            get { return _medioPagoIDMoneda; }
            set
            {
                if (_medioPagoIDMoneda != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoIDMoneda", _medioPagoIDMoneda);
                    _medioPagoIDMoneda = value;
                    OnPropertyChanged("MedioPagoIDMoneda");
                }
            }
        }

        [DataMember]
        public decimal MedioPagoMonto
        {
            get { return _medioPagoMonto; }
            set
            {
                if (_medioPagoMonto != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoMonto", _medioPagoMonto);
                    // MedioPagoMonto is a non-nullable decimal, separate from Monto; no setter
                    // sums or checks one against the other.
                    _medioPagoMonto = value;
                    OnPropertyChanged("MedioPagoMonto");
                }
            }
        }

        [DataMember]
        public string MedioPagoDescripcion
        {
            get { return _medioPagoDescripcion; }
            set
            {
                if (_medioPagoDescripcion != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoDescripcion", _medioPagoDescripcion);
                    _medioPagoDescripcion = value;
                    OnPropertyChanged("MedioPagoDescripcion");
                }
            }
        }

        [DataMember]
        public decimal MedioPagoTCNroTarjetaCredito
        {
            get { return _medioPagoTCNroTarjetaCredito; }
            set
            {
                // Stored as decimal, so the setter compares numerically: leading zeros are not
                // kept, and 1.0m and 1m are equal.
                if (_medioPagoTCNroTarjetaCredito != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTCNroTarjetaCredito", _medioPagoTCNroTarjetaCredito);
                    _medioPagoTCNroTarjetaCredito = value;
                    OnPropertyChanged("MedioPagoTCNroTarjetaCredito");
                }
            }
        }

        [DataMember]
        public string MedioPagoTCTitularTarjeta
        {
            get { return _medioPagoTCTitularTarjeta; }
            set
            {
                if (_medioPagoTCTitularTarjeta != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTCTitularTarjeta", _medioPagoTCTitularTarjeta);
                    _medioPagoTCTitularTarjeta = value;
                    OnPropertyChanged("MedioPagoTCTitularTarjeta");
                }
            }
        }

        [DataMember]
        public string MedioPagoTCCodigoTarjeta
        {
            get { return _medioPagoTCCodigoTarjeta; }
            set
            {
                if (_medioPagoTCCodigoTarjeta != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTCCodigoTarjeta", _medioPagoTCCodigoTarjeta);
                    _medioPagoTCCodigoTarjeta = value;
                    OnPropertyChanged("MedioPagoTCCodigoTarjeta");
                }
            }
        }

        [DataMember]
        public string MedioPagoTCNombreTarjeta
        {
            get { return _medioPagoTCNombreTarjeta; }
            set
            {
                if (_medioPagoTCNombreTarjeta != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTCNombreTarjeta", _medioPagoTCNombreTarjeta);
                    _medioPagoTCNombreTarjeta = value;
                    OnPropertyChanged("MedioPagoTCNombreTarjeta");
                }
            }
        }

        [DataMember]
        public string MedioPagoValorCotizacion
        {
            get { return _medioPagoValorCotizacion; }
            set
            {
                if (_medioPagoValorCotizacion != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoValorCotizacion", _medioPagoValorCotizacion);
                    _medioPagoValorCotizacion = value;
                    OnPropertyChanged("MedioPagoValorCotizacion");
                }
            }
        }

        [DataMember]
        public string MedioPagoTCEsDebito
        {
            get { return _medioPagoTCEsDebito; }
            set
            {
                // Ordinal, case-sensitive string comparison: "True" over "true" is recorded as a
                // change.
                if (_medioPagoTCEsDebito != value)
                {
                    ChangeTracker.RecordOriginalValue("MedioPagoTCEsDebito", _medioPagoTCEsDebito);
                    _medioPagoTCEsDebito = value;
                    OnPropertyChanged("MedioPagoTCEsDebito");
                }
            }
        }

        [DataMember]
        public string TerminoPagoIDTerminoPago
        {
            get { return _terminoPagoIDTerminoPago; }
            set
            {
                if (_terminoPagoIDTerminoPago != value)
                {
                    ChangeTracker.RecordOriginalValue("TerminoPagoIDTerminoPago", _terminoPagoIDTerminoPago);
                    _terminoPagoIDTerminoPago = value;
                    OnPropertyChanged("TerminoPagoIDTerminoPago");
                }
            }
        }

        [DataMember]
        public string TerminoPagoTerminoPagoCodigo
        {
            get { return _terminoPagoTerminoPagoCodigo; }
            set
            {
                if (_terminoPagoTerminoPagoCodigo != value)
                {
                    ChangeTracker.RecordOriginalValue("TerminoPagoTerminoPagoCodigo", _terminoPagoTerminoPagoCodigo);
                    _terminoPagoTerminoPagoCodigo = value;
                    OnPropertyChanged("TerminoPagoTerminoPagoCodigo");
                }
            }
        }

        [DataMember]
        public string TerminoPagoTerminoPagoNombre
        {
            get { return _terminoPagoTerminoPagoNombre; }
            set
            {
                if (_terminoPagoTerminoPagoNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("TerminoPagoTerminoPagoNombre", _terminoPagoTerminoPagoNombre);
                    _terminoPagoTerminoPagoNombre = value;
                    OnPropertyChanged("TerminoPagoTerminoPagoNombre");
                }
            }
        }

        [DataMember]
        public long? IDProveedor
        {
            get { return _iDProveedor; }
            set
            {
                // IDProveedor is long?, while ProveedorCodigo and ProveedorNombre are strings; all
                // three are tracked on their own.
                if (_iDProveedor != value)
                {
                    ChangeTracker.RecordOriginalValue("IDProveedor", _iDProveedor);
                    _iDProveedor = value;
                    OnPropertyChanged("IDProveedor");
                }
            }
        }

        [DataMember]
        public string ProveedorNombre
        {
            get { return _proveedorNombre; }
            set
            {
                if (_proveedorNombre != value)
                {
                    ChangeTracker.RecordOriginalValue("ProveedorNombre", _proveedorNombre);
                    _proveedorNombre = value;
                    OnPropertyChanged("ProveedorNombre");
                }
            }
        }

        [DataMember]
        public long? IDCajaAcumula
        {
            get { return _iDCajaAcumula; }
            set
            {
                if (_iDCajaAcumula != value)
                {
                    ChangeTracker.RecordOriginalValue("IDCajaAcumula", _iDCajaAcumula);
                    _iDCajaAcumula = value;
                    OnPropertyChanged("IDCajaAcumula");
                }
            }
        }

        [DataMember]
        public string LineaSKUEmpresa
        {
            get { return _lineaSKUEmpresa; }
            set
            {
                // Last primitive member; each one here follows the same compare, record, assign
                // and notify steps with its own backing field and DataMember attribute.
                if (_lineaSKUEmpresa != value)
                {
                    ChangeTracker.RecordOriginalValue("LineaSKUEmpresa", _lineaSKUEmpresa);
                    _lineaSKUEmpresa = value;
                    OnPropertyChanged("LineaSKUEmpresa");
                }
            }
        }
        #endregion

        #region ChangeTracking
        /// <summary>
        /// Central state rule for every primitive setter. Unchanged or Modified becomes Modified,
        /// Added stays Added so the row remains an insert, and Deleted stays Deleted.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // ChangeTracker is read through its getter, which creates a tracker on first use, so
            // this line never sees null.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted) ChangeTracker.State = ObjectState.Modified;
            // The null check skips raising when no handler is attached.
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notifies listeners without touching the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event: binding code reaches it only through INotifyPropertyChanged,
        /// and handlers are kept in the private _propertyChanged delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Null until ChangeTracker is first read or a tracker is assigned.
        /// </summary>
        ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Part of the data contract, so state and recorded originals are serialized along with the
        /// row.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Lazy creation gives setters and OnPropertyChanged a tracker without any setup
                // call. The handler is attached at creation, so a later delete is observed.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaches from the old tracker first so it no longer calls this entity. Assigning
                // null leaves none attached, and the next read creates a fresh one.
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                _changeTracker = value;
                if (_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }

        void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move into Deleted triggers ClearNavigationProperties; every other state
            // passes through unchanged.
            if (e.NewState == ObjectState.Deleted) ClearNavigationProperties();
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod.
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
            // Clears the flag, then enables tracking, so edits to IDDocumento made after
            // deserialization meet the key guard.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty; being virtual, it is the point HandleObjectStateChanging calls when the state
        /// becomes Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
        #endregion

        /// <summary>
        /// Example: IDDocumento 250 hashes to 250. Zero, the default before a key is set, uses the
        /// object's default hash. An ID above int.MaxValue wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            if (ID > 0) return (int)ID;
            else return base.GetHashCode();
        }

        /// <summary>
        /// Delegates to the IsEntityEqual extension method; no fields are compared here.
        /// </summary>
        public override bool Equals(object o)
        {
            return this.IsEntityEqual(o);
        }

        /// <summary>
        /// Returns a fresh empty list on each call, reporting no unique constraints beyond the key.
        /// </summary>
        public virtual List<UniqueConstraint> GetUniqueKeyProperties()
        {
            return new List<UniqueConstraint>();
        }

        /// <summary>
        /// Empty: no member is validated and nothing is thrown.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
