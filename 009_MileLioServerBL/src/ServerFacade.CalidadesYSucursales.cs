/*
 * Server entry points that mostly open a fresh MileLioEntities context and either apply entities
 * to it directly or hand it to a manager built with CallerUser, Empresa and Sucursal, then
 * persist. Most writes follow the order apply changes, SaveChanges, then AcceptChanges, so the
 * caller's entities lose their pending marks only after a successful save. Branch saving and
 * deletion run inside an explicit connection transaction. The payment plan and promotion methods
 * reload branches from the database and add only the links they lack. Every method passes any
 * exception to BLExceptionHandler.HandleException and throws what it returns.
 */
namespace MileLio.Server.BL
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using MileLio.Commons.Interfaces;
    using MileLio.Common.BL;
    using MileLio.Common.BL.Utils;
    using Utils = MileLio.Common.BL.Utils;
    using MileLio.Commons.Utils;
    using MileLio.Entities;

    public partial class ServerFacade : CommonFacade
    {
        #region Stock

        /// <summary>
        /// The returned List is built while the context is still open, and the using block disposes
        /// the context afterwards; confirmacionHold is passed to StockMgr unchanged.
        /// </summary>
        public List<TipoMovimientoStock> GetAllTipoMovimientoStockParaAuditoriaHold(bool confirmacionHold)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    return new StockMgr(context, CallerUser, Empresa, Sucursal).GetAllTipoMovimientoStockParaAuditoriaHold(confirmacionHold);
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        public List<TipoMovimientoStock> GetAllTipoMovimientoStockParaMovimientoManual(QueryHelper qHelper)
        {
            // The context comes from qHelper rather than being created here, and disposal is left
            // to DisposeIfNeeded in the finally block, which runs whether the query succeeds or
            // throws.
            MileLioEntities context = GetContext(qHelper);
            try
            {
                return new StockMgr(context, CallerUser, Empresa, Sucursal).GetAllTipoMovimientoStockParaMovimientoManual();
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }
        #endregion
        /// <summary>
        /// Attaches the caller's entity with its tracked state, writes it, then resets its
        /// tracking; if SaveChanges throws, AcceptChanges is skipped and the entity keeps its
        /// pending state. The entity is also handed to the exception handler.
        /// </summary>
        public void SaveTipoProducto(TipoProducto e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Same apply, save and accept sequence as SaveTipoProducto, applied to a Unidad.
        /// </summary>
        public void SaveUnidad(Unidad e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Here the manager applies the type to the context, while the facade owns the single
        /// SaveChanges and accepts the type's changes only after it succeeds.
        /// </summary>
        public void SaveTipoMovimientoCaja(TipoMovimientoCaja tipo)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    new ConfiguracionMgr(context, CallerUser, Empresa, Sucursal).SaveTipoMovimientoCaja(tipo);
                    context.SaveChanges();
                    tipo.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex, tipo);
            }
        }

        /// <summary>
        /// Same sequence as SaveTipoProducto for a Calidad; AcceptChanges runs only after a
        /// successful save.
        /// </summary>
        public void SaveCalidad(Calidad e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex, e);
            }
        }

        public void GenerarPasajeDeCalidad(EntityID<SKUEmpresa> idSKUEmpresaOrigen, EntityID<Calidad> idCalidadDestino, int cantidadAPasar, List<long> fallas, EntityID<DepositoUbicacion> idUbicacionMovimiento, string nuevoCodigoInterno)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Everything ProductoMgr stages for the quality transfer is written by one
                    // SaveChanges; no entity is passed in, so nothing needs AcceptChanges.
                    new ProductoMgr(context, CallerUser, Empresa, Sucursal)
                        .GenerarPasajeDeCalidad(idSKUEmpresaOrigen, idCalidadDestino, cantidadAPasar, fallas, idUbicacionMovimiento, nuevoCodigoInterno);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public bool CrearNuevaCalidad(EntityID<SKUEmpresa> sku, EntityID<ProductoEmpresa> productoEmpresaID, EntityID<Calidad> calidad)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // The manager's result is held until SaveChanges succeeds; if the save throws,
                    // the caller receives the handled exception instead of the value.
                    var result = new ProductoMgr(context, CallerUser, Empresa, Sucursal)
                        .CrearNuevaCalidad(sku, productoEmpresaID, calidad);
                    context.SaveChanges();
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }


        public void SaveConversionUnidadList(List<ConversionUnidad> insert, List<ConversionUnidad> deleted)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Deletions are marked and applied before the inserts go to the manager, so
                    // both reach the database in the same SaveChanges call. A null deleted list
                    // throws NullReferenceException in this loop, before anything is saved.
                    foreach (var conv in deleted)
                    {
                        conv.MarkAsDeleted();
                        ctx.ApplyChanges(conv);
                    }
                    new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).SaveConversionUnidadList(insert);
                    ctx.SaveChanges();
                    // Only inserted items get AcceptChanges; the deleted ones are not reset here.
                    insert.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveSucursal(Sucursal e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // BeginTransaction needs an open connection, so the connection is opened
                    // explicitly when it is not already open.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();

                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        // The facade calls no SaveChanges here; Commit finalizes what SucursalMgr
                        // writes over this connection. If the manager throws, the using block
                        // disposes the uncommitted transaction, which rolls it back.
                        new SucursalMgr(ctx, CallerUser, Empresa, Sucursal).SaveSucursal(e);
                        transaction.Commit();
                        // Tracking is reset only after the commit, so a failed save leaves the
                        // branch marked as changed.
                        e.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveSucursalList(List<Sucursal> list)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Only entities whose state is not Unchanged are applied, yet AcceptChanges
                    // below runs on every item. An empty list still calls SaveChanges, which then
                    // has nothing to write.
                    foreach (var e in list)
                        if (e.ChangeTracker.State != ObjectState.Unchanged)
                            ctx.ApplyChanges(e);
                    
                    ctx.SaveChanges();
                    list.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void DeleteSucursal(EntityID<Sucursal> sucursalEntityID)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // As in SaveSucursal: the branch properties are deleted before the checks, so
                    // a rejected deletion must roll them back with the transaction.
                    if (context.Connection.State != System.Data.ConnectionState.Open)
                        context.Connection.Open();

                    // As in SaveSucursal, the facade calls no SaveChanges; Commit is reached only
                    // if DeleteSucursal returns normally.
                    using (var transaction = context.Connection.BeginTransaction())
                    {
                        new SucursalMgr(context, CallerUser, Empresa, Sucursal).DeleteSucursal(sucursalEntityID);
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        public void RecoverSucursal(long sucursalID)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // The raw ID is wrapped in an EntityID for the manager. Unlike save and
                    // delete, no transaction is opened and the facade calls no SaveChanges.
                    new SucursalMgr(context, CallerUser, Empresa, Sucursal).RecoverSucursal(new EntityID<Sucursal>(sucursalID));
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveSucursalPlanPagos(Sucursal sucursal, GrupoSucursales grupo, List<PlanPagos> planes)
        {
            try
            {
                // An empty plan list returns without opening a context or checking sucursal and
                // grupo. A null list makes Any throw ArgumentNullException, which goes through the
                // handler.
                if (planes.Any())
                {
                    using (var c = CreateNewContext())
                    {
                        // A group takes precedence: when grupo is given, sucursal is ignored.
                        if (grupo != null)
                        {
                            // The group is reloaded in this context with its branches and their
                            // plans, replacing the caller's copy; First throws
                            // InvalidOperationException if no group has that ID.
                            grupo = c.EmptyGrupoSucursalesSet
                                    .Include(x => x.Sucursales[0].PlanesPagos)
                                    .Where(x => x.IDGrupoSucursales == grupo.ID)
                                    .First();
                            IEnumerable<long> planesIDs = planes.Select(x => x.ID);
                            // Plans are reloaded by ID so the entities being linked belong to this
                            // context; IDs with no matching row are dropped without error.
                            planes = c.EmptyPlanPagosSet.Where(x => planesIDs.Contains(x.IDPlanPagos)).ToList();
                            foreach (var s in grupo.Sucursales)
                            {
                                s.StartNulleableTracking();
                                var idsPlanesSucursal = s.PlanesPagos.Select(x => x.ID);
                                // Only missing links are added. Example: a branch holding plans 1
                                // and 2, given plans 2 and 3, gets plan 3 added and keeps plan 1.
                                foreach (var plan in planes)
                                    if (!idsPlanesSucursal.Contains(plan.ID))
                                        s.PlanesPagos.Add(plan);
                                c.ApplyChanges(s);
                            }
                            // One SaveChanges covers every branch in the group.
                            c.SaveChanges();
                            grupo.Sucursales.ToList().ForEach(x => x.AcceptChanges());
                        }
                        else if (sucursal != null)
                        {
                            // Single-branch path with the same reload, deduplication and save as
                            // the group path; First throws if the ID is unknown.
                            sucursal = c.EmptySucursalSet.Include(x => x.PlanesPagos).Where(x => x.IDSucursal == sucursal.ID).First();
                            sucursal.StartNulleableTracking();
                            IEnumerable<long> planesIDs = planes.Select(x => x.ID);
                            planes = c.EmptyPlanPagosSet.Where(x => planesIDs.Contains(x.IDPlanPagos)).ToList();
                            var idsPlanesSucursal = sucursal.PlanesPagos.Select(x => x.ID);
                            foreach (var plan in planes)
                                if (!idsPlanesSucursal.Contains(plan.ID))
                                    sucursal.PlanesPagos.Add(plan);
                            c.ApplyChanges(sucursal);
                            c.SaveChanges();
                            sucursal.AcceptChanges();
                        }
                        else
                        {
                            // Reached only when plans were given but neither a group nor a branch
                            // was.
                            throw new ArgumentNullException("sucursal o grupo");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveSucursalPromociones(List<EntityID<Sucursal>> sucursales, List<EntityID<GrupoSucursales>> grupos, List<EntityID<PromocionFinanciera>> promos)
        {
            try
            {
                // With no promotions nothing is done, even if no branch or group is given; a null
                // promos list makes Any throw.
                if (!promos.Any())
                    return;
                using (var c = CreateNewContext())
                {
                    // Null branch or group lists count as empty. Null entries are skipped only
                    // after the emptiness check, so a list holding only nulls passes the check but
                    // contributes no IDs.
                    if (sucursales == null)
                        sucursales = new List<EntityID<Sucursal>>();
                    if (grupos == null)
                        grupos = new List<EntityID<GrupoSucursales>>();

                    if (!sucursales.Any() && !grupos.Any())
                        throw new ArgumentNullException("Debe ingresar al menos una Sucursal o Grupo");

                    List<long> idsGrupos = grupos.Where(x => x != null).Select(x => x.ID).ToList();
                    List<long> idsSucursales = sucursales.Where(x => x != null).Select(x => x.ID).ToList();
                    List<long> promosIDs = promos.Where(x => x != null).Select(x => x.ID).ToList();

                    if (idsGrupos.Any())
                    {
                        // Each group is expanded to its member branch IDs, which are merged with
                        // the explicit ones and deduplicated. Example: branch 5 plus a group
                        // holding branches 5 and 7 gives 5 and 7.
                        List<long> sucGrupos = (from g in c.EmptyGrupoSucursalesSet
                                                from s in g.Sucursales
                                                where idsGrupos.Contains(g.IDGrupoSucursales)
                                                select s.IDSucursal).Distinct().ToList();
                        idsSucursales.AddRange(sucGrupos);
                    }
                    idsSucursales = idsSucursales.Distinct().ToList();

                    var sucursalesALoad = c.EmptySucursalSet.Include(x => x.PlanesPagos).Include(x => x.PromocionesFinancieras).Where(x => idsSucursales.Contains(x.IDSucursal)).ToList();
                    var promoALoad = c.EmptyPromocionFinancieraSet.Where(x => promosIDs.Contains(x.IDPromocionFinanciera)).ToList();
                    // Each promotion carries a plan; those plans are loaded once and keyed by ID,
                    // so every branch can be linked to the plan of each promotion it receives.
                    List<long> idsPlanesPagoInvolucrados = promoALoad.Select(x => x.IDPlanPagos).Distinct().ToList();
                    Dictionary<long, PlanPagos> planes = c.PlanPagosSet.Where(x => idsPlanesPagoInvolucrados.Contains(x.IDPlanPagos)).ToDictionary(x => x.IDPlanPagos);

                    foreach (var s in sucursalesALoad)
                    {
                        s.StartNulleableTracking();
                        // promosID and planesID are deferred queries over the branch's
                        // collections, so each Contains sees items added earlier in the loop.
                        // Example: promotions A and B both use plan 9 and the branch lacks it; A
                        // adds plan 9, B's check then finds it, and the plan is added once.
                        var promosID = s.PromocionesFinancieras.Select(x => x.ID);
                        var planesID = s.PlanesPagos.Select(x => x.ID);
                        foreach (var item in promoALoad)
                        {
                            if (!planesID.Contains(item.IDPlanPagos))
                                s.PlanesPagos.Add(planes[item.IDPlanPagos]);
                            if (!promosID.Contains(item.ID))
                                s.PromocionesFinancieras.Add(item);
                        }
                        c.ApplyChanges(s);
                    }
                    // All branches are written in one SaveChanges, and only then do they accept
                    // their changes.
                    c.SaveChanges();
                    sucursalesALoad.ForEach(x => x.AcceptChanges());

                }
            }
            catch (Exception ex)
            {
                throw Utils.BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
