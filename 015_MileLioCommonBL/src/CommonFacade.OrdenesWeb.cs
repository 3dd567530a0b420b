/*
 * Exposes web-order (OrdenWeb) and OMS operations on the facade. Most methods open a fresh context
 * on the main server connection string and build an OrdenWebCommonMgr from the facade's
 * CallerUser, Empresa and Sucursal. Writes are handed to that manager and then committed with one
 * SaveChanges on the same context. Exceptions are rewrapped through BLExceptionHandler, except in
 * a few methods: two boolean lookups return false on failure, the OMS parameter check falls back
 * to true, and AlertarLineaOrdenWeb has no handler at all. Every context is created and disposed
 * inside a single call, so no entity tracking carries over between methods.
 */
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Fills VariantesDisponibles on the given items, using the first attribute value of each
        /// SKU of the item's product. Items that already have variants keep them untouched. Work is
        /// done on the caller's objects, so the results are visible through the original list.
        /// </summary>
        public void LoadVariantesDisponiblesToSKUs(List<SKUEmpresaSelectionData> printItems)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Reassigning the parameter only narrows the local working list; the items are
                    // the same references, so the assignment in the loop below still reaches the
                    // caller's objects.
                    printItems = printItems.Where(x => x.VariantesDisponibles == null || !x.VariantesDisponibles.Any()).ToList();
                    // If every item already has variants, the method returns here without running
                    // the query.
                    if (!printItems.Any()) return;
                    var idsProductos = printItems.Select(x => x.IDProducto).Distinct().ToList();
                    // Still a query at this point. Nothing is loaded until the grouping below is
                    // enumerated.
                    var allskus = ctx.EmptySKUSet.Include(x => x.Valores).Where(x => idsProductos.Contains(x.IDProducto)).OrderBy(x => x.IDProducto);
                    // Each SKU contributes its product ID and its first value (null when it has no
                    // values). Distinct collapses repeated pairs, so two SKUs of product 5 that
                    // both start with value A yield a single A in product 5's group.
                    var variantesdisponibles = allskus.Select(x => new { IDProducto = x.IDProducto, Variante = x.Valores.FirstOrDefault() }).Distinct().GroupBy(x => x.IDProducto);
                    foreach (var item in printItems)
                    {
                        // First() throws InvalidOperationException when the product has no SKUs at
                        // all, and that exception then goes through the handler below.
                        item.VariantesDisponibles = variantesdisponibles.Where(x => x.Key == item.IDProducto).First().Select(x => x.Variante).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler's returned exception is what is thrown, so callers see the
                // business-layer exception type and not the raw one.
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Reads the FACTURAR_AL_INICIAR_PROCESO_OMS row from Parametros_OMS on the main server.
        /// Only a row whose value is not "true" turns the result false. If the row is missing, or
        /// the query fails, the result stays true.
        /// </summary>
        public bool ParametroOMSFacturarAlInicioActivado()
        {
            // Default used when the row is absent or an exception is swallowed.
            var ret = true;
            try
            {
                var tablaParametroOMS = this.ExecuteSelectSQL("select * from Parametros_OMS where Nombre_Parametro = 'FACTURAR_AL_INICIAR_PROCESO_OMS'", GetMainServerConnectionString());
                // The in-memory Select repeats the SQL filter. If there are several rows with that
                // name, only the first one counts.
                var rowParametroOMS = tablaParametroOMS.Select("Nombre_Parametro = 'FACTURAR_AL_INICIAR_PROCESO_OMS'").FirstOrDefault();
                if (rowParametroOMS != null)
                {
                    // A DBNull value converts to an empty string, which is not "true", so the
                    // parameter is treated as off.
                    var valor = rowParametroOMS["Valor_Parametro"].ToString();
                    // Comparison is case-insensitive: "True" or "TRUE" give true, while "1" or
                    // "yes" give false.
                    if (valor != null && valor.ToLowerInvariant() == "true")
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                //do nothing
            }
            return ret;
        }
        /// <summary>
        /// Reads the branch property for the current Sucursal and Pos. Either ID may be null when
        /// the facade has no branch or point of sale set.
        /// </summary>
        public bool GetModuloDeOMSHabilitado()
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    var propiedad = ctx.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_MODULO_OMS_HABILITADO", this.Sucursal?.ID, this.Pos?.ID);
                    // A missing or blank property means the module is off.
                    if (StringUtils.IsNullOrWhiteSpace(propiedad))
                        return false;
                    // bool.Parse accepts only true or false, ignoring case and surrounding
                    // whitespace. Any other text throws FormatException, and that exception is
                    // rewrapped by the handler.
                    return bool.Parse(propiedad);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Tags the invoice with the order number and then registers it for OMS through the
        /// OMS_INSERTAR_ORDEN_WEB_FACTURA stored procedure. Both steps run against the main server.
        /// </summary>
        public void AddFacturaToOMS(EntityID<Factura> idfactura, string nroOrden, bool esDelivery)
        {
            try
            {
                // Checked before any database work, so a null order number leaves nothing changed.
                if (nroOrden == null)
                {
                    throw new ErrorDeProgramacionException("El número de orden no puede ser NULL");
                }
                var connectionString = GetMainServerConnectionString();
                using (MileLioEntities ctx = this.CreateNewContext(connectionString))
                {
                    Factura factura = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == idfactura.ID).FirstOrDefault();
                    var existingRecords = ctx.EmptyOrdenWebSet.Where(x => x.IDFactura == idfactura.ID);
                    // An invoice can be linked to at most one web order. A second attempt is
                    // rejected before the invoice is modified.
                    if (existingRecords.Count() > 0)
                    {
                        throw new BusinessException("Ya existe una orden web asociada a esta factura");
                    }
                    // The invoice changes are saved before the stored procedure runs, on a
                    // separate SQL connection obtained from the same context.
                    factura.VersionApp = "FenicioAPI";
                    factura.Dato5 = nroOrden;
                    ctx.ApplyChanges(factura);
                    ctx.SaveChanges();
                    using (var cnn = ctx.GetSqlConnection())
                    {
                        cnn.Open();
                        using (var cmd = new System.Data.SqlClient.SqlCommand("OMS_INSERTAR_ORDEN_WEB_FACTURA", cnn))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            // The pickup type goes to the procedure as a string: "1" when
                            // esDelivery is true, "0" otherwise.
                            string tipoPickup = (esDelivery) ? "1" : "0";
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IDFactura", factura.IDDocumento));
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TipoPickup", tipoPickup));
                            int rdo = cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public virtual Tuple<ReturnFacturacion, Factura> CreateFactura(Factura factura, Vale valeManual, FidelizacionCliente tarjetaFidelizacion, decimal vueltoMonedaLocal, decimal vueltoMonedaUSD, EntityID<Deposito> idDepositoFacturacion, decimal? PagoContado, bool UseFacturaFromDatabase = false, bool mantenerSucursal = false)
        {
            return default(Tuple<ReturnFacturacion, Factura>);
        }

        /// <summary>
        /// Every filter is optional and is forwarded by name to the manager. The returned list is
        /// produced while the context is open and is returned directly from inside the using block.
        /// </summary>
        public List<OrdenWebSelectionData> GetOrdenesWebByFilter(EntityID<OrdenWeb> idOrden = null, DateTime? desde = null, DateTime? hasta = null, OrdenWebEstado? estado = null, OrdenWebTipoPickup? tipo = null, string nombre = null, string ordenNumber = null, EntityID<Sucursal> IDSucursalRetiro = null, EntityID<Sucursal> soloEnSucursal = null, bool obtenerEstado = false)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.GetOrdenesWebByFilter(desde: desde, hasta: hasta, obtenerEstado: obtenerEstado, estado: estado, tipo: tipo, idOrden: idOrden, ordenNumber: ordenNumber, nombre: nombre, IDSucursalRetiro: IDSucursalRetiro, soloEnSucursal: soloEnSucursal);
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }


        }
        /// <summary>
        /// The manager only tracks its changes on ctx. They reach the database through the
        /// SaveChanges that follows it.
        /// </summary>
        public void AgregarLineaRemitoFinalOrdenWeb(EntityID<Remito> remitoID)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.AgregarLineaRemitoFinalOrdenWeb(remitoID);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Same pattern as the other write methods: the manager stages the order on this context
        /// and the single SaveChanges commits it.
        /// </summary>
        public void SaveOrdenWeb(OrdenWeb orden)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.SaveWebOrder(orden);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Flags a line as needing attention with the given comment and puts its order back into
        /// the creada state. This method has no try/catch, so lookup or save errors reach the
        /// caller unwrapped.
        /// </summary>
        public void AlertarLineaOrdenWeb(EntityID<OrdenWebLinea> idordenlinea, string comentarios)
        {
            string maincnf = GetMainServerConnectionString();
            using (MileLioEntities ctx = this.CreateNewContext(maincnf))
            {
                OrdenWebLinea line = ctx.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWebLinea == idordenlinea.ID).FirstOrDefault();
                // The order is found through the line's own IDOrdenWeb, so the order whose state
                // changes is always the one that owns the line.
                OrdenWeb orden = ctx.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == line.IDOrdenWeb).FirstOrDefault();

                line.RequiereAtencion = true;
                line.OrdenLineaComentario = comentarios;

                // The order's state is reset regardless of the state it was in before.
                orden.Estado = (int)OrdenWebEstado.creada;

                ctx.ApplyChanges(line);
                ctx.ApplyChanges(orden);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Delegates the line update to the manager, then commits everything it staged with one
        /// save.
        /// </summary>
        public void UpdateWebOrderLines(EntityID<OrdenWeb> IDOrdenWeb, List<OrdenWebLinea> webOrderLines)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.UpdateWebOrderLines(IDOrdenWeb, webOrderLines);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Rejects finalized orders. Otherwise it detaches and deletes the order's pending remitos
        /// and marks the order cancelled. Remitos in any other state stay linked to the order.
        /// </summary>
        public void CancelarOrdenWeb(EntityID<OrdenWeb> idorden) //Eliminar solo los remitos pendientes y cancelar la orden
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = ctx.GetEmptyOrdenWebSet().Where(x => x.IDOrdenWeb == idorden.ID).FirstOrDefault();
                    // The variable holds the OrdenWeb entity itself, not a manager. Its Estado is
                    // checked here and set further down.
                    if (omsMgr.Estado == (int)OrdenWebEstado.finalizada)
                    {
                        throw new BusinessException("No se puede cancelar una orden web finalizada");
                    }
                    //Eliminar Remitos de la orden web
                    var remitosAQuitar = ctx.GetEmptyRemitoSet().Where(x => x.IDOrdenWeb == idorden.ID && x.tEstado == (int)EstadoRemito.Pendiente).ToList();

                    //Quitar la referencia desde la orden web a los remitos pendientes que se van a borrar
                    var remitosAQuitar2 = new List<Remito>(remitosAQuitar);
                    // Each pending remito loses its link to the order before deletion.
                    foreach (var remito in remitosAQuitar2)
                    {
                        remito.IDOrdenWeb = null;
                        ctx.ApplyChanges(remito);
                    }
                    // Deferred over the already materialized list, so the IDs come from memory and
                    // do not trigger another query on each enumeration.
                    var idsremitosPendientes = remitosAQuitar.Select(x => x.IDDocumento);
                    //Quitar la referencia en las lineas de las ordenes web a los remitos pendientes que se van a borrar
                    var eol = ctx.GetEmptyOrdenWebLineaSet().Where(x => idsremitosPendientes.Contains(x.IDRemito != null ? x.IDRemito.Value : -1));
                    var eolList = new List<OrdenWebLinea>(eol);
                    // Lines are copied into a list first, so the query is evaluated once before
                    // they are modified.
                    foreach (var ol in eolList)
                    {
                        ol.IDRemito = null;
                        ctx.ApplyChanges(ol);
                    }
                    omsMgr.Estado = (int)OrdenWebEstado.cancelada;
                    // References and the new state are committed before any remito is deleted, so
                    // the deletions run after those remitos are no longer referenced by the order
                    // or its lines.
                    ctx.SaveChanges();
                    foreach (var idremito in idsremitosPendientes)
                    {
                        // Each remito is deleted through the facade's BorrarRemito, one call per
                        // ID.
                        this.BorrarRemito(new EntityID<Remito>(idremito));
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// The manager applies the new pickup branch and the save commits it.
        /// </summary>
        public void CambiarSucursalRetiroOrdenWeb(EntityID<OrdenWeb> idorden, EntityID<Sucursal> idsucursal)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.SaveWebOrderPickupBranch(idorden, idsucursal);
                    ctx.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Overwrites the order's Observacion with the given text, null included.
        /// </summary>
        public void GuardarObservacionesOrdenWeb(string obs, EntityID<OrdenWeb> idordenWeb)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var orden = ctx.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == idordenWeb.ID).FirstOrDefault();
                    orden.Observacion = obs;
                    ctx.ApplyChanges(orden);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// The status and pickup branch are handled together by the manager. The changes are
        /// committed in one save.
        /// </summary>
        public void UpdateWebOrderStatus(EntityID<OrdenWeb> IDOrdenWeb, OrdenWebEstado status, EntityID<Sucursal> pickupBranch)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.UpdateWebOrderStatus(IDOrdenWeb, status, pickupBranch);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// Read-only. The manager's answer is returned without saving.
        /// </summary>
        public EntityID<Remito> GetRemitoFinalOrdenWeb(EntityID<OrdenWeb> IDOrdenWeb)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.GetRemitoFinalOrdenWeb(IDOrdenWeb);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// The facade passes itself to the manager so the manager can call back into facade
        /// operations while it rebuilds the remitos. Changes tracked on ctx are committed
        /// afterwards with one save.
        /// </summary>
        public void UpdateRemitosOMS(EntityID<OrdenWeb> idordenWeb, List<OrdenWebLinea> lineas, List<CategoriaProducto> categorias, EntityID<Sucursal> sucursalRetiro)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.UpdateRemitosOMS(idordenWeb, lineas, this, categorias, sucursalRetiro);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// Returns the per-line state summary computed by the manager for the given order.
        /// </summary>
        public List<OrdenWebEstadoLineasDTO> GetOrdenWebEstados(EntityID<OrdenWeb> entityID)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.GetOrdenWebEstados(entityID);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// todasSucursales is forwarded together with the branch ID, and the manager decides how
        /// the two combine.
        /// </summary>
        public List<OrdenWebEstadoDTO> GetEstadosGeneralesOrdenWeb(EntityID<Sucursal> idsucursal, bool todasSucursales)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.GetEstadosGenerales(idsucursal, todasSucursales);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// Fills the lines into the ordenData object passed in. Nothing is saved because only reads
        /// happen.
        /// </summary>
        public void LoadWebOrderLines(OrdenWebSelectionData ordenData)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    omsMgr.LoadWebOrderLines(ordenData);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// reservar defaults to true and is forwarded unchanged. The manager's result is returned
        /// only after its changes have been saved.
        /// </summary>
        public bool ReserveOrderLine(EntityID<OrdenWebLinea> IDOrdenLinea, bool reservar = true)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    var result = omsMgr.ReserveOrderLine(IDOrdenLinea, reservar);
                    ctx.SaveChanges();
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Any exception yields false, so false means either "not the final remito" or "the check
        /// failed".
        /// </summary>
        public bool EsRemitoFinalOrdenWeb(EntityID<Remito> idremito)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.EsRemitoFinalOrdenWeb(idremito);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// As with the previous method, a failure is reported as false and cannot be told apart
        /// from a negative answer.
        /// </summary>
        public bool RemitoAsociadoOrdenWeb(EntityID<Remito> idremito)
        {
            try
            {
                string maincnf = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(maincnf))
                {
                    var omsMgr = new OrdenWebCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return omsMgr.RemitoAsociadoOrdenWeb(idremito);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Maps each SKU-empresa ID to its image. SKUs without an image are left out, so callers
        /// must handle missing keys.
        /// </summary>
        public virtual Dictionary<long, Imagen> GetImagenesSKUForWebOrderEditing(List<long> skusEmpresa)
        {
            Dictionary<long, Imagen> skuEmpImagenes;
            try
            {
                var serverConnectionString = GetMainServerConnectionString();
                using (var ctx = this.CreateNewContext(serverConnectionString))
                {
                    // Only SKUs whose IDImagen has a value pass this filter, which makes the
                    // .Value below safe.
                    var skuemp = (new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)).GetSKUsEmpresaByFilter(filterParam: new ProductoFilterParam(idsSKUEmp: skusEmpresa)).Where(x => x.IDImagen.HasValue);
                    // ToDictionary throws if the filtered SKUs contain the same ID twice.
                    skuEmpImagenes =
                        skuemp.
                        ToDictionary(
                        x => x.ID,
                        x => new Imagen() { IDImagen = x.IDImagen.Value, Thumbnail = x.Thumbnail, ImageURL = x.ImageURL });
                    return skuEmpImagenes;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Uses the default context, not the main server one, to find the order's IDFactura. The
        /// full invoice is then loaded through GetFactura.
        /// </summary>
        public FacturaSelectionData GetFacturaFromWebOrder(EntityID<OrdenWeb> ID)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    var idfactura = ctx.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == ID.ID).Select(x => x.IDFactura).FirstOrDefault();
                    // Whatever FirstOrDefault yields is wrapped as-is, including the default value
                    // when no order matches.
                    return this.GetFactura(new EntityID<Factura>(idfactura));
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
    }


}
