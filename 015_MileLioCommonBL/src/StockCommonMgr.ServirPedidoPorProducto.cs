/*
 * Builds the list of pending order lines that the current branch can serve, grouped by product and
 * destination, for the quality chosen in the filter. One deferred query selects the order-product
 * lines, and the set of matching SKUs is resolved either before the query (to narrow it) or after
 * it (from the SKUs it returns). Each line's pending quantity is net of quantities already placed
 * on remitos in state 0, and only positive results go on to the stock lookup. Stock is fetched
 * once per distinct SKU, a display label is built per line, and lines are grouped per label and
 * destination order. Groups that share a label are then linked to each other.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#region Alias


#endregion

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        /// <summary>
        /// Requires filter.Calidad and mutates the filter when it holds only the quality. Any line
        /// whose SKU is absent from the resolved SKU list aborts the whole call.
        /// </summary>
        public List<ServirPedidoPorProductoItem> GetItemsForServirPedidoPorProducto(ProductoFilterParam filter, bool mostrarSuspendidosPorCredito, DateTime fechaLimitePosteriorA, DateTime? fechaStock, List<UnidadGestion> allUnidadesGestionFiltradas)
        {
            if (filter.Calidad == null)
                throw new BusinessException(ExceptionsMsgs.ServirPedidoPorProducto_FiltrarPorCalidad, ExceptionType.UserMessage);

            // The limit date is normalised by GetDateCeiling before it is compared with each
            // order's Fechalimite, so orders whose limit equals or follows the adjusted value are
            // kept.
            fechaLimitePosteriorA = DateTimeUtil.GetDateCeiling(fechaLimitePosteriorA);

            var finalItems = new List<ServirPedidoPorProductoItemAux>();
            var allSKUsFiltrados = new List<SKUEmpresaSelectionData>();

            // Deferred query: orders in tEstado 2 whose origin is this branch, with no limit date
            // or one past the adjusted date. Lines with a suspended client are dropped unless
            // mostrarSuspendidosPorCredito is set, and orders with no client are always kept.
            var pedidosSKUsQuery =
                Context.EmptyPedidoSKUSet.Include(x => x.RemitoLineasAbastecidas)
                .Where(pSku => pSku.Pedido.tEstado == 2
                 && pSku.Pedido.IDSucursalOrigen == Sucursal.ID
                 && (pSku.Pedido.Fechalimite == null || pSku.Pedido.Fechalimite >= fechaLimitePosteriorA)
                 && (pSku.Pedido.Cliente == null || mostrarSuspendidosPorCredito || pSku.Pedido.Cliente.Suspendido == false));

            // With criteria beyond quality, SKUs are resolved first and the query is restricted to
            // their IDs. Otherwise they are resolved later from the IDs the query returns.
            if (!filter.IsEmptyOnlyCalidad())
            {
                allSKUsFiltrados = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, true, false, filter, null, false);
                IEnumerable<long> idsSkusEmpres = allSKUsFiltrados.Select(x => x.ID);
                pedidosSKUsQuery = pedidosSKUsQuery.Where(x => idsSkusEmpres.Contains(x.IDSKUEmpresa));
            }

            // Pending quantity is pedida minus no-abastecer minus abastecida. The double? cast
            // makes Sum return null when no remito line in state 0 exists, and that null becomes
            // 0. Example: 10 − 2 − 3 = 5, with 4 already on new remitos, leaves 1 pending.
            var items =
                pedidosSKUsQuery
                .Select(x =>
                new
                {
                    x.Pedido,
                    SucursalDestino = x.Pedido.SucursalDestino,
                    DepositoDestino = x.Pedido.DepositoDestino.Nombre,
                    Cliente = x.Pedido.Cliente,
                    ClienteSucursal = x.Pedido.Direccion.DatosEmpresasDirecciones.FirstOrDefault().NombreSucursal,
                    IDSKUEmpresa = x.IDSKUEmpresa,
                    IDPedidoSKU = x.IDPedidoProducto,
                    CantidadPendienteSinReservada = x.CantidadPedida - x.CantidadNoAbastecer - x.CantidadAbastecida,
                    CantidadEnRemitosNuevos = x.RemitoLineasAbastecidas.Where(rSku => rSku.Remito.tEstado == 0).Sum(rSku => (double?)rSku.CantidadEnviar) ?? 0
                }).ToList();

            List<long> idsSKUsEmpresa;
            if (filter.IsEmptyOnlyCalidad())
            {
                // Obtener los SKUs.
                idsSKUsEmpresa = items.Select(p => p.IDSKUEmpresa).Distinct().ToList();
                // Appends to the caller's filter list, which must already exist, so the later SKU
                // lookup covers exactly the SKUs found in the items.
                filter.IdsSKUsEmpresa.AddRange(idsSKUsEmpresa);

                allSKUsFiltrados = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(null, allUnidadesGestionFiltradas, true, false, filter, null, false);
            }

            foreach (var pedidoSKU in items)
            {
                // SingleOrDefault also throws if the SKU list holds the same ID twice.
                SKUEmpresaSelectionData sku = allSKUsFiltrados.SingleOrDefault(x => x.ID == pedidoSKU.IDSKUEmpresa);
                if (sku == null)
                    throw new EntityNotFoundException(typeof(SKUEmpresa), pedidoSKU.IDSKUEmpresa);

                var aux = new ServirPedidoPorProductoItemAux
                {
                    SKUEmpresa = sku,
                    Pedido = pedidoSKU.Pedido,
                    IDPedidoSKU = pedidoSKU.IDPedidoSKU,
                    SucursalDestino = pedidoSKU.SucursalDestino,
                    DepositoDestino = pedidoSKU.DepositoDestino,
                    ClienteDestino = pedidoSKU.Cliente as ClienteMayorista,
                    ClienteSucursal = pedidoSKU.ClienteSucursal,
                    CantidadPendiente = pedidoSKU.CantidadPendienteSinReservada - pedidoSKU.CantidadEnRemitosNuevos
                };

                // Zero or negative remainders are dropped, for example 5 pending fully covered by
                // 5 on new remitos.
                if (aux.CantidadPendiente > 0)
                    finalItems.Add(aux);
            }


            // A single stock query covers all remaining distinct SKUs, limited to the current
            // branch and evaluated at fechaStock.
            var allConsultaStock = GetConsultaStockSKUsEmpresa(
                finalItems.Select(x => x.SKUEmpresa).Distinct().ToList(),
                new List<long> { Sucursal.ID }, true, true, null, fechaStock,
                false, false, false);

            // All structure rows are loaded once and filtered in memory per item, instead of
            // querying the database on every iteration.
            var allEstructuraUGsCached = Context.EstructuraUnidadGestionSet.ToList();
            foreach (var item in finalItems)
            {
                List<EstructuraUnidadGestion> allEstructuraUGVisible = allEstructuraUGsCached.Where(x => x.IDUnidadGestion == item.SKUEmpresa.IDUnidadGestion).ToList();
                List<EstructuraUnidadGestion> allEstructuraUGVisibleSKU = allEstructuraUGVisible.Where(x => x.DefineSKU).ToList();

                // The label is the product code, then " - value" for each category that defines
                // the SKU, then the quality code in parentheses, e.g. "P01 - Rojo - M (A)".
                item.Item = item.SKUEmpresa.ProductoCodigo;
                if (allEstructuraUGVisibleSKU.Any())
                {
                    foreach (var egug in allEstructuraUGVisibleSKU)
                    {
                        TuplaCategoriaValor tupla = item.SKUEmpresa.GetValorCategoria(egug.IDCategoria, false);
                        item.ValoresCategoria.Add(tupla);
                        item.Item += " - " + tupla.Valor;
                    }
                }

                item.Item += " (" + item.SKUEmpresa.CalidadCod + ")";
                // Single throws if the stock result has no entry, or more than one, for this SKU.
                item.Stock = allConsultaStock.Single(x => x.SKUEmpresaData.ID == item.SKUEmpresa.ID).CantDisponibleTeorica;
            }

            //Agrupados por cliente y por producto
            List<ServirPedidoPorProductoItem> targetProductoClienteItems = new List<ServirPedidoPorProductoItem>();

            // The key includes the order itself, so each group belongs to exactly one order and
            // destination. Anonymous-type keys compare member by member.
            foreach (var clienteProductoEnSucursal in finalItems.GroupBy(x => new { x.Item, Cliente = x.ClienteDestino, Sucursal = x.SucursalDestino, x.DepositoDestino, x.Pedido, x.ClienteSucursal }))
            {
                // IDProducto and ValoresCategoria are taken from the group's first sub-item.
                var gp = new ServirPedidoPorProductoItem
                {
                    Item = clienteProductoEnSucursal.Key.Item,
                    IDCalidad = filter.Calidad.ID,
                    IDProducto = clienteProductoEnSucursal.First().SKUEmpresa.IDProducto,
                    IDPedido = clienteProductoEnSucursal.Key.Pedido.ID,
                    FechaPedido = clienteProductoEnSucursal.Key.Pedido.FechaPedido,
                    FechaLimitePedido = clienteProductoEnSucursal.Key.Pedido.Fechalimite,
                    ValoresCategoria = clienteProductoEnSucursal.First().ValoresCategoria,
                    ClienteSucursal = clienteProductoEnSucursal.Key.ClienteSucursal,
                    SuPedido = clienteProductoEnSucursal.Key.Pedido.NroPedidoExterno
                };

                // The client is null both for orders without one and for clients that are not
                // ClienteMayorista, because of the earlier "as" cast, so these fields stay unset
                // in both cases.
                if (clienteProductoEnSucursal.Key.Cliente != null)
                {
                    gp.ClienteDestinoID = clienteProductoEnSucursal.Key.Cliente.ID;
                    // The company name is preferred, and the full name is used when it is blank.
                    gp.ClienteDestinoNombre = StringUtils.IsNullOrWhiteSpace(clienteProductoEnSucursal.Key.Cliente.EmpresaCliente) ? clienteProductoEnSucursal.Key.Cliente.FullNombre : clienteProductoEnSucursal.Key.Cliente.EmpresaCliente;
                    gp.ClienteDestinoPrioridad = clienteProductoEnSucursal.Key.Cliente.PrioridadEntrega;
                    gp.ClienteDestinoSuspendido = clienteProductoEnSucursal.Key.Cliente.Suspendido;
                    gp.TipoDocumentoRemitoClienteID = clienteProductoEnSucursal.Key.Cliente.IDTipoDoc_RemitoDefault;
                }
                if (clienteProductoEnSucursal.Key.Sucursal != null)
                {
                    gp.SucursalDestinoEsConsignacion = clienteProductoEnSucursal.Key.Sucursal.EsConsignacion;
                    gp.SucursalDestinoID = clienteProductoEnSucursal.Key.Sucursal.ID;
                    gp.SucursalDestinoNombre = clienteProductoEnSucursal.Key.Sucursal.Nombre;
                    gp.DepositoDestinoNombre = clienteProductoEnSucursal.Key.DepositoDestino;
                    gp.SucursalDestinoPrioridad = clienteProductoEnSucursal.Key.Sucursal.PrioridadEntrega;
                }
                foreach (ServirPedidoPorProductoItemAux subItem in clienteProductoEnSucursal)
                    gp.AddSubItem(subItem);

                targetProductoClienteItems.Add(gp);
            }

            // Agrupar el ITEM
            foreach (var group in targetProductoClienteItems.GroupBy(x => x.Item))
            {
                var target = group.ToList();
                target.ForEach(x => x.Group = target);
            }

            return targetProductoClienteItems;
        }
    }
}
