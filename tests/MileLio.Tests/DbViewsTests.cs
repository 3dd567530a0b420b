using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// A cash sale through the point of sale, made once for the sales and stock tests of DbViewsTests; the totals the
    /// tests compare are read before it.
    /// </summary>
    public class DbViewsVenta
    {
        public const string Cs = "name=MileLioEntities";
        public const long SkuRemera = 1;

        public readonly BranchFacade Pos;
        public readonly Factura Factura;
        public readonly int StockAntes;
        public readonly RptResumenVentasFila ResumenAntes;
        public readonly double UnidadesArticuloAntes;

        public class RptResumenVentasFila { public decimal Importe; public long Unidades; }

        static DbViewsVenta() { EF4Resources.ResourceBridge.Register(); }

        public DbViewsVenta()
        {
            // SKUs of products without sizes carry size -1 (ProductoMgr.6), which the SKU views give them.
            using (var ctx = CommonFacade.CreateEmptyContext(Cs))
                ctx.ExecuteStoreCommand("IF NOT EXISTS (SELECT 1 FROM Talle WHERE ID_Talle = -1) INSERT INTO Talle (ID_Talle, Codigo, Valor_1, Orden, Borrado, " +
                    "Usr_Creacion, Fecha_Creacion) VALUES (-1, 'U', 'Unico', 0, 0, 1, GETDATE())");
            Pos = AbrirPos();
            StockAntes = Stock(Pos, SkuRemera);
            ResumenAntes = Resumen(Pos);
            UnidadesArticuloAntes = UnidadesVendidas(Pos, SkuRemera);
            Factura = Vender(Pos, SkuRemera, 2);
        }

        /// <summary>The seller's POS (user 2, branch 1, POS 1) with its till open, as the gadgets create it.</summary>
        public static BranchFacade AbrirPos()
        {
            var b = new BranchFacade(new EntityID<Usuario>(2), new EntityID<Sucursal>(1), new EntityID<POS>(1), false, Cs);
            if (!b.IsCajaDelPOSAbierta())
                b.SaveArqueoCaja(b.CreateNewArqueoCaja(TipoArqueo.Apertura), false);
            return b;
        }

        /// <summary>A cash sale of `cantidad` units of a SKU at its list price, paid in cash (pesos).</summary>
        public static Factura Vender(BranchFacade b, long idSkuEmpresa, double cantidad)
        {
            Moneda moneda;
            TipoDocumento tipo;
            TipoMedioPago efectivo;
            using (var ctx = CommonFacade.CreateEmptyContext(Cs))
            {
                moneda = ctx.EmptyMonedaSet.Single(m => m.IDMoneda == 1);
                tipo = ctx.EmptyTipoDocumentoSet.Single(t => t.IDTipoDocumento == 100);
                efectivo = ctx.EmptyTipoMedioPagoSet.Single(t => t.IDTipoMedioPago == 1);
            }
            var sku = b.GetSKUEmpresaByID(new EntityID<SKUEmpresa>(idSkuEmpresa), false);
            var linea = b.CreateLineaFacturaRetail(sku, cantidad, null, moneda, null, b.Sucursal, null, new List<CategoriaProducto>(), true, null);
            var factura = new Factura { TipoDocumento = tipo, Moneda = moneda, IDVendedor = b.CallerUser.ID, FechaVencimiento = DateTime.Today };
            factura.Lineas.Add(linea);
            b.CalculateFacturaTotals(factura);
            factura.MediosPago.Add(new FacturaMedioPago { TipoMedioPago = efectivo, Moneda = moneda, Monto = factura.TotalFinalIVAIncl });
            return b.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
        }

        /// <summary>Current stock of a SKU in branch 1 (Resumen_Stock_Actual).</summary>
        public static int Stock(CommonFacade c, long idSkuEmpresa) =>
            c.GetCantidadActualEnSucursales(idSkuEmpresa).Where(x => x.Key.IDSucursal == 1).Select(x => x.Value).SingleOrDefault();

        /// <summary>Today's sales of branch 1 in pesos (VW_VENTAS_POR_DOCUMENTO).</summary>
        public static RptResumenVentasFila Resumen(BranchFacade b)
        {
            var fila = b.GetResumenVentas(DateTime.Today, null, false).SingleOrDefault(r => r.SucursalID == 1 && r.MonedaID == 1);
            return new RptResumenVentasFila { Importe = fila?.Importe ?? 0, Unidades = fila?.Unidades ?? 0 };
        }

        /// <summary>Units of a SKU sold today in branch 1 (VW_Ventas_Articulos).</summary>
        public static double UnidadesVendidas(CommonFacade c, long idSkuEmpresa)
        {
            using (var q = new QueryHelper())
                return c.GetVentasPorArticulo(null, new List<long> { 1 }, DateTime.Today, DateTime.Today.AddDays(1), CommonFacade.TipoReporteVentas.UNIDADES_SKU_SUCURSAL, q)
                    .Where(x => x.IDSkuEmpresa == idSkuEmpresa).Sum(x => x.Unidades);
        }
    }

    /// <summary>
    /// The database's views, table-valued functions and stock totals (001_MileLio/Database 30_views, 35_functions,
    /// 36_stock) read through the facade methods that read them, on the sample shop (example/MileLio.Example/data.sql)
    /// and the rows the tests make, against the SQL Server stand-in.
    /// </summary>
    [Collection("Database")]
    public class DbViewsTests : IClassFixture<DbViewsVenta>
    {
        readonly DbViewsVenta venta;

        public DbViewsTests(DbViewsVenta venta) { this.venta = venta; }

        [Fact]
        public void Venta_BajaElStockDeLaSucursal_YRegenerarloLoDejaIgual()
        {
            // The sale books 2 units out with a movement type of Signo 1 (negative).
            Assert.Equal(venta.StockAntes - 2, DbViewsVenta.Stock(venta.Pos, DbViewsVenta.SkuRemera));

            venta.Pos.RegenerateStock();
            Assert.Equal(venta.StockAntes - 2, DbViewsVenta.Stock(venta.Pos, DbViewsVenta.SkuRemera));
        }

        [Fact]
        public void Venta_EnLosMovimientosDeCaja()
        {
            var apertura = venta.Pos.GetAperturaCajaActual().Item1;
            var movs = venta.Pos.GetMovimientosCajaByFilter(null, null, null, null, null, null, null, apertura, false);

            var mov = Assert.Single(movs, m => m.ID_Documento == venta.Factura.IDDocumento);
            Assert.Equal(venta.Factura.TotalFinalIVAIncl, mov.Monto);
            Assert.Equal(Signo.POSITIVO, mov.Signo);
            Assert.Equal(venta.Factura.NumeroInterno, mov.Documento_Numero);
            Assert.Equal("Factura contado", mov.Tipo_Documento_Nombre);
            Assert.Equal("$", mov.Moneda_Simbolo);
            Assert.Equal("demo", mov.UsuarioCreacion);
        }

        [Fact]
        public void Venta_EnElResumenDeVentas()
        {
            var despues = DbViewsVenta.Resumen(venta.Pos);

            Assert.Equal(venta.ResumenAntes.Importe + venta.Factura.TotalFinalIVAIncl, despues.Importe);
            Assert.Equal(venta.ResumenAntes.Unidades + 2, despues.Unidades);
            // In local currency the pesos sale adds the same.
            var ml = venta.Pos.GetResumenVentas(DateTime.Today, null, true).Single(r => r.SucursalID == 1);
            Assert.True(ml.Importe >= venta.Factura.TotalFinalIVAIncl);
            Assert.Equal(1L, ml.MonedaID);
        }

        [Fact]
        public void Venta_EnLasVentasPorArticulo()
        {
            Assert.Equal(venta.UnidadesArticuloAntes + 2, DbViewsVenta.UnidadesVendidas(venta.Pos, DbViewsVenta.SkuRemera));

            // The history keeps the sale's unit price and its date.
            using (var q = new QueryHelper())
            {
                var sku = venta.Pos.GetSKUsEmpresaByFilter(new ProductoFilterParam(new List<long> { DbViewsVenta.SkuRemera }), null, null, false);
                var hist = venta.Pos.GetVentasPorArticulo(sku, new List<long> { 1 }, DateTime.Today, DateTime.Today.AddDays(1),
                    CommonFacade.TipoReporteVentas.HISTORICO_COSTO_PRECIOS_SALDO, q);
                var fila = Assert.Single(hist, h => h.PrecioUnitario == venta.Factura.Lineas[0].PrecioUnitario);
                Assert.Equal(DbViewsVenta.SkuRemera, fila.IDSkuEmpresa);
                Assert.Equal("$", fila.MonedaSimbolo);
                Assert.Equal(DateTime.Today, fila.UltimaVenta.Date);
            }
        }
    }
}
