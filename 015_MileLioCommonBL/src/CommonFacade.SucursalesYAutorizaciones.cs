/*
 * Exposes notification, branch, price-list, configuration, authorization and image operations as
 * thin facade methods that open a data context, build a manager (notifications, branch, product,
 * configuration or security) with CallerUser, Empresa and Sucursal, and delegate to it. Most
 * methods create a fresh context in a using block, while those taking a QueryHelper get it from
 * GetContext(qHelper). Methods that change data call SaveChanges once, after the manager returns.
 * Errors caught in a try block are rethrown as whatever BLExceptionHandler.HandleException
 * returns.
 */
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /* -------------------------------- Notificaciones -------------------------------*/
        public List<NotificacionSelectionData> GetNotificacionesOutbox(NotificationFilterType filterType, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            try
            {
                // A new context per call, disposed when the using block ends, after the manager
                // has built the returned list.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The manager is created per call and receives the caller's user, company and
                    // branch; fechaDesde and fechaHasta may be null and are passed on unchanged.
                    return new NotificacionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetNotificacionesOutbox(filterType, fechaDesde, fechaHasta);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        // EnviarMensajes
        public void CreateNotificacionMensaje(TipoDestinatarioMensaje tipoDestinatario, string titulo, string mensaje, long idEmpresa, long idSucursalOrigen, long? idSucursalDestino, long? idUsuarioAsignado, long? idArea, DateTime? fechaLimite)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // SaveChanges follows the manager call, so whatever it added to ctx is
                    // committed in one step; if the manager throws, SaveChanges is skipped and the
                    // context is disposed.
                    new NotificacionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateNotifiacionMensaje(tipoDestinatario, titulo, mensaje, idEmpresa, idSucursalOrigen, idSucursalDestino, idUsuarioAsignado, idArea, fechaLimite);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The Notificacion type name goes to the handler along with the exception,
                // identifying the entity involved.
                throw BLExceptionHandler.HandleException(ex, typeof(Notificacion).Name);
            }
        }

        /// <summary>
        /// Counts the inbox through GetNotificacionesInboxCount, whereas GetNotificacionesOutbox
        /// reads the outbox.
        /// </summary>
        public int CountNewNotifications()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new NotificacionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetNotificacionesInboxCount();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// n is passed on unchanged, so any limit or check on it is the manager's.
        /// </summary>
        public List<NotificacionSelectionData> GetLastNNotificaciones(int n)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new NotificacionesCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetLastNNotificaciones(n);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /* Helpers para optimizar carga */

        public List<DepositoUbicacion> GetAllDepositoUbicacionesActivas(long idDeposito, List<long> idsSKusToInclude, QueryHelper qHelper = null)
        {

            // The context comes from GetContext(qHelper) instead of a using block, and the finally
            // below hands it back to DisposeIfNeeded with the same qHelper, which decides whether
            // it is disposed.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // idsSKusToInclude travels with idDeposito to the branch manager.
                return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllDepositoUbicacionesActivas(idDeposito, idsSKusToInclude);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /* -------------------------------- Sucursales -------------------------------*/

        public virtual List<SucursalSelectionData> GetSucursalesByFilters(EntityID<Sucursal> id, string codigo = null, string nombre = null, bool incluirBorrados = false, QueryHelper qHelper = null)
        {
            // Same GetContext and DisposeIfNeeded pairing as above, and qHelper defaults to null.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Tipo and grupo are fixed to null and incluirImagenes to false, so only id,
                // codigo, nombre and incluirBorrados vary; SearchSucursales below passes null for
                // id instead.
                return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal).SearchSucursales(id, codigo, nombre, null, null, false, incluirBorrados);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /// <summary>
        /// Reads the branch directly from the context rather than through a manager. With no
        /// try/catch here, exceptions reach the caller without passing through BLExceptionHandler.
        /// </summary>
        public Sucursal GetSucursal(long id, QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);

            //Carga manual inicial
            List<ListaPrecio> precios = ctx.ListaPrecioSet.ToList();

            // SingleOrDefault yields null when no branch has this id and throws when more than one
            // does.
            Sucursal sucursal = ctx._SucursalSet.SingleOrDefault(x => x.IDSucursal == id);
            // Depositos is loaded by its own call before the single LoadPropertiesIfNull call
            // below, which takes the other related paths together.
            ctx.LoadProperty(sucursal, x => x.Depositos);

            //Carga optimizada para evitar muchos accesos a la base de datos
            ctx.LoadPropertiesIfNull(sucursal, x => x.Imagen, x => x.ImagenReportes,
                                               x => x.Empresa.GrupoComercial,

                                               x => x.Datos[0].CostosFijos,
                                               x => x.Datos[0].UsuarioEncargado,

                                               x => x.EmpleadosFijos[0].Empleado,
                                               x => x.EmpleadosFijos[0].TipoEmpleado,
                                               x => x.EmpleadosVar[0].Empleado,
                                               x => x.EmpleadosVar[0].TipoEmpleado,

                                               x => x.ListasPrecios,

                                               x => x.Cajas[0].FondosFijos[0].Moneda,
                                               x => x.POSs[0].CajaAcumula,
                                               x => x.POSs[0].TipoDocumentoFacturacionDefault,
                                               x => x.POSs[0].MonedaFacturacionDefault,
                                               x => x.AutorizaVales2);
            // The entity returned belongs to the context obtained from GetContext(qHelper).
            return sucursal;
        }

        public List<CanalVenta> GetCanalVenta(QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            // Returns every row of CanalesVentaSet, with no filter by company or branch.
            return ctx.CanalesVentaSet.ToList();
        }

        public List<SucursalSelectionData> SearchSucursales(string codigo, string nombre, TipoSucursal? tipo, GrupoSucursales grupo, bool incluirImagenes, bool incluirBorrados)
        {
            try
            {
                // Fresh context per search, disposed after the manager returns the list.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // id is null here, so the search depends only on codigo, nombre, tipo, grupo
                    // and the two flags.
                    return new SucursalCommonMgr(ctx, CallerUser, Empresa, Sucursal).SearchSucursales(null, codigo, nombre, tipo, grupo, incluirImagenes, incluirBorrados);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public ListaPrecioSucursal GetPrimeraListaPrecioSucursalVigente(EntityID<Sucursal> sucursalConsultar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // The product manager answers this, not the branch manager, although the input is
                // a branch id.
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetPrimeraListaPrecioSucursalVigente(sucursalConsultar);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public void ReplicarListaDePreciosSucursal(EntityID<Sucursal> sucursalOrigen, List<EntityID<Sucursal>> sucursalesDestino)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The manager receives the origin branch and the whole list of destinations;
                    // the single SaveChanges after it commits the changes for all of them
                    // together.
                    new SucursalCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ReplicarListaDePreciosSucursal(sucursalOrigen, sucursalesDestino);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /* -------------------------------- Configuracion -------------------------------*/

        public List<FallaMercaderiaSelectionData> GetFallasByFilters(string falla)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // falla is passed as the only filter.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetFallasByFilters(falla);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public List<TemporadaSelectionData> GetTemporadasByFilters(string nombreOCodigo = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // nombreOCodigo defaults to null and is passed on unchanged.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetTemporadasByFilters(nombreOCodigo);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public List<ProveedorSelectionData> GetProveedoresByFilters(string codigo, string nombre, string numRegImpositivo, bool filtrarPorEmpresa = false)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // filtrarPorEmpresa defaults to false; the four filters go to the manager
                    // unchanged.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetProveedoresByFilters(codigo, nombre, numRegImpositivo, filtrarPorEmpresa);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public void DeleteProveedor(EntityID<Proveedor> IDProveedor)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The delete is staged by the manager and committed by the SaveChanges that
                    // follows; if the manager throws, nothing is saved.
                    new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).DeleteProveedor(IDProveedor);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        public List<TalleriaSelectionData> GetTalleriasByFilters(string nombre, QueryHelper qHelper = null)
        {
            // Context obtained and released through the same qHelper pairing used by the other
            // QueryHelper methods.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetTalleriasByFilters(nombre);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /* -------------------------------- Seguridad -------------------------------*/

        public void SaveAutorizacion(Autorizacion autorizacion)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // When EntityTemp is set, its ID overwrites IDEntidad before saving; when it
                    // is null, IDEntidad keeps the value the caller gave it.
                    if (autorizacion.EntityTemp != null) autorizacion.IDEntidad = autorizacion.EntityTemp.ID;
                    ctx.ApplyChanges(autorizacion);//Si el objeto es nuevo, crea todas las entidades relacionadas. Si esta cargado, actualiza la instancia en memoria.
                    // Commits the graph applied above in one call.
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public List<AutorizacionSelectionData> GetAutorizaciones(DateTime? fechaDesde, DateTime? fechaHasta, long? idUsuarioAutorizaAccion, long? idUsuarioAutorizaSistema, EstadoAuditoriaAutorizacion? estado)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Every filter is nullable and passed on unchanged.
                    return new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAutorizaciones(fechaDesde, fechaHasta, idUsuarioAutorizaAccion, idUsuarioAutorizaSistema, estado);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public List<AutorizacionSelectionData> GetAutorizacionesFactura(long idDocumento)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Returns the authorizations tied to one document id.
                    return new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAutorizacionesFactura(idDocumento);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }

        }

        public void AuditarAutorizacion(EntityID<Autorizacion> autorizacionID, EstadoAuditoriaAutorizacion nuevoEstado, string comentarios)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The manager sets the new audit state and comments on the authorization given
                    // by autorizacionID; SaveChanges then commits it.
                    new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal).AuditarAutorizacion(autorizacionID, nuevoEstado, comentarios);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /* -------------------------------- Imagenes -------------------------------*/
        public List<ImagenSelectionData> GetImagenesByNombre(CategoriaImagen categoria, string nombre)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The category and nombre filter go to the configuration manager.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetImagenesByNombre(categoria, nombre);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public byte[] GetFullSizeImage(long imageID)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Returns the raw image bytes from the configuration manager.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetFullSizeImage(imageID);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        public System.Collections.Generic.Dictionary<long, string> GetURLImages(System.Collections.Generic.List<MileLio.Commons.Utils.EntityID<MileLio.Entities.Imagen>> idsImagen)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The result maps a long key to a URL string for the requested images.
                    return new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetURLImages(idsImagen);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
    }
}
