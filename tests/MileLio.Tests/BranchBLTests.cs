using System;
using System.Configuration;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using MileLio.Branch.BL;
using MileLio.Branch.BL.MilelioWS;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Tests.CardSoap;
using Xunit;

namespace MileLio.Tests
{
    public class BranchBLTests
    {
        // The validator choice reads only the two parameters it is given, so a facade without login will do.
        private static readonly BranchFacade Facade = (BranchFacade)FormatterServices.GetUninitializedObject(typeof(BranchFacade));

        private static ParametroInst Param(string codigo, TipoParametro tipo, object valor)
        {
            var inst = new ParametroInst { Parametro = new Parametro { Codigo = codigo, TipoParametro = tipo } };
            inst.ValorGenerico = valor;
            return inst;
        }

        [Theory]
        [InlineData(ParametrosValues.VALIDADOR_TX_CREDITO_TransAct, true, false)]
        [InlineData(ParametrosValues.VALIDADOR_TX_CREDITO_LAPOS_VERIFONE, false, true)]
        [InlineData(ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4API, true, true)]
        public void ElValidadorDelParametroDaSuComportamiento(string validador, bool guiPropia, bool imprimeSolo)
        {
            var b = Facade.GetCreditValidatorBehaviour(
                Param(ParametrosCodes.VALIDADOR_TX_CREDITO, TipoParametro.LOV, new ParametroValor { Codigo = validador }),
                Param(ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC, TipoParametro.Texto, "COM1;9600"));

            Assert.Equal(guiPropia, b.HasOwnGUI);
            Assert.Equal(imprimeSolo, b.AutomaticSelfPrintTransactions);
        }

        [Fact]
        public void UnValidadorDesconocidoEsUnErrorDeProgramacion()
        {
            var ex = Assert.Throws<Exception>(() => Facade.GetCreditValidatorBehaviour(
                Param(ParametrosCodes.VALIDADOR_TX_CREDITO, TipoParametro.LOV, new ParametroValor { Codigo = "OTRO_VALIDADOR" }),
                Param(ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC, TipoParametro.Texto, null)));

            Assert.IsType<ErrorDeProgramacionException>(ex.InnerException);
            Assert.Contains("OTRO_VALIDADOR", ex.Message);
        }

        [Fact]
        public void SinValidadorNoHayTarjetas()
        {
            Assert.Throws<BusinessException>(() => Facade.GetCreditValidatorBehaviour(
                Param(ParametrosCodes.VALIDADOR_TX_CREDITO, TipoParametro.LOV, new ParametroValor { Codigo = ParametrosValues.VALIDADOR_TX_CREDITO_NONE }),
                Param(ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC, TipoParametro.Texto, "")));
        }

        [Fact]
        public void UnaDevolucionConTasaPropiaDejaIvaNegativo()
        {
            var factura = new Factura();
            factura.Lineas.Add(new FacturaLinea { Impuesto = 22m, TotalLinea = 122m });
            factura.Lineas.Add(new FacturaLinea { Impuesto = 10m, TotalLinea = -220m });
            Assert.True(FacturacionMgr.HayIvaNegativo(factura));

            factura.Lineas[1].Impuesto = 22m;
            Assert.False(FacturacionMgr.HayIvaNegativo(factura)); // one rate: nothing to offset
        }
    }

    // The head-office web service through the branch's client proxy, against its stand-in (address in App.config).
    [Collection("CardSoap")]
    public class BranchWSTests : IClassFixture<Host<MileLioWS.MileLioWSService>>
    {
        private readonly MileLioWS.MileLioWSService servidor;
        public BranchWSTests(Host<MileLioWS.MileLioWSService> host) { servidor = host.Service; }

        // The branch builds its client from the WS_URL parameter with a plain BasicHttpBinding (WSManager).
        private static readonly EndpointAddress WsUrl = new EndpointAddress(((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client"))
            .Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Name == "MileLioWSSoap").Address);

        [Fact]
        public void LaFacturaDelServidorLlegaConSusLineasYElPrecioQuedaEnSuLista()
        {
            servidor.Facturas[5] = new FacturaDTO_V1 { IDFacturaDTO = 5, IDMoneda = 1, SerieNumero = "A 5",
                FacturaLineas = new[] { new FacturaLineaDTO_V1 { IDFacturaLineaDTO = 9, IDSKUEmpresa = "77", PrecioUnitario = 10.5, Cantidad = 2, TotalLinea = 21, PrecioUnitarioPagadoIVAInc = 12.81m } } };
            using (var ws = new PointWSSoapClient(new BasicHttpBinding(), WsUrl))
            {
                var factura = WSManager.GetMyFacturaDTOFromFacturaDTO_V1(ws.GetFacturaByID_V1("CLIENTE", "", 5));
                Assert.Equal("A 5", factura.SerieNumero);
                Assert.Equal(77L, factura.FacturaLineas[0].IDSKUEmpresa);
                Assert.Equal(10.5m, factura.FacturaLineas[0].PrecioUnitario);
                Assert.Null(ws.GetFacturaByID_V1("CLIENTE", "", 6));

                Assert.True(ws.UpdatePrice("CLIENTE", "1", 3, "77", 2, 99.5));
                Assert.Equal(99.5, servidor.Precios[Tuple.Create(3L, "77", 2L)]);
            }
        }
    }
}
