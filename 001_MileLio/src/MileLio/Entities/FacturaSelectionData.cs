using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Commons.Utils;
using System.Windows.Media.Media3D;
using System.Windows;

namespace MileLio.Entities
{
    /// <summary>
    /// Most members are plain values filled by CreateSelectionDataFromEntity or by callers. The
    /// computed members read those values on every access and cache nothing, so changing a stored
    /// amount changes every dependent figure the next time it is read.
    /// </summary>
    public class FacturaSelectionData : DocumentoSelectionData<Factura>, IFacturaSelectionData, IFactura
    {
        /// <summary>
        /// Decimal places that GetTotalIVA and GetTotalMontoGravado round to before comparing with
        /// the header totals; with 2, a computed 19.8049 becomes 19.80.
        /// </summary>
        private const int CIFRAS_REDONDEO = 2;

        /// <summary>
        /// Deben de incluirse todos los vencimientos al pasar depósitos también
        /// </summary>
        public List<PagoFacturaSelectionData> FacturasClientePendientesPago { get; set; }

        /// <summary>
        /// Deben de incluirse todos los vencimientos al pasar depósitos también. 
        /// Incluye todos los vencimientos a vencer del cliente.
        /// </summary>
        public List<PagoFacturaSelectionData> AllVencimientosAVencerCliente
        {
            get
            {
                // A null or empty list yields null rather than an empty list, so callers must
                // check for null. Otherwise only entries that have a Vencimiento whose
                // DiasAtrasoActual is exactly 0 are kept.
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return null;

                return (FacturasClientePendientesPago.Where(x => x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual == 0)).ToList();
            }
        }

        /// <summary>
        /// Sums the signed pending amount of every entry whose Vencimiento is overdue
        /// (DiasAtrasoActual above 0), counting a null ImportePendienteConSigno as 0. It returns 0
        /// when the list is null or empty. Example: overdue entries of 300 and -50 give 250.
        /// </summary>
        public decimal TotalMontoVencidoCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return 0;

                return (FacturasClientePendientesPago.Where(x => x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual > 0).ToList()).SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : 0);
            }
        }

        /// <summary>
        /// Same sum as TotalMontoVencidoCliente, but over entries not yet overdue (DiasAtrasoActual
        /// exactly 0), which is the same set AllVencimientosAVencerCliente returns.
        /// </summary>
        public decimal TotalMontoAVencerCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return 0;
                return (FacturasClientePendientesPago.Where(x => x.Vencimiento != null && x.Vencimiento.DiasAtrasoActual == 0).ToList()).SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : 0);
            }
        }

        /// <summary>
        /// Sums pending amounts of entries that have no Vencimiento and whose TipoRegistro equals
        /// "RECIBO" under string.Equals, an ordinal, case-sensitive comparison.
        /// </summary>
        public decimal TotalMontoACuentaCliente
        {
            get
            {
                if (FacturasClientePendientesPago == null || FacturasClientePendientesPago.Count == 0)
                    return 0;

                return (FacturasClientePendientesPago.Where(x => x.Vencimiento == null && x.TipoRegistro.Equals("RECIBO")).ToList()).SumIfAny(x => x.Data.ImportePendienteConSigno.HasValue ? x.Data.ImportePendienteConSigno.Value : 0);
            }
        }

        public FacturaSelectionData Self { get { return this; } }

        /// <summary>
        /// Copied from the document type's Manual flag. Estado treats a manual invoice as finalized
        /// even when FechaImpresion is not set.
        /// </summary>
        public bool Manual { get; set; }
        public long? IDArqueoApertura { get; set; }

        /// <summary>
        /// Backing value for ClienteRUT. A blank value makes ClienteResponsabilidadFiscalArg and
        /// TipoDocumentoArgentinaLetra pick their final-consumer variants.
        /// </summary>
        public string NumRegImpositivo { get; set; }

        public bool Suspendida { get; set; }

        public string Direccion { get; set; }

        public string ClienteNombre { get; set; }

        /// <summary>
        /// OJO!!! Usado en XR para imprimir
        /// </summary>
        public string ClienteResponsabilidadFiscalArg
        {
            get
            {
                // Reads ClienteRUT, which is NumRegImpositivo. Null, empty or whitespace gives
                // "Consumidor Final"; any other value gives "IVA Responsable Inscripto".
                return string.IsNullOrWhiteSpace(ClienteRUT)
                    ? "Consumidor Final"
                    : "IVA Responsable Inscripto";
            }
        }

        public string ClienteEmpresa { get; set; }

        public string ClienteRetailApellido { get; set; }

        public string Cliente
        {
            get
            {
                // A non-blank ClienteEmpresa wins. Otherwise first name and surname are joined
                // with a space, and a null part concatenates as empty text. So a missing surname
                // leaves a trailing space, and both missing give a single space.
                if (!ClienteEmpresa.IsNullOrWhiteSpace())
                {
                    return ClienteEmpresa;
                }
                else
                {
                    return ClienteNombre + " " + ClienteRetailApellido;
                }
            }
        }

        public override string ClienteDireccion
        {
            get
            {
                // Overrides the base property with the Direccion copied from the invoice itself.
                return this.Direccion;
            }
        }

        public long? ClienteIDTipoDocIdentidad { get; set; }

        public string VendedorNombreUsuario { get; set; }

        public string VendedorApellido { get; set; }

        /// <summary>
        /// OJO!!! Usado en XR para imprimir
        /// </summary>
        public long VendedorNumero { get; set; }

        public long IDVendedor { get; set; }

        public long? IDImagenVendedor { get; set; }

        public byte[] ThumbnailVendedor { get; set; }

        public long CajeroNumero { get; set; }

        public string CajeroNombre { get; set; }

        public string CajeroApellido { get; set; }

        /// <summary>
        /// OJO!!! Inicialmente este campo estaba solo para XR pero se termino extendiendo el uso del mismo
        /// </summary>
        public string CajeroNombreApellido
        {
            get
            {
                // A null part concatenates as empty text, so a missing surname leaves the name
                // followed by a trailing space.
                return CajeroNombre + " " + CajeroApellido;
            }
        }

        public string Estado
        {
            get
            {
                // Checks run in priority order. A suspended invoice reports the suspended label
                // even when it is manual or printed. Otherwise a manual invoice, or one with
                // FechaImpresion set, is finalized, and anything else is not finalized.
                if (Suspendida)
                {
                    return EntitiesFields.Facturacion_FacturaEstadoSuspendida;
                }
                else if (Manual || FechaImpresion.HasValue)
                {
                    return EntitiesFields.Facturacion_FacturaEstadoFinalizada;
                }
                else
                {
                    return EntitiesFields.Facturacion_FacturaEstadoNoFinalizada;
                }
            }
        }

        public string FormaPago
        {
            get
            {
                // Payment methods take precedence over payment terms: when AllMediosPago has
                // entries, the label comes from them and TerminosPago is ignored. AllMediosPago
                // must be non-null here, as it is after the constructor and after the mapping.
                if (AllMediosPago.Any())
                {
                    // Any number of payments that are all cash collapse to the single cash label,
                    // so two cash payments print the same as one.
                    if (AllMediosPago.All(x => x.TipoMedioPago == TipoMPago.Efectivo))
                        return new TipoMPagoLabelConverter().Convert(TipoMPago.Efectivo, null, null, null).ToString();
                    else if (AllMediosPago.Count() == 1)
                    {
                        // With exactly one payment that is not cash, a credit card shows its card
                        // name and installment count, such as a card named X with 3 installments
                        // giving "X 3". A cheque shows its type description, and other kinds use
                        // the converter's label.
                        var medioPago = AllMediosPago.First();
                        if (medioPago.TipoMedioPago == TipoMPago.TarjetaCrédito)
                            return medioPago.TarjetaNombre + " " + medioPago.CuotasPlan;
                        else if (medioPago.TipoMedioPago == TipoMPago.Cheque)
                        {
                            return medioPago.TipoMedioPagoDesc;
                        }
                        else
                            return new TipoMPagoLabelConverter().Convert(medioPago.TipoMedioPago, null, null, null).ToString();
                    }
                    else if (AllMediosPago.
                        Where(x => Monto > 0.5M).
                        All(x => x.TipoMedioPago == TipoMPago.Vale))
                    {
                        return new TipoMPagoLabelConverter().Convert(TipoMPago.Vale, null, null, null).ToString();
                    }
                    else if (AllMediosPago.Any(x => x.TipoMedioPago == TipoMPago.Vale))
                        return EntitiesFields.Factura_MedioPagoCombinadoVale;
                    else
                        return EntitiesFields.Factura_MedioPagoCombinado;

                }
                else if (TerminosPago != null && TerminosPago.Any())                
                {
                    // With no payment methods, the names of all payment terms are joined with ",
                    // ". TerminosPago stays null after the constructor, hence the null check
                    // before Any.
                    return TerminosPago.Select(x => x.TerminoPagoNombre).Flatten(", ");
                }
                else
                    return "";
            }

        }

        /// <summary>
        /// OJO!!! Lo usa es reporte R grillaDIST
        /// </summary>
        public double Descuento { get; set; }

        /// <summary>
        /// Header discount percentage that GetTotalIVA and GetTotalMontoGravado apply to their line
        /// sums as 1 - value / 100, so 10 keeps 90 % of the sum.
        /// </summary>
        public double DescuentoTotalPorcentaje { get; set; }

        public double DescuentoPromoReglas { get; set; }

        /// <summary>
        /// Card promotion discount. DtoTarjetas uses it as its numerator and also adds it back into
        /// its base.
        /// </summary>
        public decimal DescuentoTotalPromoFinancierasIVAInc { get; set; }

        public decimal DescuentoTotalPromoReglasIVAInc { get; set; }

        public decimal DescuentoTotalPromoReglasSinIVA { get; set; }

        public decimal DescuentoTotalUsuarioSinIVA { get; set; }

        /// <summary>
        /// Compared with TotalNeto in MontoMenosTotalNeto and DescuentoOrMontoMenosTotalNeto.
        /// </summary>
        public decimal Monto { get; set; }

        public decimal TotalDescuentos { get; set; }

        public decimal TotalDescuentosSinIVA { get; set; }

        public decimal TotalImpuestos { get; set; }

        /// <summary>
        /// Rounding adjustment already included in TotalFinalIVAIncl. TotalSinRedondear subtracts
        /// it back out, and the tax methods split it into net and tax at ImpuestoEmpresaTasa.
        /// </summary>
        public decimal Redondeo { get; set; }

        /// <summary>
        /// Surcharge included in TotalFinalIVAIncl. DtoTarjetas removes it from its base, and the
        /// tax methods split it into net and tax at ImpuestoEmpresaTasa.
        /// </summary>
        public decimal Recargo { get; set; }

        /// <summary>
        /// Base for most derived totals: the ConSigno, ML, text, rounding and discount-percentage
        /// properties all start from this value.
        /// </summary>
        public decimal TotalFinalIVAIncl { get; set; }

        public decimal TotalPuntos { get; set; }

        /// <summary>
        /// OJO!!! Nunca llamar desde código sin controlar no sea null.
        /// </summary>
        public decimal? ImportePendiente { get; set; }

        /// <summary>
        /// OJO!!! Usado en XR para imprimir
        /// </summary>
        public DateTime? UltimaReimpresion { get; set; }

        /// <summary>
        /// OJO!!! Usado en XR para imprimir
        /// </summary>
        public string Observaciones { get; set; }

        public string Mensaje { get; set; }

        /// <summary>
        /// OJO!!!Se usa en XR
        /// </summary>
        public int POSNumero { get; set; }

        public string CajaAcumulaNombre { get; set; }

        public long? IDCajaAcumula { get; set; }

        public string TarjetaFidelizacionNombre { get; set; }

        public decimal TarjetaFidelizacionPuntos { get; set; }

        /// <summary>
        /// The cast truncates toward zero, so 12.9 points shows as 12 and -12.9 as -12.
        /// </summary>
        public int TarjetaFidelizacionPuntosInt
        {
            get
            {
                return (int)this.TarjetaFidelizacionPuntos;
            }
        }

        public DateTime? TarjetaFidelizacionVencimientoPuntos { get; set; }

        public bool EsReimpresion { get; set; }

        public string IntervencionInterfaz { get; set; }

        public decimal TotalNeto { get; set; }

        /// <summary>
        /// OJO!!! Se usa en XR
        /// </summary>
        public string MontoTotalAsText
        {
            get
            {
                // Produces the same text as TotalFinalEnLetras, since both pass TotalFinalIVAIncl
                // through FromDecimalToText.
                return TotalFinalIVAIncl.FromDecimalToText();
            }
        }

        public string InfoCuotas
        {
            get
            {
                // Returns null when there are one or no due dates. Otherwise the text has an
                // optional down-payment block followed by a Pendiente block that is grouped by
                // amount.
                if (Vencimientos == null || (Vencimientos.Count <= 1))//No mostrar el dato para pagos de contado.
                    return null;

                string info = "";

                // The down payment is the MontoPago of each due date settled on the same calendar
                // day as FechaDocumento, with both dates compared through GetDateFloor. Due dates
                // settled on later days are not counted here.
                decimal massDownPayment = Vencimientos.Where(x => x.FechaSaldado.HasValue && DateTime.Compare(x.FechaSaldado.Value.GetDateFloor(), FechaDocumento.GetDateFloor()) == 0).Sum(y => y.MontoPago);

                // The Entrega block appears only when that sum is positive. Example: one due date
                // of 50 paid on the invoice day and three of 100 pending, with symbol $, give
                // "Entrega:", a line break, " $50", a new line, "Pendiente:", a new line, then "3
                // cuotas de $100" and a final new line. The format drops trailing zeros, so 100.00
                // prints as 100.
                info = (massDownPayment > 0 ?
                    String.Format("Entrega:\r\n {0}{1:#,#.##}", this.MonedaSimbolo, massDownPayment) + Environment.NewLine : "")
                    + "Pendiente:" + Environment.NewLine;

                // Pending due dates are grouped by equal ImportePendiente, in order of first
                // appearance, with one text line per distinct amount. Due dates with nothing
                // pending are left out. Pending amounts of 100, 100 and 80 give "2 cuotas de $100"
                // and "1 cuotas de $80".
                var pendientes = Vencimientos.Where(x => x.ImportePendiente > 0).GroupBy(y => y.ImportePendiente).Select(z => String.Format("{0} cuotas de {1}{2:#,#.##}", z.Count(), this.MonedaSimbolo, z.First().ImportePendiente)).ToList();

                foreach (var p in pendientes)
                {
                    info += p + Environment.NewLine;
                }

                return info;
            }
        }

        /// <summary>
        /// OJO!!! Se usa en XR
        /// </summary>
        public bool EsContado
        {
            get
            {
                // A cash sale means ImportePendiente is null. A pending amount of 0 still counts
                // as credit, which changes ImportePagoConSigno, MaxDiasAtrasoActual and
                // ImportePendienteConSigno.
                return !this.ImportePendiente.HasValue;
            }
        }

        /// <summary>
        /// OJO!!! Este campo se usa en el reporte R grillaCO.
        /// Indica si alguno de los vencimientos tiene días de atraso.
        /// </summary>
        public bool FacturaAtrasada
        {
            get
            {
                bool esAtrasada = false;
                // Null or empty Vencimientos leave the result false.
                if (Vencimientos != null && Vencimientos.Any())
                    esAtrasada = Vencimientos.Any(x => x.DiasAtrasoActual > 0);
                return esAtrasada;
            }
        }

        /// <summary>
        /// Esta calculado por vencimiento.
        /// Este campo se usa en el reporte R grillaCO.
        /// Se usa para los pendientes de cobro de facturas al contado
        /// </summary>
        public int MaxDiasAtrasoActual
        {
            get
            {
                if (this.Vencimientos == null || !this.Vencimientos.Any())
                {
                    // Without due dates, a cash sale is never late. A credit sale counts whole
                    // days from FechaDocumento to the current local time, so 10 days and 5 hours
                    // gives 10.
                    return this.EsContado ? 0 : DateTime.Now.Subtract(this.FechaDocumento).Days;
                }
                // Otherwise the result is the largest DiasAtrasoActual across every due date, with
                // no filter on FechaSaldado.
                return this.Vencimientos.Max(x => x.DiasAtrasoActual);
            }
        }

        /// <summary>
        /// Obtiene la fecha de vencimiento de la próxima cuota a pagar.
        /// OJO!!! Este campo se usa en el reporte R grillaCO.
        /// </summary>
        public DateTime? ProximoVencimiento
        {
            get
            {
                if (this.Vencimientos == null || !this.Vencimientos.Any())
                    return null;

                // Only unsettled due dates, those with no FechaSaldado, take part; MinIfAny picks
                // the earliest FechaVencimiento among them.
                return this.Vencimientos.Where(x => !x.FechaSaldado.HasValue).MinIfAny(x => x.FechaVencimiento);
            }
        }

        /// <summary>
        /// Importe pagado con el signo del movimiento de caja del tipo de documento.
        /// </summary>
        public decimal ImportePagoConSigno
        {
            get
            {
                // A cash sale counts the whole signed total as paid. Otherwise the paid amount is
                // total minus pending: a total of 1000 with 400 pending gives 600, or -600 when
                // the cash sign is TSNegativo. ImportePendiente has a value in that branch because
                // EsContado was false.
                if (this.EsContado)
                    return this.TotalFinalIVAIncConSigno;
                else
                {
                    var importePago = this.TotalFinalIVAIncl - this.ImportePendiente.Value;
                    return importePago *
                        (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
                }
            }
        }

        /// <summary>
        /// Example: TotalFinalIVAIncl 100.00 with Redondeo 0.30 gives 99.70.
        /// </summary>
        public decimal TotalSinRedondear { get { return TotalFinalIVAIncl - Redondeo; } }

        public decimal TotalFinalSinIVAConSigno
        {
            get
            {
                // Both terms already carry the document sign, so the difference does too.
                // GetTotalMontoGravado compares against the absolute value of this result.
                return TotalFinalIVAIncConSigno - TotalImpuestosConSigno;
            }
        }

        /// <summary>
        /// ESTE CAMPO SE USA PARA LISTAR POR TOTAL SIN IVA EN EXPLIST!!
        /// </summary>
        public decimal MontoGravadoConSigno
        {
            get
            {
                // Signed net without tax, minus GetTotalMontoGravado(0), the net of lines taxed at
                // rate 0. That net is non-negative and is negated when TipoDocumentoEsDevolucion
                // is set, which is a different test from the cash sign. Example for a return:
                // signed total -1220, taxes -220 and zero-rate net 0 give -1000.
                return TotalFinalIVAIncConSigno - TotalImpuestosConSigno -
                    GetTotalMontoGravado(0) * (this.TipoDocumentoEsDevolucion ? -1 : 1);
            }
        }

        /// <summary>
        /// Obtiene ImportePendiente con signo.
        /// OJO!!! Se usa en reporte utilizado por los vendedores para mostrar "saldo a cobrar"
        /// </summary>
        public decimal? ImportePendienteConSigno
        {
            get
            {
                if (!ImportePendiente.HasValue)
                    return null;

                // Null stays null rather than becoming 0, so a cash sale has no pending figure.
                // Otherwise the amount takes the document's cash sign.
                return ImportePendiente.Value * (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        /// <summary>
        /// Shared rule of every ConSigno property: multiply by -1 when
        /// TipoDocumentoTipoMovimientoCajaSigno is TSNegativo; any other value leaves the amount
        /// unchanged. Example: 150 becomes -150.
        /// </summary>
        public decimal TotalFinalIVAIncConSigno
        {
            get
            {
                return TotalFinalIVAIncl * (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal TotalNetoConSigno
        {
            get
            {
                return TotalNeto * (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        /// <summary>
        /// OJO!!! Esta propiedad no se usa en ningún reporte.
        /// </summary>
        public string ClienteRUT
        {
            get
            {
                // Reading or writing ClienteRUT reads or writes NumRegImpositivo; there is no
                // separate storage behind it.
                return NumRegImpositivo;
            }
            set
            {
                NumRegImpositivo = value;
            }
        }

        public decimal TotalImpuestosConSigno
        {
            get
            {
                return TotalImpuestos * (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal DescuentoTotalPromoReglasSinIVAConSigno
        {
            get
            {
                return DescuentoTotalPromoReglasSinIVA *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal DescuentoTotalPromoReglasIVAIncConSigno
        {
            get
            {
                return DescuentoTotalPromoReglasIVAInc *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal DescuentoTotalUsuarioSinIVAConSigno
        {
            get
            {
                return DescuentoTotalUsuarioSinIVA *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal DescuentoTotalPromoFinancierasIVAIncConSigno
        {
            get
            {
                return DescuentoTotalPromoFinancierasIVAInc *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal MontoConSigno
        {
            get
            {
                return Monto *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal TotalDescuentosConSigno
        {
            get
            {
                return TotalDescuentos *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal RedondeoConSigno
        {
            get
            {
                return Redondeo *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public decimal RecargoConSigno
        {
            get
            {
                return Recargo *
                    (TipoDocumentoTipoMovimientoCajaSigno == MileLio.Commons.Utils.Signo.TSNegativo ? -1 : 1);
            }
        }

        public override int CantLineas
        {
            get { return Lineas.Count(); }
        }

        public double TotalArticulos
        {
            get
            {
                // Sums Cantidad over Lineas only, and an empty list gives 0. Quantities are
                // doubles, so fractional amounts add up: 1.5 and 2 give 3.5.
                return Lineas.Any() ? Lineas.Sum(x => x.Cantidad) : 0;
            }
        }

        public double TotalArticulosConSigno
        {
            get
            {
                // Unlike the money ConSigno properties, the sign here follows
                // TipoDocumentoEsDevolucion, not the cash movement sign.
                return TotalArticulos * (this.TipoDocumentoEsDevolucion ? -1 : 1);
            }
        }

        public string FacturaAnulacionSerieInterna { get; set; }

        public long? FacturaAnulacionNumeroInterno { get; set; }

        public string NroFacturaAnulacion
        {
            get
            {
                // Only the internal number decides, so with no number the result is null even when
                // a series is set.
                if (FacturaAnulacionNumeroInterno.HasValue)
                    return Documento.GetSerieYNumero(FacturaAnulacionSerieInterna, FacturaAnulacionNumeroInterno.Value);
                else
                    return null;
            }
        }

        /// <summary>
        /// No mapear este property acá, ya que Factura querría tener un IFactura FacturaAnulacion.
        /// El cual es null en este objeto ya que se mapea SOLO los datos de la anulación.
        /// </summary>
        public FacturaSelectionData FacturaAnulacion { get; set; }

        /// <summary>
        /// OJO!!! USADO EL REPORTE BIZTALK!!
        /// </summary>
        public string OrdenCompraCliente { get; set; }

        #region Colecciones
        /// <summary>
        /// Starts Lineas, AllMediosPago, Vencimientos and their underscore twins as empty lists, so
        /// they can be read before mapping. TerminosPago stays null until it is assigned.
        /// </summary>
        public FacturaSelectionData()
        {
            _Lineas = new List<FacturaLineaSelectionData>();
            Lineas = new List<FacturaLineaSelectionData>();

            _AllMediosPago = new List<FacturaMedioPagoSelectionData>();
            AllMediosPago = new List<FacturaMedioPagoSelectionData>();

            Vencimientos = new List<FacturaVencimientoSelectionData>();
        }

        public CondicionIVA TipoDocumentoCondicionIVA { get; set; }

        public CondicionIVA ClienteCondicionIVA { get; set; }

        /// <summary>
        /// Kept separate from Lineas. CreateSelectionDataFromEntity fills Lineas directly and
        /// leaves this as the constructor's empty list, and every calculation in the class reads
        /// Lineas.
        /// </summary>
        public IEnumerable<FacturaLineaSelectionData> _Lineas { get; set; }

        public List<FacturaLineaSelectionData> Lineas { get; set; }

        /// <summary>
        /// Receives the projected payments in CreateSelectionDataFromEntity, which then copies them
        /// into AllMediosPago. All calculations read AllMediosPago, not this.
        /// </summary>
        public IEnumerable<FacturaMedioPagoSelectionData> _AllMediosPago { get; set; }

        public IEnumerable<FacturaTerminoPagoSelectionData> TerminosPago { get; set; }

        public List<FacturaMedioPagoSelectionData> AllMediosPago { get; set; }

        /// <summary>
        /// Due dates read by InfoCuotas, FacturaAtrasada, MaxDiasAtrasoActual and
        /// ProximoVencimiento; each of them handles a null or empty list without throwing.
        /// </summary>
        public List<FacturaVencimientoSelectionData> Vencimientos { get; set; }

        /// <summary>
        /// OJO!!! Se usa en XR
        /// </summary>
        public IEnumerable<FacturaMedioPagoSelectionData> MediosPagoSinVale
        {
            get
            {
                // Returns a deferred filter over AllMediosPago, so the result reflects items added
                // or removed later, and it is null when AllMediosPago is null. Payments are split
                // by TipoMedioPago here, not by ValeID.
                if (AllMediosPago != null)
                    return AllMediosPago.Where(x => x.TipoMedioPago != TipoMPago.Vale);
                return null;
            }
        }

        public IEnumerable<FacturaMedioPagoSelectionData> MediosPagoVale
        {
            get
            {
                if (AllMediosPago != null)
                    return AllMediosPago.Where(x => x.TipoMedioPago == TipoMPago.Vale);
                return null;
            }
        }

        public bool HasMedioPagoVale
        {
            get
            {
                if (AllMediosPago != null)
                    return AllMediosPago.Where(x => x.TipoMedioPago == TipoMPago.Vale).Any();
                return false;
            }
        }

        /// <summary>
        /// ValeVendido and ValeAutoGenerado are carried outside Lineas. LineasReales and
        /// LineasRealesAgrupadasPorProducto append them after the product lines, and the Has, ID
        /// and Monto properties test them for null.
        /// </summary>
        public FacturaLineaSelectionData ValeVendido { get; set; }

        public FacturaLineaSelectionData ValeAutoGenerado { get; set; }

        public List<IFacturaLinea> LineasReales
        {
            get
            {
                List<IFacturaLinea> _LineasReales = new List<IFacturaLinea>();
                Lineas.ToList().ForEach(x => _LineasReales.Add((IFacturaLinea)x));
                if (ValeVendido != null) _LineasReales.Add((IFacturaLinea)ValeVendido);
                if (ValeAutoGenerado != null) _LineasReales.Add((IFacturaLinea)ValeAutoGenerado);
                // The loop reads AllMediosPago without a null check, so AllMediosPago must be set
                // before this property is read.
                foreach (var mp in this.AllMediosPago)
                {
                    if (mp.TipoMedioPago == TipoMPago.Vale)
                        _LineasReales.Add((IFacturaLinea)mp);
                }

                return _LineasReales;
            }
        }

        /// <summary>
        /// Porcentaje total de descuento combinando usuario, promo reglas, promos financieras y puntos.
        /// </summary>
        public double DescuentoTotalPorcentajeSinConsiderarVales
        {
            get
            {
                // Same combined figure as DescuentoUsuarioYPromoReglasYPromosFinancierasYPuntos,
                // converted to double.
                return ((double)(this.DescuentoUsuarioYPromoReglasYPromosFinancierasYPuntos));
            }
        }

        /// <summary>
        /// Porcentaje del descuento por promociones financieras (tarjetas) sobre el total antes de ese descuento,
        /// sin considerar el recargo.
        /// </summary>
        public decimal DtoTarjetas
        {
            get
            {
                // Rebuilds the amount before the card discount as total plus points discount minus
                // surcharge plus card discount. It returns the card discount as a percentage of
                // that amount, rounded to 8 decimals. Example: total 900, no points, no surcharge
                // and a card discount of 100 give 100 / 1000 × 100 = 10. A base of 0 or less
                // returns 0, so the division never runs on zero.
                if (this.TotalFinalIVAIncl +
                    (this.DescuentoTotalPuntosIVAInc.GetValueOrDefault()) - this.Recargo
                    + this.DescuentoTotalPromoFinancierasIVAInc > 0)
                    return Math.Round((this.DescuentoTotalPromoFinancierasIVAInc / (this.TotalFinalIVAIncl +
                    (this.DescuentoTotalPuntosIVAInc.GetValueOrDefault()) - this.Recargo + this.DescuentoTotalPromoFinancierasIVAInc)) * 100, 8);
                else
                    return 0;
            }

        }


        /// <summary>
        /// Points discount as a percentage of total plus redeemed vales plus the points discount
        /// itself, rounded to 8 decimals. Example: total 800, vale payments 100 and points 100 give
        /// 100 / 1000 × 100 = 10. When that base is exactly 0 the result is 100, so the division
        /// never sees zero.
        /// </summary>
        public decimal DtoPuntosSinConsiderarVales
        {
            get
            {

                // A null or zero points discount returns 0 before SumaPagosVales runs.
                if (this.DescuentoTotalPuntosIVAInc == null || this.DescuentoTotalPuntosIVAInc == 0)
                {
                    return 0;
                }                
                else
                {
                    //Caso hubo pago en vale
                    if (this.TotalFinalIVAIncl + this.SumaPagosVales() + this.DescuentoTotalPuntosIVAInc.Value == 0)
                        return 100;
                    else
                        return Math.Round((this.DescuentoTotalPuntosIVAInc.Value / (this.TotalFinalIVAIncl + this.SumaPagosVales() + this.DescuentoTotalPuntosIVAInc.Value)) * 100, 8);
                }
            }
        }

        /// <summary>
        /// Sums Monto of payments whose TipoMedioPago is Vale. MediosPagoVale returns null when
        /// AllMediosPago is null.
        /// </summary>
        private decimal SumaPagosVales()
        {
            return this.MediosPagoVale.SumIfAny(x => x.Monto);
        }

        public decimal DescuentoUsuarioYPromoReglasYPromosFinancierasYPuntos
        {
            get
            {
                // Chains the user and rule discount with DtoTarjetas and
                // DtoPuntosSinConsiderarVales through Factura.MultipicarDescuentos.
                return Factura.MultipicarDescuentos(this.DescuentoUsuarioYPromoReglas, 
                    this.DtoTarjetas, this.DtoPuntosSinConsiderarVales);
            }
        
        }

        [Obsolete("DescuentoUsuarioYPromoReglasYPromosFinancieras no se debe usar más.  Usar DescuentoUsuarioYPromoReglasYPromosFinancierasYPuntos.")]
        public decimal DescuentoUsuarioYPromoReglasYPromosFinancieras
        {
            get
            {
                // Returns the same value as DescuentoUsuarioYPromoReglasYPromosFinancierasYPuntos,
                // computed with the same three arguments.
                return Factura.MultipicarDescuentos(this.DescuentoUsuarioYPromoReglas, this.DtoTarjetas, this.DtoPuntosSinConsiderarVales);
            }
        }

        /// <summary>
        /// Monto Sin IvaInc Neto Sin Desc
        /// </summary>
        public decimal SumaImporteLineasSinDtoSinIVA
        {
            get
            {
                // Sums PrecioUnitario × Cantidad over LineasReales, so vale payments with Cantidad
                // -1 subtract their unit price. Example: a line of 2 units at 50 plus a vale
                // payment priced 30 gives 70.
                return this.LineasReales.SumIfAny(x => x.PrecioUnitario * (decimal)x.Cantidad);
            }
        }

        public decimal SumaPreciosLineasConDtoIvaInc
        {
            get
            {
                // Sums TotalLinea over LineasReales, which includes the negative totals of vale
                // payments.
                return this.LineasReales.SumIfAny(x => x.TotalLinea);
            }
        }

        public decimal DescuentoUsuarioYPromoReglas
        {
            get
            {
                // Both stored discounts are doubles and are cast to decimal before
                // Factura.MultipicarDescuentos combines them.
                return Factura.MultipicarDescuentos((decimal)this.Descuento, (decimal)this.DescuentoPromoReglas);
            }
        }

        public override string ToString()
        {
            return "Factura: " + this.SerieYNroInterno + " Articulos: " + TotalArticulos.ToString();
        }

        #region Group By Archivo Plano
        public decimal GetTotalRecargoAbsEmpresa()
        {
            throw new NotImplementedException("TarjetaCreditoMontoAbsInteresEmpresa no está más en VW_FACTURAS");
        }

        /// <summary>
        /// Este método debe usarse en los reportes Archivos planos de Ventas para identificar el monto TOTAL DE INTERESES/RECARGOS.
        /// </summary>
        public decimal GetTotalInteresesPlanesPago()
        {
            // Adds TarjetaCreditoMontoInteres for payments that are not vales and that have an
            // interest value; payments with a null interest are skipped.
            return this.MediosPagoSinVale.Where(x => x.TarjetaCreditoMontoInteres.HasValue).SumIfAny(x => x.TarjetaCreditoMontoInteres.Value);
        }
        #endregion
        #endregion

        #region ICreateSelectionData

        /// <summary>
        /// Builds and returns a new instance from the entity instead of filling this one; nothing
        /// on the receiving object is read.
        /// </summary>
        public override EntitySelectionData<Factura> CreateSelectionDataFromEntity(Factura f)
        {
            // TipoDocumento and Moneda are checked and throw ArgumentNullException. Vendedor,
            // Cajero.Empleado, POS.CajaAcumula, Sucursal.Direccion, Empresa and the vales' Moneda
            // and TipoDocumento are read without checks, so a null among them throws
            // NullReferenceException. Cliente, ClienteRetail, ClienteMayorista, FacturaAnulacion,
            // the vales and the first Formulario are checked.
            if (f.TipoDocumento == null) throw new ArgumentNullException("Factura.TipoDocumento");
            if (f.Moneda == null) throw new ArgumentNullException("Factura.Moneda");

            var fsd = new FacturaSelectionData()
            {
                IDMoneda = f.Moneda.ID,
                IDTipoDocumento = f.IDTipoDocumento,
                Moneda = f.Moneda.Nombre,
                MonedaSimbolo = f.Moneda.Simbolo,
                MonedaCodigo = f.Moneda.Codigo,
                NumeroPreImpresoFormVia1 = f.Formularios.FirstOrDefault() == null ? null : (long?)f.Formularios.FirstOrDefault().NumeroPreImp,
                SeriePreImpresaFormVia1 = f.Formularios.FirstOrDefault() == null ? null : f.Formularios.FirstOrDefault().SeriePreImp,
                TipoDocumentoEsDevolucion = f.TipoDocumento.EsDevolucion,
                TipoDocumentoModo = f.TipoDocumento.Modo,
                TipoDocumentoNombre = f.TipoDocumento.Nombre,
                TipoDocumentoEsManual = f.TipoDocumento.Manual,
                SerieInterna = f.SerieInterna,
                NumeroInterno = f.NumeroInterno,
                IDCliente = f.IDCliente,
                ClienteNombre = f.Cliente == null ? null : f.Cliente.Nombre,
                ClienteTipoDocIdentidad = f.ClienteRetail == null || f.ClienteRetail.TipoDocIdentidad == null ? "" : f.ClienteRetail.TipoDocIdentidad.Nombre,
                ClienteEmpresa = f.Cliente == null ? null : f.Cliente.EmpresaCliente,
                ClienteMayCodigo = f.ClienteMayorista == null ? null : f.ClienteMayorista.Codigo,
                FechaImpresion = f.FechaImpresion,
                ID = f.IDDocumento,
                IDArqueoApertura = f.IDArqueoApertura,
                VersionApp = f.VersionApp,
                Manual = f.TipoDocumento.Manual,
                Direccion = f.Direccion,
                ClienteNroDocumento = f.ClienteNroDocumento,
                ClienteRetailApellido = f.ClienteRetailApellido,
                ClienteIDTipoDocIdentidad = f.ClienteIDTipoDocIdentidad,
                ClienteCondicionIVA = f.ClienteCondicionIVA,
                TipoDocumentoCondicionIVA = f.TipoDocumentoCondicionIVA,
                FechaDocumento = f.FechaDocumento,
                IDSucursal = f.IDSucursalFactura,
                SucursalNombre = f.SucursalNombre,
                Descuento = f.Descuento,
                DescuentoPromoReglas = f.DescuentoPromoReglas,
                DescuentoTotalPorcentaje = f.DescuentoTotalPorcentaje,
                DescuentoTotalPromoFinancierasIVAInc = f.DescuentoTotalPromoFinancierasIVAInc,
                DescuentoTotalPromoReglasIVAInc = f.DescuentoTotalPromoReglasIVAInc,
                DescuentoTotalPromoReglasSinIVA = f.DescuentoTotalPromoReglasSinIVA,
                DescuentoTotalUsuarioSinIVA = f.DescuentoTotalUsuarioSinIVA,
                Monto = f.Monto,
                TotalImpuestos = f.TotalImpuestos,
                TotalDescuentos = f.TotalDescuentos,
                TotalDescuentosSinIVA = f.TotalDescuentosSinIVA,
                TotalFinalIVAIncl = f.TotalFinalIVAIncl,
                ImportePendiente = f.ImportePendiente,
                TotalNeto = f.TotalNeto,
                Redondeo = f.Redondeo,
                Recargo = f.Recargo,
                VendedorNombreUsuario = f.Vendedor.NombreUsuario,
                UltimaReimpresion = f.UltimaReimpresion,
                Observaciones = f.Observaciones,
                OrdenCompraCliente = f.OrdenCompraCliente,
                Suspendida = f.Suspendida,
                NumRegImpositivo = f.NumRegImpositivo,
                Mensaje = f.Mensaje,
                EmpresaNombre = f.EmpresaNombre,
                NroRegImpositivoSucursal = f.NroRegImpositivoSucursal,
                CajeroNumero = f.CajeroNumero,
                CajeroNombre = f.Cajero.Empleado.Nombre,
                CajeroApellido = f.Cajero.Empleado.Apellido,
                IDVendedor = f.IDVendedor,
                VendedorNumero = f.VendedorNumero,
                VendedorApellido = f.Vendedor.Empleado.Apellido,
                POSNumero = f.POSNumero,
                CajaAcumulaNombre = f.POS.CajaAcumula.NombreCaja,
                IDCajaAcumula = f.POS.IDCajaAcumula,
                // The card's values are read only when there is one, as Factura asks of its callers.
                TarjetaFidelizacionNombre = f.HasTarjetaFidelizacion ? f.TarjetaFidelizacionNombre : null,
                TarjetaFidelizacionPuntos = f.HasTarjetaFidelizacion ? f.TarjetaFidelizacionPuntos : 0,
                TarjetaFidelizacionVencimientoPuntos = f.HasTarjetaFidelizacion ? f.TarjetaFidelizacionVencimientoPuntos : null,
                EsReimpresion = f.EsReimpresion,
                SucursalDireccionEstado = f.Sucursal.Direccion.Estado,
                SucursalDireccionCiudad = f.Sucursal.Direccion.Ciudad,
                SucursalDireccionLocalidad = f.Sucursal.Direccion.Localidad,
                SucursalDireccionCalle = f.Sucursal.Direccion.Calle,
                SucursalDireccionNumero = f.Sucursal.Direccion.Numero,
                SucursalDireccionApto = f.Sucursal.Direccion.Apartamento,
                SucursalCodigoValidacionTC = f.Sucursal.CodigoValidacionTC,
                SucursalNroRegistroImpositivo = f.Empresa.NroRegImpositivo,
                SucursalTelefono1 = f.Sucursal.Telefono1,
                SucursalTelefono2 = f.Sucursal.Telefono2,
                FacturaAnulacionSerieInterna = f.FacturaAnulacion != null ? f.FacturaAnulacion.SerieInterna : null,
                FacturaAnulacionNumeroInterno = f.FacturaAnulacion != null ? (long?)f.FacturaAnulacion.NumeroInterno : null,
                ValorCotizacion = f.ValorCotizacion,
                FactorPuntosGeneradosPromociones = f.FactorPuntosGeneradosPromociones,
                ExpoClausulaVenta = f.ExpoClausulaVenta,
                ExpoViaTransporte = f.ExpoViaTransporte,
                ExpoModoVenta = f.ExpoModoVenta,

                Lineas =
                   (f.Lineas.
                    Select(x => new FacturaLineaSelectionData()
                    {
                        ID = x.IDFacturaLinea,
                        IDFactura = f.IDDocumento,
                        Cantidad = x.Cantidad,
                        CalidadSKU = x.SKUEmpresa.Calidad.Nombre,
                        CodigoSKU = x.CodigoSKU,
                        NombreProducto = x.NombreProducto,
                        CodigoInternoProducto = x.CodigoProducto,
                        Talle = x.Talle,
                        TotalLinea = x.TotalLinea,
                        TextoLinea = x.TextoLinea,
                        EsSaldoSKU = x.EsSaldo,
                        TextoLote = x.TextoLote,
                        Comentario = x.Comentario,
                        PrecioUnitario = x.PrecioUnitario,
                        Descuento = x.Descuento,
                        DescuentoPromoReglas = x.DescuentoPromoReglas,
                        IDFacturaOrigenVenta = x.IDFacturaOrigenVenta,
                        IsValeAutoGenerado = false,
                        CambiarPrecio = x.CambiarPrecio,
                        CambiarDescripcion = x.CambiarDescripcion,
                        Impuesto = x.Impuesto,
                        FactorPuntosGeneradosPromociones = x.FactorPuntosGeneradosPromociones,
                        CodigoEscaneado = x.CodigoEscaneado,
                        IDSKUEmpresa = x.IDSKUEmpresa
                    })).ToList(),
                _AllMediosPago =
                   (f.MediosPago.
                    Select(x =>
                    {
                        // Vale fields fall back to 0 when the payment has no vale. A ValeID of 0
                        // makes IsValeMedioPago false, which switches Cantidad, CodigoSKU and
                        // CodigoProducto to their non-vale results.
                        var fsd2 = new FacturaMedioPagoSelectionData()
                        {
                            ID = x.IDFacturaMediopago,
                            IDFactura = f.IDDocumento,
                            TipoMedioPago = x.TipoMedioPago.TipoMPago,
                            TipoMedioPagoDesc = x.TipoMedioPago.Nombre,
                            Moneda = x.Moneda.Nombre,
                            MonedaSimbolo = x.MonedaSimbolo,
                            MonedaCodigo = x.MonedaCodigo,
                            Monto = x.Monto,
                            Detalle = x.Descripcion,
                            PrecioUnitarioImpuestoInc = (x.Vale != null ? x.Vale.MontoIVAInc : 0),
                            PrecioUnitario = (x.Vale != null ? x.Vale.MontoSinIVA : 0),
                            ValeID = (x.Vale != null ? x.Vale.ID : 0),
                            Impuesto = (x.Vale != null ? x.Vale.Impuesto : 0),
                            TarjetaCreditoAutorizacionExterna = x.TarjetaCreditoAutorizacionExterna,
                            TarjetaCreditoAutorizacionManual = x.TarjetaCreditoAutorizacionManual,
                            Lote = x.TarjetaCreditoLote.ToString() ?? "",
                            NroAutorizacion = x.TarjetaCreditoAutorizacion,
                            NroDocumentoIdentidadCliente = x.TarjetaCreditoDocIdentidad,
                            NroTarjetaCredito = x.TarjetaCreditoNumero.ToString() ?? "",
                            NumeroTicket = x.TarjetaCreditoNroTicket,
                            TitularTarjeta = x.TarjetaCreditoTitular,
                            CuotasPlan = x.TarjetaCreditoCuotas,
                            TarjetaCreditoCodigo = x.TarjetaCreditoCodigo,
                            TarjetaCreditoEsDebito = x.TarjetaCreditoEsDebito,
                            TarjetaNombre = x.TarjetaCreditoNombre,
                            ValorCotizacion = x.ValorCotizacion,
                            TarjetaCreditoCodComercio = x.TarjetaCreditoCodComercio,
                            FechaCreacion = x.FechaCreacion
                        };
                        return fsd2;
                    })).
                   ToList(),
                TerminosPago = (f.TerminosPago.Select(x => new FacturaTerminoPagoSelectionData()
                {
                    ID = x.IDTerminoPago,
                    IDFactura = f.IDDocumento,
                    Descripcion = x.Descripcion,
                    IDMoneda = x.Moneda.ID,
                    IDTerminoPago = x.TerminoPago.ID,
                    MonedaNombre = x.Moneda.Nombre,
                    MonedaSimbolo = x.Moneda.Simbolo,
                    Monto = x.Monto,
                    TerminoPagoCodigo = x.TerminoPagoCodigo,
                    TerminoPagoNombre = x.TerminoPagoNombre,
                    ValorCotizacion = x.ValorCotizacion
                })),
                Vencimientos = f.Vencimientos.Select(x => new FacturaVencimientoSelectionData { ID = x.IDFacturaVencimiento, IDFactura = f.IDDocumento,
                    FacturaEsDevolucion = f.TipoDocumento.EsDevolucion, TotalCuotas = x.TotalCuotas, Cuota = x.Cuota, Monto = x.Monto, MontoPago = x.MontoPago,
                    FechaVencimiento = x.FechaVencimiento, FechaGeneracionDeMora = x.FechaGeneracionDeMora, FechaSaldado = x.FechaSaldado }).ToList(),

                ValeAutoGenerado = f.ValeAutoGenerado == null ? null :
                  new FacturaLineaSelectionData()
                  {
                      ID = f.ValeAutoGenerado.ID,
                      IDFactura = f.IDDocumento,
                      IsVale = true,
                      IsValeAutoGenerado = true,
                      Cantidad = 1,
                      NombreProducto = f.ValeAutoGenerado.TipoDocumentoNombre,
                      SerieInternaVale = f.ValeAutoGenerado.SerieInterna,
                      NumeroInternoVale = f.ValeAutoGenerado.NumeroInterno,
                      TotalLinea = f.ValeAutoGenerado.MontoIVAInc,
                      ValeVencimiento = f.ValeAutoGenerado.Vencimiento,
                      ValeMonedaNombre = f.ValeAutoGenerado.Moneda.Nombre,
                      ValeMonedaSimbolo = f.ValeAutoGenerado.MonedaSimbolo,
                      PrecioUnitario = f.ValeAutoGenerado.MontoSinIVA,
                      Impuesto = f.ValeAutoGenerado.Impuesto,
                      ValeModoImpersion = f.ValeAutoGenerado.TipoDocumento.ModoImpresion,
                      CodigoEscaneado = null
                  },

                ValeVendido = f.ValeVendido == null ? null : new FacturaLineaSelectionData()
                {
                    ID = f.ValeVendido.ID,
                    IDFactura = f.IDDocumento,
                    IsVale = true,
                    Cantidad = 1,
                    NombreProducto = f.ValeVendido.TipoDocumentoNombre,
                    SerieInternaVale = f.ValeVendido.SerieInterna,
                    NumeroInternoVale = f.ValeVendido.NumeroInterno,
                    TotalLinea = f.ValeVendido.MontoIVAInc,
                    ValeVencimiento = f.ValeVendido.Vencimiento,
                    ValeMonedaNombre = f.ValeVendido.Moneda.Nombre,
                    ValeMonedaSimbolo = f.ValeVendido.MonedaSimbolo,
                    PrecioUnitario = f.ValeVendido.MontoSinIVA,
                    Impuesto = f.ValeVendido.Impuesto,
                    ValeModoImpersion = f.ValeVendido.TipoDocumento.ModoImpresion,
                    ValeComentarios = f.ValeVendido.Comentarios,
                    CodigoEscaneado = null
                }

            };
            // Without this copy, AllMediosPago would keep the constructor's empty list, and
            // FormaPago, LineasReales, HasMedioPagoVale and the vale discounts would see no
            // payments. TerminosPago, by contrast, stays a deferred Select over f.TerminosPago, so
            // each enumeration reruns it and creates new objects.
            fsd.AllMediosPago = fsd._AllMediosPago.ToList();
            return fsd;
        }
        #endregion

        public long Referencia
        {
            get
            {
                return ID;
            }
        }

        public string ClienteString
        {
            get
            {
                return this.Cliente;
            }
        }

        #region Propiedades de Moneda-Cotización para que sear compatible con FacturaSpotGetVoucherTicket
        /// <summary>
        /// Exchange rate from the invoice, used by the ML totals. Example: a signed total of -100
        /// at 40 gives -4000, and an unmapped 0 makes the ML totals 0.
        /// </summary>
        public decimal ValorCotizacion { get; set; }
        public long ImpuestoEmpresaID { get; set; }
        public double ImpuestoEmpresaTasa { get; set; }
        public bool HasValeAutoGenerado { get { return this.ValeAutoGenerado != null; } }
        /// <summary>
        /// When the vale is missing, the symbol falls back to empty text and the amount to 0. The
        /// symbol shown is the invoice's MonedaSimbolo, not the line's ValeMonedaSimbolo.
        /// </summary>
        public string ValeAutogeneradoSimboloMoneda { get { return HasValeAutoGenerado ? this.MonedaSimbolo : ""; } }
        public decimal ValeAutogeneradoMonto { get { return HasValeAutoGenerado ? this.ValeAutoGenerado.TotalLinea : 0; } }
        public bool HasValeVendido { get { return this.ValeVendido != null; } }
        public string ValeVendidoSimboloMoneda { get { return HasValeVendido ? this.MonedaSimbolo : ""; } }
        public decimal ValeVendidoMonto { get { return HasValeVendido ? this.ValeVendido.TotalLinea : 0; } }
        /// <summary>
        /// True only for a non-blank card name. CreateSelectionDataFromEntity leaves the name null
        /// when the entity has no card, which keeps this false.
        /// </summary>
        public bool HasTarjetaFidelizacion { get { return !TarjetaFidelizacionNombre.IsNullOrWhiteSpace(); } }
        #endregion Propiedades de Moneda-Cotización para que sear compatible con FacturaSpotGetVoucherTicket

        #region Métodos para el voucher de la factura
        public string MonedaNombre { get { return this.Moneda; } }

        public string MonedaCodigo { get; set; }

        /// <summary>
        /// Enumerable.Cast throws ArgumentNullException on a null source, so AllMediosPago must be
        /// set. A new list is built on every read.
        /// </summary>
        public List<IFacturaMedioPago> IFacturaMediosPagoSinVales { get { return this.MediosPagoSinVale.Cast<IFacturaMedioPago>().ToList(); } }

        /// <summary>
        /// TerminosPago is null after the constructor, so reading this before TerminosPago is
        /// assigned throws ArgumentNullException from Enumerable.Cast.
        /// </summary>
        public List<IFacturaTerminoPago> IFacturaTerminosPagos { get { return this.TerminosPago.Cast<IFacturaTerminoPago>().ToList(); } }

        #endregion

        public long IDSucursal { get; set; }
        public string SucursalTelefono1 { get; set; }
        public string SucursalTelefono2 { get; set; }
        public string SucursalTelefonos
        {
            get
            {
                // Joins the two branch phones with " - ". With both set, "111" and "222" give "111
                // - 222". With only the second, the result is "222". With only the first, s ends
                // with the separator and Replace removes every " - " in s, leaving "111". With
                // neither, the result is empty text.
                var s = "";
                if (!SucursalTelefono1.IsNullOrWhiteSpace())
                    s += SucursalTelefono1 + " - ";
                if (!SucursalTelefono2.IsNullOrWhiteSpace())
                    s += SucursalTelefono2;
                if (s.EndsWith(" - "))
                    s = s.Replace(" - ", "");
                return s;
            }
        }
        public string SucursalNroRegistroImpositivo { get; set; }
        public string SucursalCodigoValidacionTC { get; set; }

        public string ValeVendidoComentarios
        {
            get
            {
                if (ValeVendido != null)
                    return ValeVendido.ValeComentarios;
                return null;
            }
        }

        public long? ValeAutogeneradoID
        {
            get
            {
                // Null when the vale is absent, unlike ValeAutogeneradoMonto, which falls back to
                // 0.
                if (ValeAutoGenerado != null)
                    return ValeAutoGenerado.ID;
                return null;
            }
        }

        public long? ValeVendidoID
        {
            get
            {
                if (ValeVendido != null)
                    return ValeVendido.ID;
                return null;
            }
        }
        #region Métodos de facturación

        /// <summary>
        /// Payments are tested by TipoMedioPago, not by ValeID, and Any requires AllMediosPago to
        /// be non-null.
        /// </summary>
        public bool HasValeAutogeneradoOrMedioPago { get { return HasValeAutoGenerado || AllMediosPago.Any(x => x.TipoMedioPago == TipoMPago.Vale); } }
        public decimal MontoMenosTotalNeto { get { return Monto - TotalNeto; } }
        /// <summary>
        /// When any vale is involved, the result is the amount difference Monto minus TotalNeto, so
        /// 1000 and 900 give 100. Otherwise the stored Descuento is returned, cast from double.
        /// </summary>
        public decimal DescuentoOrMontoMenosTotalNeto { get { return HasValeAutogeneradoOrMedioPago? Monto - TotalNeto : (decimal)Descuento; } }
        #region IFactura
        public long? IDCliente { get; set; }

        public double FactorPuntosGeneradosPromociones { get; set; }

        /// <summary>
        /// CUIDADO!!! POR NADA DEL MUNDO LLAMAR ESTA PROPIEDAD SIN CONTROLAR SEA NC
        /// </summary>
        public decimal GetTotalIVA(decimal ptajeImpuesto)
        {
            // Starts from the tax held in each tax-included TotalLinea at this rate, across
            // LineasReales including vale lines. Example: one line of 122 at 22 % holds 22 of tax.
            decimal _val = LineasReales.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalImpuesto);
            // DescuentoTotalPorcentaje is a double, so the factor is computed in double and then
            // converted; a discount of 10 turns the 22 of tax into 19.8.
            decimal proporcionDescuento = _val * (1M - (decimal)(this.DescuentoTotalPorcentaje / 100D));
            decimal res = proporcionDescuento;
            // Surcharge and rounding count only at the company rate, and only their tax part is
            // added. A surcharge of 12.2 adds 22 / 100 × 12.2 / 1.22 = 2.2, taking the example to
            // 22.00.
            if (ptajeImpuesto == (decimal)this.ImpuestoEmpresaTasa && this.Recargo != 0)
                res = res + (ptajeImpuesto / 100M * this.Recargo / (1M + ptajeImpuesto / 100M));
            if (ptajeImpuesto == (decimal)this.ImpuestoEmpresaTasa && this.Redondeo != 0)
                res = res + (ptajeImpuesto / 100M * this.Redondeo / (1M + ptajeImpuesto / 100M));

            res = Math.Round(res, CIFRAS_REDONDEO);

            // When every line uses this rate, or there are no lines at all, the header
            // TotalImpuestos replaces the computed figure. A gap above 0.5 first calls
            // WindowExtensions.BreakIntoDebugger. With mixed rates, the computed and rounded value
            // is kept.
            if (!LineasReales.Any(x => x.Impuesto != ptajeImpuesto))
            {
                if (Math.Abs(res - TotalImpuestos) > 0.5M)
                    WindowExtensions.BreakIntoDebugger();
                res = TotalImpuestos;    // Total del encabezado, ya redondeado
            }

            // A negative result becomes 0 after BreakIntoDebugger is called, so the method never
            // returns less than 0.
            if (res < 0)
            {
                res = 0;
                WindowExtensions.BreakIntoDebugger();
            }
            return res;
        }

        /// <summary>
        /// CUIDADO!!! POR NINGUN MOTIVO USAR PARA NC!!!
        /// </summary>
        public decimal GetTotalMontoGravado(decimal ptajeImpuesto)
        {
            // Mirrors GetTotalIVA for the net part: it sums TotalLinea minus its tax for each line
            // at this rate, then applies the header discount. Example: a line of 122 at 22 % has a
            // net of 100, which a 10 % discount turns into 90.
            decimal _val = LineasReales.Where(x => x.Impuesto == ptajeImpuesto).SumIfAny(x => x.TotalLinea - x.TotalImpuesto);
            decimal proporcionDescuento = _val * (1M - (decimal)(this.DescuentoTotalPorcentaje / 100D));
            decimal res = proporcionDescuento;
            // Surcharge and rounding add their net part at the company rate: a surcharge of 12.2
            // adds 12.2 / 1.22 = 10, bringing the example to 100.00.
            if (ptajeImpuesto == (decimal)this.ImpuestoEmpresaTasa && this.Recargo != 0)
                res = res + (this.Recargo / (1M + ptajeImpuesto / 100M));
            if (ptajeImpuesto == (decimal)this.ImpuestoEmpresaTasa && this.Redondeo != 0)
                res = res + (this.Redondeo / (1M + ptajeImpuesto / 100M));

            res = Math.Round(res, CIFRAS_REDONDEO);

            // When all lines share this rate, or there are none, the absolute header net replaces
            // the computed value. TotalFinalSinIVAConSigno is negative for TSNegativo documents,
            // while this method returns magnitudes.
            if (!LineasReales.Any(x => x.Impuesto != ptajeImpuesto))
            {
                if (Math.Abs(res - Math.Abs(TotalFinalSinIVAConSigno)) > 0.5M)
                    WindowExtensions.BreakIntoDebugger();
                res = Math.Abs(TotalFinalSinIVAConSigno);    // Total del encabezado, ya redondeado
            }

            if (res < 0)
            {
                res = 0;
                WindowExtensions.BreakIntoDebugger();
            }

            return res;
        }

        #endregion

        /// <summary>
        /// Both ML totals multiply the signed figure by ValorCotizacion, so they keep the
        /// document's sign.
        /// </summary>
        public decimal TotalFinalIVAIncConSignoML { get { return TotalFinalIVAIncConSigno * ValorCotizacion; } }
        public decimal TotalNetoConSignoML { get { return TotalNetoConSigno * ValorCotizacion; } }

        /// <summary>
        /// Agrupa las líneas iguales por producto, precio y descuentos.
        /// </summary>
        public List<IFacturaLinea> LineasRealesAgrupadasPorProducto
        {
            get
            {
                // Armo la lista cargando en primer lugar las lineas que no se agrupan
                var facturaLineas = new List<IFacturaLinea>();

                // Groups by an anonymous key of internal product code, unit price, user discount
                // and rule discount, compared member by member. Groups keep the order in which
                // their first line appears. Lines of the same product with a different price or
                // discount stay apart.
                var listaLineasGrouped = Lineas.GroupBy(x => new { x.CodigoInternoProducto, x.PrecioUnitario, x.Descuento, x.DescuentoPromoReglas }).ToList();
                foreach (var lineasSimilares in listaLineasGrouped)
                {
                    // A group with one line adds the original object, not a copy.
                    if (lineasSimilares.Count() == 1)
                    {
                        //Si sólo hay 1 producto lo agregamos directamente!! NO convertimos nada!!
                        facturaLineas.Add(lineasSimilares.First());
                        continue;
                    }

                    // Lines coded "TXT", compared case-insensitively after trimming, are never
                    // merged; every line of such a group is added on its own.
                    if (lineasSimilares.Key.CodigoInternoProducto.EqualsIgnoreCaseTrimmed("TXT"))
                    {
                        facturaLineas.AddRange(lineasSimilares.ToList());
                    }
                    else
                    {
                        // Merged lines copy every field from the first line of the group except
                        // Cantidad and TotalLinea, which are summed. Two lines of 1 unit totaling
                        // 100 each become one line of 2 units totaling 200 that keeps the first
                        // line's ID.
                        var productoTest = lineasSimilares.First();
                        // The text keeps the first line's TextoLinea up to and including its first
                        // hyphen, then adds a space and the product name. "A1- Blue shirt" with
                        // the name "Shirt" gives "A1- Shirt". Without a hyphen IndexOf returns -1,
                        // so the prefix is empty and the text becomes " Shirt".
                        var productoGroupeado = new FacturaLineaSelectionData()
                        {
                            ID = productoTest.ID,
                            IDFactura = productoTest.IDFactura,
                            Factura = productoTest.Factura,
                            Cantidad = lineasSimilares.Sum(x => x.Cantidad),
                            CalidadSKU = productoTest.CalidadSKU,
                            CodigoSKU = productoTest.CodigoSKU,
                            CodigoInternoProducto = productoTest.CodigoInternoProducto,
                            NombreProducto = productoTest.NombreProducto,
                            ValeMonedaNombre = productoTest.ValeMonedaNombre,
                            ValeMonedaSimbolo = productoTest.ValeMonedaSimbolo,
                            Talle = productoTest.Talle,
                            TotalLinea = lineasSimilares.Sum(x => x.TotalLinea),
                            TextoLinea = productoTest.TextoLinea.Substring(0, productoTest.TextoLinea.IndexOf("-") + 1) + " " + productoTest.NombreProducto,
                            EsSaldoSKU = productoTest.EsSaldoSKU,
                            TextoLote = productoTest.TextoLote,
                            Comentario = productoTest.Comentario,
                            PrecioUnitario = productoTest.PrecioUnitario,
                            Descuento = productoTest.Descuento,
                            DescuentoPromoReglas = productoTest.DescuentoPromoReglas,
                            IDFacturaOrigenVenta = productoTest.IDFacturaOrigenVenta,
                            IsValeAutoGenerado = productoTest.IsValeAutoGenerado,
                            CambiarPrecio = productoTest.CambiarPrecio,
                            CambiarDescripcion = productoTest.CambiarDescripcion,
                            Impuesto = productoTest.Impuesto,
                            FactorPuntosGeneradosPromociones = productoTest.FactorPuntosGeneradosPromociones,
                            CodigoEscaneado = productoTest.CodigoEscaneado,
                            IDSKUEmpresa = productoTest.IDSKUEmpresa
                        };

                        facturaLineas.Add(productoGroupeado);
                    }
                }

                // Vales are appended after the grouped lines in the same order LineasReales uses,
                // and they are never grouped.
                if (ValeVendido != null) facturaLineas.Add(ValeVendido);
                if (ValeAutoGenerado != null) facturaLineas.Add(ValeAutoGenerado);
                foreach (var mp in AllMediosPago)
                {
                    if (mp.TipoMedioPago == TipoMPago.Vale)
                        facturaLineas.Add(mp);
                }

                return facturaLineas;
            }
        }

        public CFEDataSelectionData CFEData { get; set; }

        public int TipoDocCFE
        {
            get
            {
                // 0 when there is no CFEData.
                if (this.CFEData == null)
                    return 0;
                return this.CFEData.TipoCFE;
            }
        }

        public byte? ExpoModoVenta { get; set; }
        public byte? ExpoViaTransporte { get; set; }
        public string ExpoClausulaVenta { get; set; }

        public byte[] LogoSucursal { get; set; }
        public string ClienteTelefonos { get; set; }
        public DireccionSelectionData ClienteFullDireccion { get; set; }
        public decimal? DescuentoTotalPuntosIVAInc { get; set; }

        public string TipoDocumentoArgentinaLetra
        {
            get
            {
                // The letter follows ClienteRUT: blank gives "B", anything else "A".
                return string.IsNullOrWhiteSpace(ClienteRUT)
                ? "B"
                : "A";
            }
        }

        public string TotalFinalEnLetras
        {
            get
            {
                return this.TotalFinalIVAIncl.FromDecimalToText();
            }
        }

        public string TipoDocCFEArgentina
        {
            get
            {
                return TipoDocumentoEsDevolucion ? "NOTA DE CRÉDITO" : "FACTURA";
            }
        }

        public string SucursalVentaNombre { get; set; }
        public long? IDSucursalVenta { get; set; }

        public EnvioVentaSelectionData EnvioVenta { get; set; }

        public string CanalVenta { get; set; }
        public string CanalVentaNombre { get { return CanalVenta; } }

        public decimal? TarjetaFidelizacionTasaConversionPuntosML { get; set; }
        public decimal? TarjetaFidelizacionTasaConversionMLPuntos { get; set; }

        public decimal? CotizacionUSD { get; set; }

        public DateTime? PeriodoFacturacion { get; set; }
        #endregion

        #region Clases de detalle
        /// <summary>
        /// Holds a product line or a vale line. IsVale switches CodigoSKU, NombreSKU and TextoLinea
        /// to vale text built from SerieInternaVale, NumeroInternoVale and ID.
        /// </summary>
        public class FacturaLineaSelectionData : EntitySelectionData<FacturaLinea>, IFacturaLinea
        {
            public FacturaSelectionData Factura { get; set; }
            
            public long IDFactura { get; set; }

            public bool IsVale { get; set; }

            public bool IsValeAutoGenerado { get; set; }

            /// <summary>
            /// Always false for this class; only payment rows can be vale payments.
            /// </summary>
            public bool IsValeMedioPago { get { return false; } }

            public string NombreProducto { get; set; }

            /// <summary>
            /// Esto solo se usa en WPF
            /// </summary>
            public long? IDImagenProducto { get; set; }

            public byte[] ThumbnailProducto { get; set; }

            public string CalidadSKU { get; set; }

            private string _Talle;
            public string Talle
            {
                get { return _Talle; }
                // Null stays null. Any other value is trimmed, then loses at most two trailing
                // hyphens, with no second trim. " 42--" gives "42", "42---" gives "42-", and "42
                // -" gives "42 ".
                set { if (value == null) { _Talle = null; return; } else { string s = value.Trim(); if (s.EndsWith("-")) s = s.Substring(0, s.Length - 1); if (s.EndsWith("-")) s = s.Substring(0, s.Length - 1); _Talle = s; } }
            }

            public IEnumerable<string> Valores { get; set; }

            public string NombreSKU
            {
                get
                {
                    if (!IsVale)
                    {
                        return SKUEmpresa.GetNombre(CalidadSKU, Valores, this.Talle != null ? this.Talle.ToString() : null, EsSaldoSKU);
                    }
                    else
                    {
                        if (IsValeAutoGenerado)
                            return NombreProducto + " " + SerieInternaVale + "-" + NumeroInternoVale + ". Ref: " + ID + ". (" + EntitiesFields.Vale_AutoGenerado_Nombre + ")";
                        else
                            return "";
                    }

                }
            }

            private string _CodigoSKU;
            public string CodigoSKU
            {
                get
                {
                    // Vale lines always report "VALE", and the setter ignores values while IsVale
                    // is true. In an object initializer, assigning CodigoSKU before IsVale = true
                    // keeps the code stored but hidden, while assigning it after discards the
                    // code.
                    if (!IsVale)
                        return _CodigoSKU;
                    else
                        return "VALE";
                }
                set
                {
                    if (!IsVale)
                        this._CodigoSKU = value;
                }
            }

            public List<CodigoBarraSelectionData> CodigosBarrasAdicionales { get; set; }

            public string GetCodigoBarrasAdicionales(int numero)
            {
                // numero is 1-based. With no extra barcodes, the SKU code is returned. When numero
                // exceeds the count, the last extra barcode that differs from CodigoSKU is used,
                // or CodigoSKU if none differs. Otherwise entry numero - 1 is used, so a value of
                // 0 or less throws ArgumentOutOfRangeException. Example: with barcodes "A" and
                // "B", 1 gives "A", and 3 gives "B" when the SKU is neither.
                if (CodigosBarrasAdicionales == null || CodigosBarrasAdicionales.Count == 0)
                    return CodigoSKU;

                if (CodigosBarrasAdicionales.Count < numero)
                {
                    var otrosCodigos = CodigosBarrasAdicionales.Where(x => !x.CodigoBarras.Equals(CodigoSKU)).ToList();
                    return otrosCodigos.Count > 0 ? otrosCodigos[otrosCodigos.Count - 1].CodigoBarras : CodigoSKU;
                }
                else
                    return CodigosBarrasAdicionales[numero - 1].CodigoBarras;
            }

            public string SerieInternaVale { get; set; }

            public string CodigoGTIN { get; set; }

            public long NumeroInternoVale { get; set; }

            public double Cantidad { get; set; }

            public decimal TotalLinea { get; set; }

            public bool EsSaldoSKU { get; set; }

            public string TextoLote { get; set; }

            private string _TextoLinea;
            public string TextoLinea
            {
                get
                {
                    if (!IsVale)
                        return _TextoLinea;
                    else
                    {
                        if (IsValeAutoGenerado)
                            return NombreProducto + " " + Documento.GetSerieYNumero(SerieInternaVale, NumeroInternoVale) + ". Ref: " + ID + ". (" + EntitiesFields.Vale_AutoGenerado_Nombre + ")";
                        else
                            return NombreProducto + " " + Documento.GetSerieYNumero(SerieInternaVale, NumeroInternoVale) + ". Ref:" + ID;
                    }
                }
                set
                {
                    // The setter always stores the value, so switching IsVale back to false
                    // exposes whatever was stored.
                    _TextoLinea = value;
                }
            }

            public decimal PrecioUnitario { get; set; }

            public decimal Descuento { get; set; }

            public double DescuentoPromoReglas { get; set; }

            public long? IDFacturaOrigenVenta { get; set; }

            public bool CambiarPrecio { get; set; }

            public bool CambiarDescripcion { get; set; }

            /// <summary>
            /// NUNCA USAR ESTA PROPIEDAD
            /// </summary>
            public decimal Impuesto { get; set; }

            /// <summary>
            /// NUNCA USAR ESTA PROPIEDAD
            /// </summary>
            public decimal ImpuestoInterno { get; set; }
            public int Index { get; set; }
            public DateTime? ValeVencimiento { get; set; }
            public string ValeMonedaNombre { get; set; }
            public string ValeMonedaSimbolo { get; set; }
            /// <summary>
            /// Derived only: unit price plus its tax, so 100 at 22 % gives 122. Assigning it throws
            /// ErrorDeProgramacionException.
            /// </summary>
            public decimal PrecioUnitarioImpuestoInc
            {
                get { return PrecioUnitario + MontoImpuesto; }
                set { throw new ErrorDeProgramacionException("no se puede llamar al set de PrecioUnitarioImpuestoInc en FacturaLineaSelectionData"); }
            }
            private decimal MontoImpuesto
            {
                get
                {
                    return this.PrecioUnitario * (this.Impuesto / 100M);
                }
            }
            public decimal PrecioLineaImpuestoInc
            {
                get
                {
                    // Tax-included line price: 2 units at 100 with 22 % give 244.
                    return (PrecioUnitario + MontoImpuesto) * (decimal)this.Cantidad;
                }
            }
            public decimal ImporteLinea
            {
                get
                {
                    // Price before tax and discounts: 2 units at 100 give 200.
                    return (PrecioUnitario) * (decimal)this.Cantidad;
                }
            }
            public decimal ImporteLineaDescIncludios
            {
                get
                {
                    // Applies the combined line discount from DescuentoUsuarioYPromoReglas as a
                    // percentage: 200 with a combined 10 gives 180.
                    return ImporteLinea * (1M - (DescuentoUsuarioYPromoReglas / 100M));
                }
            }
            public ModoImpresion ValeModoImpersion { get; set; }

            public int ValeModoImpresionInt
            {
                get
                {
                    return (int)ValeModoImpersion;
                }
            }

            public string MonedaSimbolo
            {
                get
                {
                    // Empty text unless Factura is set. CreateSelectionDataFromEntity does not set
                    // Factura, so mapped lines return empty text.
                    return this.Factura == null ? "" : this.Factura.MonedaSimbolo;
                }
            }

            public string ValeComentarios { get; set; }

            public decimal TotalImpuesto
            {
                get
                {
                    // TotalLinea already includes tax, so the tax is the total minus total ÷ (1 +
                    // rate / 100): 122 at 22 % gives 122 - 100 = 22. GetTotalIVA and
                    // GetTotalMontoGravado build on this value.
                    return TotalLinea - (TotalLinea / (1M + Impuesto / 100M));
                }
            }

            public decimal DescuentoUsuarioYPromoReglas
            {
                get
                {
                    // Both line discounts pass through Factura.MultipicarDescuentos, with
                    // DescuentoPromoReglas cast from double.
                    return MileLio.Entities.Factura.MultipicarDescuentos(Descuento, (decimal)DescuentoPromoReglas);
                }
            }

            public double FactorPuntosGeneradosPromociones { get; set; }

            public override string ToString()
            {
                // The total is rounded to 4 places and the tax to 2 before N2 formatting, whose
                // separators follow the current culture.
                return string.Format("{0} Tot: ${1:N2} IVA:({2:N0}%) {3:N2}", CodigoSKU, Math.Round(TotalLinea, 4), Impuesto, Math.Round(TotalImpuesto, 2));
            }

            public string Comentario { get; set; }

            public string CodigoEscaneado { get; set; }
            public string CodigoInternoProducto { get; set; }

            public string CodigoProducto
                {
                    get { return CodigoInternoProducto; }
                }

            public long? IDSKUEmpresa { get; set; }


            public double Descuento3 { get; set; }

            public string CodigoImpuesto { get; set; }

            public string CodigoRubroShopping { get; set; }
        }

        /// <summary>
        /// Plain copy of one payment term, with nothing derived. FormaPago joins the
        /// TerminoPagoNombre values of these rows.
        /// </summary>
        public class FacturaTerminoPagoSelectionData : EntitySelectionData<FacturaTerminoPago>, IFacturaTerminoPago
        {
            public FacturaSelectionData Factura { get; set; }

            public long IDFactura { get; set; }
            public decimal Monto { get; set; }
            public long IDTerminoPago { get; set; }
            public string TerminoPagoCodigo { get; set; }
            public string TerminoPagoNombre { get; set; }
            public long IDMoneda { get; set; }
            public string MonedaNombre { get; set; }
            public string MonedaSimbolo { get; set; }
            public string Descripcion { get; set; }
            public decimal ValorCotizacion { get; set; }
        }

        /// <summary>
        /// Payment row that also implements IFacturaLinea, so vale payments can sit among invoice
        /// lines. Setters for line-only members throw ErrorDeProgramacionException, and discounts
        /// always read as 0.
        /// </summary>
        public class FacturaMedioPagoSelectionData : EntitySelectionData<FacturaMedioPago>, IFacturaLinea, IFacturaMedioPago
        {
            public FacturaSelectionData Factura { get; set; }

            public long IDFactura { get; set; }
            /// <summary>
            /// Debería llevar toda la info de EFECTIVO / CHEQUE / TARJETA C / TARJETA D / NC / NC PROMO REGLAS / NC DESC USUARIO
            /// NC VIVA VALE / NC PROMO FINANCIERAS
            /// </summary>
            public TipoMPago TipoMedioPago { get; set; }
            public string Moneda { get; set; }
            public string MonedaCodigo { get; set; }
            public decimal Monto { get; set; }
            public string Detalle { get; set; }

            public string TextoLinea
            {
                get
                {
                    // Built from ValeID and Detalle even when the payment is not a vale. For
                    // ValeID 5, the text continues after the short reference label with ": 5 Nro.:
                    // " followed by Detalle.
                    return "(" + EntitiesFields.Vale_MedioPago_Cancelacion + ") " + EntitiesFields.Property_ReferenciaShort + ": " + ValeID + " " + "Nro.: " + Detalle;
                }
            }

            public string TextoLote { get { return null; } }
            public string Comentario { get { return null; } }

            #region IFacturaLinea
            /// <summary>
            /// No confundir con _TipoMedioPago
            /// </summary>
            public bool IsVale { get { return IsValeMedioPago; } }

            /// <summary>
            /// No confundir con TipoMedioPago == TipoMPago.Vale e IsVale
            /// </summary>
            public bool IsValeMedioPago { get { return ValeID > 0; } }

            public bool IsValeAutoGenerado { get { return false; } set { } }
            public string CodigoGTIN { get; set; }
            /// <summary>
            /// A positive ValeID is what makes IsVale and IsValeMedioPago true. The mapping sets 0
            /// when the payment has no vale.
            /// </summary>
            public long ValeID { get; set; }
            public decimal PrecioUnitario { get; set; }
            public decimal PrecioUnitarioImpuestoInc { get; set; }
            public decimal Impuesto { get; set; }

            private decimal MontoImpuesto
            {
                get
                {
                    return this.PrecioUnitario * (this.Impuesto / 100M);
                }
            }



            public double Cantidad
            {
                get
                {
                    // A vale-backed payment with a negative Monto counts as +1 and every other
                    // payment as -1, so a redeemed vale of 122 enters LineasReales totals as -122.
                    return IsValeMedioPago && Monto < 0M ? 1 : -1;
                }
                set
                {
                    throw new ErrorDeProgramacionException(String.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "Cantidad"));
                }
            }
            public decimal Descuento
            {
                get
                {
                    return 0M;
                }
                set
                {
                    throw new ErrorDeProgramacionException(String.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "Descuento"));
                }
            }
            public double DescuentoPromoReglas
            {
                get
                {
                    return 0D;
                }
                set
                {
                    throw new ErrorDeProgramacionException(String.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "DescuentoPromoReglas"));
                }
            }
            public decimal PrecioLineaImpuestoInc
            {
                get
                {
                    // Example: PrecioUnitario 100, Impuesto 22 and Cantidad -1 give -122, which
                    // TotalLinea returns and TotalImpuesto turns into -22.
                    return (PrecioUnitario + MontoImpuesto) * (decimal)this.Cantidad;
                }
            }
            public decimal ImporteLinea
            {
                get
                {
                    return (PrecioUnitario) * (decimal)this.Cantidad;
                }
            }
            public decimal ImporteLineaDescIncludios
            {
                // No discounts apply to payments, so this equals ImporteLinea.
                get { return ImporteLinea; }
            }
            public decimal TotalLinea
            {
                get
                {
                    return PrecioLineaImpuestoInc;
                }
                set
                {
                    throw new ErrorDeProgramacionException(String.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "TotalLinea"));
                }
            }
            public long? IDFacturaOrigenVenta
            {
                get
                {
                    return null;
                }
                set
                {
                    throw new ErrorDeProgramacionException(String.Format("No se puede llamar al Set {0} de FacturaMedioPago.", "IDFacturaOrigenVenta"));
                }
            }

            #endregion

            public int Index { get; set; }


            #region IFacturaLinea NO IMPLEMENTADOS
            /// <summary>
            /// IFacturaMedioPago no usa la siguiente propiedad que está también en IFacturaLinea, por eso queda
            /// siempre en false.
            /// </summary>
            public bool CambiarPrecio
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// IFacturaMedioPago no usa la siguiente propiedad que está también en IFacturaLinea, por eso queda
            /// siempre en false.
            /// </summary>
            public bool CambiarDescripcion
            {
                get
                {
                    return false;
                }
            }

            #endregion

            public bool EsTarjetaCredito
            {
                get
                {
                    return TipoMedioPago == TipoMPago.TarjetaCrédito;
                }
            }

            public bool EsTarjetaFidelizacion
            {
                get
                {
                    return TipoMedioPago == TipoMPago.TarjetaFidelización;
                }
            }

            public string Descripcion
            {
                get
                {
                    return Detalle;
                }
            }

            public decimal ValorCotizacion { get; set; }

            public string TipoMedioPagoDesc { get; set; }

            public string TipoMedioPagoCodigo { get; set; }

            public string MonedaSimbolo { get; set; }

            #region Tarjetas Credito
            public string NroTarjetaCredito { get; set; }

            public bool? TarjetaCreditoAutorizacionExterna { get; set; }

            public bool? TarjetaCreditoAutorizacionManual { get; set; }

            public decimal? TarjetaCreditoMontoInteres { get; set; }

            /// <summary>
            /// OJO!!! Usado en XR para impresion
            /// </summary>
            public string TipoAutorizacion
            {
                get
                {
                    // Only credit-card payments get a voucher type from
                    // FacturaMedioPago.GetTipoVoucherTC; every other kind gets empty text.
                    if (this.TipoMedioPago == TipoMPago.TarjetaCrédito)
                        return FacturaMedioPago.GetTipoVoucherTC(this.TarjetaCreditoAutorizacionExterna, this.TarjetaCreditoAutorizacionManual);
                    return "";
                }
            }

            public string NroAutorizacion { get; set; }

            public string Lote { get; set; }

            public string NroDocumentoIdentidadCliente { get; set; }

            public string TitularTarjeta { get; set; }

            public string NumeroTicket { get; set; }

            public string TarjetaNombre { get; set; }
            
            public string TarjetaCreditoCodigo { get; set; }

            public string TarjetaCreditoCodComercio { get; set; }            

            public int CuotasPlan { get; set; }

            public string Talle { get; set; }

            public string CodigoSKU
            {
                get
                {
                    // "VALE" for vale-backed payments and "N/A" otherwise. CodigoProducto and
                    // GetCodigoBarrasAdicionales return the same text.
                    if (this.IsValeMedioPago)
                    {
                        return "VALE";
                    }
                    else
                        return "N/A";
                }
            }

            public string NombreProducto { get; set; }

            public string CodigoProducto
            {
                get
                { 
            
                    if (this.IsValeMedioPago)
                    {
                        return "VALE";
                    }
                    else
                        return "N/A";
                }
            }

            public int TarjetaCreditoCuotas
            {
                get
                {
                    return CuotasPlan;
                }
            }

            public TipoMPago TipoMPago
            {
                get
                {
                    return TipoMedioPago;
                }
            }
            #endregion

            public decimal TotalImpuesto
            {
                get
                {
                    // Same extraction as on product lines, applied to the signed TotalLinea, so a
                    // redeemed vale of -122 at 22 % gives -22.
                    return TotalLinea - (TotalLinea / (1M + Impuesto / 100M));
                }
            }

            public decimal DescuentoUsuarioYPromoReglas
            {
                get
                {
                    return MileLio.Entities.Factura.MultipicarDescuentos(Descuento, (decimal)DescuentoPromoReglas);
                }
            }

            public double FactorPuntosGeneradosPromociones
            {
                get
                {
                    // Fixed factor of 1 for every payment.
                    return 1;
                }
            }

            public override string ToString()
            {
                return string.Format("Medio Pago {0} Tot: ${1} IVA:({2}%) {3}", CodigoSKU, TotalLinea, Impuesto, TotalImpuesto);
            }

            /// <summary>
            /// OJO!!! Se creó para combinados
            /// </summary>
            public bool TarjetaCreditoEsDebito
            {
                get;
                set;
            }

            public DateTime FechaCreacion { get; set; }

            public string CodigoImpuesto
            {
                // Fixed tax code for every payment row.
                get { return "EMPRESA_DEFAULT"; }
            }

            public string CodigoRubroShopping
            {
                get;
                set;
            }


            /// <summary>
            /// OJO!!! Retorna el código barras para los productos o en el caso de
            /// ser medio de pago el código vale.
            /// </summary>
            /// <returns></returns>
            public string GetCodigoBarrasAdicionales(int numero)
            {
                // numero is ignored; the result is always CodigoSKU.
                return CodigoSKU;
            }
        }
        #endregion Clases de detalle
    }
}
