/*
 * Server-side facade operations for financial promotions, payment plans, promotion groups,
 * business variables, branch objectives, attendance entries and exits, discount audits,
 * commissions, stock limits, external-system code mappings and product-import process numbers.
 * Each write operation opens its own context with CreateNewContext, either delegates to a manager
 * or applies the caller's self-tracking entities directly, and commits with a single SaveChanges.
 * Read operations take their context from GetContext(qHelper, null) and release it in a finally
 * block through DisposeIfNeeded, so a caller-supplied QueryHelper governs the context's lifetime.
 * Every manager is built from the same context plus CallerUser, Empresa and Sucursal. Every
 * exception is passed to BLExceptionHandler.HandleException, and whatever that returns is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using System.Data.SqlClient;

using SystemIO = System.IO;
using System.Data;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Server.BL.ParamObjects;
using MileLio.Server.BL.Model.ReportsDTO;



namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        /// <summary>
        /// Removes a financial promotion. It first unlinks the promotion from every branch that
        /// references it, then deletes the promotion row, and commits both steps in one
        /// SaveChanges.
        /// </summary>
        public void DeletePromocionFinanciera(EntityID<PromocionFinanciera> promocion)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // Single throws when no row has this ID, and that error is routed through
                    // HandleException. Including Sucursales loads the branch links that must be
                    // removed before the delete.
                    var promocionBorar = ctx.EmptyPromocionFinancieraSet.Include(x => x.Sucursales).Single(x => x.IDPromocionFinanciera == promocion.ID);
                    // ToList takes a snapshot, so the loop does not walk a collection that
                    // removing the relationship from the branch side may change.
                    foreach (var item in promocionBorar.Sucursales.ToList())
                    {
                        // Tracking must be on before the removal, so that RemoveWithDelete is
                        // recorded as a change that ApplyChanges can copy into the context.
                        item.StartTracking();
                        item.PromocionesFinancieras.RemoveWithDelete(promocionBorar);
                        ctx.ApplyChanges(item);
                    }
                    // The delete is queued only after every branch link has been applied, so the
                    // single SaveChanges below commits the unlinking and the deletion together.
                    ctx.DeleteObject(promocionBorar);
                    ctx.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Hands the marking of financial promotions to ConfiguracionMgr on a new context. This
        /// method makes no SaveChanges call of its own.
        /// </summary>
        public void SetIsUsedMarkToPromocionesFinancieras(IEnumerable<PromocionFinanciera> promociones)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).SetIsUsedMarkToPromocionesFinancieras(promociones);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Same shape as the promotion variant, applied to payment plans through ConfiguracionMgr.
        /// </summary>
        public void SetIsUsedMarkToPlanPagos(IEnumerable<PlanPagos> planes)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).SetIsUsedMarkToPlanPagos(planes);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns one tuple per credit card and bank, each with an untyped list of plans and
        /// promotions enabled for the branch. incluirVigentesAFuturo is passed to the manager
        /// unchanged.
        /// </summary>
        public List<Tuple<TarjetaCredito, Banco, List<object>>> GetPlanesYPromosHabilitadasSucursal(EntityID<Sucursal> idSucursal, bool incluirVigentesAFuturo, QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                return new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetPlanesYPromosHabilitadasSucursal(idSucursal, incluirVigentesAFuturo);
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



        /// <summary>
        /// Both lists are applied into the same context and committed in one SaveChanges.
        /// ApplyChanges follows each entity's own tracked state (added, modified or deleted). A
        /// null list fails at ForEach, and that error goes to HandleException.
        /// </summary>
        public void SaveObjetivosSucursal(List<ObjetivoSucursal> objetivosMensuales, List<ObjetivoSucursal> objetivosPeriodicos)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    objetivosMensuales.ForEach(x => ctx.ApplyChanges(x));
                    objetivosPeriodicos.ForEach(x => ctx.ApplyChanges(x));

                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// A read that uses a context it owns rather than one from a QueryHelper. The context is
        /// disposed as soon as the manager's result is returned, so the list should not depend on
        /// lazy loading afterwards.
        /// </summary>
        public List<RptObjetivoSucursal> GetObjetivosSucursales(string codigoObjetivo, string descripcionObjetivo, EntityID<Sucursal>[] sucursales, bool includeObjetivoDiario)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .GetObjetivosSucursales(codigoObjetivo, descripcionObjetivo, sucursales, includeObjetivoDiario);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Saves a stored SQL query together with its parameters.
        /// </summary>
        public void SaveConsultaSQL(ConsultaSQL e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    // AcceptChanges after a successful save resets the tracking state of the
                    // caller's query and of each parameter. Without it, a later save would resend
                    // the same changes. It is only reached if SaveChanges succeeded.
                    e.AcceptChanges();
                    e.Parametros.ToList().ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                // The entity is passed along with the exception, unlike most handlers in this
                // class.
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Records an entry with a known exit time through SeguridadCommonMgr.SaveEntradaSalida,
        /// passing false as its last argument. The manager only stages the changes, and the facade
        /// commits them.
        /// </summary>
        public void SaveEntrada(EntityID<Usuario> usuario, EntityID<Sucursal> sucursal, DateTime horaEntrada, DateTime horaSalida, EntityID<TipoEmpleado> idTipoEmpleado,string ComentariosRegistro)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .SaveEntradaSalida(usuario, sucursal, horaEntrada, horaSalida, idTipoEmpleado, ComentariosRegistro,false);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns up to the requested number of entry and exit records for a user at a branch.
        /// qHelper is optional; when it is null, GetContext supplies the context.
        /// </summary>
        public List<EntradaSalida> GetUltimosRegistrosEntradaSalida(EntityID<Usuario> usuario, EntityID<Sucursal> sucursal, int cantidadRegistros, QueryHelper qHelper=null)
        {
            var ctx = GetContext(qHelper, null);

            try
            {
                return new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .GetUltimosRegistrosEntradaSalida(usuario, sucursal, cantidadRegistros);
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

        /// <summary>
        /// Sets the exit time and comment on an existing entry record, then commits in this method.
        /// </summary>
        public void SaveSalida(EntityID<EntradaSalida> registroEntrada, DateTime horaSalida, string ComentariosRegistro)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .SaveSalida(registroEntrada, horaSalida, ComentariosRegistro);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The manager stages the removal of the entry record, and the SaveChanges below makes it
        /// permanent.
        /// </summary>
        public void EliminarEntradaSalida(EntityID<EntradaSalida> registroEntrada)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                        .EliminarEntradaSalida(registroEntrada);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Reads business-variable values for a name through ConfiguracionMgr. Lifetime follows the
        /// usual qHelper pattern.
        /// </summary>
        public List<VariableNegocio> GetValoresVariablesNegocio(string nombre, QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                return new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).GetValoresVariablesNegocio(nombre);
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

        /// <summary>
        /// Saves the edited and removed values of business variables in one transaction.
        /// </summary>
        public void SaveValoresVariableNegocio(List<VariableNegocio> valores, List<VariableNegocio> deleted)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {

                    // Deleted items are marked before being applied, so the context issues deletes
                    // for them whatever state they carried. They are handled before the edited
                    // list, and all of it is committed by one SaveChanges.
                    deleted.ForEach(x =>
                        {
                            x.MarkAsDeleted();
                            ctx.ApplyChanges(x);
                        });
                    valores.ForEach(x => ctx.ApplyChanges(x));
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Deletes every variable row whose name matches regardless of case, because both sides are
        /// upper-cased. When nothing matches, the list is empty and SaveChanges has nothing to
        /// commit.
        /// </summary>
        public void DeleteVariableNegocio(string nombre)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    List<VariableNegocio> l = ctx.EmptyVariableNegocioSet.Where(x => x.Nombre.ToUpper() == nombre.ToUpper()).ToList();
                    foreach (VariableNegocio v in l)
                        ctx.DeleteObject(v);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Queries documents for discount control. The three with-flags choose which kinds of
        /// discount (user, promotion, card) are considered, and soloPendientesAuditar is passed
        /// through to DocumentoMgr unchanged.
        /// </summary>
        public List<ControlDescuentosPorDocumento> GetDocumentosForControlDescuentos(EntityID<Sucursal> sucursalID, DateTime? fechaDesde, DateTime? fechaHasta, bool soloPendientesAuditar, bool withDescuentoUsuario, bool withDescuentoPromos, bool withDescuentosTarjetas, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                return new DocumentoMgr(ctx, CallerUser, Empresa, Sucursal).GetDocumentosForControlDescuentos(sucursalID, fechaDesde, fechaHasta, soloPendientesAuditar, withDescuentoUsuario, withDescuentoPromos, withDescuentosTarjetas);
            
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

        /// <summary>
        /// Marks or unmarks a document's discount as audited, passing null as the manager's third
        /// argument, and commits here.
        /// </summary>
        public void AuditarControlDescuento(EntityID<Documento> documento, bool auditar)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new DocumentoMgr(ctx, CallerUser, Empresa, Sucursal).AuditarControlDescuento(documento, auditar, null);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }

        /// <summary>
        /// Same shape as the document query, but grouped by article and without the card or
        /// pending-audit filters.
        /// </summary>
        public List<ControlDescuentosPorArticulos> GetArticulosForControlArticulos(EntityID<Sucursal> sucursalID, DateTime? fechaDesde, DateTime? fechaHasta, bool withDescuentoUsuario, bool withDescuentoPromos, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                return new DocumentoMgr(ctx, CallerUser, Empresa, Sucursal).GetArticulosForControlArticulos(sucursalID, fechaDesde, fechaHasta, withDescuentoUsuario, withDescuentoPromos);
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

        /// <summary>
        /// Delegates the commission query to FacturacionMgr. The vendor, employee-type and date
        /// arguments are nullable and forwarded unchanged, and comisionesRecalculadas is passed as
        /// given.
        /// </summary>
        public List<ComisionGeneradas> GetComisionesGeneradas(EntityID<Sucursal> sucursalID, 
                                                              DateTime? fechaDesde, 
                                                              DateTime? fechaHasta, 
                                                              EntityID<Usuario> usuarioVendedorID, 
                                                              long? idTipoEmpleado, 
                                                              bool comisionesRecalculadas, 
                                                              QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                return new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal).GetComisionesGeneradas(sucursalID, fechaDesde, fechaHasta, usuarioVendedorID, idTipoEmpleado, comisionesRecalculadas);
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

        /// <summary>
        /// PromocionesCommonMgr stages the deletion of the promotion, and this method commits it.
        /// </summary>
        public void DeletePromocion(EntityID<Promocion> idPromocion)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new PromocionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).DeletePromocion(idPromocion);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same pattern as DeletePromocion, for a promotion group.
        /// </summary>
        public void DeletePromocionesGrupo(EntityID<PromocionesGrupo> entityID)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new PromocionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).DeletePromocionesGrupo(entityID);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        #region Obtner Promociones Grupo, Financeras, Plan de pagos

        public List<PromocionesGrupo> GetAllPromocionesGrupo(QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper, null);
            try
            {
                // Only groups of the Promocion type are returned, loaded with their branches,
                // after the company and deleted-row filter is applied.
                List<PromocionesGrupo> promocionesGrupo = ctx.EmptyPromocionesGrupoSet.FilterEmpresaAndBorrados(Empresa)
                                                                                      .Include(x => x.Sucursales)
                                                                                      .Where(x => x.tTipoPromocionComision == (int)TipoPromocionComision.Promocion)
                                                                                      .ToList();

                List<Promocion> promos = ctx.EmptyPromocionSet.ToList();
                List<PromocionEnGrupo> promocionEnGrupos = ctx.EmptyPromocionEnGrupoSet.Include(x => x.PromocionesDeshabilita).ToList();

                List<PlanPagos> planesPagos = ctx.EmptyPlanPagosSet.Include(x => x.PromocionesDeshabilita)
                                                                   .Where(x => x.PromocionesDeshabilita.Any()).ToList();

                List<PromocionFinanciera> promocionFinancieras = ctx.EmptyPromocionFinancieraSet.Include(x => x.PromocionesDesahbilita)
                                                                                                .Where(x => x.PromocionesDesahbilita.Any())
                                                                                                .ToList();
                
                return promocionesGrupo;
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

        /// <summary>
        /// Lists financial promotions ordered by name. With incluirInactivas true, the result also
        /// keeps expired promotions that still disable some group promotion. With it false, only
        /// validity counts.
        /// </summary>
        public List<PromocionFinanciera> GetPromocionesFinancierasVigentesFuturoODeshabilitanAlgunaPromocionGrupo(QueryHelper qHelper, bool incluirInactivas = true)
        {
            var ctx = GetContext(qHelper, null);
            try
            {

                // Now is read once, so every row in the query is compared against the same
                // instant.
                var ahora = DateTime.Now;

                List<PromocionFinanciera> ret = null;
                if (incluirInactivas)
                {
                    // A row qualifies if it disables any group promotion, or if it has no end
                    // date, or if its end date is at or after now. Example: a promotion that ended
                    // yesterday and disables one group promotion is kept here but dropped in the
                    // else branch.
                    ret = ctx.EmptyPromocionFinancieraSet.Where<PromocionFinanciera>(p => p.PromocionesDesahbilita.Any()
                                                                                  || (p.VigenciaHasta == null || p.VigenciaHasta >= ahora))
                                                                                  .OrderBy(x => x.Nombre).ToList();
                }
                else
                {
                    // Validity only: no VigenciaHasta, or a VigenciaHasta not earlier than now.
                    ret = ctx.EmptyPromocionFinancieraSet.Where<PromocionFinanciera>(p => (p.VigenciaHasta == null || p.VigenciaHasta >= ahora)).OrderBy(x => x.Nombre).ToList();
                }
                return ret;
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

        #endregion

        #region StockSucursalLimite

        /// <summary>
        /// Returns the stock limits of the given branch through SucursalMgr. This is the only
        /// method here that names its context variable context.
        /// </summary>
        public List<StockSucursalLimite> GetAllLimitesStockSucursal(EntityID<Sucursal> sucursal, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper, null);

            try
            {
                return new SucursalMgr(context, CallerUser, Empresa, Sucursal).GetAllLimitesStockSucursal(sucursal);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }
        #endregion

        /// <summary>
        /// Saves an external system. AcceptChanges runs only after a successful SaveChanges,
        /// leaving the caller's object unchanged-tracked, and the failure handler receives the
        /// entity.
        /// </summary>
        public void SaveSistemaExterno(SistemaExterno sistemaExterno)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(sistemaExterno);
                    ctx.SaveChanges();
                    sistemaExterno.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, sistemaExterno);
            }

        }

        /// <summary>
        /// Deletions are marked and applied first, then the inserts are staged through
        /// ConfiguracionMgr, and one SaveChanges commits both. Only the inserted items get
        /// AcceptChanges. The deleted ones keep their deleted state on the caller's side.
        /// </summary>
        public void SaveMapeoCodigosSistemaList(List<MapeoCodigosSistema> insert,List<MapeoCodigosSistema> deleted)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    deleted.ForEach(x =>
                    {
                        x.MarkAsDeleted();
                        ctx.ApplyChanges(x);
                    });
                    new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).SaveMapeoCodigosSistemaList(insert);
                    ctx.SaveChanges();
                    insert.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the highest process number recorded in any of three load and update staging
        /// tables, or 0 when none has one.
        /// </summary>
        public long GetImportProductosLastProcessID()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // Each inner SELECT yields its table's maximum, or NULL if that table is
                    // empty. UNION merges the three values and the outer MAX picks the largest.
                    // Example: 12, NULL and 15 give 15.
                    string sSql = @"SELECT MAX(PROCESS_ID) Process_ID  FROM 
                        (Select MAX(PROCESS_ID) Process_ID FROM __Load_Productos_Entry 
                        UNION 
                        Select MAX(Process_ID) Process_ID  FROM [__Load_Productos_Log] 
                        UNION 
                        Select MAX(Process_ID) Process_ID  FROM [__Update_precios_Productos_Entry] 
                        ) tab_a ";
                    //Adapto por cambio en la version de Entity Framewor 
                    var id = ((System.Data.Objects.ObjectContext)ctx).ExecuteStoreQuery<long?>(sSql).FirstOrDefault();
                    // MAX over three NULLs is NULL, which arrives as a null long?. That case maps
                    // to 0, so callers always receive a number.
                    if (id == null) return 0;
                    return id.Value;
                }
            }
            catch (Exception ex)
            {
                // Both SQL failures and context errors surface only through HandleException.
                throw BLExceptionHandler.HandleException(ex);
            }
        }



    }
}
