/*
 * Tests two static ServerFacade operations on in-memory entities, with no database. The first
 * builds an aisle of shelvings and shelves in a warehouse and checks their names, sides and
 * location barcodes. The second resolves the functions a POS gets from permissions granted to its
 * branch and company.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    public class ServerBLTests
    {
        [Fact]
        public void NewPasilloNumbersRightThenLeftShelvingsAndGivesEachShelfItsLocationBarcode()
        {
            var deposito = new Deposito { Codigo = "CENTRAL" };

            // With these arguments the aisle gets three shelvings, and each shelving gets three
            // shelves.
            ServerFacade.NewPasillo(deposito, "Pasillo 2", 2, 2, 1, 3);

            var pasillo = deposito.Pasillos.Single();
            Assert.Equal(new[] { "2.1", "2.2", "2.3" }, pasillo.Estanterias.Select(x => x.Nombre).ToArray());
            Assert.Equal(new[] { Commons.Utils.Lado.Derecho, Commons.Utils.Lado.Derecho, Commons.Utils.Lado.Izquierdo }, pasillo.Estanterias.Select(x => x.Lado).ToArray());
            // Shelf names begin with the first three letters of the warehouse code, followed by
            // aisle, shelving and shelf numbers.
            Assert.Equal(new[] { "CEN.2.3.1", "CEN.2.3.2", "CEN.2.3.3" }, pasillo.Estanterias[2].Estantes.Select(x => x.Nombre).ToArray());
            // Three shelvings times three shelves give nine locations, and every barcode must
            // differ.
            Assert.Equal(9, deposito.Ubicaciones.Select(x => x.CodigoBarras).Distinct().Count());
        }

        /// <summary>
        /// Grants a role holding the given functions to one entity kind and id.
        /// </summary>
        private static PermisoSeguridad Permiso(Commons.Utils.Entidad entidad, long id, params Funcion[] funciones)
        {
            var rol = new Rol();
            foreach (var f in funciones) rol.Funciones.Add(f);
            return new PermisoSeguridad { Entidad = entidad, IDEntidad = id, Rol = rol };
        }

        [Fact]
        public void PosGetsTheFunctionsOfTheRolesGrantedToItsBranchAndCompanyAndInheritedPermissionsLeaveOutItsOwn()
        {
            var empresa = new Empresa { IDEmpresa = 1 };
            var sucursal = new Sucursal { IDSucursal = 2, Empresa = empresa };
            var pos = new POS { IDPOS = 3, Sucursal = sucursal };
            Funcion vender = new Funcion { IDFuncion = 10 }, anular = new Funcion { IDFuncion = 11 }, cerrar = new Funcion { IDFuncion = 12 };
            var permisos = new List<PermisoSeguridad>
            {
                Permiso(Commons.Utils.Entidad.EMPRESA, 1, vender),
                Permiso(Commons.Utils.Entidad.SUCURSAL, 2, vender, anular),
                Permiso(Commons.Utils.Entidad.SUCURSAL, 99, cerrar),
            };

            // POS 3 inherits from branch 2 and company 1, so it gets 10 and 11. Function 10 is
            // granted twice but appears once, and function 12 is excluded because it belongs to
            // branch 99.
            Assert.Equal(new long[] { 10, 11 }, ServerFacade.GetFunciones(permisos, pos).Select(f => f.ID).OrderBy(x => x).ToArray());
            // For branch 2, only the company's permission counts as inherited: its own grant and
            // branch 99's are left out.
            Assert.Same(permisos[0], ServerFacade.GetPermisosHeredadosEntidad(sucursal, permisos).Single());
        }
    }
}
