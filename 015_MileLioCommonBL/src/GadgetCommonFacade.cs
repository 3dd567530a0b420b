/*
 * Gives gadgets a single entry point to shared business operations, built from the calling user,
 * company and branch. Most methods forward directly to an inner CommonFacade. A few add rules of
 * their own: the saved gadget type follows the runtime subclass name, SQL queries are filtered
 * when running as the Sales application, and client lookups fall back from retail to wholesale.
 * The user, company, branch and POS given to the constructor are kept as settable properties for
 * callers. The Facade itself is fixed at construction.
 */
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Commons.Interfaces;
using Empresa = MileLio.Entities.Empresa;
using Usuario = MileLio.Entities.Usuario;
using Sucursal = MileLio.Entities.Sucursal;
using POS = MileLio.Entities.POS;

namespace MileLio.Common.BL
{
    public class GadgetCommonFacade
    {
        /// <summary>
        /// Only this class and its subclasses can replace the facade, because the setter is
        /// protected.
        /// </summary>
        public CommonFacade Facade { get; protected set; }

        public Usuario CallerUser { get; set; }

        public Empresa Empresa { get; set; }

        public Sucursal Sucursal { get; set; }

        public POS Pos { get; set; }

        /// <summary>
        /// usuario must not be null because its ID is read directly; the facade is built from the
        /// IDs at construction time, so later changes to Empresa or Sucursal do not reach it.
        /// </summary>
        public GadgetCommonFacade(Usuario usuario, Sucursal sucursal, Empresa empresa, bool createCommonFacade, POS pos= null)
        {
            Facade = new CommonFacade(usuario.ID, empresa.IdOrNull(), sucursal.IdOrNull());

            CallerUser = usuario;

            Empresa = empresa;

            Sucursal = sucursal;

            Pos = pos;
        }

        public void SaveGadgetSettings(Empresa empresa, Usuario usuario, long gadgetID, long gadgetUsuarioID, string settings)
        {
            // Vertical is the fallback for this base class and any subclass not named below.
            GadgetType gtype = GadgetType.Vertical;
            // The runtime type name decides the gadget type, so renaming GadgetBranchFacade or
            // GadgetServerFacade would silently make their settings save as Vertical.
            var facadeName = GetType().Name;
            if (facadeName == "GadgetBranchFacade")
                gtype = GadgetType.Sucursal;
            // Server gadgets are the back office's dashboard gadgets (ServerFacade.SaveUserGadget).
            else if (facadeName == "GadgetServerFacade")
                gtype = GadgetType.Dashboard;

            Facade.SaveGadgetSettings(empresa, usuario, gadgetID, gadgetUsuarioID, settings, gtype);
        }

        public List<Moneda> GetAllMonedas()
        {
            return Facade.GetAllEmptyObject<Moneda>();
        }

        public decimal ConvertPrecio(decimal precio, Moneda monedaOrigen, Moneda monedaDestino, bool invertirValoresCompraVentaAUtilizar = false)
        {
            return Facade.ConvertPrecio(precio, monedaOrigen, monedaDestino, invertirValoresCompraVentaAUtilizar);
        }

        public List<UnidadGestion> GetFirstLevelUnidadesGestion()
        {
           return Facade.GetFirstLevelUnidadesGestion();
        }

        public List<string> GetNombresObjetivos()
        {
            return Facade.GetNombresObjetivos();
        }

        public object GetVentasEmpleados(DateTime filtroDesde)
        {
            return Facade.GetVentasEmpleados(filtroDesde);
        }

        public List<GrupoSucursales> GetGruposSucursales()
        {
            // The lambda asks for each group's branches to come back with the groups.
            return Facade.GetAllObject<GrupoSucursales>(null, true, gs => gs.Sucursales);
        }

        public List<Empresa> GetEmpresas()
        {
            return Facade.GetAllObject<Empresa>(null, true, x => x.Sucursales[0].GruposSucursales);
        }

        public System.Data.DataTable ExecuteConsulta(ConsultaSQL consulta, List<ConsultaSQLParamInstance> parameters)
        {
            // A null query returns null without reaching the facade.
            return consulta != null ? Facade.ExecuteConsulta(consulta, parameters) : null;
        }

        public List<ConsultaSQL> GetAllConsultasSQL()
        {
            // Inside the Sales application only queries flagged HabilitadaSales are listed; every
            // other application gets all of them.
            if (ApplicationHelper.GetCurrentApplication() == ApplicationID.Sales)
                return Facade.GetAllObject<ConsultaSQL>(null, true, x => x.Parametros, x => x.Views)
                    .Where(x => x.HabilitadaSales)
                    .ToList();
            else
                return Facade.GetAllObject<ConsultaSQL>(null, true, x => x.Parametros, x => x.Views);
        }

        public ConsultaSQL GetConsultaSQL(long id)
        {
            ConsultaSQL res= Facade.GetObjectByID<ConsultaSQL>(id, null, true, x => x.Parametros, x => x.Views);

            // Same Sales rule for a single query: one not enabled for Sales comes back as null, so
            // the caller treats it as not found.
            if (ApplicationHelper.GetCurrentApplication() == ApplicationID.Sales)
                return res.HabilitadaSales ? res : null;
            else
                return res;
        }

        public SucursalSelectionData GetSucursalByID(EntityID<Sucursal> id)
        {
            // FirstOrDefault yields null when no branch matches the ID.
            return Facade.GetSucursalesByFilters(id, null, null, true).FirstOrDefault();
        }

        public UsuarioSelectionData GetUsuarioByID(EntityID<Usuario> id)
        {
            return Facade.GetUsuariosByFilters(id, null, null, null, false).FirstOrDefault();
        }

        public object GetProductoByID(EntityID<Producto> entityID)
        {
            return Facade.GetProductoEmpresaID(entityID);
        }

        public object GetClienteByID(EntityID<Cliente> entityID)
        {
            // The ID is tried as a retail client first and only then as a wholesale client; the
            // result can still be null, and it is returned as object either way.
            Cliente c = Facade.GetClienteRetailByID(entityID.ID);
            if (c == null)
                c = Facade.GetObjectByID<ClienteMayorista>(entityID.ID);
            return c;
        }

        public object GetTemporadaByID(EntityID<Temporada> entityID)
        {
            return Facade.GetTemporadaByID(entityID);
        }

        public object GetListaPreciosByID(long entityID)
        {
            return Facade.GetListaPreciosByID(entityID);
        }
    }
}
