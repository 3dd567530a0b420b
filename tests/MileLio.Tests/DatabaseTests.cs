/*
 * Each test builds its own rows through NuevoPais, tagging every name with a fresh GUID fragment,
 * so tests on the shared database don't see each other's data. Each step opens a short-lived
 * context through Contexto. Entities are loaded in one context, changed while detached, and
 * applied in another. The tests check the keys and audit columns written back after SaveChanges,
 * LINQ translation, plain and table-valued SQL parameters, bulk copy after a schema probe, and how
 * a foreign key failure reaches the business layer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using MileLio.Entities.Utils;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The data paths of MileLioEntities against the database (the SQL Server stand-in that .ci/run starts with
    /// stubs/SqlServer/db.sh): EF queries and SaveChanges, raw SQL, bulk copy and errors.
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        /// <summary>
        /// Runs once before any test of the class, so the registration comes before the first
        /// context is created.
        /// </summary>
        static DatabaseTests() { EF4Resources.ResourceBridge.Register(); }

        static MileLioEntities Contexto()
        {
            // Each call opens a new context on the named MileLioEntities connection, and the
            // caller disposes it.
            var ctx = CommonFacade.CreateEmptyContext("name=MileLioEntities");
            // User 1 is the user the audit columns record, which the tests check as UsrCreacion
            // and UsrModificacion.
            ctx.CallerUser = new Usuario { IDUsuario = 1 };
            return ctx;
        }

        /// <summary>A new country with its banks, saved as one graph (names and codes are unique: "name#tag").</summary>
        static Pais NuevoPais(params string[] bancos)
        {
            // Eight hex characters of a new GUID, so a bank passed as "Uno" is stored under a name
            // such as "Uno#1a2b3c4d".
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var pais = new Pais { Nombre = "Pais " + tag };
            foreach (var b in bancos)
                pais.Bancos.Add(new Banco { Nombre = b + "#" + tag, Codigo = b + "#" + tag });
            using (var ctx = Contexto())
            {
                // ApplyChanges takes the whole graph of country and banks, so one SaveChanges
                // inserts all of them, and the tests then read the generated keys from these same
                // objects.
                ctx.ApplyChanges(pais);
                ctx.SaveChanges();
            }
            return pais;
        }

        /// <summary>
        /// Cuts off the "#tag" suffix. For a name without '#', IndexOf returns -1 and Substring
        /// throws.
        /// </summary>
        static string Corto(string nombre) => nombre.Substring(0, nombre.IndexOf('#'));

        [Fact]
        public void SaveChanges_NuevoGrafo_DevuelveClavesYAuditoria()
        {
            // A one-second margin on each side allows for clock resolution between the test and
            // the database.
            var antes = DateTime.Now.AddSeconds(-1);
            var pais = NuevoPais("Banco Uno", "Banco Dos");

            Assert.True(pais.IDPais > 0);
            Assert.All(pais.Bancos, b =>
            {
                Assert.True(b.IDBanco > 0);
                Assert.Equal(pais.IDPais, b.IDPais);
                Assert.Equal(1, b.UsrCreacion);
                Assert.InRange(b.FechaCreacion, antes, DateTime.Now.AddSeconds(1));
                // Eight bytes is the size of a SQL Server rowversion value.
                Assert.Equal(8, b.RowVersion.Length);
            });
            Assert.NotEqual(pais.Bancos[0].IDBanco, pais.Bancos[1].IDBanco);
        }

        [Fact]
        public void Consulta_FiltroIncludeYPaginado()
        {
            var pais = NuevoPais("C", "A", "D", "B");
            using (var ctx = Contexto())
            {
                // With D excluded the names sort as A, B, C, and skipping 1 and taking 2 leaves B
                // and C.
                var pagina = ctx.BancoSet.Where(b => b.IDPais == pais.IDPais && !b.Nombre.StartsWith("D#"))
                    .OrderBy(b => b.Nombre).Skip(1).Take(2).ToList();

                Assert.Equal(new[] { "B", "C" }, pagina.Select(b => Corto(b.Nombre)));
                Assert.All(pagina, b => Assert.Equal(pais.Nombre, b.Pais.Nombre));     // BancoSet includes Pais
                Assert.Equal(3, ctx.BancoSet.Count(b => b.IDPais == pais.IDPais && !b.Nombre.StartsWith("D#")));
                Assert.True(ctx.BancoSet.Any(b => b.IDPais == pais.IDPais && b.Nombre.StartsWith("a")));  // case-insensitive LIKE
            }
        }

        [Fact]
        public void SaveChanges_ModificaYBorraEnUnaVez()
        {
            var pais = NuevoPais("Viejo", "Sobra");
            Banco viejo, sobra;
            using (var ctx = Contexto())
            {
                // Sorted by name, "Sobra#..." comes before "Viejo#...", which fixes the two
                // indexes below.
                var bancos = ctx.EmptyBancoSet.Where(b => b.IDPais == pais.IDPais).OrderBy(b => b.Nombre).ToList();
                sobra = bancos[0];
                viejo = bancos[1];
            }
            var version = viejo.RowVersion;
            // Tracking starts before the name changes, so the change is recorded even though the
            // context that loaded the entity is already disposed.
            viejo.StartTracking();
            viejo.Nombre = "Nuevo#" + Guid.NewGuid().ToString("N");
            sobra.MarkAsDeleted();
            using (var ctx = Contexto())
            {
                ctx.ApplyChanges(viejo);
                ctx.ApplyChanges(sobra);
                // Two rows are affected: one UPDATE for the renamed bank and one DELETE.
                Assert.Equal(2, ctx.SaveChanges());
            }
            // After the update, the new row version is in the detached object.
            Assert.NotEqual(version, viejo.RowVersion);

            using (var ctx = Contexto())
            {
                var quedan = ctx.EmptyBancoSet.Where(b => b.IDPais == pais.IDPais).ToList();
                var banco = Assert.Single(quedan);
                Assert.Equal(viejo.Nombre, banco.Nombre);
                Assert.Equal(1L, banco.UsrModificacion);
                Assert.NotNull(banco.FechaModificacion);
            }
        }

        [Fact]
        public void ExecuteQuery_ConParametro()
        {
            var pais = NuevoPais("Beta", "Alfa");
            using (var ctx = Contexto())
            {
                // NuevoPais never sets Dato4, so ISNULL gives '-' and Texto reads "- " followed by
                // the country name.
                var dt = ctx.ExecuteQuery("SELECT b.Nombre, ISNULL(b.Dato4, N'-') + ' ' + p.Nombre AS Texto FROM Banco b " +
                    "INNER JOIN Pais p ON p.ID_Pais = b.ID_Pais WHERE b.ID_Pais = @idPais ORDER BY b.Nombre",
                    new StoredProcedureParameter("idPais", pais.IDPais, DbType.Int64));

                Assert.Equal(new[] { "Alfa", "Beta" }, dt.Rows.Cast<DataRow>().Select(r => Corto((string)r["Nombre"])));
                Assert.Equal("- " + pais.Nombre, dt.Rows[0]["Texto"]);
            }
        }

        [Fact]
        public void ExecuteQuery_ConTablaDeIds()
        {
            var pais = NuevoPais("T1", "T2", "T3");
            // Keeps the keys of T1 and T3 only.
            var ids = pais.Bancos.Where(b => !b.Nombre.StartsWith("T2")).Select(b => b.IDBanco).ToList();
            using (var ctx = Contexto())
            {
                // The ID list becomes a table parameter whose ID column the query joins on, so T2
                // drops out.
                var dt = ctx.ExecuteQuery("SELECT Banco.Nombre FROM Banco inner join (SELECT ID FROM @param_BANCOS) filter on filter.id = Banco.ID_Banco ORDER BY 1",
                    StoredProcedureParameter.CreateIDsTableParameter("param_BANCOS", ids));

                Assert.Equal(new[] { "T1", "T3" }, dt.Rows.Cast<DataRow>().Select(r => Corto((string)r[0])));
            }
        }

        [Fact]
        public void BulkCopy_TrasSondeoDeEsquema()
        {
            // Using the tick count as the process id keeps this run's rows apart from earlier rows
            // in the same staging table.
            long proceso = DateTime.Now.Ticks;
            using (var ctx = Contexto())
            {
                var tabla = ctx.ExecuteQuery("select * from __Load_Productos_Entry where 1=2");   // as the product import does
                // The 1=2 condition returns no rows but yields a DataTable with the table's
                // columns, ready for NewRow.
                Assert.Equal(0, tabla.Rows.Count);
                foreach (var codigo in new[] { "P-1", "P-2" })
                {
                    var fila = tabla.NewRow();
                    fila["Process_ID"] = proceso;
                    fila["ROW_DATE"] = DateTime.Now;
                    fila["Codigo_Producto"] = codigo;
                    // A 5000-character value checks that the copy keeps long values whole, and LEN
                    // below must return 5000.
                    fila["Nombre"] = new string('n', 5000);
                    tabla.Rows.Add(fila);
                }
                ctx.BulkCopy(tabla, "__Load_Productos_Entry");

                var copiadas = ctx.ExecuteQuery("select Codigo_Producto, LEN(Nombre) from __Load_Productos_Entry where Process_ID = @p order by 1",
                    new StoredProcedureParameter("p", proceso, DbType.Int64));
                Assert.Equal(new object[] { "P-1", "P-2" }, copiadas.Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Equal(5000, copiadas.Rows[0][1]);
            }
        }

        [Fact]
        public void SqlDataAdapter_SobreGetSqlConnection()
        {
            var pais = NuevoPais("Uno");
            using (var ctx = Contexto())
            {
                // The raw SqlConnection comes from the context. SqlDataAdapter.Fill opens a closed
                // connection itself and closes it afterwards.
                var cnx = ctx.GetSqlConnection();
                var cmd = cnx.CreateCommand();
                cmd.CommandText = "SELECT TOP 1 ID_Banco, Nombre, Borrado, Fecha_Creacion FROM dbo.Banco WHERE ID_Pais = @id";
                cmd.Parameters.AddWithValue("@id", pais.IDPais);
                var dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);

                var fila = Assert.Single(dt.Rows.Cast<DataRow>());
                // The bigint column comes back as long and the bit column as bool, and these casts
                // and comparisons rely on those types.
                Assert.Equal(pais.Bancos[0].IDBanco, (long)fila["ID_Banco"]);
                Assert.Equal(false, fila["Borrado"]);
                Assert.Equal(typeof(DateTime), dt.Columns["Fecha_Creacion"].DataType);
            }
        }

        [Fact]
        public void SentenciaFallida_LlegaComoErrorDeNegocio()
        {
            var nuevo = NuevoPais("Con banco");
            Pais pais;
            using (var ctx = Contexto())
                pais = ctx.EmptyPaisSet.Single(p => p.IDPais == nuevo.IDPais);      // without its banks
            // Deleting the country while its bank row still refers to it makes the DELETE fail.
            pais.MarkAsDeleted();
            using (var ctx = Contexto())
            {
                ctx.ApplyChanges(pais);
                var ex = Assert.ThrowsAny<Exception>(() => ctx.SaveChanges());
                // The SQL error is expected as the inner exception; otherwise the test fails with
                // the outer exception attached.
                var sql = ex.InnerException as SqlException ?? throw new Exception("not from SQL", ex);
                Assert.Equal(547, sql.Number);                      // foreign key conflict
                // BLExceptionHandler turns the wrapped error into a BusinessException whose
                // message names the Banco table.
                var negocio = Assert.IsType<BusinessException>(BLExceptionHandler.HandleException(ex));
                Assert.Contains("Banco", negocio.Message);
            }
            // A fresh context reads the country back, which shows the failed DELETE left the row
            // in place.
            using (var ctx = Contexto())
                Assert.Equal(pais.Nombre, ctx.EmptyPaisSet.Single(p => p.IDPais == pais.IDPais).Nombre);   // still there
        }
    }
}
