/*
 * Checks that reads built on the database's views and functions reflect one cash sale and rows the
 * tests insert directly. DbViewsVenta is an xUnit class fixture. It opens the register once and
 * reads branch 1's stock, pesos sales summary and units sold of one SKU. Then it sells 2 units of
 * that SKU. The sale tests read the same figures again and expect the before-values moved by the
 * sale, so they hold whatever earlier runs left in the database. The other tests add their own
 * rows, through facade calls or raw SQL, and check what the facade returns for them.
 */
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
        /// <summary>
        /// Connection string name used to open entity contexts and the ServerFacade directly,
        /// outside the register's facade.
        /// </summary>
        public const string Cs = "name=MileLioEntities";
        /// <summary>
        /// The single SKU sold by the fixture; every before-and-after delta in the tests is about
        /// this SKU.
        /// </summary>
        public const long SkuRemera = SampleShop.SKUEmpresa1;

        public readonly BranchFacade Pos;
        public readonly Factura Factura;
        public readonly DateTime AntesDeLaVenta;
        public readonly int StockAntes;
        public readonly RptResumenVentasFila ResumenAntes;
        public readonly double UnidadesArticuloAntes;

        /// <summary>
        /// Holds only the two summary figures the tests compare; both are zero when the day has no
        /// matching row, so the first sale of the day still gives a valid delta.
        /// </summary>
        public class RptResumenVentasFila { public decimal Importe; public long Unidades; }

        /// <summary>
        /// Runs once before the first fixture is built, so the registration precedes every facade
        /// call the constructor makes.
        /// </summary>
        static DbViewsVenta() { EF4Resources.ResourceBridge.Register(); }

        public DbViewsVenta()
        {
            Pos = SampleShop.AbrirCaja(SampleShop.Branch());
            StockAntes = Stock(Pos, SkuRemera);
            ResumenAntes = Resumen(Pos);
            UnidadesArticuloAntes = UnidadesVendidas(Pos, SkuRemera);
            // Taken after the before-reads and just before the sale, so a stock-at-date query at
            // this instant excludes the sale's movement.
            AntesDeLaVenta = DateTime.Now;
            Factura = SampleShop.Vender(Pos, SkuRemera, 2);
        }

        /// <summary>Current stock of a SKU in branch 1 (Resumen_Stock_Actual).</summary>
        public static int Stock(CommonFacade c, long idSkuEmpresa) =>
            c.GetCantidadActualEnSucursales(idSkuEmpresa).Where(x => x.Key.IDSucursal == 1).Select(x => x.Value).SingleOrDefault();

        /// <summary>Today's sales of branch 1 in pesos (VW_VENTAS_POR_DOCUMENTO).</summary>
        public static RptResumenVentasFila Resumen(BranchFacade b)
        {
            // SingleOrDefault yields null when branch 1 has no pesos row today, handled by the
            // null checks below; it throws if more than one row matches.
            var fila = b.GetResumenVentas(DateTime.Today, null, false).SingleOrDefault(r => r.SucursalID == 1 && r.MonedaID == 1);
            return new RptResumenVentasFila { Importe = fila?.Importe ?? 0, Unidades = fila?.Unidades ?? 0 };
        }

        /// <summary>Units of a SKU sold today in branch 1 (VW_Ventas_Articulos).</summary>
        public static double UnidadesVendidas(CommonFacade c, long idSkuEmpresa)
        {
            // Today to tomorrow covers the whole current day; summing the SKU's rows gives 0 when
            // it has none, e.g. before the first sale.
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
        /// <summary>
        /// One fixture instance per test class, so every test here sees the same single sale and
        /// its before-values.
        /// </summary>
        readonly DbViewsVenta venta;

        public DbViewsTests(DbViewsVenta venta) { this.venta = venta; }

        [Fact]
        public void Venta_BajaElStockDeLaSucursal_YRegenerarloLoDejaIgual()
        {
            // The sale books 2 units out with a movement type of Signo 1 (negative).
            Assert.Equal(venta.StockAntes - 2, DbViewsVenta.Stock(venta.Pos, DbViewsVenta.SkuRemera));

            // Rebuilding the stock totals must give the same figure the sale left, e.g. 10 before
            // the sale, 8 after it and still 8 after regenerating.
            venta.Pos.RegenerateStock();
            Assert.Equal(venta.StockAntes - 2, DbViewsVenta.Stock(venta.Pos, DbViewsVenta.SkuRemera));
        }

        [Fact]
        public void Venta_EnLosMovimientosDeCaja()
        {
            // The current register opening narrows the cash movements to this session; the other
            // filters are left null.
            var apertura = venta.Pos.GetAperturaCajaActual().Item1;
            var movs = venta.Pos.GetMovimientosCajaByFilter(null, null, null, null, null, null, null, apertura, false);

            // Exactly one movement must belong to the sale's document; a duplicate or a missing
            // movement fails here.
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
            // Fresh read compared with the fixture's snapshot: with 1000 before and an invoice of
            // 244, the expected total is 1244.
            var despues = DbViewsVenta.Resumen(venta.Pos);

            Assert.Equal(venta.ResumenAntes.Importe + venta.Factura.TotalFinalIVAIncl, despues.Importe);
            Assert.Equal(venta.ResumenAntes.Unidades + 2, despues.Unidades);
            // In local currency the pesos sale adds the same.
            var ml = venta.Pos.GetResumenVentas(DateTime.Today, null, true).Single(r => r.SucursalID == 1);
            // Only a lower bound, because the local-currency total was not captured before the
            // sale and also holds the day's other sales.
            Assert.True(ml.Importe >= venta.Factura.TotalFinalIVAIncl);
            Assert.Equal(1L, ml.MonedaID);
        }

        [Fact]
        public void Venta_EnLasVentasPorArticulo()
        {
            // Two units more than before the sale, e.g. 3 before gives 5.
            Assert.Equal(venta.UnidadesArticuloAntes + 2, DbViewsVenta.UnidadesVendidas(venta.Pos, DbViewsVenta.SkuRemera));

            // The history keeps the sale's unit price and its date.
            using (var q = new QueryHelper())
            {
                // Resolves the SKU by id into the filter form GetVentasPorArticulo takes.
                var sku = venta.Pos.GetSKUsEmpresaByFilter(new ProductoFilterParam(new List<long> { DbViewsVenta.SkuRemera }), null, null, false);
                var hist = venta.Pos.GetVentasPorArticulo(sku, new List<long> { 1 }, DateTime.Today, DateTime.Today.AddDays(1),
                    CommonFacade.TipoReporteVentas.HISTORICO_COSTO_PRECIOS_SALDO, q);
                // Picks the history row by the sale's first line price; Single fails if no row or
                // several rows carry that price.
                var fila = Assert.Single(hist, h => h.PrecioUnitario == venta.Factura.Lineas[0].PrecioUnitario);
                Assert.Equal(DbViewsVenta.SkuRemera, fila.IDSkuEmpresa);
                Assert.Equal("$", fila.MonedaSimbolo);
                Assert.Equal(DateTime.Today, fila.UltimaVenta.Date);
            }
        }
        [Fact]
        public void BuscarSKU_PorCodigoDeBarrasYEnTodosLosCampos()
        {
            // A barcode lookup must return exactly one SKU, the fixture's.
            var sku = Assert.Single(venta.Pos.GetSKUsEmpresaByFilter(new ProductoFilterParam { CodigoBarraSKU = SampleShop.CodigoBarras1 }, null, null, false));
            Assert.Equal(DbViewsVenta.SkuRemera, sku.ID);
            Assert.Equal("Remera básica", sku.Producto);
            Assert.Equal("P001", sku.ProductoCodigo);
            Assert.Equal("Primera", sku.Calidad);
            Assert.Equal(22, sku.ImpuestoTasa);
            Assert.Equal(-1, sku.IDTalle);
            Assert.Contains(sku.CodigosBarra, c => c.Item1 == SampleShop.CodigoBarras1 && c.Item2);

            // Searching all fields matches anywhere in barcode, name or internal code, ignoring case.
            var todos = venta.Pos.GetSKUsEmpresaByFilter(new ProductoFilterParam { BusquedaTodosLosCampos = "ANTAL" }, null, null, false);
            // The upper-case fragment shows case is ignored; the sold SKU must not match, so the
            // search is not just returning everything.
            Assert.Contains(todos, x => x.ID == SampleShop.SKUEmpresa2);
            Assert.DoesNotContain(todos, x => x.ID == DbViewsVenta.SkuRemera);
        }

        [Fact]
        public void FormulariosAnulados_EnElControlDeFormularios()
        {
            // The reprint reason "Rotura" is looked up first and created only when missing, so
            // repeated runs reuse one row.
            MotivoReimpresionDocumento motivo;
            using (var ctx = CommonFacade.CreateEmptyContext(DbViewsVenta.Cs))
            {
                motivo = ctx.EmptyMotivoReimpresionDocumentoSet.FirstOrDefault(m => m.Motivo == "Rotura");
                if (motivo == null)
                {
                    // Sets the caller user on the context before saving the new reason.
                    ctx.CallerUser = new Usuario { IDUsuario = 1 };
                    ctx.ApplyChanges(motivo = new MotivoReimpresionDocumento { Motivo = "Rotura", Descripcion = "Formulario roto" });
                    ctx.SaveChanges();
                }
            }
            // Ticks modulo 1,000,000 give a series of its own per run, e.g. ticks ending in 123456
            // give "T123456", so the query below sees only this run's forms.
            string serie = "T" + DateTime.Now.Ticks % 1000000;
            // Voids pre-printed numbers 5 through 6 of that series on POS 1.
            venta.Pos.AnularFormulario(DateTime.Now, serie, 5, 6, motivo.GetEntityID(), new EntityID<FormularioNumerador>(1), new EntityID<POS>(1),
                "prueba", null, false, false);

            // Today only, this series only; the two nulls leave the other filters open.
            var forms = venta.Pos.GetControlFormularios(new EntityID<Sucursal>(1), new EntityID<FormularioNumerador>(1), DateTime.Today, DateTime.Today, serie, null, null);
            // Both ends of the range come back, in order: 5 and 6.
            Assert.Equal(new long[] { 5, 6 }, forms.Select(f => f.NumeroPreImpreso));
            // Voided forms are expected to carry the register opening that is current now.
            var apertura = venta.Pos.GetAperturaCajaActual().Item1.ID;
            Assert.All(forms, f =>
            {
                Assert.Equal(TipoRegistroControl.Anulado, f.TipoRegistro);
                Assert.Equal("Rotura", f.Motivo);
                Assert.Equal("Tickets POS 1", f.FormularioNombre);
                Assert.Equal(1, f.POSNumero);
                Assert.Equal(apertura, f.ID_Apertura_Caja);
            });
        }

        [Fact]
        public void MensajeAUnUsuario_EnSuBandejaDeEntrada()
        {
            // Eight hex characters of a new GUID make the title unique, so Single below finds only
            // this run's message.
            string titulo = "Aviso " + Guid.NewGuid().ToString("N").Substring(0, 8);
            venta.Pos.CreateNotificacionMensaje(TipoDestinatarioMensaje.USUARIO, titulo, "Revisar la vidriera", 1, 1, 1, 2, null, null);

            // The TODAY filter must contain exactly one message with this title.
            var n = Assert.Single(venta.Pos.GetNotificacionesInbox(NotificationFilterType.TODAY, null, null, false), x => x.Titulo == titulo);
            Assert.Equal("MileLio Demo", n.Empresa);
            Assert.Equal("Sucursal Centro", n.SucursalOrigen);
            Assert.Null(n.SucursalDestino);                 // a message to a user goes to no branch
            Assert.Equal("demo", n.UsuarioAsignado);
        }

        [Fact]
        public void StockAFecha_DeshaceLosMovimientosPosteriores()
        {
            // SKU list passed as the filter of the stock-at-date query.
            var sku = venta.Pos.GetSKUsEmpresaByFilter(new ProductoFilterParam(new List<long> { DbViewsVenta.SkuRemera }), null, null, false);

            // A minute ahead so the sale's movement is included; a single row is expected for
            // warehouse 1.
            var ahora = Assert.Single(venta.Pos.GetStockRealAFecha(sku, new EntityID<Deposito>(1), DateTime.Now.AddMinutes(1)));
            // At AntesDeLaVenta the sale had not happened, so movements after it are undone: 8 now
            // gives 10 then.
            var antes = Assert.Single(venta.Pos.GetStockRealAFecha(sku, new EntityID<Deposito>(1), venta.AntesDeLaVenta));

            // Warehouse 1 only (other tests stock the SKU in other warehouses of the branch): the sale's 2 units come back.
            Assert.Equal(ahora.CantDeposito + 2, antes.CantDeposito);
        }

        [Fact]
        public void StockWeb_DepositosWebPedidosPendientesEImagenes()
        {
            // Server-side facade for the sample user, company and branch, reading through Cs.
            var s = new ServerFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal, DbViewsVenta.Cs);
            // A web name of its own per run, so the web category query below matches only the row
            // inserted here.
            string web = "W" + DateTime.Now.Ticks % 1000000;
            // Warehouse 1 ships web orders and product 1 sells on that web (rows the back office keeps).
            SampleShop.Sql("UPDATE Deposito SET Envio_Web = 1 WHERE ID_Deposito = 1; UPDATE Producto SET Habilitado_Canales_Web = 1 WHERE ID_Producto = 1; " +
                "INSERT INTO CATEGORIAS_WEB (Id_Producto, WEB, HABILITADO, NOMBRE_PRODUCTO) VALUES (1, '" + web + "', 1, 'Remera')");
            // A supplier order of 5 units of which 2 were delivered leaves 3 on order.
            SampleShop.Sql("INSERT INTO Orden (Fecha, Tipo_Orden, Finalizada, ID_Sucursal_Recepcion, Usr_Creacion, Fecha_Creacion) VALUES (GETDATE(), 0, 0, 1, 1, GETDATE()); " +
                "INSERT INTO Orden_SKU (Cantidad, ID_Orden, ID_SKU_Empresa, Precio_Unitario, Usr_Creacion, Fecha_Creacion) VALUES (5, SCOPE_IDENTITY(), 1, 100, 1, GETDATE())");
            // MAX(ID_Orden) is the order just inserted; the delivery line then uses SCOPE_IDENTITY
            // of the partial delivery and delivers 2 of the 5 units.
            SampleShop.Sql("INSERT INTO Orden_Entrega_Parcial (ID_Orden, Usr_Creacion, Fecha_Creacion) SELECT MAX(ID_Orden), 1, GETDATE() FROM Orden; " +
                "INSERT INTO Orden_Entrega_Parcial_SKU (Cant_Estimada, Cant_Entregada, ID_SKU_Empresa, ID_Orden_Entrega_Parcial, ID_Factura_Terceros_Linea, " +
                "Usr_Creacion, Fecha_Creacion) VALUES (2, 2, 1, SCOPE_IDENTITY(), 0, 1, GETDATE())");
            // An image of the product, no variant: it shows every SKU of it.
            SampleShop.Sql("INSERT INTO Imagen (Nombre, Formato, ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion) VALUES ('remera.jpg', 0, 1, 1, GETDATE()); " +
                "INSERT INTO Producto_Imagen (ID_Producto, ID_Imagen, Nro_Imagen, Usr_Creacion, Fecha_Creacion) VALUES (1, SCOPE_IDENTITY(), 9, 1, GETDATE())");
            // The expected on-order and image counts are read straight from the database, because
            // earlier runs leave orders and images behind.
            decimal onOrder, imagenes;
            using (var ctx = CommonFacade.CreateEmptyContext(DbViewsVenta.Cs))
            {
                onOrder = Convert.ToDecimal(ctx.ExecuteQuery("SELECT SUM(Cant_Pendiente) FROM ORDEN_SKU_CANTIDADES WHERE ID_SKU_Empresa = 1 AND orden_finalizada = 0").Rows[0][0]);
                imagenes = Convert.ToDecimal(ctx.ExecuteQuery("SELECT COUNT(*) FROM Producto_Imagen WHERE ID_Producto = 1").Rows[0][0]);
            }

            // Exactly one row for product P001 on this run's web.
            var fila = Assert.Single(s.GetCategoriasProductosWeb("P001", web).Rows.Cast<DataRow>());
            int stock = DbViewsVenta.Stock(venta.Pos, DbViewsVenta.SkuRemera);
            // For the SKU, the web-warehouse stock and the company total both equal branch 1's
            // stock, with nothing in transit.
            Assert.Equal((decimal)stock, fila["Stock_Depositos_Web"]);
            Assert.Equal(0m, fila["Stock_Transito_Depositos_Web"]);
            Assert.Equal((decimal)stock, fila["Stock_Total_Empresa"]);
            // At least the 3 units this test left pending; earlier runs can add more.
            Assert.True(onOrder >= 3);
            Assert.Equal(onOrder, fila["Stock_On_Order"]);
            // The image count column is compared as text, hence the ToString.
            Assert.Equal(imagenes.ToString(), fila["Cant_Imagenes_Producto"]);
        }

        /// <summary>A purchase invoice of 2 units at 500 + 22 % paid in cash, as the branch records it (rows the test makes): its series C number.</summary>
        long FacturaDeCompra()
        {
            // A per-run number keeps the series C invoice unique; the current opening id links the
            // invoice to this register session.
            long numero = DateTime.Now.Ticks % 1000000, apertura = venta.Pos.GetAperturaCajaActual().Item1.ID;
            // The test document type is created only on the first call; later calls reuse it by
            // code.
            SampleShop.Sql("IF NOT EXISTS (SELECT 1 FROM Tipo_Documento WHERE Codigo = 'FAC_COMPRA_PRUEBA') INSERT INTO Tipo_Documento (Tipo, Codigo, Nombre, " +
                "Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, " +
                "Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, Condicion_IVA, Borrado, Modo_Impresion, Modo, Usr_Creacion, " +
                "Fecha_Creacion) VALUES (7, 'FAC_COMPRA_PRUEBA', 'Factura de compra', 0, 1, 1, 0, 1, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0, 1, 2, 1, GETDATE())");
            // INSERT ... SELECT takes the type id by its code, so no id is hard-coded.
            SampleShop.Sql("INSERT INTO Documento (Fecha_Documento, ID_Tipo_Documento, ID_Empresa, ID_Moneda, ID_Sucursal_Emision, ID_POS, Serie_Interna, " +
                "Numero_Interno, Borrado, Renumerando, ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion) SELECT GETDATE(), ID_Tipo_Documento, 1, 1, 1, 1, 'C', " +
                numero + ", 0, 0, 1, 1, GETDATE() FROM Tipo_Documento WHERE Codigo = 'FAC_COMPRA_PRUEBA'");
            // Attaches the invoice to the highest document id, the one just inserted; amounts
            // trace as 2 × 500 = 1000, 22 % tax = 220, total 1220.
            SampleShop.Sql("INSERT INTO C_Factura_Compra (ID_Documento, Monto, Total_Impuestos, Total_Descuentos, Total_Final_Iva_Incl, Importe_Pendiente, " +
                "Redondeo, Recargo, Descuento1, Descuento2, Descuento3, Ptaje_Total_Dto, ID_Sucursal_Imputacion, Aprobada, Fecha_Vencimiento, ID_Usuario_Cajero, " +
                "Valor_Cotizacion, ID_ARQUEO_APERTURA, ACTIVE_FOR_REPLICATION) SELECT MAX(ID_Documento), 1000, 220, 0, 1220, 0, 0, 0, 0, 0, 0, 0, 1, 1, " +
                "GETDATE(), 2, 1, " + apertura + ", 1 FROM Documento");
            // The line and the cash payment both key on the highest purchase invoice id, the one
            // just made.
            SampleShop.Sql("INSERT INTO C_Factura_Compra_Linea (ID_Factura_Compra, ID_SKU_Empresa, Cantidad, Descuento1, Descuento2, Descuento3, Ptaje_Total_Dto, " +
                "Precio_Unitario_Lista, Precio_Unitario, Impuesto, Total_Linea, ID_Unidad_Venta, Precio_Manual, Nro_Orden_Compra, Alerta_Precio_Enviada, Usr_Creacion, " +
                "Fecha_Creacion) SELECT MAX(ID_Documento), 1, 2, 0, 0, 0, 0, 500, 500, 22, 1220, 1, 0, 0, 0, 1, GETDATE() FROM C_Factura_Compra; " +
                "INSERT INTO C_Factura_Compra_Medio_Pago (Monto, ID_Factura_Compra, ID_Moneda, Valor_Cotizacion, ID_Tipo_Medio_Pago, Usr_Creacion, Fecha_Creacion) " +
                "SELECT 1220, MAX(ID_Documento), 1, 1, 1, 1, GETDATE() FROM C_Factura_Compra");
            // Only the number is returned; callers look the invoice up with series "C" and this
            // number.
            return numero;
        }

        [Fact]
        public void FacturaDeCompra_ConSusLineasYPagos()
        {
            // A fresh purchase invoice for each test, so Single below matches only it.
            long numero = FacturaDeCompra();
            var f = Assert.Single(venta.Pos.GetFacturasCompra(null, null, serie: "C", numero: numero));
            Assert.Equal(1220m, f.TotalFinalIVAIncl);
            var linea = Assert.Single(f._Lineas);
            Assert.Equal(2, linea.Cantidad);
            Assert.Equal(SampleShop.CodigoBarras1, linea.CodigoSKU);
            Assert.Equal("Remera básica", linea.NombreProducto);
            var pago = Assert.Single(f._AllMediosPago);
            Assert.Equal(1220m, pago.Monto);
            Assert.Equal(TipoMPago.EFECTIVO, pago.TipoMedioPago);
        }

        [Fact]
        public void FacturaDeCompra_LlevaElIVADeLaEmpresa()
        {
            // A company whose VAT tax is a new one at 10 % (not the tax numbered like the company): the invoice carries it.
            long numero = FacturaDeCompra();
            // Inserts a tax at rate 10 whose code and name are the same tagged text, and gets back
            // its id.
            long iva = SampleShop.Id("insert into Impuesto (Codigo, Nombre, Tasa, Tipo, ID_Impuesto_Implementacion, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, @p0, 10, 'IVA', 1, 1, getdate(), 0)", "IVA" + SampleShop.Tag());
            // A separate facade, so the company change below does not touch the fixture's
            // register.
            var pos = SampleShop.Branch();
            // Sets the company's VAT tax on this facade's Empresa object, without any save call.
            pos.Empresa.IDImpuestoIVA = iva;
            var f = Assert.Single(pos.GetFacturasCompra(null, null, serie: "C", numero: numero));
            Assert.Equal(iva, f.ImpuestoEmpresaID);
            Assert.Equal(10d, f.ImpuestoEmpresaTasa);
        }
    }
}
