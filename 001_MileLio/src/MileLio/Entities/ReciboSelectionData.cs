/*
 * Holds a flattened, display-ready copy of a receipt (Recibo), along with the customer's pending
 * items, the receipt's paid-item lines and its payment-method lines. CreateSelectionDataFromEntity
 * builds an instance from a Recibo entity. It copies header, customer, address and currency data,
 * then fills DocumentosPagos with one row per paid document followed by one row per paid
 * installment. Computed properties derive signed amounts, a formatted address and customer name,
 * and totals over FacturasClientePendientesPago split into overdue, not yet due and on-account
 * amounts. A private flag set by MarcarEliminarReciboFirmado is reported back by
 * GenerarContraFirma.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// Selection data for one receipt; the signed amounts below take their sign from
    /// TipoDocumentoEsDevolucion, which is declared in the base class.
    /// </summary>
    public class ReciboSelectionData : DocumentoSelectionData<Recibo>
    {
        /// <summary>
        /// Starts both line lists empty so callers can add rows at once;
        /// CreateSelectionDataFromEntity replaces both lists with the ones it maps.
        /// </summary>
        public ReciboSelectionData()
        {
            this.DocumentosPagos = new List<ReciboDocumentoPagoSelectionData>();
            this.MediosPago = new List<ReciboMedioPagoSelectionData>();
        }

        /// <summary>
        /// Customer's pending items; CreateSelectionDataFromEntity does not fill it, so it stays
        /// null until set, and the four derived members below then return null or zero.
        /// </summary>
        public List<PagoFacturaSelectionData> FacturasClientePendientesPago { get; set; }

        /// <summary>
        /// Items whose Vencimiento has zero days of current delay; items without a Vencimiento are
        /// left out. Unlike the totals, this returns null rather than an empty list when there are
        /// no pending items.
        /// </summary>
        public List<PagoFacturaSelectionData> AllVencimientosAVencerCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return null;
                else
                {
                    return FacturasClientePendientesPago.Where(x=> x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual == 0).ToList();
                }
            }
        }
        public decimal TotalMontoVencidoCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return decimal.Zero;
                else
                {
                    // Sums ImportePendienteConSigno over items with a Vencimiento more than zero
                    // days late, counting a missing amount as zero. Example: late items of 100 and
                    // -30 give 70.
                    return FacturasClientePendientesPago.Where(x => x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual > 0).ToList().SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : decimal.Zero);
                }
            }
        }
        public decimal TotalMontoAVencerCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return decimal.Zero;
                else
                {
                    // Same sum over the items with zero days of delay, the same set that
                    // AllVencimientosAVencerCliente returns.
                    return FacturasClientePendientesPago.Where(x => x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual == 0).ToList().SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : decimal.Zero);
                }
            }
        }
        public decimal TotalMontoACuentaCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return decimal.Zero;
                else
                {
                    // Takes items with no Vencimiento whose TipoRegistro equals "RECIBO" exactly
                    // (ordinal, case-sensitive), so these receipt balances never overlap the two
                    // installment-based totals.
                    return FacturasClientePendientesPago.Where(x => x.Vencimiento == null && x.TipoRegistro.Equals("RECIBO")).ToList().SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : decimal.Zero);
                }
            }
        }
        /// <summary>
        /// After CreateSelectionDataFromEntity, rows for whole documents (EsVencimiento false) come
        /// first, followed by rows for paid installments (EsVencimiento true).
        /// </summary>
        public List<ReciboDocumentoPagoSelectionData> DocumentosPagos { get; set; }

        public List<ReciboMedioPagoSelectionData> MediosPago { get; set; }

        public decimal MontoTotal { get; set; }
        public decimal MontoTotalConSigno
        {
            get
            {
                // Negates for return documents: a MontoTotal of 150 gives -150 when
                // TipoDocumentoEsDevolucion is true, and 150 otherwise.
                return this.MontoTotal * ((this.TipoDocumentoEsDevolucion) ? -1 : 1);
            }
        }

        public decimal MontoPendienteAsignar { get; set; }
        public decimal MontoPendienteAsignarConSigno
        {
            get
            {
                // Signed like MontoTotalConSigno, so a pending 20 on a return document reads -20.
                return this.MontoPendienteAsignar * ((this.TipoDocumentoEsDevolucion) ? -1 : 1);
            }
        }
        public decimal ImporteDescuentoTotal { get; set; }

        public decimal TotalCreditoDisponible { get; set; }

        public string Observaciones { get; set; }

        public long IDUsuarioCobrador { get; set; }

        public string NombreUsuarioCobrador { get; set; }

        public long IDArqueoApertura { get; set; }

        public long? IDArqueoCierre { get; set; }

        public long? IDPos { get; set; }

        public long IDSucursal { get; set; }

        public CFEDataSelectionData CFEData { get; set; }
           
        public long? ClienteID { get; set; }
        public long? ProveedorID { get; set; }

        public string ProveedorNombre { get; set; }

        /// <summary>
        /// Declared with new, so it hides the base member of the same name; code that reads it
        /// through a DocumentoSelectionData reference gets the base value, not the one
        /// CreateSelectionDataFromEntity sets here.
        /// </summary>
        public new string ClienteNombre { get; set; }

        public string ClienteEmpresa { get; set; }

        public string Cliente
        {
            get
            {
                // Prefers the company name when it has text and falls back to the person's name.
                // With no Cliente on the receipt, CreateSelectionDataFromEntity leaves
                // ClienteEmpresa null and ClienteNombre empty, so the result is an empty string.
                if (!ClienteEmpresa.IsNullOrWhiteSpace())
                    return ClienteEmpresa;
                else
                    return ClienteNombre;
            }
        }

        /// <summary>
        /// Private flag, false until MarcarEliminarReciboFirmado sets it; it is read only through
        /// GenerarContraFirma and is not copied by CreateSelectionDataFromEntity.
        /// </summary>
        bool GenerarContFirma { get; set; }        

        /// <summary>
        /// Answers the base address property with the formatted Direccion built from this class's
        /// own address fields.
        /// </summary>
        public override string ClienteDireccion
        {
            get
            {
                return this.Direccion;
            }
        }
        public string DireccionCalle { get; set; }

        public string DireccionNumero { get; set; }

        public string DireccionApto { get; set; }

        public string DireccionCP { get; set; }

        public string DireccionLocalidad { get; set; }

        public string DireccionCiudad { get; set; }

        public string DireccionEstado { get; set; }

        public string DireccionPais { get; set; }

        /// <summary>
        /// Formats the address as "Calle Numero / Apto - Ciudad, Pais" and drops the " / Apto" part
        /// when Apto is null or empty. Example: Calle "Sur", Numero "12", Apto "", Ciudad "Norte"
        /// and Pais "Este" give "Sur 12 - Norte, Este". DireccionCP, DireccionLocalidad and
        /// DireccionEstado are not part of the text.
        /// </summary>
        public string Direccion {
            get
            {
                // The five parts are joined before the check, so one non-blank part is enough to
                // produce the full pattern, with blanks where the others go.
                if (!StringUtils.IsNullOrWhiteSpace(this.DireccionCalle + this.DireccionNumero + this.DireccionApto + this.DireccionCiudad + this.DireccionPais))
                    return this.DireccionCalle + " " + this.DireccionNumero + ((string.IsNullOrEmpty(this.DireccionApto)) ? "" : " / " + this.DireccionApto) + " - " + this.DireccionCiudad + ", " + DireccionPais;
                else
                    return "";
            }            
        }

        public override int CantLineas
        {
            get
            {
                // Counts every row of DocumentosPagos, so paid installments count as lines just
                // like whole documents.
                return (this.DocumentosPagos != null) ? DocumentosPagos.Count() : 0;
            }
        }

        public string MontoTotalAsText
        {
            get
            {
                return StringUtils.FromDecimalToText(this.MontoTotal);
            }
        }

        /// <summary>
        /// One paid-item row of a receipt, built either from a paid document or from a paid
        /// installment; EsVencimiento tells which.
        /// </summary>
        public class ReciboDocumentoPagoSelectionData : EntitySelectionData<ReciboDocumentoPago>
        {

            public long IDReciboDocumentoPago { get; set; }
            public long IDRecibo { get; set; }
            public long DocuemntoPagoID { get; set; }
            public string TipoDocumentoNombre { get; set; }
            public decimal MontoTotal { get; set; }
            public string MonedaSimbolo { get; set; }
            public decimal MontoPago { get; set; }
            public decimal ImporteDescuento { get; set; }
            public decimal ValorCotizacion { get; set; }

            public long NumeroInterno { get; set; }
            public string SerieInterna { get; set; }

            /// <summary>
            /// Monto con el que esta factura se imputa en el recibo
            /// </summary>
            public decimal MontoImputacionRecibo
            {
                get
                {
                    // Converts the paid amount with the stored rate: a MontoPago of 100 at a
                    // ValorCotizacion of 40 gives 4000, and a rate of zero gives zero.
                    return this.MontoPago * this.ValorCotizacion;
                }
            }
            public string SerieYNroInterno
            {
                get
                {
                    // Joins series and number with one space, for example "A 123". Rows built
                    // without a loaded document carry an empty series and long.MinValue as the
                    // number.
                    return this.SerieInterna + " " + this.NumeroInterno.ToString();
                }
            }
            /// <summary>
            /// A public field rather than a property. CreateSelectionDataFromEntity sets it false
            /// for rows mapped from DocumentosPagos and true for rows mapped from
            /// VencimientosPagos.
            /// </summary>
            public bool EsVencimiento;

            public int Cuota { get; set; }
            public int TotalCuotas { get; set; }

            public string NroCuotaString { get
                {
                    // Shows the installment as "Cuota/TotalCuotas". Whole-document rows are built
                    // with 1 and 1, so they read "1/1"; installment rows take both numbers from
                    // their Vencimiento.
                    return StringUtils.FormatString("{0}/{1}", Cuota, TotalCuotas);
                } }

            public DateTime? FechaDocumento { get; set; }
        }

        public string ClienteDocumentoIdentidad { get; set; }

        /// <summary>
        /// Los saldos de un cliente para cada sucursal para cada moneda.
        /// </summary>
        public List<KeyValuePair<Tuple<SucursalSelectionData, MonedaSelectionData>, decimal>> SaldosPorSucursal { get; set; }

        public byte[] LogoSucursal { get; set; }

        /// <summary>
        /// Raw numeric document kind copied from TipoDocumento.tTipo; TipoDocumentoTipoDoc exposes
        /// it as a TipoDoc.
        /// </summary>
        public int? tTipoDocumentoTipoDoc { get; set; }
        public TipoDoc? TipoDocumentoTipoDoc {  get {
                int? _docVal = this.tTipoDocumentoTipoDoc;
                // Casts the stored int to TipoDoc, or returns null when none is stored; the cast
                // does not check that the number is a defined TipoDoc member.
                return (_docVal.HasValue) ? (TipoDoc)_docVal.GetValueOrDefault() : (TipoDoc?)null;
        } }

        public string MonedaCodigo { get; set; }

        /// <summary>
        /// Builds the result in two steps. An object initializer fills the header, customer,
        /// address, document rows and payment-method rows, and then installment rows are appended
        /// to DocumentosPagos. A missing IDMoneda or IDUsuarioCobrador becomes 0. TipoDocumento,
        /// Formularios, DocumentosPagos, MediosPago and VencimientosPagos are dereferenced
        /// directly, so they must be non-null on x.
        /// </summary>
        public override EntitySelectionData<Recibo> CreateSelectionDataFromEntity(Recibo x)
        {


            // Only the first Formulario supplies the preprinted series and number. Address fields
            // stay empty when the customer has no address. For document rows, a paid Recibo
            // contributes its MontoPendienteAsignar as MontoTotal, while any other document is
            // cast to Factura and contributes TotalFinalIVAIncConSigno. Payment-method rows take
            // IDRecibo from x.IDDocumento, and ValeID is 0 when there is no Vale.
            var newSelectionData = new ReciboSelectionData
            {
                ID = x.ID,
                VersionApp=x.VersionApp,
                FechaDocumento = x.FechaDocumento,
                FechaImpresion = x.FechaImpresion,
                IDMoneda = x.IDMoneda ?? 0,
                IDTipoDocumento = x.IDTipoDocumento,
                Moneda = (x.Moneda != null ? x.Moneda.Nombre : null),
                MonedaCodigo = (x.Moneda != null ? x.Moneda.Codigo : null),
                MonedaSimbolo = (x.Moneda != null ? x.Moneda.Simbolo : null),
                NumeroPreImpresoFormVia1 = x.Formularios.FirstOrDefault() == null ? (long?)null : x.Formularios.FirstOrDefault().NumeroPreImp,
                SeriePreImpresaFormVia1 = x.Formularios.FirstOrDefault() != null ? x.Formularios.FirstOrDefault().SeriePreImp : null,
                TipoDocumentoEsManual = x.TipoDocumento.Manual,
                TipoDocumentoEsDevolucion = x.TipoDocumento != null ? x.TipoDocumento.EsDevolucion : false,
                TipoDocumentoNombre = x.TipoDocumento != null ? x.TipoDocumento.Nombre : null,
                tTipoDocumentoTipoDoc = x.TipoDocumento.tTipo,
                SerieInterna = x.SerieInterna,
                NumeroInterno = x.NumeroInterno,
                MontoTotal = x.MontoTotal,
                MontoPendienteAsignar = x.MontoPendienteAsignar,
                ImporteDescuentoTotal = x.ImporteDescuentoTotal,
                Observaciones = x.Observaciones,
                IDUsuarioCobrador = x.IDUsuarioCobrador ?? 0,
                NombreUsuarioCobrador = (x.UsuarioCobrador != null) ? x.UsuarioCobrador.NombreUsuario : string.Empty,
                IDArqueoApertura = x.IDArqueoApertura,
                IDSucursal = x.IDSucursal,
                SucursalNombre = (x.Sucursal != null) ? x.Sucursal.Nombre : string.Empty,
                IDPos = x.IDPOS,
                ClienteID = x.IDCliente,
                ProveedorID = x.IDProveedor,
                ClienteNombre = x.Cliente != null ? x.Cliente.Nombre : string.Empty,
                ClienteEmpresa = x.Cliente != null ? x.Cliente.EmpresaCliente : null,
                ClienteRUT = x.Cliente != null ? x.Cliente.NumeroRegistroImpositivo : null,
                ClienteDocumentoIdentidad =(x.Cliente != null && x.Cliente is ClienteRetail) ? (x.Cliente as ClienteRetail).DocumentoIdentidad : string.Empty,
                DireccionCalle = ((x.Cliente?.GetDireccion() != null ) ? x.Cliente.GetDireccion().Calle : string.Empty),
                DireccionNumero = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Numero : string.Empty),
                DireccionApto = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Apartamento : string.Empty),
                DireccionCP = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().CodigoPostal : string.Empty),
                DireccionLocalidad = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Localidad : string.Empty),
                DireccionCiudad = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Ciudad : string.Empty),
                DireccionEstado = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Estado : string.Empty),
                DireccionPais = ((x.Cliente?.GetDireccion() != null) ? x.Cliente.GetDireccion().Pais : string.Empty),
                DocumentosPagos = x.DocumentosPagos.Select(y => new ReciboDocumentoPagoSelectionData
                {
                    EsVencimiento = false,
                    IDReciboDocumentoPago = y.IDReciboDocumentoPago,
                    IDRecibo = y.IDRecibo,
                    DocuemntoPagoID = y.IDDocumentoPago,
                    SerieInterna = y.DocumentoPago != null ? y.DocumentoPago.SerieInterna : string.Empty,
                    NumeroInterno = y.DocumentoPago != null ? y.DocumentoPago.NumeroInterno : long.MinValue,
                    MontoPago = y.MontoPago,
                    ImporteDescuento = y.ImporteDescuento,
                    ValorCotizacion = y.ValorCotizacion,
                    TipoDocumentoNombre = y.DocumentoPago.TipoDocumento != null ? y.DocumentoPago.TipoDocumento.Nombre : string.Empty,
                    MontoTotal = (y.DocumentoPago is Recibo) ? ((Recibo)y.DocumentoPago).MontoPendienteAsignar : ((Factura)y.DocumentoPago).TotalFinalIVAIncConSigno,
                    MonedaSimbolo = y.DocumentoPago.Moneda != null ? y.DocumentoPago.Moneda.Simbolo : null,
                    Cuota = 1,
                    TotalCuotas = 1
                }).ToList(),
                MediosPago = x.MediosPago.Select(y => new ReciboMedioPagoSelectionData
                {
                    ID = y.IDReciboMedioPago,
                    IDRecibo = x.IDDocumento,
                    TipoMedioPago = y.TipoMedioPago.TipoMPago,
                    TipoMedioPagoDesc = y.TipoMedioPago.Nombre,
                    Moneda = y.Moneda.Nombre,
                    MonedaSimbolo = y.MonedaSimbolo,
                    MonedaCodigo = y.MonedaCodigo,
                    Monto = y.Monto,
                    Detalle = y.Descripcion,
                    ValeID = (y.Vale != null) ? y.Vale.ID : 0,
                    TarjetaCreditoAutorizacionExterna = y.TarjetaCreditoAutorizacionExterna,
                    TarjetaCreditoAutorizacionManual = y.TarjetaCreditoAutorizacionManual,
                    Lote = y.TarjetaCreditoLote.ToString() ?? "",
                    NroAutorizacion = y.TarjetaCreditoAutorizacion,
                    NroDocumentoIdentidadCliente = y.TarjetaCreditoDocIdentidad,
                    NroTarjetaCredito = y.TarjetaCreditoNumero.ToString() ?? "",
                    NumeroTicket = y.TarjetaCreditoNroTicket,
                    TitularTarjeta = y.TarjetaCreditoTitular,
                    CuotasPlan = y.TarjetaCreditoCuotas,
                    TarjetaCreditoCodigo = y.TarjetaCreditoCodigo,
                    TarjetaCreditoEsDebito = y.TarjetaCreditoEsDebito,
                    TarjetaNombre = y.TarjetaCreditoNombre,
                    ValorCotizacion = y.ValorCotizacion,
                    TarjetaCreditoCodComercio = y.TarjetaCreditoCodComercio,
                    FechaCreacion = y.FechaCreacion,
                    ChequeBanco = y.ChequeBanco?.ToString() ?? "",
                    ChequeSerie = y.ChequeSerie,
                    ChequeNumero = y.ChequeNumero,
                    ChequeTitular = y.ChequeTitular
                }).ToList()
            };

            // Runs after the initializer so that installment rows follow the document rows.
            // DocuemntoPagoID here holds the Vencimiento's invoice ID. Series, number, type name
            // and currency symbol come from that invoice, and MontoTotal is the installment's
            // signed amount.
            newSelectionData.DocumentosPagos.AddRange(x.VencimientosPagos.Select(y => new ReciboDocumentoPagoSelectionData
            {
                EsVencimiento=true,
                IDReciboDocumentoPago = y.IDReciboVencimientoPago,
                IDRecibo = y.IDRecibo,
                DocuemntoPagoID = y.Vencimiento.IDFactura,
                SerieInterna = (y.Vencimiento != null && y.Vencimiento.Factura != null)? y.Vencimiento.Factura.SerieInterna : string.Empty,
                NumeroInterno = (y.Vencimiento != null && y.Vencimiento.Factura != null) ? y.Vencimiento.Factura.NumeroInterno : long.MinValue,
                MontoPago = y.MontoPago,
                ImporteDescuento = y.ImporteDescuento,
                ValorCotizacion = y.ValorCotizacion,
                TipoDocumentoNombre = (y.Vencimiento != null && y.Vencimiento.Factura != null && y.Vencimiento.Factura.TipoDocumento != null) ? y.Vencimiento.Factura.TipoDocumento.Nombre : string.Empty,
                MontoTotal = (y.Vencimiento != null) ? y.Vencimiento.MontoConSigno : decimal.Zero,
                MonedaSimbolo = (y.Vencimiento.Factura != null && y.Vencimiento.Factura.Moneda != null) ? y.Vencimiento.Factura.Moneda.Simbolo : null,
                Cuota = y.Vencimiento.Cuota,
                TotalCuotas = y.Vencimiento.TotalCuotas

            }).ToList());

            return newSelectionData;
        }

        public bool GenerarContraFirma()
        {
            // Returns the flag set by MarcarEliminarReciboFirmado; it is false on any instance
            // where that method was never called.
            return this.GenerarContFirma;
        }

        public void MarcarEliminarReciboFirmado()
        {
            // Sets the flag to true; nothing in this class sets it back to false.
            this.GenerarContFirma = true;
        }
    }    
}
