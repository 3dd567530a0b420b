/*
 * Writes cash-box movements (MovimientoCaja) for remittances and for compensations between payment
 * methods. CreateMovimientosCajaRemesa turns each counted value into a remittance movement in its
 * own box. When that box names a remittance box, it also writes a mirror movement with the
 * opposite sign in that box, under the box's currently open count. CompensarMediosPago first
 * checks that the item amounts, converted to the given currency, add up to the total. It then
 * writes one negative movement for the compensated method and one per item, all tagged with the
 * same generated Guid.
 */
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Transactions;
using MileLio.Branch.BL;
using System.Linq.Expressions;

namespace MileLio.Branch.BL {
    public partial class FacturacionMgr : BranchBLManager {
        internal void CreateMovimientosCajaRemesa(List<ArqueoValorCajaDTO> valores, string descripcion, bool movimientosFromArqueo = false, DateTime? fecha = null) {
            // The REMESA movement type is looked up once before the loop; if it is missing,
            // nothing is written and a user error is thrown.
            var tipoMovimientoCajaRemesa = Context.EmptyTipoMovimientoCajaSet.Where(x => x.Codigo == "REMESA").FirstOrDefault();

            if (tipoMovimientoCajaRemesa == null) {
                throw new BusinessException(StringUtils.FormatString(ExceptionsMsgs.TipoMovimientoCaja_NotFound, "REMESA"), ExceptionType.User);
            }


            foreach (var valor in valores) {
                // Values are skipped on a zero MontoTeorico, yet the amount written is MontoReal,
                // so a value counted but not expected produces no movement.
                if (valor.MontoTeorico != 0) {
                    EntityID<TipoDocumento> idTipoDocumento = valor.IDTipoDocVale == null ? null : new EntityID<TipoDocumento>(valor.IDTipoDocVale.Value);
                    long? idPlanPagos = valor.GetIdPlanPagos();
                    EntityID<PlanPagos> entIdPlanPagos = idPlanPagos == null ? null : new EntityID<PlanPagos>(idPlanPagos.Value);
                    string testDesc = StringUtils.TrimOrEmpty(valor.Nombre) + " | " + StringUtils.TrimOrEmpty(descripcion);
                    // A non-null IDCajaRemesa on the source box is what triggers both the " A
                    // Caja" suffix and the second movement below.
                    var idCajaRemesadora = valor.ArqueoCaja.Caja.IDCajaRemesa;

                    //Caja Remesador

                    if (idCajaRemesadora != null) {
                        // First throws if no box has this ID, which aborts the remaining values.
                        var nombreCajaRemesora = Context.EmptyCajaSet
                            .Where(x => x.IDCaja == idCajaRemesadora.Value)
                            .Select(x => x.NombreCaja)
                            .First();
                        testDesc += StringUtils.FormatString(" A Caja {0}", nombreCajaRemesora);
                    }

                    var mc = CreateMovimientoCaja(tipoMovimientoCajaRemesa.GetID(), valor.TipoMedioPago.GetID(), valor.Moneda.GetID(), entIdPlanPagos, valor.MontoReal, testDesc, null, !movimientosFromArqueo, fecha, idTipoDocumento);


                    if (idCajaRemesadora != null) {

                        var idTipoMedioEnCajaRemesadora = valor.TipoMedioPago.IDTipoMedioDePagoRemesa;
                        // The remittance box may record the money under another payment method,
                        // given by IDTipoMedioDePagoRemesa; without it the source method is
                        // reused.
                        var mediopagoEntId = idTipoMedioEnCajaRemesadora == null ? valor.TipoMedioPago.GetID() : new EntityID<TipoMedioPago>(idTipoMedioEnCajaRemesadora.Value);

                        // The payment plan is kept when there is no mapping. With a mapping, it is
                        // kept only if the mapped method is CuentaCorriente. For example, a card
                        // plan mapped to cash yields a null plan in the remittance box.
                        EntityID<PlanPagos> idPlanPagosRemesador = idTipoMedioEnCajaRemesadora == null
                            ? entIdPlanPagos
                            : (valor.TipoMedioPago.TipoDeMedioDePagoAlRemesar?.TipoMPago == TipoMPago.CuentaCorriente ? entIdPlanPagos : null);

                        // The remittance box is reached through the first POS that accumulates
                        // into it; its open count is needed to attach the movement.
                        var pos = Context.EmptyPOSSet.FirstOrDefault(x => x.IDCajaAcumula == idCajaRemesadora.Value);

                        if (pos == null) {
                            throw new BusinessException("No se encontró un POS asociado a la caja " + idCajaRemesadora.Value, ExceptionType.User);
                        }

                        // GetAperturaCajaActual returns a tuple whose Item1 is the open count; a
                        // null result means the box is closed and the remittance fails.
                        var apertura = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(pos);

                        if (apertura == null) {
                            throw new BusinessException((StringUtils.FormatString("La caja {0} no está abierta", idCajaRemesadora.Value)), ExceptionType.UserNoShow);
                        }
                        string testDesc2 = StringUtils.TrimOrEmpty(valor.Nombre) + " | " + StringUtils.TrimOrEmpty(descripcion) + StringUtils.FormatString(" Desde Caja {0}", valor.ArqueoCaja.Caja.NombreCaja);

                        // Monto is negated, so a MontoReal of 500 written as +500 in the source
                        // box appears as -500 in the remittance box.
                        var mcRemesadora = new MovimientoCaja {
                            IDArqueoApertura = apertura.Item1.ID,
                            IDCaja = idCajaRemesadora.Value,
                            IDTipoMovimientoCaja = tipoMovimientoCajaRemesa.ID,
                            IDTipoMedioPago = mediopagoEntId.ID,
                            IDMoneda = valor.Moneda.ID,
                            IDPlanPagos = idPlanPagosRemesador == null ? (long?)null : idPlanPagosRemesador.ID,
                            Monto = -1 * valor.MontoReal,
                            Descripcion = testDesc2,
                            Manual = false,
                            FechaHora = fecha ?? DateTime.Now,
                            IDTipoDocVale = idTipoDocumento == null ? (long?)null : idTipoDocumento.ID,
                        };

                        mcRemesadora.StartNulleableTracking();

                        CreateMovimientoCaja(mcRemesadora, true, false);
                    }
                }
            }
        }

        internal List<MovimientoCaja> CompensarMediosPago(EntityID<TipoMedioPago> medioPago, EntityID<Moneda> moneda, EntityID<PlanPagos> planPagos,
            decimal monto, string descripcion, DateTime? fechaMovimiento, List<CompensacionMedioPagoItem> items, List<long> idsChequesACompensar = null) {

            var montoCompensacionTotal = 0m;
            var commonMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            // Each item is converted into the compensated currency before summing, e.g. items of
            // 60 and 40 in that currency give 100.
            foreach (var item in items) {
                montoCompensacionTotal += commonMgr.ConvertPrecio(item.Monto, item.Moneda.GetID(), moneda);
            }

            // The comparison is exact, so any rounding left by ConvertPrecio makes the totals
            // differ and rejects the whole compensation.
            if (montoCompensacionTotal != monto) {
                throw new BusinessException(Messages.CompensacionMedioPago_MontoNoCoincide, ExceptionType.UserNoShow);
            }

            var tipoMov = Context.EmptyTipoMovimientoCajaSet.Where(x => x.InternoSistema && x.Codigo == "COMP_MEDIO_PAGO").First();
            // The shared Guid links the debit and all item movements of one compensation.
            var compensacionID = Guid.NewGuid();
            var mp = CreateMovimientoCaja(tipoMov.GetID(), medioPago, moneda, planPagos, -monto, descripcion, null, true, fechaMovimiento, null, compensacionID, null, false, idsChequesACompensar); //el monto del medio que se compensa lo primero (se resta un débito)

            var movimientos = new List<MovimientoCaja>() { mp };
            foreach (var item in items) {
                // Item movements keep each item's own currency and positive amount; only the first
                // movement is in the compensated currency.
                movimientos.Add(CreateMovimientoCaja(tipoMov.GetID(), item.TipoMedioPago.GetID(), item.Moneda.GetID(), item.PlanPagos.GetID(), item.Monto, descripcion, null, true, fechaMovimiento, null, compensacionID, null));
            }

            // The list holds the compensated method's movement first, then one per item in input
            // order.
            return movimientos;
        }
    }
}
