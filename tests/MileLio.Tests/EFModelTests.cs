/*
 * Checks that the Entity Framework model behind MileLioEntities loads and maps as expected. Its
 * conceptual container must hold the expected set and function import, every query property must
 * turn into SQL, and subtype queries must reach their own tables.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Linq;
using EF4Resources;
using MileLio.Entities;
using Xunit;

namespace MileLio.Tests
{
    public class EFModelTests
    {
        /// <summary>
        /// Runs once, before the first test of the class builds a context, so the registration is
        /// in place whenever MileLioEntities is created.
        /// </summary>
        static EFModelTests() { ResourceBridge.Register(); }

        [Fact]
        public void MetadataLoadsFromTheEntitiesAssembly()
        {
            using (var ctx = new MileLioEntities())
            {
                var container = ctx.MetadataWorkspace.GetEntityContainer(MileLioEntities.ContainerName, DataSpace.CSpace);
                Assert.Contains(container.BaseEntitySets, s => s.Name == "DocumentoSet");
                Assert.Contains(container.FunctionImports, f => f.Name == "GET_SALDOS_CLIENTE");
            }
        }

        [Fact]
        public void EverySetOfTheContextTranslatesToSql()
        {
            using (var ctx = new MileLioEntities())
            {
                // ToTraceString builds the SQL without running it. A property whose query cannot
                // be translated throws, and its name is collected so the failure lists every bad
                // set.
                var failed = typeof(MileLioEntities).GetProperties()
                    .Where(p => typeof(ObjectQuery).IsAssignableFrom(p.PropertyType))
                    .Where(p => { try { ((ObjectQuery)p.GetValue(ctx, null)).ToTraceString(); return false; } catch (Exception) { return true; } })
                    .Select(p => p.Name).ToList();
                Assert.Empty(failed);
            }
        }

        [Fact]
        public void HierarchiesReadBackAsTheirSubtypes()
        {
            using (var ctx = new MileLioEntities())
            {
                // The cast works because LINQ over an ObjectSet yields an ObjectQuery. The table
                // name in the SQL shows that OfType reads the subtype's own table.
                Assert.Contains("[dbo].[Factura]", ((ObjectQuery)ctx.DocumentoSet.OfType<Factura>().Where(f => f.Monto > 0)).ToTraceString());
                Assert.Contains("[dbo].[Empleado]", ((ObjectQuery)ctx.ClienteSet.OfType<Empleado>()).ToTraceString());
            }
        }
    }
}
