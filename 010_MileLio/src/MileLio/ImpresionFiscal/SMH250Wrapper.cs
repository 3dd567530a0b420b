/*
 * Adapts a Hasar RG3561 fiscal printer, reached by IP, to the ImpresoraFiscalWrappper contract,
 * forwarding most overrides to the single HasarImpresoraFiscalRG3561 instance connected in the
 * constructor. A fiscal sale runs through AbrirDocumento, customer data, items, discounts and
 * payments, then CerrarDocumento. For a credit note, CargarNroFacturaOriginal must come before
 * AbrirDocumento so the associated invoice is loaded. StatusRequest folds the printer's status
 * flags into one error and one fiscal status. The report and query methods read their data from
 * the printer rather than keeping any locally.
 */
using Hasar;
using hfl.argentina;
using hfl.argentina.Estados_Fiscales_RG3561;
using hfl.argentina.Hasar_Funcs;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using static hfl.argentina.HasarImpresoraFiscalRG3561;

namespace MileLio.ImpresionFiscal
{
    internal class SMH250Wrapper : ImpresoraFiscalWrappper
    {
        /// <summary>
        /// The one connected printer handle; every method of the class works through it, so all
        /// calls share its open document and connection.
        /// </summary>
        HasarImpresoraFiscalRG3561 impr;
        /// <summary>
        /// Passed as the display mode to every item, discount, bonus and adjustment call; no method
        /// in this class reassigns it.
        /// </summary>
        ModosDeDisplay Display = ModosDeDisplay.DISPLAY_NO;
        private string printerModelo;
        /// <summary>
        /// Set by CargarNroFacturaOriginal and read by AbrirDocumento; it keeps its value until
        /// CargarNroFacturaOriginal is called again, for example with null.
        /// </summary>
        private string facturaOriginal;

        /// <summary>
        /// Sets both timeouts to 5000, connects to direccionIP, and writes a LogFiscal.log in the
        /// current directory only when a debugger is attached; printerPuerto goes only to the base
        /// class.
        /// </summary>
        public SMH250Wrapper(string direccionIP, string printerPuerto, string printerModelo) : base(direccionIP, printerPuerto)
        {
            impr = new HasarImpresoraFiscalRG3561();
            impr.establecerTiempoDeEspera(5000);
            impr.establecerTiempoDeEsperaLecturaEscritura(5000);
            impr.conectar(direccionIP);
            if (System.Diagnostics.Debugger.IsAttached)
                impr.archivoRegistro(Environment.CurrentDirectory + "\\LogFiscal.log");
            this.printerModelo = printerModelo;
        }

        static void p_eventoComandoProcesado()
        {

        }

        static void p_eventoComandoEnProceso()
        {
        }

        static void p_eventoImpresora(Estados_Fiscales_RG3561.EstadoImpresora printer)
        {

        }

        /// <summary>
        /// Cancels only when ConsultarEstado reports a nonzero document in course; any exception is
        /// swallowed, so callers never see a failure and execution breaks into the debugger only
        /// when one is attached.
        /// </summary>
        public override void CancelarDocumentoAbierto()
        {
            try
            {
                var res = impr.ConsultarEstado();
                if (res.getComprobanteEnCurso() != 0)
                    impr.Cancelar();
            }
            catch 
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }

        public override void InicializarTrailer()
        {
            impr.ConfigurarZona(0, new AtributosDeTexto(), "Borrar", TiposDeEstacion.AMBAS_ESTACIONES, ZonasDeLineasDeUsuario.PIE_DE_PAGINA);
            impr.ConfigurarZona(0, new AtributosDeTexto(), "Borrar", TiposDeEstacion.AMBAS_ESTACIONES, ZonasDeLineasDeUsuario.PIE_GENERAL);
        }

        public override void AbrirDocumento(TiposComprobante tipoComprobante)
        {
            // A credit note carries the invoice it cancels as its associated document, loaded just
            // before opening: "0001-00000007" is POS 1, number 7, an invoice of the note's letter.
            if (facturaOriginal != null)
            {
                // The first part is taken as the point of sale and the last as the number, so
                // "0001-00000007" yields 1 and 7; text without a dash feeds the same value to
                // both, and non-numeric parts make int.Parse throw.
                var serieNro = facturaOriginal.Split('-');
                // Only NotaDeCreditoA links to a Factura A; every other document type links to a
                // Factura B.
                impr.CargarDocumentoAsociado(1, tipoComprobante == TiposComprobante.NotaDeCreditoA ? TiposComprobante.TIQUE_FACTURA_A : TiposComprobante.TIQUE_FACTURA_B,
                    int.Parse(serieNro[0]), int.Parse(serieNro[serieNro.Length - 1]));
            }
            impr.AbrirDocumento(tipoComprobante);
        }

        public override void CargarNroFacturaOriginal(string serieNro)
        {
            facturaOriginal = serieNro;
        }

        public override void Dispose()
        {
            
        }

        public override void SetTrailer(List<string> footer)
        {
            AtributosDeTexto AtributosEncabezado = new AtributosDeTexto();
            AtributosEncabezado.setCentrado(true);

            for (int i = 1; i <= Math.Min(footer.Count, 10); i++)
            {
                impr.ConfigurarZona(i <= 4 ?  i : i - 4,
                    AtributosEncabezado,
                    footer[i - 1],
                    TiposDeEstacion.AMBAS_ESTACIONES,
                    i <= 4 ? ZonasDeLineasDeUsuario.PIE_DE_PAGINA : ZonasDeLineasDeUsuario.PIE_GENERAL);
            }
        }

        public override void CargarDatosCliente(string RazonSocial, string NumeroDocumento,
           TiposDeResponsabilidadesCliente ResponsabilidadIVA, TiposDeDocumentoCliente TipoDocumento, string Domicilio)
        {
            // Passes null for the three trailing parameters of the library call.
            impr.CargarDatosCliente(RazonSocial, NumeroDocumento, ResponsabilidadIVA, TipoDocumento, Domicilio, null, null, null);
        }

        public override void ImprimirTextoFiscal(AtributosDeTexto atributoTextoParaItems, string texto)
        {
            impr.ImprimirTextoFiscal(atributoTextoParaItems, texto);
        }

        public override void ImprimirItem(string Descripcion, double Cantidad, double PrecioUnitario, double AlicuotaIVA, ModosDeMonto OperacionMonto, ModosDePrecio ModoBaseTotal, string CodigoProducto)
        {
            
            // The IVA condition is derived from the rate: 0 becomes EXENTO, 21 becomes GRAVADO;
            // internal taxes are always sent as none with amount 0.
            impr.ImprimirItem(Descripcion, Cantidad, PrecioUnitario, ConvertAlicuotaACondicionIVA(AlicuotaIVA), 
                AlicuotaIVA,
                OperacionMonto, ModosDeImpuestosInternos.SIN_IMPUESTOS_INTERNOS, 0d, Display, ModoBaseTotal, CodigoProducto);
        }

        private CondicionesIVA ConvertAlicuotaACondicionIVA(double AlicuotaIVA)
        {
            // Compares exactly to zero, so any other value, including a negative one, counts as
            // GRAVADO.
            if(AlicuotaIVA == 0)
                return CondicionesIVA.EXENTO;
            else
                return CondicionesIVA.GRAVADO;
        }

        public override void ImprimirDescuentoItem(string Descripcion, double monto, ModosDePrecio modosDePrecio)
        {
            impr.ImprimirDescuentoItem(Descripcion, monto, Display, modosDePrecio);
        }

        public override void ImprimirBonificacionRecargosEnvases(string Descripcion, double Monto, double alicuotaIVA, ModosDePrecio modosDePrecio, string codigoInterno, TiposDeOperacionesGlobalesIVA tiposDeOperacionesGlobalesIVA)
        {
            // Uses the same rate-to-condition rule as ImprimirItem and likewise sends no internal
            // taxes.
            impr.ImprimirAnticipoBonificacionEnvases(Descripcion, Monto, ConvertAlicuotaACondicionIVA(alicuotaIVA), alicuotaIVA, ModosDeImpuestosInternos.SIN_IMPUESTOS_INTERNOS, 0d, Display, modosDePrecio, codigoInterno, tiposDeOperacionesGlobalesIVA);
        }

        public override void ImpimirDtoGeneralAjuste(string Descripcion, double Monto, ModosDePrecio modosDePrecio)
        {
            // Always sends BONIFICACION_DE_OPERACIONES_CON_ENVASES as the adjustment type, with
            // null in the code parameter.
            impr.ImprimirAjuste(Descripcion, Monto, Display, modosDePrecio, null, TiposDeAjustes.BONIFICACION_DE_OPERACIONES_CON_ENVASES);
        }

        /// <summary>
        /// Fixed at 5 for this printer.
        /// </summary>
        public override int MAX_TOTAL_TENDER_LINES
        {
            get
            {
                return 5;
            }
        }

        public override void ImprimirPago(string descripcion, double monto, ModosDePago modosDePago)
        {
            // A null, empty or whitespace description is replaced by "PAGO" before it is sent.
            if (StringUtils.IsNullOrWhiteSpace(descripcion))
                descripcion = "PAGO";

            impr.ImprimirPago(descripcion, monto, modosDePago);

        }

        /// <summary>
        /// The printer closes whatever document is open; tipoComprobante is not used.
        /// </summary>
        public override void CerrarDocumento(TiposComprobante tipoComprobante)
        {
            impr.CerrarDocumento();
        }

        /// <summary>
        /// Each flag check overwrites the previous one, so the last true flag wins: with paper out
        /// and the cover open, the error is TAPA_ABIERTA, and ErrorParametro overrides every other
        /// fiscal flag. Item1 is the printer's combined status bit from getOrLogico. The last
        /// numbers of the four receipt types come from four more ConsultarEstado calls and are
        /// turned into strings by appending "".
        /// </summary>
        public override Tuple<bool, StatusResponse> StatusRequest()
        {
            var est = impr.ConsultarEstado();
            var fiscal = impr.ObtenerUltimoEstadoFiscal();
            var printer = impr.ObtenerUltimoEstadoImpresora();

            FiscalError err = FiscalError.SIN_ERROR;

            if (printer.getCajonAbierto())
                err = FiscalError.ERROR_CAJON;
            if (printer.getErrorImpresora())
                err = FiscalError.ERROR_IMPRESORA;
            if (printer.getFaltaPapelJournal())
                err = FiscalError.SIN_PAPEL_DIARIO;
            if (printer.getFaltaPapelReceipt())
                err = FiscalError.SIN_PAPEL_TICKETS;
            if (printer.getImpresoraOffLine())
                err =  FiscalError.IMPRESORA_OFFLINE;
            if (printer.getTapaAbierta())
                err = FiscalError.TAPA_ABIERTA;


            StatusFiscal statusFiscal = StatusFiscal.SIN_ERROR;
            if (fiscal.getDocumentoAbierto())
                statusFiscal = StatusFiscal.DOCUMENTO_ABIERTO;
            if (fiscal.getDocumentoFiscalAbierto())
                statusFiscal = StatusFiscal.DOCUMENTO_FISCAL_ABIERTO;
            if(fiscal.getErrorAritmetico())
                statusFiscal = StatusFiscal.DESBORDE_DEL_TOTAL;
            if (fiscal.getErrorEjecucion())
                statusFiscal = StatusFiscal.DATOS_INVALIDOS;
            if (fiscal.getErrorEstado())
                statusFiscal = StatusFiscal.COMANDO_NO_VALIDO;
            if (fiscal.getErrorGeneral())
                statusFiscal = StatusFiscal.DATOS_INVALIDOS;
            if (fiscal.getErrorMemoriaAuditoria())
                statusFiscal = StatusFiscal.MEMORIA_FISCAL_LLENA;
            if (fiscal.getErrorMemoriaFiscal())
                statusFiscal = StatusFiscal.MEMORIA_FISCAL_POR_LLENARSE;
            if (fiscal.getErrorMemoriaTrabajo())
                statusFiscal = StatusFiscal.ERROR_MEMORIA_TRABAJO;
            if (fiscal.getErrorParametro())
                statusFiscal = StatusFiscal.DATOS_INVALIDOS;


            var zetas = impr.ConsultarAcumuladosMemoriaDeTrabajo();

            return new Tuple<bool, StatusResponse>(
                printer.getOrLogico(),
            new StatusResponse
            {
                UltimaFacturaB = impr.ConsultarEstado(TiposComprobante.TIQUE_FACTURA_B).getNumeroUltimoComprobante() + "",
                UltimaFacturaA = impr.ConsultarEstado(TiposComprobante.TIQUE_FACTURA_A).getNumeroUltimoComprobante() + "",
                UltimaNCB = impr.ConsultarEstado(TiposComprobante.TIQUE_NOTA_DE_CREDITO_B).getNumeroUltimoComprobante() + "",
                UltimaNCA = impr.ConsultarEstado(TiposComprobante.TIQUE_NOTA_DE_CREDITO_A).getNumeroUltimoComprobante() + "",
                ErrorImpresora = err,
                StatusFiscal = statusFiscal,
                Alertas = new List<string>(),
                DocumentoAbierto = fiscal.getDocumentoAbierto(),
                DocumentoFiscalAbierto = fiscal.getDocumentoFiscalAbierto(),
                CanceladoAnteriorSiDocCerrado = est.EstadoAuxiliar.getUltimoComprobanteFueCancelado()
            });
        }

        /// <summary>
        /// Issues the same open command as AbrirDocumento but never loads an associated document.
        /// </summary>
        public override void AbrirDocumentoNoFiscal(TiposComprobante tipoComprobante)
        {
            impr.AbrirDocumento(tipoComprobante);
        }

        public override void ImprimirTextoNoFiscal(string texto, AtributosDeTexto tipoTexto)
        {
            // A null text is sent as an empty string.
            impr.ImprimirTextoGenerico(tipoTexto, texto ?? "");
        }

        public override void CerrarDocumentoNoFiscal()
        {
            impr.CerrarDocumento();
        }

        internal override void CargarCodigoBarras(string codigo)
        {
            // The barcode is always UPC-A, printed, with its digits below it.
            impr.CargarCodigoBarras(TiposDeCodigoDeBarras.UPC_A, codigo, ImpresionNumeroCodigoDeBarras.IMPRIMIR_DEBAJO_DEL_CODIGO, ImpresionCodigoDeBarras.IMPRIMIR);
        }

        internal override string GetPrinterVersion()
        {
            var cVersion = impr.ConsultarVersion();
            // Returns only the engine version from the version query.
            return cVersion.getVersionMotor();

        }

        internal override void RealizarCierre(TipoReporte tipoReporte)
        {
            impr.CerrarJornadaFiscal(tipoReporte);
        }

        /// <summary>
        /// Both FechaInicialización and FechaInicioActividades are filled from
        /// getFechaInicioActividades.
        /// </summary>
        internal override InitDataResponse GetInitData()
        {
            var res = new InitDataResponse();
            var init = impr.ConsultarDatosInicializacion();
            res.CUIT = init.getCUIT();
            res.Razon_Social = init.getRazonSocial();
            res.NumeroSerie = GetNroSerieFromRegistro(init.getRegistro());
            res.FechaInicialización = init.getFechaInicioActividades() + "";
            res.PuntoVenta = init.getNumeroPos();
            res.NumIngresosBrutos = init.getIngBrutos();
            res.FechaInicioActividades = init.getFechaInicioActividades() + "";
            res.ResponsabilidadIVA = ConvertResponsabilidadIVAToSTR(init.getResponsabilidadIVA());

            return res;
        }

        private string GetNroSerieFromRegistro(string p)
        {
            // Takes the ten characters from index 6, that is, characters 7 to 16; a registry
            // shorter than 16 characters makes Substring throw ArgumentOutOfRangeException.
            return p.Substring(6, 10);
        }

        /// <summary>
        /// Maps each handled responsibility to a one-letter code; any value not listed throws
        /// ErrorDeProgramacionException.
        /// </summary>
        private string ConvertResponsabilidadIVAToSTR(TiposDeResponsabilidadesImpresor tiposDeResponsabilidadesImpresor)
        {
            switch (tiposDeResponsabilidadesImpresor)
            {
                case TiposDeResponsabilidadesImpresor.MONOTRIBUTO:
                    return "M";
                case TiposDeResponsabilidadesImpresor.MONOTRIBUTO_SOCIAL:
                    return "S";
                case TiposDeResponsabilidadesImpresor.NO_RESPONSABLE:
                    return "A";
                case TiposDeResponsabilidadesImpresor.EXENTO:
                    return "E";
                case TiposDeResponsabilidadesImpresor.RESPONSABLE_INSCRIPTO:
                    return "I";
                default:
                    throw new ErrorDeProgramacionException("Error al convertir ConvertResponsabilidadIVAToSTR");
            }
        }

        internal override DateTime? GetDateTime()
        {
            var fecha = impr.ConsultarFechaHora();
            var dt = fecha.getFecha();
            // Builds the result by adding the ticks of getHora to the date from getFecha: a date
            // at midnight plus 14:30 gives 14:30 that day.
            return dt.AddTicks(fecha.getHora().Ticks);
        }

        internal override void ReportarZetasPorFecha(DateTime desde, DateTime hasta, bool datosGlobales)
        {
            // datosGlobales true selects the COMPLETO audit report, false selects RESUMIDO;
            // ReportarZetasPorNumero applies the same rule.
            impr.ReportarZetasPorFecha(desde, hasta, datosGlobales ? TipoReporteAuditoria.COMPLETO : TipoReporteAuditoria.RESUMIDO);
        }

        internal override void ReportarZetasPorNumero(short zInicial, short zFinal, bool datosGlobales)
        {
            impr.ReportarZetasPorNumeroZeta(zInicial, zFinal, datosGlobales ? TipoReporteAuditoria.COMPLETO : TipoReporteAuditoria.RESUMIDO);
        }

        internal override void ImprimirUltimoDocumento()
        {
            // Asks the printer itself to reprint; nothing is stored locally to resend.
            impr.PedirReimpresion();
        }

        internal override int? GetCierresZDisponibles_HistoryCapacity()
        {
            // Returns the count of Z closures the printer reports as still remaining.
            return impr.ConsultarCapacidadZetas().getCantidadDeZetasRemanentes();
        }
        internal override void ConfigureForNotSelfPrint()
        {
            // Sets the BloquearAutoimpresion configuration to "N".
            impr.ConfigurarImpresoraFiscal(Configuracion.BloquearAutoimpresion, "N");
        }

        internal override bool EsImpresora2G()
        {
            // Always true for this wrapper.
            return true;
        }
    }
}
