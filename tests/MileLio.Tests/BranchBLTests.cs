/*
 * Checks, without a database, three things: how GetCreditValidatorBehaviour picks a validator
 * behaviour from two branch parameters, when an invoice has VAT to offset, and which amounts an
 * invoice line carries to the central service. The parameters are built in memory by Param and
 * handed to a facade made without running any constructor.
 */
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

        /// <summary>
        /// Builds a parameter instance from a code, a type and a raw value. The validator parameter
        /// gets a ParametroValor naming the validator, and the connection parameter gets plain
        /// text.
        /// </summary>
        private static ParametroInst Param(string codigo, TipoParametro tipo, object valor)
        {
            var inst = new ParametroInst { Parametro = new Parametro { Codigo = codigo, TipoParametro = tipo } };
            inst.ValorGenerico = valor;
            return inst;
        }

        /// <summary>
        /// Each row pairs a validator value with the two flags its behaviour must report: its own
        /// GUI, and printing its transactions by itself.
        /// </summary>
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
            // An unknown code comes out as a plain Exception that wraps
            // ErrorDeProgramacionException and names the code; the null connection text doesn't
            // change that.
            var ex = Assert.Throws<Exception>(() => Facade.GetCreditValidatorBehaviour(
                Param(ParametrosCodes.VALIDADOR_TX_CREDITO, TipoParametro.LOV, new ParametroValor { Codigo = "OTRO_VALIDADOR" }),
                Param(ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC, TipoParametro.Texto, null)));

            Assert.IsType<ErrorDeProgramacionException>(ex.InnerException);
            Assert.Contains("OTRO_VALIDADOR", ex.Message);
        }

        [Fact]
        public void SinValidadorNoHayTarjetas()
        {
            // The NONE validator is refused as a BusinessException, not as a programming error.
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
            // A positive line at 22 % beside a negative line at 10 % must count as negative VAT.
            Assert.True(FacturacionMgr.HayIvaNegativo(factura));

            factura.Lineas[1].Impuesto = 22m;
            Assert.False(FacturacionMgr.HayIvaNegativo(factura)); // one rate: nothing to offset
        }

        [Fact]
        public void LaLineaParaElServicioCentralLlevaSusImportesConYSinIva()
        {
            var factura = new Factura();
            factura.Lineas.Add(new FacturaLinea { Cantidad = 2, PrecioUnitario = 100m, Impuesto = 22m, Descuento = 10m });
            var dto = WSManager.GetMyFacturaLineaDTOFromFacturaLinea(factura.Lineas[0]);
            // 2 × 100 = 200, less 10 % = 180 without VAT, × 1.22 = 219.6 with it, and 219.6 / 2 =
            // 109.8 per unit; the expected values treat Descuento as a percentage.
            Assert.Equal((219.6m, 180m, 109.8m), (dto.TotalLineaConDtoFactura, dto.TotalLineaConDtoFacturaSINIVA, dto.PrecioUnitarioPagadoIVAInc));
        }
    }
}
