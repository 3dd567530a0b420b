using EF4Resources;
using MileLio.Branch.BL;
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
    }

    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection { }
}
