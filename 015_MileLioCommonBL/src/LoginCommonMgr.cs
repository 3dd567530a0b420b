/*
 * Checks login credentials and login permissions. ValidateUser finds an enabled employee's user by
 * barcode or user name and compares the stored password, first exactly and then ignoring case. The
 * two Check methods ask SeguridadCommonMgr whether the user holds the sales or manager login
 * function for a branch, company or commercial group. When the user lacks it, they throw a
 * BusinessException that names that place.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Entities;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace MileLio.Common.BL
{
    public class LoginCommonMgr
    {
        public Usuario ValidateUser(string usuario, string password, MileLioEntities Context)
        {


            // Either identifier may match, and only the first matching user is used. Its
            // Empleado's Areas are loaded along with it.
            var prov = Context.UsuarioSet.Include(x => x.Empleado.Areas).Where(u => (u.CodigoBarras == usuario || u.NombreUsuario == usuario) && u.Empleado.EmpleadoHabilitado).FirstOrDefault();
            if (prov == null) return null;

            // A null on either side counts as empty, so a null password matches a user whose
            // stored password is null or empty.
            if (password == null) password = "";
            var pass = prov.Password;
            if (pass == null) pass = "";
            if (pass.Equals(password) || pass.ToUpper().Equals(password.ToUpper())) return prov;
            return null;
        }

        public void CheckSalesLogin(Usuario usuario, Sucursal sucursal, MileLioEntities Context)
        {
            bool tienePermiso = new SeguridadCommonMgr(Context, usuario, sucursal.Empresa, sucursal).UsuarioTienePermiso(FuncionesSeguridadCodes.LOGIN_SALES, sucursal);
            if (!tienePermiso)
                throw new BusinessException(string.Format(Messages.Facade_NoPermiso_EntrarSucursal, sucursal.Nombre), ExceptionType.Logic);

        }

        public void CheckManagerLogin(Usuario usuario, Sucursal sucursal, Empresa empresa, MileLioEntities Context)
        {
            ISTEntity uEstructura = sucursal;
            if (uEstructura == null) uEstructura = empresa;
            // Falls back from branch to company to the first commercial group, so permission is
            // checked at the narrowest level that was given.
            if (uEstructura == null) uEstructura = Context.EmptyGrupoComercialSet.First();

            bool tienePermiso = new SeguridadCommonMgr(Context, usuario, empresa, sucursal).UsuarioTienePermiso(FuncionesSeguridadCodes.LOGIN_MANAGER, uEstructura);
            if (!tienePermiso)
            {

                // The message follows the same branch, company and group order as the permission
                // target.
                if (sucursal != null)
                    throw new BusinessException(string.Format(Messages.Facade_NoPermiso_EntrarSucursal, sucursal.Nombre), ExceptionType.Logic);
                else if (empresa != null)
                    throw new BusinessException(string.Format(Messages.Facade_NoPermiso_EntrarEmpresa, empresa.Nombre), ExceptionType.Logic);
                else
                    throw new BusinessException(string.Format(Messages.Facade_NoPermiso_EntrarGrupoComercial, Context.EmptyGrupoComercialSet.First().Nombre), ExceptionType.Logic);


            }
        }

    }
}
