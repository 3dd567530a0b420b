/*
 * These tests check that the MOC validator approves a VISA payment, confirms it and closes the
 * batch. CardValConfig is shared by all the card-validator test classes. Mapeo turns a (entity,
 * MileLio code, external code) triple into a mapping row. ComoFactory puts those rows and a fixed
 * shop identity into a CreditValidatorConfig. Only the till name, the wrapper parameter and the
 * mappings vary per caller.
 */
using System.Collections.Generic;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.CreditValidation.MOC;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// xUnit runs the classes of one named collection one after another, never in parallel. The
    /// three TransAct-related classes therefore have to carry exactly this name.
    /// </summary>
    [Collection("CardSoap")] // the TransAct wrappers (also 017 in CardSoap) append to one daily log file
    public class CardValMocTests
    {
        [Fact]
        public void MocApruebaSegunSuCodigo()
        {
            using (var moc = new MOCCreditValidator(CardValConfig.ComoFactory("CAJA_MOC", null,
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.CODIGO_TARJETA_CREDITO, "VISA", "1"),
                CardValConfig.Mapeo(MapeCodigosSistemaTipoEntidad.CODIGO_MONEDA, "UYU", "1"))))
            {
                // The amount has a fraction below cents, and the document number travels in NroDGI
                // with 3 instalments. The refund and authorisation values asserted below are what
                // the validator returns for this request.
                var res = moc.DoQuery(new CreditValidatorParams { Monto = 100.004m, MileLioMonedaCode = "UYU", TarjetaCod = "VISA", NroDGI = "A-1234", Cuotas = 3 });
                Assert.True(res.Aprobado);
                Assert.Equal("VISA", res.MileLioTarjetaCode);
                Assert.Equal(18.00m, res.MontoReintegroImp);
                Assert.True(moc.ConfirmTransaction("A-1234", res));
                Assert.Equal("AUT-35448", res.NroAutorizacion);
                Assert.Equal("Cierre Correcto", moc.DoCloseOfTransactions());
            }
        }
    }

    /// <summary>Config as BranchFacade.CreateCreditValidator builds it, with the mapping rows given.</summary>
    internal static class CardValConfig
    {
        /// <summary>
        /// The row holds only what Mapeo sets: entity, MileLio code and external code. The external
        /// system name, description, extra data and branch stay null.
        /// </summary>
        private class MapeoRow : IMapeoCodigosSistema
        {
            public string NombreSistemaExterno { get; set; }
            public string CodigoExterno { get; set; }
            public string DescripcionExterna { get; set; }
            public string DatosAdicionales { get; set; }
            public string CodigoMileLio { get; set; }
            public MapeCodigosSistemaTipoEntidad Entidad { get; set; }
            public long? IDSucursal { get; set; }
        }

        internal static IMapeoCodigosSistema Mapeo(MapeCodigosSistemaTipoEntidad entidad, string milelio, string externo)
        {
            return new MapeoRow { Entidad = entidad, CodigoMileLio = milelio, CodigoExterno = externo };
        }

        /// <summary>
        /// parametrosWrapper is passed through untouched: an ini path for LAPOS, a .udl name for
        /// TransAct, and null for MOC and T4. The mappings are copied into a new list, so the
        /// params array is not kept. Printing is always on, to the VOUCHERS printer, and
        /// ModificarOperacion is off.
        /// </summary>
        internal static CreditValidatorConfig ComoFactory(string caja, string parametrosWrapper, params IMapeoCodigosSistema[] mapeos)
        {
            return new CreditValidatorConfig
            {
                ImrimirTransaccion = true,
                NombreImpresora = "VOUCHERS",
                NombreComercio = "Sucursal Centro",
                NroRegistroImpositivo = "211111110019",
                DirTelImpresion = "Av. Principal 1234 - Tel: ",
                Empresa = "EMP1",
                Sucursal = "SUC1",
                Caja = caja,
                DireccionIPServidorCentral = "127.0.0.1",
                ParametrosWrapper = parametrosWrapper,
                ModificarOperacion = false,
                ListaMapeos = new List<IMapeoCodigosSistema>(mapeos)
            };
        }
    }
}
