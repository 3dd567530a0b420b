using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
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

        /// <summary>A sale of `cantidad` units of a SKU at its list price, paid in cash (pesos), with the till open.</summary>
        public static Factura Vender(BranchFacade b, long idSkuEmpresa, double cantidad, long tipoDocumento = TipoDocumentoFactura)
        {
            if (!b.IsCajaDelPOSAbierta())
                b.SaveArqueoCaja(b.CreateNewArqueoCaja(TipoArqueo.Apertura), false);
            Moneda moneda;
            TipoDocumento tipo;
            TipoMedioPago efectivo;
            using (var ctx = CommonFacade.CreateEmptyContext(Connection))
            {
                moneda = ctx.EmptyMonedaSet.Single(m => m.IDMoneda == 1);
                tipo = ctx.EmptyTipoDocumentoSet.Single(t => t.IDTipoDocumento == tipoDocumento);
                efectivo = ctx.EmptyTipoMedioPagoSet.Single(t => t.IDTipoMedioPago == MedioPagoEfectivo);
            }
            var sku = b.GetSKUEmpresaByID(new EntityID<SKUEmpresa>(idSkuEmpresa), false);
            var linea = b.CreateLineaFacturaRetail(sku, cantidad, null, moneda, null, b.Sucursal, null, new List<CategoriaProducto>(), true, null);
            var factura = new Factura { TipoDocumento = tipo, Moneda = moneda, IDVendedor = b.CallerUser.ID, FechaVencimiento = DateTime.Today };
            factura.Lineas.Add(linea);
            b.CalculateFacturaTotals(factura);
            factura.MediosPago.Add(new FacturaMedioPago { TipoMedioPago = efectivo, Moneda = moneda, Monto = factura.TotalFinalIVAIncl });
            return b.CreateFactura(factura, null, null, 0, 0, null, null).Item2;
        }

        /// <summary>The database connection inside the tests' entity connection, for the rows the tests make themselves.</summary>
        public static readonly string Cs = new EntityConnectionStringBuilder(
            ConfigurationManager.ConnectionStrings["MileLioEntities"].ConnectionString).ProviderConnectionString;

        /// <summary>Runs SQL with @p0, @p1 ... and gives the first column of the first row (or null).</summary>
        public static object Sql(string sql, params object[] args)
        {
            using (var cn = new SqlConnection(Cs))
            using (var cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                    if (args[i] is string) cmd.Parameters.Add("@p" + i, System.Data.SqlDbType.NVarChar, 4000).Value = args[i];
                    else cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                cn.Open();
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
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
