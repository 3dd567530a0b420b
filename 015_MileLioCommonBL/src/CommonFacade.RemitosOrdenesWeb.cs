/*
 * Exposes web order (OrdenWeb) operations and the building of remitos for those orders. Most
 * public methods open a fresh context on the main server connection string and delegate to an
 * OrdenWebCommonMgr built with the caller user, Empresa and Sucursal, converting any exception
 * through BLExceptionHandler before rethrowing. Remito generation first groups the order lines by
 * origin branch and creates, saves and links one remito per origin branch that differs from the
 * pickup branch. It then, when the pickup branch differs from the order's billing branch, creates,
 * saves and confirms a final remito from pickup to billing branch and stores its id on the order.
 * CreateRemitoOrdenWeb loads branches and SKUs through private helpers that each open their own
 * context, and the OMS settings are read with raw SQL from Parametros_OMS.
 */
using Facebook;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;
using MileLio.Common.Utils;
using MileLio.Entities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using System.Transactions;
using CC = MileLio.Entities.ContextExtensions;
using System.Web.Script.Serialization;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// The context lives only for this call, and any failure is converted by BLExceptionHandler
        /// before being rethrown, the same pattern the other manager-backed methods follow.
        /// </summary>
        public virtual Dictionary<long, Tuple<int, long>> GetTotalAmountsForWebOrderEditing(EntityID<OrdenWeb> IDOrdenWeb)
        {
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    return mgr.GetTotalAmounts(IDOrdenWeb);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public string GetMailAdminOMS()
        {
            // There is no try/catch here, so errors reach the caller unconverted, and if no
            // MAIL_ADMIN_OMS row exists, Rows[0] throws.
            DataTable dataTable = ExecuteSelectSQL("select Valor_Parametro from Parametros_OMS where Nombre_Parametro = 'MAIL_ADMIN_OMS'", null);
            string mail = dataTable.Rows[0]["Valor_Parametro"].ToString();
            return mail;
        }

        /// <summary>
        /// Chequea si la orden web tiene lineas asignadas a la sucursal loguedada y si no quedó la orden registrada en alguna otra sucursal destino de esa orden
        /// </summary>
        /// <returns></returns>
        public bool SucursalDestinoLineasSinReservarOrdenWeb(EntityID<OrdenWeb> entityID)
        {
            // Delegates the whole check to the manager on a context that is disposed as soon as
            // the answer is returned.
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    return mgr.SucursalDestinoLineasSinReservar(entityID);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Busca en el arbol de ordenes web las que son hermanas (tienem la misma orden web padre)
        /// </summary>
        /// <returns></returns>
        public List<OrdenWeb> GetOrdenesWebAsociadas(IEnumerable<EntityID<OrdenWeb>> idsOrden)
        {
            // The manager receives the full set of ids at once, and the resulting list is returned
            // after the context has been disposed.
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    return mgr.GetOrdenesWebAsociadas(idsOrden);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void UpdateEstadoOrdenWebEnCambioRemito(EntityID<Remito> idremito)
        {
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    // The manager only changes entities tracked by this context, so nothing is
                    // persisted until the SaveChanges call below.
                    var estados = mgr.UpdateEstadoOrdenWebEnCambioRemito(idremito);

                    // Must run inside the using block, before the context is disposed, or the
                    // state changes are lost.
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Envía mail con texto personalizado
        /// </summary>
        /// <param name="mailCliente"></param>
        /// <param name="esDelivery"></param>
        /// <param name="content"></param>
        public void EnviarMailOrdenWeb(String mailCliente, Boolean esDelivery, String content, MailConfig mailConfig, MailUtils.AsyncMailSendCompleted asyncCompleted)
        {
            // Only the subject depends on esDelivery, while the recipient, body, mail
            // configuration and completion callback are passed through unchanged.
            if (esDelivery)
            {
                MailUtils.SendMail(mailConfig, mailCliente, "Orden Web - Orden preparada para Delivery", content, true, null, asyncCompleted);
            }
            else
            {
                MailUtils.SendMail(mailConfig, mailCliente, "Orden Web - A Retirar", content, true, null, asyncCompleted);
            }
        }

        public virtual Dictionary<long, Tuple<decimal?, decimal?>> GetUbicacionesSucursalesForWebOrderEditing()
        {
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);

                    // Returns the manager's branch location map keyed by branch id, read on a
                    // context closed on return.
                    return mgr.GetBranchUbication();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<Remito> GeneratePreRemitosForWebOrder(EntityID<OrdenWeb> ordenWebID, List<OrdenWebLinea> lineas, EntityID<Sucursal> sucursalRetiro, List<CategoriaProducto> categoriasProducto, QueryHelper qHelper = null, string nroOrden = null)
        {
            // Example: lines with origins 5, 5, 7 and null and pickup branch 7 give one remito
            // from 5 to 7 holding two lines. Lines from 7 are already at the pickup branch and the
            // null-origin line is ignored.
            try {

                List<Remito> remitos = new List<Remito>();
                // agrupo los articulos por sucursal origen
                var agrupadoPorSucursalOrigen = from l in lineas
                                                group l by l.IDSucursalOrigen into g
                                                select g;

                foreach (var agrupado in agrupadoPorSucursalOrigen)
                {
                    // Lines with no origin branch get no preparation remito and keep their
                    // IDRemito unchanged.
                    if (agrupado.Key == null) continue;

                    if (sucursalRetiro.ID != agrupado.Key.Value)
                    {
                        var remitoPreparado = CreateRemitoOrdenWeb(ordenWebID, new EntityID<Sucursal>(agrupado.Key.Value), sucursalRetiro, agrupado.ToList(),
                            qHelper, categoriasProducto, false, nroOrden);
                        // The company id comes from the pickup branch, not from the origin branch
                        // the remito leaves from.
                        remitoPreparado.IDEmpresa = GetSucursalForWebOrder(sucursalRetiro).IDEmpresa;
                        SaveRemito(remitoPreparado);
                        // actualizo el remito en las lineas de la orden
                        agrupado.ToList().ForEach(x => x.IDRemito = remitoPreparado.IDDocumento);
                        remitos.Add(remitoPreparado);
                    }
                }


                // buscamos si hay articulos para la sucursal de facturación

                var ctxOms = GetMainServerConnectionString();
                using (var contextOms = CreateNewContext(ctxOms))
                {
                    var queryOrdenWeb = contextOms.GetEmptyOrdenWebSet().Where(x => x.IDOrdenWeb == ordenWebID.ID).Select(x => x.IDSucursalFacturacion).FirstOrDefault();
                    // When the order has no billing branch, the logged-in branch is used as the
                    // billing branch.
                    long sucursalfacturacion = queryOrdenWeb.HasValue ? queryOrdenWeb.Value : this.Sucursal.IDSucursal;

                    // si las sucursales no son iguales, siginifica que hay articulos para la sucursal de facturación
                    if (sucursalRetiro.ID != queryOrdenWeb)
                    {
                        // ahora salen (2) remitos
                        // 1) remito final directo en base al facturado sucursal e impreso (solo si tiene articulos en sucursal de facturación)
                        // 2) un remito estándar (solo si hay articulos en las de origenes)
                        // el remito estándar es creado en base a las sucursales de orígenes
                        // del remito final saco productos que hay en sucursal de facturación y que vienen en el remito preparado en sucursal de origen
                        var remitoFinalLineas = lineas.Where(x => x.IDSucursalOrigen != sucursalfacturacion).Where(x => x.IDSucursalOrigen == sucursalRetiro.ID).ToList();

                        // The test above compares with the nullable billing id, so an order
                        // without one still gets a final remito addressed to the logged-in branch.
                        // Its lines are those whose origin is the pickup branch, for example
                        // pickup 7 and billing 9 keep only origin-7 lines. nroOrden is not passed,
                        // so the description ends after "OMS Remito Auto ".
                        var remitoFinal = CreateRemitoOrdenWeb(ordenWebID, sucursalRetiro, new EntityID<Sucursal>(sucursalfacturacion), remitoFinalLineas, qHelper, categoriasProducto, true);
                        remitoFinal.IDEmpresa = GetSucursalForWebOrder(sucursalRetiro).IDEmpresa;
                        SaveRemito(remitoFinal);
                        // The final remito is saved before it is confirmed, so confirmation works
                        // on a stored document.
                        ConfirmarRemito(remitoFinal, true);

                        remitos.Add(remitoFinal);

                        // The order is reloaded in this context so IDRemitoFinal can be applied
                        // and saved through it.
                        var ordenWeb = contextOms.GetEmptyOrdenWebSet().Where(x => x.IDOrdenWeb == ordenWebID.ID).FirstOrDefault();
                        ordenWeb.IDRemitoFinal = remitoFinal.IDDocumento;
                        contextOms.ApplyChanges(ordenWeb);

                        contextOms.SaveChanges();
                    }
                }
                return remitos;
            } catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Performs only the per-origin loop of GeneratePreRemitosForWebOrder, leaving the final
        /// remito to GenerateRemitoFinalForWebOrder so the two steps can run at different times.
        /// </summary>
        public List<Remito> GenerateSoloPreRemitosForWebOrder(EntityID<OrdenWeb> ordenWebID, List<OrdenWebLinea> lineas, EntityID<Sucursal> sucursalRetiro, List<CategoriaProducto> categoriasProducto,
            QueryHelper qHelper = null, string nroOrden = null)
        {
            try
            {
                List<Remito> remitos = new List<Remito>();
                // agrupo los articulos por sucursal origen
                var agrupadoPorSucursalOrigen = from l in lineas
                                                group l by l.IDSucursalOrigen into g
                                                select g;

                foreach (var agrupado in agrupadoPorSucursalOrigen)
                {
                    if (agrupado.Key == null) continue;

                    if (sucursalRetiro.ID != agrupado.Key.Value)
                    {
                        var remitoPreparado = CreateRemitoOrdenWeb(ordenWebID, new EntityID<Sucursal>(agrupado.Key.Value), sucursalRetiro, agrupado.ToList(),
                            qHelper, categoriasProducto, false, nroOrden);
                        remitoPreparado.IDEmpresa = GetSucursalForWebOrder(sucursalRetiro).IDEmpresa;
                        SaveRemito(remitoPreparado);
                        // actualizo el remito en las lineas de la orden
                        agrupado.ToList().ForEach(x => x.IDRemito = remitoPreparado.IDDocumento);
                        remitos.Add(remitoPreparado);
                    }
                }
                return remitos;
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Unlike the other generators this has no try/catch, so errors are not converted by
        /// BLExceptionHandler. It returns null when the pickup branch equals the billing branch and
        /// nothing is created.
        /// </summary>
        public Remito GenerateRemitoFinalForWebOrder(EntityID<OrdenWeb> ordenWebID, List<OrdenWebLinea> lineas, EntityID<Sucursal> sucursalRetiro, List<CategoriaProducto> categoriasProducto,
            QueryHelper qHelper = null, string nroOrden = null)
        {
            var ctxOms = GetMainServerConnectionString();

            Remito remitoFinal = null;
            using (var contextOms = CreateNewContext(ctxOms))
            {
                var queryOrdenWeb = contextOms.GetEmptyOrdenWebSet().Where(x => x.IDOrdenWeb == ordenWebID.ID).Select(x => x.IDSucursalFacturacion).FirstOrDefault();
                long sucursalfacturacion = queryOrdenWeb.HasValue ? queryOrdenWeb.Value : this.Sucursal.IDSucursal;

                if (sucursalRetiro.ID != queryOrdenWeb)
                {
                    // Same line selection as in GeneratePreRemitosForWebOrder: only lines that
                    // start at the pickup branch and not at the billing branch.
                    var remitoFinalLineas = lineas
                        .Where(x => x.IDSucursalOrigen != sucursalfacturacion)
                        .Where(x => x.IDSucursalOrigen == sucursalRetiro.ID).ToList();

                    remitoFinal = CreateRemitoOrdenWeb(ordenWebID, sucursalRetiro, new EntityID<Sucursal>(sucursalfacturacion), remitoFinalLineas, qHelper, categoriasProducto, true);
                    
                    remitoFinal.IDEmpresa = GetSucursalForWebOrder(sucursalRetiro).IDEmpresa;
                    SaveRemito(remitoFinal);
                    ConfirmarRemito(remitoFinal, true);

                    var ordenWeb = contextOms.GetEmptyOrdenWebSet().Where(x => x.IDOrdenWeb == ordenWebID.ID).FirstOrDefault();
                    ordenWeb.IDRemitoFinal = remitoFinal.IDDocumento;
                    contextOms.ApplyChanges(ordenWeb);

                    contextOms.SaveChanges();

                }
            }
            return remitoFinal;
        }

        /// <summary>
        /// Only non-deleted deposits are kept, and branches with none are absent from the
        /// dictionary rather than mapped to an empty list, so an empty input gives an empty
        /// dictionary.
        /// </summary>
        public Dictionary<long, List<Deposito>> GetDepositosForWebOrder(List<EntityID<Sucursal>> sucursales)
        {
            try
            {
            var ctx = GetMainServerConnectionString();
            using (var context = CreateNewContext(ctx))
            {
                // This stays a deferred Select over the list, which the query below uses through
                // Contains.
                var idsucursales = sucursales.Select(x => x.ID);

                var result = context.EmptyDepositoSet.Where(x => x.Borrado == false && idsucursales.Contains(x.IDSucursal))
                    .GroupBy(x => x.IDSucursal).ToDictionary(y => y.Key, y => y.ToList());

                    return result;
            }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public EntityID<Deposito> GetDepositoVentasSucursal(EntityID<Sucursal> sucursal)
        {
            try
            {
                var ctx = GetMainServerConnectionString();
                using (var context = CreateNewContext(ctx))
                {
                    // A missing or deleted branch makes FirstOrDefault return null, and the
                    // resulting exception is converted by the handler below. A branch without a
                    // sales deposit id goes through CeroIfNull before being wrapped.
                    return
                        new EntityID<Deposito>(
                            context.EmptySucursalSet.Where(x => x.Borrado == false && x.IDSucursal == sucursal.ID)
                                .FirstOrDefault().IDDepositoVentas.CeroIfNull());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Opens its context with CreateNewContext(null) instead of the main server connection. The
        /// deposit, its default location, the company and its currency are included because
        /// CreateRemitoOrdenWeb reads them after this context is disposed. Returns null if the
        /// branch does not exist.
        /// </summary>
        private Sucursal GetSucursalForWebOrder(EntityID<Sucursal> sucursalOrigenID)
        {
            try
            {
                using (var context = CreateNewContext(null))
                {
                    var e = context.GetEmptySucursalSet().Include(x => x.DepositoVentas).Include(x => x.DepositoVentas.UbicacionDefault).Include(x => x.Empresa).Include(x => x.Empresa.Moneda).Where(x => x.IDSucursal == sucursalOrigenID.ID).FirstOrDefault();
                    return e;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The product cost, the product tax and the SKU cost are loaded eagerly for
        /// CreateRemitoLinea, which runs after this context is closed.
        /// </summary>
        private SKUEmpresa GetSKUForWebOrder(EntityID<SKUEmpresa> skuID)
        {
            try
            {
                using (var context = CreateNewContext(null))
                {
                    var skuEmp = context.GetEmptySKUEmpresaSet()
                        .Include(x => x.ProductoEmpresa)
                        .Include(x => x.ProductoEmpresa.Costo)
                        .Include(x => x.ProductoEmpresa.Impuesto)
                        .Include(x => x.Costo)
                        .Where(x => x.IDSKUEmpresa == skuID.ID).FirstOrDefault();
                    return skuEmp;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        
        /// <summary>
        /// Builds the remito in memory only, and callers must save it and, for final remitos,
        /// confirm it. A fixed IVA of 22 goes to every line, and both branches must have a sales
        /// deposit, otherwise the .Value calls below throw.
        /// </summary>
        public Remito CreateRemitoOrdenWeb(EntityID<OrdenWeb> ordenWebID, EntityID<Sucursal> sucursalOrigenID, EntityID<Sucursal> sucursalDestinoID, List<OrdenWebLinea> articulos, QueryHelper qHelper, List<CategoriaProducto> categoriasProducto, bool remitoFinal = false, string nroOrden = null)
        {
            //default a depositos el IVA
            int defaultIVAForDepositos = 22;

            Remito remito = new Remito();
            remito.Empresa = this.Empresa;
            // The estimated arrival is the start of tomorrow, so a remito made at any hour today
            // shows tomorrow's date with no time part.
            remito.FechaEstimadaArribo = DateTimeUtil.GetDateFloor(FechaActual().AddDays(1));
            remito.FechaDocumento = FechaActual();
            var sucursalOrigen =  this.GetSucursalForWebOrder(sucursalOrigenID);
            var sucursalDestino = this.GetSucursalForWebOrder(sucursalDestinoID);
            // Preparation and final remitos both get the document type from the ID_REMITO_DEFAULT
            // parameter.
            remito.IDTipoDocumento = this.GetTipoDocumentoRemitoFinalOrdenWeb();
            remito.IDDepositoOrigen = sucursalOrigen.IDDepositoVentas.Value;
            remito.IDDepositoDestino = sucursalDestino.IDDepositoVentas.Value;
            remito.IDDireccionDestino = sucursalDestino.IDDireccion;
            remito.IDOrdenWeb = ordenWebID.ID;
            remito.IDSucursal = sucursalOrigen.IDSucursal;
            // A preparation remito gets "OMS: " plus the order number, while the final flag below
            // replaces that description.
            if (nroOrden != null)
            {
                remito.Descripcion = "OMS: " + nroOrden;
            }
            if (remitoFinal)
            {
                remito.Descripcion = "OMS Remito Auto " + nroOrden;
            }

            TrackableCollection<Model.ArticuloRemito> remitoArticulos = new TrackableCollection<Model.ArticuloRemito>();
            TrackableCollection<Entities.RemitoLinea> remitoLineas = new TrackableCollection<Entities.RemitoLinea>();

            foreach (var linea in articulos)
            {
                // Each line triggers its own SKU query with its own context, so n lines mean n
                // round trips. A line with a null Cantidad throws below.
                var sku = this.GetSKUForWebOrder(new EntityID<SKUEmpresa>(linea.IDSKUEmpresa));

                //hardocdeo de iva en el remito
                var remLin = CreateRemitoLinea(sucursalOrigen, sku, remito, linea.Cantidad.Value, categoriasProducto, qHelper, defaultIVAForDepositos);
                // Each article is given the default location of the destination branch's sales
                // deposit.
                var artRem = new Model.ArticuloRemito(remLin, remitoArticulos);
                artRem.Ubicacion = sucursalDestino.DepositoVentas.UbicacionDefault;
                remitoArticulos.Add(artRem);
                remitoLineas.Add(remLin);
            }            
            // Only the RemitoLinea collection is attached to the remito.
            remito.Lineas = remitoLineas;
            return remito;
        }

        /// <summary>
        /// Obtiene el id del tipo documento de Remito configurado en los parámetros OMS
        /// </summary>
        /// <returns></returns>
        public virtual long GetTipoDocumentoRemitoFinalOrdenWeb()
        {
            // If no ID_REMITO_DEFAULT row exists, Rows[0] throws.
            DataTable dataTable = ExecuteSelectSQL("select Valor_Parametro from Parametros_OMS where Nombre_Parametro = 'ID_REMITO_DEFAULT'", null);
            long IDTipoDocumento = 0;
            // A value that is not a string becomes null through "as", and a null or non-numeric
            // value leaves TryParse false, so the method returns 0.
            long.TryParse(dataTable.Rows[0]["Valor_Parametro"] as string, out IDTipoDocumento);
            return IDTipoDocumento;
        }

    }
}
