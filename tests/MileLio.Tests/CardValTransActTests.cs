/*
 * These tests exercise the TransAct wrapper end to end: reading a card, approving and confirming a
 * sale, printing, refusing a large amount, and closing a batch with its totals. Each test uses its
 * own till name and disposes the wrapper through using. Crear passes the transact.udl parameter
 * and maps VISA to 1 and UYU to 858.
 */
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.TransAct;
using Xunit;

namespace MileLio.Tests
{
    [Collection("CardSoap")] // the TransAct wrappers (also 017 in CardSoap) append to one daily log file
    public class CardValTransActTests
    {
        private static TransActWrapper Crear(string caja)
        {
            return new TransActWrapper(CardValConfig.ComoFactory(caja, "transact.udl",
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.Tarjetacredito, "VISA", "1"),
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.Moneda, "UYU", "858")));
        }

        /// <summary>
        /// This builds a one-instalment VISA payment in UYU for a final consumer on document 2001.
        /// The operation and the amount are chosen per test.
        /// </summary>
        private static CreditValidatorParams Pago(CreditValidatorParams.TipoOperacion op, decimal monto)
        {
            return new CreditValidatorParams { Operacion = op, Monto = monto, MileLioMonedaCode = "UYU", TarjetaCod = "VISA", NroDGI = "2001", Cuotas = 1, ConsumidorFinal = true };
        }

        [Fact]
        public void TransActLeeApruebaConfirmaEImprime()
        {
            using (var ta = Crear("TA_A"))
            {
                var tarjeta = ta.ReadCard(new CreditValidatorParams());
                Assert.Equal("VISA", tarjeta.MileLioTarjetaCode);
                Assert.Equal("UYU", tarjeta.MileLioMonedaCode);

                var res = ta.DoQuery(Pago(CreditValidatorParams.TipoOperacion.Venta, 1500m));
                Assert.True(res.Aprobado);
                Assert.Equal(1500m, res.Monto);
                Assert.True(ta.ConfirmTransaction("A-2001", res));
                Assert.Equal("1", res.Lote);
                Assert.True(ta.PrintTransaction());
            }
        }

        [Fact]
        public void TransActRechazaUnMontoSinSaldo()
        {
            using (var ta = Crear("TA_B"))
            {
                var res = ta.DoQuery(Pago(CreditValidatorParams.TipoOperacion.Venta, 60000m));
                Assert.False(res.Aprobado);
                // After a declined query there is nothing to confirm. Confirmation fails, and the
                // message then held in res.Respuesta says that no transaction is pending.
                Assert.False(ta.ConfirmTransaction("A-2002", res));
                Assert.Equal("NO HAY TRANSACCION PENDIENTE", res.Respuesta);
            }
        }

        [Fact]
        public void TransActCierraElLoteConSusTotales()
        {
            using (var ta = Crear("TA_C"))
            {
                ta.ConfirmTransaction("A-2003", ta.DoQuery(Pago(CreditValidatorParams.TipoOperacion.Venta, 1000m)));
                // The cancellation refers to the sale by A-2003, the document number its
                // confirmation was given.
                var anulacion = Pago(CreditValidatorParams.TipoOperacion.Cancelacion, 1000m);
                anulacion.NroDocOriginal = "A-2003";
                ta.ConfirmTransaction("NC-1", ta.DoQuery(anulacion));

                // One sale of 1000 and one cancellation of 1000 are counted separately in batch 1,
                // rather than netted to zero.
                Assert.Equal("CIERRE LOTE 1: VENTAS 1 1000.00 ANULACIONES 1 1000.00", ta.DoCloseOfTransactions());
            }
        }
    }
}
