/*
 * Saves a manual purchase invoice and builds the cash and stock movements that go with it.
 * GuardarFacturaCompra starts change tracking, records supplier prices for products the supplier
 * has no price for yet, and ties the invoice to the POS's open cash session. It then generates
 * cash movements, then stock movements, and finally applies the invoice to the context. The two
 * Generate methods are public and take IFactura, so they work for sale invoices (Factura) and
 * purchase invoices (FacturaCompra), branching on the concrete type where fields differ.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr:BLManager
    {
        /// <summary>
        /// Throws ErrorDeProgramacionException when the POS has no open cash session; by then the
        /// supplier prices are already committed.
        /// </summary>
        internal void GuardarFacturaCompra(FacturaCompra fCompra, TipoDocumento tipoDoc, Sucursal sucursal, POS pPOS)
        {
            // Tracking starts before any field is set, so IDArqueoApertura, Dato4 and the
            // generated movements are picked up as changes when ApplyChanges runs at the end.
            fCompra.StartTracking();
            // This call runs its own SaveChanges, so the new prices persist even if the
            // closed-cash check below throws.
            this.GuardarPreciosProveedorDeFactura(fCompra);
            Tuple<EntityID<ArqueoCaja>, DateTime> aperturaActual = GetAperturaCajaActual(pPOS);
            if (aperturaActual == null)
                throw new ErrorDeProgramacionException("La Caja está cerrada");
            // Item1 of the tuple is the ID of the current cash opening (ArqueoCaja).
            fCompra.IDArqueoApertura = aperturaActual.Item1.ID; 
            fCompra.Dato4 = "FACTURA_MANUAL";
            // Stock for a purchase is moved in the branch's sales deposit, at that deposit's
            // default location.
            Deposito depositoFacturacion = sucursal.DepositoVentas;
            this.GenerateMovimientosDeCajaFactura(fCompra, pPOS, tipoDoc,0m,0m);
            this.GenerateMovimientosStockFactura(fCompra, tipoDoc, depositoFacturacion);

            // No SaveChanges is called here, unlike in GuardarPreciosProveedorDeFactura.
            Context.ApplyChanges<FacturaCompra>(fCompra);
        }

        /// <summary>
        /// Adds one PrecioProveedor per distinct product on the invoice that has no price row for
        /// this supplier; prices that already exist are left unchanged. Returns with nothing saved
        /// when the invoice has no supplier.
        /// </summary>
        private void GuardarPreciosProveedorDeFactura(FacturaCompra fCompra)
        {
            if (!fCompra.IDProveedor.HasValue )
                return;
            List<long> iDProductoEmpresa = (from x in fCompra.Lineas
                                        select x.IDSKUProductoTMP).Distinct().ToList();
            // Only product IDs already priced for this supplier come back. For example, lines for
            // products 5, 5 and 7, with 7 already priced, give [7], so one new row is added for 5.
            List<long> iDsProductosEmpresaYaCargados = Context.EmptyPrecioProveedorSet.Where(x => x.IDProveedor == fCompra.IDProveedor && iDProductoEmpresa.Contains(x.IDProductoEmpresa)).Select(x => x.IDProductoEmpresa).ToList();
            foreach (FacturaCompraLinea fCLinea in fCompra.Lineas)
            {
                // The list is updated inside the loop, so two lines with the same new product
                // add a single price row.
                if (iDsProductosEmpresaYaCargados.Contains(fCLinea.IDSKUProductoTMP))
                {
                    continue;
                }
                // The cost is the line's unit price, dated today; IDMoneda.Value requires the
                // invoice to have a currency.
                PrecioProveedor pp = new PrecioProveedor()
                {
                    IDProveedor = fCompra.IDProveedor.Value, 
                    IDSKUEmpresa = fCLinea.IDSKUEmpresa, 
                    IDMoneda = fCompra.IDMoneda.Value,
                    Costo = fCLinea.PrecioUnitario,
                    Fecha = DateTime.Today.Date,
                    IDProductoEmpresa=fCLinea.IDSKUProductoTMP
                };
                Context.ApplyChanges<PrecioProveedor>(pp);
                iDsProductosEmpresaYaCargados.Add(fCLinea.IDSKUProductoTMP);
            }
            // Runs even when no row was added.
            Context.SaveChanges();
        }


        /// <summary>
        /// Builds one stock movement per real line that is not a vale and hands them all to
        /// StockCommonMgr in one call. Does nothing when the document type does not move stock.
        /// </summary>
        public void GenerateMovimientosStockFactura(IFactura factura, TipoDocumento tipoDocFactura, Deposito depositoFacturacion)
        {
            if (!tipoDocFactura.MueveStock) return;

            StockCommonMgr sMgr = new StockCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);
            List<MovimientoStock> movs = new List<MovimientoStock>(factura.LineasReales.Count);
            foreach (var linea in factura.LineasReales.Where(x => !x.IsVale))
            {
                // Zero means "not chosen" and is caught by the check below.
                long IDTipoMovimLinea = 0;
                // Direction depends on document kind, return flag and the sign of the quantity. A
                // sale with Cantidad 3 uses Salida; a sale return with 3 uses Entrada; a negative
                // quantity takes the opposite type in each case.
                if (tipoDocFactura.Tipo == TipoDoc.FacturaVenta)
                {
                    if (tipoDocFactura.EsDevolucion)
                        IDTipoMovimLinea = linea.Cantidad > 0 ? tipoDocFactura.IDTipoMovimientoStockEntrada.Value: tipoDocFactura.IDTipoMovimientoStockSalida.Value;
                    else
                        IDTipoMovimLinea = linea.Cantidad > 0 ? tipoDocFactura.IDTipoMovimientoStockSalida.Value : tipoDocFactura.IDTipoMovimientoStockEntrada.Value;
                }
                else if (tipoDocFactura.Tipo == TipoDoc.FacturaCompra)
                {
                    // Purchases mirror sales: a purchase of 3 uses Entrada, a purchase return of 3
                    // uses Salida.
                    if (tipoDocFactura.EsDevolucion)
                        IDTipoMovimLinea = linea.Cantidad > 0 ? tipoDocFactura.IDTipoMovimientoStockSalida.Value : tipoDocFactura.IDTipoMovimientoStockEntrada.Value;
                    else
                        IDTipoMovimLinea = linea.Cantidad > 0 ? tipoDocFactura.IDTipoMovimientoStockEntrada.Value : tipoDocFactura.IDTipoMovimientoStockSalida.Value;
                }
                // Any TipoDoc other than FacturaVenta or FacturaCompra leaves the ID at 0 and ends
                // here.
                if (IDTipoMovimLinea == 0)
                    throw new Commons.Exceptions.ErrorDeProgramacionException("No se pudo setear el idTipoMovimientoAUtilizar. El tipo de doc es: " + tipoDocFactura.Tipo.ToString());
                
                // Cantidad is the absolute value because the sign already picked the movement
                // type. For example, -2 on a sale becomes an Entrada of 2.
                MovimientoStock mov = new MovimientoStock()
                {
                    Cantidad = (Decimal) Math.Abs(linea.Cantidad),
                    IDTipoMovimiento = IDTipoMovimLinea,
                    Documento = (Documento)factura,
                    Fecha = DateTime.Now,
                    IDUsrResponsable = this.CallerUser.ID,
                    IDUbicacion = depositoFacturacion.IDUbicacionDefault.Value
                };
                // SKU and branch are read from the concrete invoice type; any other IFactura
                // leaves them unset.
                if (factura is Factura)
                {
                    mov.IDSKUEmpresa = ((FacturaLinea)linea).IDSKUEmpresa;
                    mov.IDSucursal = ((Factura)factura).IDSucursal;
                }
                else if (factura is FacturaCompra)
                {
                    mov.IDSKUEmpresa = ((FacturaCompraLinea)linea).IDSKUEmpresa;
                    mov.IDSucursal = ((FacturaCompra)factura).IDSucursal;
                }
                movs.Add(mov);
            }
            sMgr.CreateMovimientosStock(movs);
        }

        /// <summary>
        /// With no payment methods besides vales, records a single zero-amount cash movement.
        /// Otherwise it creates cash payments first, then the other payment methods; for sales it
        /// also adds vales, and it skips NoAplicado payments.
        /// </summary>
        public void GenerateMovimientosDeCajaFactura(IFactura factura, POS Pos, TipoDocumento tipoDocFactura, decimal vueltoMonedaLocal, decimal vueltoMonedaUSD)
        {
            if (tipoDocFactura == null)
                throw new ArgumentNullException("tipoDocFactura");
            // Every movement below takes its type from this field, so it must be configured.
            if (!tipoDocFactura.IDTipoMovimientoCaja.HasValue)
            {
                throw new ErrorDeProgramacionException(StringUtils.FormatString("TipoDocFactura.IDTipoMovimientoCaja.HasValue!!! en GenerateMovimientosDeCajaFactura. Asegurese que el tipo de documento {0} está configurado con MUEVE CAJA = SI ", tipoDocFactura.Nombre));
            }
            // The zero-amount movement is made only when an Efectivo payment type exists;
            // otherwise nothing is recorded.
            if (!factura.IFacturaMediosPagoSinVales.Any())
            {
                TipoMedioPago tipoMedioPagoEfectivo = Context.EmptyTipoMedioPagoSet.Where(x => x.tMedioPago == (long)TipoMPago.Efectivo).FirstOrDefault();
                if (tipoMedioPagoEfectivo != null) // Puesto que si la factura no tiene ningun medio de pago, se asume que el medio de pago es EFECTIVO. 
                {
                    // Currency comes from the invoice itself, since there is no payment to read it
                    // from.
                    MovimientoCaja pmc = new MovimientoCaja() { IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value, Descripcion = "", IDCaja = Pos.IDCajaAcumula.Value, IDMoneda = IDsHelper.ReferenceID<Documento, Moneda>((Documento)factura, x => x.Moneda), Monto = 0, IDTipoMedioPago = tipoMedioPagoEfectivo.ID, IDPlanPagos = null, Documento = (Documento)factura, FechaHora = System.DateTime.Now, IDTipoDocVale = null, FacturaMedioPago = null };
                    CreateMovimientoCaja(pmc, Pos, false, false);
                }
            }
            else
            {
                // All cash payments share the Efectivo payment type looked up here.
                var tipoMedioPagoEfectivo = Context.EmptyTipoMedioPagoSet.Where(x => x.tMedioPago == (long)TipoMPago.Efectivo).FirstOrDefault();
                var mppEfectivo = factura.IFacturaMediosPagoSinVales.Where(x => x.TipoMPago == TipoMPago.Efectivo).ToList();
                mppEfectivo.ForEach(mp =>
                {
                    MovimientoCaja pmc = new MovimientoCaja() { IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value, Descripcion = mp.Descripcion, IDCaja = Pos.IDCajaAcumula.Value, Monto =  mp.Monto, IDTipoMedioPago = tipoMedioPagoEfectivo.ID, Documento = (Documento)factura, FechaHora = System.DateTime.Now, IDTipoDocVale = null };
                    if (mp is FacturaMedioPago)
                    {
                        pmc.IDMoneda = IDsHelper.ReferenceID<FacturaMedioPago, Moneda>(((FacturaMedioPago)mp), x => x.Moneda);
                        pmc.IDPlanPagos = ((FacturaMedioPago)mp).IDTarjetaCreditoPlanPagos;
                        pmc.FacturaMedioPago = (FacturaMedioPago)mp;
                    }
                    else if (mp is FacturaCompraMedioPago)
                    {
                        pmc.IDMoneda = IDsHelper.ReferenceID<FacturaCompraMedioPago, Moneda>(((FacturaCompraMedioPago)mp), x => x.Moneda);
                        pmc.IDPlanPagos = null;
                        pmc.FacturaMedioPago = null;
                    }
                    // Only cash movements pass the payment's exchange rate (ValorCotizacion) to
                    // CreateMovimientoCaja.
                    CreateMovimientoCaja(pmc, Pos, false, false, mp.ValorCotizacion);
                });

                // NoAplicado payments are excluded here and in the cash loop above, so they
                // produce no cash movement.
                var mediosPago = factura.IFacturaMediosPagoSinVales.Where(x => x.TipoMPago != TipoMPago.Efectivo && x.TipoMPago != TipoMPago.NoAplicado).ToList();
                
                // aca agrego los vales como registros de movimientos de caja, a fin de que el efectivo genere, en caso correspondiente, un vuelto si recibo el vale!!!
                if (factura is Factura)
                {
                    // si es una venta incluyo los vales como cobro de los mismos
                    mediosPago.AddRange(((Factura)factura).MediosPago.Where(x => x.IsVale));
                }
                mediosPago.ForEach(mp =>
                {
                    MovimientoCaja pmc = new MovimientoCaja() { IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value, Descripcion = mp.Descripcion,  IDCaja = Pos.IDCajaAcumula.Value, Monto = mp.Monto, Documento = (Documento)factura, FechaHora = System.DateTime.Now };
                    if (mp is FacturaMedioPago)
                    {
                        pmc.IDMoneda = IDsHelper.ReferenceID<FacturaMedioPago, Moneda>(((FacturaMedioPago)mp), x => x.Moneda);
                        pmc.IDPlanPagos = ((FacturaMedioPago)mp).IDTarjetaCreditoPlanPagos;
                        // A sale payment with no payment type is stored with type 0.
                        pmc.IDTipoMedioPago = ((FacturaMedioPago)mp).IDTipoMedioPago ?? 0;
                        // For a gift voucher, the document type comes from the linked Vale, or
                        // from ValeTemp when no Vale is set yet; other payment types get null.
                        pmc.IDTipoDocVale = mp.TipoMPago == TipoMPago.ValeDeRegalo ? ((((FacturaMedioPago)mp).Vale != null) ? ((FacturaMedioPago)mp).Vale.IDTipoDocumento : ((FacturaMedioPago)mp).ValeTemp.IDTipoDocumento) : (long?)null;
                        pmc.NroComprobante = ((FacturaMedioPago)mp).TarjetaCreditoNroTicket;
                        pmc.FacturaMedioPago = (FacturaMedioPago)mp;
                    }
                    else if (mp is FacturaCompraMedioPago)
                    {
                        // Purchase payments carry no card plan, voucher, ticket number or
                        // sale-payment link.
                        pmc.IDMoneda = IDsHelper.ReferenceID<FacturaCompraMedioPago, Moneda>(((FacturaCompraMedioPago)mp), x => x.Moneda);
                        pmc.IDPlanPagos = null;
                        pmc.IDTipoMedioPago = ((FacturaCompraMedioPago)mp).IDTipoMedioPago;
                        pmc.IDTipoDocVale = null;
                        pmc.NroComprobante = null;
                        pmc.FacturaMedioPago = null;
                    }
                    CreateMovimientoCaja(pmc, Pos, false, false);
                });
            }
        }
    }
}
