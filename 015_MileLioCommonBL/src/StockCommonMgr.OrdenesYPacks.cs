/*
 * Handles orders and their partial deliveries: it loads the external barcodes of order lines,
 * flattens the partial deliveries of filtered orders, saves an order or a single delivery, updates
 * an order's finished flag, and opens or builds packs. SaveOrden and SaveOrdenEntregaParcial
 * compare current quantities against an original snapshot passed by the caller and turn each
 * difference into a stock movement through CreateMovimientosStock, using the movement type found
 * by TipoMovStockRecepcionEntregaParcialCode. Both end with Context.ApplyChanges and do not call
 * SaveChanges themselves, while UpdateEstadoOrden saves directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Data;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using System.Transactions;
using System.Data.Entity;
using MileLio.Commons.Properties;

namespace MileLio.Common.BL
{
    public partial class StockCommonMgr : BLManager
    {
        /// <summary>
        /// Loads the barcodes for every SKU in idsSkuEmpresa with one query, groups them by SKU,
        /// then attaches each group to the matching order lines. A line whose SKU has no barcodes,
        /// or is missing from idsSkuEmpresa, keeps whatever CodigosBarrasAdicionales it already
        /// had.
        /// </summary>
        public void LoadCodigoBarrasAdicionalOrden(OrdenSelectionData orden, List<long> idsSkuEmpresa)
        {
            var codigosBarrasDict = new Dictionary<long, List<CodigoBarraSelectionData>>();
            // Only barcodes with EsInterno false are loaded, and the Contains over the id list
            // becomes a single set filter in the query instead of one query per line.
            codigosBarrasDict = Context.EmptyCodigoBarraSet.Where(x => idsSkuEmpresa.Contains(x.IDSKUEmpresa) && x.EsInterno == false)
                                                    .Select(x => new CodigoBarraSelectionData
                                                    {
                                                        IdCodigoBarra = x.IDCodigoBarra,
                                                        CodigoBarras = x.CodigoBarras,
                                                        IdProveedor = x.IDProveedor,
                                                        CodigoProveedor = (x.Proveedor.Codigo == null) ? null : x.Proveedor.Codigo,
                                                        IdSkuEmpresa = x.IDSKUEmpresa
                                                    }).GroupBy(x => x.IdSkuEmpresa).ToDictionary(grp => grp.Key, grp => grp.ToList());

            foreach (OrdenLineaSelectionData linea in orden.Lineas)
            {
                List<CodigoBarraSelectionData> codigosBarrasSku = null;
                // Several lines with the same SKU each get their own sorted copy of the group,
                // ordered by id (ids 7 and 3 come out as 3, 7).
                if (codigosBarrasDict.TryGetValue(linea.IDSKUEmpresa, out codigosBarrasSku))
                    linea.CodigosBarrasAdicionales = codigosBarrasSku.OrderBy(x => x.IdCodigoBarra).ToList();
            }
        }

        /// <summary>
        /// Reuses GetOrdenesByFilter and concatenates the EntregasParciales of each returned order,
        /// so deliveries keep the order of their orders.
        /// </summary>
        public List<OrdenEntregaParcialSelectionData> GetOrdenEntregasParcialesByFilter(EntityID<Orden> ordenID, TipoOrden tipoOrden, bool soloAbiertas, 
            EntityID<Proveedor> proveedor, EntityID<Cliente> cliente, EntityID<Sucursal> sucursal, DateTime? ordenDesde, DateTime? ordenHasta, bool generarFactura = false)
        {
            List<OrdenSelectionData> ordenes = GetOrdenesByFilter(ordenID, tipoOrden, soloAbiertas, proveedor, cliente, sucursal, ordenDesde, ordenHasta);

            List<OrdenEntregaParcialSelectionData> entregasParciales = new List<OrdenEntregaParcialSelectionData>();

            foreach (OrdenSelectionData orden in ordenes)
            {
                entregasParciales.AddRange(orden.EntregasParciales);
            }

            // With generarFactura set, only deliveries without IDFacturaTerceros are kept; for
            // example, deliveries with invoice ids null, 12 and null yield the two null ones.
            return generarFactura ? entregasParciales.Where(x => !x.IDFacturaTerceros.HasValue).ToList() : entregasParciales;
        }

        /// <summary>
        /// Validates the order, creates stock movements for the delivered quantities that changed,
        /// and then registers the order graph with the context. ordenOriginal and
        /// ordenOriginalChanges must describe the state before editing, since quantities are
        /// computed as differences against them.
        /// </summary>
        public void SaveOrden(Orden orden, bool esRemitoIngreso, Orden ordenOriginal, OrdenCloneReturn ordenOriginalChanges)
        {
            // The OR means an order already marked finished stays finished here, even if the
            // delivered totals no longer match.
            orden.Finalizada = orden.Finalizada || this.CheckIfOrdenFinalizada(orden);

            // Only existing orders must have a real reception date on every delivery; a new order
            // may still contain deliveries without one.
            if (!orden.IsNewEntity() && orden.EntregasParciales.Any(x => !x.FechaRecepcionReal.HasValue))
                throw new BusinessException(Messages.SaveOrdenEntrega_FechaRecepcionRealEmpty, ExceptionType.Business);

            if (orden.EntregasParciales.Any(x => x.FechaEstimadaEntrega < orden.Fecha))
                throw new BusinessException(string.Format(Messages.SaveOrdenEntrega_FechaEstimadaEntregaMenorQueFechaDoc, orden.Fecha), ExceptionType.Business);

            if (esRemitoIngreso)
            {                                
                // A receipt document needs a supplier order number unless it belongs to a
                // customer.
                if ((orden.NroOrdenProveedor.IsNullOrWhiteSpace()) && (!orden.IDCliente.HasValue))
                    throw new ArgumentNullException("NroOrdenProveedor");

                EntityID<Proveedor> idProv = orden.GetReferenceEntityID<Orden, Proveedor>(x => x.Proveedor);
                // Supplier order numbers are compared case-insensitively within one supplier, so
                // "ab-1" clashes with "AB-1". The exception type is BusinessConfirm rather than
                // Business.
                if (orden.IDProveedor.HasValue)  
                { 
                    Orden ordExisting = Context.EmptyOrdenSet.Include(x => x.Proveedor)
                        .Where(x => x.IDProveedor == idProv.ID && 
                            x.NroOrdenProveedor.ToUpper() == orden.NroOrdenProveedor.ToUpper()).FirstOrDefault();
                    
                    // Matching the order's own id is ignored, so re-saving an existing receipt
                    // does not conflict with itself.
                    if ((ordExisting != null) && (ordExisting.IDOrden != orden.IDOrden))
                        throw new BusinessException(
                            StringUtils.FormatString(Messages.Orden_YaExisteNumeroRemitoIngreso, orden.NroOrdenProveedor,
                                ordExisting.Proveedor.Nombre), ExceptionType.BusinessConfirm);
                }
            }

            // First throws if no movement type with this code exists, before any movement is
            // created.
            long idtipoMovStockRecepcionEntrega = Context.EmptyTipoMovimientoStockSet.Where(x => x.Codigo == TipoMovStockRecepcionEntregaParcialCode)
                                                        .Select(x => x.IDTipoMovimientoStock).First();

            if (esRemitoIngreso)
            {
                // For a new receipt each delivered SKU creates a movement for its full quantity;
                // CreateMovimientoStockForOrdenEntregaParcialSKU skips zero quantities.
                if (orden.IsNewEntity()) //remito ingreso nueva
                {
                    foreach (OrdenEntregaParcial entrega in orden.EntregasParciales)
                    {
                        foreach (OrdenEntregaParcialSKU sku in entrega.SKUs)
                        {
                            CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, sku, sku.CantEntregada, setEntregaReference: true);
                        }
                    }
                }
                else //remito ingreso existente
                {
                    // Single throws unless the existing receipt has exactly one delivery, and
                    // First throws if that delivery is absent from the original snapshot.
                    OrdenEntregaParcial entrega = orden.EntregasParciales.Single();
                    //la entrega parcial original
                    OrdenEntregaParcial entregaOriginal = ordenOriginal.EntregasParciales.Where(x => x.ID == entrega.ID).First();

                    foreach (OrdenEntregaParcialSKU entregaSku in entrega.SKUs)
                    {
                        if (entregaSku.IsNewEntity()) //sku nuevo
                        {
                            CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, entregaSku, entregaSku.CantEntregada, setEntregaReference: true);
                        }
                        else //sku no nuevo
                        {
                            //la entrega parcial del sku actual
                            double cantSkuActual = entregaSku.CantEntregada;

                            //entregaParcialSku original
                            double cantSkuOriginal = entregaOriginal.SKUs.Where(x => x.ID == entregaSku.ID).First().CantEntregada;

                            //la diferencia entre los dos
                            double cantDiff = cantSkuActual - cantSkuOriginal;

                            // Only the change is booked: an original quantity of 10 edited to 7
                            // gives cantDiff -3, a stock decrease of 3.
                            if (cantDiff != 0)
                            {
                                CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, entregaSku, cantDiff, setEntregaReference: true);
                            }
                        }
                    }

                    // Removed SKU lines reverse their whole delivered quantity, booked against the
                    // current single delivery.
                    foreach (OrdenEntregaParcialSKU sku in ordenOriginalChanges.EntregaSKUsBorrados) //los skus borrados dan de baja el stock
                    {
                        CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, sku, -sku.CantEntregada, setEntregaReference: true);
                    }
                }
            }
            else //recepcion parcial
            {
                // A new order that is not a receipt creates no movements in this method.
                if (!orden.IsNewEntity())
                {
                    foreach (OrdenEntregaParcial entregaBorrada in ordenOriginalChanges.EntregasBorradas)
                    {
                        List<MovimientoStock> movimientos = Context.EmptyMovimientoStockSet.Where(x => x.IDEntregaParcial == entregaBorrada.ID).ToList();
                        // Movements of deleted deliveries are kept and only detached from the
                        // delivery, so the stock they booked is not reversed here.
                        movimientos.ForEach(x => { x.StartTracking(); x.IDEntregaParcial = null; Context.ApplyChanges(x); });
                    }

                    // Deliveries added during editing book their full quantities, like a new
                    // receipt.
                    foreach (OrdenEntregaParcial entrega in ordenOriginalChanges.EntregasNuevas)
                    {
                        foreach (OrdenEntregaParcialSKU sku in entrega.SKUs)
                            CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, sku, sku.CantEntregada, setEntregaReference: true);
                    }

                    foreach (OrdenEntregaParcialSKU skuBorrado in ordenOriginalChanges.EntregaSKUsBorrados)
                    {
                        // Removed SKUs with a positive quantity are reversed; the parent delivery
                        // is looked up among the current deliveries first, then among the deleted
                        // ones, and First throws if it is in neither.
                        if (skuBorrado.CantEntregada > 0)
                        {
                            var entrega = orden.EntregasParciales.Where(x => x.ID == skuBorrado.IDEntregaParcial).FirstOrDefault();
                            if (entrega == null)
                                entrega = ordenOriginalChanges.EntregasBorradas.Where(x => x.ID == skuBorrado.IDEntregaParcial).First();

                            CreateMovimientoStockForOrdenEntregaParcialSKU(idtipoMovStockRecepcionEntrega, entrega, skuBorrado, -skuBorrado.CantEntregada, setEntregaReference: true);
                        }
                    }
                }
            }

            if (orden.IsNewEntity())
            {
                try
                {
                    // If no delivery has a NroDocProveedor, FirstOrDefault returns null, reading
                    // its NroDocProveedor throws, and the empty catch leaves NroOrdenProveedor
                    // unchanged.
                    if (orden.NroOrdenProveedor.IsNullOrEmpty() && orden.EntregasParciales.Any()) //si no tiene nro de orden que complete con el nro doc proveedor
                        orden.NroOrdenProveedor = orden.EntregasParciales.Where(x => x.NroDocProveedor != null).FirstOrDefault().NroDocProveedor;
                }
                catch
                { //si falla, dejar como estaba...
                }
            }

            // Only attaches the changes to the context; nothing is written to the database here.
            Context.ApplyChanges(orden);
        }

        /// <summary>
        /// Books one stock movement for a delivered SKU at the delivery's entry location,
        /// timestamped now. A zero quantity creates nothing. Comments are the delivery's comments
        /// plus " | " and the extra text, so a null delivery comment with extra "x" gives " | x".
        /// </summary>
        private void CreateMovimientoStockForOrdenEntregaParcialSKU(long idtipoMovStockRecepcionEntrega, OrdenEntregaParcial entrega, OrdenEntregaParcialSKU entregaSku, double cantidad, string comentarios = null, bool setEntregaReference = true)
        {
            if (cantidad != 0)
            {
                string comentariosDef = entrega.Comentarios??"";
                if (!comentarios.IsNullOrWhiteSpace())
                    comentariosDef += " | " + comentarios;

                CreateMovimientosStock(entregaSku.GetReferenceEntityID<OrdenEntregaParcialSKU, SKUEmpresa>(x => x.SKUEmpresa), new EntityID<TipoMovimientoStock>(idtipoMovStockRecepcionEntrega), entrega.GetReferenceEntityID<OrdenEntregaParcial, DepositoUbicacion>(x => x.DepositoUbicacionIngreso), (decimal)cantidad, entrega, DateTime.Now, comentariosDef, setEntregaReference);
            }
        }

        /// <summary>
        /// Saves a single delivery: it recalculates Finalizada (which may turn it off, unlike
        /// SaveOrden), requires a reception date and supplier document number, and books the
        /// quantity change of each SKU. Each SKU must exist in entregaOriginal by id, since First
        /// throws otherwise.
        /// </summary>
        public void SaveOrdenEntregaParcial(OrdenEntregaParcial entrega, OrdenEntregaParcial entregaOriginal)
        {
            entrega.Orden.StartNulleableTracking();

            entrega.Orden.Finalizada = this.CheckIfOrdenFinalizada(entrega.Orden);

            if (!entrega.FechaRecepcionReal.HasValue)
                throw new BusinessException(Messages.SaveOrdenEntrega_FechaRecepcionRealEmpty, ExceptionType.Business);

            if (entrega.NroDocProveedor.IsNullOrWhiteSpace())
                throw new ArgumentNullException("NroDocProveedor");

            EntityID<Proveedor> idProv = entrega.GetReferenceEntityID<OrdenEntregaParcial, Proveedor>(x => x.Proveedor);
            long idtipoMovStockRecepcionEntrega = Context.EmptyTipoMovimientoStockSet.Where(x => x.Codigo == TipoMovStockRecepcionEntregaParcialCode)
                                                        .Select(x => x.IDTipoMovimientoStock).First();
            
            foreach (OrdenEntregaParcialSKU sku in entrega.SKUs)
            {
                double cantActual = sku.CantEntregada;
                double cantOriginal = entregaOriginal.SKUs.Where(s => s.ID == sku.ID).First().CantEntregada;

                double diff = cantActual - cantOriginal;

                // Unchanged quantities create no movement; for example, original 5 and current 8
                // book +3.
                if (diff == 0)
                    continue;

                CreateMovimientosStock(sku.SKUEmpresa, new EntityID<TipoMovimientoStock>(idtipoMovStockRecepcionEntrega),
                    entrega.GetReferenceEntityID<OrdenEntregaParcial, DepositoUbicacion>(s => s.DepositoUbicacionIngreso), (decimal)diff, entrega, DateTime.Now, entrega.Comentarios, true, false);
            }

            Context.ApplyChanges(entrega);
        }

        /// <summary>
        /// An order is finished when, for each ordered SKU, the quantities across all deliveries
        /// add up exactly to the ordered amount. Ordered 10 with deliveries of 4 and 6 gives true,
        /// while 4 and 7 gives false, so over-delivery also counts as unfinished. An order with no
        /// SKUs is finished.
        /// </summary>
        private bool CheckIfOrdenFinalizada(Orden orden)
        {
            foreach (OrdenSKU sku in orden.SKUs)
            {
                double cantRec = 0;

                foreach (OrdenEntregaParcial entrega in orden.EntregasParciales)
                {
                    // SingleOrDefault throws if one delivery lists the same SKU twice.
                    OrdenEntregaParcialSKU entregaSku = entrega.SKUs.SingleOrDefault(x => x.IDSKUEmpresa == sku.IDSKUEmpresa);

                    if (entregaSku != null)
                        cantRec += entregaSku.CantEntregada;
                }

                if (cantRec != sku.Cantidad)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the finished flag of an ordinary order and saves at once. It returns false when
        /// SaveChanges reports no affected rows. Every exception, including the ones thrown here,
        /// is passed through BLExceptionHandler.
        /// </summary>
        public bool UpdateEstadoOrden(EntityID<Orden> idOrden, bool finalizada)
        {
            try
            {
                IQueryable<Orden> query =
                Context.EmptyOrdenSet
                    .Where(o => o.IDOrden == idOrden.ID);

                // SingleOrDefault gives null when nothing matches, which becomes
                // EntityNotFoundException, and throws if more than one row has the id.
                Orden orden = query.ToList().SingleOrDefault();

                if (orden == null)
                    throw new EntityNotFoundException(typeof(Orden), idOrden.ID);

                // Receipt documents (TipoOrden.Ingreso) are refused, since their state comes from
                // deliveries.
                if (orden.TipoOrden == TipoOrden.Ingreso)
                    throw new BusinessException("No se puede actualizar el estado de un REMITO DE INGRESO. El cambio de estado aplica solo a ORDENES", ExceptionType.Business);

                orden.Finalizada = finalizada;

                return Context.SaveChanges() > 0;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Pedido).Name);
            }
        }

        #region " Abrir - Crear Pack "

        /// <summary>
        /// Moves stock between a pack SKU and its components at the deposit's default location: the
        /// pack gets -CantidadAMover and each component gets CantidadAMover times its per-pack
        /// quantity. For example, 3 packs with a component quantity of 2 give -3 and +6. abrirPack
        /// only selects the movement type.
        /// </summary>
        internal void Abrir_CrearPack(EntityID<SKUEmpresa> skuEmpresa, decimal CantidadAMover, bool abrirPack, EntityID<Deposito> deposito, string observaciones)
        {
            if (CantidadAMover <= 0) throw new Commons.Exceptions.Validation.InvalidPropertyValueException(null, "Cantidad", CantidadAMover, ">0");

            if (deposito == null) throw new ArgumentNullException("deposito");

            // FirstOrDefault yields null both when the deposit does not exist and when it has no
            // default location, and both cases raise EntityNotFoundException.
            long? idubicacionStockData = Context.EmptyDepositoSet.Where(x => x.IDDeposito == deposito.ID).Select(x => x.IDUbicacionDefault).FirstOrDefault();

            if (!idubicacionStockData.HasValue)
                throw new EntityNotFoundException(typeof(Deposito), deposito.ID);

            List<SKUComponente> SkusComponentes = Context.EmptySKUComponenteSet.Where(x => x.IDCompuesto == skuEmpresa.ID).ToList();

            // A SKU with no component rows is not a pack, so it is rejected before any movement is
            // created.
            if (SkusComponentes.IsEmpty())
                throw new BusinessException(string.Format(ExceptionsMsgs.SKUNotPack), ExceptionType.Business);

            TipoMovimientoStock tipoMov = GetTipoMovimientoAperturaPack(abrirPack);
            // The pack and component movements share one timestamp, which keeps them together as a
            // single operation.
            DateTime now = DateTime.Now;

            CreateMovimientosStock(skuEmpresa, tipoMov.GetEntityID(), new EntityID<DepositoUbicacion>(idubicacionStockData.Value), CantidadAMover * -1, null, now, observaciones);

            foreach (var skuPack in SkusComponentes)
            {
                CreateMovimientosStock(new EntityID<SKUEmpresa>(skuPack.IDComponente), tipoMov.GetEntityID(), new EntityID<DepositoUbicacion>(idubicacionStockData.Value), CantidadAMover * (decimal)skuPack.Cantidad, null, now, observaciones);
            }
        }

        #endregion
    }
}
