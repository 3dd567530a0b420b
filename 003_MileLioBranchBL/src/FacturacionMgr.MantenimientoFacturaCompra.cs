/*
 * Rewrites a stored purchase invoice from an edited copy. MantenimientoFacturaCompra is the entry
 * point. It requires an open cash session, saves supplier prices, marks cheques used as payment as
 * deposited, and copies header fields onto the stored invoice. It then runs the rebuild steps in a
 * fixed order. Stock is reversed first, while the old lines are still stored; then lines, due
 * dates and payment methods are deleted and replaced, cash movements are reversed and recreated,
 * and new stock movements are generated. All steps share the manager's Context, and apart from the
 * supplier prices, which are saved at once, changes are only applied to it.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
        #region Editar Factura

            /// <summary>
            /// Reverses the stock effect of the stored invoice. Each stock movement linked to the
            /// document keeps its document name in Observaciones and loses its Documento link, and
            /// the first location seen for each SKU is remembered. Then every stored line whose SKU
            /// had a movement gets an outgoing movement of its quantity at that location. Lines of
            /// SKUs without a prior movement produce no reversal.
            /// </summary>
            private void ModificarStockAnteriorFacturaCompra(FacturaCompra factAnterior, FacturaCompra factNueva, FacturaCompraSelectionData factData)
        {
            var stockmgr = new StockCommonMgr(Context, CallerUser, Sucursal.Empresa, Sucursal);

            var lineasFactOld = Context.EmptyFacturaCompraLineaSet.Where(x => x.IDFacturaCompra == factData.ID).ToList();
            var movs = new List<MovimientoStock>(factNueva.LineasReales.Count);
            var DicIdSkuUbicacion = new Dictionary<long, long>();

            var listaMovs = Context.EmptyMovimientoStockSet.Where(x => x.IDDocumento == factData.ID).ToList();
            foreach (var movStock in listaMovs)
            {
                    // The name must be read here, before Documento is cleared on the next line.
                    movStock.Observaciones = "(* " + movStock.Documento.Nombre + ")";
                    movStock.Documento = null;

                    // When one SKU has movements at several locations, the first one returned
                    // wins; e.g. movements for SKU 7 at locations 3 then 5 map 7 to 3.
                    if (!DicIdSkuUbicacion.ContainsKey(movStock.IDSKUEmpresa))
                    {
                        DicIdSkuUbicacion.Add(movStock.IDSKUEmpresa, movStock.IDUbicacion);
                    }
                    Context.ApplyChanges(movStock);
                }

            foreach (var facturaLinea in lineasFactOld)
            {
                // Two stored lines with the same SKU each get their own reversal, both at the
                // remembered location.
                if (DicIdSkuUbicacion.ContainsKey(facturaLinea.IDSKUEmpresa))
                {
                    // The new document type must carry an outgoing stock movement type; Value on
                    // an empty nullable throws InvalidOperationException.
                    stockmgr.CreateMovimientosStock(new EntityID<SKUEmpresa>(facturaLinea.IDSKUEmpresa),
                    new EntityID<TipoMovimientoStock>(factNueva.TipoDocumento.IDTipoMovimientoStockSalida.Value)
                    ,new EntityID<DepositoUbicacion>(DicIdSkuUbicacion[facturaLinea.IDSKUEmpresa]),
                    (decimal)facturaLinea.Cantidad, null, DateTime.Now,
                    "(Extorno Compra) (* Compra " + factNueva.SerieYNroInterno + ")");
                }
            }
        }

        /// <summary>
        /// Replaces the due dates. Stored rows for the invoice are marked for deletion and the
        /// stored invoice's in-memory collection is emptied. Each due date of the edited copy is
        /// then reparented to the invoice ID and attached.
        /// </summary>
        private void ModificarVencimientosFacturaCompra(FacturaCompra factAnterior, FacturaCompra factNueva, FacturaCompraSelectionData factData)
        {

            var lineasVencFactOld = Context.EmptyFacturaCompraVencimientoSet.Where(x => x.IDFacturaCompra == factData.ID).ToList();
            foreach (var facturaVenc in lineasVencFactOld)
            {
                Context.DeleteObject(facturaVenc);
            }

            factAnterior.Vencimientos.Clear();
            // Copying to a list first keeps the loop from enumerating the edited copy's live
            // collection while its items are attached.
            var listaVencimientosFactNueva = factNueva.Vencimientos.ToList();
            foreach (var facturaVencimientoCompra in listaVencimientosFactNueva)
            {
                facturaVencimientoCompra.IDFacturaCompra = factData.ID;
                Context.ApplyChanges(facturaVencimientoCompra);
            }

        }

        /// <summary>
        /// Same delete-and-replace pattern as the due dates, but new lines take the stored
        /// invoice's own ID rather than the ID from factData.
        /// </summary>
        private void ModificarFacturaCompraLineas(FacturaCompra factAnterior, FacturaCompra factNueva, FacturaCompraSelectionData factData)
        {
            var lineasFactOld = Context.EmptyFacturaCompraLineaSet.Where(x => x.IDFacturaCompra == factData.ID).ToList();
            foreach (var facturaLinea in lineasFactOld)
            {
                    Context.DeleteObject(facturaLinea);
                }
            
            factAnterior.Lineas.Clear();
            var listaLineasFactNueva = factNueva.Lineas.ToList();
            foreach (var fact in listaLineasFactNueva)
            {
                fact.IDFacturaCompra = factAnterior.ID;
                Context.ApplyChanges(fact);            
            }
        }

        /// <summary>
        /// Deletes the stored payment methods and attaches the edited copy's ones under the invoice
        /// ID. Unlike lines and due dates, the stored invoice's MediosPago collection is not
        /// cleared here.
        /// </summary>
        private void ModificarMedioPagoFacturaCompra(FacturaCompra factAnterior, FacturaCompra factNueva, FacturaCompraSelectionData factData)
        {
            var lineasMPFactOld = Context.EmptyFacturaCompraMedioPagoSet.Where(x => x.IDFacturaCompra == factData.ID).ToList();
            foreach (var facturaLinea in lineasMPFactOld)
            {
                Context.DeleteObject(facturaLinea);
            }

            var trackCollectionMP = new TrackableCollection<FacturaCompraMedioPago>();
            var listaMPFactNueva = factNueva.MediosPago.ToList();
            foreach (var fmp in listaMPFactNueva)
            {
                trackCollectionMP.Add(fmp);
            }
            foreach (var facturaMPCompra in trackCollectionMP)
            { 
                facturaMPCompra.IDFacturaCompra = factData.ID;
                Context.ApplyChanges(facturaMPCompra);
            }


       
        }

        /// <summary>
        /// Reverses the invoice's old cash movements and books one new movement per payment in
        /// nuevosMP into the POS accumulating cash box. The document type must be set and must
        /// carry a cash movement type; otherwise it throws before anything is changed.
        /// </summary>
        public void EditarFacturaMovimientoCaja(FacturaCompra factNueva,  FacturaCompraSelectionData factData, List<FacturaCompraMedioPago> nuevosMP)
        {

            // The query is deferred, so it only runs when the loop below enumerates it, and never
            // runs if no rebuild happens.
            var movCajaCompraOld = Context.EmptyMovimientoCajaSet.Where(x => x.IDDocumento == factData.ID);
                if (factNueva.TipoDocumento == null)
                    throw new ArgumentNullException("tipoDocFactura");

                var tipoMovCajaCompra = factNueva.TipoDocumento.IDTipoMovimientoCaja;
                if (tipoMovCajaCompra == null)
                {
                    throw new ErrorDeProgramacionException(StringUtils.FormatString("TipoDocFactura.IDTipoMovimientoCaja.HasValue!!! en " +
                    "GenerateMovimientosDeCajaFactura. Asegurese que el tipo de documento {0} está configurado" +
                    " con MUEVE CAJA = SI "
                    , factNueva.TipoDocumento.Nombre));
                }


                // Cash movements are rebuilt only when the new invoice has payment methods
                // other than vouchers; otherwise the old cash movements are left untouched.
                if (factNueva.IFacturaMediosPagoSinVales.Any())
                {
                   
                    foreach (var movVenta in movCajaCompraOld)
                    {
                        // Only live positive movements are reversed; already reversed ones and
                        // zero or negative amounts are skipped, so a second edit does not reverse
                        // the same movement again.
                        if (!movVenta.Extornado && movVenta.Monto > 0)
                        {
                            ExtornarMovimientoCaja(new EntityID<MovimientoCaja>(movVenta.ID)
                                , "(Extorno Compra)(* Compra " + factNueva.SerieYNroInterno + ")", true);
                            movVenta.Extornado = true;
                            // Unlinking the reversed movement from the document keeps it out of
                            // this query on later edits, and the description keeps the series and
                            // number from factData for reference.
                            movVenta.IDDocumento = null;
                            movVenta.Descripcion = "(*" + factData.SerieYNroInterno + ")";
                            Context.ApplyChanges(movVenta);
                        }
                    }




                    foreach (FacturaCompraMedioPago medioPago in nuevosMP)
                    {
                        // Amount, currency, rate and payment type come from the payment.
                        // IDCajaAcumula.Value throws if the POS has no accumulating cash box.
                        var movCaja = new MovimientoCaja
                        {
                            IDTipoMovimientoCaja = (long)factNueva.TipoDocumento.IDTipoMovimientoCaja,
                            IDDocumento = factData.ID,
                            Descripcion = "Compra " + factNueva.SerieYNroInterno,
                            IDCaja = Pos.IDCajaAcumula.Value,
                            IDMoneda = medioPago.ReferenceID(x => x.Moneda),
                            Monto = medioPago.Monto,
                            Documento = factNueva.Documento,
                            IDTipoMedioPago = medioPago.IDTipoMedioPago,
                            FechaHora = DateTime.Now,
                            Extornado = false,
                            Manual = false,
                            Cotizacion = medioPago.ValorCotizacion
                        };
                        Context.ApplyChanges(movCaja);
                    }
                }
        }


        #endregion
        /// <summary>
        /// Keeps the supplier's price list in line with the invoice, in the invoice currency.
        /// Prices are loaded once for the distinct products on the lines, then matched per line by
        /// SKU. With no match, a new price dated today is added; when the first match's cost
        /// differs, that price is updated. For example, a stored cost of 10 and a unit price of
        /// 12.50 update the cost to 12.50, while a unit price of 10 leaves it alone. Invoices
        /// without a supplier are skipped.
        /// </summary>
        private void GuardarPreciosProveedorDeFactura(FacturaCompra fCompra)
        {
            if (!fCompra.IDProveedor.HasValue)
                return;
            var productosEmp = fCompra.Lineas.Select(x => x.IDSKUProductoTMP).Distinct().ToList();
            List<PrecioProveedor> preciosActuales = Context.EmptyPrecioProveedorSet
                .Where(x => x.IDProveedor == fCompra.IDProveedor && productosEmp.Contains(x.IDProductoEmpresa) && x.IDMoneda == fCompra.IDMoneda)
                .ToList();
            foreach (var lineaActual in fCompra.Lineas)
            {
                List<PrecioProveedor> query = preciosActuales.Where(x => x.IDSKUEmpresa == lineaActual.IDSKUEmpresa).ToList();
                if (!query.Any())
                {
                    PrecioProveedor nuevoPrecioProveedor = new PrecioProveedor
                    {
                        IDProveedor = fCompra.IDProveedor.Value,
                        IDSKUEmpresa = lineaActual.IDSKUEmpresa,
                        IDMoneda = fCompra.IDMoneda.Value,
                        Costo = lineaActual.PrecioUnitario,
                        Fecha = DateTime.Today.Date,
                        IDProductoEmpresa = lineaActual.IDSKUProductoTMP
                    };
                    Context.ApplyChanges(nuevoPrecioProveedor);
                }
                else if (lineaActual.PrecioUnitario != query.First().Costo)
                {
                    PrecioProveedor preciosActual = query.First();
                    preciosActual.Costo = lineaActual.PrecioUnitario;
                    Context.ApplyChanges(preciosActual);
                }
            }
            // Saves immediately, so these price changes are committed before the rest of the
            // invoice edit is applied.
            Context.SaveChanges();
        }
        #region Mantenimiento factura de Compra

        /// <summary>
        /// Entry point of the edit: factData.ID identifies the stored invoice, fCompra carries the
        /// edited values, and deposito picks the stock deposit, defaulting to the branch sales
        /// deposit.
        /// </summary>
        internal void MantenimientoFacturaCompra(FacturaCompra fCompra, TipoDocumento tipoDoc, FacturaCompraSelectionData factData , Deposito deposito  = null)
        {

            var factAnterior = Context.EmptyFacturaCompraSet.Where(x => x.IDDocumento == factData.ID).FirstOrDefault();

            //Documento
            fCompra.TipoDocumento = tipoDoc;
            

            //veo si hay una caja abierta
            var arqueoCaja = GetAperturaCajaActual();
            // Editing needs an open cash session; its ID is stamped on the stored invoice below.
            if (arqueoCaja == null)
                throw new ErrorDeProgramacionException("La Caja está cerrada");
                          
            GuardarPreciosProveedorDeFactura(fCompra);

            //Actualizó lo necesario
            factAnterior.IDArqueoApertura = arqueoCaja.Item1.ID;
            factAnterior.Dato4 = "FACTURA_MANUAL";

            //para el stock, si no se pasó ningún depósito particular, se asume Ventas
            var d = deposito == null ? Sucursal.DepositoVentas : deposito;



            //Cierro los cheques
            List<FacturaCompraMedioPago> facturaMPChequeList = fCompra.MediosPago.Where(x => x.ChequeIDBanco.HasValue).ToList();
            var chequesRecibidos = new TrackableCollection<ChequeRecibido>();
            foreach (FacturaCompraMedioPago fcmp in facturaMPChequeList)
            {
                // Cheques are found among the received cheques by bank and number, and each one
                // gets today's date as its deposit date.
                var chequeRecibido = Context.ChequesRecibidosSet.Where(x => x.ChequeIDBanco == fcmp.ChequeIDBanco && x.ChequeNumero == fcmp.ChequeNumero).FirstOrDefault();
                // no creo el cheque acá. se recibe por NP cuando el pago es por medio de cheque
                chequeRecibido.FechaDeposito = DateTime.Now;
                // Every cheque is collected, so all of them stay linked to the invoice.
                chequesRecibidos.Add(chequeRecibido);
            }
            // With no cheque payments, the stored invoice's cheque link is left as it was.
            if (chequesRecibidos.Count > 0)
                factAnterior.Cheque_Recibido = chequesRecibidos;

            factAnterior.RatioCostoPlaza = fCompra.RatioCostoPlaza;
            factAnterior.Descuento1 = fCompra.Descuento1;
            factAnterior.Descuento2 = fCompra.Descuento2;
            factAnterior.IDProveedor = fCompra.IDProveedor;

            factAnterior.EmisorEmpresa = fCompra.EmisorEmpresa;
            factAnterior.EmisorNumRegImpositivo = fCompra.EmisorNumRegImpositivo;
            factAnterior.EmisorDireccion = fCompra.EmisorDireccion;

            factAnterior.FechaVencimiento = fCompra.FechaVencimiento;
            factAnterior.FechaDocumento = fCompra.FechaDocumento;
            factAnterior.ValorCotizacion = fCompra.ValorCotizacion;
            factAnterior.Monto = fCompra.Monto;

            factAnterior.TotalImpuestos = fCompra.TotalImpuestos;
            factAnterior.TotalDescuentos = fCompra.TotalDescuentos;
            factAnterior.TotalFinalIvaIncl = fCompra.TotalFinalIvaIncl;
            factAnterior.ImportePendiente = fCompra.ImportePendiente;
            factAnterior.IDTerminoPago =fCompra.IDTerminoPago;
            factAnterior.IDMoneda = fCompra.IDMoneda;

            factAnterior.IDTipoDocumento = fCompra.IDTipoDocumento;

            // This payment snapshot is taken before the rebuild steps run, and it is what the cash
            // step books.
            var listMedioPago = fCompra.MediosPago.ToList();
            // Order matters: the stock reversal reads the stored lines, so it runs before
            // ModificarFacturaCompraLineas deletes them.
            ModificarStockAnteriorFacturaCompra(factAnterior,fCompra, factData);
            ModificarFacturaCompraLineas(factAnterior, fCompra, factData);
            ModificarVencimientosFacturaCompra(factAnterior, fCompra, factData);
            ModificarMedioPagoFacturaCompra(factAnterior, fCompra, factData);
            EditarFacturaMovimientoCaja(fCompra,  factData,listMedioPago);
            // New stock movements are generated for the updated stored invoice into deposit d,
            // after the old quantities have been reversed.
            GenerateMovimientosStockFactura(factAnterior, tipoDoc, d);
            // The header changes are attached last, after all the child rows.
            Context.ApplyChanges(factAnterior);
        }


        #endregion
    }
}
