/*
 * Declares an empty partial billing manager and a gadget facade for a branch point of sale. The
 * facade swaps its base facade for a branch facade built from the user, branch and POS
 * identifiers, then forwards objective queries to it.
 */
using MileLio.Entities;
using MileLio.Commons.Utils;
using ReportsDTO = MileLio.Server.BL.Model.ReportsDTO;
using System.Data.Objects;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Transactions;
using System.Net.Mail;
using System.Net.Mime;
using MileLio.Reports;
using System.Security.Cryptography;
using MileLio.Common.BL;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
    }


    public class GadgetBranchFacade : GadgetCommonFacade
    {
        /// <summary>
        /// The "as" cast yields null if the base facade is not a BranchFacade.
        /// </summary>
        private BranchFacade Facade
        {
            get { return base.Facade as BranchFacade; }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public GadgetBranchFacade(Usuario usuario, Sucursal sucursal, POS pos)
            : base(usuario, sucursal, sucursal.Empresa, false, pos)
        {
            // Replacing the base facade here is what lets the Facade property cast succeed.
            base.Facade = new BranchFacade(usuario.GetEntityID(), sucursal.GetEntityID(), pos.GetEntityID(), true, null, false);
        }
        #region Objetivos
        public List<ReportsDTO.RptObjetivoSucursal> GetObjetivosActualesSucursal(bool includeObjetivoDiario)
        {
            // Scopes the query to this facade's branch.
            return this.Facade.GetObjetivosActualesSucursal(Sucursal.GetEntityID<Sucursal>(), includeObjetivoDiario);
        }
        #endregion
    }
}
