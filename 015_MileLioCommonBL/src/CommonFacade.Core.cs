/*
 * Holds one caller's session (user, company, branch, POS) and gives every read a database context.
 * The constructor loads the user, the optional company and branch, and counts the companies, all
 * through one short-lived context. Reads pair GetContext with DisposeIfNeeded. Given a
 * QueryHelper, they borrow its context and leave it open; otherwise they create a context stamped
 * with CallerUser, remember it in ownContext and close it in a finally block. The connection
 * string is resolved per thread, and the generic getters hand the context to a GenericCommonMgr
 * bound to the session, wrapping every failure through BLExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Facebook;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Utils;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Base of BranchFacade and ServerFacade: session state (user, company, branch, POS) and the
    /// context plumbing every facade method uses.
    /// </summary>
    public partial class CommonFacade
    {
        /// <summary>
        /// ThreadStatic gives each thread its own value, starting at null. A value set on one
        /// thread does not reach contexts created on another; those fall back to PropertiesManager.
        /// </summary>
        [ThreadStatic]
        private static string connectionString;

        // Column lists for the SQL queries, built once per process.
        private static string _ValoresColumnsStringForConsultaSQL;
        private static string _CodigosColumnsStringForConsultaSQL;

        private FacebookClient facebookClientInstance;
        private string pageID;
        /// <summary>
        /// Read from application settings for each instance, when the field initializers run before
        /// any constructor body.
        /// </summary>
        private readonly string appID = ConfigurationManager.AppSettings["FacebookAppID"];
        private readonly string appSecret = ConfigurationManager.AppSettings["FacebookAppSecret"];

        // Context this facade opened for a read without QueryHelper; DisposeIfNeeded(qHelper) closes it.
        private MileLioEntities ownContext;

        /// <summary>
        /// Connection string the constructors work with; null takes the configured one.
        /// </summary>
        public static string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public virtual FacadeType FacadeType
        {
            // Virtual so that derived facades can report their own kind; the base reports
            // CommonFacade.
            get { return FacadeType.CommonFacade; }
        }

        public POS Pos { get; set; }

        /// <summary>
        /// Set by the constructor to true when more than one Empresa row exists.
        /// </summary>
        public bool EsMultiEmpresa { get; set; }

        public bool ConsultarSaldosDeTodaLaEmpresa { get; set; }

        public GrupoComercial GrupoComercial { get; set; }

        /// <summary>
        /// Sets no session state; being protected, it serves derived classes only.
        /// </summary>
        protected CommonFacade()
        {
        }

        public CommonFacade(long idUsuario, long? idEmpresa, long? idSucursal)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // First throws when no user has idUsuario, and the catch below rewraps that
                    // exception. The Include loads the employee's areas in the same query.
                    CallerUser = ctx.EmptyUsuarioSet.Include(x => x.Empleado.Areas).Where(x => x.IDUsuario == idUsuario).First();
                    // CreateNewContext copied CallerUser before it was loaded here, so the loaded
                    // user is assigned to the context explicitly.
                    ctx.CallerUser = CallerUser;
                    // As the point of sale loads them: the managers read the company's currency, tax and group.
                    var empresas = ctx.EmpresaSet.ToList();
                    // The company list is loaded into memory once and serves both this lookup and
                    // the count below; an idEmpresa absent from the list makes First throw.
                    if (idEmpresa != null)
                        Empresa = empresas.Where(x => x.IDEmpresa == idEmpresa.Value).First();
                    // A null idSucursal leaves Sucursal untouched; an unknown one makes First
                    // throw.
                    if (idSucursal != null)
                        Sucursal = ctx.SucursalSet.Where(x => x.IDSucursal == idSucursal).First();
                    // Example: two Empresa rows give true even when idEmpresa is null.
                    EsMultiEmpresa = empresas.Count > 1;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the First lookups above, leaves through
                // BLExceptionHandler.HandleException, which supplies the exception actually
                // thrown.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public static MileLioEntities CreateEmptyContext(string connectionString = null)
        {
            // Resolution order is the argument, then this thread's ConnectionString, then
            // PropertiesManager. Only when all three are null does the parameterless
            // MileLioEntities constructor choose its own default.
            if (connectionString == null)
                connectionString = ConnectionString ?? PropertiesManager.GetConnectionString();

            return connectionString == null ? new MileLioEntities() : new MileLioEntities(connectionString);
        }

        /// <summary>
        /// A new context for one unit of work, working as the caller.
        /// </summary>
        protected virtual MileLioEntities CreateNewContext(string connectionString = null)
        {
            // The context keeps the CallerUser reference it had at creation; reassigning the
            // facade's CallerUser later does not reach contexts already made.
            MileLioEntities context = CreateEmptyContext(connectionString);
            context.CallerUser = CallerUser;
            return context;
        }

        /// <summary>
        /// The caller's read-only context when a QueryHelper is given, else a new one that
        /// DisposeIfNeeded closes.
        /// </summary>
        protected MileLioEntities GetContext(QueryHelper qHelper, string connectionString = null, Usuario callerUser = null)
        {
            // A borrowed context belongs to the helper, so DisposeIfNeeded leaves it open.
            // callerUser replaces the facade's user for that context only.
            if (qHelper != null)
                return qHelper.GetContext(callerUser ?? CallerUser);

            // Only the latest own context is remembered. A second call before DisposeIfNeeded
            // replaces the reference, so callers pass ctx back explicitly, as the getters below
            // do.
            ownContext = CreateNewContext(connectionString);
            return ownContext;
        }

        protected void DisposeIfNeeded(QueryHelper qHelper, MileLioEntities ctx = null)
        {
            // Contexts owned by a helper are never closed here.
            if (qHelper != null)
                return;

            (ctx ?? ownContext)?.Dispose();
            // ownContext is cleared whether ctx or ownContext was the one disposed, so a later
            // call without ctx disposes nothing.
            ownContext = null;
        }

        protected static MileLioEntities GetContextStatic(QueryHelper qHelper)
        {
            // Static variant with no caller user: it uses the helper's parameterless GetContext,
            // or a context resolved only through CreateEmptyContext.
            return qHelper != null ? qHelper.GetContext() : CreateEmptyContext();
        }

        protected static void DisposeIfNeededStatic(QueryHelper qHelper, MileLioEntities ctx)
        {
            // Disposes only contexts created by GetContextStatic, meaning no helper was given; a
            // null ctx is ignored.
            if (qHelper == null && ctx != null)
                ctx.Dispose();
        }

        /// <summary>
        /// Connection string of the central server; the common facade works on it directly.
        /// </summary>
        protected virtual string GetMainServerConnectionString()
        {
            return null;
        }

        public static DateTime FechaActual()
        {
            // Local server time, not UTC; GetFechaActual returns the same value to instance
            // callers.
            return DateTime.Now;
        }

        public DateTime GetFechaActual()
        {
            return FechaActual();
        }

        public DataTable ExecuteSelectSQL(string sql, string connectionString = null)
        {
            using (MileLioEntities ctx = CreateNewContext(connectionString))
            {
                // The DataTable is filled before the context is disposed, so it stays usable after
                // return; sql runs as given, with no parameters.
                return ctx.ExecuteQuery(sql);
            }
        }

        /// <summary>
        /// A new, closed SQL connection to the facade's database; the caller disposes it.
        /// </summary>
        public SqlConnection GetSqlConnection()
        {
            using (MileLioEntities ctx = CreateNewContext())
            {
                // Only the store connection string is taken from the entity connection, so the new
                // SqlConnection does not depend on the context disposed here.
                return new SqlConnection(((EntityConnection)ctx.Connection).StoreConnection.ConnectionString);
            }
        }

        public List<T> GetAllObject<T>(QueryHelper qHelper = null, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class, ISTEntity
        {
            // Pattern shared by the four getters: borrow or create a context, query through a
            // GenericCommonMgr bound to the facade's user, company and branch, then wrap failures.
            // The finally block disposes only an own context, passing ctx explicitly.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllObject(propertiesAsIncludes, properties);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // Runs on both success and failure, so an own context is closed before the result
                // or the wrapped exception leaves.
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public List<T> GetAllEmptyObject<T>(QueryHelper qHelper = null, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class, ISTEntity
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Same flow as GetAllObject, calling the manager's GetAllEmptyObject instead.
                return new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllEmptyObject(propertiesAsIncludes, properties);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public T GetObjectByID<T>(long id, QueryHelper qHelper = null, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class, ISTEntity
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetObjectByID(id, propertiesAsIncludes, properties);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public T GetEmptyObjectByID<T>(long id, QueryHelper qHelper = null, bool propertiesAsIncludes = true, params Expression<Func<T, object>>[] properties) where T : class, ISTEntity
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Same flow as GetObjectByID, calling the manager's GetEmptyObjectByID instead.
                return new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetEmptyObjectByID(id, propertiesAsIncludes, properties);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
    }
}
