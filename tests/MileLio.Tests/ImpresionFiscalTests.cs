/*
 * Exercises the fiscal printing plug-in against printers of several models reached at the address
 * in the application settings. The plug-in is loaded by reflection, and each test builds access
 * parameters for one model. A two-line sale built in memory is printed as an invoice or credit
 * note and checked against the printer's own last-number counter, or used alongside a voucher and
 * an exchange ticket. Other tests check that only the closing with true uses up fiscal memory.
 * They also check the errors raised for a credit note with no cancelled invoice and for an unknown
 * model. The nested classes are plain property bags implementing the document interfaces the
 * plug-in reads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>Prints on the stand-in fiscal printers (stubs/FiscalNET for the 715, stubs/hfl.argentina for the SMH/P-250F).</summary>
    public class ImpresionFiscalTests
    {
        // The plug-in is found as the program finds printer plug-ins: a type of the assembly deriving from Imprimible.
        private static readonly Imprimible impresion = (Imprimible)Activator.CreateInstance(
            Assembly.Load("MileLio.ImpresionFiscal").GetTypes().Single(t => typeof(Imprimible).IsAssignableFrom(t)));

        /// <summary>
        /// Only the model varies between tests. IP and port come from the ImpresoraFiscalIP and
        /// ImpresoraFiscalPuerto app settings, and a missing key leaves its value null.
        /// </summary>
        private static ParametrosAccesoImpresora Impresora(string modelo) => new ParametrosAccesoImpresora
        {
            PrinterModelo = modelo, PinrterIP = ConfigurationManager.AppSettings["ImpresoraFiscalIP"], PrinterPuerto = ConfigurationManager.AppSettings["ImpresoraFiscalPuerto"]
        };

        /// <summary>
        /// Two lines, one at 1 × 100 and one at 2 × 50, each total 100 with a 21 percent tax. The
        /// 200 total therefore equals the single cash payment of 200 at a quote of 1. As a credit
        /// note the document also names the invoice it cancels, 0001-00000007.
        /// </summary>
        private static Factura DosItems(bool devolucion) => new Factura
        {
            TipoDocumentoEsDevolucion = devolucion, NroFacturaAnulacion = devolucion ? "0001-00000007" : null, TipoDocumentoCondicionIVA = CondicionIVA.NO_INSCRIPTO,
            Referencia = 81, MonedaSimbolo = "$", ValorCotizacion = 1, TotalFinalIVAIncl = 200,
            LineasReales = new List<IFacturaLinea> {
                new Linea { CodigoSKU = "1001", TextoLinea = "1001 REMERA", Cantidad = 1, PrecioUnitarioImpuestoInc = 100, TotalLinea = 100, Impuesto = 21 },
                new Linea { CodigoSKU = "1002", TextoLinea = "1002 MEDIAS", Cantidad = 2, PrecioUnitarioImpuestoInc = 50, TotalLinea = 100, Impuesto = 21 } },
            IFacturaMediosPagoSinVales = new List<IFacturaMedioPago> { new Pago { Descripcion = "Efectivo", Monto = 200, MonedaSimbolo = "$", ValorCotizacion = 1, TipoMPago = TipoMPago.Efectivo } }
        };

        /// <summary>
        /// Each model prints both an invoice and a credit note, four runs in all.
        /// </summary>
        [Theory]
        [InlineData("SMH250", false)]
        [InlineData("715", false)]
        [InlineData("SMH250", true)]
        [InlineData("715", true)]
        public void ImprimeFacturaONotaDeCreditoYDevuelveElNumeroQueDioLaImpresora(string modelo, bool notaDeCredito)
        {
            var p = Impresora(modelo);
            // The counter is read for the same tax condition and document kind that will be
            // printed, so both numbers come from one series. A non-numeric Numero makes long.Parse
            // throw.
            long anterior = long.Parse(impresion.GetLastPrintedDocument(CondicionIVA.NO_INSCRIPTO, notaDeCredito, 1, p).Numero);

            var impreso = impresion.PrintFactura(DosItems(notaDeCredito), 1, "ORIGINAL", null, 1, p);

            // The printer must give the next number: if the last was 41, the new document is 42.
            Assert.Equal(anterior + 1, long.Parse(impreso.Numero));
            Assert.Equal("0001", impreso.Serie);
            // Reading the counter again must return the number the print reported, so the returned
            // value and the printer's state agree.
            Assert.Equal(impreso.Numero, impresion.GetLastPrintedDocument(CondicionIVA.NO_INSCRIPTO, notaDeCredito, 1, p).Numero);
            // The printer must also report the document just printed as completed correctly.
            Assert.True(impresion.LastDocumentPrintedOK(p));
        }

        [Theory]
        [InlineData("SMH250")]
        [InlineData("715")]
        public void SoloElCierreZOcupaLaMemoriaFiscal(string modelo)
        {
            var p = Impresora(modelo);
            // The capacity query is on the concrete plug-in type, not on Imprimible, hence the
            // cast. It throws InvalidCastException if the loaded type is a different one.
            var fiscal = (ImpresionFiscal.ImpresionFiscal)impresion;
            // When the capacity is unknown this is null, and null - 1 is null too, so both checks
            // then compare null with null.
            int? libres = fiscal.GetCierresZDisponibles_HistoryCapacity(p);

            // The closing with false must leave the count unchanged. The one with true, the Z
            // closing by the test's name, must lower it by exactly one, for example from 1500 to
            // 1499.
            impresion.RealizarCierre(false, 1, p);
            Assert.Equal(libres, fiscal.GetCierresZDisponibles_HistoryCapacity(p));

            impresion.RealizarCierre(true, 1, p);
            Assert.Equal(libres - 1, fiscal.GetCierresZDisponibles_HistoryCapacity(p));
        }

        /// <summary>
        /// The 441 model is only exercised here, on the voucher and the exchange ticket.
        /// </summary>
        [Theory]
        [InlineData("SMH250")]
        [InlineData("715")]
        [InlineData("441")]
        public void ValeYTicketDeCambioSeImprimenYDejanLaImpresoraListaParaElCierre(string modelo)
        {
            var p = Impresora(modelo);
            var factura = DosItems(false);
            // DosItems leaves the document name unset, so it is given one here for the exchange
            // ticket.
            factura.TipoDocumentoNombre = "Factura";

            // A voucher for 500 that expires 30 days from today.
            impresion.PrintVale(new Vale { Referencia = 82, TipoDocumentoNombre = "Vale", Vencimiento = DateTime.Today.AddDays(30), MonedaSimbolo = "$", MontoIVAInc = 500 }, p);
            // The exchange ticket is given the invoice's own lines, one header text and one footer
            // text.
            impresion.PrintTicketCambio(factura, factura.LineasReales, new List<string> { "TICKET DE CAMBIO" }, new List<string> { "30 dias para cambios" }, p, "1");

            Assert.True(impresion.LastDocumentPrintedOK(p));
            // Ending with a closing with false checks that the printer accepts the closing without
            // error after both documents.
            impresion.RealizarCierre(false, 1, p);
        }

        [Fact]
        public void NotaDeCreditoSinLaFacturaQueAnulaNoSeImprime()
        {
            var nota = DosItems(true);
            // Clearing the cancelled invoice number leaves a credit note the plug-in must refuse
            // with ErrorDeProgramacionException.
            nota.NroFacturaAnulacion = null;
            Assert.Throws<ErrorDeProgramacionException>(() => impresion.PrintFactura(nota, 1, "ORIGINAL", null, 1, Impresora("SMH250")));
        }

        [Fact]
        public void UnModeloDesconocidoDaElErrorDeLaFabrica()
        {
            // xUnit's Throws demands exactly Exception, not a subclass, and the message must name
            // the unknown model.
            var ex = Assert.Throws<Exception>(() => impresion.RealizarCierre(true, 1, Impresora("P-330")));
            Assert.Contains("No se definió la implementación de la impresión Fiscal para el modelo P-330", ex.Message);
        }

        /// <summary>
        /// Plain implementation of IFactura. DosItems sets only a few properties, and the rest keep
        /// their defaults.
        /// </summary>
        private class Factura : IFactura
        {
            public long Referencia { get; set; }
            public List<IFacturaLinea> LineasReales { get; set; }
            public List<IFacturaMedioPago> IFacturaMediosPagoSinVales { get; set; }
            public List<IFacturaTerminoPago> IFacturaTerminosPagos { get; set; }
            public string Direccion { get; set; }
            public string ClienteString { get; set; }
            public string ClienteDireccion { get; set; }
            public string ClienteNroDocumento { get; set; }
            public string ClienteTipoDocIdentidad { get; set; }
            public long? IDCliente { get; set; }
            public string NumRegImpositivo { get; set; }
            public string Mensaje { get; set; }
            public string Observaciones { get; set; }
            public string SucursalNombre { get; set; }
            public string EmpresaNombre { get; set; }
            public string NroRegImpositivoSucursal { get; set; }
            public string SucursalDireccion { get; set; }
            public string SucursalTelefonos { get; set; }
            public string SucursalNroRegistroImpositivo { get; set; }
            public string SucursalCodigoValidacionTC { get; set; }
            public DateTime FechaDocumento { get; set; }
            public string TipoDocumentoNombre { get; set; }
            public bool TipoDocumentoEsDevolucion { get; set; }
            public ModoTipoDocumento TipoDocumentoModo { get; set; }
            public bool TipoDocumentoEsManual { get; set; }
            public CondicionIVA TipoDocumentoCondicionIVA { get; set; }
            public CondicionIVA ClienteCondicionIVA { get; set; }
            public string SerieInterna { get; set; }
            public long NumeroInterno { get; set; }
            public string SerieYNroInterno { get; set; }
            public string SerieYNroPreimpreso { get; set; }
            public long CajeroNumero { get; set; }
            public string CajeroNombre { get; set; }
            public long IDVendedor { get; set; }
            public long VendedorNumero { get; set; }
            public string VendedorNombreUsuario { get; set; }
            public int POSNumero { get; set; }
            public double Descuento { get; set; }
            public double DescuentoTotalPorcentaje { get; set; }
            public double DescuentoTotalPorcentajeSinConsiderarVales { get; set; }
            public string MonedaCodigo { get; set; }
            public string MonedaNombre { get; set; }
            public string MonedaSimbolo { get; set; }
            public string FormaPago { get; set; }
            public decimal Monto { get; set; }
            public decimal Redondeo { get; set; }
            public decimal TotalNeto { get; set; }
            public decimal TotalDescuentos { get; set; }
            public decimal TotalImpuestos { get; set; }
            public decimal TotalFinalIVAIncl { get; set; }
            public decimal Recargo { get; set; }
            public decimal ValorCotizacion { get; set; }
            public bool EsReimpresion { get; set; }
            public bool HasValeAutoGenerado { get; set; }
            public long? ValeAutogeneradoID { get; set; }
            public string ValeAutogeneradoSimboloMoneda { get; set; }
            public decimal ValeAutogeneradoMonto { get; set; }
            public bool HasValeVendido { get; set; }
            public long? ValeVendidoID { get; set; }
            public string ValeVendidoSimboloMoneda { get; set; }
            public decimal ValeVendidoMonto { get; set; }
            public string ValeVendidoComentarios { get; set; }
            public bool HasMedioPagoVale { get; set; }
            public bool HasTarjetaFidelizacion { get; set; }
            public string TarjetaFidelizacionNombre { get; set; }
            public decimal TarjetaFidelizacionPuntos { get; set; }
            public string NroFacturaAnulacion { get; set; }
            public long ImpuestoEmpresaID { get; set; }
            public double ImpuestoEmpresaTasa { get; set; }
            /// <summary>
            /// The three total helpers return 0 for any input.
            /// </summary>
            public decimal GetTotalIVA(decimal ptajeImpuesto) => 0;
            public decimal GetTotalMontoGravado(decimal ptajeImpuesto) => 0;
            public decimal GetTotalInteresesPlanesPago() => 0;
            public string SucursalVentaNombre { get; set; }
            public long? IDSucursalVenta { get; set; }
            public string CanalVentaNombre { get; set; }
            public string IntervencionInterfaz { get; set; }
            public decimal? CotizacionUSD { get; set; }
        }

        /// <summary>
        /// Plain implementation of IVale holding what PrintVale is given.
        /// </summary>
        private class Vale : IVale
        {
            public long Referencia { get; set; }
            public string TipoDocumentoNombre { get; set; }
            public DateTime? Vencimiento { get; set; }
            public string ClienteString { get; set; }
            public string Comentarios { get; set; }
            public string SucursalNombre { get; set; }
            public string EmpresaNombre { get; set; }
            public DateTime FechaDocumento { get; set; }
            public string SerieYNroInterno { get; set; }
            public string SerieYNroPreimpreso { get; set; }
            public decimal MontoIVAInc { get; set; }
            public decimal MontoSinIVA { get; set; }
            public decimal TotalImpuestos { get; set; }
            public bool EsReimpresion { get; set; }
            public string MonedaSimbolo { get; set; }
        }

        /// <summary>
        /// Plain IFacturaLinea whose two derived amounts are computed from the values that are set.
        /// </summary>
        private class Linea : IFacturaLinea
        {
            public decimal PrecioUnitario { get; set; }
            public decimal PrecioUnitarioImpuestoInc { get; set; }
            public double Cantidad { get; set; }
            public decimal Descuento { get; set; }
            public double DescuentoPromoReglas { get; set; }
            public decimal DescuentoUsuarioYPromoReglas { get; set; }
            /// <summary>
            /// Price times quantity, with the double quantity converted to decimal. For MEDIAS, 50
            /// × 2 = 100, equal to the TotalLinea set.
            /// </summary>
            public decimal PrecioLineaImpuestoInc => PrecioUnitarioImpuestoInc * (decimal)Cantidad;
            public decimal ImporteLinea { get; set; }
            public decimal ImporteLineaDescIncludios { get; set; }
            public decimal TotalLinea { get; set; }
            public decimal Impuesto { get; set; }
            public string CodigoImpuesto { get; set; }
            /// <summary>
            /// The tax contained in a tax-included total, with Impuesto as a percentage. For either
            /// line, 100 - 100 / 1.21 gives about 17.36.
            /// </summary>
            public decimal TotalImpuesto => TotalLinea - TotalLinea / (1 + Impuesto / 100);
            public long? IDFacturaOrigenVenta { get; set; }
            public int Index { get; set; }
            public string CodigoSKU { get; set; }
            public string CodigoProducto { get; set; }
            public string CodigoGTIN { get; set; }
            public string NombreProducto { get; set; }
            public string TextoLinea { get; set; }
            public string TextoLote { get; set; }
            public string Talle { get; set; }
            public bool IsVale { get; set; }
            public bool IsValeAutoGenerado { get; set; }
            public bool IsValeMedioPago { get; set; }
            public bool CambiarPrecio { get; set; }
            public bool CambiarDescripcion { get; set; }
            public string MonedaSimbolo { get; set; }
            public double FactorPuntosGeneradosPromociones { get; set; }
            public string Comentario { get; set; }
            public string CodigoRubroShopping { get; set; }
            /// <summary>
            /// No extra barcode for any number.
            /// </summary>
            public string GetCodigoBarrasAdicionales(int numero) => null;
        }

        /// <summary>
        /// Plain IFacturaMedioPago. The sale's one payment sets only its description, amount,
        /// currency symbol, quote and kind.
        /// </summary>
        private class Pago : IFacturaMedioPago
        {
            public bool EsTarjetaCredito { get; set; }
            public bool EsTarjetaFidelizacion { get; set; }
            public string TipoMedioPagoDesc { get; set; }
            public string TipoMedioPagoCodigo { get; set; }
            public string Descripcion { get; set; }
            public decimal Monto { get; set; }
            public string MonedaCodigo { get; set; }
            public string MonedaSimbolo { get; set; }
            public string NroTarjetaCredito { get; set; }
            public string TarjetaCreditoCodigo { get; set; }
            public bool? TarjetaCreditoAutorizacionExterna { get; set; }
            public string NroAutorizacion { get; set; }
            public string Lote { get; set; }
            public string NroDocumentoIdentidadCliente { get; set; }
            public string TitularTarjeta { get; set; }
            public string NumeroTicket { get; set; }
            public int TarjetaCreditoCuotas { get; set; }
            public bool TarjetaCreditoEsDebito { get; set; }
            public TipoMPago TipoMPago { get; set; }
            public decimal ValorCotizacion { get; set; }
            public DateTime FechaCreacion { get; set; }
        }
    }
}
