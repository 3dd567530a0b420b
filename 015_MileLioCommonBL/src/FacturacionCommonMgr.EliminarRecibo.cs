/*
 * Deletes a receipt and undoes what it did to the rest of the data. The receipt is loaded with its
 * payment lines, and deletion is refused if its on-account credit was used elsewhere or its lines
 * don't add up to its total. Next it returns loyalty points, resets cheques, and adds the paid
 * amounts back to the invoices, purchase invoices or receipts it settled, deleting each payment
 * line. Each related cash movement is then offset by a negated one, and the receipt is deleted
 * last. Every change is registered on the shared Context; no save call is made here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Throws ArgumentNullException for a null idRecibo and EntityNotFoundException when the
        /// receipt or POS can't be found. Throws BusinessException when the receipt can't be safely
        /// reversed.
        /// </summary>
        internal void DeleteRecibo(EntityID<Recibo> idRecibo, EntityID<POS> posID)
        {
            if (idRecibo == null) throw new ArgumentNullException("idRecibo");
            // Every navigation used later is loaded here in one query; the [0] form pulls each
            // installment payment's Vencimiento and VencimientoCompra.
            var reciboFromQuery =
                Context.EmptyReciboSet
                    .Include(x => x.DocumentosPagos)
                    .Include(x => x.VencimientosPagos[0].Vencimiento)
                    .Include(x => x.VencimientosPagos[0].VencimientoCompra)
                    .Include(x => x.TipoDocumento)
                    .Include(x => x.PagoEnRecibos)
                    .Include(x => x.MediosPago)
                    .FirstOrDefault(x => x.IDDocumento == idRecibo.ID);
            if (reciboFromQuery == null) throw new EntityNotFoundException(typeof(Recibo), idRecibo.ID);
            // Decides whether installment payments point at purchase invoices or sales invoices
            // when the paid document IDs are gathered.
            bool esReciboDeCompra = reciboFromQuery.TipoDocumento.Tipo == TipoDoc.ReciboDeCompra;
            // A snapshot of the receipt's header is serialized to XML while it still exists; the
            // same string goes into Dato6 of each original and each reversing cash movement.
            var element = new ReciboXML
                              {
                                  IDCliente = reciboFromQuery.IDCliente ?? 0,
                                  IDMoneda = reciboFromQuery.IDMoneda ?? 0,
                                  SerieInterna = reciboFromQuery.SerieInterna,
                                  NumeroInterno = reciboFromQuery.NumeroInterno,
                                  MontoTotal = reciboFromQuery.MontoTotal,
                              };
            var serializer = new XmlSerializer(element.GetType());
            var writer = new StringWriter();
            serializer.Serialize(writer, element);

            // A paid document may be a sales invoice, a purchase invoice or another receipt, so
            // one ID list is matched against all three sets below. Loading them up front lets the
            // loops find each one in memory.
            List<long> idsDocumentosPagos = reciboFromQuery.DocumentosPagos.Select(x => x.IDDocumentoPago).ToList();
            if (esReciboDeCompra)
            {
                idsDocumentosPagos.AddRange(reciboFromQuery.VencimientosPagos.Select(x => x.VencimientoCompra.IDFacturaCompra).Distinct().ToList());
            }
            else
            {
                idsDocumentosPagos.AddRange(reciboFromQuery.VencimientosPagos.Select(x => x.Vencimiento.IDFactura).Distinct().ToList());
            }
            List<Factura> listaFacturas = Context.EmptyFacturaSet.Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
            List<FacturaCompra> listaFacturasCompra = Context.EmptyFacturaCompraSet.Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
            List<Recibo> listaRecibos = Context.EmptyReciboSet.Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();

            reciboFromQuery.StartTracking();

            POS posFromQuery = Context.EmptyPOSSet.Where(x => x.IDPOS == posID.ID).FirstOrDefault();
            if (posFromQuery == null) throw new EntityNotFoundException(typeof(POS), posID.ID);

            // If other receipts have drawn on this receipt's on-account amount, deleting it would
            // leave them pointing at credit that no longer exists.
            if (reciboFromQuery.PagoEnRecibos.Any())
                throw new BusinessException(
                    String.Format("No se puede eliminar el Recibo {0}, el importe A Cuenta fue utilizado", reciboFromQuery.SerieYNroInterno), ExceptionType.Warning);


            decimal montoTotalDocPagos = reciboFromQuery.DocumentosPagos.SumIfAny(x => x.MontoPago * x.ValorCotizacion);
            decimal montoTotalVencPagos = reciboFromQuery.VencimientosPagos.SumIfAny(x => x.MontoPago * x.ValorCotizacion);
            // Each line's amount is converted by its ValorCotizacion, so the check compares in one
            // currency, with a tolerance of 0.2. For example, 500×1 + 300×2 + 0 pending against a
            // total of 1100.1 differs by 0.1 and passes, but against 1101 it differs by 0.9 and
            // throws.
            if (Math.Abs(montoTotalDocPagos + montoTotalVencPagos + reciboFromQuery.MontoPendienteAsignar - reciboFromQuery.MontoTotal) > 0.2m)
            {
                throw new BusinessException(String.Format("No se dispone de todos los documentos asociados para eliminar el Recibo {0}, realice esta operación desde mileLio Manager", reciboFromQuery.SerieYNroInterno), ExceptionType.Warning);
            }


            // [4722] Restaurar saldo de puntos fidelización
            foreach (ReciboMedioPago recibomp in reciboFromQuery.MediosPago)
            {
                // Only payment means tied to a loyalty card give points back.
                if (recibomp.TarjetaFidIDFidelizacionCliente != null)
                {
                    FidelizacionCliente fidC = Context.EmptyFidelizacionClienteSet
                        .Include(x => x.TarjetaFidelizacion)
                        .Where(x => x.IDFidelizacionCliente == recibomp.TarjetaFidIDFidelizacionCliente)
                        .FirstOrDefault();
                    // Points returned equal the loyalty payment's amount divided by the card's
                    // conversion rate, e.g. 1000 / 10 = 100 points, as SaveRecibo took them.
                    fidC.Puntos = fidC.Puntos + (recibomp.Monto / fidC.TarjetaFidelizacion.TasaConversionPuntosML);

                    Context.ApplyChanges(fidC);
                }
            }
            

            // ChequeNumero is converted to a number to match issued cheques; Convert.ToInt64
            // throws FormatException if it isn't numeric. An issued cheque found by number and
            // bank goes back to unused. If none is found, received cheques are matched by the
            // number as text.
            foreach (var cheque in reciboFromQuery.MediosPago.Where(x => x.IDChequeBanco.HasValue).ToList())
            {
                // [4924] buscar cheque propio
                long numeroCheque = Convert.ToInt64(cheque.ChequeNumero);
                ChequeEmitido chequeEmitido =
                    Context.ChequeEmitidoSet.Where(x => x.Numero == numeroCheque && x.IDBanco == cheque.IDChequeBanco).FirstOrDefault();

                if (chequeEmitido != null)
                {
                    chequeEmitido.Estado = EstadoChequeEmitido.SinUsar;
                    Context.ApplyChanges(chequeEmitido);
                }
                else
                {
                    List<ChequeRecibido> chequeRecibido =
                    Context.ChequesRecibidosSet.Where(x => x.ChequeNumero == cheque.ChequeNumero && x.ChequeIDBanco == cheque.IDChequeBanco).ToList();

                    if (chequeRecibido != null)
                    {
                        foreach (ChequeRecibido c in chequeRecibido)
                        {
                            // Received cheques tagged "RECIBO_COMPRA" are kept, with the tag and
                            // deposit date cleared; every other match is deleted.
                            if (c.Dato4 != null && c.Dato4.Equals("RECIBO_COMPRA"))
                            {
                                c.Dato4 = null;
                                c.FechaDeposito = null;
                                Context.ApplyChanges(c);
                            }
                            else
                            {
                                Context.DeleteObject(c);
                            }

                        }
                    }
                }

            }


            // The loop runs over a copy, so unlinking and deleting each payment line can't disturb
            // the enumeration.
            foreach (var docPago in reciboFromQuery.DocumentosPagos.ToList())
            {
                docPago.StartTracking();
                var factura = listaFacturas.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                var facturaCompra = listaFacturasCompra.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();

                // Another receipt is tried only when no invoice of either kind has the ID; if both
                // invoice kinds have it, the purchase invoice wins.
                if (factura == null && facturaCompra == null)
                {

                    var recibo = listaRecibos.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                    if (recibo == null) throw new EntityNotFoundException(typeof(Recibo), docPago.IDDocumentoPago);
                    recibo.StartTracking();
                    // The returned amount is |MontoPago + ImporteDescuento|; a payment of 90 with
                    // a discount of 10 gives back 100. Math.Abs makes the balance go up even for
                    // negative entries.
                    recibo.MontoPendienteAsignar += Math.Abs(docPago.MontoPago + docPago.ImporteDescuento);
                    Context.ApplyChanges(recibo);
                }
                else
                {
                    if (facturaCompra != null)
                    {
                        facturaCompra.StartTracking();
                        facturaCompra.ImportePendiente = facturaCompra.ImportePendiente + Math.Abs(docPago.MontoPago + docPago.ImporteDescuento);
                        Context.ApplyChanges(facturaCompra);
                    }
                    else
                    {
                        if (factura == null) throw new ErrorDeProgramacionException("Factura, FacturaCompra y Recibo no pueden ser null");
                        factura.StartTracking();
                        factura.ImportePendiente = factura.ImportePendiente + Math.Abs(docPago.MontoPago + docPago.ImporteDescuento);

                        Context.ApplyChanges(factura);
                    }

                }
                // Both navigation references are cleared before deletion, so the line is detached
                // from the paid document and from the receipt.
                docPago.DocumentoPago = null;
                docPago.Recibo = null;
                Context.DeleteObject(docPago);
            }

            // For each installment payment, the invoice gets its pending amount back and the
            // installment's paid amount drops by the same value. FechaSaldado is cleared because
            // the installment is no longer fully paid.
            foreach (var vencPago in reciboFromQuery.VencimientosPagos.ToList())
            {
                vencPago.StartTracking();
                FacturaCompra vencFacturaCompra = vencPago.VencimientoCompra == null ? null : listaFacturasCompra.Where(x => x.IDDocumento == vencPago.VencimientoCompra.IDFacturaCompra).FirstOrDefault();
                Factura vencFactura = vencPago.Vencimiento == null ? null : listaFacturas.Where(x => x.IDDocumento == vencPago.Vencimiento.IDFactura).FirstOrDefault();
                // If neither invoice was loaded, the installment can't be reversed, and the method
                // stops before anything else is changed for it.
                if (vencFactura == null && vencFacturaCompra == null)
                    throw new BusinessException(String.Format("No es posible eliminar un recibo que afecta facturas de otras sucursales conectado a la base local. Factura no encontrada Ref: {0}",
                        vencPago.Vencimiento.IDFactura), ExceptionType.Warning);
                if (vencFacturaCompra != null)
                {
                    vencFacturaCompra.StartTracking();
                    vencFacturaCompra.ImportePendiente = vencFacturaCompra.ImportePendiente + Math.Abs(vencPago.MontoPago + vencPago.ImporteDescuento);
                    vencPago.VencimientoCompra.MontoPago -= Math.Abs(vencPago.MontoPago + vencPago.ImporteDescuento);
                    vencPago.VencimientoCompra.FechaSaldado = null;
                    Context.ApplyChanges(vencFacturaCompra);
                    vencPago.VencimientoCompra = null;
                }
                else if (vencFactura != null)
                {
                    vencFactura.StartTracking();
                    vencFactura.ImportePendiente = vencFactura.ImportePendiente +
                                                   Math.Abs(vencPago.MontoPago + vencPago.ImporteDescuento);
                    vencPago.Vencimiento.MontoPago -= Math.Abs(vencPago.MontoPago + vencPago.ImporteDescuento);
                    vencPago.Vencimiento.FechaSaldado = null;
                    Context.ApplyChanges(vencFactura);
                    vencPago.Vencimiento = null;
                }
                vencPago.Recibo = null;
                Context.DeleteObject(vencPago);
            }

            // Cash movements are matched by the receipt's ID as IDDocumento.
            List<MovimientoCaja> movimientoCaja =
                Context.EmptyMovimientoCajaSet.Where(x => x.IDDocumento == reciboFromQuery.ID).ToList();
            foreach (MovimientoCaja mov in movimientoCaja)
            {
                // The original movement stays but is marked with the receipt's series and number,
                // unlinked from its invoice payment and given the XML snapshot.
                mov.Descripcion += StringUtils.FormatString("(*{0})", reciboFromQuery.SerieYNroInterno);
                mov.IDFacturaMedioPago = null;
                mov.Dato6 = writer.ToString();

                
                // The reversal copies the original's classification and negates its amount, so a
                // movement of 250 is offset by one of −250 dated now.
                var extensionCajaMov = new MovimientoCaja
                    {
                        IDTipoMovimientoCaja = mov.IDTipoMovimientoCaja,
                        IDCaja = mov.IDCaja,
                        IDMoneda = mov.IDMoneda,
                        IDTipoMedioPago = mov.IDTipoMedioPago,
                        IDPlanPagos = mov.IDPlanPagos,
                        Monto = -mov.Monto,
                        Descripcion = "(Extorno) " + mov.Descripcion,
                        FechaHora = DateTime.Now,
                        IDTipoDocVale = mov.IDTipoDocVale,
                        NroComprobante = mov.NroComprobante,
                        Dato6 = writer.ToString(),
                    };

                CreateMovimientoCaja(extensionCajaMov, posFromQuery, false, false, null);
            }

            // The receipt goes last, after every line and movement that refers to it has been
            // handled.
            Context.DeleteObject(reciboFromQuery);

        }
    }
}
