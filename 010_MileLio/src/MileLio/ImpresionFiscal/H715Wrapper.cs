/*
 * Adapts the program's abstract fiscal-printer contract to one HasarTick driver instance, which
 * the constructor opens on a serial port at 9600 baud. Most overrides forward to a single driver
 * call, and private Convert methods turn the program's enums into the short string codes the
 * driver takes; most of them throw ErrorDeProgramacionException for a value they don't map. A
 * document is opened with AbrirDocumento or AbrirDocumentoNoFiscal, filled with items, discounts
 * and payments, then closed with the matching Cerrar method. Credit-note types use the DNFH
 * open/close pair and the other types use the fiscal receipt pair. The Display and
 * impuestosInternos strings are sent unchanged on every call that takes them, and the firmware
 * version is cached after the first query.
 */
using static hfl.argentina.HasarImpresoraFiscalRG3561;
using hfl.argentina.Hasar_Funcs;
using System;
using System.Collections.Generic;
using Hasar;
using MileLio.Commons.Exceptions;

namespace MileLio.ImpresionFiscal {
    public class H715Wrapper : ImpresoraFiscalWrappper {
        /// <summary>
        /// The driver handle. Every printer operation goes through it; it is created in the
        /// constructor and released in Dispose.
        /// </summary>
        Hasar.HasarTick impr;
        String printerModelo;
        /// <summary>
        /// Fixed value passed as the display argument to every text, item, discount and payment
        /// call.
        /// </summary>
        string Display = "0";
        /// <summary>
        /// Fixed internal-taxes value passed to PrintLineItem and ReturnRecharge.
        /// </summary>
        string impuestosInternos = "0.0";
        /// <summary>
        /// "0" marks the version as not yet read; GetPrinterVersion replaces it with the value from
        /// the driver.
        /// </summary>
        private string printerVersion = "0";

        /// <summary>
        /// The port is opened here rather than on first use, so this object holds the connection
        /// from construction until Dispose.
        /// </summary>
        public H715Wrapper(String printerPuerto, string printerModelo) : base(null, printerPuerto) {
            impr = HasarTick.OpenInstance(printerPuerto, 9600);
            this.printerModelo = printerModelo;
        }

        public override void CancelarDocumentoAbierto() {
            impr.Sincro();
        }

        private void SetHeaderFooter(List<String> headerFooter, short primerLinea, short maxLinea) {
            short nroLinea = primerLinea;
            foreach (String linea in headerFooter) {
                if (nroLinea <= maxLinea) {
                    impr.SetHeaderTrailer(nroLinea, linea);
                } else {
                    break;
                }
                nroLinea++;
            }
        }

        public override void InicializarTrailer() {
            impr.InicializarTrailer(printerModelo);
        }

        /// <summary>
        /// The six credit-note types must be caught before default, because they open a DNFH rather
        /// than a fiscal receipt. GENERICO also needs its own case, since ConvertTipoComprobante
        /// throws for it.
        /// </summary>
        public override void AbrirDocumento(TiposComprobante tipoComprobante) {
            switch (tipoComprobante) {
                case TiposComprobante.NOTA_DE_CREDITO_A:
                case TiposComprobante.NOTA_DE_CREDITO_B:
                case TiposComprobante.NOTA_DE_CREDITO_C:
                case TiposComprobante.TIQUE_NOTA_CREDITO_A:
                case TiposComprobante.TIQUE_NOTA_CREDITO_B:
                case TiposComprobante.TIQUE_NOTA_CREDITO_C:
                    impr.OpenDNFH(ConvertTipoComprobante(tipoComprobante), "T");
                    break;
                case TiposComprobante.GENERICO:
                    impr.OpenNonFiscalReceipt();
                    break;
                default:
                    impr.OpenFiscalReceipt(ConvertTipoComprobante(tipoComprobante), "T");
                    break;
            }
        }

        public override void CargarNroFacturaOriginal(string serieNro) {
            impr.SetEmbarkNumber("1", serieNro);
        }

        public override void CargarDatosCliente(string RazonSocial, string NumeroDocumento, TiposDeResponsabilidadesCliente ResponsabilidadIVA,
            TiposDeDocumentoCliente TipoDocumento, String Domicilio) {
            string tipoDocumentoStr = ConvertTipoDocumentoCliente(TipoDocumento);
            // Only RESPONSABLE_INSCRIPTO yields "I"; every other responsibility value is sent as
            // "C".
            string tipoRespuestaStr = ResponsabilidadIVA == TiposDeResponsabilidadesCliente.RESPONSABLE_INSCRIPTO ? "I" : "C";
            impr.SetCustomerData(RazonSocial, NumeroDocumento, tipoRespuestaStr, tipoDocumentoStr, Domicilio);
        }

        /// <summary>
        /// Uses the same six credit-note types as AbrirDocumento, so each DNFH opened there is
        /// closed with CloseDNFH. Every other type goes to CloseFiscalReceipt.
        /// </summary>
        public override void CerrarDocumento(TiposComprobante tipoComprobante) {
            switch (tipoComprobante) {
                case TiposComprobante.NOTA_DE_CREDITO_A:
                case TiposComprobante.NOTA_DE_CREDITO_B:
                case TiposComprobante.NOTA_DE_CREDITO_C:
                case TiposComprobante.TIQUE_NOTA_CREDITO_A:
                case TiposComprobante.TIQUE_NOTA_CREDITO_B:
                case TiposComprobante.TIQUE_NOTA_CREDITO_C:
                    impr.CloseDNFH();
                    break;
                default:
                    impr.CloseFiscalReceipt();
                    break;
            }
        }

        public override void Dispose() {
            impr.Dispose();
        }

        public override void SetTrailer(List<String> footer) {
            SetHeaderFooter(footer, 11, 20);
        }

        public override void ImprimirTextoFiscal(AtributosDeTexto atributoTextoParaItems, string texto) {
            // Only the double-width flag of the attributes is used here.
            impr.PrintFiscalText(texto, Display, atributoTextoParaItems.getDobleAncho());
        }

        public override void ImprimirItem(String Descripcion, double Cantidad, double PrecioUnitario, double AlicuotaIVA,
            ModosDeMonto OperacionMonto, ModosDePrecio ModoBaseTotal, string CodigoProducto) {

            // OperacionMonto becomes "M" or "m" and ModoBaseTotal becomes "B" or "T". A value
            // outside those enums throws before anything reaches the printer.
            impr.PrintLineItem(Descripcion, Cantidad, PrecioUnitario, AlicuotaIVA, ConvertModosDeMonto(OperacionMonto), impuestosInternos, Display, ConvertModosDePrecio(ModoBaseTotal));
        }

        public override void ImprimirDescuentoItem(string Descripcion, double monto, ModosDePrecio modosDePrecio) {
            // The sign code is always the subtraction one ("m"), so this call can only reduce the
            // last item.
            impr.LastItemDiscount(Descripcion, monto, ConvertModosDeMonto(ModosDeMonto.MODO_RESTA_MONTO), Display, ConvertModosDePrecio(modosDePrecio));
        }

        public override void ImprimirBonificacionRecargosEnvases(string Descripcion, double Monto, double alicuotaIVA, ModosDePrecio modosDePrecio, string codigoInterno, TiposDeOperacionesGlobalesIVA tiposDeOperacionesGlobalesIVA) {
            // The same operation value drives two codes: the sign and the kind of adjustment. For
            // example, DEVOLUCION_ENVASES gives "m" and "O", while RECARGO gives "M" and "B".
            impr.ReturnRecharge(Descripcion, Monto, alicuotaIVA, ConvertTipoOPeracionesGlobalesATipoOperacion(tiposDeOperacionesGlobalesIVA),
                impuestosInternos, Display, ConvertModosDePrecio(modosDePrecio), ConvertTipoOPeracionesGlobalesATipoDescuentoEnvasas(tiposDeOperacionesGlobalesIVA));
        }

        public override void ImpimirDtoGeneralAjuste(string Descripcion, double Monto, ModosDePrecio modosDePrecio) {
            // Like the item discount, this always passes the subtraction code.
            impr.GeneralDiscount(Descripcion, Monto, ConvertModosDeMonto(ModosDeMonto.MODO_RESTA_MONTO), Display, ConvertModosDePrecio(modosDePrecio));
        }

        /// <summary>
        /// This printer accepts up to four payment lines per document.
        /// </summary>
        public override int MAX_TOTAL_TENDER_LINES { get { return 4; } }

        public override void ImprimirPago(String descripcion, double monto, ModosDePago modosDePago) {
            // PAGAR is sent as "T" and ANULAR as "C"; any other value throws.
            impr.TotalTender(descripcion, monto, ConvertModosDePago(modosDePago), Display);
        }

        public override Tuple<bool, StatusResponse> StatusRequest() {
            // The driver's tuple is returned as is, without interpretation.
            return impr.StatusRequest();
        }

        /// <summary>
        /// GENERICO opens a plain non-fiscal receipt. Any other type opens a DNFH, so that type
        /// must be one ConvertTipoComprobante maps.
        /// </summary>
        public override void AbrirDocumentoNoFiscal(TiposComprobante tipoComprobante) {
            switch (tipoComprobante) {
                case TiposComprobante.GENERICO:
                    impr.OpenNonFiscalReceipt();
                    break;
                default:
                    impr.OpenDNFH(ConvertTipoComprobante(tipoComprobante), "T");
                    break;
            }
        }

        public override void ImprimirTextoNoFiscal(String text, AtributosDeTexto tipoTexto) {
            // A null text is replaced by an empty string, so the driver always receives a string.
            impr.PrintNonFiscalText(text ?? "", Display, tipoTexto.getDobleAncho(), tipoTexto.getCentrado());
        }

        public override void CerrarDocumentoNoFiscal() {
            impr.CloseNonFiscalReceipt();
        }

        /// <summary>
        /// Several program types share one printer letter. For example, NOTA_DE_CREDITO_B,
        /// NOTA_DE_CREDITO_C and the matching ticket types all give "S". GENERICO throws its own
        /// message; any value not listed reaches the generic throw after the switch.
        /// </summary>
        private string ConvertTipoComprobante(TiposComprobante tipoComprobante) {
            switch (tipoComprobante) {
                case TiposComprobante.FACTURA_A: return "A";
                case TiposComprobante.FACTURA_B: return "B";
                case TiposComprobante.FACTURA_C: return "B";
                case TiposComprobante.TIQUE: return "T";
                case TiposComprobante.TIQUE_FACTURA_A: return "A";
                case TiposComprobante.TIQUE_FACTURA_B: return "B";
                case TiposComprobante.TIQUE_FACTURA_C: return "B";
                case TiposComprobante.TIQUE_NOTA_DEBITO_A: return "D";
                case TiposComprobante.TIQUE_NOTA_DEBITO_B: return "E";
                case TiposComprobante.TIQUE_NOTA_DEBITO_C: return "E";
                case TiposComprobante.NOTA_DE_CREDITO_A: return "R";
                case TiposComprobante.NOTA_DE_CREDITO_B: return "S";
                case TiposComprobante.NOTA_DE_CREDITO_C: return "S";
                case TiposComprobante.TIQUE_NOTA_CREDITO_A: return "R";
                case TiposComprobante.TIQUE_NOTA_CREDITO_B: return "S";
                case TiposComprobante.TIQUE_NOTA_CREDITO_C: return "S";
                case TiposComprobante.GENERICO:
                    throw new ErrorDeProgramacionException("Para comprobantes genéricos se debería haber llamado a OpenNonFiscalReceipt");
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el tipo de comprobante " + tipoComprobante.ToString() + " para la impresora fiscal 715");
        }

        /// <summary>
        /// TIPO_NINGUNO is sent as a single space, not as an empty string. Any value not listed
        /// throws.
        /// </summary>
        private string ConvertTipoDocumentoCliente(TiposDeDocumentoCliente tipoDocumento) {
            switch (tipoDocumento) {
                case TiposDeDocumentoCliente.TIPO_CI: return "4";
                case TiposDeDocumentoCliente.TIPO_CUIL: return "L";
                case TiposDeDocumentoCliente.TIPO_CUIT: return "C";
                case TiposDeDocumentoCliente.TIPO_DNI: return "2";
                case TiposDeDocumentoCliente.TIPO_LC: return "1";
                case TiposDeDocumentoCliente.TIPO_LE: return "0";
                case TiposDeDocumentoCliente.TIPO_NINGUNO: return " ";
                case TiposDeDocumentoCliente.TIPO_PASAPORTE: return "3";
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el tipo de documento " + tipoDocumento.ToString() + " para la impresora fiscal 715");
        }

        private string ConvertModosDeMonto(ModosDeMonto operacionMonto) {
            switch (operacionMonto) {
                // "m" subtracts the amount and "M" adds it; this pair is reused by the discount
                // and adjustment converters below.
                case ModosDeMonto.MODO_RESTA_MONTO: return "m";
                case ModosDeMonto.MODO_SUMA_MONTO: return "M";
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el ModosDeMonto " + operacionMonto.ToString() + " para la impresora fiscal 715");
        }

        private string ConvertModosDePrecio(ModosDePrecio ModoBaseTotal) {
            switch (ModoBaseTotal) {
                case ModosDePrecio.MODO_PRECIO_BASE: return "B";
                case ModosDePrecio.MODO_PRECIO_TOTAL: return "T";
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el ModosDePrecio " + ModoBaseTotal.ToString() + " para la impresora fiscal 715");
        }

        /// <summary>
        /// Bonuses, advance-payment discounts and container returns subtract ("m"); advance-payment
        /// charges and surcharges add ("M"). Any other value throws.
        /// </summary>
        private string ConvertTipoOPeracionesGlobalesATipoOperacion(TiposDeOperacionesGlobalesIVA tiposDeOperacionesGlobalesIVA) {
            switch (tiposDeOperacionesGlobalesIVA) {
                case TiposDeOperacionesGlobalesIVA.BONIFICACION:
                case TiposDeOperacionesGlobalesIVA.DESCUENTO_ANTICIPO:
                case TiposDeOperacionesGlobalesIVA.DEVOLUCION_ENVASES:
                    return "m";
                case TiposDeOperacionesGlobalesIVA.COBRO_ANTICIPO:
                case TiposDeOperacionesGlobalesIVA.RECARGO:
                    return "M";
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el TiposDeOperacionesGlobalesIVA " + tiposDeOperacionesGlobalesIVA.ToString() + " para la impresora fiscal 715");
        }

        /// <summary>
        /// Unlike the other converters, this one never throws: every value except
        /// DEVOLUCION_ENVASES falls back to "B".
        /// </summary>
        private string ConvertTipoOPeracionesGlobalesATipoDescuentoEnvasas(TiposDeOperacionesGlobalesIVA tiposDeOperacionesGlobalesIVA) {
            switch (tiposDeOperacionesGlobalesIVA) {
                case TiposDeOperacionesGlobalesIVA.DEVOLUCION_ENVASES:
                    return "O";
            }
            return "B"; //Es optativo, por eso no tengo en cuenta los demás
        }

        private string ConvertModosDePago(ModosDePago modosDePago) {
            switch (modosDePago) {
                case ModosDePago.ANULAR: return "C";
                case ModosDePago.PAGAR: return "T";
            }

            throw new ErrorDeProgramacionException("No se pudo convertir el ModosDePago " + modosDePago.ToString() + " para la impresora fiscal 715");
        }

        internal override void RealizarCierre(TipoReporte tipoReporte) {
            // Any report type other than REPORTE_Z produces an X close.
            impr.DailyClose(tipoReporte == TipoReporte.REPORTE_Z ? "Z" : "X");
        }

        internal override InitDataResponse GetInitData() {
            return impr.GetInitData();
        }

        internal override string GetPrinterVersion() {
            // The driver is queried only while the cached value is still "0". If the printer
            // itself reports "0", the query repeats on every call.
            if (printerVersion == "0")
                printerVersion = impr.GetPrinterVersion();
            return printerVersion;
        }

        internal override DateTime? GetDateTime() {
            return impr.GetDateTime();
        }

        internal override void ReportarZetasPorFecha(DateTime desde, DateTime hasta, bool datosGlobales) {
            // Range bounds and the global-data flag go to the driver unchanged.
            impr.DailyCloseByDate(desde, hasta, datosGlobales);
        }

        internal override void ReportarZetasPorNumero(short zInicial, short zFinal, bool datosGlobales) {
            impr.DailyCloseByNumber(zInicial, zFinal, datosGlobales);
        }

        internal override void ImprimirUltimoDocumento() {
            // Always throws, as a BusinessException marked Warning, because reprinting the last
            // document is not available on this printer.
            throw new BusinessException("Esta impresora no implementa la funcionalidad de Reimprimir el Ultimo Documento.", ExceptionType.Warning);
        }

        internal override int? GetCierresZDisponibles_HistoryCapacity() {
            // Returns whatever capacity the driver reports, so a null result is passed through to
            // the caller.
            return impr.HistoryCapacity();
        }

        internal override void ConfigureForNotSelfPrint() {
            // If configuration fails, the version is read straight from the driver, bypassing the
            // cache, and a new Exception is thrown whose message adds the required and current
            // versions. Only the message of the original exception is carried over. If reading the
            // version also fails, that exception propagates instead.
            try {
                impr.ConfigureControllerByOne("8", "N");
            } catch (Exception e) {
                string version = impr.GetPrinterVersion();
                throw new Exception(e.Message + "\nVersión Fiscal Requerida: 3.02.\nVersión Fiscal Actual: " + version);
            }
        }

        internal override bool EsImpresora2G() {
            // This wrapper always reports that the printer is not 2G.
            return false;
        }

        internal override void CargarCodigoBarras(string codigo) {
        }
    }
}
