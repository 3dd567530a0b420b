/*
 * Records the side effects of a saved invoice or delivery note: loyalty point movements with card
 * expiry updates, stock movements per line, and cash movements per payment method. A static check
 * also reports whether any tax rate nets to a negative amount. The loyalty and stock paths queue
 * their entities on the shared Context through ApplyChanges or StockCommonMgr, while cash
 * movements go through CreateMovimientoCaja. Stock and cash generation both depend on flags and
 * movement-type IDs configured on the TipoDocumento they receive.
 */
namespace MileLio.Branch.BL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MileLio.Commons.Interfaces;
    using MileLio.Commons;
    using MileLio.Commons.Exceptions;
    using MileLio.Common.BL;
    using MileLio.Entities;
    using MileLio.Commons.Utils;
    using MileLio.Commons.Properties;
    using MileLio.Common;
    using System.Data;


	public partial class FacturacionMgr : BranchBLManager
    {
        /// <summary>
        /// Adds a signed number of points to the card, records a loyalty movement for the document
        /// and may push the card's expiry date forward. The movement type comes from esGeneracion,
        /// not from the sign of puntosASumar.
        /// </summary>
        private void SumarPuntosTarjetaFidelizacion(FidelizacionCliente tarjetaFidelizacionCliente, Factura Documento, decimal puntosASumar, bool esGeneracion)
        {
            // A null document throws before the card is modified or anything is queued.
            if (Documento == null)
                throw new ArgumentNullException("idDocumento");
            // Zero points return early, so no movement row is written and the expiry date is not
            // touched.
            if (puntosASumar == (decimal)0)
                return;

            // Tracking starts before Puntos and Vencimiento change, so the ApplyChanges call at
            // the end sends both changes.
            tarjetaFidelizacionCliente.StartTracking();
            tarjetaFidelizacionCliente.Puntos += puntosASumar;

            // The movement stores the same signed amount added to the card, so usage rows carry
            // negative points.
            MovimientoFidelizacion movimientoFidelizacion = new MovimientoFidelizacion()
            {
                Factura = Documento,
                IDCliente = tarjetaFidelizacionCliente.IDClienteRetail,
                IDFidelizacionCliente = tarjetaFidelizacionCliente.IDFidelizacionCliente,
                Fecha = DateTime.Now,
                Puntos = puntosASumar,
                IDEmpresa = Sucursal.IDEmpresa,
                IDSucursal = Sucursal.IDSucursal,
                tTipoMovimiento = (esGeneracion) ? TipoMovimientoFidelizacion.Generar : TipoMovimientoFidelizacion.Usar
            };
            Context.ApplyChanges(movimientoFidelizacion);

            if (esGeneracion)
            {
                // Expiry is extended only for a positive earning with a configured day count above
                // zero.
                ParametroInst dias = new ConfiguracionCommonMgr(Context, this.CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.DIAS_VENCIMIENTO_GENERAR_PUNTOS, true);
                if (puntosASumar > (decimal)0 && dias != null)
                {
                    if (dias.GetInt() > 0)
                    {
                        DateTime nuevoVencimiento = DateTime.Today.AddDays(dias.GetInt());
                        // Keeps the later of today plus the configured days and the current
                        // expiry. With 30 days, a card expiring in 10 days moves to today+30,
                        // while one expiring in 60 days keeps its date. When Vencimiento is null
                        // the comparison is against today, and the new date always wins because
                        // days > 0, so Vencimiento.Value is never read on null.
                        tarjetaFidelizacionCliente.Vencimiento = (
                                (DateTime.Compare(nuevoVencimiento, (tarjetaFidelizacionCliente.Vencimiento.HasValue) ? tarjetaFidelizacionCliente.Vencimiento.Value : DateTime.Today) > 0) ? nuevoVencimiento : tarjetaFidelizacionCliente.Vencimiento.Value
                            );
                    }
                }
            }
            else
            {
                //USO PUNTOS
                ParametroInst dias = new ConfiguracionCommonMgr(Context, this.CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.DIAS_VENCIMIENTO_USAR_PUNTOS, true);
                // Usage reads its own day-count parameter and extends expiry only when points are
                // negative.
                if (puntosASumar < (decimal)0 && dias != null)
                {
                    if (dias.GetInt() > 0)
                    {
                        DateTime nuevoVencimiento = DateTime.Today.AddDays(dias.GetInt());
                        tarjetaFidelizacionCliente.Vencimiento = (
                                (DateTime.Compare(nuevoVencimiento, (tarjetaFidelizacionCliente.Vencimiento.HasValue) ? tarjetaFidelizacionCliente.Vencimiento.Value : DateTime.Today) > 0) ? nuevoVencimiento : tarjetaFidelizacionCliente.Vencimiento.Value
                            );
                    }
                }
            }
            // The card is applied after the movement, so both are queued on the same Context.
            Context.ApplyChanges(tarjetaFidelizacionCliente);
        }

        /// <summary>
        /// Returns true when the tax for at least one rate, after adjusting for discounts and
        /// vouchers, rounds to a negative amount.
        /// </summary>
        public static bool HayIvaNegativo(IFactura factura)
        {
            // When every real line shares one tax rate, the method returns false without computing
            // any sums. With no lines the later grouping is empty and also yields false.
            IEnumerable<decimal> impuestos = factura.LineasReales.Select(x => x.Impuesto).Distinct();
            if (impuestos.Count() == 1)
                return false;

            // Groups by rate, voucher flag and exchange rate. Voucher lines are converted by their
            // own rate over the invoice rate, for example 40/20 doubles their tax. Other lines are
            // scaled by the global discount, for example 10% turns 100 of tax into 90.
            var resumenImpuesto = factura.LineasReales.GroupBy(l => new
            {
                Tasa = l.Impuesto,
                EsValePago = l.IsVale || l.IsValeAutoGenerado || l.IsValeMedioPago,
                Cotizacion = (l is FacturaMedioPago) ? (l as FacturaMedioPago).ValorCotizacion : factura.ValorCotizacion
            }).Select(g => new
            {
                g.Key.Tasa,
                ImporteImpuesto = g.Sum(x => x.TotalImpuesto * ((g.Key.EsValePago) ? g.Key.Cotizacion / factura.ValorCotizacion : (decimal)(1 - (factura.DescuentoTotalPorcentajeSinConsiderarVales) / 100)))
            }).ToList();

            // Regroups by rate only, so voucher and non-voucher parts of the same rate offset each
            // other before the sign check.
            var resumenImpuestosFiltrado = resumenImpuesto.GroupBy(s => s.Tasa).Select(g => new
            {
                g.Key,
                SumaImpuestoImporte = g.Sum(x => x.ImporteImpuesto)
            }).ToList();

            // Rounding to two decimals first means a net of -0.004 counts as zero and is not
            // reported.
            var resumenImpuestosDebeMostrarse = resumenImpuestosFiltrado.Where(x => Math.Round(x.SumaImpuestoImporte, 2) < 0).ToList();

            if (resumenImpuestosDebeMostrarse.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Builds one stock movement per non-voucher line and creates them all in a single call,
        /// only when the document type moves stock.
        /// </summary>
        private void GenerateMovimientosStockFactura(IFactura factura, TipoDocumento tipoDocFactura, Deposito depositoFacturacion)
        {
            #region ================= MOVIMIENTOS STOCK. DEPENDIENTE DE LA FACTURA =========================
            // Generar los movimientos de stock asociados a esta factura solo en caso de que el tipo de documento así lo especifique
            if (tipoDocFactura.MueveStock)
            {
                // The company comes from Sucursal.Empresa.
                StockCommonMgr stockMgr = new StockCommonMgr(Context, CallerUser, Sucursal.Empresa, Sucursal);

                // The capacity is only a size hint, because voucher lines are filtered out below.
                List<MovimientoStock> movimientosStockFactura = new List<MovimientoStock>(factura.LineasReales.Count);
                // LineasReal = todas las lineas de factura sin incluir las que tienen seteado IsVale = true (esto no se guardan en la tabla SKU)
                foreach (IFacturaLinea linea in factura.LineasReales.Where(x => !x.IsVale))
                {
                    // Zero is a sentinel. Document types other than Factura and Remito leave it at
                    // zero and reach the exception below.
                    long idTipoMovimientoAUtilizar = 0;
                    // On an invoice, a positive quantity is an outflow and a negative one an
                    // inflow, and a return swaps them. A remito uses the opposite mapping. A
                    // chosen movement-type ID that is null makes .Value throw.
                    if (tipoDocFactura.Tipo == TipoDoc.Factura)
                    {
                        if (tipoDocFactura.EsDevolucion)
                            idTipoMovimientoAUtilizar = (linea.Cantidad > 0) ? tipoDocFactura.IDTipoMovimientoStockEntrada.Value : tipoDocFactura.IDTipoMovimientoStockSalida.Value;
                        else
                            idTipoMovimientoAUtilizar = (linea.Cantidad > 0) ? tipoDocFactura.IDTipoMovimientoStockSalida.Value : tipoDocFactura.IDTipoMovimientoStockEntrada.Value;
                    }
                    else if (tipoDocFactura.Tipo == TipoDoc.Remito)
                    {
                        if (tipoDocFactura.EsDevolucion)
                            idTipoMovimientoAUtilizar = (linea.Cantidad > 0) ? tipoDocFactura.IDTipoMovimientoStockSalida.Value : tipoDocFactura.IDTipoMovimientoStockEntrada.Value;
                        else
                            idTipoMovimientoAUtilizar = (linea.Cantidad > 0) ? tipoDocFactura.IDTipoMovimientoStockEntrada.Value : tipoDocFactura.IDTipoMovimientoStockSalida.Value;
                    }

                    if (idTipoMovimientoAUtilizar == 0)
                        throw new ErrorDeProgramacionException("No se pudo setear el idTipoMovimientoAUtilizar. El tipo de doc es: " + tipoDocFactura.Tipo.ToString());

                    // The quantity is stored as an absolute value because the direction lives in
                    // the movement type. A sale line of -2 gets the inflow type with Cantidad 2.
                    MovimientoStock movStock = new MovimientoStock()
                    {
                        Cantidad = (decimal)Math.Abs(linea.Cantidad),
                        IDTipoMovimiento = idTipoMovimientoAUtilizar,
                        Documento = (Documento)factura,
                        Fecha = DateTime.Now,
                        IDUsrResponsable = CallerUser.ID,
                        IDUbicacion = depositoFacturacion.IDUbicacionDefault.Value
                    };
                    // SKU and branch come from the concrete document type. Any other IFactura
                    // implementation leaves both unset.
                    if (factura is Factura)
                    {
                        movStock.IDSKUEmpresa = ((FacturaLinea)linea).IDSKUEmpresa; //<!-- Usar Factura para todos los tipos de doc
                        movStock.IDSucursal = ((Factura)factura).IDSucursal;
                    }
                    else if (factura is FacturaCompra)
                    {
                        movStock.IDSKUEmpresa = ((FacturaCompraLinea)linea).IDSKUEmpresa; // <!--- Usar FacturaCompra para los remitos.
                        movStock.IDSucursal = ((FacturaCompra)factura).IDSucursal;
                    }
                    movimientosStockFactura.Add(movStock);
                }

                // Nothing is created when MueveStock is false, and an empty list is passed when
                // every line is a voucher.
                stockMgr.CreateMovimientosStock(movimientosStockFactura);
            }
            #endregion
        }
        /// <summary>
        /// Creates cash movements for the document's payments: cash first, then every other defined
        /// type plus the Factura's voucher payments. It requires a cash movement type on the
        /// document type.
        /// </summary>
        private void GenerateMovimientosDeCajaFactura(IFactura factura, TipoDocumento tipoDocFactura, decimal vueltoMonedaLocal, decimal vueltoMonedaUSD)
        {
            TipoMedioPago tipoMedioPagoEfectivo;
            if (tipoDocFactura == null)
                throw new ArgumentNullException("tipoDocFactura");


            if (tipoDocFactura.IDTipoMovimientoCaja == null)
            {
                throw new ErrorDeProgramacionException(StringUtils.FormatString("TipoDocFactura.IDTipoMovimientoCaja.HasValue!!! en GenerateMovimientosDeCajaFactura. Asegurese que el tipo de documento {0} está configurado con MUEVE CAJA = SI ", tipoDocFactura.Nombre));
            }

            // With no non-voucher payments, one zero-amount cash movement is created in the
            // document's currency. If no cash payment type exists in the set, nothing is created.
            if (!factura.IFacturaMediosPagoSinVales.Any())
            {
                //Se genera un movimiento de caja en cero para que solucione el cálculo de denominación.
                TipoMedioPago tipoMP = Context.EmptyTipoMedioPagoSet.Where(x => x.tMedioPago == (int)TipoMPago.Efectivo).FirstOrDefault();
                if (tipoMP != null)
                {
                    MovimientoCaja m = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value,
                        Descripcion = "",
                        IDCaja = Pos.IDCajaAcumula.Value,
                        IDMoneda = ((Documento)factura).ReferenceID(x => x.Moneda),
                        Monto = 0,
                        IDTipoMedioPago = tipoMP.ID,
                        IDPlanPagos = null,
                        Documento = (Documento)factura,
                        FechaHora = DateTime.Now,
                        IDTipoDocVale = null,
                        FacturaMedioPago = null
                    };
                    this.CreateMovimientoCaja(m, false, false);
                }
            }
            else
            {
                // The cash payment type is looked up once and reused for every cash payment below.
                tipoMedioPagoEfectivo = Context.EmptyTipoMedioPagoSet.Where(x => x.tMedioPago == (int)TipoMPago.Efectivo).FirstOrDefault();
                var efectivo = factura.IFacturaMediosPagoSinVales.Where(x => x.TipoMPago == TipoMPago.Efectivo).ToList();
                // One movement per cash payment. Only these calls pass the payment's exchange rate
                // to CreateMovimientoCaja.
                efectivo.ForEach(mp =>
                {
                    MovimientoCaja m = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value,
                        Descripcion = mp.Descripcion,
                        IDCaja = Pos.IDCajaAcumula.Value,
                        Monto = mp.Monto,
                        IDTipoMedioPago = tipoMedioPagoEfectivo.ID,
                        Documento = (Documento)factura,
                        FechaHora = DateTime.Now,
                        IDTipoDocVale = null,
                    };

                    // Only sales payments are linked back through FacturaMedioPago and carry a
                    // card payment plan. Purchase payments take just their currency.
                    if (mp is FacturaMedioPago)
                    {
                        m.IDMoneda = ((FacturaMedioPago)mp).ReferenceID(x => x.Moneda);
                        m.IDPlanPagos = ((FacturaMedioPago)mp).IDTarjetaCreditoPlanPagos;
                        m.FacturaMedioPago = (FacturaMedioPago)mp;
                    }
                    else if (mp is FacturaCompraMedioPago)
                    {
                        m.IDMoneda = ((FacturaCompraMedioPago)mp).ReferenceID(x => x.Moneda);
                        m.IDPlanPagos = null;
                        m.FacturaMedioPago = null;
                    }

                    this.CreateMovimientoCaja(m, false, false, mp.ValorCotizacion);
                });


                //Diferente de efectivo
                var medioPagoVariosExceptoEfectivo = factura.IFacturaMediosPagoSinVales.Where(x => x.TipoMPago != TipoMPago.Efectivo && x.TipoMPago != TipoMPago.Sindefinir).ToList();

                //Se agregan los vales. Pero los mov de caja, para denominación, no se generan en este sistema sino en el central
                // porque existe la posibilidad que el mismo nro no tenga la cantidad suficiente de stock en el local en el que se quiere usar.
                // Y no se generan con estado vale no usado por el flujo normal de los demás movimientos de caja.
                if (factura is Factura)
                {
                    // Voucher payments are not in IFacturaMediosPagoSinVales, so for a Factura
                    // they are taken from MediosPago and handled with the non-cash group.
                    medioPagoVariosExceptoEfectivo.AddRange(((Factura)factura).MediosPago.Where(x => x.IsVale));
                }
                medioPagoVariosExceptoEfectivo.ForEach(mp =>
                {
                    MovimientoCaja m = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = tipoDocFactura.IDTipoMovimientoCaja.Value,
                        Descripcion = mp.Descripcion,
                        IDCaja = Pos.IDCajaAcumula.Value,
                        Monto = mp.Monto,
                        Documento = (Documento)factura,
                        FechaHora = DateTime.Now,
                    };


                    if (mp is FacturaMedioPago)
                    {
                        m.IDMoneda = ((FacturaMedioPago)mp).ReferenceID(x => x.Moneda);
                        m.IDPlanPagos = ((FacturaMedioPago)mp).IDTarjetaCreditoPlanPagos;
                        // A payment without a payment type is recorded with ID 0.
                        m.IDTipoMedioPago = ((FacturaMedioPago)mp).IDTipoMedioPago ?? 0;
                        // For voucher payments the voucher document type comes from the persisted
                        // Vale when present, otherwise from ValeTemp. Other types get null.
                        m.IDTipoDocVale = (mp.TipoMPago == TipoMPago.Vales) ? ((FacturaMedioPago)mp).Vale?.IDTipoDocumento ?? ((FacturaMedioPago)mp).ValeTemp.IDTipoDocumento : (long?)null;
                        m.NroComprobante = ((FacturaMedioPago)mp).TarjetaCreditoNroTicket;
                        m.FacturaMedioPago = (FacturaMedioPago)mp;
                    }
                    else if (mp is FacturaCompraMedioPago)
                    {
                        m.IDMoneda = ((FacturaCompraMedioPago)mp).ReferenceID(x => x.Moneda);
                        m.IDPlanPagos = null;
                        m.IDTipoMedioPago = ((FacturaCompraMedioPago)mp).IDTipoMedioPago;
                        m.IDTipoDocVale = null;
                        m.NroComprobante = null;
                        m.FacturaMedioPago = null; //Siempre null, esto se usaba para obtener el idfacturamediopago para los vales y hacer la asociacion después.
                    }
                    // Unlike cash movements, these are created without passing an exchange rate.
                    this.CreateMovimientoCaja(m, false, false);
                });
            }
        }
    }
}
