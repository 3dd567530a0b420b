/*
 * Records and reverses cash-register movements for a branch point of sale and works out the values
 * to remit when a register closes. The movement builder, the reversal, the currency compensation
 * and the transfer between registers all end in CreateMovimientoCaja(MovimientoCaja, ...), which
 * hands the movement to FacturacionCommonMgr together with this manager's Pos. Movements created
 * together share a BatchID Guid string, and the reversal uses that string to find and compensate
 * the whole group at once. The builder records movements against the POS's accumulating register
 * (IDCajaAcumula), so that register must be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MileLio.Commons.Exceptions;
using MileLio.Entities;

using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using TipoValorArqueoCaja = MileLio.Commons.Utils.TipoValorArqueo;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
        private const int CIFRAS_REDONDEO = 2;

        /// <summary>
        /// The debugger steps over this constructor; it only passes the context, user, branch and
        /// POS to the base manager.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public FacturacionMgr(MileLioEntities context, Usuario callerUser, Sucursal sucursal, POS pos)
            : base(context, callerUser, sucursal, pos)
        {
        }

        #region ABM Facturacion


        #endregion

        #region Movimientos de Caja

        /// <summary>
        /// Single entry point for persisting a movement. TransferenciaEntreCajas passes true after
        /// setting IDArqueoApertura on the movement to the destination register's opening; the
        /// other callers here pass false.
        /// </summary>
        internal void CreateMovimientoCaja(MovimientoCaja e, bool useIDAperturaFromMovimeinto = false, bool ChequearCajaAbieraSeaDeEsteMes = false, decimal? CotizacionAUtilizar = null)
        {
            new FacturacionCommonMgr(Context, this.CallerUser, this.Empresa, this.Sucursal).CreateMovimientoCaja(e, this.Pos, useIDAperturaFromMovimeinto, ChequearCajaAbieraSeaDeEsteMes, CotizacionAUtilizar);
        }

        /// <summary>
        /// Collects the IDFacturaMedioPago of each row and returns every received cheque whose
        /// invoice payment ID or receipt payment ID is in that list. An empty input gives an empty
        /// result.
        /// </summary>
        internal List<ChequeRecibido> GetChequesRecibidoADepositar(List<ConsultaMediosPagoData> chequesData)
        {
            var idsChequesRec = (from y in chequesData select y.IDFacturaMedioPago).ToList();
            var cheques = Context.ChequesRecibidosSet.Where(x => idsChequesRec.Contains(x.IDFacturaMedioPago.Value) || idsChequesRec.Contains(x.IDReciboMedioPago.Value)).ToList();
            return cheques;
        }

        /// <summary>
        /// Builds a movement from IDs and amounts and persists it. The movement type, payment type
        /// and currency are required; the plan, voucher document type, batch and quote are optional
        /// and stay null when omitted.
        /// </summary>
        internal MovimientoCaja CreateMovimientoCaja(EntityID<TipoMovimientoCaja> tipoMovCajaID, EntityID<TipoMedioPago> tipoMedioPagoID, EntityID<Moneda> monedaID, EntityID<PlanPagos> planPagosID,
                                                     decimal montoMonedaOrigen, string descripcion, string nroComprobante, bool manual, DateTime? fecha = null,
                                                     EntityID<TipoDocumento> tipoDocVale = null, Guid? batchID = null, decimal? CotizacionAUtilizar = null, bool ChequearCajaAbieraSeaDeEsteMes = false,
                                                     List<long> idsChequesADepositar = null)
        {
            if (tipoMovCajaID == null)
                throw new ArgumentNullException("tipoMovCajaID");
            if (tipoMedioPagoID == null)
                throw new ArgumentNullException("tipoMedioPagoID");
            if (monedaID == null)
                throw new ArgumentNullException("monedaID");

            // Movements built here always belong to the POS's accumulating register, so a POS
            // without one cannot record movements.
            if (Pos.IDCajaAcumula == null)
                throw new BusinessException(ExceptionsMsgs.CreateMovimientoCaja_CajaPOSNull);

            var collCheques = new TrackableCollection<ChequeRecibido>();

            // Any ID that matches no cheque is simply ignored; each cheque that is found is
            // attached to the new movement.
            if (idsChequesADepositar != null)
            {
                var cheques = Context.ChequesRecibidosSet.Where(x => idsChequesADepositar.Contains(x.IDChequeRecibido)).ToList();
                foreach (var cheque in cheques)
                {
                    // The deposit date is the current time, even when an explicit fecha is given
                    // for the movement.
                    cheque.FechaDeposito = DateTime.Now; 
                    collCheques.Add(cheque);
                }
            }


            MovimientoCaja mov = new MovimientoCaja()
            {
                IDTipoMedioPago = tipoMedioPagoID.ID,
                IDTipoMovimientoCaja = tipoMovCajaID.ID,
                TipoMovimientoCaja = Context._EmptyTipoMovimientoCajaSet.First(x => x.IDTipoMovimientoCaja == tipoMovCajaID.ID),
                Manual = manual,
                FechaHora = fecha ?? DateTime.Now,
                IDMoneda = monedaID.ID,
                Descripcion = descripcion,
                Monto = montoMonedaOrigen,
                IDCaja = Pos.IDCajaAcumula.Value,
                IDPlanPagos = planPagosID == null ? (long?)null : planPagosID.ID,
                IDTipoDocVale = tipoDocVale == null ? (long?)null : tipoDocVale.ID,
                NroComprobante = nroComprobante,
                Cheque_Recibido = collCheques
            };

            // The Guid is stored as its string form; ExtornarMovimientoCaja compares this string
            // to find every movement of the same batch.
            if (batchID != null)
                mov.BatchID = batchID.ToString();

            // false means the opening is not taken from the movement, because this builder never
            // sets IDArqueoApertura.
            CreateMovimientoCaja(mov, false, ChequearCajaAbieraSeaDeEsteMes, CotizacionAUtilizar);

            return mov;
        }

        /// <summary>
        /// Reverses a movement by creating a compensating movement with the opposite amount and
        /// marking the original as reversed. An automatic movement may be reversed only when its
        /// type code is DIF_CAJA or when esModificacionCobranza is true. When the movement has a
        /// BatchID, every movement of that batch is reversed together.
        /// </summary>
        internal void ExtornarMovimientoCaja(EntityID<MovimientoCaja> idMovimientoCaja, string newDescripcion = "Extorno", bool esModificacionCobranza = false)
        {
            if (idMovimientoCaja == null)
                throw new ArgumentNullException("idMovimientoCaja");

            var mov = new GenericCommonMgr(Context, this.CallerUser, this.Empresa, this.Sucursal).GetEmptyObjectByID<MovimientoCaja>(idMovimientoCaja.ID, true, x => x.TipoMovimientoCaja, x => x.Cheque_Recibido);
            if (mov == null)
                throw new EntityNotFoundException(typeof(MovimientoCaja), idMovimientoCaja.ID);
            if (!esModificacionCobranza && !mov.Manual && mov.TipoMovimientoCaja.Codigo != "DIF_CAJA")
                throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_NotManualODifCaja);
            if (mov.Extornado)
                throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_MovimientoYaExtornado);

            // When no register is open (null), the check against the current opening is skipped.
            var aperturaCaja = GetAperturaCajaActual();
            if (!esModificacionCobranza && aperturaCaja != null && aperturaCaja.Item1.ID != mov.IDArqueoApertura)
                throw new BusinessException(ExceptionsMsgs.ExtornoMovimientoCaja_MovimientoDeOtraCaja);

            List<MovimientoCaja> movsACompensar = new List<MovimientoCaja>();
            // The batch query also returns mov itself, because it shares the same BatchID.
            if (mov.BatchID.IsNullOrEmpty())
                movsACompensar.Add(mov);
            else
                movsACompensar.AddRange(Context.EmptyMovimientoCajaSet.Where(x => x.BatchID == mov.BatchID).ToList());

            // A single new Guid groups all compensating movements, so a reversed batch again forms
            // a batch.
            var newGuid = Guid.NewGuid();

            foreach (var movExtornar in movsACompensar)
            {
                // Tracking starts before Extornado is set, so ApplyChanges below sees the change
                // and persists it.
                movExtornar.StartTracking();
                movExtornar.Extornado = true;

                // Limpiar el ID de los Cheques que pueda tener este mov
                var cheques = Context.ChequesRecibidosSet.Where(x => x.IDMovimientoCaja == movExtornar.IDMovimientoCaja).ToList();
                // Clearing the movement link and the deposit date lets these cheques be deposited
                // again later.
                foreach (var mp in cheques)
                {
                    mp.IDMovimientoCaja = null;
                    mp.FechaDeposito = null;
                    Context.ApplyChanges<ChequeRecibido>(mp);
                }

                // The compensation copies the original and negates its amount, for example 150
                // becomes -150, so the two add up to zero. The description gets a prefix, for
                // example "Extorno Venta". The date is the current time, and IDArqueoApertura is
                // not copied, so the opening is resolved again when the compensation is created.
                MovimientoCaja extorno = new MovimientoCaja()
                {
                    IDCaja = movExtornar.IDCaja,
                    IDDocumento = movExtornar.IDDocumento,
                    IDFacturaMedioPago = movExtornar.IDFacturaMedioPago,
                    Manual = !esModificacionCobranza,
                    IDMoneda = movExtornar.IDMoneda,
                    IDTipoMovimientoCaja = movExtornar.IDTipoMovimientoCaja,
                    Descripcion = newDescripcion + " " + movExtornar.Descripcion,
                    FechaHora = DateTime.Now,
                    IDTipoMedioPago = movExtornar.IDTipoMedioPago,
                    Monto = -movExtornar.Monto,
                    IDPlanPagos = movExtornar.IDPlanPagos,
                    IDTipoDocVale = movExtornar.IDTipoDocVale,
                    NroComprobante = movExtornar.NroComprobante,
                };

                // A reversal of a single movement gets no BatchID.
                if (movsACompensar.Count > 1)
                    extorno.BatchID = newGuid.ToString();

                // The original quote is reused, so the compensation converts at the same rate as
                // the movement it cancels.
                CreateMovimientoCaja(extorno, false, false, CotizacionAUtilizar: movExtornar.Cotizacion);
                Context.ApplyChanges(movExtornar);
            }
        }

        /// <summary>
        /// Convertir un monto de una moneda a otra, se debe hacer con 2 movimientos: 1 para la última moneda que pasó
        /// y 1 para la nueva moneda en que se realizará el cobro
        /// </summary>
        internal List<MovimientoCaja> CompensarMoneda(EntityID<TipoMedioPago> tipoMedioPago, EntityID<Moneda> monedaOrigen, EntityID<Moneda> monedaDestino, EntityID<PlanPagos> planPagos,
                                                      decimal montoMonedaOrigen,
                                                      string descripcion, string nroComprobante, decimal? cotizacion = null, DateTime? fecha = null)
        {
            if (tipoMedioPago == null)
                throw new ArgumentNullException("tipoMedioPago");
            if (monedaOrigen == null)
                throw new ArgumentNullException("monedaOrigen");
            if (monedaDestino == null)
                throw new ArgumentNullException("monedaDestino");

            var tipoMovCompMon = Context.EmptyTipoMovimientoCajaSet.Where(x => x.InternoSistema && x.Codigo == "COMP_MONEDA").First();

            // Converts the amount into the destination currency, using the given quote when there
            // is one. The source currency gets -montoMonedaOrigen and the destination gets the
            // converted amount. For example, 100 out of one currency goes in as 100 converted into
            // the other.
            var monOrigenMonDestino = new ProductoCommonMgr(Context, this.CallerUser, this.Empresa, this.Sucursal)
                .ConvertPrecio(montoMonedaOrigen, monedaOrigen, monedaDestino, false, (EntityID<Sucursal>)null, cotizacion);
            // Both movements share this Guid, so reversing either one also reverses the other.
            var guid = Guid.NewGuid();
            //Mov en Moneda de Original
            var movOriginal = CreateMovimientoCaja(tipoMovCajaID: IDsHelper.GetEntityID(tipoMovCompMon), tipoMedioPagoID: tipoMedioPago, monedaID: monedaOrigen,
                                                    planPagosID: planPagos, montoMonedaOrigen: -montoMonedaOrigen, descripcion: descripcion,
                                                    nroComprobante: nroComprobante, manual: true, fecha: fecha, batchID: guid, CotizacionAUtilizar: cotizacion);

            //Mov en Moneda de Destino
            var movDestino = CreateMovimientoCaja(tipoMovCajaID: IDsHelper.GetEntityID(tipoMovCompMon),
                                                  tipoMedioPagoID: tipoMedioPago,
                                                  monedaID: monedaDestino,
                                                  planPagosID: planPagos,
                                                  montoMonedaOrigen: monOrigenMonDestino,
                                                  descripcion: descripcion,
                                                  nroComprobante: nroComprobante,
                                                  manual: true,
                                                  fecha: fecha,
                                                  batchID: guid,
                                                  CotizacionAUtilizar: cotizacion);

            return new List<MovimientoCaja>() { movOriginal, movDestino };
        }


        /// <summary>
        /// Moves an amount out of this POS's register and into another register that is open, using
        /// two movements linked by one BatchID. The outgoing side goes through the builder. The
        /// incoming side is built by hand, because the builder always uses this POS's register.
        /// </summary>
        internal List<MovimientoCaja> TransferenciaEntreCajas(EntityID<TipoMedioPago> tipoMedioPago, EntityID<Moneda> monedaOrigen, EntityID<Caja> cajaDestino,
                                                              decimal montoMonedaOrigen, string descripcion)
        {
            if (tipoMedioPago == null)
                throw new ArgumentNullException("tipoMedioPago");
            if (monedaOrigen == null)
                throw new ArgumentNullException("monedaOrigen");
            if (cajaDestino == null)
                throw new ArgumentNullException("cajaDestino");

            // First throws if no system-internal TRANSFER_CAJA type exists.
            var tipoMov = Context.EmptyTipoMovimientoCajaSet.Where(x => x.InternoSistema && x.Codigo == "TRANSFER_CAJA").First();

            var guid = Guid.NewGuid();

            var movOrigen = CreateMovimientoCaja(tipoMovCajaID: IDsHelper.GetEntityID(tipoMov),
                                                      tipoMedioPagoID: tipoMedioPago,
                                                      monedaID: monedaOrigen,
                                                      planPagosID: null,
                                                      montoMonedaOrigen: -montoMonedaOrigen,
                                                      descripcion: StringUtils.FormatString("Transferencia a Caja: {0}. {1} ", cajaDestino, descripcion) + " " + descripcion,
                                                      nroComprobante: null,
                                                      manual: true,
                                                      batchID: guid);

            // The incoming movement mirrors the outgoing one and flips the sign back, so -(-100) =
            // 100 lands in the destination register with the same date, type and batch.
            MovimientoCaja movDestino = new MovimientoCaja()
            {
                IDTipoMedioPago = movOrigen.IDTipoMedioPago,
                IDTipoMovimientoCaja = movOrigen.IDTipoMovimientoCaja,
                Manual = movOrigen.Manual,
                FechaHora = movOrigen.FechaHora,
                IDMoneda = movOrigen.IDMoneda,
                Descripcion = StringUtils.FormatString("Transferencia desde Caja: {0}. {1}", Pos.IDCajaAcumula.Value, descripcion),
                Monto = -movOrigen.Monto,
                IDCaja = cajaDestino.ID,
                IDPlanPagos = movOrigen.IDPlanPagos,
                IDTipoDocVale = movOrigen.IDTipoDocVale,
                NroComprobante = movOrigen.NroComprobante,
                BatchID = movOrigen.BatchID,
            };

            // The destination register must be the accumulating register of some POS; the first
            // one found is used to look up the opening.
            var posDest = Context.EmptyPOSSet.Where(x => x.IDCajaAcumula == cajaDestino.ID).FirstOrDefault();
            if (posDest == null)
                throw new BusinessException(StringUtils.FormatString("No se encontró un POS asociado a la caja {0}", cajaDestino), ExceptionType.Warning);

            // A movement cannot be attached to a register that has no current opening.
            var aperturaCajaDestino = new FacturacionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal).GetAperturaCajaActual(posDest);
            if (aperturaCajaDestino == null)
                throw new BusinessException(StringUtils.FormatString("La caja {0} no está abierta", cajaDestino));

            // Set explicitly and created with true, so the incoming movement is booked against the
            // destination's opening and not this POS's.
            movDestino.IDArqueoApertura = aperturaCajaDestino.Item1.ID;

            CreateMovimientoCaja(movDestino, true, false);

            return new List<MovimientoCaja>() { movOrigen, movDestino };
        }


        /// <summary>
        /// Builds the list of values to remit at closing. With no arqueo, a new closing arqueo
        /// supplies the expected amounts. With an arqueo, its counted amounts become the expected
        /// amounts. Totals, payment types without automatic remittance and zero amounts are
        /// dropped, cash is adjusted for the fixed fund, and the result comes back with MontoReal
        /// equal to MontoTeorico.
        /// </summary>
        internal List<ArqueoValorCajaDTO> GetValoresParaRemesa(ArqueoCajaDTO arqueo = null)
        {
            // - Si no vino un arqueo
            if (arqueo == null)
            {
                // Crear un arqueo vacío y usar sus valores normales
                arqueo = CreateNewArqueoCaja(TipoArqueo.Cierre);
            }
            else
            {
                // The remaining steps work only on MontoTeorico, so the counted amount is moved
                // there and MontoReal is reset to zero.
                arqueo = arqueo.Clone();
                // - Si vino un arqueo
                // Pasar el Monto Teorico a real y limpiar los valores teoricos
                arqueo.Valores.ToList().ForEach(x => { x.MontoTeorico = x.MontoReal; x.MontoReal = 0M; });
            }

            // No Enviar Totales (si vienen)
            arqueo.Valores.Where(x => x.TipoValorArqueo != TipoValorArqueoCaja.Normal).ToList().ForEach(x => arqueo.Valores.Remove(x));

            /* SI TIENE EL VALOR POR DEFECTO A FALSE LO ELIMINA DE LA LISTA */
            foreach (var valor in arqueo.Valores.ToList())
            {
                // Looks for the company-specific setting of the payment type, first in the loaded
                // navigation and then in the database. A value with no payment type or no company
                // setting is kept.
                TipoMedioPagoEmpresa tipoMedioPagoEmpresa = null;
                if (valor.TipoMedioPago != null)
                    tipoMedioPagoEmpresa = valor.TipoMedioPago.TiposMediosPagoEmpresa.Where(x => x.IDEmpresa == this.Empresa.ID).FirstOrDefault();
                if (tipoMedioPagoEmpresa == null && valor.TipoMedioPago != null)
                    tipoMedioPagoEmpresa = Context.EmptyTipoMedioPagoSet.Where(x => x.IDTipoMedioPago == valor.TipoMedioPago.ID).Select(x => x.TiposMediosPagoEmpresa.Where(e => e.IDEmpresa == Empresa.ID).FirstOrDefault()).FirstOrDefault();

                if (tipoMedioPagoEmpresa != null)
                {
                    // Only payment types configured for automatic remittance stay in the list.
                    if (!tipoMedioPagoEmpresa.RemesaAutomatica)
                        arqueo.Valores.Remove(valor);
                }
            }

            var valorTransferirSaldo = new ConfiguracionCommonMgr(Context, this.CallerUser, this.Empresa, this.Sucursal).GetValorParametro(Sucursal, ParametrosCodes.TRANSF_SALDO_CIERRE_CAJA, true);
            var codigo = valorTransferirSaldo.GetLOV().Codigo;
            if (codigo == ParametrosValues.TRANSF_SALDO_CIERRE_CAJA_Transfiere)
                codigo = ParametrosValues.TRANSF_SALDO_CIERRE_CAJA_Todo_Efectivo; // Si es efectivo es lo mismo que transferir todo

            // Si se debe quedar con el Fondo Fijo en efectivo
            if (codigo == ParametrosValues.TRANSF_SALDO_CIERRE_CAJA_Solo_Fondo_Fijo)
            {
                // - Quitar de los Valores el valor en Fondo en Efectivo (en la caja y que sea >0
                foreach (var fondoFijo in arqueo.Caja.FondosFijos)
                {
                    // Only positive fixed funds are subtracted, each from the first cash value in
                    // the fund's currency.
                    if (fondoFijo.Monto > 0M)
                    {
                        var medioEfectivo = arqueo.Valores.Where(x => x.TipoMedioPago.TipoMPago == TipoMPago.Efectivo && x.Moneda.IDMoneda == fondoFijo.IDMoneda).FirstOrDefault();
                        if (medioEfectivo != null)
                        {
                            // For example, 5000 in cash with a fund of 1000 leaves 4000 to remit;
                            // with 5000 against a fund of 6000 the amount is clamped to 0 and then
                            // dropped as a zero amount.
                            medioEfectivo.MontoTeorico = medioEfectivo.MontoTeorico - fondoFijo.Monto;
                            if (medioEfectivo.MontoTeorico < 0M) medioEfectivo.MontoTeorico = 0M;
                        }
                    }
                }
            }
            else if (codigo == ParametrosValues.TRANSF_SALDO_CIERRE_CAJA_Todo_Efectivo)
            {
                // - Sacar los mediospago efectivo del arqueo
                arqueo.Valores.Where(x => x.TipoMedioPago.TipoMPago == TipoMPago.Efectivo).ToList().ForEach(x => x.MontoTeorico = 0M);
            }
            // - Sacar los montos cero del arqueo
            arqueo.Valores.Where(x => x.MontoTeorico == 0M).ToList().ForEach(x => arqueo.Valores.Remove(x));
            // - Sacar los montos menores a 0 del arqueo
            arqueo.Valores.Where(x => x.MontoTeorico < 0M && x.TipoMedioPago.TipoMPago == TipoMPago.Efectivo).ToList().ForEach(x => arqueo.Valores.Remove(x));

            // Pasar el Monto teórico a Real
            arqueo.Valores.ToList().ForEach(x => x.MontoReal = x.MontoTeorico);
            // At this point negative cash amounts and zero amounts have been removed. The returned
            // values carry MontoReal equal to MontoTeorico.
            return arqueo.Valores.ToList();
        }

        #endregion


    }
}
