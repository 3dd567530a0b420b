/*
 * The test simulates a card swipe at till CAJA_TA1 carrying a 15 discount. It then builds the
 * TAPunto reader from an ini file naming that till. It checks the reader reports the discount and
 * the holder, and that a second read finds nothing.
 */
using System.IO;
using MileLio.Commons.Interfaces;
using Xunit;

namespace MileLio.Tests
{
    public class CardValTAPuntoTests
    {
        [Fact]
        public void TAPuntoLeeElDescuentoDeLaTarjetaPasada()
        {
            var ini = Path.Combine(Path.GetTempPath(), "talink_test.ini");
            File.WriteAllLines(ini, new[] { "# TALink", "EMPRESA=EMP1", "CAJA=CAJA_TA1", "DEPOSITO=DEP1", "DIRECCION_IP=127.0.0.1", "RUBRO=1" });
            // The till name here is the same one the ini's CAJA line gives the reader.
            TAPuntoICliente.TAPunto.PasarTarjeta("CAJA_TA1", 778899, "JUAN PEREZ", "1.234.567-8", 15m);

            IPropiedadExternaFacturaReader lector = new MileLio.ConectoresExternos.TAPunto("RutaConfiuracion=" + ini);

            Assert.True(lector.Result.Autorizado);
            Assert.Equal("DESCUENTO", lector.Result.Propiedad);
            Assert.Equal("15", lector.Result.Resultado);
            Assert.Equal("JUAN PEREZ", lector.Result.DatosAdicionales["TITULAR"]);
            Assert.False(lector.RequestData()); // no further card swiped
        }
    }
}
