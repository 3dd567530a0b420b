/*
 * Prints invoices, credit notes and non-fiscal tickets on a Hasar fiscal printer, and runs the
 * printer's status, closure and audit-report commands. Every public operation makes its own
 * ImpresoraFiscalWrappper through ImpresoraFiscalFactory from the access parameters and disposes
 * it with using, so no printer state is kept between calls. PrintFactura is the main path: it
 * builds the footer and validates the invoice, then cancels any open document and loads trailer
 * and customer data. It then opens an A/B invoice or credit note and prints sales before returns,
 * then rounding and surcharge, a global discount adjustment and payments, closes, and reads the
 * status to return the new number. The other members print exchange tickets and vouchers as
 * non-fiscal documents, check serial number, POS and firmware version, and read status counters.
 */
using Hasar;
using hfl.argentina;
using hfl.argentina.Hasar_Funcs;
using static hfl.argentina.HasarImpresoraFiscalRG3561;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.ImpresionFiscal
{
    /// <summary>
    /// Keeps no instance state beyond the two constants, so calls are independent and each one
    /// opens and releases its own printer connection.
    /// </summary>
    public class ImpresionFiscal : Imprimible
    {
        private const int MAX_MONTO_SIN_CLIENTE = 5000;
        /// <summary>
        /// Decimals used whenever an amount is rounded before going to the printer. Math.Round uses
        /// banker's rounding by default, so decimal 2.345 becomes 2.34.
        /// </summary>
        private const int CIFRAS_REDONDEO = 2;

        public ImpresionFiscal()
        {
        }

        /// <summary>
        /// Reads the status through StatusRequest on a separate connection and picks the A/B
        /// invoice or credit-note counter with GetNumeroComprobante. The series is the POS number
        /// padded to four digits, e.g. 7 becomes "0007".
        /// </summary>
        public override RetornoPrintFactura GetLastPrintedDocument(CondicionIVA condicionIVA, bool esDevolucion, long nroPos, ParametrosAccesoImpresora impFiscal)
        {
            var ss = StatusRequest(impFiscal);
            RetornoPrintFactura r = new RetornoPrintFactura();
            long nroComprobante = GetNumeroComprobante(ss, esDevolucion, condicionIVA);
            r.Numero = nroComprobante.ToString() ?? "";
            r.Serie = nroPos.ToString().PadLeft(4, '0');
            return r;
        }

        public override long GetImprimibleID() { return 3; }
        public override string GetDisplayName() { return "Impresión Fiscal"; }
        /// <summary>
        /// True because PrintFactura returns the number the printer reports after closing the
        /// document.
        /// </summary>
        public override bool PrintFacturaRetornaNroFactura { get { return true; } }

        public override List<Tuple<string, ImprimibleCustomPropertyType>> GetCustomizableProperties()
        {
            // Declares a single integer property. SetCustomizableProperties does not read the
            // values passed to it.
            return new List<Tuple<string, ImprimibleCustomPropertyType>>() { new Tuple<string, ImprimibleCustomPropertyType>("Display [0/1/2]", ImprimibleCustomPropertyType.Int) };
        }
        public override void SetCustomizableProperties(List<Tuple<string, string>> properties)
        {
        }

        /// <summary>
        /// The printer commands must go in this order: cancel, trailer, customer and original
        /// invoice, open, items, rounding/surcharge, global discount, payments, close, status. Any
        /// exception inside the try, including the validation errors, leaves as a BusinessException
        /// of type TechnicalError.
        /// </summary>
        public override RetornoPrintFactura PrintFactura(IFactura factura, int numeroVia, string textoVia, List<string> footer, long nroPos, ParametrosAccesoImpresora impFiscal)
        {
            // A null footer is treated as empty so Wrap always gets a list.
            if (footer == null) footer = new List<string>();
            List<string> newFooter = new List<string>();
            decimal totalIntereses = factura.GetTotalInteresesPlanesPago();
            // The bonified-interest note is added only when the payment plans carry interest and
            // no surcharge was charged. C2 formats it with the current culture's currency.
            if (totalIntereses > 0 && factura.Recargo == 0) newFooter.Add(string.Format("** INTERES BONIFICADO {0:C2} **", totalIntereses));
            newFooter.Add(StringUtils.FormatString("Ref fact: {0}", factura.Referencia));
            newFooter.Add(StringUtils.FormatString("Vend: {0} {1}", factura.VendedorNumero, factura.VendedorNombreUsuario));
            if (!string.IsNullOrWhiteSpace(factura.Mensaje))
            {
                // The invoice message is wrapped to 40 columns with '#' and goes before the
                // caller's footer lines, which are also wrapped to 40.
                newFooter.AddRange(StringUtils.Wrap(factura.Mensaje, 40, '#'));
            }

            newFooter.AddRange(StringUtils.Wrap(footer, 40));
            // The local variable now points to a new list, so the caller's footer list is not
            // modified.
            footer = newFooter;

            // These checks run before any printer connection is made, so a rejected invoice sends
            // nothing. The original number is used later by CargarNroFacturaOriginal.
            if (factura.TipoDocumentoEsDevolucion && StringUtils.IsNullOrWhiteSpace(factura.NroFacturaAnulacion)) throw new ErrorDeProgramacionException("Se debe indicar en número de factura que anula en las notas de crédito.");
            // HayIvaNegativo detects a tax rate whose net tax, after the general discount, comes
            // out negative. Such invoices are refused before printing.
            if (HayIvaNegativo(factura)) throw new BusinessException("Error en factura fiscal. No puede realizar devoluciones con valores de IVA los cuales resulten negativos.\nElimine esta factura, luego realice una Nota de Crédito por las devoluciones y una Factura por la Venta.", ExceptionType.BusinessError);

            try
            {
                LogHelper.LogFacturacionMessage("Inicio: ImpresoraFiscalFactory.CreateInstance");
                // The using block disposes the wrapper even when a printer command throws.
                using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
                {
                    LogHelper.LogFacturacionMessage("Fin: ImpresoraFiscalFactory.CreateInstance");
                    // Clears any document left open so the trailer and AbrirDocumento calls below
                    // start from a clean state.
                    impr.CancelarDocumentoAbierto();
                    LogHelper.LogFacturacionMessage("ImpresoraFiscal. Fin Cancelar Documentos Abiertos");
                    impr.InicializarTrailer();
                    impr.SetTrailer(footer);
                    // The document type is decided once here and reused by AbrirDocumento and
                    // CerrarDocumento.
                    TiposComprobante tipoComprobante = GetTipoComprobanteFacturaAEmitir(factura);
                    // A tax registration number is required exactly when the customer is
                    // Responsable Inscripto. These errors are raised inside the try, so the outer
                    // catch rewraps them.
                    if (factura.TipoDocumentoCondicionIVA == CondicionIVA.Inscripto && StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo)) throw new ErrorDeProgramacionException("No se controló ingreso el numero de registro impositivo en un documento a Resp. Inscripto");
                    if (factura.TipoDocumentoCondicionIVA != CondicionIVA.Inscripto && !StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo)) throw new ErrorDeProgramacionException("No se puede ingresar el número de registro impositivo en un documento a NO Resp. Inscripto");

                    // Customer data is sent when there is a customer name or a tax number;
                    // otherwise the generic-consumer rule in the else branch applies.
                    if (!StringUtils.IsNullOrWhiteSpace(factura.ClienteString) || !StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo))
                    {
                        // A tax number means CUIT/CUIL with that number; otherwise the document is
                        // DNI with the customer's document number.
                        TiposDeDocumentoCliente tipoDocumento = StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo) ? TiposDeDocumentoCliente.DNI : TiposDeDocumentoCliente.CUIT_CUIL;
                        string numero = StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo) ? factura.ClienteNroDocumento : factura.NumRegImpositivo;
                        // The number is normalized by the StringUtils helpers and slashes are
                        // removed; a null number is left null.
                        if (numero != null) numero = StringUtils.ToUniversalCharacters(StringUtils.QuitSpaces_Dots_Dash(numero)).Replace("/", "");
                        // si no es CUIT, chequear si el numero es digits only
                        if (StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo) && numero != null && (!StringUtils.IsDigitsOnly(numero) || StringUtils.EqualsIgnoreCaseTrimmed(factura.ClienteTipoDocIdentidad, "PASAPORTE"))) tipoDocumento = TiposDeDocumentoCliente.PASAPORTE;
                        // si es CUIT validarlo
                        if (tipoDocumento == TiposDeDocumentoCliente.CUIT_CUIL)
                        {
                            // Only CUIT/CUIL numbers are validated. An invalid one raises a
                            // BusinessException with the validator's message, which the outer
                            // catch then rewraps.
                            NumRegImpositivoResult valCuit = NumRegImpositivoUtils.ValidarCUIT(numero);
                            if (!valCuit.IsValid) throw new BusinessException(valCuit.Message, ExceptionType.BusinessError);
                        }
                        //controlar si el número es vacio y el tipo de doc dni, porque la impresora ponia prefijo el numero 1 al numeor de dni en vacio
                        if (numero == null && tipoDocumento == TiposDeDocumentoCliente.DNI)
                        {
                            // Only a null number is caught here; a non-null number has already
                            // gone through the passport check above.
                            tipoDocumento = TiposDeDocumentoCliente.PASAPORTE;
                            numero = "1";
                        }
                        // Fiscal responsibility follows the same rule as the document type: a tax
                        // number means Responsable Inscripto, otherwise Consumidor Final.
                        TiposDeResponsabilidadesCliente respImpos = StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo) ? TiposDeResponsabilidadesCliente.ConsumidorFinal : TiposDeResponsabilidadesCliente.ResponsableInscripto;
                        // The name is converted to printer-supported characters, and a missing
                        // address is sent as "-".
                        impr.CargarDatosCliente(StringUtils.ToFiscalCharacters(factura.ClienteString), numero, respImpos, tipoDocumento, factura.Direccion ?? "-");
                    }
                    else
                    {
                        // Si no se ingreso un cliente y se supera el monto máximo sin clientes se informa el del consumidor final
                        decimal montoArticulos = SumaArticulosPositivosSinDtos(factura);
                        // Credit notes always get consumer data. Sales get it when the final total
                        // or the gross positive lines plus absolute rounding and surcharge reach
                        // the limit. Below it no customer is loaded.
                        if ((factura.TipoDocumentoEsDevolucion == true || factura.TotalFinalIVAIncl >= MAX_MONTO_SIN_CLIENTE) ||
                            montoArticulos + Math.Abs(factura.Redondeo) + Math.Abs(factura.Recargo) >= MAX_MONTO_SIN_CLIENTE)
                            impr.CargarDatosCliente("C.Final", "1", TiposDeResponsabilidadesCliente.ConsumidorFinal, TiposDeDocumentoCliente.DNI, "-");
                    }

                    if (factura.TipoDocumentoEsDevolucion == true)
                    {
                        // The original invoice number must be loaded before the credit note is
                        // opened.
                        impr.CargarNroFacturaOriginal(factura.NroFacturaAnulacion);
                    }

                    // Opens the document only after trailer, customer and original invoice have
                    // been loaded.
                    impr.AbrirDocumento(tipoComprobante);
                    LogHelper.LogFacturacionMessage("ImpresoraFiscal: DocumentoAbierto");

                    // Ordering by quantity descending puts sales first and returns last. For
                    // example quantities 2, 1, -1 print in that order; ties are broken by larger
                    // line total first.
                    List<IFacturaLinea> LineasFactura = OrdenarLineasFactura_PrimeroVentas_LuegoDevoluciones(factura);

                    // Makes sure rounding and surcharge print exactly once: just before the first
                    // negative line, or after the loop at 226 if there is none.
                    bool flagAcceso = false;
                    // True only when the invoice has a general discount percentage, at least one
                    // negative line and at least one voucher line.
                    bool hayDevoluciones = FacturaTieneValesDevolucionesYDescuentoGeneral(factura);
                    // Starts at the negative total discount; item discounts printed below are
                    // added back and return-line discounts subtracted. What is left after rounding
                    // goes to the general discount adjustment. Example: total discounts 100 and
                    // item discounts 30 leave -70, printed as 70.
                    decimal totalDescuento = -1M * factura.TotalDescuentos;
                    AtributosDeTexto atributosNormal = new AtributosDeTexto();
                    foreach (IFacturaLinea linea in LineasFactura)
                    {
                        // Places rounding and surcharge between the sale lines and the return
                        // lines.
                        if (!flagAcceso && linea.Cantidad < 0)
                        {
                            flagAcceso = true;
                            ImprimirRedondeoYRecargos(factura, impr);
                        }
                        string lineText = "";
                        lineText = linea.TextoLinea;
                        // Voucher-payment lines print as "<ValeID> PAGO VALE". The value is read
                        // by reflection, so the runtime type of such lines must expose a ValeID
                        // property.
                        if (linea.IsValeMedioPago)
                        {
                            lineText = StringUtils.FormatString("{0} PAGO VALE", linea.GetType().GetProperty("ValeID").GetValue(linea, null));
                        }
                        else if (linea.IsValeAutoGenerado || linea.IsVale)
                        {
                            // Voucher lines first print their ID followed by " (*)" as fiscal text
                            // (a null ID prints as " (*)" alone), then use the product name as the
                            // item text.
                            string id = linea.GetType().GetProperty("ID").GetValue(linea, null)?.ToString() ?? "";
                            var codVale = $"{id} (*)";
                            impr.ImprimirTextoFiscal(atributosNormal, codVale);
                            lineText = linea.NombreProducto;
                        }
                        // Falls back to the SKU when the line has no text.
                        if (StringUtils.IsNullOrWhiteSpace(lineText)) lineText = linea.CodigoSKU;
                        // Quantities below -1 are shown in the text, e.g. -3 gives "[-3] text"; a
                        // quantity of -1 gets no prefix.
                        if (linea.Cantidad < -1) lineText = "[" + linea.Cantidad.ToString() + "] " + lineText;
                        // Lines with quantity zero or more print as items; negative lines print as
                        // bonifications in the else branch.
                        if (linea.Cantidad >= 0)
                        {
                            // On 2G printers the description goes as separate fiscal text with the
                            // SKU removed, followed by an optional "S/N:" lot line, and the item
                            // itself is sent with the SKU as its description.
                            if (impr.EsImpresora2G())
                            {
                                impr.ImprimirTextoFiscal(atributosNormal, lineText.Replace(linea.CodigoSKU, ""));
                                if (!StringUtils.IsNullOrWhiteSpace(linea.TextoLote)) impr.ImprimirTextoFiscal(atributosNormal, StringUtils.FormatString("S/N: {0}", linea.TextoLote));
                                // The unit price including tax is rounded to two decimals and sent
                                // as a positive value. The tax rate is cast to double and the
                                // amount mode is final amount.
                                impr.ImprimirItem(linea.CodigoSKU,
                                    linea.Cantidad,
                                    Math.Abs(Math.Round((double)linea.PrecioUnitarioImpuestoInc, CIFRAS_REDONDEO)),
                                    (double)linea.Impuesto,
                                    ModosDeMonto.SumaTasaIVA,
                                    ModosDePrecio.ImporteFinal,
                                    linea.CodigoSKU);
                            }
                            else
                            {
                                impr.ImprimirItem(lineText,
                                    linea.Cantidad,
                                    Math.Abs(Math.Round((double)linea.PrecioUnitarioImpuestoInc, CIFRAS_REDONDEO)),
                                    (double)linea.Impuesto,
                                    ModosDeMonto.SumaTasaIVA,
                                    ModosDePrecio.ImporteFinal,
                                    linea.CodigoSKU);
                            }

                            // Only lines with a positive user/promotion discount percentage get a
                            // discount line.
                            if (linea.DescuentoUsuarioYPromoReglas > 0)
                            {
                                // Discount = rounded unit price × quantity − line total. Example:
                                // 10.00 × 3 − 27.00 = 3.00, printed as "Dto 10.00%".
                                decimal montoDescuento = (decimal)(Math.Round((double)linea.PrecioUnitarioImpuestoInc, CIFRAS_REDONDEO) * linea.Cantidad) - linea.TotalLinea;
                                try 
                                {
                                    impr.ImprimirDescuentoItem(
                                        StringUtils.FormatString("Dto {0:0.00}%", linea.DescuentoUsuarioYPromoReglas),
                                        Math.Abs(Math.Round((double)montoDescuento, CIFRAS_REDONDEO)),
                                        ModosDePrecio.ImporteFinal);
                                }
                                catch
                                {
                                    // If the first discount call throws for any reason, it is
                                    // retried 0.01 lower with an "FX" suffix, e.g. 3.00 becomes
                                    // 2.99. A second failure propagates.
                                    impr.ImprimirDescuentoItem(
                                        StringUtils.FormatString("Dto {0:0.00}% FX", linea.DescuentoUsuarioYPromoReglas),
                                        Math.Abs(Math.Round((double)montoDescuento - 0.01, CIFRAS_REDONDEO)),
                                        ModosDePrecio.ImporteFinal);
                                }

                                // Adds the discount computed at 173, rounded to two decimals,
                                // which reduces what remains for the general adjustment.
                                totalDescuento += Math.Round(montoDescuento, CIFRAS_REDONDEO);
                            }
                        }
                        else
                        {
                            // Return lines print the absolute line total rounded to two decimals.
                            double monto = Math.Abs(Math.Round((double)linea.TotalLinea, CIFRAS_REDONDEO));
                            if (hayDevoluciones && !linea.IsValeMedioPago)
                            {
                                // The returned line's share of the general discount percentage is
                                // taken off the printed amount and out of the running total, along
                                // with its own item discount. Example: line total -100 at 10%
                                // gives 10, so 90 is printed.
                                double montoAPromediar = (double)linea.TotalLinea * (factura.DescuentoTotalPorcentajeSinConsiderarVales / 100) * -1;
                                totalDescuento -= (decimal)montoAPromediar;

                                totalDescuento -= linea.PrecioLineaImpuestoInc * (linea.DescuentoUsuarioYPromoReglas / 100) * -1M;

                                monto -= montoAPromediar;
                            }
                            else
                            {
                                // Without that voucher-and-return combination only the line's own
                                // item discount is removed from the running total.
                                var montoAPromediar = linea.PrecioLineaImpuestoInc * (linea.DescuentoUsuarioYPromoReglas / 100) * -1M;
                                totalDescuento -= montoAPromediar;
                            }

                            // Amounts that round to zero are not sent.
                            if (Math.Abs(monto) > 0.001)
                            {
                                try
                                {
                                    // The return is sent as an exempt-with-VAT bonification, with
                                    // the product code passed exactly as written here.
                                    impr.ImprimirBonificacionRecargosEnvases(lineText, monto, (double)linea.Impuesto, ModosDePrecio.ImporteFinal, "7790001001030", TiposDeOperacionesGlobalesIVA.ExentoConIVA);
                                }
                                catch (HasarException ex)
                                {
                                    // Only these two printer error texts trigger a second try 0.05
                                    // lower; any other HasarException is thrown again.
                                    if (ex.Message.Contains("ARITHMETIC_NEGATIVE_VAT") || ex.Message.Contains("ARITHMETIC_ZERO_AMOUNT"))
                                        impr.ImprimirBonificacionRecargosEnvases(lineText, monto - 0.05, (double)linea.Impuesto, ModosDePrecio.ImporteFinal, "7790001001030", TiposDeOperacionesGlobalesIVA.ExentoConIVA);
                                    else
                                        throw ex;
                                }
                            }
                        }
                    }
                    // With no negative lines, rounding and surcharge print after all items.
                    if (!flagAcceso)
                    {
                        flagAcceso = true;
                        ImprimirRedondeoYRecargos(factura, impr);
                    }

                    // Rounded first so that differences under one cent print nothing.
                    totalDescuento = Math.Round(totalDescuento, CIFRAS_REDONDEO);

                    if (Math.Abs(totalDescuento) >= 0.01M)
                    {
                        // When the final total is zero or equals the rounding, the discount is
                        // snapped to an integer within 0.1 and then to TotalDescuentos within 0.6.
                        // Example: -49.95 floors to -50; with TotalDescuentos 50.40 the difference
                        // of 0.40 then sets it to 50.40.
                        if (factura.TotalFinalIVAIncl == factura.Redondeo || factura.TotalFinalIVAIncl == 0)
                        {
                            decimal diffCeiling = Math.Abs(Math.Ceiling(totalDescuento) - totalDescuento);
                            if (diffCeiling < 0.1M && diffCeiling > 0) totalDescuento = Math.Ceiling(totalDescuento);

                            decimal diffFloor = Math.Abs(Math.Floor(totalDescuento) - totalDescuento);
                            if (diffFloor < 0.1M && diffFloor > 0) totalDescuento = Math.Floor(totalDescuento);

                            //comparar contra el valor del dto gral
                            decimal diffDtoGral = Math.Abs(factura.TotalDescuentos - Math.Abs(totalDescuento));
                            if (diffDtoGral < 0.6M && diffDtoGral > 0) totalDescuento = factura.TotalDescuentos;

                        }
                        // Snapping can change the value, so it is checked again; only the absolute
                        // value is printed, labeled with the general percentage.
                        if (totalDescuento != 0)
                        {
                            impr.ImpimirDtoGeneralAjuste(StringUtils.FormatString("Dto s/prod {0:0.00}%", factura.DescuentoTotalPorcentajeSinConsiderarVales), (double)Math.Abs(totalDescuento), ModosDePrecio.ImporteFinal);
                        }
                    }

                    // Payments other than vouchers are printed largest first, and those with
                    // negative amounts are skipped. p counts the payment lines already printed.
                    var pagos = factura.IFacturaMediosPagoSinVales.OrderByDescending(x => x.Monto).ToList();
                    int p = 0;
                    foreach (IFacturaMedioPago pago in pagos)
                    {
                        if (pago.Monto < 0) continue;
                        string monedaDiferente = "";
                        // Payments in another currency carry their symbol in the description.
                        if (pago.MonedaSimbolo != factura.MonedaSimbolo) monedaDiferente = " (" + pago.MonedaSimbolo + ")";

                        //agrupar pagos despues del maximo de la impresora fiscal por la leyenda OTROS
                        if (p + 1 == impr.MAX_TOTAL_TENDER_LINES)
                        {
                            // Reaching the printer's last tender line prints all payments from
                            // index p onward as one "OTROS" line. Those whose description starts
                            // with "VUELTO" are left out of the sum, and the loop then stops.
                            // Example with a limit of 5: four lines print on their own and the
                            // rest are summed.
                            decimal acum = 0;
                            List<IFacturaMedioPago> pags = factura.IFacturaMediosPagoSinVales.OrderByDescending(x => x.Monto).ToList();
                            for (int c = p; c < pags.Count; c++)
                            {
                                if (!pags[c].Descripcion.ToUpper().StartsWith("VUELTO")) acum += pags[c].Monto * pags[c].ValorCotizacion / factura.ValorCotizacion;
                            }
                            impr.ImprimirPago("OTROS" + monedaDiferente, (double)acum, ModosDePago.ImporteFinal);
                            break;
                        }
                        string descMP = "";
                        // The description depends on the payment type: card uses the type
                        // description, credit, cash and other use their own description, and
                        // active credit and the default case join both.
                        switch (pago.TipoMPago)
                        {
                            case TipoMPago.Tarjeta:
                                descMP = pago.TipoMedioPagoDesc;
                                break;
                            case TipoMPago.Crédito:
                                descMP = pago.Descripcion;
                                break;
                            case TipoMPago.Crédito_Activo:
                                descMP = pago.TipoMedioPagoDesc + " " + pago.Descripcion;
                                break;
                            case TipoMPago.Efectivo:
                                descMP = pago.Descripcion;
                                break;
                            case TipoMPago.Otro:
                                descMP = pago.Descripcion;
                                break;
                            default:
                                descMP = pago.TipoMedioPagoDesc + " " + pago.Descripcion;
                                break;
                        }
                        // Amounts are converted to the invoice currency as amount × payment rate ÷
                        // invoice rate. Example: 10 at 900 with an invoice rate of 1 gives 9000.
                        impr.ImprimirPago(descMP + monedaDiferente, (double)(pago.Monto * pago.ValorCotizacion / factura.ValorCotizacion), ModosDePago.ImporteFinal);
                        p++;
                    }

                    LogHelper.LogFacturacionMessage("ImpresoraFiscal Inicio Cierre Documento");
                    // Closes with the same document type used to open it.
                    impr.CerrarDocumento(tipoComprobante);
                    LogHelper.LogFacturacionMessage("ImpresoraFiscal Fin: Cierre Documento");

                    var tuple = impr.StatusRequest();
                    LogHelper.LogFacturacionMessage("ImpresoraFiscal StatusRequest Obtenido");
                    var ss = tuple.Item2;
                    // Item1 set means the printer reported an error after closing; this
                    // BusinessException is rewrapped by the outer catch.
                    if (tuple.Item1)
                    {
                        throw new BusinessException("Error en la Impresora Fiscal: " + tuple.Item2.ErrorImpresora.ToString(), ExceptionType.TechnicalError);
                    }
                    // Returns the counter matching the document just printed, following the same
                    // A/B and invoice/credit-note mapping as GetNumeroComprobante but without
                    // parsing it.
                    if (!factura.TipoDocumentoEsDevolucion)
                    {
                        if (factura.TipoDocumentoCondicionIVA == CondicionIVA.Inscripto)
                        {
                            return new RetornoPrintFactura() { Numero = ss.UltimaFacturaA, Serie = nroPos.ToString().PadLeft(4, '0') };
                        }
                        else
                        {
                            return new RetornoPrintFactura() { Numero = ss.UltimaFacturaB, Serie = nroPos.ToString().PadLeft(4, '0') };
                        }

                    }
                    else
                    {
                        if (factura.TipoDocumentoCondicionIVA == CondicionIVA.Inscripto)
                        {
                            return new RetornoPrintFactura() { Numero = ss.UltimaNCA, Serie = nroPos.ToString().PadLeft(4, '0') };
                        }
                        else
                        {
                            return new RetornoPrintFactura() { Numero = ss.UltimaNCB, Serie = nroPos.ToString().PadLeft(4, '0') };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the validation exceptions above, becomes a
                // TechnicalError BusinessException. Communication errors are recognized by their
                // message text and replaced with a hint to check the printer.
                if (ex.Message.Contains("Error en la respuesta de la impresora fiscal")) throw new BusinessException("Error en la comunicación con la impresora Fiscal.\nCompruebe que está encendida, con papel y conectada al PC", ExceptionType.TechnicalError);
                throw new BusinessException("Error en la Impresora Fiscal" + Environment.NewLine + ex.Message, ex, ExceptionType.TechnicalError);
            }
        }

        public override bool LastDocumentPrintedOK(ParametrosAccesoImpresora impFiscal)
        {
            // Opens its own connection; see UltimoComprobanteImpresoOK.
            return UltimoComprobanteImpresoOK(impFiscal);
        }

        public override bool GetStatus(ParametrosAccesoImpresora impFiscal)
        {
            // Returns true whenever StatusRequest completes; printer or communication problems
            // surface as exceptions.
            var ss = StatusRequest(impFiscal);
            return true;
        }

        public override void PrintInformeAuditoriaFecha(DateTime desde, DateTime hasta, bool datosGlobales, ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // Failures while cancelling an open document are ignored so the report still
                    // runs. The number-range report and the reprint below work the same way.
                    impr.CancelarDocumentoAbierto();
                }
                catch { }
                try
                {
                    impr.ReportarZetasPorFecha(desde, hasta, datosGlobales);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public override void PrintInformeAuditoriaNumero(short zInicial, short zFinal, bool datosGlobales, ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    impr.CancelarDocumentoAbierto();
                }
                catch { }
                try
                {
                    impr.ReportarZetasPorNumero(zInicial, zFinal, datosGlobales);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public override void ReimprimirUtimoDocumento(ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    impr.CancelarDocumentoAbierto();
                }
                catch { }
                try
                {
                    impr.ImprimirUltimoDocumento();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public override void PrintTicketCambio(IFactura factura, List<IFacturaLinea> lineasFactura, List<string> header, List<string> footer, ParametrosAccesoImpresora impFiscal, string numeroTicket)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // The open document is cancelled before printing; the ticket lists quantities
                    // because useCantidad is true.
                    impr.CancelarDocumentoAbierto();
                    PrintTicketDeCambioPrivate(impr, factura, header, footer, lineasFactura, true);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public override void RealizarCierre(bool cierreZ, long nroPos, ParametrosAccesoImpresora impFiscal)
        {
            try
            {
                using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
                {
                    // Initializes the trailer and issues a Z closure when cierreZ is set, an X
                    // report otherwise. No open document is cancelled first.
                    impr.InicializarTrailer();
                    impr.RealizarCierre(cierreZ ? TipoReporte.Z : TipoReporte.X);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private TiposComprobante GetTipoComprobanteFacturaAEmitir(IFactura factura)
        {
            // Responsable Inscripto gets type A documents (invoice or credit note A); every other
            // condition gets B.
            if (factura.TipoDocumentoEsDevolucion == false)
            {
                if (factura.TipoDocumentoCondicionIVA == CondicionIVA.Inscripto) return TiposComprobante.A;
                else
                {
                    return TiposComprobante.FacturaB;
                }

            }
            else
            {
                if (factura.TipoDocumentoCondicionIVA == CondicionIVA.Inscripto) return TiposComprobante.NotaDeCreditoA;
                else return TiposComprobante.NotaDeCreditoB;
            }
        }

        private decimal SumaArticulosPositivosSinDtos(IFactura factura)
        {
            // Gross sum of lines with positive quantity, tax included and before discounts; it is
            // 0 when there are none.
            return factura.LineasReales.Where(l => l.Cantidad > 0).Sum(x => x.PrecioLineaImpuestoInc);
        }

        /// <summary>
        /// A flagged status raises an error only when the error code is non-zero. Otherwise the
        /// status is returned even if flagged.
        /// </summary>
        public StatusResponse StatusRequest(ParametrosAccesoImpresora impFiscal)
        {
            try
            {
                using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
                {
                    try
                    {
                        var tuple = impr.StatusRequest();
                        StatusResponse ss = tuple.Item2;
                        if(tuple.Item1)
                        {
                            if (ss.ErrorImpresora != 0) throw new BusinessException(StringUtils.FormatString("Error en impresora Fiscal: {0}", ss.ErrorImpresora), ExceptionType.TechnicalError);
                        }
                        
                        return ss;
                    }
                    catch (Exception ex)
                    {
                        // Both branches produce the same plain Exception with a connection hint,
                        // so the BusinessException above also ends up wrapped here.
                        if (ex.Message.Contains("Error en la respuesta de la impresora")) throw new Exception("Error en la comunicación con la impresora Fiscal. Compruebe que esté encendida y conectada correctamente. " + ex.Message);
                        throw new Exception("Error en la comunicación con la impresora Fiscal. Compruebe que esté encendida y conectada correctamente. " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks the connected printer against the configuration: serial number compared
        /// case-insensitively, POS number equal to nroPos, and firmware version at least 3.02. It
        /// returns the status together with the init data.
        /// </summary>
        public Tuple<StatusResponse, InitDataResponse> GetInitData(long nroPos,  ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    Tuple<Boolean, StatusResponse> ss = null;
                    InitDataResponse id = null;
                    String printerVersion = null;
                    ss = impr.StatusRequest();
                    try
                    {
                        id = impr.GetInitData();
                    }
                    catch
                    {
                        // If reading the init data fails, the error code from the status read just
                        // before is reported instead.
                        throw new BusinessException(string.Format("Error en la impresora Fiscal: {0}", ss.Item2.ErrorImpresora), ExceptionType.BusinessError);
                    }

                    if (!id.NumeroSerie.ToUpper().Equals(impFiscal.PrinterNroSerie.ToUpper())) throw new BusinessException(StringUtils.FormatString("El número de serie de la impresora ({0}) no concuerda con el configurado ({1})", id.NumeroSerie, impFiscal.PrinterNroSerie), ExceptionType.BusinessError);
                    if (!(id.PuntoVenta == nroPos)) throw new BusinessException(StringUtils.FormatString("El número de Punto de Venta de la impresora ({0}) no concuerda con el número de POS ({1})", id.PuntoVenta, nroPos), ExceptionType.BusinessError);

                    string versionStrTypeFloat = "";
                    try
                    {
                        printerVersion = impr.GetPrinterVersion();
                        if (StringUtils.IsNullOrEmpty(printerVersion)) throw new BusinessException("Error al obtener la versión de la impresora fiscal.", ExceptionType.TechnicalError);
                        // Takes the last five characters of the version string and turns a comma
                        // into a dot. Any failure here, including a missing version or a string
                        // shorter than five characters, is swallowed, and the version check is
                        // skipped.
                        versionStrTypeFloat = printerVersion.Substring(printerVersion.Length - 5).Replace(',','.');
                    }
                    catch { }
                    // Removes an "A" from the extracted text, e.g. "2.01A" becomes "2.01" and
                    // parses as 2.01, below the minimum.
                    versionStrTypeFloat = versionStrTypeFloat.Replace("A", "");
                    if (!StringUtils.IsNullOrEmpty(versionStrTypeFloat))
                    {

                        double versionNroType;
                        // Parsed with en-US culture so the dot is the decimal separator; text that
                        // does not parse skips the check.
                        if (Double.TryParse(versionStrTypeFloat, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite
                            | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign
                            | System.Globalization.NumberStyles.AllowParentheses | System.Globalization.NumberStyles.AllowDecimalPoint
                            | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowCurrencySymbol,
                            System.Globalization.CultureInfo.GetCultureInfo("en-US"),
                            out versionNroType))
                        {
                            if (versionNroType < 3.02) throw new BusinessException(StringUtils.FormatString("La version de la impresora debe ser mayor a 3.02. Actual {0}", printerVersion), ExceptionType.BusinessError);
                        }
                    }


                    return new Tuple<StatusResponse, InitDataResponse>(ss.Item2, id);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public DateTime? GetDateTime(ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // Returns the printer's clock.
                    return impr.GetDateTime();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int? GetCierresZDisponibles_HistoryCapacity(ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // Returns the number of Z closures the printer reports as still available.
                    return impr.GetCierresZDisponibles_HistoryCapacity();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Lines with a single tax rate can never give a negative rate, so the check exits early.
        /// Otherwise lines are grouped by rate and voucher flag: non-voucher tax is scaled by (1 −
        /// general % / 100) and voucher tax is left as is. A rate whose rounded sum is negative
        /// makes the result true.
        /// </summary>
        public static bool HayIvaNegativo(IFactura factura)
        {
            var grouped = factura.LineasReales.Select(x => x.Impuesto).Distinct();
            if (grouped.Count() == 1) return false;
            // Example: at 21%, sales tax 21 with a 10% discount gives 18.9; voucher tax of -20
            // then makes the rate total -1.1, so the result is true.
            var leftJoin = factura.LineasReales
                .GroupBy(l => new { l.Impuesto, Vale = l.IsVale || l.IsValeAutoGenerado || l.IsValeMedioPago })
                .Select(g => new 
                {
                    Tasa = g.Key.Impuesto,
                    Importe = g.Sum(x => (double)x.TotalImpuesto * (g.Key.Vale ? 1 : (double)(1 - factura.DescuentoTotalPorcentajeSinConsiderarVales / 100)))
                }).ToList();
            var sum = leftJoin
                .GroupBy(s => s.Tasa)
                .Select(g => new
                {
                    Tasa = g.Key,
                    Importe = g.Sum(x => x.Importe)
                }).ToList();
            var negativos = sum.Where(x => Math.Round(x.Importe, 2) < 0).ToList();
            if (negativos.Count == 0) return false;
            return true;
        }

        public void ConfigureForNotSelfPrint(ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // Forwards the configuration command to the wrapper on its own connection.
                    impr.ConfigureForNotSelfPrint();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public bool UltimoComprobanteImpresoOK(ParametrosAccesoImpresora impFiscal)
        {
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(impFiscal))
            {
                try
                {
                    // A flagged status with a non-zero error code throws; otherwise the result
                    // depends only on the flags in the status.
                    var tuple = impr.StatusRequest();
                    StatusResponse ss = tuple.Item2;
                    if(tuple.Item1)
                    {
                        if (ss.ErrorImpresora != 0)
                        {
                            throw new BusinessException(StringUtils.FormatString("Error en impresora Fiscal: {0}", ss.ErrorImpresora), ExceptionType.TechnicalError);
                        }               
                    }                    

                    // True only when the last document was not cancelled and no document is still
                    // open.
                    return (!ss.UltimoDocCancelado && !ss.DocumentoAbierto);
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Error en la respuesta de la impresora")) throw new Exception("Error en la comunicación con la impresora Fiscal. Compruebe que esté encendida y conectada correctamente.");
                    throw ex;
                }
            }
        }

        private bool FacturaTieneValesDevolucionesYDescuentoGeneral(IFactura factura)
        {
            // Uses DescuentoTotalPorcentaje, whereas the amounts in PrintFactura use
            // DescuentoTotalPorcentajeSinConsiderarVales.
            return (factura.DescuentoTotalPorcentaje > 0 && factura.LineasReales.Any(x => x.Cantidad < 0) && factura.LineasReales.Any(x => x.IsVale || x.IsValeAutoGenerado || x.IsValeMedioPago));
        }

        private void PrintTicketDeCambioPrivate(ImpresoraFiscalWrappper impr, IFactura factura, List<string> header, List<string> footer, List<IFacturaLinea> lineasFacturas, bool useCantidad)
        {
            // The footer is set before the document is opened, as in PrintFactura: the printers
            // refuse footer commands while a document is open.
            impr.InicializarTrailer();
            // The footer is the invoice message wrapped with '#' followed by the caller's footer,
            // both wrapped to 40 columns, as in PrintFactura.
            List<string> newFooter = new List<string>();
            if (!string.IsNullOrWhiteSpace(factura.Mensaje))
            {
                newFooter.AddRange(StringUtils.Wrap(factura.Mensaje, 40, '#'));
            }
            newFooter.AddRange(StringUtils.Wrap(footer, 40));
            footer = newFooter;
            impr.SetTrailer(footer);

            // Prints as a non-fiscal business ticket; header lines are centered, and a null header
            // is skipped.
            impr.AbrirDocumentoNoFiscal(TiposComprobante.TiqueteNegocio);
            AtributosDeTexto atrib = new AtributosDeTexto();
            AtributosDeTexto atribCentrado = new AtributosDeTexto();
            atribCentrado.setCentrado(true);

            if (header != null)
            {
                foreach (var h in header)
                {
                    string lineaTicket = h;
                    impr.ImprimirTextoNoFiscal(lineaTicket, atribCentrado);
                }
            }

            // The date printed is the current local time, not the invoice date.
            impr.ImprimirTextoNoFiscal(StringUtils.FormatString("FECHA: {0:dd/MM/yyyy HH:mm}", DateTime.Now), atrib);

            impr.ImprimirTextoNoFiscal(StringUtils.FormatString("REF: {0}", factura.Referencia), atribCentrado);
            impr.ImprimirTextoNoFiscal(StringUtils.FormatString("{0}: {1}", factura.TipoDocumentoNombre.ToUpper(), factura.SerieYNroInterno), atrib);
            impr.ImprimirTextoNoFiscal(StringUtils.FormatString("VEND: {0} {1}", factura.VendedorNumero, factura.VendedorNombreUsuario), atrib);
            impr.ImprimirTextoNoFiscal("CANT".PadRight(5) + "PRODUCTO", atrib);
            foreach (IFacturaLinea flin in lineasFacturas)
            {
                // Only positive quantities are listed. When useCantidad is false each line shows
                // 1.
                if (flin.Cantidad <= 0) continue;
                var cant = useCantidad ? flin.Cantidad : 1;
                // Quantity is padded to four characters, then "SKU-name", and the line is cut to
                // 40 characters.
                string detalle = " " + cant.ToString().PadRight(4) + flin.CodigoSKU + "-" + flin.NombreProducto;
                if (detalle.Length > 40) detalle = detalle.Substring(0, 40);
                impr.ImprimirTextoNoFiscal(detalle, atrib);
            }

            try
            {
                // Barcode of the reference left-padded with zeros to 11 digits. Barcode errors are
                // ignored so the ticket still closes.
                impr.CargarCodigoBarras((factura.Referencia.ToString() ?? "").PadLeft(11, '0'));
            }
            catch { }
            impr.CerrarDocumentoNoFiscal();
        }

        private void ImprimirRedondeoYRecargos(IFactura factura, ImpresoraFiscalWrappper impr)
        {
            // Both entries use the company tax rate. They print only when their rounded value is
            // at least 0.01, so negative rounding or surcharge is not printed here.
            double tasaIva = factura.ImpuestoEmpresaTasa;
            if (Math.Round(factura.Redondeo, CIFRAS_REDONDEO) >= 0.01M)
                impr.ImprimirItem("REDONDEO", 1, Math.Round((double)factura.Redondeo, CIFRAS_REDONDEO), tasaIva, ModosDeMonto.SumaTasaIVA, ModosDePrecio.ImporteFinal, "7790001001139");
            if (Math.Round(factura.Recargo, CIFRAS_REDONDEO) >= 0.01M)
                impr.ImprimirBonificacionRecargosEnvases("RECARGO", (double)Math.Round(factura.Recargo, CIFRAS_REDONDEO), tasaIva, ModosDePrecio.ImporteFinal, "7790001001047", TiposDeOperacionesGlobalesIVA.RecargoIVA);
        }

        private List<IFacturaLinea> OrdenarLineasFactura_PrimeroVentas_LuegoDevoluciones(IFactura factura)
        {
            // Same ordering used by PrintFactura: highest quantity first, then highest line total.
            return factura.LineasReales.OrderByDescending(x => x.Cantidad).ThenByDescending(x => x.TotalLinea).ToList();
        }

        public static long GetNumeroComprobante(StatusResponse status, bool esDevolucion, CondicionIVA condicionIVA)
        {
            string numeroComprobante = "";
            if (!esDevolucion)
            {
                if (condicionIVA == CondicionIVA.Inscripto) numeroComprobante = status.UltimaFacturaA;
                else numeroComprobante = status.UltimaFacturaB;
            }
            else
            {
                if (condicionIVA == CondicionIVA.Inscripto) numeroComprobante = status.UltimaNCA;
                else numeroComprobante = status.UltimaNCB;
            }
            // long.Parse throws when the selected counter is empty or not numeric.
            return long.Parse(numeroComprobante);
        }

        public override void PrintVale(IVale vale, ParametrosAccesoImpresora accesoAImpresora)
        {
            // The voucher prints as a non-fiscal ticket after any open document is cancelled.
            // Vencimiento must have a value or .Value throws.
            using (ImpresoraFiscalWrappper impr = ImpresoraFiscalFactory.CreateInstance(accesoAImpresora))
            {
                try
                {
                    impr.CancelarDocumentoAbierto();

                    impr.InicializarTrailer();
                    impr.AbrirDocumentoNoFiscal(TiposComprobante.TiqueteNegocio);

                    AtributosDeTexto atrib = new AtributosDeTexto();
                    AtributosDeTexto atribCentrado = new AtributosDeTexto();
                    AtributosDeTexto atribDobleCentrado = new AtributosDeTexto();
                    AtributosDeTexto atribNegrita = new AtributosDeTexto();
                    AtributosDeTexto atribDobleAnchoCentrado = new AtributosDeTexto();

                    // The setters decide the style: atribCentrado is centered double width,
                    // atribDobleAnchoCentrado is only centered, atribNegrita is centered bold, and
                    // atribDobleCentrado is bold, double width and centered.
                    atribDobleAnchoCentrado.setCentrado(true);
                    atribNegrita.setCentrado(true);
                    atribNegrita.setNegrita(true);
                    atribDobleCentrado.setNegrita(true);
                    atribDobleCentrado.setDobleAncho(true);
                    atribDobleCentrado.setCentrado(true);

                    atribCentrado.setCentrado(true);
                    atribCentrado.setDobleAncho(true);

                    impr.ImprimirTextoNoFiscal(vale.EmpresaNombre, atribNegrita);
                    impr.ImprimirTextoNoFiscal(vale.SucursalNombre, atribDobleAnchoCentrado);
                    impr.ImprimirTextoNoFiscal("VALE OBSEQUIO", atribCentrado);
                    impr.ImprimirTextoNoFiscal(vale.TipoDocumentoNombre + "   " + vale.SerieYNroInterno, atrib);
                    impr.ImprimirTextoNoFiscal("Vencimiento: " + vale.Vencimiento.Value.ToShortDateString(), atrib);
                    impr.ImprimirTextoNoFiscal("Emisión: " + vale.FechaDocumento.ToShortDateString(), atrib);
                    impr.ImprimirTextoNoFiscal("Emitido para: " + vale.ClienteString, atrib);
                    impr.ImprimirTextoNoFiscal(vale.MonedaSimbolo + " " + vale.MontoIVAInc.ToString(), atribDobleCentrado);
                    if (!StringUtils.IsNullOrWhiteSpace(vale.Comentarios)) impr.ImprimirTextoNoFiscal(vale.Comentarios, atribNegrita);

                    try
                    {
                        // A barcode failure is ignored; the reference is printed again as text
                        // just below, so it still appears on the ticket.
                        impr.CargarCodigoBarras((vale.Referencia.ToString() ?? "").PadLeft(11, '0'));
                    }
                    catch { }

                    impr.ImprimirTextoNoFiscal(string.Format("** {0} **", vale.Referencia), atribNegrita);
                    impr.CerrarDocumentoNoFiscal();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
