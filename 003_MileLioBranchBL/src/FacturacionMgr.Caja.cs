/*
 * Records a cash-drawer count (opening, closing or movement) for the POS's own cash drawer and
 * returns the new ArqueoCaja for the caller to save. SaveArqueoCaja first rejects inconsistent
 * input, then turns each real-versus-expected gap into a cash movement and a total difference in
 * company currency, and stores one value row per remaining amount. A closing count also takes the
 * next Z document number, may log a preprinted form, adds up the shift's sales and may create
 * remittance movements. Suspended invoices can optionally be deleted through
 * DeleteFacturaSuspendida. The other helpers load related data through the shared Context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Commons;
using MileLio.Commons.Utils;
using System.Transactions;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Reports;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        //--------------
        //--    Saving
        //--------------

        internal ArqueoCaja SaveArqueoCaja(MileLio.Entities.ArqueoCajaDTO arqueo, Boolean deleteFacturasSuspendidas)
        {
            //Validaciones
            if (arqueo.Valores.Where(x => !x.TipoMedioPago.CierreCajaNegativo).Any(x => x.MontoTeorico < 0M || x.MontoReal < 0M))
                throw new MileLio.Commons.Exceptions.BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.ArqueoCaja_ValoresNegativos);

            // Payment types not asked for during the count must match their expected amount
            // exactly, because the user never enters them.
            if (arqueo.Valores.Where(x => !x.TipoMedioPago.SolicitarEnArqueo).Any(x => x.MontoReal != x.MontoTeorico))
                throw new ErrorDeProgramacionException("No puede haber diferencias en valores que no se deben \"Solicitar en Arqueo\"");

            // Outside movement counts, document-type values may differ by at most 0.1. For
            // example, 100.05 against 100.00 passes, while 100.20 against 100.00 throws.
            if (arqueo.TipoArqueo != TipoArqueo.Movimiento && arqueo.Valores.Any(x => x.TipoValorArqueo != TipoValorArqueo.Otros && Math.Abs(x.MontoReal - x.MontoTeorico) > 0.1M))
                throw new ErrorDeProgramacionException("No se puede guardar un arqueo con diferencias en los comprobantes");

            // The same 0.1 tolerance also covers Otros values whose payment type is a voucher
            // type.
            if (arqueo.TipoArqueo != TipoArqueo.Movimiento && arqueo.Valores.Any(x => x.TipoValorArqueo == TipoValorArqueo.Otros && x.TipoMedioPago.TipoMPago == TipoMPago.Vales && Math.Abs(x.MontoReal - x.MontoTeorico) > 0.1M))
                throw new ErrorDeProgramacionException("No se puede guardar un arqueo con diferencias en los comprobantes");

            if (Pos.CajaAcumula == null)
                throw new ErrorDeProgramacionException("No se puede realizar un arqueo de caja desde un POS que no utiliza CAJA");

            var idCaja = arqueo.Caja.IDCaja;

            // The count must belong to the drawer this POS accumulates into, so counting another
            // POS's drawer is refused.
            if (Pos.IDCajaAcumula != idCaja)
                throw new ErrorDeProgramacionException("No se puede realizar el arqueo de Caja desde un POS externo a la CAJA");

            // DateTime.Today is midnight, so any time today passes and only earlier days are
            // rejected.
            if (arqueo.Fecha < DateTime.Today)
                throw new BusinessException(Messages.ArqueoCaja_AnteriorAHoy);

            // Opening needs a closed drawer and closing needs an open one. Movement counts are
            // allowed in either state.
            Boolean cajaDelPOSAbierta = IsCajaDelPOSAbierta();

            if (cajaDelPOSAbierta && arqueo.TipoArqueo == TipoArqueo.Apertura)
                throw new BusinessException(Messages.ArqueoCaja_CajaAlreadyAbierta);

            if (!cajaDelPOSAbierta && arqueo.TipoArqueo == TipoArqueo.Cierre)
                throw new BusinessException(Messages.ArqueoCaja_CajaAlreadyCerrada);

            // Rows where both amounts are zero are dropped. ToList copies them first, so Remove
            // does not change the sequence while it is being enumerated.
            arqueo.Valores.Where(x => x.MontoReal == decimal.Zero && x.MontoTeorico == decimal.Zero).ToList().ForEach(x => arqueo.Valores.Remove(x));

            if (arqueo.Valores.Where(x => x.TipoValorArqueo == TipoValorArqueo.Otros && x.TipoMedioPago == null).Any())
                throw new ErrorDeProgramacionException("Error en los medios de pago. Cierre y vuelva a abrir la pantalla");

            // First throws if no system movement type with this code exists, so that row must be
            // present before any count is saved.
            var tipoMovimientoDif = Context.EmptyTipoMovimientoCajaSet.Where(x => x.InternoSistema && x.Codigo == "DIF_CAJA").First();

            Decimal montoDiferencia = 0M;
            // This must run before the entity below copies EstadoAuditoria, so that closings are
            // stored in Control state.
            if (arqueo.TipoArqueo == TipoArqueo.Cierre)
                arqueo.EstadoAuditoria = EstadoAuditoria.Control;

            ArqueoCaja newArqueo = new ArqueoCaja
            {
                Comentarios = arqueo.Comentarios,
                Fecha = arqueo.Fecha,
                IDAperturaCaja = IDsHelper.IdOrNull(arqueo.AperturaCaja),
                IDCaja = arqueo.Caja.ID,
                IDUsuarioResponsable = arqueo.UsuarioResponsable.ID,
                TipoArqueo = arqueo.TipoArqueo,

                EstadoAuditoria = arqueo.EstadoAuditoria,
                ActiveForReplication = true
            };

            if (arqueo.TipoArqueo == TipoArqueo.Cierre)
            {
                var docCommonMgr = new DocumentoCommonMgr(Context, CallerUser, Empresa, Sucursal);
                var confCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
                var tipoDoc = docCommonMgr.GetTipoDocumentoInterno(Enums.TipoDocumento_CierreZ_Code);
                // The internal series and number for the Z document are taken only for closings;
                // other count types leave NumeroInterno empty.
                var serNum = docCommonMgr.GetNextNumeroTipoDocumento(tipoDoc.ID, Sucursal.ID);

                var mapeoLocal = confCommonMgr.FindMapeoImpresoraLocal(tipoDoc.ID, Pos);
                MileLio.Common.BL.ParamObjects.SerieNumero pre = null;
                // A preprinted form number is requested only when the POS has a local printer
                // mapping for the Z document type.
                if (mapeoLocal != null)
                {
                    pre = docCommonMgr.GetSiguienteNumeroPreimpreso(mapeoLocal.IDImpresoraVirtual.Value, true, true);
                }

                newArqueo.NumeroInterno = serNum.Numero;
                newArqueo.SerieInterna = serNum.Serie;

                if (pre != null)
                {
                    // The form record links the internal number to the preprinted one and to the
                    // opening count being closed.
                    var form = new DocumentoFormularioOtros
                    {
                        IDTipoDocumento = tipoDoc.ID,
                        Detalle = tipoDoc.Nombre,
                        IDSucursal = Sucursal.ID,
                        IDPos = Pos.ID,
                        IDFormularioNumerador = mapeoLocal.IDImpresoraVirtual.Value,
                        FormularioSerie = pre.Serie,
                        FormularioNumero = pre.Numero,
                        DocumentoSerie = serNum.Serie,
                        DocumentoNumero = serNum.Numero,
                        IDArqueoApertura = arqueo.AperturaCaja.ID
                    };

                    this.Context.ApplyChanges(form);
                }
            }

            var productoCommonMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);

            //Guardo los valores en Caja
            foreach (var v in arqueo.Valores)
            {
                // Only values with a gap produce a difference. For example, real 950 against
                // expected 1000 adds -50, converted to company currency, to montoDiferencia.
                if (v.MontoTeorico != v.MontoReal)
                {
                    var montoFinalML = productoCommonMgr.ConvertPrecio(v.MontoReal - v.MontoTeorico, v.Moneda.ID, Empresa.Moneda.ID, false);
                    montoDiferencia += montoFinalML;
                    //El movimiento de caja lo guardo si es de Apertura o Cierre
                    if (arqueo.TipoArqueo == TipoArqueo.Apertura || arqueo.TipoArqueo == TipoArqueo.Cierre)
                    {
                        // The movement keeps the amount in the value's own currency. Only opening
                        // movements are linked to the new count entity.
                        CreateMovimientoCaja(new MovimientoCaja
                        {
                            IDCaja = idCaja,
                            Descripcion = v.Nombre,
                            FechaHora = arqueo.Fecha,
                            IDMoneda = v.Moneda.ID,
                            IDTipoMedioPago = v.TipoMedioPago.ID,

                            IDTipoMovimientoCaja = tipoMovimientoDif.ID,
                            IDPlanPagos = v.GetIdPlanPagos(),

                            Monto = v.MontoReal - v.MontoTeorico,
                            ArqueoApertura = arqueo.TipoArqueo == TipoArqueo.Apertura ? newArqueo : null,
                            IDTipoDocVale = v.IDTipoDocVale
                        }, arqueo.TipoArqueo == TipoArqueo.Apertura, false);
                    }
                }
            }

            // The total is written back to the DTO as well, so the caller sees the same figure
            // that is stored.
            arqueo.MontoDiferencia = montoDiferencia;
            newArqueo.MontoDiferencia = arqueo.MontoDiferencia;

            // The count is attached before its value rows, so the rows added below join an entity
            // already tracked by the context.
            Context.ApplyChanges(newArqueo);

            var pCommonMgr = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            foreach (var v in arqueo.Valores)
            {
                // Each value is stored in its own currency and in company currency, for both the
                // real and the expected amount.
                var valorArqueo = new MileLio.Entities.ArqueoValorCaja
                {
                    IDMoneda = v.Moneda.ID,
                    IDTipoMedioPago = IDsHelper.IdOrNull(v.TipoMedioPago),
                   
                    MontoReal = v.MontoReal,
                    MontoRealML = pCommonMgr.ConvertPrecio(v.MontoReal, v.Moneda, Empresa.Moneda, false),
                    MontoTeorico = v.MontoTeorico,
                    MontoTeoricoML = pCommonMgr.ConvertPrecio(v.MontoTeorico, v.Moneda, Empresa.Moneda, false),
                    TipoValorArqueo = v.TipoValorArqueo,
                    Nombre = v.Nombre,
                    IDTipoDocVale = v.IDTipoDocVale
                };

                // An explicit plan ID takes priority; otherwise the ID is read from the PlanPagos
                // entity, or left null.
                if (v.IDPlanPagos.HasValue)
                    valorArqueo.IDPlanPagos = v.IDPlanPagos;
                else
                    valorArqueo.IDPlanPagos = IDsHelper.IdOrNull(v.PlanPagos);

                // Zero means that no manual movement type was set, so the field stays unassigned.
                if (v.IDTipoMovCajaManual != 0)
                    valorArqueo.IDTipoMovCajaManual = v.IDTipoMovCajaManual;

                newArqueo.Valores.Add(valorArqueo);
                Context.ApplyChanges(valorArqueo);
            }

            if (deleteFacturasSuspendidas)
            {
                //ELIMINO FACTURAS SUSPENDIDAS
                var facturasSuspendidas = Context.EmptyFacturaSet.FilterEmpresaAndBorrados(Empresa).Where(
                    x => x.Suspendida && x.IDSucursal == Sucursal.ID 
                        && x.POS.IDCajaAcumula == Pos.IDCajaAcumula
                    ).ToList();

                // Suspended invoices whose Observaciones contain the fixed marker text are split
                // off and never deleted here.
                var facturasSuspendidasFen = facturasSuspendidas.Where(x => x.Observaciones != null && x.Observaciones.Contains("Fenicio")).ToList();
                var facturasSuspendidasNotOrFen = facturasSuspendidas.Except(facturasSuspendidasFen).ToList();

                String txtConfirmadasPorEliminar = "";

                facturasSuspendidasNotOrFen.ForEach(x => 
                {
                    // Invoices for which ConfirmoTrnEnAOXLietos returns true are kept and listed
                    // as comma-separated "code series-number" entries.
                    if (ConfirmarInternoMgr.ConfirmoTrnEnAOXLietos(x))
                    {
                        txtConfirmadasPorEliminar += txtConfirmadasPorEliminar == "" ? "" : ", ";
                        txtConfirmadasPorEliminar += x.TipoDocumento.Codigo + " " + x.SerieNumero;
                        return;
                    }

                    this.DeleteFacturaSuspendida(x);
                });

                if (facturasSuspendidasNotOrFen.Any())
                {
                    arqueo.Comentarios += Environment.NewLine + "Facturas Suspendidas Eliminadas: " + facturasSuspendidasNotOrFen.Count().ToString();
                }

                // The confirmed invoices that were kept are noted in the count's comments so they
                // remain visible.
                if (!txtConfirmadasPorEliminar.IsNullOrWhiteSpace())
                {
                    arqueo.Comentarios += Environment.NewLine + "Transacciones Confirmadas no Facturadas: " + txtConfirmadasPorEliminar;
                }
            }

            //Solo se calcula en el arqueo de cierre
            if (arqueo.TipoArqueo == TipoArqueo.Cierre)
            {
                // Sales are added up over every non-suspended invoice of the shift opened by the
                // linked opening count.
                newArqueo.TotalVentasML = CalculateTotalVentasML(arqueo.AperturaCaja.ID);

                var prm = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetValorParametro(Sucursal, ParametrosCodes.TRANSF_SALDO_CIERRE_CAJA, true);
                // Remittance movements are created only when the parameter exists and its value is
                // not the transfer option. A missing parameter creates none.
                if (prm != null && prm.GetLOV().Codigo != ParametrosValues.TRANSF_SALDO_CIERRE_CAJA_Transfiere)
                {
                    //SOLO CREO MOVIMIENTO DE CAJA, NO TOCO VALORES DE ARQUEO...
                    var valoresRemesa = GetValoresParaRemesa(arqueo);
                    CreateMovimientosCajaRemesa(valoresRemesa, Messages.CierreCaja_MovimientosRemesaDesc, true, newArqueo.Fecha);
                }
            }

            return newArqueo;
        }
        /// <summary>
        /// Each access builds a new ConfirmarInternoMgr over the shared Context.
        /// </summary>
        private ConfirmarInternoMgr ConfirmarInternoMgr { get { return new ConfirmarInternoMgr(Context); } }

        /// <summary>
        /// Deletes a suspended invoice with its sold voucher and unlinks its delivery notes, as
        /// BranchFacade.DeleteFacturaSuspendida does; the caller saves.
        /// </summary>
        private void DeleteFacturaSuspendida(Factura facturaSuspendida)
        {
            // The related data is loaded before deletion so that the voucher and the delivery-note
            // links are known.
            Context.LoadPropertiesIfNull(facturaSuspendida, x => x.ValeVendido);
            Context.LoadPropertiesIfNull(facturaSuspendida, x => x.Lineas[0].PromocionesAplicadas);
            Context.LoadPropertiesIfNull(facturaSuspendida, x => x.Remitos);
            if (facturaSuspendida.ValeVendido != null) Context.DeleteObject(facturaSuspendida.ValeVendido);
            // Clearing Remitos removes only the links; the delivery notes themselves are not
            // deleted.
            facturaSuspendida.Remitos.Clear();
            Context.DeleteObject(facturaSuspendida);
        }

        /// <summary>
        /// Returns the signed sum of the shift's sales in company currency, grouped so that each
        /// currency and sign is converted once.
        /// </summary>
        private decimal CalculateTotalVentasML(long idArqueoPertura)
        {
            decimal result = 0M;

            var facturas = Context.EmptyFacturaSet.Where(f => f.IDArqueoApertura == idArqueoPertura && f.Suspendida == false);

            // Totals use TotalFinalIVAIncl, grouped by currency and by the sign of the document
            // type's cash movement.
            var totalPorMoneda = facturas.GroupBy(f => new { f.Moneda, signo = f.TipoDocumento.TipoMovimientoCaja.tSigno }).Select(vtas => new { vtas.Key.Moneda, vtas.Key.signo, Total = vtas.Sum(x => x.TotalFinalIVAIncl) });
            var pCommon = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal);
            foreach(var item in totalPorMoneda)
            {
                // Negative-sign documents subtract. For example, invoices of 1000 and credit notes
                // of 200 in one currency give 800.
                var totalConSigno = item.Total * (item.signo == (int)Signo.Negativo ? -1 : 1);

                // Each group is converted with the branch ID passed to ConvertPrecio before being
                // added to the result.
                result += pCommon.ConvertPrecio(totalConSigno, item.Moneda, Empresa.Moneda, false, Sucursal.ID);
            }

            return result;
        }
    }
}
