using System;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Server.BL;
using Xunit;
using Xunit.Abstractions;
namespace MileLio.Tests
{
    [Collection("Database")]
    public class ScratchTests
    {
        readonly ITestOutputHelper o;
        public ScratchTests(ITestOutputHelper o) { this.o = o; EF4Resources.ResourceBridge.Register(); CommonFacade.ConnectionString = "name=MileLioEntities"; }
        [Fact]
        public void Scratch()
        {
            var server = new ServerFacade(2, 1, 1, "name=MileLioEntities");
            var g = server.GetAllFuncionAgrupadorRoot();
            Assert.Equal("", string.Join(";", g.Select(x => x.Nombre + " " + x.Funciones.Count + " " + x.FuncionesAgrupadoresHijos.Count)));
        }
    }
}
