/*
 * Runs stored procedures against a live database by way of CommonFacade, ServerFacade and
 * DocumentoCommonMgr, and checks what they leave behind. Each test first inserts its own rows with
 * raw SQL through the SampleShop helpers, then calls one facade or manager method, then reads
 * tables back with SQL and compares. The builders share one pattern: a Documento header row is
 * inserted first, and the subtype row (Factura, Pedido, Remito) reuses the header's id as its key.
 * Stock is never read from a stored total; it is recomputed from signed movements. Numerators and
 * printer counters are shared with the sample shop, so tests compare against values read just
 * before the call rather than against fixed numbers.
 */
using System;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The stored procedures of 001_MileLio/Database/40_procedures.sql, each through the facade or manager method that
    /// calls it, on rows each test makes beside the sample shop.
    /// </summary>
    [Collection("Database")]
    public class DbProceduresTests
    {
        /// <summary>
        /// A static constructor runs once, before the first helper or test of this class uses the
        /// type, so the registration comes before any context or facade is created here.
        /// </summary>
        static DbProceduresTests() { EF4Resources.ResourceBridge.Register(); }

        /// <summary>
        /// Sets the static CommonFacade.ConnectionString on every call, so it is already in place
        /// when the facade is constructed. Each call returns a new facade for the sample shop's
        /// user, company and branch.
        /// </summary>
        static CommonFacade Common()
        {
            CommonFacade.ConnectionString = "name=MileLioEntities";
            return new CommonFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal);
        }

        /// <summary>
        /// Unlike Common, this passes the connection name straight to the constructor and sets no
        /// static value.
        /// </summary>
        static ServerFacade Server()
        {
            return new ServerFacade(SampleShop.Usuario, SampleShop.Empresa, SampleShop.Sucursal, "name=MileLioEntities");
        }

        /// <summary>
        /// Converts the value returned by the query to decimal. It is used for single-cell money
        /// reads such as Importe_Pendiente or Costo_SKU.
        /// </summary>
        static decimal Dec(string sql, params object[] args) => Convert.ToDecimal(SampleShop.Sql(sql, args));

        static long Documento(long tipo, DateTime fecha, string serie = null, long numero = 0, long moneda = 1) => SampleShop.Id(
            "insert into Documento (Fecha_Documento, ID_Tipo_Documento, ID_Empresa, ID_Moneda, ID_Sucursal_Emision, Serie_Interna, Numero_Interno, " +
            "Usr_Creacion, Fecha_Creacion, Borrado, Renumerando, ACTIVE_FOR_REPLICATION) values (@p0, @p1, 1, @p4, 1, @p2, @p3, 2, getdate(), 0, 0, 0)",
            fecha, tipo, serie, numero, moneda);

        /// <summary>
        /// Each call inserts a new cash count row for cash register 1 and returns its id. Invoices
        /// and receipts use it as their ID_ARQUEO_APERTURA.
        /// </summary>
        static long Apertura() => SampleShop.Id("insert into Arqueo_Caja (Fecha, Monto_Diferencia, Tipo_Arqueo, ID_Caja, ID_USR_RESPONSABLE, ACTIVE_FOR_REPLICATION, " +
            "Usr_Creacion, Fecha_Creacion, Estado_Auditoria) values (getdate(), 0, 0, 1, 2, 0, 2, getdate(), 0)");

        /// <summary>An invoice of type 100 (cash) for the customer, one line of SKU 1; pendiente non-null makes it credit.</summary>
        static long Factura(long? cliente, decimal total, DateTime fecha, decimal? pendiente = null, long cantidad = 1)
        {
            // The header must exist first because the Factura row and its line both key on its id.
            long id = Documento(SampleShop.TipoDocumentoFactura, fecha);
            // @p1 (total) fills Monto, Total_Final_Iva_Incl and Total_Neto_Sin_IVA, and fecha
            // doubles as the due date. Apertura() is evaluated while the argument list is built,
            // so a new cash count row is inserted before this statement runs. Example: Factura(c,
            // 1000, d, 400) gives Monto 1000 and Importe_Pendiente 400. A null pendiente stores a
            // null Importe_Pendiente.
            SampleShop.Sql("insert into Factura (ID_Documento, ID_Sucursal_Factura, Monto, Total_Impuestos, Total_Descuentos, Total_Descuentos_Sin_Iva, " +
                "Total_Final_Iva_Incl, Redondeo, Recargo, Descuento, Dto_Promo_Reglas, Ptaje_Dto_Total, Extornada, Ingreso_Manual, Suspendida, Tipo, " +
                "Fecha_Vencimiento, ID_Usuario_Cajero, ID_Usuario_Vendedor, ID_Cliente, Valor_Cotizacion, ID_ARQUEO_APERTURA, Total_Neto_Sin_IVA, " +
                "Total_Dto_Usuario_SIN_IVA, Total_Dto_Promo_Financieras_IVA_INC, Total_Dto_Promo_Reglas_SIN_IVA, Total_Dto_Promo_Reglas_IVA_inc, " +
                "Factor_Puntos_Generados, Comision_Vendedor, ACTIVE_FOR_REPLICATION, Importe_Pendiente) " +
                "values (@p0, 1, @p1, 0, 0, 0, @p1, 0, 0, 0, 0, 0, 0, 0, 0, 0, @p2, 2, 2, @p3, 1, @p4, @p1, 0, 0, 0, 0, 0, 0, 0, @p5)",
                id, total, fecha, cliente, Apertura(), pendiente);
            // The single line is always SKU 1, and its unit price and line total are both the
            // whole invoice total. Cantidad 2 with total 1000 therefore stores Precio_Unitario
            // 1000, not 500. Costo_SKU starts at 0, which is the uncosted state that
            // ActualizarCostosFacturas is tested against.
            SampleShop.Sql("insert into Factura_Linea (ID_Facura, ID_SKU_Empresa, Cantidad, Descuento, Precio_Unitario, Impuesto, Total_Linea, ID_Unidad_Venta, " +
                "Precio_Manual, Es_Saldo, Usr_Creacion, Fecha_Creacion, Costo_SKU, Precio_Unitario_Lista, Dto_Promo_Reglas, Factor_Puntos_Generados) " +
                "values (@p0, 1, @p1, 0, @p2, 0, @p2, 1, 0, 0, 2, getdate(), 0, @p2, 0, 0)", id, cantidad, total);
            return id;
        }

        static long ClienteRetail(string nombre)
        {
            // A retail customer needs two rows: the Cliente row, and a Cliente_Retail row that
            // reuses its id.
            long id = SampleShop.Id("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                         "values (@p0, 0, 1, 0, 0, 2, getdate(), 0)", nombre);
            // The surname, identity document type, civil status and sex are fixed values. Only the
            // name tells test customers apart.
            SampleShop.Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Estado_Civil, Sexo) values (@p0, 'Prueba', 1, 1, 1)", id);
            return id;
        }

        /// <summary>A type of stock movement of the given sign (0 positive, 1 negative), by code, created once.</summary>
        static long TipoMovimiento(string codigo, int signo) =>
            Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Movimiento_Stock from Tipo_Movimiento_Stock where Codigo = @p0", codigo) ?? SampleShop.Id(
                "insert into Tipo_Movimiento_Stock (Codigo, Nombre, Signo, Interno_Sistema, Requiere_Documento, Usr_Creacion, Fecha_Creacion, Borrado) " +
                "values (@p0, @p0, @p1, 1, 0, 2, getdate(), 0)", codigo, signo));

        static long Movimiento(long sku, decimal cantidad, long ubicacion, long tipo, DateTime fecha, long? documento = null, long? linea = null,
            long? entrega = null) => SampleShop.Id(
            "insert into Movimiento_Stock (Fecha, ID_SKU_Empresa, Cantidad, ID_Deposito_Ubicacion, ID_SUCURSAL, ID_Tipo_Movimiento_Stock, ID_Usr_Responsable, " +
            "ID_Remito_Linea, ID_Documento, ID_Entrega_Parcial, Auditado, Usr_Creacion, Fecha_Creacion) values (@p0, @p1, @p2, @p3, 1, @p4, 2, @p5, @p6, @p7, 0, 2, getdate())",
            fecha, sku, cantidad, ubicacion, tipo, linea, documento, entrega);

        /// <summary>A warehouse of the branch with its default location; returns (warehouse, location).</summary>
        static Tuple<long, long> Deposito(string codigo)
        {
            // The warehouse belongs to branch 1 and uses the code as both its code and its name.
            long dep = SampleShop.Id("insert into Deposito (Codigo, Nombre, Es_Logico, ID_Sucursal, Usr_Creacion, Fecha_Creacion, Borrado, DEPOSITO_CON_INTERFAZ_STOCK, Envio_Web) " +
                          "values (@p0, @p0, 0, 1, 2, getdate(), 0, 0, 0)", codigo);
            // The location can only be inserted once the warehouse id exists. It uses aisle, rack
            // and shelf 1.
            long ubi = SampleShop.Id("insert into Deposito_Ubicacion (ID_Deposito, ID_Deposito_Pasillo, ID_Deposito_Estanteria, ID_Deposito_Estante, Usr_Creacion, Fecha_Creacion, Borrado) " +
                          "values (@p0, 1, 1, 1, 2, getdate(), 0)", dep);
            // The warehouse's default location is set only afterwards, because each row needs the
            // other's id.
            SampleShop.Sql("update Deposito set ID_Unicacion_Default = @p1 where ID_Deposito = @p0", dep, ubi);
            // Item1 is the warehouse id and Item2 the location id. Stock and Movimiento take the
            // location, and Remito takes the warehouse.
            return Tuple.Create(dep, ubi);
        }

        /// <summary>An order of the branch to itself (state 2, pending) with one line per (SKU, quantity); returns the order and its lines.</summary>
        static long[] Pedido(params long[] skuCantidad)
        {
            // The internal order type is looked up by code in the existing data, not created.
            long tipo = Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'PEDIDO_INTERNO'"));
            // The header gets series P and number 1, so it is numbered from the start.
            long id = Documento(tipo, DateTime.Now, "P", 1);
            // The Pedido row reuses the header id. It goes from branch 1 to branch 1 with shipping
            // address 1.
            SampleShop.Sql("insert into Pedido (ID_Pedido, Estado, ID_Sucursal_Origen, ID_Sucursal_Destino, ID_Direccion_Envio) values (@p0, 2, 1, 1, 1)", id);
            // The arguments must come in (SKU, quantity) pairs. An odd count makes skuCantidad[i +
            // 1] go out of range. Example: (sku1, 10, sku2, 5) has length 4, so ids has 3 slots:
            // the order, then sku1's line, then sku2's line.
            var ids = new long[skuCantidad.Length / 2 + 1];
            ids[0] = id;
            // i moves two at a time, so slot i / 2 + 1 gives 1, 2, … in pair order. In the insert,
            // the quantity is @p0 and the SKU is @p1, which is the reverse of their order in the
            // pair.
            for (int i = 0; i < skuCantidad.Length; i += 2)
                ids[i / 2 + 1] = SampleShop.Id("insert into Pedido_SKU (Cantidad_Pedida, Cantidad_Reservada, Cantidad_Abastecida, Cantidad_No_Abastecer, ID_SKU_Empresa, ID_Pedido, " +
                    "Vigente, Es_Saldo, Usr_Creacion, Fecha_Creacion, Precio_Unitario, Descuento1, Descuento2, Importe_Linea, Total_Linea) " +
                    "values (@p0, 0, 0, 0, @p1, @p2, 1, 0, 2, getdate(), 0, 0, 0, 0, 0)", skuCantidad[i + 1], skuCantidad[i], id);
            return ids;
        }

        /// <summary>A delivery note (type 'REMITO_PRUEBA', Modo as given) from warehouse 1 to the given one, in the given state.</summary>
        static long Remito(long destino, int estado, long? pedido, int modo = 0)
        {
            // One document type is created per modo, coded "REMITO_PRUEBA_" plus the mode. The ??
            // runs the insert only when the lookup yields null, so later calls and later runs
            // reuse the existing type. The type has Mueve_Stock 1.
            long tipo = Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = @p0", "REMITO_PRUEBA_" + modo) ?? SampleShop.Id(
                "insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, " +
                "Prefijo, Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, Requiere_Factura, Dias_Vencimiento, " +
                "Condicion_IVA, Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) " +
                "values (1, @p0, @p0, 0, 0, 0, 0, 1, 0, @p0, 0, 0, 1, 0, 0, 0, 0, 0, 2, getdate(), 0, 1, @p1)", "REMITO_PRUEBA_" + modo, modo));
            // The header gets series R and number 1.
            long id = Documento(tipo, DateTime.Now, "R", 1);
            // The origin is always warehouse 1. pedido may be null, which gives a note that is not
            // tied to any order.
            SampleShop.Sql("insert into Remito (ID_Documento, Estado, ID_Pedido, ID_Deposito_Origen, ID_Deposito_Destino, Hubo_Diferencias_SKU, Hubo_Diferencias_UF, " +
                "Requiere_Seguro, Revisado_auditoria) values (@p0, @p1, @p2, 1, @p3, 0, 0, 0, 0)", id, estado, pedido, destino);
            return id;
        }

        static long RemitoLinea(long remito, long sku, double cantidad, long pedidoSku) => SampleShop.Id(
            "insert into Remito_Linea (ID_Documento, ID_SKU_Empresa, Cantidad_Enviar, Cantidad_Recibida, Cantidad_No_Encontrada, ID_Pedido_SKU_Abastece, " +
            "Precio_Unitario, Impuestos, Precio_Manual, Precio_Unitario_Lista, Es_Saldo, Usr_Creacion, Fecha_Creacion, Descuento1, Descuento2) " +
            "values (@p0, @p1, @p2, @p2, 0, @p3, 0, 0, 0, 0, 0, 2, getdate(), 0, 0)", remito, sku, cantidad, pedidoSku);

        /// <summary>
        /// Adds movements of type sign 0 and subtracts all others, for one location and one SKU.
        /// coalesce returns 0 when there are no movements. Example: +10 under a sign 0 type and 4
        /// under a sign 1 type give 6.
        /// </summary>
        static decimal Stock(long ubicacion, long sku) => Dec(
            "select coalesce(sum(case when t.Signo = 0 then m.Cantidad else -m.Cantidad end), 0) from Movimiento_Stock m " +
            "join Tipo_Movimiento_Stock t on t.ID_Tipo_Movimiento_Stock = m.ID_Tipo_Movimiento_Stock where m.ID_Deposito_Ubicacion = @p0 and m.ID_SKU_Empresa = @p1",
            ubicacion, sku);

        // ---------------------------------------------------------------- numbering and printing

        /// <summary>The document manager of the sample shop's branch, on a context of its own.</summary>
        static DocumentoCommonMgr DocumentoMgr(MileLioEntities ctx) =>
            new DocumentoCommonMgr(ctx, ctx.EmptyUsuarioSet.First(u => u.IDUsuario == SampleShop.Usuario),
                ctx.EmptyEmpresaSet.First(e => e.IDEmpresa == SampleShop.Empresa), ctx.EmptySucursalSet.First(s => s.IDSucursal == SampleShop.Sucursal));

        /// <summary>
        /// Reads the last pre-printed form number of printer 1, which tests compare before and
        /// after printing.
        /// </summary>
        static long UltimoFormulario() => Convert.ToInt64(SampleShop.Sql("select Ultimo_Numero_Impreso from Impresora where ID_Impresora = 1"));

        /// <summary>
        /// Checks two paths: automatic numbering of an invoice and of its copy 1 form, and a manual
        /// series and number that must be kept without consuming the branch numerator.
        /// </summary>
        [Fact]
        public void PreparePrintDocument_NumeraElDocumentoYSusFormularios_YConservaElNumeroManual()
        {
            // Both invoices start unnumbered, as the Documento helper leaves them by default.
            long factura = Factura(null, 500, DateTime.Now), manual = Factura(null, 700, DateTime.Now);
            // Baseline: the highest permanent numerator for this type and branch, or 0 when there
            // is none. The call should produce exactly the next one.
            long ultimoNumerador = Convert.ToInt64(SampleShop.Sql("select coalesce(max(Numero_Int), 0) from Sucursal_Numerador_Doc " +
                "where ID_Tipo_Documento = 100 and ID_Sucursal = 1 and ES_TEMPORAL = 0"));
            // Baseline for the printer's form counter, which printing should advance by one.
            long ultimoFormulario = UltimoFormulario();
            var tipo = new EntityID<TipoDocumento>(SampleShop.TipoDocumentoFactura);
            var pos = new EntityID<POS>(SampleShop.POS);

            // A context of its own is used, and SaveChanges must run before the SQL reads that
            // follow. Without it those reads would not see the numbering.
            using (var ctx = CommonFacade.CreateEmptyContext("name=MileLioEntities"))
            {
                // The last argument, 1, is passed as the number of copies asked for. The returned
                // mapping names the virtual printer used.
                var mapeo = DocumentoMgr(ctx).PreparePrintDocument(new EntityID<Documento>(factura), tipo, pos, 1);
                ctx.SaveChanges();
                Assert.Equal(SampleShop.Impresora, mapeo.IDImpresoraVirtual);
            }

            // The document takes the next numerator. Example: a baseline of 41 gives
            // Numero_Interno 42.
            Assert.Equal(ultimoNumerador + 1, Convert.ToInt64(SampleShop.Sql("select Numero_Interno from Documento where ID_Documento = @p0", factura)));
            Assert.Equal(SampleShop.POS, Convert.ToInt64(SampleShop.Sql("select ID_POS from Documento where ID_Documento = @p0", factura)));
            Assert.NotNull(SampleShop.Sql("select Fecha_Impresion from Documento where ID_Documento = @p0", factura));
            // The form of copy 1 takes the printer's next pre-printed number, and the printer's
            // counter moves to that same number.
            Assert.Equal(ultimoFormulario + 1, Convert.ToInt64(SampleShop.Sql("select Numero_Pre_Imp from Documento_Formulario where ID_Documento = @p0 and Nro_Via = 1", factura)));
            Assert.Equal(ultimoFormulario + 1, UltimoFormulario());

            // A manual series and number (as a fiscal printer returns them) are kept, and the form follows them.
            using (var ctx = CommonFacade.CreateEmptyContext("name=MileLioEntities"))
            {
                // 90000 plus the invoice id gives a number that differs on each run, because the
                // id is new every time.
                DocumentoMgr(ctx).PreparePrintDocument(new EntityID<Documento>(manual), tipo, pos, 1, null, "M", 90000 + manual);
                ctx.SaveChanges();
            }
            Assert.Equal("M", SampleShop.Sql("select Serie_Interna from Documento where ID_Documento = @p0", manual));
            Assert.Equal(90000 + manual, Convert.ToInt64(SampleShop.Sql("select Numero_Interno from Documento where ID_Documento = @p0", manual)));
            // The printer counter follows the manual number rather than its own sequence.
            Assert.Equal(90000 + manual, UltimoFormulario());
            // The numerator is read with no ES_TEMPORAL filter, and it still equals the value
            // after the first print. So the manual number neither consumed nor raised it.
            Assert.Equal(ultimoNumerador + 1, Convert.ToInt64(SampleShop.Sql("select max(Numero_Int) from Sucursal_Numerador_Doc where ID_Tipo_Documento = 100 and ID_Sucursal = 1")));
        }

        /// <summary>
        /// Checks that taking a document number consumes it, while only reading the next
        /// pre-printed number does not.
        /// </summary>
        [Fact]
        public void NumeradoresDeDocumentoYDeFormulario_DanElSiguienteSinRepetir()
        {
            using (var ctx = CommonFacade.CreateEmptyContext("name=MileLioEntities"))
            {
                var mgr = DocumentoMgr(ctx);
                // The CIERRE_Z type is taken from the existing data.
                long tipo = Convert.ToInt64(SampleShop.Sql("select ID_Tipo_Documento from Tipo_Documento where Codigo = 'CIERRE_Z'"));

                // Each GetNextNumeroTipoDocumento call takes a number, so two calls in a row
                // differ by one and keep the same series.
                var primero = mgr.GetNextNumeroTipoDocumento(new EntityID<TipoDocumento>(tipo), new EntityID<Sucursal>(SampleShop.Sucursal));
                var segundo = mgr.GetNextNumeroTipoDocumento(new EntityID<TipoDocumento>(tipo), new EntityID<Sucursal>(SampleShop.Sucursal));
                Assert.Equal(primero.Numero + 1, segundo.Numero);
                Assert.Equal(primero.Serie, segundo.Serie);
            }

            // Reading the next pre-printed number of the POS's printer (roll receipts) does not take it.
            var leido = Common().GetSiguienteNumeroPreimpreso(new EntityID<TipoDocumento>(SampleShop.TipoDocumentoFactura), new EntityID<POS>(SampleShop.POS));
            // Each Common() call builds a new facade, so the second read shares no state with the
            // first one.
            var otraLectura = Common().GetSiguienteNumeroPreimpreso(new EntityID<TipoDocumento>(SampleShop.TipoDocumentoFactura), new EntityID<POS>(SampleShop.POS));
            Assert.Equal(leido.Numero, otraLectura.Numero);
            // The number that is read is one past the printer's stored last number, and that
            // stored number is left unchanged.
            Assert.Equal(leido.Numero - 1, UltimoFormulario());
        }

        // ---------------------------------------------------------------- orders and delivery notes

        [Fact]
        public void DeleteRemito_BorraElRemitoDeshaceSuStockYRecalculaElPedido()
        {
            // Six hex characters of a new Guid give the warehouse a different code on each run.
            var destino = Deposito("DEL" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // One order line of 10 units of SKU 1. pedido[1] is that line.
            var pedido = Pedido(SampleShop.SKUEmpresa1, 10);
            long remito = Remito(destino.Item1, 4, pedido[0]);           // received
            // The note line sends and receives 10 against the order line.
            long linea = RemitoLinea(remito, SampleShop.SKUEmpresa1, 10, pedido[1]);
            // Two movements of the same 10 units are linked to the note and its line, one at
            // location 1 and one at the new warehouse's location. Deleting the note must undo
            // both.
            Movimiento(SampleShop.SKUEmpresa1, 10, 1, 100, DateTime.Now, remito, linea);
            Movimiento(SampleShop.SKUEmpresa1, 10, destino.Item2, 101, DateTime.Now, remito, linea);
            // Marks the note as printed, so the deletion has a second state to refuse on.
            SampleShop.Sql("update Documento set Fecha_Impresion = getdate() where ID_Documento = @p0", remito);
            // Origin stock is read after the movements and before the deletion. The assertions
            // then check that the deletion adds 10 to it.
            decimal origen = Stock(1, SampleShop.SKUEmpresa1);

            // A received, printed note is refused unless both are ignored.
            Assert.ThrowsAny<Exception>(() => Common().DeleteRemito(new EntityID<Remito>(remito), true, false, false));
            Assert.ThrowsAny<Exception>(() => Common().DeleteRemito(new EntityID<Remito>(remito), false, true, false));

            // Only with the first two flags both true does the deletion succeed. The third flag
            // stays false in every call here.
            Common().DeleteRemito(new EntityID<Remito>(remito), true, true, false);

            // The header and the lines are both removed.
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Documento where ID_Documento = @p0", remito)));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Remito_Linea where ID_Documento = @p0", remito)));
            Assert.Equal(0m, Stock(destino.Item2, SampleShop.SKUEmpresa1));
            Assert.Equal(origen + 10, Stock(1, SampleShop.SKUEmpresa1));
            // The order line no longer counts anything as supplied, and the order goes back to
            // state 2.
            Assert.Equal(0d, Convert.ToDouble(SampleShop.Sql("select Cantidad_Abastecida from Pedido_SKU where ID_Pedido_Producto = @p0", pedido[1])));
            Assert.Equal(2, Convert.ToInt32(SampleShop.Sql("select Estado from Pedido where ID_Pedido = @p0", pedido[0])));
        }

        [Fact]
        public void CancelarPedidosProducto_CancelaSoloLoPendienteDelProducto()
        {
            // Two order lines: 10 of SKU 1 and 5 of SKU 2.
            var pedido = Pedido(SampleShop.SKUEmpresa1, 10, SampleShop.SKUEmpresa2, 5);
            long remito = Remito(1, 1, pedido[0]);                       // confirmed: supplies 4
            RemitoLinea(remito, SampleShop.SKUEmpresa1, 4, pedido[1]);

            Common().CancelarPedidosProducto("P001", true, false);      // the facade runs the procedure twice

            // Only what is still pending is cancelled: 10 ordered minus 4 supplied by the
            // confirmed note gives 6.
            Assert.Equal(6d, Convert.ToDouble(SampleShop.Sql("select Cantidad_No_Abastecer from Pedido_SKU where ID_Pedido_Producto = @p0", pedido[1])));
            // The supplied 4 is not touched by the cancellation.
            Assert.Equal(4d, Convert.ToDouble(SampleShop.Sql("select Cantidad_Abastecida from Pedido_SKU where ID_Pedido_Producto = @p0", pedido[1])));
            // SKU 2's line keeps 0 cancelled, so the code passed reached only SKU 1's line.
            Assert.Equal(0d, Convert.ToDouble(SampleShop.Sql("select Cantidad_No_Abastecer from Pedido_SKU where ID_Pedido_Producto = @p0", pedido[2])));
            // SKU 2 still has 5 pending, so the order stays in state 2.
            Assert.Equal(2, Convert.ToInt32(SampleShop.Sql("select Estado from Pedido where ID_Pedido = @p0", pedido[0])));

            Common().CancelarPedidosProducto("P002", true, false);
            // Once the second code is cancelled too, nothing is left pending, and the state
            // changes as the existing comment says.
            Assert.Equal(3, Convert.ToInt32(SampleShop.Sql("select Estado from Pedido where ID_Pedido = @p0", pedido[0])));   // nothing left: REMITIDO
        }

        [Fact]
        public void ActualizarCantidadesANoEnviarEnPedidos_ElPedidoSinPendienteQuedaRemitido()
        {
            // One order line of 5 units, of which 3 are supplied by a confirmed note.
            var pedido = Pedido(SampleShop.SKUEmpresa1, 5);
            long remito = Remito(1, 1, pedido[0]);                       // confirmed: supplies 3
            RemitoLinea(remito, SampleShop.SKUEmpresa1, 3, pedido[1]);

            // The dictionary maps an order line id to the quantity not to send. Here that is 2 for
            // the only line.
            Common().ActualizarCantidadesANoEnviarEnPedidos(new System.Collections.Generic.Dictionary<long, double> { { pedido[1], 2 } });

            Assert.Equal(2d, Convert.ToDouble(SampleShop.Sql("select Cantidad_No_Abastecer from Pedido_SKU where ID_Pedido_Producto = @p0", pedido[1])));
            // 3 supplied plus 2 not to send covers the 5 ordered, so nothing is pending and the
            // order becomes state 3.
            Assert.Equal(3, Convert.ToInt32(SampleShop.Sql("select Estado from Pedido where ID_Pedido = @p0", pedido[0])));
        }

        [Fact]
        public void ChangeRemitoDestination_MueveElRemitoRecibidoYSuStock_SoloForzadoSiNoEsManual()
        {
            // Two codes built from separate Guids, one for the wrong warehouse and one for the
            // right one. The same strings are passed to ChangeRemitoDestination later.
            string mal = "MAL" + Guid.NewGuid().ToString("N").Substring(0, 6), bien = "BIE" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var depMal = Deposito(mal);
            var depBien = Deposito(bien);
            // A received note (state 4) with no order, sent to the wrong warehouse. It uses the
            // default Modo 0.
            long remito = Remito(depMal.Item1, 4, null);
            // A new order is made only because every note line must point to an order line.
            long linea = RemitoLinea(remito, SampleShop.SKUEmpresa2, 3, Pedido(SampleShop.SKUEmpresa2, 3)[1]);
            // Only the arrival side is booked: 3 units at the wrong warehouse's location. These
            // are the movements that must move.
            Movimiento(SampleShop.SKUEmpresa2, 3, depMal.Item2, 101, DateTime.Now, remito, linea);
            var sucursal = new EntityID<Sucursal>(SampleShop.Sucursal);

            // Without the last flag set, the call throws. With it set, the same call goes through.
            Assert.ThrowsAny<Exception>(() => Common().ChangeRemitoDestination(new EntityID<Remito>(remito), sucursal, sucursal, mal, bien, false));
            Common().ChangeRemitoDestination(new EntityID<Remito>(remito), sucursal, sucursal, mal, bien, true);

            // The note now points to the right warehouse, and all 3 units are at its location,
            // leaving 0 behind.
            Assert.Equal(depBien.Item1, Convert.ToInt64(SampleShop.Sql("select ID_Deposito_Destino from Remito where ID_Documento = @p0", remito)));
            Assert.Equal(0m, Stock(depMal.Item2, SampleShop.SKUEmpresa2));
            Assert.Equal(3m, Stock(depBien.Item2, SampleShop.SKUEmpresa2));
        }

        [Fact]
        public void AddFacturaToOMS_RegistraLaOrdenWebDeLaFactura()
        {
            // The invoice has 2 units of SKU 1, with price and total both 1000, as the Factura
            // helper stores them.
            long factura = Factura(null, 1000, DateTime.Now, null, 2);

            // The tracking number is made from the invoice id so it differs on each run. The last
            // argument is true here and false in OrdenWebConPreRemito.
            Common().AddFacturaToOMS(new EntityID<Factura>(factura), "WEB-" + factura, true);

            Assert.Equal("WEB-" + factura, SampleShop.Sql("select Numero_Tracking from Orden_Web where ID_Factura = @p0", factura));
            // With true passed, the order is stored with Tipo_Pickup 1.
            Assert.Equal(1, Convert.ToInt32(SampleShop.Sql("select Tipo_Pickup from Orden_Web where ID_Factura = @p0", factura)));
            // The web order line takes its quantity from the invoice line: 2.
            Assert.Equal(2, Convert.ToInt32(SampleShop.Sql("select l.Cantidad from Orden_Web_Linea l join Orden_Web o on o.ID_Orden_Web = l.ID_Orden_Web where o.ID_Factura = @p0", factura)));
        }

        /// <summary>The web order of a new invoice, its lines flagged and on its pre-remito from branch 1, which has a line of each SKU given.</summary>
        static (long orden, long remito) OrdenWebConPreRemito(params long[] skus)
        {
            // The Factura helper gives the invoice a single line of SKU 1, so the web order has a
            // single line as well.
            long factura = Factura(null, 500, DateTime.Now);
            // The web order row is found afterwards through its invoice id, because the facade
            // call returns nothing here.
            Common().AddFacturaToOMS(new EntityID<Factura>(factura), "WEB-" + factura, false);
            long orden = Convert.ToInt64(SampleShop.Sql("select ID_Orden_Web from Orden_Web where ID_Factura = @p0", factura));
            // The note goes from warehouse 1 to warehouse 1, in state 17, with no order.
            long remito = Remito(1, 17, null);
            // Each SKU gets a note line of quantity 1, and each line gets a new order line of its
            // own.
            foreach (long sku in skus)
                RemitoLinea(remito, sku, 1, Pedido(sku, 1)[1]);
            // Every line of the web order is set to this note and flagged Requiere_Atencion. With
            // one web line, the flag covers only the SKU 1 line.
            SampleShop.Sql("update Orden_Web_Linea set ID_Remito = @p1, Requiere_Atencion = @p2 where ID_Orden_Web = @p0", orden, remito, true);
            return (orden, remito);
        }

        [Fact]
        public void ModificarPreRemitosWebOrder_BorraElPreRemitoQueQuedaVacio()
        {
            var (orden, remito) = OrdenWebConPreRemito(SampleShop.SKUEmpresa1);

            // An empty list of new lines removes the flagged line and adds nothing.
            Common().ModificarPreRemitosWebOrder(new EntityID<OrdenWeb>(orden), new System.Collections.Generic.List<OrdenWebLinea>());

            // The note had only the flagged line, so it is deleted once it is empty, and the web
            // line's ID_Remito becomes null.
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Remito where ID_Documento = @p0", remito)));
            Assert.Null(SampleShop.Sql("select ID_Remito from Orden_Web_Linea where ID_Orden_Web = @p0", orden));
        }

        [Fact]
        public void ModificarPreRemitosWebOrder_ElPreRemitoQueQuedaVacioSeQuedaConLaLineaNuevaDeSuSucursal()
        {
            // The note holds only the SKU 1 line, which is the one that gets replaced.
            var (orden, remito) = OrdenWebConPreRemito(SampleShop.SKUEmpresa1);

            // The flagged line is replaced by one of SKU 2 from the same branch.
            Common().ModificarPreRemitosWebOrder(new EntityID<OrdenWeb>(orden), new System.Collections.Generic.List<OrdenWebLinea> {
                new OrdenWebLinea { IDSucursalOrigen = SampleShop.Sucursal, IDSKUEmpresa = SampleShop.SKUEmpresa2, Cantidad = 2 } });

            // The note is reused rather than deleted: its only line is now SKU 2, and exactly one
            // line remains.
            Assert.Equal(SampleShop.SKUEmpresa2, Convert.ToInt64(SampleShop.Sql("select ID_SKU_Empresa from Remito_Linea where ID_Documento = @p0", remito)));
            Assert.Equal(1L, Convert.ToInt64(SampleShop.Sql("select count(*) from Remito_Linea where ID_Documento = @p0", remito)));
        }

        [Fact]
        public void ModificarPreRemitosWebOrder_ElPreRemitoConservaSusLineasNoMarcadas()
        {
            // The note also holds a SKU 2 line that no web line points to.
            var (orden, remito) = OrdenWebConPreRemito(SampleShop.SKUEmpresa1, SampleShop.SKUEmpresa2);   // SKU 1's line is flagged

            // With no replacement lines, only the flagged SKU 1 line goes.
            Common().ModificarPreRemitosWebOrder(new EntityID<OrdenWeb>(orden), new System.Collections.Generic.List<OrdenWebLinea>());

            // The unflagged SKU 2 line stays, and the note survives with that one line.
            Assert.Equal(SampleShop.SKUEmpresa2, Convert.ToInt64(SampleShop.Sql("select ID_SKU_Empresa from Remito_Linea where ID_Documento = @p0", remito)));
            Assert.Equal(1L, Convert.ToInt64(SampleShop.Sql("select count(*) from Remito_Linea where ID_Documento = @p0", remito)));
        }

        [Fact]
        public void ModificarPreRemitosWebOrder_AgregaTodasLasLineasNuevasDeLaSucursal()
        {
            // Same setup as before: the note holds SKU 1 (flagged) and SKU 2 (not flagged), each
            // with quantity 1.
            var (orden, remito) = OrdenWebConPreRemito(SampleShop.SKUEmpresa1, SampleShop.SKUEmpresa2);

            // The flagged SKU 1 line is replaced by two new lines from the same branch.
            Common().ModificarPreRemitosWebOrder(new EntityID<OrdenWeb>(orden), new System.Collections.Generic.List<OrdenWebLinea> {
                new OrdenWebLinea { IDSucursalOrigen = SampleShop.Sucursal, IDSKUEmpresa = SampleShop.SKUEmpresa1, Cantidad = 2 },
                new OrdenWebLinea { IDSucursalOrigen = SampleShop.Sucursal, IDSKUEmpresa = SampleShop.SKUEmpresa2, Cantidad = 3 } });

            // The expected values are 1 from the kept SKU 2 line, plus 2 and 3 from the two new
            // lines. The rows are sorted first, so the order in which they come back does not
            // matter.
            Assert.Equal(new[] { 1d, 2d, 3d }, SampleShop.SqlEn(SampleShop.Cs, "select Cantidad_Enviar from Remito_Linea where ID_Documento = @p0", remito)
                .Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r[0])).OrderBy(x => x));
        }

        // ---------------------------------------------------------------- purchasing and costs

        [Fact]
        public void DeleteOrden_ContramueveLoRecibido_YBorrarUnaEntregaReabreLaOrden()
        {
            // The RECP_ORDEN type is found or created with sign 0, so these receipts add stock.
            long recepcion = TipoMovimiento("RECP_ORDEN", 0);
            // The order starts finished (Finalizada 1) and is received at branch 1.
            long orden = SampleShop.Id("insert into Orden (Fecha, Tipo_Orden, Finalizada, Usr_Creacion, Fecha_Creacion, ID_Sucursal_Recepcion) values (getdate(), 0, 1, 2, getdate(), 1)");
            // 8 units of SKU 2 ordered, received as two deliveries of 4.
            SampleShop.Sql("insert into Orden_SKU (Cantidad, ID_Orden, ID_SKU_Empresa, Usr_Creacion, Fecha_Creacion, Precio_Unitario) values (8, @p0, 2, 2, getdate(), 100)", orden);
            // Two different dates let the last assertion show which movement a counter movement
            // took its date from.
            var fechas = new[] { new DateTime(2024, 1, 5), new DateTime(2024, 1, 6) };
            var entregas = new long[2];
            // Each pass adds one delivery (estimated 4, delivered 4) and a +4 movement at location
            // 1 on that delivery's date.
            for (int i = 0; i < 2; i++)
            {
                entregas[i] = SampleShop.Id("insert into Orden_Entrega_Parcial (ID_Orden, Usr_Creacion, Fecha_Creacion, ID_Deposito_Ubicacion_Ingreso) values (@p0, 2, getdate(), 1)", orden);
                SampleShop.Sql("insert into Orden_Entrega_Parcial_SKU (Cant_Estimada, Cant_Entregada, ID_SKU_Empresa, ID_Orden_Entrega_Parcial, ID_Factura_Terceros_Linea, Usr_Creacion, Fecha_Creacion) " +
                    "values (4, 4, 2, @p0, 0, 2, getdate())", entregas[i]);
                Movimiento(SampleShop.SKUEmpresa2, 4, 1, recepcion, fechas[i], entrega: entregas[i]);
            }
            // Baseline stock, taken after both receipts.
            decimal stock = Stock(1, SampleShop.SKUEmpresa2);

            // Deleting one delivery counter-moves its 4 units and reopens the order.
            Common().DeleteEntregaParcialST(new EntityID<OrdenEntregaParcial>(entregas[1]));
            Assert.False(Convert.ToBoolean(SampleShop.Sql("select Finalizada from Orden where ID_Orden = @p0", orden)));
            Assert.Equal(stock - 4, Stock(1, SampleShop.SKUEmpresa2));

            // Deleting the order counter-moves the first delivery as well, for a total of 8 below
            // the baseline.
            Common().DeleteOrden(new EntityID<Orden>(orden));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Orden where ID_Orden = @p0", orden)));
            Assert.Equal(stock - 8, Stock(1, SampleShop.SKUEmpresa2));
            // The counter movement of the first delivery is dated as the movement it cancels.
            Assert.Equal(fechas[0], Convert.ToDateTime(SampleShop.Sql("select max(Fecha) from Movimiento_Stock where Cantidad = -4 and Observaciones like @p0", "%orden " + orden)));
        }

        [Fact]
        public void ActualizarCostosFacturas_CosteaLasLineasSinCostoEnLaMonedaDeLaFactura()
        {
            // A cost of 10 in currency 3, assigned to SKU 1 as its current cost.
            long costo = SampleShop.Id("insert into Costo_SKU (Costo, Costo_Financiero, ID_EMPRESA, ID_Moneda, Usr_Creacion, Fecha_Creacion) values (10, 0, 1, 3, 2, getdate())");
            SampleShop.Sql("update SKU_Empresa set ID_Costo_SKU = @p0 where ID_SKU_Empresa = 1", costo);
            // The invoice's only line is SKU 1, with Costo_SKU 0. It is dated after the date
            // passed below.
            long factura = Factura(null, 500, new DateTime(2031, 3, 1));

            // The date passed is earlier than the invoice's date, so the invoice falls in the
            // range that is costed.
            Server().ActualizarCostosFacturas(new DateTime(2031, 1, 1), true);

            // 10 dollars at the interbank rate of 41 pesos.
            Assert.Equal(410m, Dec("select Costo_SKU from Factura_Linea where ID_Facura = @p0", factura));
        }

        // ---------------------------------------------------------------- receipts and customers

        [Fact]
        public void SaldoCliente_FacturaCreditoMenosRecibo_YDesasignarDevuelveElPendiente()
        {
            // A credit invoice of 1000 with 400 pending, paid 600 by a receipt dated later.
            long cliente = ClienteRetail("Saldo");
            long factura = Factura(cliente, 1000, new DateTime(2030, 2, 1), 400);
            // The receipt's header uses the invoice document type.
            long recibo = Documento(SampleShop.TipoDocumentoFactura, new DateTime(2030, 2, 10));
            // The receipt is 600 and has nothing left to assign, since it is all applied to the
            // invoice.
            SampleShop.Sql("insert into RECIBO (ID_DOCUMENTO, ID_CLIENTE, ID_ARQUEO_APERTURA, Monto_Total, Monto_Pendiente_Asignar, Importe_Descuento_Total, " +
                "ACTIVE_FOR_REPLICATION, ID_Sucursal_Recibo) values (@p0, @p1, @p2, 600, 0, 0, 0, 1)", recibo, cliente, Apertura());
            SampleShop.Sql("insert into RECIBO_DOCUMENTO_PAGO (ID_RECIBO, ID_DOCUMENTO_PAGO, Monto_Pago, Importe_Descuento, Valor_Cotizacion, Usr_Creacion, Fecha_Creacion) " +
                "values (@p0, @p1, 600, 0, 1, 2, getdate())", recibo, factura);
            var idCliente = new EntityID<Cliente>(cliente);

            // As of a date after the receipt: 1000 minus 600 gives 400, in currency 1.
            var saldo = Assert.Single(Common().GetSaldosCliente(idCliente, new DateTime(2030, 3, 1)));
            Assert.Equal(400m, saldo.SALDO);
            Assert.Equal(1L, saldo.id_Moneda);
            // As of a date between the invoice and the receipt, only the invoice counts, giving
            // 1000.
            Assert.Equal(1000m, Assert.Single(Common().GetSaldosCliente(idCliente, new DateTime(2030, 2, 5))).SALDO);

            // With no date range given, the summary counts the one invoice, and its date is the
            // last document.
            var resumen = Assert.Single(Common().GetResumenVentasCliente(idCliente, null, null));
            Assert.Equal(1, resumen.Cant_Facturas);
            Assert.Equal(new DateTime(2030, 2, 1), resumen.Ultimo_Documento);

            // Unassigning restores the invoice's full 1000 pending and the receipt's 600 to
            // assign, and deletes the payment rows.
            Common().DesasignarRecibo(recibo);
            Assert.Equal(1000m, Dec("select Importe_Pendiente from Factura where ID_Documento = @p0", factura));
            Assert.Equal(600m, Dec("select Monto_Pendiente_Asignar from RECIBO where ID_DOCUMENTO = @p0", recibo));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from RECIBO_DOCUMENTO_PAGO where ID_RECIBO = @p0", recibo)));
        }

        [Fact]
        public void UnificarClientes_PasaLaFacturaAlClienteQueQuedaYBorraElOtro()
        {
            // The first customer is kept and the second is removed, matching the argument order of
            // UnificarClientes.
            long queda = ClienteRetail("Queda"), sale = ClienteRetail("Sale");
            // The invoice belongs to the customer that will be removed.
            long factura = Factura(sale, 300, DateTime.Now);

            Server().UnificarClientes(queda, sale);

            // The invoice now points to the kept customer, and the other Cliente row is gone.
            Assert.Equal(queda, Convert.ToInt64(SampleShop.Sql("select ID_Cliente from Factura where ID_Documento = @p0", factura)));
            Assert.Equal(0L, Convert.ToInt64(SampleShop.Sql("select count(*) from Cliente where ID_Cliente = @p0", sale)));
        }

        [Fact]
        public void CRMGetAsuntosClientes_DevuelveAsuntosAbiertosYLlamadosVencidosDelPeriodo()
        {
            long conAsunto = ClienteRetail("Asunto"), aLlamar = ClienteRetail("Llamar");
            // Uses the lowest existing area. The ?? creates one only when the query yields null.
            long area = Convert.ToInt64(SampleShop.Sql("select min(ID_Area) from Area") ?? SampleShop.Id("insert into Area (Nombre, Usr_Creacion, Fecha_Creacion, Borrado) values ('CRM', 2, getdate(), 0)"));
            // An open subject (Estado 1) for the first customer, of the lowest subject type.
            long asunto = SampleShop.Id("insert into Asunto_Cliente (Descripcion, Estado, Vigencia, ID_Tipo_Asunto_Cliente, ID_Cliente, ID_Area, ID_Sucursal, Usr_Creacion, Fecha_Creacion) " +
                             "values ('Llamar por el pedido', 1, getdate(), (select min(ID_Tipo_Asunto_Cliente) from Tipo_Asunto_Cliente), @p0, @p1, 1, 2, getdate())", conAsunto, area);
            // The customer is to be called every 7 days and was created 8 days ago, so a call was
            // due 1 day ago: -8 + 7 = -1.
            SampleShop.Sql("update Cliente set LLamarCadaXDias = 7, Fecha_Creacion = @p1 where ID_Cliente = @p0", aLlamar, DateTime.Now.AddDays(-8));

            // The period starts 7 days back, which takes in the due call.
            var asuntos = Common().CRMGetAsuntosClientes(DateTime.Today.AddDays(-7), null);

            // The customer with a subject comes back with that subject's id.
            Assert.Equal(asunto, asuntos.Single(a => a.IDCliente == conAsunto).IDAsuntoCliente);
            var llamado = asuntos.Single(a => a.IDCliente == aLlamar);
            // A due call has no subject id. Its event date is the computed due day.
            Assert.Null(llamado.IDAsuntoCliente);
            Assert.Equal(DateTime.Today.AddDays(-1), llamado.FechaEvento.Value.Date);
        }

        [Fact]
        public void GetReposicionProveedor_SumaOrdenesPendientesYVentasDelSKU()
        {
            DateTime desde = DateTime.Today.AddDays(-10);
            // The lambda reruns the procedure on each call and keeps only SKU 1's row, so the test
            // can take readings before and after.
            Func<GET_REPOSICION_PROVEEDOR_Result> sku1 = () => Server().GetReposicionProveedor(desde, null).Single(x => x.id_sku_empresa == SampleShop.SKUEmpresa1);
            var antes = sku1();
            // An open order (Finalizada 0) of 6 units of SKU 1.
            long orden = SampleShop.Id("insert into Orden (Fecha, Tipo_Orden, Finalizada, Usr_Creacion, Fecha_Creacion, ID_Sucursal_Recepcion) values (getdate(), 0, 0, 2, getdate(), 1)");
            SampleShop.Sql("insert into Orden_SKU (Cantidad, ID_Orden, ID_SKU_Empresa, Usr_Creacion, Fecha_Creacion, Precio_Unitario) values (6, @p0, 1, 2, getdate(), 100)", orden);
            // One delivery with 6 estimated and 2 delivered, which leaves 4 pending. That is the
            // +4 checked below.
            long entrega = SampleShop.Id("insert into Orden_Entrega_Parcial (ID_Orden, Usr_Creacion, Fecha_Creacion) values (@p0, 2, getdate())", orden);
            SampleShop.Sql("insert into Orden_Entrega_Parcial_SKU (Cant_Estimada, Cant_Entregada, ID_SKU_Empresa, ID_Orden_Entrega_Parcial, ID_Factura_Terceros_Linea, Usr_Creacion, Fecha_Creacion) " +
                "values (6, 2, 1, @p0, 0, 2, getdate())", entrega);
            // An invoice of 3 units of SKU 1, dated now, so it falls inside the 10-day window.
            Factura(null, 1500, DateTime.Now, null, 3);

            var despues = sku1();

            Assert.Equal("Remera básica", despues.Nombre_Producto);
            Assert.Equal(SampleShop.CodigoBarras1, despues.Codigo_Barras);
            Assert.Equal(antes.Ordenes_Pendientes + 4, despues.Ordenes_Pendientes);
            Assert.Equal(antes.Ventas + 3, despues.Ventas);
            // The daily average is the window's sales divided by its 10 days, compared to 6
            // decimal places.
            Assert.Equal(despues.Ventas.Value / 10, despues.Promedio_Venta_Diaria.Value, 6);
        }
    }
}
