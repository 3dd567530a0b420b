/*
 * Server-side business operations for orders, product sizes, security, configuration, stock
 * failures, dashboard gadgets, vouchers, price lists, notifications, simulated invoices, display
 * locations, barcode settings, points of sale and financial promotions. Most write methods open a
 * fresh context per call. They either hand the work to a domain manager (StockMgr, ProductoMgr,
 * SeguridadMgr, FacturacionMgr, ConfiguracionMgr, DocumentoMgr, NotificacionesMgr) or apply a
 * self-tracking entity graph directly with ApplyChanges. They then commit with SaveChanges and
 * finally call AcceptChanges on the caller's objects. Read methods that take a QueryHelper obtain
 * their context through GetContext and release it through DisposeIfNeeded in a finally block. Most
 * methods funnel failures through BLExceptionHandler so callers see translated exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Linq;
using System.Windows;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        #region PEDIDOS

        /// <summary>
        /// Builds a StockMgr on a fresh context and commits the accepted orders in one SaveChanges,
        /// so a failure in the manager or the save commits none of them.
        /// </summary>
        public void AceptarPedidos(List<EntityID<Pedido>> idsPedidos)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var ids = idsPedidos.Select(x => x.ID).ToList();
                    var pedidos =
                        ctx.EmptyPedidoSet.Where(
                            x => ids.Contains(x.IDDocumento)).ToList();

                    // The manager gets the user, company and branch from the context itself,
                    // whereas the other methods here pass the facade's CallerUser, Empresa and
                    // Sucursal properties.
                    var mgr = new StockMgr(ctx, ctx.CallerUser, ctx.Empresa, ctx.Sucursal);
                    mgr.AceptarPedidos(idsPedidos);
                    // SaveChanges runs only after the manager has finished every order, which
                    // keeps the batch atomic.
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // HandleException builds the exception to raise and this line throws it; the same
                // pattern ends every catch block in this class.
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Delegates the replenishment calculation for stores supplied from idSucursalOrigen to
        /// StockMgr and returns its selection rows. Each tuple carries two long values and a double
        /// quantity, and StockMgr interprets them. No SaveChanges is called here, so the facade
        /// itself commits nothing.
        /// </summary>
        public List<PedidoSelectionData> CreatePedidosFromReposicionLocales(
            EntityID<Sucursal> idSucursalOrigen, List<Tuple<long, long, double>> items)
        {
            try
            {
                // Uses the static CreateEmptyContext, not the CreateNewContext that the saving
                // methods use. The context is disposed as soon as the result is returned.
                using (var ctx = CommonFacade.CreateEmptyContext())
                {
                    var mgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.CreatePedidosFromReposicionLocales(idSucursalOrigen, items);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Each tuple is an SKU, two branch IDs and a double quantity. StockMgr turns them into
        /// order selection rows, and this method does not save anything itself.
        /// </summary>
        public List<PedidoSelectionData> CreatePedidosFromRotacionStock(
            List<Tuple<EntityID<SKUEmpresa>, EntityID<Sucursal>, EntityID<Sucursal>, double>> items)
        {
            try
            {
                using (var ctx = CommonFacade.CreateEmptyContext())
                {
                    var mgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.CreatePedidosFromRotacionStock(items);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion

        #region PRODUCTOS


        /// <summary>
        /// Goes through ProductoMgr rather than a bare ApplyChanges. AcceptChanges runs only after
        /// SaveChanges succeeds, so on failure the caller's Talle keeps its pending tracking state
        /// and can be saved again.
        /// </summary>
        public void SaveTalle(Talle e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveTalle(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // The entity is passed along so the handler can relate the error to the object
                // being saved.
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Deletes through ProductoMgr and commits. AcceptChanges is not called here.
        /// </summary>
        public void DeleteTalle(Talle e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.DeleteTalle(e);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }


        #endregion

        #region SEGURIDAD

        /// <summary>
        /// Applies the role's tracked graph to a new context. The tracking state of each object
        /// decides whether it is inserted, updated or deleted. The role is then marked unchanged
        /// after a successful save.
        /// </summary>
        public void SaveRol(Rol e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Read method. GetContext picks the context according to qHelper, which may be null.
        /// DisposeIfNeeded in the finally block decides, from the same qHelper, whether that
        /// context is disposed on every exit path.
        /// </summary>
        public List<FuncionAgrupador> GetAllFuncionAgrupadorRoot(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                var mgr = new SeguridadMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetAllFuncionAgrupadorRoot();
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

        /// <summary>
        /// Static method that needs no context or caller state. It computes the functions from the
        /// given permissions for entity e and translates any error.
        /// </summary>
        public static List<Funcion> GetFunciones(List<PermisoSeguridad> permisos, ISTEntity e)
        {
            try
            {
                return SeguridadMgr.GetFunciones(permisos, e);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Unlike GetFunciones, this has no try/catch, so exceptions from SeguridadMgr reach the
        /// caller untranslated.
        /// </summary>
        public static List<PermisoSeguridad> GetPermisosHeredadosEntidad(ISTEntity e, List<PermisoSeguridad> permisos)
        {
            return SeguridadMgr.GetPermisosHeredadosEntidad(e, permisos);
        }

        /// <summary>
        /// Same pass-through as the method above, also without exception translation.
        /// </summary>
        public static List<PermisoSeguridad> GetPermisosEntidad(ISTEntity e, List<PermisoSeguridad> permisos)
        {
            return SeguridadMgr.GetPermisosEntidad(e, permisos);
        }

        /// <summary>
        /// Removals (by ID) and additions go through one manager call and one SaveChanges.
        /// Replacing permission sets therefore either fully succeeds or leaves the stored
        /// permissions as they were.
        /// </summary>
        public void SavePermisosSeguridad(List<long> idsPermisosSeguridadtoDelete, List<PermisoSeguridad> toAdd)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new SeguridadMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SavePermisosSeguridad(idsPermisosSeguridadtoDelete, toAdd);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion

        #region CONFIGURACION

        /// <summary>
        /// Same apply, save and accept pattern as SaveRol, for a user graph.
        /// </summary>
        public void SaveUsuario(Usuario e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Guarantees that a saved company has an accounting configuration. If
        /// ConfiguracionContable is null, a new one is created and applied, and it is inserted in
        /// the same SaveChanges as the company. For example, a new company with no configuration
        /// produces two inserts that commit or fail together.
        /// </summary>
        public void SaveEmpresa(Empresa e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The company graph is applied before the null check, so the later
                    // ApplyChanges on the new configuration sees a company already attached to
                    // this context.
                    ctx.ApplyChanges(e);
                    if (e.ConfiguracionContable == null)
                    {
                        e.ConfiguracionContable = new ConfiguracionContableEmpresa();
                        ctx.ApplyChanges(e.ConfiguracionContable);
                    }
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }


        /// <summary>
        /// Stores buy and sell quotes for a currency on a date. Both the branch ID and the branch
        /// group ID are forwarded unchanged, and FacturacionMgr decides which one applies.
        /// </summary>
        public void SaveMonedaCotizacion(EntityID<Moneda> idMoneda, DateTime fecha, decimal compra, decimal venta,
                                         EntityID<Sucursal> idSucursal,
                                         EntityID<GrupoSucursales> idGrupoSucursales)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveMonedaCotizacion(idMoneda, fecha, compra, venta, idSucursal, idGrupoSucursales);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion

        #region STOCK
        /// <summary>
        /// Apply, save and accept for a failure type; the entity is handed to the error handler.
        /// </summary>
        public void SaveTipoFalla(TipoFalla e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Same pattern for a goods failure record. After the commit it is marked unchanged so it
        /// can be edited again.
        /// </summary>
        public void SaveFallaMercaderia(FallaMercaderia e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }
        #endregion

        #region GADGET


        /// <summary>
        /// The gadget is built while the context is alive. The using block disposes the context
        /// right after the value is returned.
        /// </summary>
        public MileLio.Commons.Interfaces.IGadget GetGadgetCotizaciones()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).GetGadgetCotizaciones();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// implGadget is passed as is to ConfiguracionMgr, which resolves which gadget to build.
        /// </summary>
        public MileLio.Commons.Interfaces.IGadget GetGadget(long implGadget)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).GetGadget(implGadget);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Returns all gadgets that are available
        /// </summary>
        public List<MileLio.Commons.Interfaces.IGadget> GetAllAvailableGadgets()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).GetAllAvailableGadgets();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Fixes the gadget type to Dashboard and reuses the base class save logic.
        /// </summary>
        public void SaveUserGadget(GadgetUsuario gadget)
        {
            base.SaveUserGadget(gadget, GadgetType.Dashboard);
        }

        /// <summary>
        /// Gets the user's dashboard gadgets
        /// </summary>
        public List<GadgetUsuario> GetUserGadgets()
        {
            // Uses the base overload with the Dashboard type, mirroring SaveUserGadget.
            return GetUserGadgets(GadgetType.Dashboard);
        }


        #endregion

        #region VALES

        /// <summary>
        /// Apply, save and accept for a voucher. A failed save leaves the voucher's tracking state
        /// untouched.
        /// </summary>
        public void UpdateVale(Vale e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// Every filter is nullable or optional and is forwarded as given to DocumentoMgr, which
        /// applies them. The context lifetime follows qHelper as in the other read methods.
        /// </summary>
        public List<Vale> GetVales(long? id, EntityID<Sucursal> idSucursal, bool? utilizado, bool? cancelado, EntityID<Cliente> idCliente, DateTime? emisionDesde, DateTime? emisionHasta, DateTime? vencimientoDesde, DateTime? vencimientoHasta, string formularioSerie, long? formularioNumero, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                var mgr = new DocumentoMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetVales(id, idSucursal, utilizado, cancelado, idCliente, emisionDesde, emisionHasta, vencimientoDesde, vencimientoHasta, formularioSerie, formularioNumero);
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
        #endregion

        #region LISTAS PRECIOS

        /// <summary>
        /// qHelper has no default here, so callers must pass it explicitly, possibly as null.
        /// </summary>
        public ListaPrecio GetListaPrecioByNombre(string nombre, QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                var mgr = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetListaPrecioByNombre(nombre);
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

        /// <summary>
        /// Saves the list, its prices and the deleted price IDs through FacturacionMgr. It then
        /// marks every base price list that has no child lists for deletion. Those deletions go
        /// into the same SaveChanges as the list itself.
        /// </summary>
        public void SaveListaPrecios(ListaPrecio e, List<PrecioSKUObject> precios, List<long> preciosDeleted)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveListaPrecios(e, precios, preciosDeleted);
                    //delete listas precio base without listas hijas
                    List<ListaPrecioBase> listasInvalidas = ctx.EmptyListaPrecioBaseSet.Where(x => !x.ListasPrecioHijas.Any()).ToList();
                    // DeleteObject only marks each entity; the rows are removed by the SaveChanges
                    // that follows.
                    listasInvalidas.ForEach(x => ctx.DeleteObject(x));
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        /// <summary>
        /// ProductoMgr records the price edits, and SaveChanges commits them. A raw SQL statement
        /// then deletes every price row whose price is zero across the whole table, not just rows
        /// touched by this edit.
        /// </summary>
        public void SaveEdicionPrecios(List<SKUPrecioEdit> changes)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveEdicionPrecios(changes);
                    // SaveChanges must run first so the edited prices, zeros included, are in the
                    // table before the delete. Because the commit has already happened, a failure
                    // in the delete leaves the edits saved.
                    int r = ctx.SaveChanges();                    
                    //si precio es cero en un precio sku lo borro 
                    ctx.ExecuteStoreCommand("delete precio_sku  where precio=0");
                }
            }
            catch (Exception ex)
            {
                // No entity is available to pass here, so only the exception goes to the handler.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Despite the name, this returns what the manager produces for product editing. Context
        /// handling follows the qHelper pattern.
        /// </summary>
        public List<ListaPrecio> GetListasPreciosActivas(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                var mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetListasPreciosForProductoEdit();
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

        #endregion

        #region Asuntos a resolver
        #region Asunto cliente
        /// <summary>
        /// Apply, save and accept for a client issue type.
        /// </summary>
        public void SaveTipoAsuntoCliente(TipoAsuntoCliente e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        #endregion Asunto cliente


        #endregion Asuntos a resolver

        #region Notificaciones
        /// <summary>
        /// Filtering is done entirely by NotificacionesMgr on a context that lives only for this
        /// call.
        /// </summary>
        public List<NotificacionSelectionData> SearchNotificaciones(NotificacionesFilterParam filter)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new NotificacionesMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.SearchNotificaciones(filter);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion Notificaciones
        #region Factura / Documento
        /// <summary>
        /// Hands the invoice to FacturacionMgr. No SaveChanges is called in this method, so
        /// anything persisted depends on the manager.
        /// </summary>
        public void CreateSimulacionFactura(Factura factura)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var m = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                    m.CreateSimulacionFactura(factura);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// The date range, series and optional number are forwarded to FacturacionMgr. The
        /// resulting rows are produced before the context is disposed.
        /// </summary>
        public List<FacturaSimulacionSelectionData> GetFacturasSimulacion(
            DateTime fechaDesde, DateTime fechaHasta, string serie, long? numero)
        {

            try
            {
                using (var ctx = CreateNewContext())
                {
                    var m = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                    return m.GetFacturasSimulacion(fechaDesde, fechaHasta, serie, numero);

                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }

        }

        #endregion Factura


        #region UBICACIONES

        /// <summary>
        /// Apply, save and accept for a display location.
        /// </summary>
        public void SaveLugarExhibicion(LugarExhibicion e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        #endregion

        #region CODIGOS_BARRAS

        /// <summary>
        /// Returns the stored barcode configuration for the company and management unit. If none
        /// exists, it returns a new, unsaved one linked to both and with IgnorarCodCalidadInicial
        /// set to true, which the caller must save through SaveConfiguracionCodBarras.
        /// </summary>
        public ConfiguracionCodBarras GetOrCreateConfiguracionCodBarras(EntityID<Empresa> idEmpresa, EntityID<UnidadGestion> idUnidadGestion
            ,bool create = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                var ret = new ConfiguracionMgr(ctx, CallerUser,Empresa,Sucursal).GetConfiguracionCodBarras(idEmpresa,idUnidadGestion);
                if (ret == null)
                {
                    // Single throws if either ID matches no row, so an unknown company or unit
                    // makes the call fail rather than return a half-filled object.
                    ret = new ConfiguracionCodBarras()
                              {
                                  Empresa = ctx.EmpresaSet.Single(x => x.IDEmpresa == idEmpresa.ID),
                                  UnidadGestion = ctx.UnidadGestionSet.Single(x => x.IDUnidadGestion == idUnidadGestion.ID),
                                  IgnorarCodCalidadInicial = true
                              };
                }
                return ret;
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

       
        /// <summary>
        /// Apply, save and accept for a barcode configuration. Unlike most saves, only the
        /// exception is handed to the handler.
        /// </summary>
        public void SaveConfiguracionCodBarras(ConfiguracionCodBarras e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion



        #region V2

        #region POINTS OF SALE
        /// <summary>
        /// Apply, save and accept for a single point of sale.
        /// </summary>
        public void SavePOS(POS pos)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(pos);
                    ctx.SaveChanges();
                    pos.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Only points of sale whose tracked state is not Unchanged are applied, yet every item is
        /// accepted after the commit. For example, with three items and one modified, one graph is
        /// applied and all three end up Unchanged.
        /// </summary>
        public void SavePOSList(List<POS> list)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    foreach (var pos in list)
                        if (pos.ChangeTracker.State != ObjectState.Unchanged) ctx.ApplyChanges(pos);
                    ctx.SaveChanges();
                    list.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Does nothing when tipos is empty. Otherwise it applies each menu configuration listed
        /// for each point of sale and commits them all in one SaveChanges.
        /// </summary>
        public void SavePOSTiposDocumento(List<POS> pointsOfSale, Dictionary<long, List<ConfiguracionMenuPOS>> tipos)
        {
            try
            {
                if (tipos.Any())
                {
                    using (var ctx = CreateNewContext())
                    {
                        foreach (var pointOfSale in pointsOfSale)
                        {
                            // Single throws if a point of sale ID is not in the database, which
                            // aborts the call before anything is saved.
                            var fullPOS = ctx.EmptyPOSSet.Include(x => x.TiposDocumentoUsuarios).Single(x => x.IDPOS == pointOfSale.ID);
                         
                            // The indexer throws if a point of sale has no entry in tipos, so
                            // every passed point of sale needs a key, even one mapping to an empty
                            // list.
                            foreach (var tipo in tipos[pointOfSale.ID])
                            {
                                ctx.ApplyChanges(tipo);
                            }
                        }
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion


        #region PROMOCIONES FINANCIERAS

        /// <summary>
        /// Creates the promotions for the given payment plans through ConfiguracionMgr and commits
        /// them. It then returns their entity IDs.
        /// </summary>
        public List<EntityID<PromocionFinanciera>> CreatePromocionesFinancieras(List<EntityID<PlanPagos>> planes,
                                                                 string nombre, EntityID<Banco> banco,
                                                                 double? ptjeInteresAbsBanco, double? ptjeInteresAbsEmpresa,
                                                                 int? diasCobro, double? ptjeAbsPromo,
                                                                 double? descEnFactura, double? descEstadoCuenta,
                                                                 List<DayOfWeek> diasDisponible, DateTime vigenciaDesde,
                                                                 DateTime? vigenciaHasta, decimal? importeDesde,
                                                                 decimal? importeHasta, decimal? topeReintegro)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal);
                    var listRet = mgr.CreatePromocionesFinancieras(planes, nombre, banco, ptjeInteresAbsBanco, ptjeInteresAbsEmpresa, diasCobro, ptjeAbsPromo, descEnFactura, descEstadoCuenta, diasDisponible, vigenciaDesde, vigenciaHasta, importeDesde, importeHasta, topeReintegro);
                    ctx.SaveChanges();
                    // The IDs are read only after SaveChanges, so keys assigned when the rows are
                    // inserted are already set on the returned objects.
                    var ret = listRet.Select(x => x.GetEntityID()).ToList();
                    return ret;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// The manager links the promotions to the card, and one SaveChanges commits them. Each
        /// promotion is marked unchanged only after the commit succeeds.
        /// </summary>
        public void SavePromocionesFinancieras(TarjetaCredito tarjeta, List<PromocionFinanciera> promociones)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SavePromocionesFinancieras(tarjeta, promociones);
                    ctx.SaveChanges();
                    promociones.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }


        #endregion
        #endregion
    }
}
