/*
 * These tests check common pricing, totals and promotion rules on in-memory objects, without
 * saving anything. Managers are built with only the shared cashier user and null for everything
 * else. The last test points CommonFacade at a named connection to show that the QueryHelper
 * context refuses to save, then restores the previous connection string.
 */
using System;
using System.Collections.Generic;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Xunit;

namespace MileLio.Tests
{
    [Collection("Reglas")]
    public class CommonBLTests
    {
        /// <summary>
        /// This empty user is the caller that every manager in these tests receives.
        /// </summary>
        private static readonly Usuario Cajero = new Usuario();

        [Fact]
        public void PrecioDeListaDinamica_AplicaSuPorcentajeAlPrecioDeLaBase()
        {
            var fija = new ListaPrecioSelectionData { TipoPreciosLista = TipoPreciosLista.Fijo };
            fija.Precios.Add(7, new PrecioSKUSelectionData { Precio = 200m });
            fija.Precios.Add(8, new PrecioSKUSelectionData { Precio = 80m });
            // The dynamic list holds a percentage for SKU 7 only. Other SKUs fall back to the
            // fixed base list.
            var dinamica = new ListaPrecioSelectionData { TipoPreciosLista = TipoPreciosLista.Dinamico, ListaPrecioBase = fija };
            dinamica.Precios.Add(7, new PrecioSKUSelectionData { Porcentaje = 10 });

            // 200 + 10% = 220 for SKU 7. SKU 8 has no entry of its own, so it takes the base 80.
            // SKU 9 is in neither list, so the result is null.
            Assert.Equal(220m, ProductoCommonMgr.GetPrecioRealSKUEmpresa(dinamica, 7));
            Assert.Equal(80m, ProductoCommonMgr.GetPrecioRealSKUEmpresa(dinamica, 8));
            Assert.Null(ProductoCommonMgr.GetPrecioRealSKUEmpresa(dinamica, 9));
        }

        [Fact]
        public void TotalesDeFactura_ImpuestoPorLineaYDescuentoDeLinea()
        {
            var factura = new Factura { IDMoneda = 1 };
            factura.Lineas.Add(new FacturaLinea { PrecioUnitario = 100m, Cantidad = 2, Impuesto = 22m });
            factura.Lineas.Add(new FacturaLinea { PrecioUnitario = 50m, Cantidad = 1, Impuesto = 10m, Descuento = 10m });

            new FacturacionCommonMgr(null, Cajero, null, null).CalculateFacturaTotals(factura);

            Assert.Equal(245m, factura.Monto);
            Assert.Equal(48.5m, factura.TotalImpuestos);
            Assert.Equal(5.5m, factura.TotalDescuentos);
            Assert.Equal(293.5m, factura.TotalFinalIVAIncl);
            Assert.Equal(49.5m, factura.Lineas[1].TotalLinea);
        }

        [Fact]
        public void DescuentoDeFactura_SeQuitaDelNetoYDelImpuesto()
        {
            var factura = new Factura { IDMoneda = 1, Descuento = 10 };
            factura.Lineas.Add(new FacturaLinea { PrecioUnitario = 100m, Cantidad = 1, Impuesto = 22m });

            new FacturacionCommonMgr(null, Cajero, null, null).CalculateFacturaTotals(factura);

            // A 10% invoice discount on 100 net with 22 tax leaves a net of 90 and tax of 19.8.
            // The discount of 12.2 is 10 + 2.2, giving a final total of 109.8.
            Assert.Equal(12.2m, factura.TotalDescuentos);
            Assert.Equal(19.8m, factura.TotalImpuestos);
            Assert.Equal(90m, factura.TotalNeto);
            Assert.Equal(109.8m, factura.TotalFinalIVAIncl);
            Assert.Equal(10d, factura.DescuentoTotalPorcentaje);
        }

        /// <summary>
        /// The promotion is enabled, in force since yesterday, with no CADA text. Its condition
        /// holds for any positive total, so only the action differs between promotions.
        /// </summary>
        private static PromocionEnGrupo Promo(long id, int orden, string accion)
        {
            return new PromocionEnGrupo
            {
                IDPromocion = id, Orden = orden,
                Promocion = new Promocion { IDPromocion = id, Nombre = "P" + id, Habilitada = true, VigenciaDesde = DateTime.Today.AddDays(-1), TextoCondicion = "Factura.TotalFinalIVAIncl > 0", TextoCADA = "", TextoAccion = accion }
            };
        }

        [Fact]
        public void Promociones_ElDescuentoDeFacturaMayorGanaYElMenorNoSeAplica()
        {
            var factura = new Factura { TotalFinalIVAIncl = 500m };
            // Both promotions apply to 500. Only the larger 15% discount is kept, and only the
            // first promotion is listed as applied, on both the result and the invoice.
            var promos = new List<PromocionEnGrupo> { Promo(1, 1, "APLICARDESCUENTOFACTURA(15)"), Promo(2, 2, "APLICARDESCUENTOFACTURA(10)") };

            var resultado = new PromocionesCommonMgr(null, Cajero, null, null).EjecutarPromociones(factura, promos, new List<VariableNegocio>());

            Assert.Equal(15d, factura.DescuentoPromoReglas);
            Assert.Same(promos[0], Assert.Single(resultado.PromocionesAplicadas));
            Assert.Equal(1, Assert.Single(factura.PromocionesAplicadas).IDPromocion);
        }

        [Fact]
        public void QueryHelper_NoGuardaCambios()
        {
            // The previous connection string is restored in the finally block, so later tests are
            // unaffected even if an assertion fails.
            EF4Resources.ResourceBridge.Register();
            var anterior = CommonFacade.ConnectionString;
            CommonFacade.ConnectionString = "name=MileLioEntities";
            try
            {
                using (var qHelper = new MileLio.Common.BL.Utils.QueryHelper())
                {
                    var ctx = qHelper.GetContext(Cajero);
                    // Called with no user, GetContext returns the same context created for the
                    // cashier.
                    Assert.Same(ctx, qHelper.GetContext());
                    Assert.Throws<MileLio.Commons.Exceptions.ErrorDeProgramacionException>(() => ctx.SaveChanges());
                }
            }
            finally
            {
                CommonFacade.ConnectionString = anterior;
            }
        }
    }
}
