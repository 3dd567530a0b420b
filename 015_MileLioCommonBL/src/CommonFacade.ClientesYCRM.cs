/*
 * Serves client, CRM, delivery note, seller, stock, image and receipt requests by opening a data
 * context for the call, building the matching manager from the facade's CallerUser, Empresa and
 * Sucursal, and returning or saving what the manager produces. The three CRM write methods call
 * SaveChanges on the same context once the manager returns, so whatever the manager added or
 * changed is stored in a single save. Most read methods catch every exception and rethrow what
 * BLExceptionHandler.HandleException returns, so callers see that handler's exception type instead
 * of the raw one. GetClienteForFacturacion and the size loader query the context directly instead
 * of going through a manager.
 */
#define TRACE
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.Objects;


namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Loads one client for invoicing in two stages: one query with the navigation paths every
        /// client kind needs, then extra loads that depend on the concrete subtype found.
        /// </summary>
        public Cliente GetClienteForFacturacion(long idCliente, MileLio.Common.BL.Utils.QueryHelper qHelper)
        {
            // An id of 0 is rejected before any context is obtained.
            if (idCliente == 0)
                throw new ArgumentNullException("idCliente");

            // The context is obtained through qHelper, and the finally block passes the same
            // helper to DisposeIfNeeded, so that call decides whether the context is disposed once
            // this method ends.
            MileLio.Entities.MileLioEntities context = GetContext(qHelper, null);

            // If no client has the id, FirstOrDefault leaves this null and the method returns
            // null.
            Cliente result = null!;

            try
            {
                // These include paths apply to every client kind: the category's price list, the
                // category's branches with their price lists, and the external system accounts
                // with their systems.
                result = context.ClienteSet
                    .Include(x => x.CategoriaCliente.ListaPrecio)
                    .Include(x => x.CategoriaCliente.Sucursales.Select(x => x.ListaPrecio))
                    .Include(x => x.CuentasSistExterno.Select(x => x.SistemaExterno))
                    .Where(x => x.IDCliente == idCliente)
                    .FirstOrDefault();

                // These are runtime type checks, so a null result matches no branch and nothing
                // more is loaded; only the first branch that matches runs.
                if (result is ClienteRetail)
                {
                    // Retail clients also get their addresses, identity document type and loyalty
                    // card records.
                    context.LoadPropertiesIfNull(result as ClienteRetail, x => x.Direcciones);
                    context.LoadPropertiesIfNull(result as ClienteRetail, x => x.TipoDocIdentidad);
                    context.LoadPropertiesIfNull(result as ClienteRetail, x => x.Fidelizaciones.Select(x => x.TarjetaFidelizacion));
                }
                else if (result is ClienteMayorista)
                {
                    // Wholesale clients also get the company data addresses, their own price lists
                    // and their assigned seller.
                    context.LoadPropertiesIfNull(result as ClienteMayorista, x => x.DatosEmpresa.Direcciones.Select(x => x.Direccion));
                    context.LoadPropertiesIfNull(result as ClienteMayorista, x => x.ListaPrecios);
                    context.LoadPropertiesIfNull(result as ClienteMayorista, x => x.Vendedor);
                }
                else if (result is Empleado)
                {
                    // Employees take several paths in one call: the employee type and, for each
                    // limit row, its management unit and its employee.
                    context.LoadPropertiesIfNull(result as Empleado, x => x.TipoEmpleado,
                                                                     x => x.EMPLEADO_LIMITES_UG.Select(x => x.UnidadGestion),
                                                                     x => x.EMPLEADO_LIMITES_UG.Select(x => x.Empleado));
                }
            }
            catch (System.Exception ex)
            {
                // The finally block below still runs after this rethrow, so the context is handed
                // to DisposeIfNeeded on both success and failure.
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }

            return result;

        }

        /// <summary>
        /// Crea un asunto para un cliente en base a un comentario. Adicionalmente, toma la condición actual del cliente y envía
        /// un email informando la intención de compra.
        /// </summary>
        /// <param name="idCliente"></param>
        /// <param name="fecha"></param>
        /// <param name="comentarios"></param>
        public void CRMLlamadosVolverALlamar(EntityID<Cliente> idCliente, DateTime? fecha, string comentarios)
        {
            // The id wrapper must be present; a null one is rejected before any context is
            // created.
            if (idCliente == null)
                throw new ArgumentNullException("idCliente");

            // A missing date falls back to the current local time, so the manager always receives
            // a value.
            if (!fecha.HasValue)
                fecha = DateTime.Now;

            // The context is created for this call and disposed at the end of the block, so
            // SaveChanges must stay inside it and after the manager call.
            using (MileLioEntities context = CreateNewContext())
            {
                ClienteCommonMgr clientCommonMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                clientCommonMgr.CRMLlamadosVolverALlamar(idCliente, fecha, comentarios);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Obtiene los asuntos de los clientes según el filtro elegido
        /// </summary>
        /// <param name="filterFecha">fecha características: today, last week, last month</param>
        /// <param name="idVendedor">vendedor</param>
        /// <returns></returns>
        public List<AsuntoClienteSelectionData> CRMGetAsuntosClientes(DateTime filterFecha, EntityID<Empleado> idVendedor)
        {
            // Any failure, including context creation, is rethrown through BLExceptionHandler.
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    ClienteCommonMgr clientCommonMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return clientCommonMgr.CRMGetAsuntosClientes(filterFecha, idVendedor);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveAsuntoCliente(AsuntoCliente asuntoCliente)
        {
            // Exceptions here, from the manager or from SaveChanges, are not passed through
            // BLExceptionHandler.
            using (MileLioEntities context = CreateNewContext())
            {
                ClienteCommonMgr clientCommonMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                clientCommonMgr.CRMSaveAsuntosCliente(asuntoCliente);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The subject id is nullable while the client id is required; both go to the manager
        /// unchanged along with the answer and comments.
        /// </summary>
        public void CRMDescartarAsunto(long? iDAsuntoCliente, long iDCliente, string? respuesta, string? comentarios)
        {
            using (MileLioEntities context = CreateNewContext())
            {
                ClienteCommonMgr clientCommonMgr = new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal);
                clientCommonMgr.CRMDescartarAsunto(iDAsuntoCliente, iDCliente, respuesta, comentarios);
                context.SaveChanges();
            }
        }

        public List<RemitoSelectionData> GetRemitosNoFacturadosByFilter(EntityID<TipoDocumento> tipoDoc,
                                                                            EntityID<Deposito> depositoOrigen,
                                                                            EntityID<Sucursal> sucursalDestino,
                                                                            EstadoRemito? estado,
                                                                            DateTime? envioDesde,
                                                                            DateTime? envioHasta,
                                                                            EntityID<Cliente> cliente)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    DocumentoCommonMgr documentoMgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    // The origin branch filter comes from the facade's current Sucursal rather
                    // than from a parameter; when no Sucursal is set, null is passed for it.
                    return documentoMgr.GetRemitosByFilter(null, Sucursal == null ? null : IDsHelper.GetEntityID(Sucursal), depositoOrigen, sucursalDestino,
                        estado, envioDesde, envioHasta, cliente, tipoDoc, null, null, true);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<VendedorSelectionData> GetVendedoresSucursalByFilter(string nombreUsuario, string nombreApellido, long? idTipoEmpleado, bool soloHabilitados)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    SeguridadCommonMgr securityMgr = new SeguridadCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return securityMgr.GetVendedoresSucursalByFilter(nombreUsuario, nombreApellido, idTipoEmpleado, soloHabilitados);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Uses CreateEmptyContext instead of CreateNewContext and calls no SaveChanges here, so
        /// anything that must be stored is left to the manager.
        /// </summary>
        public void RegenerateStock()
        {
            try
            {
                using (MileLioEntities context = CreateEmptyContext())
                {
                    ConfiguracionCommonMgr ConfiguracionMgr = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    ConfiguracionMgr.RegenerateStock();
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public Imagen GetImagenProductoVariante(long idProducto, long? idValorCategoriaVariante)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    ProductoCommonMgr productoMgr = new ProductoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return productoMgr.GetImagenProductoVariante(idProducto, idValorCategoriaVariante);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public Imagen GetImagenSKU(SKU sku)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    ProductoCommonMgr productoMgr = new ProductoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return productoMgr.GetImagenSKU(sku);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Obtiene y carga la info del Recibo ya cargado en la lista de RECIBOSELECTIONDATA luego debe ser PRINT.
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public ReciboSelectionData GetReciboForPrint(EntityID<Recibo> entityID)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    FacturacionCommonMgr factMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return factMgr.GetReciboForPrint(entityID, this.EsMultiEmpresa);
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public byte[] GetLogoSucursal(long iDSucursal)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Projects only the image bytes of the branch's report image; null is returned
                    // when no branch has the id.
                    return context.EmptySucursalSet
                                  .Where(x => x.IDSucursal == iDSucursal)
                                  .Select(x => x.ImagenReportes.Img)
                                  .FirstOrDefault();
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Fills TallesDisponibles in place on the items that lack it; items that already have at
        /// least one size are left untouched.
        /// </summary>
        public void LoadTallesDisponiblesToSKUs(List<SKUEmpresaSelectionData> printItems)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Reassigning the parameter only narrows the local list; the items are the
                    // caller's own objects, so the sizes set below are visible in the caller's
                    // list.
                    printItems = printItems.Where(x => x.TallesDisponibles == null || !x.TallesDisponibles.Any()).ToList();

                    // If every item already has sizes, no SKU query is built.
                    if (!printItems.Any())
                        return;

                    // Duplicate products are collapsed, e.g. items for products 5, 5 and 7 give
                    // [5, 7], so the SKU query filters on each product once.
                    List<long> idsProductos = printItems.Select(x => x.IDProducto).Distinct().ToList();

                    // Filters the SKUs to those products, ordered by product and then by the
                    // size's Orden value.
                    IOrderedQueryable<SKU> skusOrdered = context.EmptySKUSet
                                                                .Where(x => idsProductos.Contains(x.IDProducto))
                                                                .OrderBy(x => x.IDProducto)
                                                                .ThenBy(x => x.Talle.Orden);

                    // Reduces the SKUs to distinct product and size pairs grouped by product; this
                    // is still a query, so each loop iteration below runs it against the database
                    // for that item's product.
                    var skusFijosGroup = skusOrdered.Select(x => new { x.IDProducto, x.Talle })
                                                                                              .Distinct()
                                                                                              .GroupBy(x => x.IDProducto);

                    foreach (var item in printItems)
                    {
                        // First throws when a product has no SKUs at all; that exception is caught
                        // below and rethrown through BLExceptionHandler, and items already filled
                        // keep their sizes.
                        item.TallesDisponibles = skusFijosGroup.Where(x => x.Key == item.IDProducto)
                                                               .First()
                                                               .Select(x => x.Talle)
                                                               .ToList();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


    }
}
