using System.Linq;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    public class ServerBLTests
    {
        [Fact]
        public void NewPasilloNumbersRightThenLeftShelvingsAndGivesEachShelfItsLocationBarcode()
        {
            var deposito = new Deposito { Codigo = "CENTRAL" };

            ServerFacade.NewPasillo(deposito, "Pasillo 2", 2, 2, 1, 3);

            var pasillo = deposito.Pasillos.Single();
            Assert.Equal(new[] { "2.1", "2.2", "2.3" }, pasillo.Estanterias.Select(x => x.Nombre).ToArray());
            Assert.Equal(new[] { Commons.Utils.Lado.Derecho, Commons.Utils.Lado.Derecho, Commons.Utils.Lado.Izquierdo }, pasillo.Estanterias.Select(x => x.Lado).ToArray());
            Assert.Equal(new[] { "CEN.2.3.1", "CEN.2.3.2", "CEN.2.3.3" }, pasillo.Estanterias[2].Estantes.Select(x => x.Nombre).ToArray());
            Assert.Equal(9, deposito.Ubicaciones.Select(x => x.CodigoBarras).Distinct().Count());
        }
    }
}
