/*
 * Holds invoice and cash-register operations that work on the shared Context and pass CallerUser,
 * Empresa and Sucursal on to the other managers they create. The operations compute a client's
 * overdue days, reassign a suspended invoice, print card vouchers and replace an invoice's
 * payments. When the payments are replaced, every cash movement linked to them is first reversed
 * through ExtornarMovimientoCaja. The old payments are then deleted and cash movements are
 * generated again for the new ones. Changes are handed to Context.ApplyChanges or DeleteObject,
 * and nothing here saves them.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Data.Objects.SqlClient;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Model;
using MileLio.Common.Utils;
using MileLio.Reports.Documentos;
using System.Data.Entity;
using MileLio.Reports.ListadosOperativos.Adapters;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : MileLio.Common.BL.BLManager
    {
        /// <summary>
        /// Finds the oldest due date among the client's unsettled invoice instalments and returns
        /// the whole days elapsed since then; for example, an oldest due date ten days before today
        /// gives 10. A due date still in the future gives a negative number, and a client with no
        /// unsettled instalments gives 0.
        /// </summary>
        internal int GetDiasAtrasoMaximoCliente(EntityID<Cliente> idCliente)
        {            
            var result = Context.EmptyFacturaVencimientoSet
                             .Where(x => x.FechaSaldado == null && x.Factura.IDCliente == idCliente.ID);
            if (result.Any())
            {
                var vencimientoMinimo = result.Min(x => x.FechaVencimiento);
                int resultado = DateTime.Today.Subtract(vencimientoMinimo).Days;                
                return resultado;
            }
            else
                return 0;
        }

        internal void AsignarSucursalPOSFactura(EntityID<MileLio.Entities.Factura> factura,
                                          EntityID<MileLio.Entities.Sucursal> sucursal,
                                          EntityID<MileLio.Entities.POS> pos,
                                          string observaciones)
        {
            var facturaGet = Context.EmptyFacturaSet
                                    .Where(x => x.IDDocumento == factura.ID)
                                    .FirstOrDefault();
            // Only a suspended invoice may be reassigned; any other invoice raises a client-type
            // BusinessException.
            if (!facturaGet.Suspendida)
                throw new BusinessException(StringUtils.FormatString("La factura ref:{0} no está suspendida", facturaGet.ID), ExceptionType.Client);

            // A null branch leaves both branch fields untouched; otherwise both are set to the
            // same branch.
            if (sucursal != null)
            {
                facturaGet.IDSucursal = sucursal.ID;
                facturaGet.IDSucursalFactura = sucursal.ID;
            }
            // A null POS keeps the current POS.
            if (pos != null) facturaGet.IDPOS = pos.ID;

            // The notes are always overwritten, even with null or an empty value.
            facturaGet.Observaciones = observaciones;

            Context.ApplyChanges(facturaGet);
        }


        internal void ImprimirVoucherTC(MileLio.Commons.Interfaces.IFactura factura, MileLio.Commons.Interfaces.IFacturaMedioPagoTC medioPagoTC, long IDPos)
        {
            // The voucher mapping for this POS chooses between a custom printable, which returns
            // early, and the built-in report.
            var mapeoImpresoraVouchersTC = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetMapeoImpresoraVouchersTC(IDPos);
            if (mapeoImpresoraVouchersTC.IsImpresionCustomizada)
            {
                MileLio.Commons.Interfaces.Imprimible impresion = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetImprimible(mapeoImpresoraVouchersTC.ImplImprimible.Value);
                if (impresion == null)
                {
                    // Support is emailed before the exception is thrown, so the missing printable
                    // is reported even if the caller handles the error.
                    MailUtils.SendMailToSupport("No se encontró el IMPRIMIBLE para el " + mapeoImpresoraVouchersTC.ImplImprimible.Value.ToString(),
                             StringUtils.FormatString("Imprimible not found {0}", Sucursal.Nombre), true);
                    throw new BusinessException("Error al cargar la impresión customizada: " +
                                                mapeoImpresoraVouchersTC.ImplImprimible.Value.ToString() +
                                                ". Actualice las extensiones y reinicie la aplicación.\n" + 
                                                "Si el error persiste comuníquese con soporte", ExceptionType.Application);
                }
                impresion.PrintVoucherTC(factura, medioPagoTC, mapeoImpresoraVouchersTC.GetParamsImpresora());
                return;
            }
            // The built-in report is bound to a single voucher built from the invoice and its card
            // payment.
            var voucherData = new VoucherData(factura, medioPagoTC);
            var voucherTCReport = new VoucherTCReport();
            voucherTCReport.ShowPrintMarginsWarning = false;
            
            voucherTCReport.DataSource = new List<VoucherData> { voucherData };

            // The report prints twice on the same system printer. CreateDocument runs again after
            // EsCliente changes, so the second copy is the merchant's version rather than a repeat
            // of the client's.
            voucherTCReport.EsCliente.Value = true;//Imprimo una vez como cliente
            voucherTCReport.CreateDocument();
            voucherTCReport.Print(mapeoImpresoraVouchersTC.NombreImpresoraSistema);

            voucherTCReport.EsCliente.Value = false;//y otra como comercio
            voucherTCReport.CreateDocument();
            voucherTCReport.Print(mapeoImpresoraVouchersTC.NombreImpresoraSistema);
        }

        internal void ModificarCobranza(MileLio.Entities.POS Pos, EntityID<MileLio.Entities.Factura> facturaID, List<FacturaMedioPago> LstFmp)
        {
            var query = Context.EmptyFacturaSet.Include(x => x.MediosPago).Include(x => x.TipoDocumento).Include(x => x.MovimientosCaja)
                   .GetById(facturaID.ID);
            // Every existing payment must share one currency; for example, one payment in one
            // currency and another in a second currency are rejected.
            if (query.MediosPago.Select(x => x.IDMoneda).Distinct().Count() > 1)
                throw new BusinessException("!!! Solo es posible modificar cobranzas donde los pagos sean en la misma moneda", ExceptionType.Client);
            var FirstFMP = query.MediosPago.First();

            List<FacturaMedioPago> LstNewFMP = new List<FacturaMedioPago>();
            foreach (var fmp in LstFmp)
            {
                // Each requested payment becomes a new entity whose payment type is loaded from
                // the context. First throws if that type id does not exist.
                var newFMP = fmp.Clone(false);
                newFMP.TipoMedioPago = Context.TipoMedioPagoSet.Where(x=> x.IDTipoMedioPago ==newFMP.IDTipoMedioPago ).First();
                newFMP.IDMoneda = fmp.IDMoneda;
                newFMP.ValorCotizacion = fmp.ValorCotizacion;
                Context.ApplyChanges(newFMP);
                LstNewFMP.Add(newFMP);
            }

            // Only cash movements tied to a payment are reversed. Passing true lets non-manual
            // movements through and marks the reversals as non-manual. The link is cleared so the
            // old payments can be deleted.
            var movDeCaja = query.MovimientosCaja.Where(x => x.IDFacturaMedioPago != null).ToList();
            foreach (var mdc in movDeCaja)
            {
                ExtornarMovimientoCaja(Pos, mdc.GetEntityID(), "Modificación de Cobranza", true);
                mdc.IDFacturaMedioPago = null;
                mdc.FacturaMedioPago = null;
            }
            // Iterates over a copied list because removing payments from query.MediosPago while
            // enumerating it directly would fail.
            var list = query.MediosPago.ToList();
            foreach (var mp in list)
            {
                mp.Factura = null;
                mp.MovimientoCaja.Clear();
                query.MediosPago.Remove(mp);
                Context.DeleteObject(mp);
            }            
            foreach (var fmp in LstNewFMP)
            {
                query.MediosPago.Add(fmp);
            }
            // Cash movements are generated again from the new payment collection attached to the
            // invoice.
            this.GenerateMovimientosDeCajaFactura(query, Pos, query.TipoDocumento, 0, 0);
        }



        internal void ExtornarMovimientoCaja(MileLio.Entities.POS Pos, EntityID<MovimientoCaja> idMovimientoCaja, string newDescripcion = "Extorno", bool esModificacionCobranza = false)
        {
            if (idMovimientoCaja == null)
                throw new ArgumentNullException("idMovimientoCaja");

            // Loads the movement together with its type, which the manual/DIF_CAJA check below
            // needs.
            MovimientoCaja mov = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal)
                                    .GetEmptyObjectByID<MovimientoCaja>(idMovimientoCaja.ID, true,
                                                                               x => x.TipoMovimientoCaja);

            if (mov == null)
                throw new EntityNotFoundException(typeof(MovimientoCaja), idMovimientoCaja.ID);

            // During a payment modification the manual and DIF_CAJA restriction is skipped;
            // otherwise only manual movements or cash-difference movements can be reversed.
            if (!esModificacionCobranza)
            { 
                if (!mov.Manual && mov.TipoMovimientoCaja.Codigo != TipoMovimientoCaja_DIF_CAJA) //Si el movimiento no es manual nunca se puede extornar
                    throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_NotManualODifCaja, ExceptionType.Client);
            }                        

            // A movement can be reversed only once.
            if (mov.Extornado)// ya ha sido extornado e.e?
                throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_MovimientoYaExtornado, ExceptionType.Client);

            //Si hay caja abierta, tiene que ser la misma que el de la caja actual
            var apertura = GetAperturaCajaActual(Pos);
            // If no cash opening is current for the POS, the check is skipped; otherwise the
            // movement must belong to that opening.
            if (apertura != null && apertura.Item1.ID != mov.IDArqueoApertura)
                throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_MovimientoDeOtraCaja, ExceptionType.Client);

            //Extornando
            var movs = new List<MovimientoCaja>();
            Guid newBatchId = Guid.NewGuid();
            // A movement with a BatchID is reversed together with every movement in its batch; one
            // without a BatchID is reversed alone.
            if (StringUtils.IsNullOrEmpty(mov.BatchID))
                movs.Add(mov);
            else
                movs.AddRange(Context.EmptyMovimientoCajaSet.Where(x => x.BatchID == mov.BatchID).ToList());

            foreach (var m in movs)
            {
                // Tracking starts before Extornado is set so that ApplyChanges records the flag
                // change.
                m.StartTracking();
                m.Extornado = true;
                // The reversal copies the original and negates its amount; for example, Monto 150
                // becomes -150. Its description is prefixed with newDescripcion.
                MovimientoCaja newMov = new MovimientoCaja()
                {
                    IDCaja = m.IDCaja,
                    IDDocumento = m.IDDocumento,
                    IDFacturaMedioPago = m.IDFacturaMedioPago,
                    Manual = !esModificacionCobranza,
                    IDMoneda = m.IDMoneda,//Llevo la misma moneda que el mov
                    IDTipoMovimientoCaja = m.IDTipoMovimientoCaja,
                    Descripcion = newDescripcion + " " + m.Descripcion,
                    FechaHora = DateTime.Now,
                    IDTipoMedioPago = m.IDTipoMedioPago,
                    Monto = -m.Monto,
                    IDPlanPagos = m.IDPlanPagos,
                    IDTipoDocVale = m.IDTipoDocVale,
                    NroComprobante = m.NroComprobante,
                };
                // Reversals of a multi-movement batch share one fresh BatchID, keeping them
                // grouped just like the originals.
                if (movs.Count > 1)
                    newMov.BatchID = newBatchId.ToString();
                //si estoy extornando con moneda distinta de la sistema tengo que tener la cotizacion
                //Sino la ingresa en 0
                CreateMovimientoCaja(newMov, Pos, false, false, m.Cotizacion);                
                // The original is marked as reversed only after its counter-movement has been
                // created.
                Context.ApplyChanges(m);
            }
        }

    }
}
