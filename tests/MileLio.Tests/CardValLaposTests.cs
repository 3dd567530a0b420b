/*
 * These tests drive the LAPOS card wrapper below its popup. They call its non-public RealizarVenta
 * and RealizarAnulacion through reflection on a wrapper built from an ini file that names a port.
 * Each call returns a tuple of the validator result and a flag saying whether a retry is offered.
 * The tests cover an approved sale that is then confirmed and printed, a decline on a large
 * amount, a communication error on COM0, and a closed batch that refuses a void but accepts a
 * refund.
 */
using System;
using System.IO;
using System.Reflection;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.LAPOS;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>DoQuery shows a WPF popup around RealizarVenta/RealizarAnulacion; these run what lies below it.</summary>
    public class CardValLaposTests
    {
        /// <summary>
        /// Each port gets its own ini file in the temp folder, holding the PORT setting, so tests
        /// on different ports never share a file. Reruns overwrite it. The config maps VISA to VI
        /// and UYU to UYU.
        /// </summary>
        private static LAPOSWrapperGeneric Crear(string puerto)
        {
            var ini = Path.Combine(Path.GetTempPath(), "lapos_" + puerto + ".ini");
            File.WriteAllLines(ini, new[] { "# LaPOS", "PORT = " + puerto });
            return new LAPOSWrapperIngenico(CardValConfig.ComoFactory("LAPOS", ini,
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.TarjetaCredito, "VISA", "VI"),
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.Moneda, "UYU", "UYU")));
        }

        /// <summary>
        /// GetMethod finds the named non-public instance method on the base type and invokes it on
        /// the wrapper. The cast expects that method to return the result-and-retry tuple. A
        /// misspelt name makes GetMethod return null, so the Invoke call throws. An exception
        /// raised inside the method arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static Tuple<CreditValidatorResult, bool> Operar(LAPOSWrapperGeneric w, string metodo, params object[] args)
        {
            return (Tuple<CreditValidatorResult, bool>)typeof(LAPOSWrapperGeneric).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, args);
        }

        /// <summary>
        /// This is a one-instalment VISA sale in UYU on document A-3001. Only the amount differs
        /// between tests.
        /// </summary>
        private static CreditValidatorParams Pago(decimal monto)
        {
            return new CreditValidatorParams { Operacion = CreditValidatorParams.TipoOperacion.Venta, Monto = monto, MileLioMonedaCode = "UYU", TarjetaCod = "VISA", NroDocumento = "A-3001", Cuotas = 1 };
        }

        [Fact]
        public void LaposApruebaConfirmaEImprime()
        {
            var w = Crear("COM3");
            var venta = Operar(w, "RealizarVenta", Pago(1500m), true);
            Assert.True(venta.Item1.Aprobado);
            Assert.False(venta.Item2);
            Assert.Equal("VISA", venta.Item1.MileLioTarjetaCode);
            // Confirmation takes the same document number that Pago put in NroDocumento.
            Assert.True(w.ConfirmTransaction("A-3001", venta.Item1));
            Assert.True(w.PrintTransaction());
        }

        [Fact]
        public void LaposRechazaSinSaldoYOfreceReintentoSinComunicacion()
        {
            // The 60000 sale is refused by the terminal itself, so no retry is offered. The COM0
            // case below is the one where the retry flag comes back true.
            var rechazo = Operar(Crear("COM4"), "RealizarVenta", Pago(60000m), true);
            Assert.False(rechazo.Item1.Aprobado);
            Assert.Equal("VPI_RET_DECLINED", rechazo.Item1.Respuesta);
            Assert.False(rechazo.Item2);

            Assert.True(Operar(Crear("COM0"), "RealizarVenta", Pago(10m), true).Item2); // no port: communication error, retry is offered
        }

        [Fact]
        public void LaposCierraElLote()
        {
            var w = Crear("COM5");
            var venta = Operar(w, "RealizarVenta", Pago(1000m), true).Item1;
            Assert.Equal("VPI_RET_SUCCESS", w.DoCloseOfTransactions());

            // The reversal reuses the sale's amount and points at it by its ticket number and
            // today's date. Only the operation type passed below differs between the two attempts.
            var anulacion = Pago(1000m);
            anulacion.NroTicketOriginal = venta.NroTicket;
            anulacion.FechaDocOriginal = DateTime.Today;
            // The closed batch no longer holds the sale for a void; a refund of it is accepted.
            Assert.False(Operar(w, "RealizarAnulacion", anulacion, CreditValidatorParams.TipoOperacion.AnulacionVentaDebito, true).Item1.Aprobado);
            Assert.True(Operar(w, "RealizarAnulacion", anulacion, CreditValidatorParams.TipoOperacion.AnulacionVentaCredito, true).Item1.Aprobado);
        }
    }
}
