/*
 * Integration tests that drive CommonFacade against a live database, and in the accounting and
 * attachment tests also BranchFacade and ArchivosCommonMgr. Each test first writes the rows it
 * needs with raw SQL through SampleShop.Sql and SampleShop.Id, then calls the facade and checks
 * its results or reads the tables back. Private helpers build those rows in dependency order:
 * document type, document, till session, invoice and line; SKU, company SKU and barcode;
 * warehouse, location and its default. Because tests chain these helpers, a new SKU or warehouse
 * starts empty, and the stock figures asserted follow only from the test's own movements. Every
 * facade comes from Facade(), which sets the static CommonFacade.ConnectionString first. The xUnit
 * collection attribute keeps these tests from running in parallel with the rest of the "Database"
 * collection, and many assertions rest on the sample shop's seed data, such as SKU 1 at 500 and
 * SKU 2 at 1200 on the branch's list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Archivos;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// CommonFacade's data jobs of db-survey groups 11-20 (e-invoice reads, prices, products, stock, orders and delivery
    /// notes, purchasing, customers, web orders, reports, accounting and files) on the database through the SQL Server
    /// stand-in, on the sample shop (SampleShop) and on rows each test makes (codes carry a fresh tag, so reruns on the
    /// same database don't collide).
    /// </summary>
    [Collection("Database")]
    public class CommonFacadeDatosTests
    {
        /// <summary>
        /// The static constructor runs once, before the first test instance is created or any
        /// static member is used, so the resource bridge is registered before any facade call in
        /// this class.
        /// </summary>
        static CommonFacadeDatosTests() { EF4Resources.ResourceBridge.Register(); }

        /// <summary>
        /// Read once when the class is initialised. If App.config has no "MileLioEntities" entry,
        /// the indexer yields null and reading ConnectionString throws, which fails type
        /// initialisation for every test in the class.
        /// </summary>
        static readonly string EntityCs = ConfigurationManager.ConnectionStrings["MileLioEntities"].ConnectionString;

        /// <summary>The facade as the host creates it for the demo user on company 1, branch 1, on the App.config connection.</summary>
        static CommonFacade Facade()
        {
            // ConnectionString is static and shared by all facades, so it is assigned on every
            // call, before the constructor runs, rather than relying on an earlier test having set
            // it.
            CommonFacade.ConnectionString = EntityCs;
            // The facade is bound to SampleShop's user, company and branch; the branch-dependent
            // assertions below (creation branch, price lists, stock by branch) all refer to that
            // branch.
            return new CommonFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal);
        }

        /// <summary>
        /// Convert.ToInt64 turns a null scalar into 0. A lookup that finds no row therefore returns
        /// 0 rather than throwing, while count(*) always yields a number.
        /// </summary>
        static long Long(string sql, params object[] args) => Convert.ToInt64(SampleShop.Sql(sql, args));

        /// <summary>A document type of the given kind (Tipo) and mode (Modo), by code, created once.</summary>
        static long TipoDocumento(string codigo, int tipo, int modo, bool devolucion = false) =>
            Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = @p0", codigo) ?? SampleShop.Id(
                "insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, " +
                "Prefijo, Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, " +
                "Condicion_IVA, Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) " +
                "values (@p1, @p0, @p0, 0, 1, 1, 0, 0, 1, @p0, 1, @p3, 1, 0, 0, 0, 0, 0, 2, getdate(), 0, 1, @p2)", codigo, tipo, modo, devolucion));

        /// <summary>
        /// Inserts only the document header, on company 1, currency 1 and branch 1 with creation
        /// user 2. The serie and numero arguments land in Serie_Interna and Numero_Interno, which
        /// the CFE numbering test later reads back as "A" and 41. Returns the new ID_Documento that
        /// the type-specific rows (Factura, C_Factura_Compra) reuse as their key.
        /// </summary>
        static long Documento(long tipo, DateTime fecha, string serie = null, long numero = 0, long? cliente = null) => SampleShop.Id(
            "insert into Documento (Fecha_Documento, ID_Tipo_Documento, ID_Empresa, ID_Moneda, ID_Sucursal_Emision, Serie_Interna, Numero_Interno, " +
            "Usr_Creacion, Fecha_Creacion, Borrado, Renumerando, ACTIVE_FOR_REPLICATION) values (@p0, @p1, 1, 1, 1, @p2, @p3, 2, getdate(), 0, 0, 0)",
            fecha, tipo, serie, numero);

        /// <summary>An invoice of the given type with one line of SKU 1 at the total; pendiente non-null makes it credit.</summary>
        static long Factura(long tipo, decimal total, DateTime fecha, long? cliente = null, bool suspendida = false, string serie = null, long numero = 0)
        {
            // The document row must exist first because Factura and Factura_Linea are keyed by the
            // same id.
            long id = Documento(tipo, fecha, serie, numero);
            // Each invoice gets a till session row of its own, with Tipo_Arqueo 0 and cash
            // register 1, which is referenced below as the invoice's opening session.
            long apertura = SampleShop.Id("insert into Arqueo_Caja (Fecha, Monto_Diferencia, Tipo_Arqueo, ID_Caja, ID_USR_RESPONSABLE, ACTIVE_FOR_REPLICATION, " +
                "Usr_Creacion, Fecha_Creacion, Estado_Auditoria) values (getdate(), 0, 0, 1, 2, 0, 2, getdate(), 0)");
            // Parameter map: @p0 id, @p1 total, @p2 fecha, @p3 cliente, @p4 apertura, @p5
            // suspendida. Monto, Total_Final_Iva_Incl and Total_Neto_Sin_IVA all equal the total
            // with zero tax, so an invoice of 250 adds exactly 250 to any sum of these columns.
            // Cashier and seller are both user 2, and the due date equals the document date.
            SampleShop.Sql("insert into Factura (ID_Documento, ID_Sucursal_Factura, Monto, Total_Impuestos, Total_Descuentos, Total_Descuentos_Sin_Iva, " +
                "Total_Final_Iva_Incl, Redondeo, Recargo, Descuento, Dto_Promo_Reglas, Ptaje_Dto_Total, Extornada, Ingreso_Manual, Suspendida, Tipo, " +
                "Fecha_Vencimiento, ID_Usuario_Cajero, ID_Usuario_Vendedor, ID_Cliente, Valor_Cotizacion, ID_ARQUEO_APERTURA, Total_Neto_Sin_IVA, " +
                "Total_Dto_Usuario_SIN_IVA, Total_Dto_Promo_Financieras_IVA_INC, Total_Dto_Promo_Reglas_SIN_IVA, Total_Dto_Promo_Reglas_IVA_inc, " +
                "Factor_Puntos_Generados, Comision_Vendedor, ACTIVE_FOR_REPLICATION) " +
                "values (@p0, 1, @p1, 0, 0, 0, @p1, 0, 0, 0, 0, 0, 0, 0, @p5, 0, @p2, 2, 2, @p3, 1, @p4, @p1, 0, 0, 0, 0, 0, 0, 0)",
                id, total, fecha, cliente, apertura, suspendida);
            // The single line is one unit of company SKU 1 at a unit price equal to the total,
            // with no tax or discount. Line and header therefore agree, e.g. total 610 gives a
            // line of 1 × 610.
            SampleShop.Sql("insert into Factura_Linea (ID_Facura, ID_SKU_Empresa, Cantidad, Descuento, Precio_Unitario, Impuesto, Total_Linea, ID_Unidad_Venta, " +
                "Precio_Manual, Es_Saldo, Usr_Creacion, Fecha_Creacion, Costo_SKU, Precio_Unitario_Lista, Dto_Promo_Reglas, Factor_Puntos_Generados) " +
                "values (@p0, 1, 1, 0, @p1, 0, @p1, 1, 0, 0, 2, getdate(), 0, @p1, 0, 0)", id, total);
            // Returns the document id, which is also the invoice's id for the facade calls that
            // take EntityID<Factura>.
            return id;
        }

        /// <summary>
        /// A new SKU of product 1 for company 1 (so that its stock is the test's own), first quality, in units, with an
        /// internal barcode (the SKU views list a SKU once per barcode).
        /// </summary>
        static long NuevoSKUEmpresa()
        {
            // A fresh SKU row of product 1 with stock counting on. It has no movements yet, so
            // every stock query on it starts at 0.
            long sku = SampleShop.Id("insert into SKU (Contabiliza_Stock, ID_Producto, Usr_Creacion, Fecha_Creacion, Borrado) values (1, 1, 1, getdate(), 0)");
            // The company SKU references the new SKU and uses unit 1 for stock and sale and
            // quality 1. Its id is what the facade's stock, price and order calls take as
            // IDSKUEmpresa.
            long id = SampleShop.Id("insert into SKU_Empresa (ID_SKU, Es_Saldo, Estado, ID_Producto_Empresa, ID_Empresa, ID_Unidad_Stock, ID_Unidad_Venta, ID_Calidad, " +
                "ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion, Borrado) values (@p0, 0, 0, 1, 1, 1, 1, 1, 1, 1, getdate(), 0)", sku);
            // The barcode value carries a fresh tag, so repeated runs never insert the same
            // barcode twice.
            SampleShop.Sql("insert into Codigo_Barra (Codigo_Barras, Es_Interno, ID_SKU_Empresa, Usr_Creacion, Fecha_Creacion) values (@p0, 1, @p1, 1, getdate())",
                "B" + SampleShop.Tag(), id);
            // Exactly one barcode per new SKU is what lets SkuSel call Single() on the SKU view.
            return id;
        }

        /// <summary>A warehouse of the branch (by default branch 1) with its default location; returns (warehouse, location).</summary>
        static Tuple<long, long> Deposito(string codigo, long sucursal = SampleShop.Sucursal)
        {
            // The warehouse is inserted first because its location needs the warehouse id.
            long dep = SampleShop.Id("insert into Deposito (Codigo, Nombre, Es_Logico, ID_Sucursal, Usr_Creacion, Fecha_Creacion, Borrado, DEPOSITO_CON_INTERFAZ_STOCK, Envio_Web) " +
                          "values (@p0, @p0, 0, @p1, 2, getdate(), 0, 0, 0)", codigo, sucursal);
            // The location is created in aisle, shelving unit and shelf 1; its id is the one the
            // stock calls take as a DepositoUbicacion.
            long ubi = SampleShop.Id("insert into Deposito_Ubicacion (ID_Deposito, ID_Deposito_Pasillo, ID_Deposito_Estanteria, ID_Deposito_Estante, Usr_Creacion, Fecha_Creacion, Borrado) " +
                          "values (@p0, 1, 1, 1, 2, getdate(), 0)", dep);
            // The default location can only be set after the location exists, so the circular
            // reference is closed with an update rather than in the insert.
            SampleShop.Sql("update Deposito set ID_Unicacion_Default = @p1 where ID_Deposito = @p0", dep, ubi);
            // Item1 is the warehouse id, used for stock queries and inventories; Item2 is the
            // location id, used for movements and counts.
            return Tuple.Create(dep, ubi);
        }

        /// <summary>Another branch of company 1 (code and name the tag).</summary>
        static long Sucursal(string tag) => SampleShop.Id("insert into Sucursal (Codigo, Nombre, Outlet_Usa_Presupuesto, Es_Shopping, Tipo_Sucursal, Usa_Cuotas_Internas, " +
            "ID_Direccion, ID_Empresa, ID_Zona, Prioridad_Entrega, Usr_Creacion, Fecha_Creacion, Borrado, Es_Consignacion) " +
            "values (@p0, @p0, 0, 0, 0, 0, 2, 1, 1, 1, 2, getdate(), 0, 0)", tag);

        /// <summary>A supplier with the code, named "Proveedor " + code.</summary>
        static long Proveedor(string codigo)
        {
            // Contact, company data and supplier are inserted in this order because each row needs
            // the id of the one before it.
            long contacto = SampleShop.Id("insert into Datos_Empresa_Contacto (Usr_Creacion, Fecha_Creacion) values (2, getdate())");
            long datos = SampleShop.Id("insert into Datos_Empresa (ID_Contacto, Usr_Creacion, Fecha_Creacion) values (@p0, 2, getdate())", contacto);
            // Es_Proveedor_Plaza is set to 1 and Borrado to 0, so the supplier is found by
            // GetProveedoresByFilters until DeleteProveedor marks it deleted.
            return SampleShop.Id("insert into Proveedor (Codigo, Nombre, ID_Datos_Empresa, Usr_Creacion, Fecha_Creacion, Borrado, Es_Proveedor_Plaza) " +
                "values (@p0, @p1, @p2, 2, getdate(), 0, 1)", codigo, "Proveedor " + codigo, datos);
        }

        /// <summary>
        /// Looks the company SKU up through the facade's own product filter. Single() throws if the
        /// view returns no row or several, for example a SKU with two barcodes.
        /// </summary>
        static SKUEmpresaSelectionData SkuSel(CommonFacade c, long idSkuEmpresa) =>
            c.GetSKUsEmpresaByFilter(new ProductoFilterParam(new List<long> { idSkuEmpresa }), null, null, false).Single();

        /// <summary>
        /// The stock of one company SKU in one warehouse, as a double; assertions compare it to
        /// integer literals such as 6, which convert to double.
        /// </summary>
        static double StockEnDeposito(CommonFacade c, long idSkuEmpresa, long idDeposito) =>
            c.GetConsultaStockSKUEmpresaEnDeposito(SkuSel(c, idSkuEmpresa), idDeposito, false).CantDeposito;

        #region 11. e-invoice reads

        /// <summary>
        /// e-invoice reads, exercised with four invoices in a far-future window.
        /// </summary>
        [Fact]
        public void EFactura_DocumentosSinFirmaYSiguienteNumeroCFE()
        {
            // The facade under test, on the sample shop's user, company and branch.
            var c = Facade();
            // Fixed codes make TipoDocumento reuse these types on later runs instead of inserting
            // duplicates.
            long cfe = TipoDocumento("CFE_FAC_PRUEBA", 0, (int)ModoTipoDocumento.CFE);
            // A second type in contingency mode, which GetFacturasSinFirma lists only when its
            // last argument is true.
            long contingencia = TipoDocumento("CFE_CON_PRUEBA", 0, (int)ModoTipoDocumento.CFE_CONTINGENCIA);
            // Dating the invoices about 70 years ahead, plus up to 100000 seconds (about 27.8
            // hours), puts them later than anything dated at real time. This keeps them the latest
            // CFE invoices for the numbering check and gives the ±1 day query window few foreign
            // rows.
            DateTime fecha = DateTime.Now.AddYears(70).AddSeconds(new Random().Next(100000));
            // sinFirma is the latest of the CFE type, at fecha with serie A and number 41. firmada
            // is one second earlier with no serie, so it cannot be the one GetSiguienteNumeroCFE
            // follows.
            long sinFirma = Factura(cfe, 100, fecha, serie: "A", numero: 41), firmada = Factura(cfe, 200, fecha.AddSeconds(-1));
            // The suspended invoice and the contingency invoice must both be left out of the
            // normal unsigned list, which the assertions below check.
            long suspendida = Factura(cfe, 300, fecha.AddSeconds(-2), suspendida: true), deContingencia = Factura(contingencia, 400, fecha);
            // A CFE_DATA row in state ACEPTADO is what marks firmada as signed; the other three
            // invoices have no CFE data.
            SampleShop.Sql("insert into CFE_DATA (ID_DOCUMENTO, Usr_Creacion, Fecha_Creacion, TIPO_CFE, Estado, ACTIVE_FOR_REPLICATION) values (@p0, 2, getdate(), 101, @p1, 0)",
                firmada, (int)EstadoCFE.ACEPTADO);

            // With false, the unsigned list covers only the non-contingency types in the window,
            // so only sinFirma of the four may appear.
            var normales = c.GetFacturasSinFirma(fecha.AddDays(-1), fecha.AddDays(1), false);
            Assert.Contains(sinFirma, normales);
            Assert.DoesNotContain(firmada, normales);
            Assert.DoesNotContain(suspendida, normales);
            Assert.DoesNotContain(deContingencia, normales);
            // With true, the contingency invoice appears. The Where keeps only that id, so other
            // rows in the window do not disturb the comparison.
            Assert.Equal(new[] { deContingencia }, c.GetFacturasSinFirma(fecha.AddDays(-1), fecha.AddDays(1), true).Where(x => x == deContingencia));

            // The signed check follows the CFE_DATA row written above.
            Assert.True(c.IsDocumentoFirmado(new EntityID<Documento>(firmada)));
            Assert.False(c.IsDocumentoFirmado(new EntityID<Documento>(sinFirma)));

            // Without a signer of its own, the next number follows the latest CFE invoice of the same class (no tax id).
            var siguiente = c.GetSiguienteNumeroCFE(new Factura { TipoDocumento = new TipoDocumento { tModo = 3, EsDevolucion = false } });
            // Worked example: the latest invoice of the class is sinFirma with serie "A" and
            // number 41, so the next is serie "A" and number "42", returned as strings.
            Assert.Equal("A", siguiente.Serie);
            Assert.Equal("42", siguiente.Numero);

            // Rejecting a signed invoice marks its CFE data; an unsigned one has none to reject.
            c.RechazarEFactura(new EntityID<Factura>(firmada));
            // Rejection updates the existing CFE_DATA row's Estado to RECHAZADO; the value is read
            // back as an int and compared to the enum.
            Assert.Equal((int)EstadoCFE.RECHAZADO, Convert.ToInt32(SampleShop.Sql("select Estado from CFE_DATA where ID_DOCUMENTO = @p0", firmada)));
            // ThrowsAny accepts any exception type, since the test fixes only that rejecting an
            // invoice without CFE data fails.
            Assert.ThrowsAny<Exception>(() => c.RechazarEFactura(new EntityID<Factura>(sinFirma)));
        }

        #endregion

        #region 12. Price lists and exchange rates

        /// <summary>
        /// Price lists, activation, replication to another branch, deletion and exchange rates.
        /// </summary>
        [Fact]
        public void ListasDePrecios_HerenciaActivacionReplicaYCotizaciones()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // The tag makes list and branch names unique, so the name filters below return only
            // this run's rows.
            string tag = SampleShop.Tag();
            // A percentage list over list 1: SKU 1 at +10 %, SKU 2 inherited.
            long baseLista = SampleShop.Id("insert into Lista_Precio_Base (ID_Lista_Precio, Usr_Creacion, Fecha_Creacion) values (1, 2, getdate())");
            // A dynamic list based on list 1, active (Estado 1, Activa 1), in currency 1. Its only
            // own price is the percentage row inserted next, so all other SKUs fall through to the
            // base list.
            long lista = SampleShop.Id("insert into Lista_Precio (Nombre, Descripcion, ID_Empresa, Estado, Tipo_Lista, Tipo_Precios, Tipo_Redondeo, ID_Lista_Precio_Base, " +
                "ID_Moneda, ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion, Borrado, Activa) values (@p0, 'Mayoristas', 1, 1, 0, @p1, 0, @p2, 1, 1, 2, getdate(), 0, 1)",
                "Lista " + tag, (int)TipoPreciosLista.Dinamico, baseLista);
            // Porcentaje 10 with Precio 0 on company SKU 1 means the price derives from the base
            // price rather than a fixed amount.
            SampleShop.Sql("insert into Precio_SKU (Porcentaje, Precio, ID_Lista_Precio, ID_SKU_Empresa, Usr_Creacion, Fecha_Creacion) values (10, 0, @p0, 1, 2, getdate())", lista);

            // The third argument true returned the list here, but after deactivation it returns
            // nothing while false still finds it, so true limits the search to active lists.
            Assert.Equal(lista, c.GetListasPreciosByFilters("Lista " + tag, null, true).Single().ID);
            // Loads the list with every SKU resolved; both price lookups below read from this
            // loaded object, not from the database.
            var cargada = c.GetListaPreciosWithAllSKUsLoaded(lista, true, null);
            // Worked: SKU 1 is 500 on list 1, and 500 × 1.10 = 550.
            Assert.Equal(550m, c.GetPrecioRealSKUEmpresa(cargada, SampleShop.SKUEmpresa1));
            // SKU 2 has no row on the new list, so it inherits list 1's 1200 unchanged.
            Assert.Equal(1200m, c.GetPrecioRealSKUEmpresa(cargada, SampleShop.SKUEmpresa2));
            // The static full-list view is indexed by company SKU id and gives the same inherited
            // 1200.
            Assert.Equal(1200m, CommonFacade.GetPreciosListaCompleta(cargada).Precios[SampleShop.SKUEmpresa2].Precio);

            // Passing false deactivates the list; the next two assertions show the effect on the
            // active-only and all-lists searches.
            c.ActivarListaDePrecios(new EntityID<ListaPrecio>(lista), false);
            Assert.Empty(c.GetListasPreciosByFilters("Lista " + tag, null, true));
            // Assert.Single with false: the deactivated list still exists and is found once.
            Assert.Single(c.GetListasPreciosByFilters("Lista " + tag, null, false));

            // The branch's lists in search order, and the prices a branch sells at.
            Assert.Equal(SampleShop.ListaPrecio, c.GetPrimeraListaPrecioSucursalVigente(new EntityID<Sucursal>(SampleShop.Sucursal)).IDListaPrecio);
            // Prices at branch 1 for both sample SKUs, each selected through the facade's product
            // filter.
            var precios = c.GetPreciosSKU(new List<SKUEmpresaSelectionData> { SkuSel(c, SampleShop.SKUEmpresa1), SkuSel(c, SampleShop.SKUEmpresa2) }, SampleShop.Sucursal);
            // Sorting by company SKU id puts SKU 1 first (500) and SKU 2 second (1200); the
            // expectation assumes SKU 1's id is the lower.
            Assert.Equal(new[] { 500m, 1200m }, precios.OrderBy(p => p.IDSKUEmpresa).Select(p => p.Precio));

            // Another branch gets branch 1's lists.
            long otra = Sucursal(tag);
            // Copies branch 1's list assignments to the new branch.
            c.ReplicarListaDePreciosSucursal(new EntityID<Sucursal>(SampleShop.Sucursal), new List<EntityID<Sucursal>> { new EntityID<Sucursal>(otra) });
            // The new branch ends with exactly one list, the sample shop's, so branch 1 has that
            // single list.
            Assert.Equal(new[] { SampleShop.ListaPrecio }, c.GetListasPreciosSucursal(otra).Select(x => x.IDListaPrecio));
            // The single-list lookup finds the copied assignment by branch and list.
            Assert.NotNull(c.GetListaPrecioSucursal(otra, SampleShop.ListaPrecio));

            // A list in use by a branch or a base of another can't be deleted; a free one can.
            Assert.Throws<BusinessException>(() => c.DeleteListaPrecio(new EntityID<ListaPrecio>(SampleShop.ListaPrecio)));
            // A list with no base and no branch assignment, which DeleteListaPrecio accepts.
            long libre = SampleShop.Id("insert into Lista_Precio (Nombre, ID_Empresa, Estado, Tipo_Lista, Tipo_Precios, Tipo_Redondeo, ID_Moneda, ACTIVE_FOR_REPLICATION, " +
                "Usr_Creacion, Fecha_Creacion, Borrado, Activa) values (@p0, 1, 1, 0, 0, 0, 1, 1, 2, getdate(), 0, 1)", "Libre " + tag);
            // Unlike the supplier deletion further down, this removes the row itself.
            c.DeleteListaPrecio(new EntityID<ListaPrecio>(libre));
            // A count of 0 shows the row was physically deleted, not flagged.
            Assert.Equal(0L, Long("select count(*) from Lista_Precio where ID_Lista_Precio = @p0", libre));

            // Dollar rates: the branch's latest at the date, the interbank one, and none before the first.
            var dolar = new EntityID<Moneda>(3);
            // Currency 3 is the dollar here; its latest rate for the branch at today's date buys
            // at 40.
            Assert.Equal(40m, c.GetCotizacionMoneda(dolar, DateTime.Today).Compra);
            // The interbank USD rate of the day is 41, separate from the branch rate above.
            Assert.Equal(41m, c.GetCotizacionInterbancariaUSD(DateTime.Today).Valor);
            // Worked: 100 in currency 3 at the interbank rate of 41 gives 4100 in currency 1.
            Assert.Equal(4100m, c.GetPrecioCotizacionInterbancaria(100, dolar, new EntityID<Moneda>(1)));
            // The current rates include an entry for currency 3.
            Assert.Contains(c.GetCotizacionesActuales(), x => x.IDMoneda == 3);
            // The earliest rate is later than this date, so the lookup has nothing to return and
            // throws.
            Assert.ThrowsAny<Exception>(() => c.GetCotizacionMoneda(dolar, new DateTime(2019, 1, 1)));
        }

        #endregion

        #region 13. Products, SKUs, barcodes, images, import formats

        /// <summary>
        /// Product lookups, numbering, images and import formats.
        /// </summary>
        [Fact]
        public void Productos_BusquedaNumeracionImagenesYFormatos()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // Upper-cased so the product codes built from the tag match the prefixes passed to
            // GetNextNumeroProducto exactly.
            string tag = SampleShop.Tag().ToUpper();

            // Seed product P001 is read by code.
            Assert.Equal("Remera básica", c.GetProductoByCodigo("P001").Nombre);
            // The barcode lookup resolves to the second sample SKU; the three trailing arguments
            // are passed as null, null and false.
            Assert.Equal(SampleShop.SKUEmpresa2, c.GetSKUEmpresaByCodigoBarras(SampleShop.CodigoBarras2, null, null, false).IDSKUEmpresa);
            // Quick search by a lower-case fragment of the name, capped at 10 results; Single
            // picks P001 among whatever else matches.
            var encontrado = c.QuickFindProductos("remera", new EntityID<Sucursal>(SampleShop.Sucursal), 10).Single(x => x.Codigo == "P001");
            Assert.Equal(610m, encontrado.Precio);            // 500 + IVA 22 %

            // The next product number after the highest numeric code of the prefix.
            foreach (string codigo in new[] { "Z" + tag + "007", "Z" + tag + "041", "Z" + tag + "X9" })
                SampleShop.Sql("insert into Producto (Codigo_Interno, Nombre, Requiere_Talle, Cambiar_Desc, Cambiar_Precio, Usa_Lote, Stock_A_Nivel_Producto, " +
                    "Contabiliza_Stock_Defecto, Temporalidad, ID_Tipo_Producto, ID_Unidad_Gestion, ID_Unidad_Medida, ID_Unidad_Vta_Defecto, ID_Unidad_Stock_Defecto, " +
                    "Temporada_A_Nivel_Producto, Usr_Creacion, Fecha_Creacion, Borrado, Habilitado_Canales_Web, Estadistica_Reportes) " +
                    "values (@p0, @p0, 0, 0, 0, 0, 0, 1, 0, 1, 1, 1, 1, 1, 0, 2, getdate(), 0, 0, 1)", codigo);
            // Worked: the prefix's codes end in 007, 041 and X9. X9 is not numeric and is skipped,
            // the highest number is 41, so the next is 42, padded to three digits as "042".
            Assert.Equal("042", c.GetNextNumeroProducto("Z" + tag));
            // A prefix with no products starts the numbering at "000".
            Assert.Equal("000", c.GetNextNumeroProducto("Y" + tag));

            // An image saved and made a product's main one is read back whole and as thumbnail; while in use it can't go.
            var img = new ImagenSelectionData { Nombre = "foto" + tag + ".jpg", CategoriaStr = "PRODUCTO", Formato = FormatoImagen.RASTER,
                Img = new byte[] { 1, 2, 3, 4 }, Thumbnail = new byte[] { 9 } };
            // Saving assigns img.ID, which every following image call uses.
            c.SaveImagen(img);
            // The product coded with suffix 041 inserted above is the one whose main image is set.
            long idProducto = c.GetProductoByCodigo("Z" + tag + "041").IDProducto;
            // Links the saved image to the product as its main image.
            c.SetImagenProducto(new EntityID<Producto>(idProducto), new EntityID<Imagen>(img.ID));
            // The link is stored in the product row's ID_Imagen_Principal, read back directly.
            Assert.Equal(img.ID, Long("select ID_Imagen_Principal from Producto where ID_Producto = @p0", idProducto));
            // The full image comes back as the exact bytes saved.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, c.GetFullSizeImage(img.ID));
            // Thumbnails come back in a dictionary keyed by image id, holding the separate
            // thumbnail bytes rather than the full image.
            Assert.Equal(new byte[] { 9 }, c.GetThumbnailImages(new List<long> { img.ID })[img.ID]);
            // The name search within the PRODUCTO category matches on the tagged name prefix.
            Assert.Contains(c.GetImagenesByNombre(CategoriaImagen.PRODUCTO, "foto" + tag), x => x.ID == img.ID);
            // A non-null result is the refusal: the image is still the product's main image.
            Assert.NotNull(c.CheckDeleteImagen(new EntityID<Imagen>(img.ID)));

            // An import format is kept by type.
            c.SaveDataImportFormat(new DataImportFormat { Name = "Formato " + tag, Type = DataImportType.FormatoCSVProducto, Fields = "ProductoCodigo", FieldSeparator = ";" });
            // Formats are listed by import type, so the new one appears under FormatoCSVProducto.
            Assert.Contains(c.GetAllDataImportFormats(DataImportType.FormatoCSVProducto), x => x.Name == "Formato " + tag);
        }

        #endregion

        #region 14. Stock: compensation, transfers, loans, inventories

        /// <summary>
        /// Stock compensation, transfer, loan and return, and a count that is regularised.
        /// </summary>
        [Fact]
        public void Stock_CompensacionTransferenciaPrestamoEInventario()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU, so every figure below starts from zero stock.
            long sku = NuevoSKUEmpresa();
            // A second warehouse on branch 1; Item1 is its id, Item2 its location.
            var otro = Deposito("D" + SampleShop.Tag());

            // Books 10 units into location 1, which belongs to the sample shop's warehouse, as the
            // next assertions show.
            c.RealizarCompensacionStock(new Dictionary<long, double> { { sku, 10 } }, new EntityID<DepositoUbicacion>(1), "alta");
            // Moves 4 of those 10 from location 1 to the new warehouse's location.
            c.RealizarTransferenciaEntreDepositos(new Dictionary<long, double> { { sku, 4 } }, new EntityID<DepositoUbicacion>(1),
                new EntityID<DepositoUbicacion>(otro.Item2), "traslado");
            // Worked: 10 booked − 4 transferred = 6 left in the sample warehouse.
            Assert.Equal(6, StockEnDeposito(c, sku, SampleShop.Deposito));
            // The 4 transferred units now sit in the new warehouse.
            Assert.Equal(4, StockEnDeposito(c, sku, otro.Item1));
            // Both warehouses belong to branch 1, so the branch-wide query gives 6 + 4 = 10.
            Assert.Equal(10, c.GetConsultaStockSKUEmpresa(SkuSel(c, sku), SampleShop.Sucursal, false).CantDeposito);

            // Two units lent to the customer at the list price leave the warehouse and come back to the branch's sales warehouse.
            SampleShop.Sql("insert into Precio_SKU (Porcentaje, Precio, ID_Lista_Precio, ID_SKU_Empresa, Usr_Creacion, Fecha_Creacion) values (0, 700, 1, @p0, 2, getdate())", sku);
            // One entry per unit lent, so two entries lend two units; each names the SKU and
            // customer 1.
            var articulos = Enumerable.Range(0, 2).Select(_ => new PrestamoMercaderiaSelectionData { IDSKUEmpresa = sku, IDCliente = 1 }).ToList();
            // Lends from the sample warehouse at location 1, priced in currency 1 at the branch's
            // list.
            c.RealizarPrestamo(articulos, new EntityID<Cliente>(1), new EntityID<Usuario>(SampleShop.Usuario), new EntityID<Sucursal>(SampleShop.Sucursal),
                new EntityID<Deposito>(SampleShop.Deposito), new EntityID<DepositoUbicacion>(1), "prueba", new EntityID<Moneda>(1));
            // Worked: 6 − 2 lent = 4.
            Assert.Equal(4, StockEnDeposito(c, sku, SampleShop.Deposito));
            // The Where keeps only this SKU's loans, since customer 1 may have others from earlier
            // runs.
            var prestamos = c.GetPrestamosByFilter(null, new EntityID<Cliente>(1), null, null, true).Where(p => p.IDSKUEmpresa == sku).ToList();
            // One loan row per unit lent, so the two entries give two rows.
            Assert.Equal(2, prestamos.Count);
            // Each loan is priced at 700, the list 1 price inserted for this SKU.
            Assert.All(prestamos, p => Assert.Equal(700m, p.PrecioUnitario));
            // The loan ids returned below are the ones sent back in the next call.
            var ids = prestamos.Select(p => new EntityID<PrestamoMercaderia>(p.ID)).ToList();
            // Returns both loans to branch 1's sales warehouse.
            c.DevolverPrestamo(ids, new EntityID<Sucursal>(SampleShop.Sucursal));
            // Worked: 4 + 2 returned = 6 again.
            Assert.Equal(6, StockEnDeposito(c, sku, SampleShop.Deposito));
            // With true the filter lists only loans still out, so the returned ones are gone.
            Assert.DoesNotContain(c.GetPrestamosByFilter(null, new EntityID<Cliente>(1), null, null, true), p => p.IDSKUEmpresa == sku);
            // Returning the same loans a second time is refused.
            Assert.Throws<BusinessException>(() => c.DevolverPrestamo(ids, new EntityID<Sucursal>(SampleShop.Sucursal)));

            // A count of the other warehouse finds 3 of the 4: regularising it books the difference and closes the count.
            var inventario = new Inventario { IDDeposito = otro.Item1, IDDepositoUbicacion = otro.Item2, IDUsuarioResponsable = SampleShop.Usuario,
                IDUnidadGestion = 1, FechaInicio = DateTime.Now };
            // The line records the expected 4 and the counted 3; the same list is passed to both
            // save and regularise.
            var lineas = new List<InventarioSKUSelectionData> { new InventarioSKUSelectionData { IDSKUEmpresa = sku, CantidadTeorica = 4, CantidadContada = 3 } };
            // Saves the count still open, with its lines.
            c.SaveInventarioNoFinalizado(inventario, lineas);
            // With true only open counts of the warehouse are listed; exactly one exists for this
            // new warehouse.
            var abierto = c.GetInventariosByFilter(null, null, new EntityID<Deposito>(otro.Item1), true).Single();
            // The open count's header carries the counted total of 3.
            Assert.Equal(3, abierto.CantidadContada);
            // The open count's lines hold the same counted 3.
            Assert.Equal(3, c.GetInvetarioSKUs(new EntityID<Inventario>(abierto.ID)).Single().CantidadContada);
            // Regularising books the gap between expected and counted and closes the count.
            c.RegularizarInventario(new EntityID<Inventario>(abierto.ID), lineas, "recuento");
            // Worked: 4 − 1 booked as the difference = 3.
            Assert.Equal(3, StockEnDeposito(c, sku, otro.Item1));
            // The regularised count is no longer open.
            Assert.Empty(c.GetInventariosByFilter(null, null, new EntityID<Deposito>(otro.Item1), true));
            // The last stock closing of the warehouse lists this SKU at 3.
            Assert.Equal(3, c.GetUltimoCierreStock(otro.Item1, true).SKUs.Single().Cantidad);
        }

        /// <summary>
        /// An open count that starts tomorrow blocks today's movements.
        /// </summary>
        [Fact]
        public void Stock_UnInventarioAbiertoFrenaLosMovimientosAnterioresASuInicio()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU, so its stock starts at zero.
            long sku = NuevoSKUEmpresa();
            // A new warehouse, so no other count or movement touches it.
            var dep = Deposito("I" + SampleShop.Tag());
            // The count starts one day ahead, so any movement made now is dated before its start.
            c.SaveInventarioNoFinalizado(new Inventario { IDDeposito = dep.Item1, IDDepositoUbicacion = dep.Item2, IDUsuarioResponsable = SampleShop.Usuario,
                IDUnidadGestion = 1, FechaInicio = DateTime.Now.AddDays(1) }, new List<InventarioSKUSelectionData>());

            // A movement dated before the open count's start is refused.
            var alta = new Dictionary<long, double> { { sku, 1 } };
            // Today's compensation into that warehouse's location is refused, with a message
            // naming the open count.
            Assert.Contains("inventario abierto", Assert.Throws<BusinessException>(() =>
                c.RealizarCompensacionStock(alta, new EntityID<DepositoUbicacion>(dep.Item2), "alta")).Message);
            // The refused movement booked nothing, so the stock stays at 0.
            Assert.Equal(0, StockEnDeposito(c, sku, dep.Item1));
        }

        /// <summary>
        /// Dato6 set to "TOTAL" marks a total count; null leaves it partial.
        /// </summary>
        [Fact]
        public void Stock_UnInventarioTotalAbiertoFrenaOtroTotalPeroUnoParcialNo()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A fresh warehouse, so the only open counts are the ones made here.
            var dep = Deposito("T" + SampleShop.Tag());
            // Builds a count on the warehouse starting now, differing only in Dato6.
            Func<string, Inventario> inventario = dato6 => new Inventario { IDDeposito = dep.Item1, IDDepositoUbicacion = dep.Item2,
                IDUsuarioResponsable = SampleShop.Usuario, IDUnidadGestion = 1, FechaInicio = DateTime.Now, Dato6 = dato6 };

            // An open partial count lets a total count start; that open total count stops a second one.
            c.SaveInventarioNoFinalizado(inventario(null), new List<InventarioSKUSelectionData>());
            // The total count is accepted despite the open partial one.
            c.SaveInventarioNoFinalizado(inventario("TOTAL"), new List<InventarioSKUSelectionData>());
            // A second total count while the first is open is refused.
            Assert.Throws<BusinessException>(() => c.SaveInventarioNoFinalizado(inventario("TOTAL"), new List<InventarioSKUSelectionData>()));
        }

        #endregion

        #region 15. Orders and delivery notes

        /// <summary>
        /// An internal order carried through its delivery note until the goods are received.
        /// </summary>
        [Fact]
        public void PedidosYRemitos_DelPedidoAlRemitoRecibido()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU, so all stock figures here come from this test.
            long sku = NuevoSKUEmpresa();
            // The receiving warehouse belongs to a new branch, so the order runs between two
            // different branches.
            var destino = Deposito("R" + SampleShop.Tag(), Sucursal("S" + SampleShop.Tag()));
            // Puts 10 units in the sample warehouse so the note has stock to ship.
            c.RealizarCompensacionStock(new Dictionary<long, double> { { sku, 10 } }, new EntityID<DepositoUbicacion>(1), "alta");
            // A delivery-note type that takes stock out with the sale type and in with the return type.
            long tipoRemito = TipoDocumento("REMITO_INTERNO_PRUEBA", 1, 0);
            // Turns stock movement on for the note type and sets its two movement types.
            SampleShop.Sql("update Tipo_Documento set Mueve_Stock = 1, ID_Tipo_Movimiento_Stock = 100, ID_Tipo_Movimiento_Stock1 = 101 where ID_Tipo_Documento = @p0", tipoRemito);

            // Another branch orders 5 units from branch 1; asked at the supplying branch, the order is accepted at once.
            var pedido = PedidoConfirmado(c, sku, destino.Item1);
            // The id of the order that PedidoConfirmado saved and confirmed.
            var idPedido = new EntityID<Pedido>(pedido.IDDocumento);
            // PedidoConfirmado already confirmed the order, so a second confirmation is refused
            // with this message.
            Assert.Contains("No se puede confirmar un pedido", Assert.Throws<BusinessException>(() => c.ConfirmarPedidoPorSolicitante(idPedido)).Message);
            // The order is read back in state Confirmado.
            Assert.Equal(EstadoPedido.Confirmado, c.GetPedidosByFilter(idPedido, null, null, null, null, null, null, null, null, false, null, true, null).Single().EstadoPedido);

            // A note is made only of a prepared order.
            Assert.Throws<BusinessException>(() => c.CrearRemitoDePedido(pedido, new EntityID<TipoDocumento>(tipoRemito)));
            // Sets the order's state straight in the table to Finalizado, the state
            // CrearRemitoDePedido accepts after refusing the confirmed one.
            SampleShop.Sql("update Pedido set Estado = @p1 where ID_Pedido = @p0", pedido.IDDocumento, (int)EstadoPedido.Finalizado);
            // Builds the delivery note from the order, using the stock-moving note type.
            var remito = c.CrearRemitoDePedido(pedido, new EntityID<TipoDocumento>(tipoRemito));
            // The note's single line ships the 5 units ordered.
            Assert.Equal(5, remito.Lineas.Single().CantidadEnviar);
            // The id of the new note, used by the confirm, deliver, send and receive calls.
            var idRemito = new EntityID<Remito>(remito.IDDocumento);

            // The QueryHelper loads the note for editing and is disposed once confirmed.
            using (var q = new MileLio.Common.BL.Utils.QueryHelper())
                c.ConfirmarRemito(c.GetRemitoForEdit(idRemito, q));
            // Each step takes the note in the state the one before leaves: confirmed once, received only once sent.
            using (var q = new MileLio.Common.BL.Utils.QueryHelper())
                Assert.Contains("ya está confirmado", Assert.Throws<BusinessException>(() => c.ConfirmarRemito(c.GetRemitoForEdit(idRemito, q))).Message);
            // A confirmed note that has not been sent yet cannot be received.
            Assert.Contains("No se puede recibir", Assert.Throws<BusinessException>(() =>
                c.RecepcionarRemitoCompleto(idRemito, new EntityID<Usuario>(SampleShop.Usuario))).Message);
            // Delivering the note moves its stock out of the sample warehouse.
            c.EntregarRemitos(new List<EntityID<Remito>> { idRemito }, new EntityID<Usuario>(SampleShop.Usuario));
            // Delivering it a second time is refused.
            Assert.Throws<BusinessException>(() => c.EntregarRemitos(new List<EntityID<Remito>> { idRemito }, new EntityID<Usuario>(SampleShop.Usuario)));
            // Worked: 10 − 5 shipped = 5 left in the sample warehouse.
            Assert.Equal(5, StockEnDeposito(c, sku, SampleShop.Deposito));
            // It is sent once printed.
            Assert.Throws<BusinessException>(() => c.EnviarRemitos(new List<EntityID<Remito>> { idRemito }, "en camino"));
            // Setting Fecha_Impresion marks the document as printed, which EnviarRemitos requires.
            SampleShop.Sql("update Documento set Fecha_Impresion = getdate() where ID_Documento = @p0", remito.IDDocumento);
            // Sends the note with the text "en camino".
            c.EnviarRemitos(new List<EntityID<Remito>> { idRemito }, "en camino");
            // Receives the whole note into the destination warehouse.
            c.RecepcionarRemitoCompleto(idRemito, new EntityID<Usuario>(SampleShop.Usuario));

            // The 5 units arrive in the destination warehouse.
            Assert.Equal(5, StockEnDeposito(c, sku, destino.Item1));
            // Receiving the note moves the order on to Remitado.
            Assert.Equal(EstadoPedido.Remitado, c.GetPedidosByFilter(idPedido, null, null, null, null, null, null, null, null, false, null, true, null).Single().EstadoPedido);
            // The text given to EnviarRemitos is stored as the note's description.
            Assert.Equal("en camino", SampleShop.Sql("select Descripcion from Remito where ID_Documento = @p0", remito.IDDocumento));
        }

        /// <summary>
        /// A confirmed order is cancelled.
        /// </summary>
        [Fact]
        public void PedidosYRemitos_UnPedidoConfirmadoSeCancela()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU for the order's line.
            long sku = NuevoSKUEmpresa();
            // The receiving warehouse is on a new branch.
            var destino = Deposito("C" + SampleShop.Tag(), Sucursal("S" + SampleShop.Tag()));
            // The order is saved and confirmed before the cancellation.
            var pedido = PedidoConfirmado(c, sku, destino.Item1);
            // The id of the confirmed order.
            var idPedido = new EntityID<Pedido>(pedido.IDDocumento);

            // Cancels the confirmed order.
            c.CancelarPedido(idPedido);
            // The stored state is read straight from the Pedido table as an int.
            Assert.Equal((int)EstadoPedido.Cancelado, Convert.ToInt32(SampleShop.Sql("select Estado from Pedido where ID_Pedido = @p0", pedido.IDDocumento)));
        }

        /// <summary>An order of 5 units of the SKU from branch 1 to the warehouse's branch, confirmed by the supplying branch.</summary>
        static Pedido PedidoConfirmado(CommonFacade c, long sku, long deposito)
        {
            // The type is looked up by the seed code PEDIDO_INTERNO, which the sample data must
            // hold; if it is missing, Long yields 0. The destination branch is read from the
            // warehouse's own row so that branch and warehouse agree.
            var pedido = new Pedido { IDTipoDocumento = Long("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'PEDIDO_INTERNO'"),
                IDSucursalOrigen = SampleShop.Sucursal, IDSucursalDestino = Long("select ID_Sucursal from Deposito where ID_Deposito = @p0", deposito),
                IDDepositoOrigen = SampleShop.Deposito,
                IDDepositoDestino = deposito, IDDireccion = 1, EstadoPedido = EstadoPedido.PreConfirmado };
            // A single valid line asking for 5 units, the figure the delivery-note test checks.
            pedido.SKUs.Add(new PedidoSKU { IDSKUEmpresa = sku, CantidadPedida = 5, Vigente = true });
            // Saving fills pedido.IDDocumento, which the confirmation and the callers use.
            c.SavePedido(pedido);
            // Called on a facade bound to branch 1, which the callers' assertions show leaves the
            // order Confirmado at once.
            c.ConfirmarPedidoPorSolicitante(new EntityID<Pedido>(pedido.IDDocumento));
            // The saved order is returned with its id, for the callers' follow-up calls.
            return pedido;
        }

        #endregion

        #region 16. Purchasing

        /// <summary>
        /// A purchase order received in two partial deliveries, then reopened, and its supplier
        /// deleted.
        /// </summary>
        [Fact]
        public void Compras_OrdenConEntregasParcialesYProveedores()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU, so the received stock is this test's own.
            long sku = NuevoSKUEmpresa();
            // A tick count is numeric and keeps increasing, so this code is above every earlier
            // numeric supplier code.
            string codigo = DateTime.Now.Ticks.ToString();
            // A supplier with that code.
            long proveedor = Proveedor(codigo);
            // The supplier is found by its code.
            Assert.Equal(proveedor, c.GetProveedoresByFilters(codigo, null, null).Single().ID);
            // Worked: the next number is the highest numeric code plus one, e.g. a code of "1000"
            // gives "1001".
            Assert.Equal((long.Parse(codigo) + 1).ToString(), c.GetNextNumeroProveedor());

            // An order of 8 units, received in two deliveries of 3 and 5 into the sales warehouse.
            var orden = new Orden { Fecha = DateTime.Today, IDProveedor = proveedor, IDSucursalRecepcion = SampleShop.Sucursal };
            // 8 units at 100 each; the order counts as complete once the deliveries add up to 8.
            orden.SKUs.Add(new OrdenSKU { IDSKUEmpresa = sku, Cantidad = 8, PrecioUnitario = 100 });
            // Saving returns the new order id; false is the flag the intake-note saves below pass
            // as true.
            long idOrden = c.SaveOrden(orden, false);
            // Two deliveries, of 3 and then 5 units.
            foreach (double cantidad in new[] { 3d, 5d })
            {
                // The order is reloaded on each pass so the new delivery is added after those
                // already saved.
                var editar = c.GetOrdenForEdit(idOrden);
                // The goods enter through location 1, the sample warehouse.
                var entrega = new OrdenEntregaParcial { IDOrden = idOrden, IDProveedor = proveedor, FechaEstimadaEntrega = DateTime.Today,
                    FechaRecepcionReal = DateTime.Now, NroDocProveedor = "F" + cantidad, IDDepositoUbicacionIngreso = 1 };
                // Each delivery expects and delivers the loop's quantity.
                entrega.SKUs.Add(new OrdenEntregaParcialSKU { IDSKUEmpresa = sku, CantEstimada = cantidad, CantEntregada = cantidad });
                // Adds the delivery to the reloaded order.
                editar.EntregasParciales.Add(entrega);
                // Saving the order with the delivery books it into stock.
                c.SaveOrden(editar, false);
                // Worked: after 3 the order is still open (3 < 8); after 5 more, 3 + 5 = 8 closes
                // it, so Finalizada is true only on the second pass.
                Assert.Equal(cantidad == 5, Convert.ToBoolean(SampleShop.Sql("select Finalizada from Orden where ID_Orden = @p0", idOrden)));
            }
            // Both deliveries, 3 + 5, landed in the sample warehouse.
            Assert.Equal(8, StockEnDeposito(c, sku, SampleShop.Deposito));
            // Two partial deliveries are recorded for the order.
            Assert.Equal(2, c.GetOrdenEntregasParcialesByFilter(new EntityID<Orden>(idOrden), TipoOrden.COMPRA, true, null, null, null, null, null).Count);
            var delProveedor = new EntityID<Proveedor>(proveedor);
            // With true only open orders are listed, so the finished one is absent.
            Assert.Empty(c.GetOrdenesByFilter(null, TipoOrden.COMPRA, true, delProveedor));
            // Reopening the finished order returns true.
            Assert.True(c.AbrirOrden(new EntityID<Orden>(idOrden)));
            // Once reopened, the order is the supplier's only open purchase order.
            Assert.Equal(idOrden, c.GetOrdenesByFilter(null, TipoOrden.COMPRA, true, delProveedor).Single().ID);

            // A deleted supplier is kept for its orders, marked deleted, and no longer found.
            c.DeleteProveedor(delProveedor);
            // The supplier row stays with Borrado set, so the orders that reference it remain
            // valid.
            Assert.True(Convert.ToBoolean(SampleShop.Sql("select Borrado from Proveedor where ID_Proveedor = @p0", proveedor)));
            // The deleted supplier is no longer found by its code.
            Assert.Empty(c.GetProveedoresByFilters(codigo, null, null));
        }

        /// <summary>
        /// Refused deliveries leave stock untouched, and a repeated intake-note number asks for
        /// confirmation.
        /// </summary>
        [Fact]
        public void Compras_RechazaEntregasSinRecepcionOAnterioresALaOrdenYRemitosDeIngresoRepetidos()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU and a supplier coded by ticks.
            long sku = NuevoSKUEmpresa(), proveedor = Proveedor(DateTime.Now.Ticks.ToString());
            // An order dated today for 4 units.
            var orden = new Orden { Fecha = DateTime.Today, IDProveedor = proveedor, IDSucursalRecepcion = SampleShop.Sucursal };
            // A single line of 4 units at 100.
            orden.SKUs.Add(new OrdenSKU { IDSKUEmpresa = sku, Cantidad = 4, PrecioUnitario = 100 });
            // The order is saved before any delivery is added.
            long idOrden = c.SaveOrden(orden, false);
            // Each call reloads the order and adds one delivery of all 4 units with the given
            // dates, without saving it.
            Func<DateTime, DateTime?, Orden> conEntrega = (estimada, recibida) =>
            {
                var editar = c.GetOrdenForEdit(idOrden);
                var entrega = new OrdenEntregaParcial { IDOrden = idOrden, IDProveedor = proveedor, FechaEstimadaEntrega = estimada, FechaRecepcionReal = recibida,
                    NroDocProveedor = "F1", IDDepositoUbicacionIngreso = 1 };
                entrega.SKUs.Add(new OrdenEntregaParcialSKU { IDSKUEmpresa = sku, CantEstimada = 4, CantEntregada = 4 });
                editar.EntregasParciales.Add(entrega);
                return editar;
            };
            // A delivery with no reception date is refused.
            Assert.Contains("Falta la fecha de recepción", Assert.Throws<BusinessException>(() => c.SaveOrden(conEntrega(DateTime.Today, null), false)).Message);
            // A delivery expected the day before the order's date is refused.
            Assert.Contains("anterior al", Assert.Throws<BusinessException>(() => c.SaveOrden(conEntrega(DateTime.Today.AddDays(-1), DateTime.Now), false)).Message);
            // Neither refused save booked any stock.
            Assert.Equal(0, StockEnDeposito(c, sku, SampleShop.Deposito));

            // An intake note repeating the supplier's note number asks for confirmation.
            string nro = "R" + SampleShop.Tag();
            // Each call builds a new one-unit order carrying the same supplier note number.
            Func<Orden> remitoIngreso = () =>
            {
                var r = new Orden { Fecha = DateTime.Today, IDProveedor = proveedor, IDSucursalRecepcion = SampleShop.Sucursal, NroOrdenProveedor = nro };
                r.SKUs.Add(new OrdenSKU { IDSKUEmpresa = sku, Cantidad = 1, PrecioUnitario = 100 });
                return r;
            };
            // The first intake note, saved with true, is accepted.
            c.SaveOrden(remitoIngreso(), true);
            // The repeat fails with ExceptionType BusinessConfirm, i.e. a question for the user
            // rather than a plain refusal.
            Assert.Equal(ExceptionType.BusinessConfirm, Assert.Throws<BusinessException>(() => c.SaveOrden(remitoIngreso(), true)).ExceptionType);
        }

        /// <summary>
        /// A purchase invoice can be deleted only when unpaid, and deleting it reverses its stock.
        /// </summary>
        [Fact]
        public void Compras_FacturaDeCompraSeBorraSoloImpagaYDeshaceSuStock()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A new SKU, so the stock checked at the end is only this invoice's.
            long sku = NuevoSKUEmpresa();
            // A purchase invoice of 2 units, paid in cash at an old till session, due in one instalment of which 720 are paid.
            long doc = Documento(TipoDocumento("FAC_COMPRA_PRUEBA", 7, 0), DateTime.Now, "C", DateTime.Now.Ticks % 1000000);
            // Ties the document to the sample shop's POS.
            SampleShop.Sql("update Documento set ID_POS = @p1 where ID_Documento = @p0", doc, SampleShop.POS);
            // A till session dated 2001-01-01, a session other than the current one.
            long aperturaVieja = SampleShop.Id("insert into Arqueo_Caja (Fecha, Monto_Diferencia, Tipo_Arqueo, ID_Caja, ID_USR_RESPONSABLE, ACTIVE_FOR_REPLICATION, " +
                "Usr_Creacion, Fecha_Creacion, Estado_Auditoria) values ('2001-01-01', 0, 0, 1, 2, 0, 2, getdate(), 0)");
            // Worked: net 1000 plus tax 220 gives a total of 1220; 500 still pending means 1220 −
            // 500 = 720 has been paid.
            SampleShop.Sql("insert into C_Factura_Compra (ID_Documento, Monto, Total_Impuestos, Total_Descuentos, Total_Final_Iva_Incl, Importe_Pendiente, Redondeo, Recargo, " +
                "Descuento1, Descuento2, Descuento3, Ptaje_Total_Dto, ID_Sucursal_Imputacion, Aprobada, Fecha_Vencimiento, ID_Usuario_Cajero, Valor_Cotizacion, " +
                "ID_ARQUEO_APERTURA, ACTIVE_FOR_REPLICATION) values (@p0, 1000, 220, 0, 1220, 500, 0, 0, 0, 0, 0, 0, 1, 1, getdate(), 2, 1, @p1, 1)", doc, aperturaVieja);
            // Two units at 500 with 22 % tax make a line total of 1220, matching the header.
            SampleShop.Sql("insert into C_Factura_Compra_Linea (ID_Factura_Compra, ID_SKU_Empresa, Cantidad, Descuento1, Descuento2, Descuento3, Ptaje_Total_Dto, " +
                "Precio_Unitario_Lista, Precio_Unitario, Impuesto, Total_Linea, ID_Unidad_Venta, Precio_Manual, Nro_Orden_Compra, Alerta_Precio_Enviada, Usr_Creacion, " +
                "Fecha_Creacion) values (@p0, @p1, 2, 0, 0, 0, 0, 500, 500, 22, 1220, 1, 0, 0, 0, 2, getdate())", doc, sku);
            // The 720 paid, in currency 1.
            SampleShop.Sql("insert into C_Factura_Compra_Medio_Pago (Monto, ID_Factura_Compra, ID_Moneda, Valor_Cotizacion, ID_Tipo_Medio_Pago, Usr_Creacion, Fecha_Creacion) " +
                "values (720, @p0, 1, 1, 1, 2, getdate())", doc);
            // A single instalment of 1220, of which 720 is paid.
            SampleShop.Sql("insert into C_FACTURA_COMPRA_VENCIMIENTO (ID_Factura_Compra, CUOTA, TOTAL_CUOTAS, Monto, Monto_Pago, FECHA_VENCIMIENTO, ID_Sucursal_Imputacion, " +
                "ACTIVE_FOR_REPLICATION, Usr_Creacion, Fecha_Creacion) values (@p0, 1, 1, 1220, 720, getdate(), 1, 1, 2, getdate())", doc);
            // The 2 units it brought into the sales warehouse.
            c.RealizarCompensacionStock(new Dictionary<long, double> { { sku, 2 } }, new EntityID<DepositoUbicacion>(1), "compra");
            // Links the new SKU's stock movements to the invoice's document; the SKU is new, so
            // only the compensation just booked is affected.
            SampleShop.Sql("update Movimiento_Stock set ID_Documento = @p0 where ID_SKU_Empresa = @p1", doc, sku);
            // The invoice id for EliminarFacturaCompra.
            var id = new EntityID<FacturaCompra>(doc);

            // Paid in part: kept. Unpaid but paid at another till session: deleted only when asked to.
            Assert.Contains("paga (recibo **)", Assert.Throws<BusinessException>(() => c.EliminarFacturaCompra(id, true)).Message);
            // Setting the pending amount to the full total makes the invoice count as unpaid.
            SampleShop.Sql("update C_Factura_Compra set Importe_Pendiente = Total_Final_Iva_Incl where ID_Documento = @p0", doc);
            // With false, an invoice from another till session is refused.
            Assert.Contains("otra caja", Assert.Throws<BusinessException>(() => c.EliminarFacturaCompra(id, false)).Message);
            // With true, the same invoice is deleted.
            c.EliminarFacturaCompra(id, true);

            // The invoice row is gone.
            Assert.Equal(0L, Long("select count(*) from C_Factura_Compra where ID_Documento = @p0", doc));
            // Its instalment rows are gone too.
            Assert.Equal(0L, Long("select count(*) from C_FACTURA_COMPRA_VENCIMIENTO where ID_Factura_Compra = @p0", doc));
            // Worked: the 2 units it brought in are taken out again, 2 − 2 = 0.
            Assert.Equal(0, StockEnDeposito(c, sku, SampleShop.Deposito));
        }

        #endregion

        #region 17. Customers, CRM, employees

        /// <summary>
        /// A retail customer is created, found, mailed, followed up in CRM and turned into an
        /// employee.
        /// </summary>
        [Fact]
        public void Clientes_AltaBusquedaCRMYPasajeAEmpleado()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // The tag keeps the customer's name unique, so the searches below return only this
            // run's customer.
            string tag = SampleShop.Tag();
            var cliente = new ClienteFinalRetail { Nombre = "Nora" + tag, Apellido = "Prueba", IDTipoDocIdentidad = 1, DocumentoIdentidad = "00" + tag.GetHashCode(),
                IDEmpresa = SampleShop.Empresa };
            // Saving returns the new customer id.
            long id = c.SaveClienteFinalRetail(cliente);
            // The customer records the facade's branch as its creation branch.
            Assert.Equal(SampleShop.Sucursal, c.GetClienteRetailByID(id).IDSucursalCreacion);
            // The filter by name finds exactly this customer.
            Assert.Equal(id, c.GetClientesRetailByFilters("Nora" + tag, null, null, null, null).Single().ID);
            // The quick search matches the lower-cased name and returns the full name as first
            // name, a space and surname.
            Assert.Equal("Nora" + tag + " Prueba", c.QuickFindClientesRetail("nora" + tag, 10).Single().FullNombre);
            // Stores the customer's mail.
            c.UpdateMailCliente(new EntityID<Cliente>(id), "nora@example.com");
            // The mail reads back as stored.
            Assert.Equal("nora@example.com", c.GetMailCliente(id));

            // A call-back is noted as the customer's open issue.
            c.CRMLlamadosVolverALlamar(new EntityID<Cliente>(id), DateTime.Today.AddDays(-1), "volver a llamar");
            // Issues from the past week include the call-back noted yesterday.
            Assert.Contains(c.CRMGetAsuntosClientes(DateTime.Today.AddDays(-7), null), a => a.IDCliente == id);

            // The customer becomes employee number last + 1 with a user of its own.
            int numero = (int)c.GetLastNumberEmp() + 1;
            // The customer passed in is the one reloaded by the filter; the user is named "u" plus
            // the tag, with password "clave".
            c.ConvertirCliAEmp(c.GetClientesRetailByFilters("Nora" + tag, null, null, null, null).Single(), numero, 1, "u" + tag, "clave");
            // The employee is read by the customer's own id.
            var empleado = c.GetEmpleadoByID(id);
            // The employee carries the number passed in.
            Assert.Equal(numero, empleado.NumeroEmpleado);
            // A user row linked to the customer id is created with the given name.
            Assert.Equal("u" + tag, SampleShop.Sql("select Nombre_Usuario from Usuario where ID_Cliente = @p0", id));
            // The last employee number is now the one just assigned.
            Assert.Equal(numero, c.GetLastNumberEmp());
        }

        /// <summary>
        /// Only a customer without invoices can be deleted.
        /// </summary>
        [Fact]
        public void Clientes_SeBorraSoloElClienteSinFacturas()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // The tag keeps both customers' names and documents unique.
            string tag = SampleShop.Tag();
            // Creates a retail customer whose name and identity document both carry the tag.
            Func<string, long> alta = nombre => c.SaveClienteFinalRetail(new ClienteFinalRetail { Nombre = nombre + tag, Apellido = "Prueba", IDTipoDocIdentidad = 1,
                DocumentoIdentidad = nombre + tag, IDEmpresa = SampleShop.Empresa });
            // Two customers, one of which gets an invoice next.
            long conFactura = alta("Con"), sinNada = alta("Sin");
            // An invoice of 100 for the first customer, now.
            Factura(SampleShop.TipoDocumentoFactura, 100, DateTime.Now, conFactura);

            // The customer with an invoice is refused, with a message naming the invoices.
            Assert.Contains("tiene facturas", Assert.Throws<BusinessException>(() => c.DeleteCliente(new EntityID<Cliente>(conFactura))).Message);
            // The customer with nothing is deleted.
            c.DeleteCliente(new EntityID<Cliente>(sinNada));
            // Listing every customer and keeping only these two ids leaves just the invoiced one.
            Assert.Equal(new[] { conFactura }, c.GetClientesRetailByFilters(null, null, null, null, null).Select(x => x.ID).Where(x => x == conFactura || x == sinNada));
        }

        #endregion

        #region 18. Web orders

        /// <summary>
        /// A web order made from an invoice: notes, pickup branch, a flagged line, OMS settings and
        /// cancellation.
        /// </summary>
        [Fact]
        public void OrdenesWeb_ObservacionesRetiroAlertaYCancelacion()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // The order number carries a fresh tag so the lookup by number finds only this order.
            string numero = "WEB-" + SampleShop.Tag();
            // An invoice of 610 to turn into a web order.
            long factura = Factura(SampleShop.TipoDocumentoFactura, 610, DateTime.Now);
            // Registers the invoice as a web order under that number.
            c.AddFacturaToOMS(new EntityID<Factura>(factura), numero, false);
            // The lookup by number finds exactly this order.
            var orden = c.GetOrdenesWebByFilter(ordenNumber: numero).Single();
            var idOrden = new EntityID<OrdenWeb>(orden.ID);

            // Stores the order's observation text.
            c.GuardarObservacionesOrdenWeb("entregar de tarde", idOrden);
            // Sets branch 1 as the pickup branch.
            c.CambiarSucursalRetiroOrdenWeb(idOrden, new EntityID<Sucursal>(SampleShop.Sucursal));
            // The pickup branch is stored on the Orden_Web row.
            Assert.Equal(SampleShop.Sucursal, Long("select ID_Sucursal_Retiro from Orden_Web where ID_Orden_Web = @p0", orden.ID));
            // The observation is stored on the same row.
            Assert.Equal("entregar de tarde", SampleShop.Sql("select Observacion from Orden_Web where ID_Orden_Web = @p0", orden.ID));

            // A line flagged for attention puts the order back to created.
            var linea = c.GetOrdenWebLineas(idOrden).Single();
            // Flags the order's single line with a reason.
            c.AlertarLineaOrdenWeb(new EntityID<OrdenWebLinea>(linea.IDOrdenWebLinea), "falta talle");
            // The line is flagged as needing attention.
            Assert.True(Convert.ToBoolean(SampleShop.Sql("select Requiere_Atencion from Orden_Web_Linea where ID_Orden_Web_Linea = @p0", linea.IDOrdenWebLinea)));
            // Flagging a line sets the order's state back to creada.
            Assert.Equal((int)OrdenWebEstado.creada, Convert.ToInt32(SampleShop.Sql("select Estado from Orden_Web where ID_Orden_Web = @p0", orden.ID)));

            // The OMS settings of the main server: invoicing at the start unless set otherwise, and the administrator's mail.
            SampleShop.Sql("delete from Parametros_OMS where Nombre_Parametro in ('FACTURAR_AL_INICIAR_PROCESO_OMS', 'MAIL_ADMIN_OMS')");
            // With neither setting present, invoicing at start is on by default.
            Assert.True(c.ParametroOMSFacturarAlInicioActivado());
            // Explicit settings: invoicing at start off, and an administrator mail.
            SampleShop.Sql("insert into Parametros_OMS (Nombre_Parametro, Valor_Parametro) values ('FACTURAR_AL_INICIAR_PROCESO_OMS', 'false'), ('MAIL_ADMIN_OMS', 'oms@example.com')");
            // The stored 'false' turns the default off.
            Assert.False(c.ParametroOMSFacturarAlInicioActivado());
            // The administrator's mail is read from the settings.
            Assert.Equal("oms@example.com", c.GetMailAdminOMS());
            // Both settings are removed again, so later runs start from the default.
            SampleShop.Sql("delete from Parametros_OMS where Nombre_Parametro in ('FACTURAR_AL_INICIAR_PROCESO_OMS', 'MAIL_ADMIN_OMS')");

            // A cancelled order stays cancelled; a finished one can't be cancelled.
            c.CancelarOrdenWeb(idOrden);
            // The stored state becomes CANCELADA.
            Assert.Equal((int)OrdenWebEstado.CANCELADA, Convert.ToInt32(SampleShop.Sql("select Estado from Orden_Web where ID_Orden_Web = @p0", orden.ID)));
            // Forces the state to FINALIZADA straight in the table.
            SampleShop.Sql("update Orden_Web set Estado = @p1 where ID_Orden_Web = @p0", orden.ID, (int)OrdenWebEstado.FINALIZADA);
            // Cancelling a finished order is refused.
            Assert.Throws<BusinessException>(() => c.CancelarOrdenWeb(idOrden));
        }

        #endregion

        #region 19. User SQL queries, sales by seller, notifications

        /// <summary>
        /// A user SQL query with session marks and a parameter, sales by seller, and a
        /// notification's life cycle.
        /// </summary>
        [Fact]
        public void Informes_ConsultasSQLVentasPorVendedorYNotificaciones()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // The tag keeps the query's name unique for the lookup by name.
            string nombre = "Consulta " + SampleShop.Tag();
            // A user query with the session marks, a parameter written {desde} and a comment.
            long consulta = SampleShop.Id("insert into Consulta_SQL (Nombre, Descripcion, Query, Usr_Creacion, Fecha_Creacion, Habilitada_Sales, Es_Principal, Es_Readonly, Tipo_Conexion) " +
                "values (@p0, 'usuarios', @p1, 2, getdate(), 1, 0, 1, 0)", nombre,
                "select Nombre_Usuario, [IDSucursal] as Sucursal -- usuario de la sesión\n from Usuario where ID_Usuario = [IDUsuario] and {desde} <= [NOW]");
            // The query's only parameter is 'desde', a date, not nullable, first in order.
            SampleShop.Sql("insert into Consulta_SQL_Param (Nombre, Tipo, ID_Consulta_SQL, Usr_Creacion, Fecha_Creacion, Is_Nulleable, Orden) values ('desde', @p1, @p0, 2, getdate(), 0, 1)",
                consulta, (int)TipoParametroConsultaSQL.Fecha);

            // Looked up by the upper-cased name, so the match does not depend on the stored case.
            var cargada = c.GetConsultaSQLByName(nombre.ToUpper());
            // Yesterday as the 'desde' value, which lies before [NOW].
            var parametro = new ConsultaSQLParamInstance { Parameter = cargada.Parametros.Single(), Value = DateTime.Today.AddDays(-1) };
            // Expects exactly one row: [IDUsuario] narrows the query to the session's user and
            // [IDSucursal] becomes the branch.
            var fila = c.ExecuteConsulta(cargada, new List<ConsultaSQLParamInstance> { parametro }).Rows.Cast<System.Data.DataRow>().Single();
            // The session's user name is "demo".
            Assert.Equal("demo", fila["Nombre_Usuario"]);
            // The [IDSucursal] mark yields the facade's branch.
            Assert.Equal(SampleShop.Sucursal, Convert.ToInt64(fila["Sucursal"]));
            // Two days ahead, 'desde' <= [NOW] no longer holds.
            parametro.Value = DateTime.Today.AddDays(2);
            // So the same query returns no rows.
            Assert.Empty(c.ExecuteConsulta(cargada, new List<ConsultaSQLParamInstance> { parametro }).Rows);

            // The sales of the seller's invoices add to its line of the sales by employee.
            Func<decimal> ventasDemo = () => ((IEnumerable<MileLio.Server.BL.Model.ReportsDTO.RptVentasEmpleado>)c.GetVentasEmpleados(DateTime.Today))
                .Where(r => r.NombreUsuarioEmpleado == "demo").Sum(r => r.VentaMonto);
            // The sum for "demo" before the new invoice.
            decimal antes = ventasDemo();
            // Factura records user 2 as the seller, so this 250 is added to that seller's line.
            Factura(SampleShop.TipoDocumentoFactura, 250, DateTime.Now);
            // Worked: the "demo" total grows by exactly 250, so the report counts the user-2 sale
            // under "demo".
            Assert.Equal(antes + 250, ventasDemo());

            // A message to the user: taken, closed and reopened.
            string titulo = "Aviso " + SampleShop.Tag();
            // A message addressed to the user, with the title and body given.
            c.CreateNotificacionMensaje(TipoDestinatarioMensaje.USUARIO, titulo, "Contar la caja", 1, 1, 1, SampleShop.Usuario, null, null);
            // Found among the last 50 notifications by its unique title.
            var nueva = c.GetLastNNotificaciones(50).Single(n => n.Titulo == titulo);
            // The new notification is counted as new.
            Assert.True(c.CountNewNotifications() > 0);
            // Takes the notification before it is closed.
            c.TomarNotificacion(nueva.ID);
            // Closing returns the notification with state CERRADO.
            Assert.Equal(EstadoNotificacion.CERRADO, c.CerrarNotificacion(nueva.ID, "contada").EstadoNotificacion);
            // Reopening returns it with state REABIERTO.
            Assert.Equal(EstadoNotificacion.REABIERTO, c.ReabrirNotificacion(nueva.ID, "otra vez").EstadoNotificacion);
        }

        #endregion

        #region 20. Accounting and files

        /// <summary>
        /// The accounting export and a session sent back to it, then a file attachment kept, linked
        /// and deleted.
        /// </summary>
        [Fact]
        public void Contabilidad_YArchivosAdjuntos()
        {
            // The facade under test, on branch 1.
            var c = Facade();
            // A folder name under the temp path, not created yet.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "asientos-" + SampleShop.Tag());
            // The export refuses a missing folder; a day without till closings exports nothing.
            Assert.Throws<BusinessException>(() => c.GenerarAsientos(new EntityID<Empresa>(SampleShop.Empresa), new DateTime(2001, 1, 1), false, dir, null, false, ';', true, 0, false));
            // The folder now exists.
            System.IO.Directory.CreateDirectory(dir);
            // The same export, now with a log file path.
            var resultado = c.GenerarAsientos(new EntityID<Empresa>(SampleShop.Empresa), new DateTime(2001, 1, 1), false, dir, System.IO.Path.Combine(dir, "log.txt"), false, ';', true, 0, false);
            // No entries were written for that day.
            Assert.Equal(0, resultado.Item1 + resultado.Item2);
            // A till session already passed to accounting, with Fecha_Pasaje_Cont set.
            long apertura = SampleShop.Id("insert into Arqueo_Caja (Fecha, Monto_Diferencia, Tipo_Arqueo, ID_Caja, ID_USR_RESPONSABLE, ACTIVE_FOR_REPLICATION, " +
                "Usr_Creacion, Fecha_Creacion, Estado_Auditoria, Fecha_Pasaje_Cont) values (getdate(), 0, 0, 1, 2, 0, 2, getdate(), 0, getdate())");
            // Marks the session's entry as pending generation again.
            c.MarcarAsientoPendienteGeneracion(new EntityID<ArqueoCaja>(apertura));
            // Marking it pending clears the pass date back to NULL.
            Assert.Null(SampleShop.Sql("select Fecha_Pasaje_Cont from Arqueo_Caja where ID_Arqueo_Caja = @p0", apertura));

            // A file attached to a document: kept, described, listed by its entity and marked deleted.
            long tipoEntidad = SampleShop.Id("insert into Tipo_Entidad (Nombre_Entidad, Usr_Creacion, Fecha_Creacion) values ('Remito', 2, getdate())");
            // A file record for nota.pdf with a path and a tick-based key.
            var archivo = new Archivo("nota.pdf", null, DateTime.Now, false, null, "Remito\\7\\nota.pdf", DateTime.Now.Ticks.ToString());
            // Adding the file returns its id.
            long idArchivo = c.AddFile(archivo);
            // Sets the file's description.
            c.UpdateDescription(idArchivo, "nota firmada");
            // Links the file to entity 7 of the new entity type.
            c.AddFileEntityType(new EntidadArchivoAdjunto(idArchivo, 7, tipoEntidad));
            // The file is found through its entity link and shows the new description.
            Assert.Equal("nota firmada", c.GetFile(c.GetListFileEntityType(7, tipoEntidad).Single().IDArchivo).Descripcion);
            // The entity type's name reads back as 'Remito'.
            Assert.Equal("Remito", c.GetFileEntityTypeName(tipoEntidad));
            // Deletes the file, passing the record loaded by GetFile.
            c.DeleteFile(c.GetFile(idArchivo));
            // The row stays, flagged Borrado.
            Assert.True(Convert.ToBoolean(SampleShop.Sql("select Borrado from Archivo where ID_Archivo = @p0", idArchivo)));
            // A deleted file is no longer returned, so GetFile gives null.
            Assert.Null(c.GetFile(idArchivo));
        }

        /// <summary>
        /// A session opened exactly at midnight belongs to that day's export.
        /// </summary>
        [Fact]
        public void Contabilidad_LosAsientosDeUnDiaIncluyenElCierreAbiertoALaMedianoche()
        {
            // A session of its own with a sale, its opening dated at midnight of a day without other sessions: that day's
            // export takes its closing.
            var (apertura, _) = SampleShop.SesionConUnaVenta();
            // The date has no time part, so it is midnight of that day.
            var dia = new DateTime(2002, 3, 4);
            // Moves the session's opening to that midnight.
            SampleShop.Sql("update Arqueo_Caja set Fecha = @p1 where ID_Arqueo_Caja = @p0", apertura, dia);
            // A fresh folder, so only this run's entry files appear there.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "asientos-" + SampleShop.Tag());
            // Creates the export folder.
            System.IO.Directory.CreateDirectory(dir);
            // Exports that single day's entries.
            var resultado = Facade().GenerarAsientos(new EntityID<Empresa>(SampleShop.Empresa), dia, false, dir, System.IO.Path.Combine(dir, "log.txt"), false, ';', true, 0, false);
            // Exactly one entry: the closing of the session opened at midnight.
            Assert.Equal(1, resultado.Item1 + resultado.Item2);
        }

        /// <summary>The invoice's first payment made a card payment on the branch's first plan, with that authorization.</summary>
        static FacturaMedioPago PagoConTarjeta(BranchFacade caja, Factura factura, string autorizacion)
        {
            // The invoice's first payment is changed in place; callers then set its amount on the
            // same object.
            var pago = factura.MediosPago[0];
            // The card payment type that replaces the payment's type.
            var tarjeta = caja.GetTipoMedioPagoTarjetaCredito();
            // The branch's first card payment plan.
            var plan = caja.GetPlanesPagoSucursal().First();
            // The type is set both as id and as object.
            pago.IDTipoMedioPago = tarjeta.ID; pago.TipoMedioPago = tarjeta;
            // The card name becomes the description; the plan and the authorization are stored on
            // the payment.
            pago.Descripcion = plan.TarjetaCredito.Nombre; pago.TarjetaCreditoPlanPagos = plan; pago.TarjetaCreditoAutorizacion = autorizacion;
            // Returns the same payment object, so callers can set Monto on it.
            return pago;
        }

        /// <summary>
        /// The till closed and the host's GenerarAsiento run on the closing, with that maximum rounding difference: none of the
        /// entries fails to balance; (closing id, the one entry written).
        /// </summary>
        static (long cierre, MileLio.AsientosCommon.AsientoContable asiento) AsientoDelCierre(BranchFacade caja, int maxDifRedondeo)
        {
            // The current session's opening, read before closing, since the closing is found by
            // it.
            long apertura = caja.GetAperturaCajaActual().Item1.ID;
            // Closes the till.
            SampleShop.CerrarCaja(caja);
            // The closing is the Arqueo_Caja row of type Cierre that references that opening.
            long cierre = Long("select ID_Arqueo_Caja from Arqueo_Caja where ID_Apertura_Caja = @p0 and Tipo_Arqueo = @p1", apertura, (int)TipoArqueo.Cierre);
            // A new folder on each call, so the single-file check below sees only this entry.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "asientos-" + SampleShop.Tag());
            // Creates the export folder.
            System.IO.Directory.CreateDirectory(dir);
            // Runs the host's GenerarAsiento on the closing, with the maximum rounding difference
            // given.
            Assert.True(Facade().GenerarAsiento(new EntityID<ArqueoCaja>(cierre), dir, System.IO.Path.Combine(dir, "log.txt"), true, ';', true, maxDifRedondeo));
            // GetFiles throws if the folder is missing, so this also requires GenerarAsiento to
            // have created "No_Balancean"; it must be empty.
            Assert.Empty(System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "No_Balancean")));
            // Assert.Single requires exactly one asiento_*.csv file in the folder; its contents
            // are read back as the entry.
            return (cierre, MileLio.AsientosCommon.AsientoContable.ReadFromFileFile(Assert.Single(System.IO.Directory.GetFiles(dir, "asiento_*.csv"))));
        }

        /// <summary>A session of its own at the POS and in it a sale on account (2 of SKU 1) of a new retail customer: (POS, customer, receipt type, sale).</summary>
        static (BranchFacade caja, long cliente, long tipoRecibo, Factura aCuenta) VentaACuentaEnSesionNueva()
        {
            // The POS facade from the sample shop.
            var caja = SampleShop.Branch();
            // Closing and reopening starts a session that holds only what the caller adds.
            SampleShop.CerrarCaja(caja);
            // Reopens the till for the new session.
            SampleShop.AbrirCaja(caja);
            // A new retail customer with an account, plus the credit and receipt types and payment
            // term it needs.
            var (cliente, tipoCredito, tipoRecibo, termino) = SampleShop.CuentaCorriente(SampleShop.Tag());
            // The sale on account is 2 units of SKU 1.
            return (caja, cliente, tipoRecibo, SampleShop.VentaCredito(caja, cliente, tipoCredito, termino, (SampleShop.SKUEmpresa1, 2)));
        }

        /// <summary>
        /// A cash sale, a discounted card sale with a voucher, and a cash return give one balanced
        /// closing entry.
        /// </summary>
        [Fact]
        public void Contabilidad_ElAsientoDelCierreDeCajaBalanceaConVentasDevolucionDescuentoYVale()
        {
            // A session of its own at the POS: a cash sale, a sale 10 % off paid by card with 50 over given back as a
            // voucher, a cash return; then the till is closed.
            var caja = SampleShop.Branch();
            // Closes the till to end any earlier session.
            SampleShop.CerrarCaja(caja);
            // Opens a new session for this test's sales.
            SampleShop.AbrirCaja(caja);
            // A cash sale of 2 units of SKU 1.
            var contado = SampleShop.Vender(caja, SampleShop.SKUEmpresa1, 2);
            // A new invoice for SKU 2, read through its barcode.
            var conDescuento = BranchFacadeTests.NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras2);
            // The invoice goes to a new customer inserted here.
            conDescuento.IDCliente = SampleShop.Id("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0)", "cliente " + SampleShop.Tag());
            // A 10 % discount on the first line.
            conDescuento.Lineas[0].Descuento = 10;
            // Totals must be worked out before the payment, which is set from TotalFinalIVAIncl.
            caja.CalculateFacturaTotals(conDescuento);
            // Worked: the card pays the total plus 50, and those 50 are given back as a voucher.
            PagoConTarjeta(caja, conDescuento, "000001").Monto = conDescuento.TotalFinalIVAIncl + 50;
            // Item2 is the saved invoice, with its ids and totals.
            conDescuento = caja.CreateFactura(conDescuento, null, null, 0, 0, null, null).Item2;
            // A cash return of SKU 1 on the credit-note type.
            var devolucion = caja.CreateFactura(BranchFacadeTests.NuevaFactura(caja, SampleShop.TipoDocumentoNotaCredito, SampleShop.CodigoBarras1),
                null, null, 0, 0, null, null).Item2;
            // The host passes the closing's id: one balanced entry, written to the folder, and the closing is passed to accounting.
            var (cierre, asiento) = AsientoDelCierre(caja, 0);
            // The entry names the closing it comes from.
            Assert.Equal(cierre, asiento.IDCierreCaja);
            // Its balance flag reads "P".
            Assert.Equal("P", asiento.FlagBalancea);
            // The entry balances.
            Assert.True(asiento.AsientoBalancea());
            // Generating the entry set the closing's pass date.
            Assert.NotNull(SampleShop.Sql("select Fecha_Pasaje_Cont from Arqueo_Caja where ID_Arqueo_Caja = @p0", cierre));

            // Sales (SKU 2 before its discount) and the return on the unit's sales account, the discount (10 % of 1200) on its
            // discount account, the voucher net on its issue account, the documents' VAT on the tax's account (net of the
            // discount's), the payments on cash and card.
            decimal Suma(string cuenta, bool debe) => asiento.Lineas.Where(l => l.Cta == cuenta && l.EsDebe == debe).Sum(l => l.ImporteMO);
            // Worked: the cash sale plus 1200, SKU 2's list price before the 10 % discount,
            // credited on 4111.
            Assert.Equal(contado.Monto + 1200, Suma("4111", false));
            // The return is debited on the same account.
            Assert.Equal(devolucion.Monto, Suma("4111", true));
            // Worked: 10 % of 1200 = 120, debited on 4191.
            Assert.Equal(120m, Suma("4191", true));
            // The voucher's net amount, rounded to 2 decimals, is credited on 2151.
            Assert.Equal(Math.Round(Convert.ToDecimal(SampleShop.Sql("select v.Monto_Sin_IVA from Vale v join Factura f on f.ID_Vale_AutoGen = v.ID_Documento where f.ID_Documento = @p0",
                conDescuento.ID)), 2), Suma("2151", false));
            // VAT credited minus VAT debited on 2141 equals the sales' tax less the return's.
            Assert.Equal(contado.TotalImpuestos + conDescuento.TotalImpuestos - devolucion.TotalImpuestos, Suma("2141", false) - Suma("2141", true));
            // The cash sale is debited on cash, 1111.
            Assert.Equal(contado.TotalFinalIVAIncl, Suma("1111", true));
            // The return is paid out of cash, so it is credited on 1111.
            Assert.Equal(devolucion.TotalFinalIVAIncl, Suma("1111", false));
            // The card sale's total is debited on 1121.
            Assert.Equal(conDescuento.TotalFinalIVAIncl, Suma("1121", true));
        }

        /// <summary>
        /// A sale on account, a kept and a deleted receipt, and a card surcharge with rounding give
        /// one balanced entry.
        /// </summary>
        [Fact]
        public void Contabilidad_ElAsientoDelCierreDeCajaBalanceaConVentaACuentaRecibosYRecargo()
        {
            // A session of its own at the POS: a sale on account of a retail customer, a receipt of 200 in cash on it and
            // one of 100 deleted, a card sale 0.15 % off, rounded 0.20 down, with the card's interest charged to the
            // customer; then the till is closed.
            var (caja, cliente, tipoRecibo, aCuenta) = VentaACuentaEnSesionNueva();
            // A cash receipt of 200 against the sale on account.
            SampleShop.Cobro(caja, cliente, tipoRecibo, aCuenta.IDDocumento, 200);
            // A second receipt, of 100, which is deleted next.
            var eliminado = SampleShop.Cobro(caja, cliente, tipoRecibo, aCuenta.IDDocumento, 100);
            // Deletes that receipt at the sample POS.
            Facade().DeleteRecibo(new EntityID<Recibo>(eliminado.ID), new EntityID<POS>(SampleShop.POS));
            // A new card sale of SKU 1.
            var conRecargo = BranchFacadeTests.NuevaFactura(caja, SampleShop.TipoDocumentoFactura, SampleShop.CodigoBarras1);
            // 0.15 % off the first line.
            conRecargo.Lineas[0].Descuento = 0.15m;
            // Rounds the total down by 0.20.
            conRecargo.Redondeo = -0.20m;
            // Turns the first payment into a card payment with this authorization.
            var pago = PagoConTarjeta(caja, conRecargo, "000002");
            // The card's interest, to be charged to the customer.
            pago.TarjetaCreditoMontoInteres = 13.42m;
            // Totals are worked out after the interest is set, so the surcharge is included in
            // them.
            caja.CalculateFacturaTotals(conRecargo);
            // The card pays exactly the resulting total.
            pago.Monto = conRecargo.TotalFinalIVAIncl;
            // Item2 is the saved invoice.
            conRecargo = caja.CreateFactura(conRecargo, null, null, 0, 0, null, null).Item2;
            // The card interest is saved as the invoice's surcharge.
            Assert.Equal(13.42m, conRecargo.Recargo);

            // One balanced entry: the retail customers' account is debited the sale on account and the deleted receipt's
            // reversal and credited both receipts, the surcharge is credited on its account, the card debited the total;
            // the invoice's rounding is debited on the rounding account, and beside it the cent the entry's lines, rounded
            // one by one, leave over (under the host's maximum of 1).
            var (_, asiento) = AsientoDelCierre(caja, 1);
            // The entry balances within the maximum of 1.
            Assert.True(asiento.AsientoBalancea());
            // Sums one side of one account across the entry's lines.
            decimal Suma(string cuenta, bool debe) => asiento.Lineas.Where(l => l.Cta == cuenta && l.EsDebe == debe).Sum(l => l.ImporteMO);
            // Worked: the sale on account plus 100, the deleted receipt reversed, are debited on
            // 1131.
            Assert.Equal(aCuenta.TotalFinalIVAIncl + 100, Suma("1131", true));
            // Both receipts, 200 + 100, are credited on 1131.
            Assert.Equal(200m + 100, Suma("1131", false));
            // The surcharge is credited on 4211.
            Assert.Equal(conRecargo.Recargo, Suma("4211", false));
            // The card sale's total is debited on 1121.
            Assert.Equal(conRecargo.TotalFinalIVAIncl, Suma("1121", true));
            // Worked: two debit lines on 4921, 0.01 and 0.20 (the negated rounding of −0.20),
            // sorted ascending.
            Assert.Equal(new[] { 0.01m, -conRecargo.Redondeo }, asiento.Lineas.Where(l => l.Cta == "4921" && l.EsDebe).Select(l => l.ImporteMO).OrderBy(x => x));
            // Nothing is credited on 4921.
            Assert.Equal(0m, Suma("4921", false));
        }

        /// <summary>
        /// A receipt from the previous session deleted in the next one still gives a balanced
        /// entry.
        /// </summary>
        [Fact]
        public void Contabilidad_ElAsientoDelCierreBalanceaAlEliminarUnReciboDeLaSesionAnterior()
        {
            // Session 1: a sale on account of a retail customer and a receipt of 260 in cash on it; session 2 deletes it.
            var (caja, cliente, tipoRecibo, aCuenta) = VentaACuentaEnSesionNueva();
            // A cash receipt of 260 in the first session.
            var recibo = SampleShop.Cobro(caja, cliente, tipoRecibo, aCuenta.IDDocumento, 260);
            // Closes the first session.
            SampleShop.CerrarCaja(caja);
            // Opens the second session.
            SampleShop.AbrirCaja(caja);
            // The receipt is deleted during the second session.
            Facade().DeleteRecibo(new EntityID<Recibo>(recibo.ID), new EntityID<POS>(SampleShop.POS));

            // Session 2's entry balances: the customer is debited the deletion, the cash paid back is credited.
            var (_, asiento) = AsientoDelCierre(caja, 0);
            // The second session's entry balances.
            Assert.True(asiento.AsientoBalancea());
            // Exactly one debit line of 260 on 1131, whose comment starts with "ELIMINACION
            // Recibo".
            Assert.StartsWith("ELIMINACION Recibo", Assert.Single(asiento.Lineas, l => l.Cta == "1131" && l.EsDebe && l.ImporteMO == 260).Comentarios);
            // The 260 paid back are credited on cash, 1111.
            Assert.Equal(260m, asiento.Lineas.Where(l => l.Cta == "1111" && !l.EsDebe).Sum(l => l.ImporteMO));
        }

        /// <summary>A note attached to a new document, kept in memory until the document has an id, as the document windows do.</summary>
        static (ArchivosCommonMgr, long, long, string) AdjuntoEnMemoria()
        {
            // The facade the attachment manager uses.
            var c = Facade();
            // Each call inserts its own 'Remito' entity type, so listings by type see only this
            // attachment.
            long tipoEntidad = SampleShop.Id("insert into Tipo_Entidad (Nombre_Entidad, Usr_Creacion, Fecha_Creacion) values ('Remito', 2, getdate())");
            // A saved document whose id the pending attachment is moved to.
            long documento = Documento(SampleShop.TipoDocumentoFactura, DateTime.Now);
            // The manager takes the facade through its Facade property.
            var archivos = new ArchivosCommonMgr("adjuntos") { Facade = c };
            // The tick ties the stored path, the in-memory file and its stream together.
            string tick = DateTime.Now.Ticks.ToString();
            // The path holds 0 for the document id; once the id is known it reads
            // "Remito\<id>\<tick>nota.txt", as the upload test checks.
            archivos.StoreFileInMemory("Remito\\0\\" + tick + "nota.txt", "nota.txt", "nota de entrega", DateTime.Now, tick);
            // Links the in-memory file to the entity type.
            archivos.StoreFileEntityInMemory(tipoEntidad);
            // Returns the manager, entity type, document id and tick.
            return (archivos, tipoEntidad, documento, tick);
        }

        [Fact]
        public async System.Threading.Tasks.Task ArchivosAdjuntos_SeSubenAlBlobStorageYSeDescargan()
        {
            var (archivos, tipoEntidad, documento, tick) = AdjuntoEnMemoria();
            // The manager reports itself initialized.
            Assert.True(archivos.Initialized);
            // The content to upload, keyed by the same tick as the in-memory file.
            archivos.StorePendingFileStream(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("entregado")), tick);

            // Moves the attachment to the document's id and awaits the upload.
            await archivos.InsertNewDocID(documento);

            // Lists the document's files for the entity type; exactly one is expected.
            var adjunto = archivos.ObtenerArchivosDeDocumento(tipoEntidad, documento, 1).Single();
            // The stored path now carries the document's id.
            Assert.Equal("Remito\\" + documento + "\\" + tick + "nota.txt", adjunto.Dato4);
            // InsertNewDocID awaits the upload: the blob is read back.
            var sel = new ArchivoSelectionData(adjunto.IDArchivo, SampleShop.Usuario, "nota.txt", null, DateTime.Now);
            // Stays null until a download succeeds.
            string contenido = null;
            // Up to 50 attempts 100 ms apart (about 5 s) while the blob read throws
            // RequestFailedException; any other exception ends the test.
            for (int i = 0; i < 50 && contenido == null; i++)
                try { contenido = new System.IO.StreamReader(await archivos.DownloadFromAzure(documento, tipoEntidad, sel)).ReadToEnd(); }
                catch (Azure.RequestFailedException) { await System.Threading.Tasks.Task.Delay(100); }
            // The content read back is what was uploaded.
            Assert.Equal("entregado", contenido);
        }

        [Fact]
        public async System.Threading.Tasks.Task ArchivosAdjuntos_ElFalloDeLaSubidaLlegaAQuienGuardaElDocumento()
        {
            // Builds an attachment waiting in memory.
            var (archivos, tipoEntidad, documento, tick) = AdjuntoEnMemoria();
            // The file's stream was closed before the document was saved, so its upload fails.
            var cerrado = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("entregado"));
            // Disposing before storing makes the upload fail.
            cerrado.Dispose();
            // Stores the closed stream under the tick.
            archivos.StorePendingFileStream(cerrado, tick);

            // The upload's failure surfaces as an exception from the awaited call.
            await Assert.ThrowsAnyAsync<Exception>(() => archivos.InsertNewDocID(documento));
        }

        [Fact]
        public void ArchivosAdjuntos_LosGuardadosEnMemoriaQuedanEnLaBaseLigadosAlDocumento()
        {
            // Builds an attachment waiting in memory.
            var (archivos, tipoEntidad, documento, _) = AdjuntoEnMemoria();

            // Writes the in-memory file to the database under the document's id, with no stream
            // stored.
            archivos.EntityInDB(documento);

            // Exactly one file is listed for the document, named nota.txt.
            Assert.Equal("nota.txt", archivos.ObtenerArchivosDeDocumento(tipoEntidad, documento, 1).Single().Nombre);
        }

        #endregion
    }
}
