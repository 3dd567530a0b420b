/*
 * Provides CommonFacade's operations for saved SQL queries and their views, per-user grid layouts,
 * inventories, accounting entries, payment-method queries and promotion groups. Most public
 * methods follow one shape. Each opens a fresh MileLioEntities with CreateNewContext inside a
 * using block. It then either queries and saves entities directly, or builds a manager
 * (FacturacionCommonMgr, StockCommonMgr, AsientosMgr and others) over that context with the
 * facade's CallerUser, Empresa and Sucursal. Any failure is rethrown through
 * BLExceptionHandler.HandleException. Apart from those facade properties, the only state kept
 * across calls here is the static category column text cached by
 * GetCategoriaCodigosColumnsStringForConsultaSQL. UpdateCasoUsoGridViewVisibilidad and
 * GetPromocionesEnGrupo depart from this shape, as noted on them.
 */
using MileLio.Common.BL.ParamObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using System.Text;
using MileLio.Commons.Exceptions;




namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {

        /// <summary>
        /// Builds a comma-separated list of SQL column aliases, one per product category that has
        /// at least one EstructurasUnidadGestion, and stores it in the static
        /// _CodigosColumnsStringForConsultaSQL. Once that field holds text, later calls return it
        /// without querying ctx. Because the check is IsNullOrWhiteSpace, an empty result does not
        /// count as cached: when no category qualifies, every call queries again.
        /// </summary>
        private static string GetCategoriaCodigosColumnsStringForConsultaSQL(MileLio.Entities.MileLioEntities ctx)
        {
            StringBuilder ret = new StringBuilder("");

            if (_CodigosColumnsStringForConsultaSQL.IsNullOrWhiteSpace())
            {
                // Only IDCategoriaProducto and Codigo are projected, so the query fetches two
                // columns rather than whole category entities.
                var categorias = ctx.EmptyCategoriaProductoSet.Where(x => x.EstructurasUnidadGestion.Any()).Select(x => new { x.IDCategoriaProducto, x.Codigo }).ToList();
                foreach (var obj in categorias)
                {
                    // For a category with ID 7 and Codigo ABC this appends COD_CAT_7 [ABC_cod]
                    // followed by a comma, a space and CRLF. In SQL Server the square brackets
                    // quote the alias, so Codigo may hold characters that a bare identifier could
                    // not.
                    ret.Append(StringUtils.FormatString("COD_CAT_{0} [{1}_cod], \r\n", obj.IDCategoriaProducto, obj.Codigo));
                }

                // A length above 1 means at least one entry was appended, and the last three
                // characters of the built text are cut before it is cached. With nothing appended,
                // the cache is set to an empty string.
                if (ret.Length > 1)
                    _CodigosColumnsStringForConsultaSQL = ret.ToString().Remove(ret.Length - 3, 3);
                else _CodigosColumnsStringForConsultaSQL = "";
            }
            return _CodigosColumnsStringForConsultaSQL;
        }

        /// <summary>
        /// Creates or updates one saved view of a ConsultaSQL and returns it. A null view means a
        /// new one is built from layout, nombreView and tipoView and attached to consulta.Views;
        /// otherwise the given view's three fields are overwritten. A null consulta throws inside
        /// the try, so that error also passes through BLExceptionHandler.
        /// </summary>
        public MileLio.Entities.ConsultaSQLView SaveConsultaSQLView(MileLio.Entities.ConsultaSQL consulta, MileLio.Entities.ConsultaSQLView view, string layout, string nombreView, TipoViewConsultaSQL tipoView)
        {
            try
            {
                if (consulta == null) throw new ArgumentNullException("consulta");

                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    if (view == null)
                    {
                        view = new MileLio.Entities.ConsultaSQLView() { Layout = layout, Nombre = nombreView, TipoView = tipoView };
                        // The new view is added to the query's Views collection and the query is
                        // applied to the context, so the view is stored as a child of that
                        // consulta.
                        consulta.Views.Add(view);
                        ctx.ApplyChanges(consulta);
                    }
                    else
                    {
                        // StartTracking has to run before the three assignments so the
                        // self-tracking entity records them as modifications; changes made while
                        // tracking is off are not recorded.
                        view.StartTracking();
                        view.Nombre = nombreView;
                        view.Layout = layout;
                        view.TipoView = tipoView;
                    }
                    // This runs on both branches. For a new view it was already reached through
                    // consulta; for an existing view this call is what brings it into the context.
                    ctx.ApplyChanges(view);
                    ctx.SaveChanges();
                    // After the save, the caller's consulta and every one of its views are marked
                    // unchanged. This lets the same objects be passed in again without reapplying
                    // changes that are already stored.
                    consulta.AcceptChanges();
                    consulta.Views.ToList().ForEach(x => x.AcceptChanges());
                    return view;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Deletes by ID: a row is loaded into the fresh context from entity.ID, because the object
        /// passed in is not attached to it. A missing row is ignored. The null check sits outside
        /// the try, so that ArgumentNullException reaches the caller without going through
        /// BLExceptionHandler.
        /// </summary>
        public void DeleteConsultaSQL(MileLio.Entities.ConsultaSQL entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");

            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var instance = ctx.EmptyConsultaSQLSet.FirstOrDefault(x => x.IDConsultaSQL == entity.ID);
                    if (instance == null) return;

                    ctx.DeleteObject(instance);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Uses the same delete-by-ID pattern for a single view, keyed by viewID.ID; an unknown ID
        /// returns silently.
        /// </summary>
        public void DeleteConsultaSQLView(MileLio.Commons.Utils.EntityID<MileLio.Entities.ConsultaSQLView> viewID)
        {
            if (viewID == null) throw new ArgumentNullException("viewID");

            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var instance = ctx.EmptyConsultaSQLViewSet.FirstOrDefault(x => x.IDConsultaSQLView == viewID.ID);
                    if (instance == null) return;

                    ctx.DeleteObject(instance);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        /// <summary>
        /// Returns the grid layouts saved for one screen that the given user created or that are
        /// marked public. The screen name is upper-cased before comparing, which matches the
        /// upper-cased value SaveCasoUsoGridView stores. A null name throws inside the try and
        /// passes through BLExceptionHandler.
        /// </summary>
        public List<MileLio.Entities.CasoUsoGridView> GetAllCasosDeUsoGridView(long idUsuario, string nombrePantallaGrilla)
        {
            try
            {
                if (nombrePantallaGrilla == null) throw new ArgumentNullException("nombrePantallaGrilla");
                nombrePantallaGrilla = nombrePantallaGrilla.ToUpper();
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var ret = ctx.CasoUsoGridViewSet.Where(x => x.NombrePantallaGrilla.Equals(nombrePantallaGrilla) && (x.UsrCreacion == idUsuario || x.Publica)).ToList();

                    return ret;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// A null entity inserts a new layout with screen name, view name, visibility, layout and
        /// creation user and time. A non-null entity updates only Layout and the modification user
        /// and time of the row with that ID. In that branch nombreVista, esPublica and
        /// nombrePantallaGrilla are not applied; visibility is changed through
        /// UpdateCasoUsoGridViewVisibilidad instead.
        /// </summary>
        public void SaveCasoUsoGridView(EntityID<CasoUsoGridView> entity, string nombrePantallaGrilla, string nombreVista, bool esPublica, string layout, long idUsuario)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {

                    if (entity == null)
                    {
                        CasoUsoGridView newEntity = new CasoUsoGridView();

                        newEntity.NombrePantallaGrilla = nombrePantallaGrilla.ToUpper();
                        newEntity.NombreVista = nombreVista;
                        newEntity.Publica = esPublica;
                        newEntity.Layout = layout;

                        newEntity.UsrCreacion = idUsuario;
                        // Timestamps use DateTime.Now, the local time of the machine running this
                        // code.
                        newEntity.FechaCreacion = DateTime.Now;

                        ctx.ApplyChanges(newEntity);
                    }
                    else
                    {
                        CasoUsoGridView instance = ctx.CasoUsoGridViewSet.Where(x => x.IDCasoUsoGridView == entity.ID).FirstOrDefault();

                        if (instance != null)
                        {
                            instance.Layout = layout;

                            instance.UsrModificacion = idUsuario;
                            instance.FechaModificacion = DateTime.Now;

                            ctx.ApplyChanges(instance);
                        }
                    }



                    // A single SaveChanges covers both branches; when the row to update was not
                    // found, it has nothing to write.
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        /// <summary>
        /// Deletes by entity.ID in a fresh context and ignores an unknown ID. As in
        /// DeleteConsultaSQL, the null check is outside the try.
        /// </summary>
        public void DeleteCasoUsoGridView(CasoUsoGridView entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");

            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var instance = ctx.EmptyCasoUsoGridViewSet.FirstOrDefault(x => x.IDCasoUsoGridView == entity.ID);
                    if (instance == null) return;

                    ctx.DeleteObject(instance);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Sets only the Publica flag of one layout, and an unknown ID returns without saving. This
        /// method has no try/catch, so its exceptions reach the caller without passing through
        /// BLExceptionHandler.
        /// </summary>
        public void UpdateCasoUsoGridViewVisibilidad(long idCasoUsoGridView, bool esPublica)
        {

            using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
            {
                CasoUsoGridView instance = ctx.CasoUsoGridViewSet.Where(x => x.IDCasoUsoGridView == idCasoUsoGridView).FirstOrDefault();

                if (instance != null)
                {
                    instance.Publica = esPublica;
                }
                else
                {
                    return;
                }

                ctx.ApplyChanges(instance);

                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Builds the manager over a new context with the facade's CallerUser, Empresa and Sucursal
        /// and returns its string, passing true as the manager's third argument. No SaveChanges is
        /// called at this level, so whether anything is persisted depends on the manager.
        /// </summary>
        public string ExecuteAfterFactura(FacturaSelectionData factura, bool isRollbackFactura = false)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ExecuteAfterFactura(factura, isRollbackFactura, true);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Passes the annulment data to DocumentoCommonMgr and returns its string unchanged; this
        /// facade method calls no SaveChanges of its own.
        /// </summary>
        public string ExecuteAfterAnulacionFormulario(AnulacionFormularioSelectionData anulacion)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    DocumentoCommonMgr mgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ExecuteAfterAnulacionFormulario(anulacion);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }



        /// <summary>
        /// Same wrapper for a closed cash count, with no return value and no SaveChanges at this
        /// level.
        /// </summary>
        public void ExecuteAfterCierreCaja(MileLio.Commons.Utils.EntityID<MileLio.Entities.ArqueoCaja> cierre )
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.ExecuteAfterCierreCaja(cierre);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        /// <summary>
        /// ConfiguracionCommonMgr produces the returned IShopping while the context is open, and
        /// the using block disposes the context before the caller receives it.
        /// </summary>
        public MileLio.Commons.Interfaces.IShopping GetInterfazShopping(string codeName)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    ConfiguracionCommonMgr mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    return mgr.GetInterfazShopping(codeName);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        public List<long> GetArticulosEnInventariosParcialesAbiertos(MileLio.Commons.Utils.EntityID<MileLio.Entities.Deposito> idDeposito, long? idInventarioAIgnorar)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetArticulosEnInventariosParcialesAbiertos(idDeposito, idInventarioAIgnorar);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// The facade commits whatever StockCommonMgr placed in ctx with one SaveChanges and then
        /// marks e unchanged, so the caller's copy can be saved again without replaying these
        /// changes. On failure, the inventory is passed to HandleException together with the
        /// exception.
        /// </summary>
        public void SaveInventarioNoFinalizado(Inventario e, List<InventarioSKUSelectionData> lineas)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).SaveInventarioNoFinalizado(e, lineas);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        public List<InventarioSelectionData> GetInventariosByFilter(string usuario, MileLio.Commons.Utils.EntityID<MileLio.Entities.Sucursal> idSucursal, EntityID<Deposito> idDeposito, bool soloNoFinalizados)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetInventariosByFilter(usuario, idSucursal, idDeposito, soloNoFinalizados);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public List<InventarioSKUSelectionData> GetInvetarioSKUs(EntityID<Inventario> idInventario)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetInvetarioSKUs(idInventario);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        public bool ExisteInventarioTotalNoFinalizado(MileLio.Commons.Utils.EntityID<MileLio.Entities.Deposito> deposito)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).ExisteInventarioTotalNoFinalizado(deposito);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }



        /// <summary>
        /// The manager's work and this SaveChanges share one context, so the regularization is
        /// committed in a single save. If the manager throws, SaveChanges is not reached and
        /// nothing it placed in the context is written.
        /// </summary>
        public void RegularizarInventario(MileLio.Commons.Utils.EntityID<MileLio.Entities.Inventario> inventario, List<InventarioSKUSelectionData> diferencias, string comentarios)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal).RegularizarInventario(inventario, diferencias, comentarios);

                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        /// <summary>
        /// Unlike the other delete methods, a missing inventory counts as an error:
        /// EntityNotFoundException is thrown inside the try and passed to BLExceptionHandler. A
        /// null ID is also rejected there.
        /// </summary>
        public void DeleteInventario(EntityID<Inventario> inventario)
        {
            try
            {
                if (inventario == null) throw new ArgumentNullException("inventario");

                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var instance = ctx.EmptyInventarioSet.Where(x => x.IDInventario == inventario.ID).FirstOrDefault();

                    if (instance == null) throw new EntityNotFoundException(typeof(Inventario), inventario.ID);

                    ctx.DeleteObject(instance);

                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }



        /// <summary>
        /// Generates the entries for one cash closing, always with forced regeneration, and reduces
        /// AsientosMgr's tuple to a bool. A null result gives false; otherwise the answer is true
        /// only when Item1 equals 1. For example, a tuple starting with 1 gives true, and one
        /// starting with 0 or 2 gives false.
        /// </summary>
        public bool GenerarAsiento(EntityID<ArqueoCaja> idArqueoCierreDeCaja, string outputDir, string logfile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFilaRotulos, int maxDifRedondeoInternoAutomatico)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var result = new AsientosMgr(ctx, CallerUser, Empresa, Sucursal).GenerarAsientos(idArqueoCierreDeCaja, true, outputDir, logfile, actualizarFechaPasajeContabilidad, fieldSeparator, incluirFilaRotulos, maxDifRedondeoInternoAutomatico);
                    if (result == null) return false;
                    return result.Item1 == 1;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        /// <summary>
        /// Runs the same generation with the regeneration flag chosen by the caller and an optional
        /// idDocumentoAGenerar, and returns the manager's tuple as is instead of a bool.
        /// </summary>
        public Tuple<int, int, string> GenerarAsientos(EntityID<ArqueoCaja> idArqueo, bool forzarRegeneracion, string outputDir, string logFile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFiltaRotulos, int maxDifRedondeoInternoAutomatico, long? idDocumentoAGenerar)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new AsientosMgr(ctx, CallerUser, Empresa, Sucursal).GenerarAsientos(idArqueo, forzarRegeneracion, outputDir, logFile, actualizarFechaPasajeContabilidad, fieldSeparator, incluirFiltaRotulos, maxDifRedondeoInternoAutomatico, idDocumentoAGenerar);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Company-wide variant: fechaProcesar may be null and eliminarAsientosVacios is forwarded,
        /// and the tuple comes back unmodified.
        /// </summary>
        public Tuple<int, int, string> GenerarAsientos(EntityID<Empresa> idEmpresa, DateTime? fechaProcesar, bool forzarRegeneracion, string outputDir, string logFile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFilaRotulos, int maxDifRedondeoInternoAutomatico, bool eliminarAsientosVacios)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    return new AsientosMgr(ctx, CallerUser, Empresa, Sucursal).GenerarAsientos(idEmpresa, fechaProcesar, forzarRegeneracion, outputDir, logFile, actualizarFechaPasajeContabilidad, fieldSeparator, incluirFilaRotulos, maxDifRedondeoInternoAutomatico, eliminarAsientosVacios);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Clears FechaPasajeContabilidad on one cash count. The row is loaded through
        /// ArqueoCajaSet in this same context, so SaveChanges writes the assignment without an
        /// ApplyChanges call. An unknown ID throws EntityNotFoundException, and a null one throws
        /// ArgumentNullException, both inside the try.
        /// </summary>
        public void MarcarAsientoPendienteGeneracion(EntityID<ArqueoCaja> arqueo)
        {
            try
            {
                if (arqueo == null) throw new ArgumentNullException("arqueo");
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var entity = ctx.ArqueoCajaSet.Where(x => x.IDArqueoCaja == arqueo.ID).FirstOrDefault();
                    if (entity == null) throw new EntityNotFoundException(typeof(ArqueoCaja), arqueo.ID);

                    entity.FechaPasajeContabilidad = null;

                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }




        /// <summary>
        /// The manager takes its parameters in a different order from this method: cliente,
        /// aperturaID and incluirVales come before tarjeta, so any change to either signature must
        /// keep this mapping. The two fixed false flags and the trailing tipoMedioPago are what
        /// distinguish this call from ConsultaMediosPagoPromociones.
        /// </summary>
        public List<ConsultaMediosPagoData> ConsultaMediosPago(DateTime FechaDesde, DateTime FechaHasta, EntityID<Sucursal> sucursal, EntityID<Caja> caja, EntityID<Cliente> cliente,
                                                                EntityID<TarjetaCredito> tarjeta, EntityID<ArqueoCaja> aperturaID, bool incluirVales, List<string> selectedPromocionesFinancieras, EntityID<TipoMedioPago> tipoMedioPago)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ConsultaMediosPago(FechaDesde, FechaHasta, sucursal, caja, cliente, aperturaID, incluirVales, tarjeta, selectedPromocionesFinancieras, false, false,tipoMedioPago);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Makes the same manager call with no client filter, vouchers excluded, no payment-type
        /// filter and the second-to-last boolean set to true. SoloPendientesDevolverIVA takes the
        /// slot that ConsultaMediosPago fills with false.
        /// </summary>
        public List<ConsultaMediosPagoData> ConsultaMediosPagoPromociones(DateTime FechaDesde, DateTime FechaHasta, EntityID<Sucursal> sucursal, EntityID<Caja> caja,
                                                                           EntityID<TarjetaCredito> tarjeta, EntityID<ArqueoCaja> aperturaID, List<string> selectedPromocionesFinancieras,
                                                                           bool SoloPendientesDevolverIVA)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ConsultaMediosPago(FechaDesde, FechaHasta, sucursal, caja, null, aperturaID, false, tarjeta, selectedPromocionesFinancieras, SoloPendientesDevolverIVA, true,null);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public bool ExistenDevolucionesIVAPromoPendientes(EntityID<ArqueoCaja> aperturaID)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.ExistenDevolucionesIVAPromoPendientes(aperturaID);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public List<ConsultaMediosPagoData> GetChequesRecibidos(DateTime fechaDesde, DateTime fechaHasta,
                                                                       EntityID<Caja> idCaja, EntityID<Moneda> idMoneda, EntityID<Cliente> idCliente)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    var result = mgr.GetChequesRecibidos(fechaDesde, fechaHasta, idCaja, idMoneda, idCliente);
                    return result;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        /// <summary>
        /// The branch to look up comes in as an argument, separate from the facade's own Sucursal
        /// that the manager is built with.
        /// </summary>
        public PromocionesGrupo GetGrupoPromocionesSucursal(Sucursal sucursal)
        {
            try
            {
                using (MileLio.Entities.MileLioEntities ctx = CreateNewContext())
                {
                    var mgr = new PromocionesCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetGrupoPromocionesSucursal(sucursal);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        /// <summary>
        /// Unlike the other methods, the context comes from GetContext(qHelper) rather than a using
        /// block. It is handed to DisposeIfNeeded in finally along with qHelper, so whether it is
        /// disposed is left to that helper. The promotion and its three disabling lists are loaded
        /// eagerly with the query, so the returned list carries them.
        /// </summary>
        public List<PromocionEnGrupo> GetPromocionesEnGrupo(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);

            try
            {
                // With an Empresa set, only groups whose promotion belongs to that company are
                // returned; with none, groups of every company are returned.
                if (Empresa != null)
                    return ctx.EmptyPromocionEnGrupoSet.Include(x => x.Promocion)
                                                       .Include(x => x.PlanesPagosDeshabilita)
                                                       .Include(x => x.PromocionesDeshabilita)
                                                       .Include(x => x.PromocionesFinancieraDeshabilita)
                                                       .Where(x => x.Promocion.IDEmpresa == Empresa.ID).ToList();

                return ctx.EmptyPromocionEnGrupoSet.Include(x => x.Promocion)
                                                   .Include(x => x.PlanesPagosDeshabilita)
                                                   .Include(x => x.PromocionesDeshabilita)
                                                   .Include(x => x.PromocionesFinancieraDeshabilita).ToList();
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

    }
}
