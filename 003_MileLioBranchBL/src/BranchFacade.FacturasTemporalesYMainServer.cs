/*
 * Serves branch requests for suspended and temporary invoices and for sales summaries. Each public
 * call opens its own entity context, hands the work to a manager, and passes any exception through
 * BLExceptionHandler.HandleException before rethrowing it. The subclass points every context at a
 * main server. Its constructors store the given connection string in a static property shared by
 * all instances, so the most recently constructed instance decides the server for all of them.
 * CreateNewContext attaches caller user, company, branch and POS to each context, and
 * GetConectionString fills the static property from PropertiesManager on first need.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Transactions;
using DevExpress.XtraReports.UI;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using MileLio.Server.BL.Model;
using MileLio.Server.BL.Model.ReportsDTO;

namespace MileLio.Branch.BL
{
    public partial class BranchFacade : CommonFacade
    {

        #region Facturas Temporales.


        /// <summary>
        /// Returns the IDs of the given invoices whose web order on the main server is suspended,
        /// belongs to the current branch and is not Finalizada. A null or empty list returns an
        /// empty result without opening a connection. Example: invoices 10, 11 and 12 are passed,
        /// web orders exist for 10 and 12, and 12 is Finalizada, so the result is [10].
        /// </summary>
        private List<long> FacturasOMSSuspendidasSinFinalizar(List<Factura> facturasSuspendidas)
        {
            try
            {
                List<long> selectedIds = new List<long>();
                if (facturasSuspendidas == null || facturasSuspendidas.Count() == 0)
                    return selectedIds;

                selectedIds = new List<long>();

                // In the subclass this returns the shared static main server string.
                string mainConnectionString = GetMainServerConnectionString();

                using (MileLioEntities ctx = CommonFacade.CreateEmptyContext(mainConnectionString))
                {
                    var idsfacturasSuspendidas = facturasSuspendidas.Select(x => x.IDDocumento);
                    // The IDs are projected locally, so Contains becomes an IN filter over the
                    // server's web orders.
                    var ordenesWeb = ctx.EmptyOrdenWebSet.Include(x => x.Factura).Where(x => idsfacturasSuspendidas.Contains(x.IDFactura));

                    selectedIds = ordenesWeb.Where(x => x.Factura.Suspendida && x.Factura.IDSucursal == Sucursal.IDSucursal && x.Estado != (int)OrdenWebEstado.Finalizada).Select(x => x.IDFactura).ToList();
                }

                return selectedIds;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<Factura> GetFacturasTemporales(bool soloDePosActual)
        {
             try
            {
                // ReadUncommitted lets the read see uncommitted rows instead of waiting on
                // writers' locks. Complete is not called, so anything written inside the scope is
                // rolled back on dispose.
                using (TransactionScope transactionScope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                {
                    using (MileLioEntities context = CreateNewContext())
                    {
                        FacturacionMgr facMgr = new FacturacionMgr(context, CallerUser, Sucursal, Pos);

                        return facMgr.GetFacturasTemporales(soloDePosActual);
                    }
                }
                 
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion
               
        
        #region Facturacion

        public List<RptResumenVentas> GetResumenVentas(DateTime fechaDesde, DateTime? fechaHasta, bool convertToMonedaLocal)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    FacturacionCommonMgr facMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    // The summary is limited to the current company alone and filtered by the
                    // current branch ID.
                    return facMgr.GetResumenVentas(new List<long>() { Empresa.IDEmpresa }, fechaDesde, fechaHasta, convertToMonedaLocal, Sucursal.GetEntityID());
                }
                
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }  
        #endregion
    }

    #region Main Server Connection
    /// <summary>
    /// Todos las funciones SOLO trabajan conectadas al server.
    /// </summary>
    public class BranchFacadeMainServerConnection : BranchFacade
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process, not kept per facade.
        /// </summary>
        protected static string MainServerConnectionString { get; set; }
        public BranchFacadeMainServerConnection(string usuario, string password, EntityID<Sucursal> sucursalID, EntityID<POS> posID, bool log = true, string connectionString = null, bool forceMainServerConnection = true)
            : base(usuario, password, sucursalID, posID, log, connectionString, forceMainServerConnection)
        {
            try
            {
                // A null argument is stored as well, which clears any earlier value so that
                // GetConectionString reloads it from PropertiesManager.
                MainServerConnectionString = connectionString;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        public BranchFacadeMainServerConnection(EntityID<Usuario> usuario, EntityID<Sucursal> sucursal, EntityID<POS> pos, bool log = true, string connectionString = null)
            : base(usuario, sucursal, pos, log, connectionString, true)
        {
            try
            {
                MainServerConnectionString = connectionString;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the context through the static CreateEmptyContext, so a null argument falls back
        /// to the shared main server string.
        /// </summary>
        protected override MileLioEntities CreateNewContext(string connectionString = null)
        {
            MileLioEntities context = CreateEmptyContext(connectionString);

            // The 20-second timeout applies only when a string is passed explicitly; contexts
            // built from the fallback keep their default timeout.
            if (!StringUtils.IsNullOrWhiteSpace(connectionString))
                context.CommandTimeout = 20;

            context.CallerUser = CallerUser;
            context.Empresa = Empresa;
            context.Sucursal = Sucursal;
            context.POS = Pos;

            return context;
        }

        protected override string GetMainServerConnectionString()
        {
            return MainServerConnectionString;
        }

        public static MileLioEntities CreateEmptyContext(string connectionString = null)
        {
            if (connectionString == null)
                connectionString = GetConectionString();

            // If PropertiesManager also yields null, the parameterless constructor is used.
            if (connectionString == null)
                return new MileLioEntities();
            else
                return new MileLioEntities(connectionString);
        }

        public static string GetConectionString()
        {
            // Loaded lazily. The first call with an empty property reads PropertiesManager, and
            // later calls reuse the cached value until a constructor overwrites it.
            if (string.IsNullOrEmpty(MainServerConnectionString))
                MainServerConnectionString = PropertiesManager.GetConnectionString();

            return MainServerConnectionString;
        }
    } 
    #endregion
}
