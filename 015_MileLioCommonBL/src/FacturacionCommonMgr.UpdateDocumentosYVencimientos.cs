/*
 * Applies a receipt's payment lines to what each paid document still owes, with one strategy for
 * sales invoices and one for purchase invoices. Each strategy loads the invoices, with their
 * installments, and the receipts whose IDs are in idsDocumentosPagos. It then runs the receipt's
 * document payments, followed by its installment payments. Each payment amount is checked against
 * the remaining balance by magnitude and then subtracted. Modified entities are handed to
 * context.ApplyChanges, and a BusinessException stops the run at the first overdraw.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Sales-side strategy, which reads invoices from EmptyFacturaSet and matches installments
        /// by IDVencimiento.
        /// </summary>
        private class SaveReciboVentaUpdateStrategy : SaveReciboUpdateStrategy
        {
            /// <summary>
            /// idsDocumentosPagos must cover every document and invoice referenced by the receipt's
            /// payment lines, because lookups only search the entities loaded here.
            /// </summary>
            public override void UpdateDocumentosYVencimientos(MileLioEntities context, Recibo recibo, List<long> idsDocumentosPagos)
            {
                // Installments are included because the second loop looks them up in memory
                // through factura.Vencimientos.
                var documentos = context.EmptyFacturaSet.Include(x => x.Vencimientos).Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
                // Receipts are loaded as well because a document payment can point at another
                // receipt's unassigned amount instead of an invoice.
                var recibos = context.EmptyReciboSet.Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
                foreach (var docPago in recibo.DocumentosPagos)
                {
                    // Only this sales strategy starts tracking on the payment lines and stamps
                    // their creation time.
                    docPago.StartTracking();
                    docPago.FechaCreacion = DateTime.Now;
                    var documento = documentos.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                    if (documento != null)
                    {
                        // The discount counts toward settlement, so paying 80 with a discount of
                        // 20 consumes 100 of the pending balance.
                        decimal montoDocPago = docPago.MontoPago + docPago.ImporteDescuento;
                        if (Math.Abs(montoDocPago) > Math.Abs(documento.ImportePendiente.Value))
                            throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                                documento.SerieYNroInterno, montoDocPago, documento.ImportePendiente),
                                ExceptionType.FieldError);
                        // The magnitude is subtracted: with 150 pending and a 100 payment the
                        // invoice keeps 50; with 90 pending the check above throws instead.
                        documento.ImportePendiente -= Math.Abs(montoDocPago);
                        context.ApplyChanges(documento);
                    }
                    else
                    {
                        // When the ID is not one of the loaded invoices, it must be a receipt,
                        // otherwise EntityNotFoundException is raised.
                        var docOtroRecibo = recibos.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                        if (docOtroRecibo == null)
                            throw new EntityNotFoundException(typeof(Recibo), docPago.IDDocumentoPago);
                        decimal montoDocPago = docPago.MontoPago + docPago.ImporteDescuento;
                        if (Math.Abs(montoDocPago) > Math.Abs(docOtroRecibo.MontoPendienteAsignar))
                            throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                                docOtroRecibo.SerieYNroInterno, montoDocPago, docOtroRecibo.MontoPendienteAsignar),
                                ExceptionType.FieldError);
                        docOtroRecibo.MontoPendienteAsignar -= Math.Abs(montoDocPago);
                        context.ApplyChanges(docOtroRecibo);
                    }
                }
                // Installment payments run after document payments on the same in-memory invoices,
                // so an invoice hit by both sees the balance already reduced by the first loop.
                foreach (var vencPago in recibo.VencimientosPagos)
                {
                    vencPago.StartTracking();
                    vencPago.IDSucursalEmision = recibo.IDSucursal;
                    vencPago.FechaCreacion = DateTime.Now;
                    // First() throws if the invoice named by IDFacturaTEMP was not among the
                    // loaded documents.
                    var factura = documentos.Where(x => x.IDDocumento == vencPago.IDFacturaTEMP).First();
                    decimal montoVencPago = vencPago.MontoPago + vencPago.ImporteDescuento;
                    if (Math.Abs(montoVencPago) > Math.Abs(factura.ImportePendiente.Value))
                        throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                            factura.SerieYNroInterno, montoVencPago, factura.ImportePendiente),
                            ExceptionType.FieldError);
                    factura.ImportePendiente -= Math.Abs(montoVencPago);
                    context.ApplyChanges(factura);
                    // The installment is checked only after the invoice balance was reduced and
                    // ApplyChanges was called; a throw here aborts the whole method.
                    var vencimiento = factura.Vencimientos.Where(x => x.ID == vencPago.IDVencimiento).First();
                    if (Math.Abs(montoVencPago) > Math.Abs(vencimiento.ImportePendiente))
                        throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                            factura.SerieYNroInterno + " " + vencimiento, montoVencPago, vencimiento.ImportePendiente),
                            ExceptionType.FieldError);
                    // The installment records the payment in MontoPago, while the invoice records
                    // it by lowering ImportePendiente.
                    vencimiento.MontoPago += Math.Abs(montoVencPago);
                    // FechaSaldado is stamped with today's date once the installment's
                    // ImportePendiente reads zero after the payment is added.
                    if(vencimiento.ImportePendiente == decimal.Zero)
                        vencimiento.FechaSaldado = DateTime.Today;
                    context.ApplyChanges(vencimiento);
                }
            }
        }
        /// <summary>
        /// Purchase-side strategy with the same flow as the sales one, using EmptyFacturaCompraSet
        /// and matching installments by IDVencimientoCompra.
        /// </summary>
        private class SaveReciboCompraUpdateStrategy : SaveReciboUpdateStrategy
        {
            public override void UpdateDocumentosYVencimientos(MileLioEntities context, Recibo recibo, List<long> idsDocumentosPagos)
            {
                // TipoDocumento is included because the installment loop reads EsContado to decide
                // whether to seed a missing balance.
                var documentos = context.EmptyFacturaCompraSet.Include(x => x.Vencimientos).Include(x => x.TipoDocumento).Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
                var recibos = context.EmptyReciboSet.Where(x => idsDocumentosPagos.Contains(x.IDDocumento)).ToList();
                foreach (var docPago in recibo.DocumentosPagos)
                {
                    // Unlike the sales strategy, payment lines here are not put into tracking and
                    // get no creation time.
                    var documento = documentos.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                    if (documento != null)
                    {
                        decimal montoDocPago = docPago.MontoPago + docPago.ImporteDescuento;
                        if (Math.Abs(montoDocPago) > Math.Abs(documento.ImportePendiente.Value))
                            throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                                documento.SerieYNroInterno, montoDocPago, documento.ImportePendiente),
                                ExceptionType.FieldError);
                        documento.ImportePendiente -= Math.Abs(montoDocPago);
                        context.ApplyChanges(documento);
                    }
                    else
                    {
                        var docOtroRecibo = recibos.Where(x => x.IDDocumento == docPago.IDDocumentoPago).FirstOrDefault();
                        if (docOtroRecibo == null)
                            throw new EntityNotFoundException(typeof(Recibo), docPago.IDDocumentoPago);
                        decimal montoDocPago = docPago.MontoPago + docPago.ImporteDescuento;
                        if (Math.Abs(montoDocPago) > Math.Abs(docOtroRecibo.MontoPendienteAsignar))
                            throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                                docOtroRecibo.SerieYNroInterno, montoDocPago, docOtroRecibo.MontoPendienteAsignar),
                                ExceptionType.FieldError);
                        docOtroRecibo.MontoPendienteAsignar -= Math.Abs(montoDocPago);
                        context.ApplyChanges(docOtroRecibo);
                    }
                }
                foreach (var vencPago in recibo.VencimientosPagos)
                {
                    // Each installment payment inherits the receipt's branch as its issuing
                    // branch.
                    vencPago.IDSucursalEmision = recibo.IDSucursal;
                    var factura = documentos.Where(x => x.IDDocumento == vencPago.IDFacturaTEMP).First();
                    // A null balance on a non-cash invoice is seeded with the full VAT-inclusive
                    // total before the payment is deducted.
                    if (factura.ImportePendiente == null && !factura.TipoDocumento.EsContado) //Ajuste necesario cuando vienen de una pantalla que no es la de la Factura
                    {
                        factura.ImportePendiente = factura.TotalFinalIVAIncl;
                    }
                    decimal montoVencPago = vencPago.MontoPago + vencPago.ImporteDescuento;
                    if (Math.Abs(montoVencPago) > Math.Abs(factura.ImportePendiente.Value))
                        throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                            factura.SerieYNroInterno, montoVencPago, factura.ImportePendiente),
                            ExceptionType.FieldError);
                    factura.ImportePendiente -= Math.Abs(montoVencPago);
                    context.ApplyChanges(factura);
                    // The installment must belong to the matched invoice; First() throws if its ID
                    // is absent from factura.Vencimientos.
                    var vencimiento = factura.Vencimientos.Where(x => x.ID == vencPago.IDVencimientoCompra).First();
                    if (Math.Abs(montoVencPago) > Math.Abs(vencimiento.ImportePendiente))
                        throw new BusinessException(StringUtils.FormatString(Messages.Recibos_ImporteMayorAlPendiente,
                            factura.SerieYNroInterno + " " + vencimiento, montoVencPago, vencimiento.ImportePendiente),
                            ExceptionType.FieldError);
                    vencimiento.MontoPago += Math.Abs(montoVencPago);
                    if (vencimiento.ImportePendiente == decimal.Zero)
                        vencimiento.FechaSaldado = DateTime.Today;
                    context.ApplyChanges(vencimiento);
                }
            }
        }
    }
}
