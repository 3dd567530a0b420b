/*
 * Manages web orders and their lines against the shared Context inherited from BLManager.
 * GetOrdenesWebByFilter builds a filtered query and projects it into selection DTOs, enriched with
 * retail or wholesale client data and, optionally, a text listing the branches the order is
 * waiting on. That text comes from GetEsperandoStatus, which combines GetOrdenWebEstados (remito
 * state per origin branch) with SucursalDestinoLineasSinReservar (unreserved lines). Order state
 * follows remito state through OrderWebComplete, ReserveOrderLine and
 * UpdateEstadoOrdenWebEnCambioRemito. UpdateRemitosOMS reconciles order lines with per-branch
 * remitos. Most mutators only stage changes with ApplyChanges and leave SaveChanges to the caller;
 * ReserveOrderLine and UpdateRemitosOMS save partway through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;
using System.Data;
using System.Data.Entity;
using MileLio.AsientosCommon;
using MileLio.Common.BL.Model;
using MileLio.Commons.Utils;
using MileLio.CommisionsEngine;
using System.Web.Script.Serialization;
using MileLio.Commons;
using System.Data.Objects.SqlClient;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections;
using System.Data.Objects;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Every method works on the Context, user, company and branch given to the constructor.
    /// Changes staged here are visible to later queries only after a SaveChanges, which is why some
    /// methods save before they re-query.
    /// </summary>
    public class OrdenWebCommonMgr : BLManager
    {
        /// <summary>
        /// Passes everything to BLManager unchanged and adds no state of its own.
        /// </summary>
        public OrdenWebCommonMgr(MileLioEntities context, Usuario usuario, Entities.Empresa empresa, Sucursal sucursal)
            : base(context, usuario, empresa, sucursal)
        {

        }

        /// <summary>
        /// Each non-null filter narrows the query with an AND; passing only nulls returns every web
        /// order. The name filter runs in memory after the database work, so it cannot reduce what
        /// is loaded.
        /// </summary>
        public List<OrdenWebSelectionData> GetOrdenesWebByFilter(DateTime? desde, DateTime? hasta, bool obtenerEstado, OrdenWebEstado? estado = null, OrdenWebTipoPickup? tipo = null, EntityID<OrdenWeb> idOrden = null, string ordenNumber = null, string nombre = null, EntityID<Sucursal> IDSucursalRetiro = null, EntityID<Sucursal> soloEnSucursal = null)
        {
            // Returns an empty list without querying while a transaction is open, so callers
            // inside a transaction see no orders rather than an error.
            if(Context.IsTransactionStarted())
            {
                return new List<OrdenWebSelectionData>();
            }

            // Eager-loads the invoice with its lines and client and the order lines, which the
            // projections and dictionaries below read.
            var query = Context.EmptyOrdenWebSet.Include(x => x.Factura.Lineas).Include(x => x.Factura.Cliente).Include(x => x.OrdenWebLineas).AsQueryable();

            if (desde.HasValue)
            {
                // Both date bounds are inclusive and compare full date-time values, so a hasta of
                // 00:00 leaves out orders created later that same day.
                query = query.Where(x => x.FechaCreacion >= desde.Value);
            }

            if (hasta.HasValue)
            {
                query = query.Where(x => x.FechaCreacion <= hasta.Value);
            }

            if (tipo.HasValue)
            {
                // The enum is cast to byte to compare it with the stored column; estado below is
                // handled the same way.
                query = query.Where(x => x.TipoPickup == (byte)tipo.Value);
            }

            if (estado.HasValue)
            {
                query = query.Where(x => x.Estado == (byte)estado.Value);
            }

            // Matches only the pickup branch, unlike soloEnSucursal below, which also accepts
            // orders with any line originating in that branch.
            if (IDSucursalRetiro != null)
            {
                query = query.Where(x => x.IDSucursalRetiro == IDSucursalRetiro.ID);
            }


            if (idOrden != null)
            {
                query = query.Where(x => x.IDOrdenWeb == idOrden.ID);
            }

            // Exact comparison on the tracking number, with no trimming or case folding.
            if (ordenNumber != null)
            {
                query = query.Where(x => x.NumeroTracking == ordenNumber);
            }

            if(soloEnSucursal != null)
            {
                query = query.Where(x => x.IDSucursalRetiro == soloEnSucursal.ID || x.OrdenWebLineas.Any(y => y.IDSucursalOrigen == soloEnSucursal.ID));
            }

            // Uses the filtered query as a subquery, so only the retail clients of the matched
            // orders are loaded, keyed by IDCliente.
            var clientes = Context.EmptyClienteRetailSet.Where(x => query.Any(y => y.Factura.IDCliente == x.IDCliente)).ToDictionary(x => x.IDCliente, x => new ClienteFinalRetailSelectionData
            {
                Nombre = x.Nombre,
                Apellido = x.Apellido,
                Email = x.Email,
                DocumentoIdentidad = x.DocumentoIdentidad,
                Celular = x.Celular
            });

            // Wholesale clients are keyed the same way. A client ID that is in neither dictionary
            // leaves both client fields of the DTO null.
            var clientesMayoristas = Context.EmptyClienteMayoristaSet.Where(x => query.Any(y => y.Factura.IDCliente == x.IDCliente)).ToDictionary(x => x.IDCliente, x => new ClienteMayoristaSelectionData
            {
                Nombre = x.EmpresaCliente,
                Email = x.Email,
                NumeroRegistroImpositivo = x.NumeroRegistroImpositivo
            });

            // Runs the filtered query again to map each order ID to its invoice article count; the
            // count is null when the order has no invoice.
            var lineas = query.ToDictionary(y => y.IDOrdenWeb, y => y.Factura?.CantArticulos);

            // PersonaPickup starts blank and is filled below from the retail client data, which is
            // loaded separately from this projection.
            var qtemp = query.Select(x => new OrdenWebSelectionData { ID = x.IDOrdenWeb, IDOrdenWeb = x.IDOrdenWeb, IDFactura = x.IDFactura, IDCliente = x.Factura.IDCliente, SucursalFacturacionNombre = x.SucursalFacturacion.Nombre, SucursalRetiroNombre = x.SucursalRetiro.Nombre, IDSucursalFacturacion = x.SucursalFacturacion.IDSucursal, IDSucursalRetiro = x.SucursalRetiro.IDSucursal, PersonaPickup = "", Facturado = x.Facturado, Observaciones = x.Observacion, NumeroTracking = x.NumeroTracking, TipoPickup = (OrdenWebTipoPickup)x.TipoPickup, Estado = (OrdenWebEstado)x.Estado, FechaCreacion = x.FechaCreacion, MailCliente = x.Factura.Cliente.Email  }).ToList();

            if (obtenerEstado)
            {
                // Status text is computed per order, and each order costs several queries, so
                // obtenerEstado makes large result sets much slower.
                Dictionary<long, string> esperandoA = GetEsperandoStatus(qtemp.Select(x => new EntityID<OrdenWeb>(x.IDOrdenWeb)).ToList());
                // An order missing from the returned map gets the error text instead of a status.
                qtemp.ForEach(y => y.EsperandoA = esperandoA.GetValue(y.IDOrdenWeb, "Error: No se puede determinar el estado"));
            }

            // The key comes from Menos1IfNull on IDCliente. PersonaPickup stays null for wholesale
            // clients or when no client is found.
            qtemp.ForEach(x => x.PersonaPickup = clientes.GetValue(x.IDCliente.Menos1IfNull())?.NombreApellido);
            qtemp.ForEach(x => x.ClienteRetail = clientes.GetValue(x.IDCliente.Menos1IfNull()));
            qtemp.ForEach(x => x.ClienteMayorista = clientesMayoristas.GetValue(x.IDCliente.Menos1IfNull()));
            // Falls back to -1 when the order is missing from lineas or its article count is null,
            // and truncates the count to int.
            qtemp.ForEach(y => y.CantidadArticulos = (int)(lineas.GetValue(y.IDOrdenWeb, -1) ?? -1));

            // Case-insensitive matching that tries prefixes first and falls back to substrings
            // only when no prefix matches. For nombre "ana" with pickup names "Ana Perez" and
            // "Juliana Ruiz", only Ana Perez is returned; if only Juliana Ruiz existed, the
            // substring pass would return her. Orders with a null PersonaPickup are always dropped
            // when nombre is set.
            if(nombre!=null)
            {
                var newOrderWeb = qtemp.Where(x => x.PersonaPickup!=null).Where(x => x.PersonaPickup.ToLowerInvariant().StartsWith(nombre.ToLowerInvariant())).ToList();
                if(newOrderWeb.Count == 0 )
                {
                    newOrderWeb = qtemp.Where(x => x.PersonaPickup != null).Where(x => x.PersonaPickup.ToLowerInvariant().Contains(nombre.ToLowerInvariant())).ToList();
                }
                qtemp = newOrderWeb;
            }

            return qtemp;
        }
        
        /// <summary>
        /// Matches lines by SKU. For an incoming SKU that is already stored for the order, every
        /// stored line with that SKU is deleted and the incoming line applied in their place; a new
        /// SKU is applied as is. Stored lines whose SKU is absent from webOrderLines are left
        /// untouched, and nothing is saved here.
        /// </summary>
        public void UpdateWebOrderLines(EntityID<OrdenWeb> IDOrdenWeb, List<OrdenWebLinea> webOrderLines)
        {
            List<OrdenWebLinea> originalLines = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == IDOrdenWeb.ID).ToList();

            foreach (OrdenWebLinea woLine in webOrderLines)
            {
                if (!originalLines.Any(x => x.IDSKUEmpresa == woLine.IDSKUEmpresa))
                {
                    Context.ApplyChanges(woLine);
                }
                else
                {
                    var list = originalLines.Where(x => x.IDSKUEmpresa == woLine.IDSKUEmpresa).ToList();
                    list.ForEach(x => Context.DeleteObject(x));
                    // Dropping the replaced SKU from originalLines means a repeated SKU later in
                    // webOrderLines takes the first branch and is only applied, without deleting
                    // anything a second time.
                    originalLines.RemoveAll(x => x.IDSKUEmpresa == woLine.IDSKUEmpresa);
                    Context.ApplyChanges(woLine);
                }
            }
        }

        /// <summary>
        /// Replaces orderData.Lineas with freshly projected line DTOs for that order.
        /// </summary>
        public void LoadWebOrderLines(OrdenWebSelectionData orderData)
        {
            var originalLines = Context.EmptyOrdenWebLineaSet.Include(x => x.OrdenWeb).Include(x => x.OrdenWeb.Factura).Include(x => x.OrdenWeb.Factura.Cliente).ToList();
            var query = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == orderData.IDOrdenWeb);
            // Null database values become defaults: origin branch ID 0, RequiereAtencion and
            // Alertado false, Dato4 "", IDRemito 0. An IDRemito of 0 therefore means the line has
            // no remito.
            var newLines = query.Select(x => new OrdenWebLineaSelectionData { IDOrdenWeb = x.IDOrdenWeb, Cantidad = x.Cantidad, DistanciaPickup = x.DistanciaPickup, SucursalOrigen = new SucursalSelectionData { ID = x.IDSucursalOrigen ?? 0, Nombre = x.Sucursal.Nombre }, SKUEmpresa = new SKUEmpresaSelectionData { ID = x.IDSKUEmpresa }, RequiereAtencion = x.RequiereAtencion.HasValue ? x.RequiereAtencion.Value : false, Dato4 = x.Dato4 != null ? x.Dato4 : "", OrdenLineaComentario = x.OrdenLineaComentario, IDOrdenWebLinea = x.IDOrdenWebLinea, IDRemito = x.IDRemito != null ? x.IDRemito.Value : 0, MailCliente = x.OrdenWeb.Factura.Cliente.Email, Alertado = x.Alertado.HasValue ? x.Alertado.Value : false }).ToList();

            // Every line points back to the same orderData instance that now holds it.
            newLines.ForEach(x => x.OrdenWeb = orderData);
            orderData.Lineas = newLines;
        }

        public object GenerateNotifications(List<OrdenWebLineaSelectionData> lineas)
        {
            return null;
        }

        /// <summary>
        /// Sets the pickup branch and state together and only stages the change. An unknown order
        /// ID makes FirstOrDefault return null and the assignment throws NullReferenceException.
        /// </summary>
        public void UpdateWebOrderStatus(EntityID<OrdenWeb> IDOrden, OrdenWebEstado status, EntityID<Sucursal> pickupBranch)
        {
            var orderWeb =  Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == IDOrden.ID).FirstOrDefault();

            orderWeb.IDSucursalRetiro = pickupBranch.ID;
            orderWeb.Estado = (int)status;

            Context.ApplyChanges(orderWeb);
        }

        /// <summary>
        /// Returns true only when, after the reservation change, the whole order is complete and
        /// has been moved to ListoParaRetirar. It returns false for an unknown line or an
        /// incomplete order.
        /// </summary>
        public bool ReserveOrderLine(EntityID<OrdenWebLinea> iDOrdenLinea, bool reservar = true)
        {
            var orderLine = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWebLinea == iDOrdenLinea.ID).FirstOrDefault();
            if (orderLine != null)
            {
                orderLine.Reservado = reservar;
                Context.ApplyChanges(orderLine);

                // The save has to come before OrderWebComplete, because that method queries the
                // database and would not see a Reservado value that was only staged.
                Context.SaveChanges();

                var query = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == orderLine.IDOrdenWeb);
                if (OrderWebComplete(new EntityID<OrdenWeb>(orderLine.IDOrdenWeb)))
                {
                    var idSucursalRetiro = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == orderLine.IDOrdenWeb).Select(x => x.IDSucursalRetiro).FirstOrDefault();
                    // The state change is only staged, unlike the reservation saved above. An
                    // order without a pickup branch throws here on .Value.
                    UpdateWebOrderStatus(new EntityID<OrdenWeb>(orderLine.IDOrdenWeb), OrdenWebEstado.ListoParaRetirar, new EntityID<Sucursal>(idSucursalRetiro.Value));
                    return true;
                }


            }

            return false;
        }

        /// <summary>
        /// Lines without a remito must all be reserved, with a null Reservado counting as
        /// unreserved, and every remito on the order must be confirmed. Example: line A has no
        /// remito and Reservado true, line B has confirmed remito 7, so the result is true; with
        /// A's Reservado null it is false. An order with no lines yields true, because All over an
        /// empty set is true.
        /// </summary>
        public bool OrderWebComplete(EntityID<OrdenWeb> idordenweb)
        {
            var query = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == idordenweb.ID);
            bool alreadyRemitted = query.Where(x => x.IDRemito == null).All(x => x.Reservado != null && x.Reservado.Value);
            bool readyForRetail = OrdenWebSinPreRemitos(idordenweb);
            return readyForRetail && alreadyRemitted;
        }

        /// <summary>
        /// True when every remito referenced by the order's lines is Confirmado, and also when no
        /// line references a remito.
        /// </summary>
        public bool OrdenWebSinPreRemitos(EntityID<OrdenWeb> idordenweb)
        {
            var query = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == idordenweb.ID);
            var idremitos = query.Where(x => x.IDRemito != null).Select(x => x.IDRemito);
            var remitos = Context.EmptyRemitoSet.Where(x => idremitos.Contains(x.IDDocumento));
            return remitos.All(y => y.tEstado == (int)MileLio.Commons.Utils.EstadoRemito.Confirmado);
        }

        /// <summary>
        /// Checks whether the remito is the final remito of any web order.
        /// </summary>
        public bool EsRemitoFinalOrdenWeb(EntityID<Remito> idremito)
        {
            return Context.OrdenWebSet.Any(x => x.IDRemitoFinal == idremito.ID);
        }

        /// <summary>
        /// Checks whether any web order line points at the remito.
        /// </summary>
        public bool RemitoAsociadoOrdenWeb(EntityID<Remito> idremito)
        {
            return Context.EmptyOrdenWebLineaSet.Any(x => x.IDRemito == idremito.ID);
        }

        /// <summary>
        /// Maps each requested SKU to the main image of its product, through the SKU's company
        /// product and then the product. SKUs with no matching company product are missing from the
        /// result. The Imagen objects are built in memory after ToList.
        /// </summary>
        public Dictionary<long, Imagen> GetImagesForWebOrderEditing(List<long> idsskusempresa)
        {
            var skuempresas = Context.EmptySKUEmpresaSet;
            var productosempresa = Context.EmptyProductoEmpresaSet;
            var productos = Context.EmptyProductoSet;
            var queryprincipalimagenprodempresa = productosempresa.Join(productos, premp => premp.IDProducto, prod => prod.IDProducto, (premp, prod) => new {IDProductoEmpresa = premp.IDProductoEmpresa, ImagenPrincipal = prod.ImagenPrincipal.Img, IDImagenPrincipal = prod.ImagenPrincipal.IDImagen } );


            var querylast = skuempresas.Where(x => idsskusempresa.Contains(x.IDSKUEmpresa)).Join(queryprincipalimagenprodempresa, sku => sku.IDProductoEmpresa, img => img.IDProductoEmpresa, (sku,img) => new {IDSKUEmpresa = sku.IDSKUEmpresa, IDImagen = img.IDImagenPrincipal, Img = img.ImagenPrincipal  });
            var result = querylast.ToList().Select(x => new { IDSKUEmpresa = x.IDSKUEmpresa, Imagen = new Imagen { IDImagen = x.IDImagen, Img = x.Img } }).ToDictionary(x => x.IDSKUEmpresa, x => x.Imagen);
            return result;
        }

        /// <summary>
        /// Maps each SKU on the order's invoice to its quantity, truncated to int, and its invoice
        /// line ID. Example: a line for SKU 15 with quantity 3 gives [15] = (3, lineID). An invoice
        /// with two lines for the same SKU makes ToDictionary throw ArgumentException.
        /// </summary>
        public Dictionary<long, Tuple<int, long>> GetTotalAmounts(EntityID<OrdenWeb> IDOrdenWeb)
        {
            var idfactura = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == IDOrdenWeb.ID).FirstOrDefault();
            // An unknown order makes idfactura null, so this lookup throws NullReferenceException.
            var factura = Context.EmptyFacturaSet.Include(x => x.Lineas).Where(x => x.IDDocumento == idfactura.IDFactura).FirstOrDefault();
            var facturalineas = factura.Lineas;
            return facturalineas.ToDictionary(x => x.IDSKUEmpresa, x => new Tuple<int, long>((int)x.Cantidad, x.IDFacturaLinea));
        }

        /// <summary>
        /// Only stages the new pickup branch; an unknown order ID throws NullReferenceException on
        /// the assignment.
        /// </summary>
        public void SaveWebOrderPickupBranch(EntityID<OrdenWeb> idorden, EntityID<Sucursal> idsucursal)
        {
            var orden = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == idorden.ID).FirstOrDefault();
            orden.IDSucursalRetiro = idsucursal.ID;
            Context.ApplyChanges(orden);
        }

        /// <summary>
        /// Uses the same projection and null defaults as LoadWebOrderLines but leaves OrdenWeb
        /// unset on each DTO.
        /// </summary>
        public List<OrdenWebLineaSelectionData> GetOrderWebLines(EntityID<OrdenWeb> idordenWeb)
        {
            var query = Context.GetEmptyOrdenWebLineaSet().Include(x => x.OrdenWeb).Include(x => x.OrdenWeb.Factura).Where(x => x.IDOrdenWeb == idordenWeb.ID);
            return query.Select(x => new OrdenWebLineaSelectionData { IDOrdenWeb = x.IDOrdenWeb, Cantidad = x.Cantidad, DistanciaPickup = x.DistanciaPickup, SucursalOrigen = new SucursalSelectionData { ID = x.IDSucursalOrigen ?? 0, Nombre = x.Sucursal.Nombre }, SKUEmpresa = new SKUEmpresaSelectionData { ID = x.IDSKUEmpresa }, RequiereAtencion = x.RequiereAtencion.HasValue ? x.RequiereAtencion.Value : false, Dato4 = x.Dato4 != null ? x.Dato4 : "", OrdenLineaComentario = x.OrdenLineaComentario, IDOrdenWebLinea = x.IDOrdenWebLinea, IDRemito = x.IDRemito != null ? x.IDRemito.Value : 0, MailCliente = x.OrdenWeb.Factura.Cliente.Email, Alertado = x.Alertado.HasValue ? x.Alertado.Value : false }).ToList();
        }

        /// <summary>
        /// Works in two phases. First it removes stored lines flagged RequiereAtencion and takes
        /// their quantities back out of their remitos. Then it saves each new line (IDOrdenWebLinea
        /// 0) and attaches it to a remito from its origin branch, creating one through the facade
        /// when none exists yet.
        /// </summary>
        public void UpdateRemitosOMS(EntityID<OrdenWeb> idordenweb, List<OrdenWebLinea> lineas, CommonFacade facade, List<CategoriaProducto> categorias, EntityID<Sucursal> IDSucursalDestino)
        {
            // Opening the connection explicitly keeps it open across the several SaveChanges and
            // facade calls below, instead of reopening it for each operation.
            if (Context.Connection.State != ConnectionState.Open) Context.Connection.Open();
            if (idordenweb==null)
            {
                throw new ErrorDeProgramacionException("IDOrdenWeb es null en UpdateRemitosOMS");
            }

            var lineasnuevas = lineas.Where(x => x.IDOrdenWebLinea == 0).ToList();
            // Only remitos referenced by the incoming lines are loaded, so a flagged stored line
            // whose remito is not referenced there is deleted without adjusting any remito.
            var remitosAsociadosIDs = lineas.Select(x => x.IDRemito).ToList();
            List<Remito> remitosAsociados = new List<Remito>();

            try
            {
                var lineasanteriores = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == idordenweb.ID && x.RequiereAtencion != null && x.RequiereAtencion.Value).ToList();
                var remitos = Context.EmptyRemitoSet.Include(x => x.Lineas).Where(x => remitosAsociadosIDs.Contains(x.IDDocumento)).ToList();
                foreach (var lineaanterior in lineasanteriores)
                {
                    Remito remitoViejo = remitos.Where(x => x.IDDocumento == lineaanterior.IDRemito).FirstOrDefault();
                    if (remitoViejo != null)
                    {
                        RemitoLinea remitoLineaViejo = remitoViejo.Lineas.Where(x => x.IDSKUEmpresa == lineaanterior.IDSKUEmpresa).FirstOrDefault();
                        // Example: a remito line sending 5 and a flagged line of 5 leave 0, so the
                        // remito line is deleted below. A smaller flagged quantity only reduces
                        // the line.
                        remitoLineaViejo.CantidadEnviar -= lineaanterior.Cantidad.Value;

                        if (remitoLineaViejo.CantidadEnviar <= 0)
                        {
                            Context.DeleteObject(remitoLineaViejo);
                        }
                    }

                    bool eliminado = false;
                    // Relies on the deleted remito line no longer counting in Lineas. When the
                    // remito is left empty, the order line is deleted and saved first, and then
                    // the remito itself is removed through the facade.
                    if (remitoViejo != null && remitoViejo.Lineas.Count == 0)
                    {
                        Context.DeleteObject(lineaanterior);
                        Context.SaveChanges();
                        facade.BorrarRemito(remitoViejo.GetEntityID(), CallerUser.GetEntityID(), false);
                        eliminado = true;
                    }

                    if (!eliminado)
                    {
                        Context.DeleteObject(lineaanterior);
                    }
                }

                Context.SaveChanges();

                // creacion de remito a al sucursal de la orden web

                foreach (OrdenWebLinea nuevalinea in lineasnuevas)
                {
                    // remitos is reloaded on every pass because earlier passes set IDRemito on
                    // objects inside lineas. Example: two new lines from branch 4; the first
                    // creates remito R, and on the second pass R is found by its origin deposit,
                    // so the line joins R instead of creating a second remito.
                    remitosAsociadosIDs = lineas.Select(x => x.IDRemito).ToList();
                    remitos = Context.EmptyRemitoSet.Include(x => x.Lineas).Where(x => remitosAsociadosIDs.Contains(x.IDDocumento)).ToList();

                    // Comienzo a guardar las lineaas nuevas
                    nuevalinea.IDRemito = null;
                    // Saving the line with no remito gives it a key before it is linked to any
                    // remito.
                    Context.ApplyChanges(nuevalinea);
                    Context.SaveChanges();

                    Sucursal depositoOrigenSucursal = Context.EmptySucursalSet.Where(x => x.IDSucursal == nuevalinea.IDSucursalOrigen).FirstOrDefault();
                    var depositoDestino = depositoOrigenSucursal.IDDepositoVentas;

                    //POR AHORA VA A HABER MAXIMO UN REMITO POR SUCURSAL, BUSCO EL REMITO CORRESPONDIENTE
                    Remito remitoMismaSucursal = remitos.Where(x => x.IDDepositoOrigen == depositoDestino).FirstOrDefault();

                    if (remitoMismaSucursal != null)
                    {
                        // Looks in the database, not in the loaded Lineas, for an existing line
                        // with the same SKU.
                        RemitoLinea remitoLineaNueva = Context.EmptyRemitoLineaSet.Where(x => x.IDRemito == remitoMismaSucursal.IDDocumento && x.IDSKUEmpresa == nuevalinea.IDSKUEmpresa).FirstOrDefault();
                        if (remitoLineaNueva != null)
                        {
                            //Remito ya existe, actualizo
                            remitoLineaNueva.CantidadEnviar += nuevalinea.Cantidad.Value;
                            nuevalinea.IDRemito = remitoLineaNueva.IDRemito;
                            // This branch only stages its changes; they are persisted by a later
                            // SaveChanges in the loop or by the caller.
                            Context.ApplyChanges(remitoLineaNueva);
                            Context.ApplyChanges(nuevalinea);
                        }
                        else
                        {
                            //Remito Linea Nueva
                            RemitoLinea remitolinea = new RemitoLinea()
                            {
                                IDRemito = remitoMismaSucursal.IDDocumento,
                                IDSKUEmpresa = nuevalinea.IDSKUEmpresa,
                                CantidadEnviar = nuevalinea.Cantidad.Value,
                                PrecioUnitario = 0
                            };
                            
                            nuevalinea.IDRemito = remitoMismaSucursal.IDDocumento;
                            Context.ApplyChanges(remitolinea);
                            Context.ApplyChanges(nuevalinea); 
                            Context.SaveChanges();
                        }
                    }
                    else
                    {
                        // A line whose origin is the destination branch gets no remito and keeps a
                        // null IDRemito.
                        if (nuevalinea.IDSucursalOrigen == IDSucursalDestino.ID)
                        {
                            continue;
                        }

                        QueryHelper qh = new QueryHelper();
                        var ordenweborigen = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == nuevalinea.IDOrdenWeb).FirstOrDefault();
                        // Creates a remito from the line's origin branch to IDSucursalDestino
                        // containing only this line and tagged with the order's tracking number,
                        // then saves it so that IDDocumento is set before the line is linked.
                        Remito remito = facade.CreateRemitoOrdenWeb(new EntityID<OrdenWeb>(nuevalinea.IDOrdenWeb), new EntityID<Sucursal>((int)nuevalinea.IDSucursalOrigen.Value), IDSucursalDestino, new List<OrdenWebLinea> { nuevalinea }, qh, categorias, false, ordenweborigen.NumeroTracking );
                        facade.SaveRemito(remito);
                        nuevalinea.IDRemito = remito.IDDocumento;
                        Context.ApplyChanges(nuevalinea);
                        Context.SaveChanges();
                    }

                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public Tuple<string, bool, bool> UpdateEstadoOrdenWebEnCambioRemito(EntityID<Remito> idremito)
        {
            // The tuple holds the client email, whether to send the ready alert, and whether the
            // order is a pickup. It stays ("", false, false) unless the order becomes
            // ListoParaRetirar.
            Tuple<string, bool, bool> mailAlertarRetirado = new Tuple<string, bool, bool>("" , false, false);
            // AL ALTERAR EL ESTADO DE UN REMITO LE ALTERO EL ESTADO A LA ORDENWEB ASOCIADA SI CORRESPONDE
            // PRIMERO BUSCO LA ORDEN WEB DEL REMITO
            // LUEGO BUSCO LOS IDREMITOS QUE TENGA ASOCIADOS ESA ORDEN WEB
            // DE ESOS IDREMITOS BUSCO LOS REMITOS Y ME FIJO SI TODOS TIENEN EL ESTADO CONFIRMADO

            var ordenid = Context.EmptyOrdenWebLineaSet.Where(x => x.IDRemito == idremito.ID).Select(x => x.IDOrdenWeb).FirstOrDefault();
            var idremitos = Context.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == ordenid).Select(x => x.IDRemito).Distinct();

            var remitos = Context.EmptyRemitoSet.Where(x => idremitos.Contains(x.IDDocumento));

            OrdenWeb ordenweb = Context.EmptyOrdenWebSet.Include(x => x.Factura).Include(x => x.Factura.Cliente).Where(x => x.IDOrdenWeb == ordenid).FirstOrDefault();

            // When every remito is confirmed but the order is still incomplete (an unreserved line
            // without remito), the state is left as it is and no alert is set. The Parcial branch
            // is reached only if some remito is not confirmed. When every remito is Pendiente,
            // nothing changes, yet ApplyChanges is still called.
            if (remitos.All(y => y.tEstado == (int)MileLio.Commons.Utils.EstadoRemito.Confirmado))
            {
                if (OrderWebComplete(new EntityID<OrdenWeb>(ordenweb.IDOrdenWeb)))
                {
                    ordenweb.Estado = (int)OrdenWebEstado.ListoParaRetirar;
                    if (ordenweb.Factura.Cliente != null)
                    {
                        mailAlertarRetirado = new Tuple<string, bool, bool>(ordenweb.Factura.Cliente.Email, true, ordenweb.TipoPickup == (byte)OrdenWebTipoPickup.Pickup);
                    }
                    else
                    {
                        // A missing client still triggers the alert flag, but with an empty email.
                        mailAlertarRetirado = new Tuple<string, bool, bool>("", true, ordenweb.TipoPickup == (byte)OrdenWebTipoPickup.Pickup);
                    }
                }
            }
            else if (remitos.Any(z => z.tEstado != (int)MileLio.Commons.Utils.EstadoRemito.Pendiente))
            {
                ordenweb.Estado = (int)OrdenWebEstado.Parcial;
            }

            // Only stages the state change; the caller must save.
            Context.ApplyChanges(ordenweb);

            return mailAlertarRetirado;

        }

        public Dictionary<long, Tuple<decimal?, decimal?>> GetBranchUbication()
        {
            // Coordinates are nullable, so a branch without a stored location maps to (null,
            // null).
            return Context.EmptySucursalSet.ToDictionary(x => x.IDSucursal, y => new Tuple<decimal?, decimal?>(y.UbicacionLatitud, y.UbicacionLongitud));
        }

        /// <summary>
        /// Adds the received remito's sent quantities into the order's final remito. A SKU already
        /// on the final remito is increased; any other SKU becomes a new line with a zero price.
        /// Example: the final remito has SKU 9 at 2 and the received remito sent SKU 9 x3 and SKU
        /// 11 x1, so SKU 9 becomes 5 and SKU 11 is added at 1. Nothing is saved here.
        /// </summary>
        public void AgregarLineaRemitoFinalOrdenWeb(EntityID<Remito> remitoID)
        {
            var remitoRecepcionadoCompleto = Context.EmptyRemitoSet.Include(x => x.Lineas).Where(x => x.IDDocumento == remitoID.ID).FirstOrDefault();
            var ordenWeb = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == remitoRecepcionadoCompleto.IDOrdenWeb).FirstOrDefault();
            var remitoFinalDeOrden = Context.EmptyRemitoSet.Where(x => x.IDDocumento == ordenWeb.IDRemitoFinal).FirstOrDefault();
            // An order without a final remito makes this a no-op.
            if(remitoFinalDeOrden == null)
            {
                return;
            }

            long idsucursalorigen = Context.EmptyDepositoSet.Where(x => x.IDDeposito == remitoRecepcionadoCompleto.IDDepositoOrigen).Select(x => x.IDSucursal).FirstOrDefault();
            long idsucursaldestino = Context.EmptyDepositoSet.Where(x => x.IDDeposito == remitoFinalDeOrden.IDDepositoDestino).Select(x => x.IDSucursal).FirstOrDefault();
            // Obtenemos las lineas del remito final

            List<RemitoLinea> lineasRemitoFinal = remitoRecepcionadoCompleto.Lineas.Select(x => new RemitoLinea { IDRemito = remitoFinalDeOrden.IDDocumento, IDSKUEmpresa = x.IDSKUEmpresa, CantidadEnviar = (int)x.CantidadEnviada, PrecioUnitario = 0 }).ToList();

            // Ahora las comparamos con las lineas del remito original y verificamos si cambiaron

            foreach (RemitoLinea line in lineasRemitoFinal)
            {
                if (remitoFinalDeOrden.Lineas.Any(x => x.IDSKUEmpresa == line.IDSKUEmpresa))
                {
                    var lineaRemitoOriginal = remitoFinalDeOrden.Lineas.Where(x => x.IDSKUEmpresa == line.IDSKUEmpresa).FirstOrDefault();
                    lineaRemitoOriginal.CantidadEnviar += line.CantidadEnviar;
                    Context.ApplyChanges(lineaRemitoOriginal);
                }
                else
                {
                    Context.ApplyChanges(line);
                }
            }
        }

        /// <summary>
        /// Returns null when the order has no final remito. An unknown order ID throws
        /// NullReferenceException on obj.
        /// </summary>
        public EntityID<Remito> GetRemitoFinalOrdenWeb(EntityID<OrdenWeb> IDOrdenWeb)
        {
            var obj = Context.EmptyOrdenWebSet.Where(x => x.IDOrdenWeb == IDOrdenWeb.ID).FirstOrDefault();
            if (obj.IDRemitoFinal.HasValue)
            {
                return new EntityID<Remito>(obj.IDRemitoFinal.Value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// At most one web order per invoice: if an order already exists for the same IDFactura,
        /// the new one is silently ignored. Otherwise it is only staged.
        /// </summary>
        public void SaveWebOrder(OrdenWeb orden)
        {
            bool exists = Context.GetEmptyOrdenWebSet().Any(x => x.IDFactura == orden.IDFactura);
            if (!exists)
            {
                Context.ApplyChanges(orden);
            }
        }

        /// <summary>
        /// For each order, builds a comma-separated list of the branch names the order is waiting
        /// on. A remito not yet Recepcionado, Completado or Confirmado adds its origin branch; a
        /// Recepcionado remito adds its destination branch; unreserved lines without a remito add
        /// the pickup branch. Example: A Pendiente, B Confirmado, C Recepcionado toward D, and
        /// unreserved lines with pickup D gives "A,D,D," and then "A,D".
        /// </summary>
        public Dictionary<long, string> GetEsperandoStatus(List<EntityID<OrdenWeb>> ordenwebIDs)
        {
            Dictionary<long, string> result = new Dictionary<long, string>();

            foreach (var idorden in ordenwebIDs)
            {
                // An unknown ID gets error text instead of an exception, which GetOrdenWebEstados
                // would throw.
                if(!Context.EmptyOrdenWebSet.Any(x => x.IDOrdenWeb == idorden.ID))
                {
                    result[idorden.ID] = "Error: No se puede determinar el estado de la orden";
                    continue;
                }

                var estados = GetOrdenWebEstados(idorden);
                // Expects each origin branch to appear once among the estados; ToDictionary throws
                // ArgumentException if a branch repeats.
                var branchEstado = estados.ToDictionary(x => x.IDSucursalOrigen, x => new Tuple<EstadoRemito, long>(x.EstadoRemito, x.IDRemito)); // branchID -> tEstado

                // Ahora solo nos interesan las lineas de las sucursales que tienen el estado confirmado, en preparacion o recibido
                // Eso se sabe porque van a ser el key del diccionario
                bool lineasnoreservadas = SucursalDestinoLineasSinReservar(idorden);
                var sucursaldestino = Context.EmptyOrdenWebSet.Include(x => x.SucursalRetiro).Where(x => x.IDOrdenWeb == idorden.ID).FirstOrDefault().SucursalRetiro;

                // Comenzamos a armar el status text
                var statusText = "";

                foreach (var branchID in branchEstado.Keys)
                {
                    var estado = branchEstado[branchID].Item1;
                    var idremito = branchEstado[branchID].Item2;
                    // Looks up the branch name with one query per branch.
                    var branchName = Context.EmptySucursalSet.Where(x => x.IDSucursal == branchID).FirstOrDefault().Nombre;

                    if (estado != EstadoRemito.Recepcionado && estado != EstadoRemito.Completado && estado != EstadoRemito.Confirmado)
                    {
                        statusText += branchName + ",";
                    }

                    if (estado == EstadoRemito.Recepcionado)
                    {
                        var remitoEnviado = Context.EmptyRemitoSet.Include(x => x.DepositoDestino).Where(x => x.IDDocumento == idremito).FirstOrDefault();
                        var branch = Context.EmptyDepositoSet.Include(x => x.Sucursal).Where(x => x.IDDeposito == remitoEnviado.IDDepositoDestino).FirstOrDefault();
                        statusText += branch.Sucursal.Nombre + ",";
                    }
                }

                // Chequeamos la sucursal destino
                if (lineasnoreservadas)
                {
                    if(sucursaldestino != null)
                    {
                        statusText += sucursaldestino.Nombre + ",";
                    }
                }

                if(statusText.Length > 0)
                {
                    // Drops the trailing comma and then removes repeated names.
                    result[idorden.ID] = statusText.Remove(statusText.Length - 1);
                    result[idorden.ID] = RemoveDuplicatesEsperandoStatus(result[idorden.ID]);
                }
                else
                {
                    result[idorden.ID] = "";
                }
            }

            return result;
        }

        private string RemoveDuplicatesEsperandoStatus(string status)
        {
            // Splits on commas, so a branch name that contains a comma is broken into pieces.
            // Example: "A,D,D" becomes "A,D".
            var est = status.Split(',');
            var st =est.Distinct().ToArray();
            return String.Join(",", st);
        }

        /// <summary>
        /// Throws for an unknown ID. Returns an empty list for orders that are Retirado, Confirmada
        /// or Iniciada, for orders where no line has a remito, and when none of those remitos is
        /// found. Otherwise it yields one entry per distinct (origin branch, remito) pair.
        /// </summary>
        public List<OrdenWebEstadoLineasDTO> GetOrdenWebEstados(EntityID<OrdenWeb> entityID)
        {
            if(!Context.EmptyOrdenWebSet.Any(x => x.IDOrdenWeb == entityID.ID))
            {
                throw new ErrorDeProgramacionException("Se intentó obtener un estado de una orden cuyo ID no existe");
            }

            var orden = Context.EmptyOrdenWebSet.Include(x => x.OrdenWebLineas).Where(x => x.IDOrdenWeb == entityID.ID).FirstOrDefault();

            if(orden.Estado == (int)OrdenWebEstado.Retirado || orden.Estado == (int)OrdenWebEstado.Confirmada || orden.Estado == (int)OrdenWebEstado.Iniciada)
            {
                return new List<OrdenWebEstadoLineasDTO>();
            }

            // Nos quedamos con los pares distintos de sucursal - remito
            var query = orden.OrdenWebLineas.Select(x => new { IDSucursalOrigen = x.IDSucursalOrigen, IDRemito = x.IDRemito }).Distinct();

            // Obtenemos la lista con los ids de los remitos, descartando los null
            var idsremito = query.Where(x => x.IDRemito != null).Select(x => x.IDRemito);

            if(idsremito.Count() == 0)
            {
                return new List<OrdenWebEstadoLineasDTO>();
            }

            // Ahora la consulta por los tEstados, como idremito se refiere tiene distinct y descarta null, seteamos idremito en 0 para que complete los estados de esas sucursales con pendiente
            var estados = Context.EmptyRemitoSet.Where(x => idsremito.Contains(x.IDDocumento)).ToDictionary(x => x.IDDocumento, x => x.tEstado);

            if (estados.Count() == 0)
            {
                return new List<OrdenWebEstadoLineasDTO>();
            }

            // Finalmente obtenemos los estados correspondientes para cada sucursal
            
            List<OrdenWebEstadoLineasDTO> result = new List<OrdenWebEstadoLineasDTO>();
            foreach (var x in query)
            {
                // Example: lines (branch 2, remito 10 Confirmado) and (branch 3, no remito) give
                // [(2, Confirmado, 10), (3, Pendiente, 0)]. A line with no origin branch throws on
                // .Value.
                result.Add(new OrdenWebEstadoLineasDTO { IDSucursalOrigen = x.IDSucursalOrigen.Value, EstadoRemito = (EstadoRemito)estados.GetValue(x.IDRemito ?? 0, (int)EstadoRemito.Pendiente), IDRemito = x.IDRemito ?? 0 });
            }

            return result;
        }

        /// <summary>
        /// Lists active orders, meaning every state except Confirmada, Iniciada, Cancelada and
        /// Retirado. Without todasSucursales, only orders whose pickup branch is idsucursal or that
        /// have a line from it are included. Each order adds a GetOrdenWebEstados call, which costs
        /// further queries.
        /// </summary>
        public List<OrdenWebEstadoDTO> GetEstadosGenerales(EntityID<Sucursal> idsucursal, bool todasSucursales)
        {
            IQueryable<OrdenWeb> query = null;

            if (!todasSucursales)
            {
                query = Context.EmptyOrdenWebSet.Include(x => x.OrdenWebLineas).Where(x => (x.IDSucursalRetiro == idsucursal.ID || x.OrdenWebLineas.Any(y => y.IDSucursalOrigen == idsucursal.ID)) && (x.Estado != (int)OrdenWebEstado.Confirmada && x.Estado != (int)OrdenWebEstado.Iniciada && x.Estado != (int)OrdenWebEstado.Cancelada && x.Estado != (int)OrdenWebEstado.Retirado));
            }
            else
            {
                query = Context.EmptyOrdenWebSet.Include(x => x.OrdenWebLineas).Where(x => x.Estado != (int)OrdenWebEstado.Confirmada && x.Estado != (int)OrdenWebEstado.Iniciada && x.Estado != (int)OrdenWebEstado.Cancelada && x.Estado != (int)OrdenWebEstado.Retirado);
            }

            List<OrdenWebEstadoDTO> result = new List<OrdenWebEstadoDTO>();
            foreach (var x in query)
            {
                // An order without a pickup branch throws here on .Value.
                OrdenWebEstadoDTO ewd = new OrdenWebEstadoDTO { EstadoOrdenWeb = x.EstadoString, tEstado = x.Estado, NroOrdenWeb = x.NumeroTracking, LineasEstadoOrdenWeb = GetOrdenWebEstados(new EntityID<OrdenWeb>(x.IDOrdenWeb)), IDSucursalRetiro = x.IDSucursalRetiro.Value, IDOrdenWeb = x.IDOrdenWeb };
                result.Add(ewd);
            }

            return result;
        }

        /// <summary>
        /// True when the order is active (not Iniciada, Retirado or Confirmada) and at least one
        /// line without a remito has a Reservado that is null or false. Example: lines (no remito,
        /// Reservado null) and (remito 5) give true; if that first line were reserved, the result
        /// would be false. Throws for an unknown ID.
        /// </summary>
        public bool SucursalDestinoLineasSinReservar(EntityID<OrdenWeb> entityID)
        {
            if (!Context.EmptyOrdenWebSet.Any(x => x.IDOrdenWeb == entityID.ID))
            {
                throw new ErrorDeProgramacionException("Se intentó obtener un estado de una orden cuyo ID no existe");
            }

            // Orders in excluded states always report no unreserved lines.
            if (!Context.EmptyOrdenWebSet.Any(x => x.IDOrdenWeb == entityID.ID && x.Estado != (int)OrdenWebEstado.Iniciada && x.Estado != (int)OrdenWebEstado.Retirado && x.Estado != (int)OrdenWebEstado.Confirmada))
            {
                return false;
            }

            // Distinct collapses lines with the same origin branch, reservation and remito, which
            // does not affect the Any test below.
            var query = Context.EmptyOrdenWebSet.Include(x => x.OrdenWebLineas).Where(x => x.IDOrdenWeb == entityID.ID).FirstOrDefault().OrdenWebLineas.Select(x => new { IDSucursalOrigen = x.IDSucursalOrigen, Reservado = x.Reservado, IDRemito = x.IDRemito }).Distinct();
            var lineasOrden = query.Where(x => x.IDRemito == null).Select(x => new { IDSucursalOrigen = x.IDSucursalOrigen, Reservado = x.Reservado });

            if (lineasOrden == null)
            {
                return false;
            }

            // Si sigue habiendo, lo consultamos
            if (lineasOrden.Count() > 0 && lineasOrden.Any(x => x.Reservado == null || (x.Reservado != null && !x.Reservado.Value)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the requested orders with their lines in one query; IDs that match no order are
        /// simply missing from the result.
        /// </summary>
        public List<OrdenWeb> GetOrdenesWebAsociadas(IEnumerable<EntityID<OrdenWeb>> idOrden)
        {
            var ids = idOrden.Select(x => x.ID);
            return Context.EmptyOrdenWebSet.Include(x => x.OrdenWebLineas).Where(x => ids.Contains(x.IDOrdenWeb)).ToList();
        }
    }
}
