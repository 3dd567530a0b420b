/*
 * Internal stock helpers build and price delivery note lines, read total stock and post stock
 * movements, working through the shared Context and the manager's Empresa, Sucursal and
 * CallerUser. Compensation and transfer both turn a dictionary of SKU ID to quantity into
 * movements, each stamped with one timestamp per call. Transfers write an outgoing and an incoming
 * movement per entry. Non-supplied order quantities are saved before the order status procedure
 * runs for each affected order.
 */
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities.Utils;
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        #region Metodos Internos

        /// <summary>
        /// Builds an unsaved line for the given note. Where the quantity goes depends on the note
        /// state, the tax comes from the caller or the product, and the cost is converted to the
        /// company currency.
        /// </summary>
        internal RemitoLinea CreateRemitoLinea(EntityID<Sucursal> iDSucursal, SKUEmpresa skuEmp, Remito remitoActual, double cantidad, decimal precioUnitario, decimal precioUnitarioLista, decimal? tasa = null)
        {
            RemitoLinea remastERemitirLinea = new RemitoLinea();
            remastERemitirLinea.SKUEmpresa = skuEmp;
            remastERemitirLinea.Remito = remitoActual;
            // In RecepcionStock the quantity counts as received; in any other state it counts as
            // to be sent.
            if (remitoActual.EstadoRemito == EstadoRemito.RecepcionStock)
                remastERemitirLinea.CantidadRecibida = cantidad;
            else
                remastERemitirLinea.CantidadEnviar = cantidad;
            remastERemitirLinea.EsSaldo = skuEmp.EsSaldo;
            remastERemitirLinea.PrecioUnitario = precioUnitario;
            remastERemitirLinea.PrecioUnitarioLista = precioUnitarioLista;
            // A tasa passed by the caller overrides the product's tax rate, even when it is zero.
            if (!tasa.HasValue)
            {
                remastERemitirLinea.Impuestos = (decimal)skuEmp.ProductoEmpresa.Impuesto.Tasa;
            }
            else
            {
                remastERemitirLinea.Impuestos = tasa.Value;
            }
            Costo costo = null;
            // Cost kept at product level replaces the per-SKU cost when the product has
            // CostoNivelProducto set.
            if (skuEmp.ProductoEmpresa != null && skuEmp.ProductoEmpresa.CostoNivelProducto)
                costo = skuEmp.ProductoEmpresa.Costo;
            else
                costo = skuEmp.Costo;

            // With no cost found, CostoSKU keeps its default. Otherwise the cost value is
            // converted from its own currency to the company's currency at the interbank quote.
            if (costo != null)
                remastERemitirLinea.CostoSKU = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal)
                    .ConvertPrecioCotizInterbancaria(costo.CostoValor, costo.GetReferenceEntityID<Costo, Moneda>(x => x.Moneda), Empresa.Moneda.GetEntityID());
            return remastERemitirLinea;
        }

        /// <summary>
        /// Reprices each line that is not manual using the price list for the given branch. A null
        /// branch leaves every line unchanged.
        /// </summary>
        internal void ActualizarPreciosRemitoLinea(TrackableCollection<RemitoLinea> remitoLineas, Sucursal sucursal)
        {
            ProductoCommonMgr productoCommonMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, sucursal);
            foreach (var item in remitoLineas)
            {
                if (item.PrecioManual == false)
                {
                    // Stays 0 when no currency is found, so both prices are then set to 0.
                    decimal precio = 0;
                    if (sucursal != null)
                    {

                        //Obtener lista de precios del cliente relacionado y actualiza el precio.
                        Moneda monedaDoc;
                        // Falls back to the manager's own company currency when the branch has no
                        // company or currency.
                        if (sucursal.Empresa == null || sucursal.Empresa.Moneda == null)
                        {
                            System.Windows.WindowExtensions.BreakIntoDebugger();
                            monedaDoc = Empresa.Moneda;
                        }
                        else
                        {
                            monedaDoc = sucursal.Empresa.Moneda;
                        }
                        if (monedaDoc != null)
                            precio = productoCommonMgr.GetPrecioSKUEmpresaForFacturacion(item.SKUEmpresa.ID, null, monedaDoc, null, sucursal);
                        // Math.Round uses banker's rounding by default, so 12.345 becomes 12.34;
                        // the unit price and the list price get the same value.
                        item.PrecioUnitario = Math.Round(precio, 2);
                        item.PrecioUnitarioLista = Math.Round(precio, 2);
                    }
                }

            }
        }

        /// <summary>
        /// Obtiene la cantidad stock total de un upc
        /// </summary>
        /// <param name="idSKUEmpresa">ID de SKUEmpresa del upc a consultar</param>
        /// <returns></returns>
        public double GetStockTotalSKUEmpresa(EntityID<SKUEmpresa> idSKUEmpresa)
        {
            // Adds up Cantidad over every location row of the SKU, across all deposits.
            if (idSKUEmpresa == null) throw new ArgumentNullException("idSKUEmpresa");

            long idProd = idSKUEmpresa.ID;

            return Context.SKUEmpresaUbicacionSet.Where(x => x.IDSKUEmpresa == idProd).SumIfAny(x=>x.Cantidad);
        }

        /// <summary>
        /// Este metodo realiza los movimientos de stock correspondientes pasados por parametros,
        /// en base a los <paramref name="movimientosARealizar"/> genera movimientos de stock positivos o negativos
        /// dependiendo del signo de la cantidad:
        /// - cantidad > 0: mov. stock positivo (aumento de stock)
        /// - cantidad &lt;= 0: mov. stock negativo (disminución de stock)
        /// </summary>
        /// <param name="movimientosARealizar"></param>
        /// <param name="idUubicacion"></param>
        /// <param name="observaciones"></param>
        internal void RealizarCompensacionStock(Dictionary<long, double> movimientosARealizar, 
            EntityID<DepositoUbicacion> idUubicacion,
            string observaciones)
        {
            // Both movement types are loaded before the loop; First throws if either internal code
            // is missing.
            if (movimientosARealizar == null || movimientosARealizar.Count == 0) return;

            var ahora = DateTime.Now;

            var tmStockPositivo = Context.TipoMovimientoStockSet
                .Where(x => x.InternoSistema && x.Codigo.Equals("COMPENSACION_STOCK_POSITIVO")).First();
            var tmStockNegativo = Context.TipoMovimientoStockSet
                .Where(x => x.InternoSistema && x.Codigo.Equals("COMPENSACION_STOCK_NEGATIVO")).First();

            foreach (var mov in movimientosARealizar)
            {
                var skuEmpresa = Context.SKUEmpresaSet.SingleOrDefault(x => x.IDSKUEmpresa == mov.Key);

                // Only a strictly positive quantity counts as an increase, so zero is posted as a
                // negative movement. For example, -3.5 becomes a negative movement of 3.5.
                var tipoMovimientoStock = mov.Value > 0 ? 
                    tmStockPositivo.GetEntityID() : 
                    tmStockNegativo.GetEntityID();

                // The typed null selects the overload that takes a document ID.
                CreateMovimientosStock(skuEmpresa, tipoMovimientoStock, idUubicacion, 
                    Math.Abs((decimal)mov.Value), (EntityID<Documento>)null, ahora, observaciones);
            }
        }

        /// <summary>
        /// Este metodo realiza transferencias de stock correspondientes entre deposito.
        /// 
        /// </summary>
        /// <param name="movimientosARealizar"></param>
        /// <param name="idUbicacionOrigen"></param>
        /// <param name="idUbicacionDestino"></param>
        /// <param name="observaciones"></param>
        internal void RealizarTransferenciaEntreDepositos(Dictionary<long, double> movimientosARealizar,
            EntityID<DepositoUbicacion> idUbicacionOrigen,
            EntityID<DepositoUbicacion> idUbicacionDestino,
            string observaciones)
        {
            // Each entry yields two movements of equal size, so the sign of the value is ignored.
            // For example, {42: -5} moves 5 units out of the origin and 5 into the destination.
            if (movimientosARealizar == null || movimientosARealizar.Count == 0) return;

            var ahora = DateTime.Now;

            var tmStockPositivo = Context.TipoMovimientoStockSet
                .Where(x => x.InternoSistema && x.Codigo.Equals("TRANSFERENCIA_STOCK_POSITIVO")).First();
            var tmStockNegativo = Context.TipoMovimientoStockSet
                .Where(x => x.InternoSistema && x.Codigo.Equals("TRANSFERENCIA_STOCK_NEGATIVO")).First();

            foreach (var mov in movimientosARealizar)
            {
                var skuEmpresa = Context.SKUEmpresaSet.SingleOrDefault(x => x.IDSKUEmpresa == mov.Key);


                // The outgoing movement at the origin is created before the incoming one at the
                // destination.
                CreateMovimientosStock(skuEmpresa, tmStockNegativo.GetEntityID(), idUbicacionOrigen,
                    Math.Abs((decimal)mov.Value), (OrdenEntregaParcial)null, ahora, observaciones, false, true);

                CreateMovimientosStock(skuEmpresa, tmStockPositivo.GetEntityID(), idUbicacionDestino,
                    Math.Abs((decimal)mov.Value), (OrdenEntregaParcial)null, ahora, observaciones, false, true);


            }
        }


        /// <summary>
        /// Keys are order line IDs and values are quantities that will not be supplied. The
        /// absolute value is added, so -2 and 2 both raise CantidadNoAbastecer by 2.
        /// </summary>
        internal void ActualizarCantidadesANoEnviarEnPedidos(Dictionary<long, double> pedidoSKuCantidades)
        {
            var idsPedidosSKU = pedidoSKuCantidades.Keys;

            var listaPedidos = Context.EmptyPedidoSKUSet.Where(x => idsPedidosSKU.Contains(x.IDPedidoProducto)).ToList();
            // Distinct order IDs are collected so the status procedure runs only once per order,
            // even when several of its lines change.
            var idsPedidos = listaPedidos.Select(x => x.IDPedido).Distinct().ToList();

            foreach (var li in listaPedidos)
            {
                li.CantidadNoAbastecer += Math.Abs(pedidoSKuCantidades[(long)li.ID]);

                Context.ApplyChanges<PedidoSKU>(li);
            }
            // The order status procedure runs once per distinct order and reads the lines from the
            // database, so the new quantities are saved first.
            Context.SaveChanges();
            foreach (var pedido in idsPedidos)
            {
                Context.ExecuteStoreProcedure("SP_UPDATE_ESTADO_PEDIDO", 30,
                       new StoredProcedureParameter("ID_PEDIDO", pedido, DbType.Int64, false, ParameterDirection.Input)
                   );
            }

        }
        /// <summary>
        /// A null ID throws ArgumentNullException; an ID with no matching note throws
        /// EntityNotFoundException instead of being ignored.
        /// </summary>
        internal void DeleteRemito(EntityID<Remito> idRemito)
        {
            if (idRemito == null) throw new ArgumentNullException("idRemito");
            var remito = Context.EmptyRemitoSet.FirstOrDefault(x => x.IDDocumento == idRemito.ID);
            if (remito != null) Context.DeleteObject(remito); else throw new EntityNotFoundException(typeof(Remito), idRemito.ID);

        }
        #endregion

    }

}
