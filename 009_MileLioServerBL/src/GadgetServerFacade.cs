/*
 * Serves three report queries (sales summary, sales by UnidadGestion and branch targets) on the
 * server side. The constructor binds a ServerFacade to the given user, company and branch, and
 * each report method forwards its call to that facade unchanged.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using MileLio.Server.BL.Model;
using MileLio.Commons.Utils;
using System.Data.Objects.DataClasses;
using MileLio.Commons.Interfaces;
using MileLio.Commons;
using MileLio.Server.BL.Model.ReportsDTO;
using MileLio.Commons.Properties;

namespace MileLio.Server.BL
{
    public class GadgetServerFacade : GadgetCommonFacade
    {
        /// <summary>
        /// Casts the facade held by the base class. The constructor stores a ServerFacade there;
        /// any other type would make this cast yield null.
        /// </summary>
        private ServerFacade Facade => base.Facade as ServerFacade;

        public GadgetServerFacade(Usuario usuario, Empresa empresa, Sucursal sucursal)
            : base(usuario, sucursal, empresa, false)
        {
            // Replaces the base facade with one keyed by the user's ID and by the company and
            // branch IDs taken through IdOrNull. The report methods below depend on this
            // assignment.
            base.Facade = new ServerFacade(usuario.ID, empresa.IdOrNull(), sucursal.IdOrNull(), null);
        }

        public List<RptResumenVentas> GetResumenVentas(DateTime fechaDesde, DateTime? fechaHasta, bool convertToMonedaLocal)
        {
            return Facade.GetResumenVentas(fechaDesde, fechaHasta, convertToMonedaLocal);
        }

        public List<RptVentasPorAtributo> GetResumenVentasPorUnidadGestion(DateTime fechaDesde, EntityID<UnidadGestion> idUnidadGestionPadre, Moneda moneda)
        {
            return Facade.GetResumenVentasPorUnidadGestion(fechaDesde, idUnidadGestionPadre, moneda);
        }

        public List<RptObjetivoSucursal> GetObjetivosSucursales(string codigoObjetivo, string descripcionObjetivo, EntityID<Sucursal>[] sucursales, bool includeObjetivoDiario)
        {
            return Facade.GetObjetivosSucursales(codigoObjetivo, descripcionObjetivo, sucursales, includeObjetivoDiario);
        }
    }
}
