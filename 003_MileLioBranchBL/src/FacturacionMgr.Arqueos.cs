/*
 * Builds and updates cash-box counts (arqueos) for the point of sale's accumulating cash box.
 * CreateNewArqueoCaja takes a base count: the previous closing for an opening, or the previous
 * opening otherwise. It seeds theoretical amounts from that count's real amounts, then walks the
 * cash movements since then, adding each to a line per payment medium, plan or concept, before
 * rounding and dropping zero lines. The other methods check whether the box is open, stamp
 * delivery data on closings, flag counts under observation, and copy real amounts from the latest
 * earlier count into a new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using MileLio.Common.BL;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using System.Data.Entity;
using EstadoAuditoriaArqueo = MileLio.Commons.Utils.EstadoAuditoria;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        /// <summary>
        /// Returns an unsaved count DTO. It throws when the POS has no cash box, when an opening or
        /// closing of the box is dated after now, or when a closing is requested with no earlier
        /// opening.
        /// </summary>
        internal ArqueoCajaDTO CreateNewArqueoCaja(TipoArqueo tipoArqueoCaja)
        {
            if (Pos.CajaAcumula == null)
                throw new ErrorDeProgramacionException(
                    "No se puede realizar un arqueo de caja desde un POS que no utiliza CAJA");

            DateTime now = DateTime.Now;
            // Any opening or closing of this cash box dated later than now blocks the new count,
            // which keeps openings and closings in date order.
            bool HayAperturaSiguiente =
                Context.EmptyArqueoCajaSet.Where(
                    x => (x.tTipoArqueo == (int)TipoArqueo.Apertura || x.tTipoArqueo == (int)TipoArqueo.Cierre) && x.Fecha > now
                         && x.IDCaja == Pos.IDCajaAcumula).Any();
            if (HayAperturaSiguiente)
                throw new BusinessException(Messages.ArqueoCaja_ExisteaperturaOCierreConFechaPosteriorAHoy);

            // Fecha reads the clock again instead of reusing now, so it can be slightly later; it
            // is the cutoff used to find the base count and, for an opening, the end of the
            // remittance window.
            var arqueo = new ArqueoCajaDTO
            {
                Fecha = DateTime.Now,
                Caja = Pos.CajaAcumula,
                UsuarioResponsable = CallerUser,
                TipoArqueo = tipoArqueoCaja,
            };

            // Completar los valores existentes
            // Monedas
            var monedasCaja = Context.EmptyMonedaSet.ToList();
            // MediosPago
            var mediosPago = Context.EmptyTipoMedioPagoSet.ToList();
            // Planes
            var planesPagos = Context.EmptyPlanPagosSet.Include(x => x.TarjetaCredito).ToList();

            //la apertura toma como base el ultimo cierre
            ArqueoCaja arqueoBase;
            if (tipoArqueoCaja == TipoArqueo.Apertura)
            {
                arqueoBase =
                    new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetUltimoArqueoCajaAntesDeFecha(TipoArqueo.Cierre,
                        Pos.CajaAcumula.GetEntityID(), arqueo.Fecha);
            }
            else //en otro caso coge la ultima apertura
            {
                arqueoBase =
                    new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetUltimoArqueoCajaAntesDeFecha(TipoArqueo.Apertura,
                        Pos.CajaAcumula.GetEntityID(), arqueo.Fecha);
            }

            // A closing needs an opening to reconcile against; an opening with no earlier closing
            // just starts empty.
            if (tipoArqueoCaja == TipoArqueo.Cierre && arqueoBase == null)
                throw new BusinessException("No se puede Cerrar la caja, no existe una apertura de la misma.");

            // Seeds each line's MontoTeorico with the base count's MontoReal. An opening keeps
            // only the payment-medium lines of the previous closing; other counts copy every line
            // of the opening. Example: a closing counted 1200.00 in cash, so the next opening
            // starts cash at 1200.00 theoretical.
            if (arqueoBase != null)
            {
                //cargar valores del arqueo inicial para que no tenga que ingresarme las aperturas y cierres que son todos ceros 
                arqueoBase.Valores
                          .Where(x => arqueo.TipoArqueo != TipoArqueo.Apertura || x.TipoValorArqueo == TipoValorArqueo.TipoMPago)
                          .ToList()
                          .ForEach(valorBase => arqueo.Valores.Add(new ArqueoValorCajaDTO
                          {
                              TipoMedioPago = valorBase.TipoMedioPago,
                              Moneda = valorBase.Moneda,
                              MontoTeorico = valorBase.MontoReal,
                              TipoValorArqueo = valorBase.TipoValorArqueo,
                              Nombre = valorBase.Nombre,
                              IDTipoDocVale = valorBase.IDTipoDocVale,
                              IDPlanPagos = valorBase.IDPlanPagos,
                              Local = true
                          }));
            }

            //cargar movimientos desde el ultimo arqueo de la caja
            List<VW_Movimientos_Caja> movimientosDesdeAperturaACierre;
            if (arqueo.TipoArqueo == TipoArqueo.Apertura)
            {
                if (arqueoBase != null)
                {
                    // An opening adds only remittance (REMESA) movements logged between the
                    // previous closing and this opening. The 10 ms widening at both ends lets
                    // movements stamped right at a boundary through despite millisecond rounding.
                    DateTime fechaBaseMin = arqueoBase.Fecha.AddMilliseconds(-10);
                    DateTime fechaBaseMax = arqueo.Fecha.AddMilliseconds(10); //un pequeño margen para compensar el redondeo del ms
                    var tipoMovCajaRemesa =
                        Context.EmptyTipoMovimientoCajaSet.Where(x => x.Codigo == "REMESA").Select(x => x.IDTipoMovimientoCaja).FirstOrDefault();
                    movimientosDesdeAperturaACierre =
                        Context.VW_Movimientos_Caja.Where(
                            x =>
                                ((x.Fecha_Hora > fechaBaseMin && x.Fecha_Hora < fechaBaseMax)
                                 && x.ID_Caja == arqueoBase.IDCaja 
                                 && x.ID_Tipo_Movimiento_Caja == tipoMovCajaRemesa))
                            .ToList();
                }
                else
                {
                    movimientosDesdeAperturaACierre =
                        new System.Collections.Generic.List<VW_Movimientos_Caja>(0);
                }
            }
            else
            {
                if (arqueoBase != null)
                {
                    // Other counts take every movement linked to the base opening, except those
                    // stamped exactly at the opening's own time.
                    movimientosDesdeAperturaACierre =
                        Context.VW_Movimientos_Caja.Where(
                            x => x.ID_Arqueo_Apertura == arqueoBase.ID
                                 && x.Fecha_Hora != arqueoBase.Fecha
                            ).ToList();
                }
                else
                {
                    if (tipoArqueoCaja == TipoArqueo.Cierre)
                        throw new ErrorDeProgramacionException(
                            "Si trató de cerrar la caja y el arqueo base en NULL");

                    movimientosDesdeAperturaACierre =
                        new System.Collections.Generic.List<VW_Movimientos_Caja>(0);
                }
            }
            // Each movement is added to an existing line of the count or to a new one, so lines
            // seeded from the base count accumulate together with new ones.
            foreach (VW_Movimientos_Caja mov in movimientosDesdeAperturaACierre)
            {
                // The query is lazy and runs again on each use, so it sees lines added for earlier
                // movements. Narrowing by currency first means one payment medium in two
                // currencies gives two lines.
                IEnumerable<ArqueoValorCajaDTO> valoresArqueoMismaMoneda = arqueo.Valores.Where(x => x.Moneda.ID == mov.ID_Moneda);
                // First throws if the movement's payment medium is missing from the list loaded
                // above.
                TipoMedioPago tipoMedioPago = mediosPago.Where(x => x.ID == mov.ID_Tipo_Medio_Pago).First();

                //Si el mov es de tipo tarjeta, es obligatorio que EXISTA un plan de pagos
                //(que tenga un valor de plan asociado o que no tenga ninguna factura+medio pagos que no puedo saber si es tarjeta o no) 
                PlanPagos plan = null;
                if (tipoMedioPago.TipoMPago == TipoMPago.Tarjeta)
                {
                    plan = planesPagos.Where(x => x.IDPlanPagos == mov.ID_Plan_Pagos).FirstOrDefault();
                    // A card movement with no matching plan is allowed only when it is not tied to
                    // an invoice payment; such a movement then matches on payment medium alone.
                    if (plan == null && mov.ID_Factura_Medio_Pago != null)
                    {
                        throw new ErrorDeProgramacionException(StringUtils.FormatString(@"Plan de pagos no ingresado en el movimiento de Tipo Tarjeta. Id_mov {0}"
                            , mov.ID_Movimiento_Caja));
                    }
                }

                ArqueoValorCajaDTO valorArqueo;
                if (tipoMedioPago.TipoMPago == TipoMPago.Tarjeta)
                {
                    // With a plan, card totals are split by plan, so two plans on the same card
                    // medium give two separate lines.
                    if (plan != null)
                    {
                        valorArqueo = valoresArqueoMismaMoneda.Where(
                            x =>
                                x.TipoValorArqueo == TipoValorArqueo.TipoMPago
                                && x.TipoMedioPago.ID == mov.ID_Tipo_Medio_Pago
                                && x.IDPlanPagos == plan.ID
                            ).FirstOrDefault();
                    }
                    else
                    {
                        valorArqueo = valoresArqueoMismaMoneda.Where(
                            x =>
                                x.TipoValorArqueo == TipoValorArqueo.TipoMPago
                                && x.TipoMedioPago.ID == mov.ID_Tipo_Medio_Pago
                            ).FirstOrDefault();
                    }
                }
                else
                {
                    valorArqueo = valoresArqueoMismaMoneda.Where(
                        x =>
                            x.TipoValorArqueo == TipoValorArqueo.TipoMPago
                            && x.TipoMedioPago.ID == mov.ID_Tipo_Medio_Pago
                        ).FirstOrDefault();
                }

                // A new line is named after its plan, with a fixed label for a card without a
                // plan, or after the payment medium for any other medium.
                if (valorArqueo == null)
                {
                    //el valor arqueo no existe, creo uno
                    valorArqueo = new ArqueoValorCajaDTO
                    {                        
                        TipoMedioPago = tipoMedioPago,
                        Moneda = monedasCaja.Where(x => x.ID == mov.ID_Moneda).First(),
                        ArqueoCaja = arqueo,
                        TipoValorArqueo = TipoValorArqueo.TipoMPago,
                        PlanPagos = plan,
                        IDPlanPagos = plan.IdOrNull(),
                        IDTipoDocVale = mov.ID_Tipo_Documento_Vale
                    };
                    if (valorArqueo.TipoMedioPago.TipoMPago == TipoMPago.Tarjeta)
                    {
                        if (plan == null)
                        {
                            valorArqueo.Nombre = "TARJETA (SIN PLAN PAGOS)";
                        }
                        else
                        {
                            valorArqueo.Nombre = plan.Nombre;
                        }
                    }
                    else
                    {
                        valorArqueo.Nombre = tipoMedioPago.Nombre;
                    }
                    arqueo.Valores.Add(valorArqueo);
                }


                // Manual movements change the payment-medium line by their sign; manual outflows
                // can also feed a concept line below.
                if (mov.Manual)
                {
                    if (valorArqueo == null)
                        throw new ErrorDeProgramacionException(
                            "El Valor arqueo del comprobante se debió haber creado antes");

                    // Es manual; sumo/resto el efecto en el valor del arqueo (primero el efecto en el valor de caja (medio de pago)
                    if (mov.Signo == Signo.Plus)
                    {
                        valorArqueo.MontoTeorico += mov.Monto;
                    }
                    else
                    {
                        valorArqueo.MontoTeorico -= mov.Monto;

                        // En caso de Egreso manual, agrego un valor que corresponde al concepto en si mismo
                        // El valor debe buscarse en el propio arqueo.
                        if (arqueo.TipoArqueo != TipoArqueo.Apertura)
                        {
                            // For manual outflows in a count other than an opening, the amount is
                            // also added, as a positive value, to a concept line named by movement
                            // type and voucher number. The expense then shows on its own line
                            // while the payment-medium line drops. Example: a manual outflow of 30
                            // in cash lowers cash by 30 and raises that concept line by 30.
                            ArqueoValorCajaDTO valorMovTipoID = null;
                            bool cotejoNombreconComprobante = false;

                            // With the flag false, the name is the type name, a space and the
                            // voucher number; "GASTOS" and "0001-15" give "GASTOS 0001-15". The
                            // lookup below compares names ignoring case and surrounding spaces.
                            string nombreValorArqueo = mov.Tipo_Mov_Caja_Nombre + (cotejoNombreconComprobante == true ? "" : " " + mov.Nro_Comprobante);
                            valorMovTipoID =
                                valoresArqueoMismaMoneda.FirstOrDefault(
                                    x =>
                                        x.TipoValorArqueo == TipoValorArqueo.TipoMov
                                        && StringUtils.EqualsIgnoreCaseTrimmed(x.Nombre, nombreValorArqueo)
                                    );
                            if (valorMovTipoID == null)
                            {
                                //el valor arqueo no existe, creo uno
                                valorMovTipoID = new ArqueoValorCajaDTO
                                {
                                    TipoMedioPago = tipoMedioPago,
                                    Moneda = monedasCaja.Where(x => x.ID == mov.ID_Moneda).First(),
                                    ArqueoCaja = arqueo,
                                    TipoValorArqueo = TipoValorArqueo.TipoMov,
                                    Nombre = nombreValorArqueo,
                                    IDTipoMovCajaManual = mov.ID_Tipo_Movimiento_Caja,
                                    IDTipoDocVale = null,
                                    PlanPagos = null,
                                    IDPlanPagos = null,
                                };
                                arqueo.Valores.Add(valorMovTipoID);
                            }
                            valorMovTipoID.MontoTeorico += mov.Monto;
                        }
                    }
                }
                else
                {
                    // Automatic movements apply their sign directly: a Minus movement of 50 on a
                    // line at 200 leaves 150.
                    valorArqueo.MontoTeorico += mov.Monto * (mov.Signo == Signo.Minus ? -1 : 1);
                }
            }

            //redondear los valores
            foreach (ArqueoValorCajaDTO valor in arqueo.Valores)
            {
                // Rounding to two decimals comes before the zero test, so a residue such as 0.001
                // becomes 0 and its line is then removed.
                valor.MontoReal = Math.Round(valor.MontoReal, 2);
                valor.MontoTeorico = Math.Round(valor.MontoTeorico, 2);
            }

            //siempre borro los valores arqueo sin movimientos si es cero el teorico
            arqueo.Valores.Where(x => x.MontoTeorico == 0).ToList().ForEach(x => arqueo.Valores.Remove(x));

            // After rounding, lines with a zero theoretical amount are dropped, including seeded
            // lines that had no movements. The base count is attached to the DTO, which for an
            // opening is the previous closing.
            arqueo.AperturaCaja = arqueoBase;
            return arqueo;
        }

        public bool IsCajaDelPOSAbierta()
        {
            // The box counts as open when the current-opening lookup returns a value.
            return (GetAperturaCajaActual() != null);
        }

        public Tuple<EntityID<ArqueoCaja>, DateTime> GetAperturaCajaActual()
        {
            // Delegates to the shared manager built from this instance's context, user, company
            // and branch.
            return new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetAperturaCajaActual(Pos);
        }

        internal void SaveEntregasCajas(List<EntityID<ArqueoCaja>> cierresCaja, DateTime fecha, string comentarios)
        {
            // A null list does nothing, as does an empty list.
            if (cierresCaja == null)
                return;
            foreach (EntityID<ArqueoCaja> cierreCaja in cierresCaja)
            {
                ArqueoCaja ArqueoCaja = Context.EmptyArqueoCajaSet.FirstOrDefault(x => x.IDArqueoCaja == cierreCaja.ID);
                if (ArqueoCaja == null)
                    throw new EntityNotFoundException(typeof(ArqueoCaja), cierreCaja.ID);
                // Only closings can be delivered; other count types raise a warning.
                if (ArqueoCaja.TipoArqueo != TipoArqueo.Cierre)
                    throw new BusinessException(Messages.EntregaCaja_ArqueoDebeSerCierre, ExceptionType.Warning);
                // A closing counts as already delivered if it has a delivery date or non-blank
                // comments, so each closing is delivered only once.
                if (ArqueoCaja.FechaEntrega != null || !StringUtils.IsNullOrWhiteSpace(ArqueoCaja.ComentariosEntrega))
                    throw new BusinessException(Messages.EntregaCaja_CierreYaEntregado, ExceptionType.Warning);

                ArqueoCaja.FechaEntrega = fecha;
                ArqueoCaja.ComentariosEntrega = comentarios;
                // Changes are applied one closing at a time, so a failure on a later item stops
                // the loop after earlier items were already applied to the context.
                Context.ApplyChanges(ArqueoCaja);
            }
        }

        internal bool HayArqueosConDiferenciasNoAuditados()
        {
            // A POS without a cash box has no counts to audit.
            if (Pos.IDCajaAcumula == null)
                return false;
            // Projecting to long? makes FirstOrDefault return null, not 0, when no count of this
            // box is under observation, and only one id is fetched.
            long? first = Context.EmptyArqueoCajaSet.Where(x => x.IDCaja == Pos.IDCajaAcumula && x.tEstadoAuditoria == (int)EstadoAuditoriaArqueo.EnObservacion).Select(x => (long?)x.IDArqueoCaja).FirstOrDefault();
            return (first != null);
        }

        internal void AddValoresUltimoArqueoToNewArqueo(ArqueoCajaDTO newArqueo)
        {
            // A null count type fetches the latest count of any kind dated before the new count.
            var ultimoArqueo = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal)
                .GetUltimoArqueoCajaAntesDeFecha(
                    null,
                    newArqueo.Caja.GetEntityID(),
                    newArqueo.Fecha);
            // With no earlier count, the new count keeps its lines unchanged.
            if (ultimoArqueo == null)
                return;
            // Collects the plan ids referenced by the earlier count's lines.
            var planesACargar = ultimoArqueo.Valores.Where(x => x.IDPlanPagos != null).Select(x => x.IDPlanPagos).ToList();
            if (planesACargar.Any())
                Context.EmptyPlanPagosSet.Where(x => planesACargar.Contains(x.IDPlanPagos)).ToList();

            foreach (var valor in ultimoArqueo.Valores)
            {
                // A line matches on value type, plan, vale document type, currency, manual
                // movement type and payment medium. A null manual movement type on the earlier
                // line is compared as 0, and two null payment media also match.
                var valorBase =
                    newArqueo.Valores.Where(
                        x =>
                        x.TipoValorArqueo == valor.TipoValorArqueo
                        && x.IDPlanPagos == valor.IDPlanPagos
                        && x.IDTipoDocVale == valor.IDTipoDocVale
                        && x.Moneda.ID == valor.IDMoneda
                        && x.IDTipoMovCajaManual == valor.IDTipoMovCajaManual.GetValueOrDefault()
                        && (x.TipoMedioPago == null && valor.TipoMedioPago == null || x.TipoMedioPago.Equals(valor.TipoMedioPago))
                    ).FirstOrDefault();
                if (valorBase == null)
                {
                    // Missing lines are created from the earlier line's type, plan, names, medium
                    // and currency, with the same null-to-0 mapping for the manual movement type.
                    valorBase = new ArqueoValorCajaDTO
                                    {
                                        TipoValorArqueo = valor.TipoValorArqueo,
                                        PlanPagos = valor.PlanPagos,
                                        IDTipoDocVale = valor.IDTipoDocVale,
                                        Nombre = valor.Nombre,
                                        IDTipoMovCajaManual = valor.IDTipoMovCajaManual.GetValueOrDefault(),
                                        TipoMedioPago = valor.TipoMedioPago,
                                        Moneda = valor.Moneda
                                    };
                    newArqueo.Valores.Add(valorBase);
                }
                // Only MontoReal is copied, overwriting any amount on a matched line; MontoTeorico
                // keeps whatever the new count already holds.
                valorBase.MontoReal = valor.MontoReal;
            }
        }
    }
}
