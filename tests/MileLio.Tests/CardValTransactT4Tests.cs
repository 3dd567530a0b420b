/*
 * These tests cover the TransAct T4 API wrapper: an approved and confirmed charge, a decline for
 * insufficient funds, a batch close with a sale and a refund, and how the tip is sent. Each test
 * gets its own till and disposes the wrapper. Pago fills in the invoice totals the wrapper is
 * given next to the card amount.
 */
using MileLio.Commons.Consts;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.TransactT4Api;
using Xunit;

namespace MileLio.Tests
{
    [Collection("CardSoap")] // the TransAct wrappers (also 017 in CardSoap) append to one daily log file
    public class CardValTransactT4Tests
    {
        private static TransactT4Wrapper Crear(string caja)
        {
            return new TransactT4Wrapper(CardValConfig.ComoFactory(caja, null,
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.TARJETAS_DEBITO_CREDITO, "VISA", "1"),
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.MONEDA, "UYU", "858")));
        }

        /// <summary>
        /// The totals assume 22% IVA is included in the amount. For 1500 that gives 1500 / 1.22 ≈
        /// 1229.51 untaxed, with an exchange rate of 1.
        /// </summary>
        private static CreditValidatorParams Pago(CreditValidatorParams.TipoOperacion op, decimal monto)
        {
            return new CreditValidatorParams { Operacion = op, Monto = monto, MileLioMonedaCode = "UYU", TarjetaCod = "VISA", NroDGI = "A-1001", Cuotas = 1,
                TotalFacturaIVAInc = monto, TotalFacturaSinIVA = monto / 1.22m, FacturaMontoGravado = monto / 1.22m, CotizacionConversionFacturaEnMonedaMP = 1 };
        }

        [Fact]
        public void T4ApruebaYConfirmaUnCobro()
        {
            using (var t4 = Crear("T4_A"))
            {
                var res = t4.DoQuery(Pago(CreditValidatorParams.TipoOperacion.COBRO, 1500m));
                Assert.True(res.Aprobado);
                Assert.Equal(1500m, res.Monto);
                Assert.Equal("VISA", res.MileLioTarjetaCode);
                Assert.Equal(MileLioOperacionTipo.COBRO, res.Operacion);
                Assert.True(t4.ConfirmTransaction("A-1001", res));
                Assert.Equal("1", res.Lote);
                Assert.False(t4.ConfirmTransaction("A-1001", res)); // already confirmed
            }
        }

        [Fact]
        public void T4RechazaUnMontoSinSaldo()
        {
            using (var t4 = Crear("T4_B"))
            {
                var res = t4.DoQuery(Pago(CreditValidatorParams.TipoOperacion.COBRO, 60000m));
                Assert.False(res.Aprobado);
                Assert.Equal("FONDOS INSUFICIENTES", res.Respuesta);
            }
        }

        [Fact]
        public void T4CierraElLoteConSusTotales()
        {
            using (var t4 = Crear("T4_C"))
            {
                var venta = t4.DoQuery(Pago(CreditValidatorParams.TipoOperacion.COBRO, 1000m));
                t4.ConfirmTransaction("A-1001", venta);
                // This is a partial refund of 200 on the 1000 charge. It is linked to the charge
                // by both its document number and its ticket number.
                var dev = Pago(CreditValidatorParams.TipoOperacion.DEVOLUCION, 200m);
                dev.NroDocOriginal = "A-1001";
                dev.NroTicketOriginal = venta.NroTicket;
                var devolucion = t4.DoQuery(dev);
                Assert.Equal(MileLioOperacionTipo.DEVOLUCION, devolucion.Operacion);
                t4.ConfirmTransaction("A-1002", devolucion);

                // The first close reports batch 1 with its totals. Closing again right after finds
                // nothing left to close.
                Assert.Equal("CIERRE FINALIZADO LOTE 1: VENTAS 1 1000.00 DEVOLUCIONES 1 200.00", t4.DoCloseOfTransactions());
                Assert.Equal("NO HAY CIERRES PENDIENTES", t4.DoCloseOfTransactions());
            }
        }

        [Fact]
        public void T4MandaLaPropinaEnCentavosComoElMonto()
        {
            using (var t4 = Crear("T4_D"))
            {
                var pago = Pago(CreditValidatorParams.TipoOperacion.COBRO, 150m);
                pago.Propina = 10m;
                t4.DoQuery(pago);
                // This reads the request object the wrapper holds under the name
                // TransActT4Tarjetas, to see what was actually sent.
                var tx = CardSoap.Wrapper.Get<TransActV4.API.NET.Tarjetas.ITransActAPI_Tarjetas_v400>(t4, "TransActT4Tarjetas").Transaccion;
                // The amount sent leaves out the tip and is in cents: (150 - 10) × 100 = 14000.
                // The tip is sent separately as 10 × 100 = 1000.
                Assert.Equal(14000d, tx.Monto);
                Assert.Equal(1000d, tx.MontoPropina);
            }
        }
    }
}
