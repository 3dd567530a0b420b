using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using EF4Resources;
using MileLio.Branch.BL;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The sample shop of example/MileLio.Example/data.sql, which stubs/SqlServer/db.sh loads beside the schema: the ids
    /// the tests name, and the branch facade created as the point-of-sale program creates it. Tests on the database
    /// belong to the "Database" collection, so that they run one after another.
    /// </summary>
    public static class SampleShop
    {
        public const long Empresa = 1, Sucursal = 1, Deposito = 1, Caja = 1, POS = 1, Impresora = 1, Usuario = 2;
        public const long TipoDocumentoFactura = 100, MedioPagoEfectivo = 1, MedioPagoTarjeta = 2, ListaPrecio = 1;
        public const long TipoDocumentoTicketFiscal = 101, TipoDocumentoNotaCredito = 102;
        public const long SKUEmpresa1 = 1, SKUEmpresa2 = 2;
        public const string CodigoBarras1 = "7730000000011", CodigoBarras2 = "7730000000028";
        public const string User = "demo", Password = "demo";
        /// <summary>The tests' App.config connection, which the host passes to the facades.</summary>
        public const string Connection = "name=MileLioEntities";

        static SampleShop() { ResourceBridge.Register(); }

        public static BranchFacade Branch() =>
            new BranchFacade(User, Password, new EntityID<Sucursal>(Sucursal), new EntityID<POS>(POS), connectionString: Connection);

        /// <summary>The point of sale with its till open, as the seller starts the day (the count as expected).</summary>
        public static BranchFacade AbrirCaja(BranchFacade b)
        {
            if (!b.IsCajaDelPOSAbierta())
                Contar(b, TipoArqueo.Apertura);
            return b;
        }

        /// <summary>The till closed, counted as expected.</summary>
        public static void CerrarCaja(BranchFacade b)
        {
            if (b.IsCajaDelPOSAbierta())
                Contar(b, TipoArqueo.Cierre);
        }

        /// <summary>A session of its own at the POS with one cash sale of SKU 1, then closed: its opening's id and the sale.</summary>
        public static (long apertura, Factura venta) SesionConUnaVenta()
        {
            var b = Branch();
            CerrarCaja(b);
            AbrirCaja(b);
            long apertura = b.GetAperturaCajaActual().Item1.ID;
            var venta = Vender(b, SKUEmpresa1, 1);
            CerrarCaja(b);
            return (apertura, venta);
        }

        static void Contar(BranchFacade b, TipoArqueo tipo)
        {
            var arqueo = b.CreateNewArqueoCaja(tipo);
            foreach (var v in arqueo.Valores) v.MontoReal = v.MontoTeorico;
            b.SaveArqueoCaja(arqueo, false);
        }

        /// <summary>A sale of `cantidad` units of a SKU at its list price, paid in cash (pesos), with the till open.</summary>
        public static Factura Vender(BranchFacade b, long idSkuEmpresa, double cantidad, long tipoDocumento = TipoDocumentoFactura) =>
            Vender(b, tipoDocumento, (idSkuEmpresa, cantidad));

        /// <summary>A sale of the given SKUs and quantities at their list prices, paid in cash (pesos), with the till open.</summary>
        public static Factura Vender(BranchFacade b, long tipoDocumento, params (long sku, double cantidad)[] items)
        {
            var factura = NuevaFactura(AbrirCaja(b), tipoDocumento, items);
            factura.MediosPago.Add(new FacturaMedioPago { TipoMedioPago = b.GetObjectByID<TipoMedioPago>(MedioPagoEfectivo),
                Moneda = factura.Moneda, Monto = factura.TotalFinalIVAIncl });
            return b.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
        }

        /// <summary>An invoice of the POS (pesos, the seller) with its lines at list prices and its totals; no payment yet.</summary>
        public static Factura NuevaFactura(BranchFacade b, long tipoDocumento, params (long sku, double cantidad)[] items)
        {
            var moneda = b.GetMonedaLocal();
            var tipo = b.GetTiposDocumento(TipoDoc.Factura).Single(t => t.IDTipoDocumento == tipoDocumento);
            var factura = new Factura { TipoDocumento = tipo, Moneda = moneda, IDVendedor = b.CallerUser.ID, FechaVencimiento = DateTime.Today };
            foreach (var (sku, cantidad) in items)
                factura.Lineas.Add(b.CreateLineaFacturaRetail(b.GetSKUEmpresaByID(new EntityID<SKUEmpresa>(sku), false), cantidad, null, moneda,
                    null, b.Sucursal, null, new List<CategoriaProducto>(), true, null));
            b.CalculateFacturaTotals(factura);
            return factura;
        }

        /// <summary>
        /// A new document type like cash invoice 100 of the given kind, code, lines per sheet (0: roll), days to expire and
        /// mode (100's: preprinted form).
        /// </summary>
        public static long TipoDocumento(int tipo, string codigo, int lineasFormulario, int diasVencimiento, int modo = 0) =>
            Id("insert into Tipo_Documento (Tipo, Codigo, Nombre, Interno_Sistema, Admite_Cancelacion, Calcula_Impuestos, Genera_Asiento, " +
                "Mueve_Stock, Ventas, Prefijo, Es_Contado, Es_Devolucion, Cant_Vias_Imprimir, Cant_Lineas_Formulario, PreImpreso_Correlativo, " +
                "Requiere_Factura, Dias_Vencimiento, ID_Tipo_Movimiento_Stock, ID_Tipo_Movimiento_Stock1, ID_Tipo_Movimiento_Caja, Condicion_IVA, " +
                "Usr_Creacion, Fecha_Creacion, Borrado, Modo_Impresion, Modo) select @p0, @p1, @p1, Interno_Sistema, Admite_Cancelacion, " +
                "Calcula_Impuestos, Genera_Asiento, Mueve_Stock, Ventas, 'T' + substring(@p1, 3, 3), Es_Contado, Es_Devolucion, 1, @p2, " +
                "PreImpreso_Correlativo, Requiere_Factura, @p3, ID_Tipo_Movimiento_Stock, ID_Tipo_Movimiento_Stock1, ID_Tipo_Movimiento_Caja, " +
                "Condicion_IVA, 1, getdate(), 0, Modo_Impresion, @p4 from Tipo_Documento where ID_Tipo_Documento = 100",
                tipo, codigo, lineasFormulario, diasVencimiento, modo);

        /// <summary>
        /// A customer (retail, company 1), a credit invoice type (like 100, not cash), a receipt type (cash in as 100) and a
        /// payment term of one instalment at 30 days.
        /// </summary>
        public static (long cliente, long tipoCredito, long tipoRecibo, long termino) CuentaCorriente(string tag)
        {
            long cliente = Id("insert into Cliente (Nombre, Suspendido, ID_Empresa, Condicion_IVA, Borrado, Usr_Creacion, Fecha_Creacion, Estado_Avisos) " +
                "values (@p0, 0, 1, 0, 0, 1, getdate(), 0)", "Cliente " + tag);
            Sql("insert into Cliente_Retail (ID_Cliente, Apellido, ID_Tipo_Doc_Identidad, Documento_Identidad, Estado_Civil, Sexo) values (@p0, 'Prueba', 1, @p1, 1, 1)",
                cliente, tag);
            long tipoCredito = TipoDocumento(0, "FCR" + tag, 0, 30);
            Sql("update Tipo_Documento set Es_Contado = 0 where ID_Tipo_Documento = @p0", tipoCredito);
            long tipoRecibo = TipoDocumento(6, "REC" + tag, 0, 0);
            long termino = Id("insert into Termino_Pago (Codigo, Nombre, Cant_Vencimientos, Dias_Vencimiento_Factura, Ptaje_Pago_Contado, Usr_Creacion, Fecha_Creacion) " +
                "values (@p0, @p0, 1, 30, 0, 1, getdate())", "30D" + tag);
            return (cliente, tipoCredito, tipoRecibo, termino);
        }

        /// <summary>A sale on account of the customer at the POS: its lines at list prices, the whole total in the payment term.</summary>
        public static Factura VentaCredito(BranchFacade b, long cliente, long tipo, long termino, params (long sku, double cantidad)[] items)
        {
            var factura = NuevaFactura(b, tipo, items);
            factura.IDCliente = cliente;
            factura.TerminosPago.Add(new FacturaTerminoPago { IDTerminoPago = termino, IDMoneda = factura.Moneda.ID, Monto = factura.TotalFinalIVAIncl });
            return b.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
        }

        /// <summary>A cash payment of a receipt, in pesos.</summary>
        public static ReciboMedioPago Efectivo(BranchFacade b, decimal monto) => new ReciboMedioPago { TipoMedioPago = b.GetObjectByID<TipoMedioPago>(MedioPagoEfectivo),
            IDTipoMedioPago = MedioPagoEfectivo, IDMoneda = b.GetMonedaLocal().IDMoneda, Monto = monto, ValorCotizacion = 1 };

        /// <summary>A receipt of the customer at the POS paying the given amount of an invoice in cash.</summary>
        public static Recibo Cobro(BranchFacade b, long cliente, long tipoRecibo, long idFactura, decimal monto)
        {
            var recibo = new Recibo { TipoDocumento = b.GetObjectByID<TipoDocumento>(tipoRecibo), Moneda = b.GetMonedaLocal(), IDCliente = cliente,
                IDUsuarioCobrador = b.CallerUser.ID, FechaDocumento = DateTime.Now, MontoTotal = monto, IDSucursalRecibo = Sucursal };
            recibo.DocumentosPagos.Add(new ReciboDocumentoPago { IDDocumentoPago = idFactura, MontoPago = monto, ValorCotizacion = 1 });
            b.SaveRecibo(recibo, b.Pos.GetEntityID(), new List<ReciboMedioPago> { Efectivo(b, monto) }, TipoConexion.Local);
            return recibo;
        }

        /// <summary>The database connection inside the tests' entity connection, for the rows the tests make themselves.</summary>
        public static readonly string Cs = new EntityConnectionStringBuilder(
            ConfigurationManager.ConnectionStrings["MileLioEntities"].ConnectionString).ProviderConnectionString;

        /// <summary>Runs SQL with @p0, @p1 ... and gives the first column of the first row (or null).</summary>
        public static object Sql(string sql, params object[] args)
        {
            var t = SqlEn(Cs, sql, args);
            return t.Rows.Count == 0 || t.Rows[0][0] is DBNull ? null : t.Rows[0][0];
        }

        /// <summary>Runs SQL with @p0, @p1 ... on a connection (Cs: the tests' one) and gives the rows it reads.</summary>
        public static DataTable SqlEn(string cs, string sql, params object[] args)
        {
            using (var cn = new SqlConnection(cs))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                    if (args[i] is string) cmd.Parameters.Add("@p" + i, System.Data.SqlDbType.NVarChar, 4000).Value = args[i];
                    else cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                return t;
            }
        }

        /// <summary>Runs an INSERT and gives the identity it made.</summary>
        public static long Id(string insert, params object[] args) => Convert.ToInt64(Sql(insert + "; select scope_identity()", args));

        /// <summary>A short unique tag, so that the rows a test makes don't collide on a rerun.</summary>
        public static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection { }
}
