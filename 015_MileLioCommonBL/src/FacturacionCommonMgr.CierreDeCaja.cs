/*
 * Builds the data for printing a cash count (arqueo). It loads the count with its opening session,
 * register and branch, collects the session's cash movements, and for closing counts adds
 * form-usage ranges and VAT, credit, cash-sale and receipt summaries. The opening session's values
 * are merged into both the movement list and the per-value totals, so the report shows net
 * collections. Each movement is then given a report group, card totals are summarised, and the
 * counted values are ordered with cash first. Everything is read through the shared Context, and
 * the result is returned as a single CierreDeCajaData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using System.Transactions;
using MileLio.Commons.Utils;
using System.Data.Objects;
using System.Linq.Expressions;
using MileLio.Commons;
using MileLio.Reports.ListadosOperativos.Adapters;

namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /// <summary>
        /// Returns a fully populated CierreDeCajaData for the given count, or throws if the count,
        /// its register or a required lookup row cannot be found.
        /// </summary>
        public CierreDeCajaData CreateCierreCajaDataForPrintArqueo(EntityID<ArqueoCaja> arqueoID)
        {
            // A null ID is rejected before any query runs.
            if (arqueoID == null) throw new ArgumentNullException(nameof(arqueoID));

            var mons = Context.EmptyMonedaSet.ToList();
            var tpmps = Context.EmptyTipoMedioPagoSet.ToList();

            // carga de datos necesarios
            var arqueo = Context.ArqueoCajaSet
                .Include(x => x.Valores)
                .Include(x => x.AperturaCaja)
                .Include(x => x.AperturaCaja.Valores)
                .Where(x => x.IDArqueoCaja == arqueoID.ID)
                .FirstOrDefault();
            Context.LoadPropertiesIfNull(arqueo, x => x.Valores[0].PlanPagos.TarjetaCredito);
            // A missing count ends the method here, before any of the related entities are read.
            if (arqueo == null) throw new EntityNotFoundException(typeof(ArqueoCaja), arqueoID.ID);
            // The opening's user and employee, and the register's branch and POS list, are loaded
            // on demand because the Include chain above does not reach them.
            Context.LoadPropertiesIfNull(arqueo.AperturaCaja, x => x.Usuario.Empleado);
            Context.LoadPropertiesIfNull(arqueo, x => x.Caja.Sucursal);
            Context.LoadPropertiesIfNull(arqueo, x => x.Caja.POSs);

            var movimientosCaja = new List<VW_Movimientos_Caja>();
            // An opening count reads the view directly by its own ID as the opening and keeps only
            // movements up to its timestamp. Every other count type goes through the session's
            // opening instead.
            if (arqueo.TipoArqueo == TipoArqueo.Apertura)
            {
                movimientosCaja = Context.VW_Movimientos_Caja.Where(x => x.ID_Arqueo_Apertura == arqueo.ID && x.Fecha_Hora <= arqueo.Fecha).ToList();
            }
            else
            {
                // All movements of the session are fetched by the opening's entity ID.
                movimientosCaja = GetMovimientosCajaByFilter(null, null, null, null, null, null, null, arqueo.AperturaCaja.GetEntityID(), true);
                // Internal and partial counts are snapshots, so movements after the count's
                // timestamp are dropped. A closing count keeps the whole session.
                if (arqueo.TipoArqueo == TipoArqueo.Interno || arqueo.TipoArqueo == TipoArqueo.Parcial)
                {
                    movimientosCaja = movimientosCaja.Where(x => x.Fecha_Hora <= arqueo.Fecha).ToList();
                }

                // Only cancellations made on POSs of this count's register are wanted. Their IDs
                // feed the Contains filter, which restricts the cancellations to that set.
                long[] idsPosCaja = arqueo.Caja.POSs.Select(x => x.IDPOS).ToArray();

                var anulaciones = Context.EmptyAnulacionFormularioSet.Include(x => x.MotivoReimpresionDocumento).Where(x => x.IDArqueoApertura == arqueo.AperturaCaja.ID && idsPosCaja.Contains(x.IDPOS)).ToList();
                // Each cancellation becomes a synthetic movement with code "AN". The reason for
                // the reprint is shown in the payment-type column, and there is no amount.
                anulaciones.ForEach(x => movimientosCaja.Add(new VW_Movimientos_Caja
                {
                    Fecha_Hora = x.FechaHora,
                    Descripcion = x.Comentario,
                    Tipo_Medio_Pago_Nombre = x.MotivoReimpresionDocumento.Motivo,
                    Tipo_Mov_Caja_Codigo = "AN",
                    Tipo_Mov_Caja_Nombre = "ANULACION",
                    Numero_Pre_Imp = x.NumeroPreImpOriginal,
                    Serie_Pre_Imp = x.SeriePreImpOriginal,
                    ReportGroup = "2 - Recaudado"
                }));

                // vales de cambio efectivo generados en el arqueo
                var valesAutoGenerados = Context.EmptyFacturaSet.Where(x => x.IDArqueoApertura == arqueo.IDAperturaCaja && x.ValeAutoGenerado != null)
                    .Select(x => new
                    {
                        Monto = x.ValeAutoGenerado.MontoIVAInc,
                        MonedaSimbolo = x.ValeAutoGenerado.Moneda.Simbolo,
                        TipoDoc = x.ValeAutoGenerado.TipoDocumento.Nombre,
                        FechaHora = x.FechaDocumento,
                        Descripcion = x.ValeAutoGenerado.Comentarios,
                        SerieInterna = x.ValeAutoGenerado.SerieInterna,
                        NumeroInterno = x.ValeAutoGenerado.NumeroInterno,
                        NumeroPreImp = x.Formularios.Take(1).Select(y => y.NumeroPreImp).FirstOrDefault(),
                        SeriePreImp = x.Formularios.Take(1).Select(y => y.SeriePreImp).FirstOrDefault()
                    })
                    .ToList();
                var tipoMPValeNombre = Context.EmptyTipoMedioPagoSet.Where(x => x.tMedioPago == (int)TipoMPago.ValeCambio).Select(x => x.Nombre).First();
                valesAutoGenerados.ForEach(x => movimientosCaja.Add(new VW_Movimientos_Caja
                {
                    Fecha_Hora = x.FechaHora,
                    Descripcion = StringUtils.FormatString("{0} {1:0,0.00}", x.MonedaSimbolo, x.Monto),
                    Tipo_Medio_Pago_Nombre = tipoMPValeNombre,
                    Tipo_Mov_Caja_Codigo = "VALEAUTO",
                    Tipo_Mov_Caja_Nombre = "AUTOGENERADO",
                    Tipo_Documento_Nombre = x.TipoDoc,
                    Documento_Numero = x.NumeroInterno,
                    Documento_Serie = x.SerieInterna,
                    Numero_Pre_Imp = x.NumeroPreImp,
                    Serie_Pre_Imp = x.SeriePreImp,
                    ReportGroup = "2 - Recaudado"
                }));
            }

            // resumen IVA
            List<CierreCajaControlFormularioData> dataControlFormularios = new List<CierreCajaControlFormularioData>();
            List<CierreCajaResumenIVAData> dataResumenIVA = new List<CierreCajaResumenIVAData>();
            List<CierreCajaResumenVentaData> dataResumenVentaCredito = new List<CierreCajaResumenVentaData>();
            List<CierreCajaResumenVentaData> dataResumenVentaContado = new List<CierreCajaResumenVentaData>();
            List<CierreCajaResumenVentaData> dataResumenRecibos = new List<CierreCajaResumenVentaData>();
            // Currencies are keyed by ID. A summary group whose currency ID is null or absent from
            // this dictionary makes the indexer below throw.
            var monedas = Context.EmptyMonedaSet.ToDictionary(x => x.IDMoneda);

            // Form control and the sales summaries are produced only for closing counts. Other
            // count types return these lists empty.
            if (arqueo.TipoArqueo == TipoArqueo.Cierre)
            {
                var formularioNumeradores = Context.EmptyFormularioNumeradorSet.ToList();
                var tipoDocumentos = Context.EmptyTipoDocumentoSet.ToList();
                // Only rows with a positive preprinted number are used, and they are grouped by
                // form.
                var formsUtilizados = Context.VWControlFormulariosSet
                    .Where(x => x.ID_Apertura_Caja == arqueo.AperturaCaja.ID)
                    .Where(x => x.NumeroPreImpreso > 0)
                    .ToList();
                // Forms whose numerator is unknown are skipped.
                foreach (var form in formsUtilizados.GroupBy(x => x.IDFormulario))
                {
                    // Form groups with no matching numerator are skipped, so they do not appear in
                    // the control section.
                    var formNumerador = formularioNumeradores.Where(x => x.ID == form.Key).FirstOrDefault();
                    if (formNumerador == null) continue;

                    // Sorting by the combined series-and-number key gives the first and last
                    // preprinted form used in the session.
                    var formsOrdered = form.OrderBy(x => x.SerieYNumeroPreImpreso).ToList();
                    var first = formsOrdered.First();
                    var last = formsOrdered.Last();
                    var control = new CierreCajaControlFormularioData
                    {
                        Formulario = formNumerador.Nombre,
                        FirstSerie = first.SeriePreImpresa,
                        FirstNumero = first.NumeroPreImpreso,
                        LastSerie = last.SeriePreImpresa,
                        LastNumero = last.NumeroPreImpreso
                    };
                    // The cancelled row is added before the per-document-type rows, so it always
                    // prints first in each form's list. It counts only rows marked Anulado.
                    var anuladosDoc = new CierreCajaControlFormularioDataTipoDoc
                    {
                        TipoDocumento = "ANULADOS",
                        Vias = 1,
                        SerieDesde = "---",
                        SerieHasta = "---",
                        TotalDocumentos = form.Where(x => x.TipoRegistro == TipoRegistroControl.Anulado).Count()
                    };
                    control.Documentos.Add(anuladosDoc);
                    // Within one form, each document type gets its own internal-number range. The
                    // range runs from the lowest to the highest combined internal series and
                    // number.
                    foreach (var formTipoDoc in form.ToList().GroupBy(x => x.IDTipoDocumento))
                    {
                        var tipoDoc = tipoDocumentos.Where(x => x.ID == formTipoDoc.Key).FirstOrDefault();
                        if (tipoDoc == null) continue;

                        var docOrdered = formTipoDoc.OrderBy(x => x.SerieYNumeroInterno).ToList();
                        var firstTDoc = docOrdered.First();
                        var lastTDoc = docOrdered.Last();
                        control.Documentos.Add(new CierreCajaControlFormularioDataTipoDoc
                        {
                            TipoDocumento = tipoDoc.Nombre,
                            Vias = tipoDoc.CantViasImprimir,
                            SerieDesde = firstTDoc.SerieInterna,
                            NumeroDesde = firstTDoc.NumeroInterno,
                            SerieHasta = lastTDoc.SerieInterna,
                            NumeroHasta = lastTDoc.NumeroInterno,
                            TotalDocumentos = formTipoDoc.Where(x => x.TipoRegistro == TipoRegistroControl.Normal || x.TipoRegistro == TipoRegistroControl.AnuladoPorReImpresion).Count()
                        });
                    }
                    dataControlFormularios.Add(control);
                }

                // The VAT, credit and cash summaries below do not depend on the forms, so they
                // are built once, whether or not any form was used.
                var tasaIVA = Context.EmptyImpuestoSet.Where(x => x.IDImpuesto == Empresa.IDImpuestoIVA).Select(x => x.Tasa).First();

                // solo tiene en cuenta las facturas que no están suspendidas (porque no han sido emitidas)
                var facturasControl = Context.EmptyFacturaSet.Where(x => x.IDArqueoApertura == arqueo.IDAperturaCaja && !x.Suspendida);
                // Only the amounts and the two document-type flags are projected, so the summaries
                // below work on in-memory rows.
                var datosMonto = facturasControl.Select(x => new
                {
                    x.TotalImpuestos,
                    x.TotalFinalIVAIncl,
                    x.IDMoneda,
                    TipoDocumento_EsDevolucion = x.TipoDocumento.EsDevolucion,
                    TipoDocumento_EsContado = x.TipoDocumento.EsContado
                }).ToList();

                // Returns subtract from the totals. For example, an invoice of 122 with 22 tax
                // plus a return of 61 with 11 tax gives a net taxed sale of 100 − 50 = 50 and VAT
                // of 22 − 11 = 11.
                dataResumenIVA = datosMonto.GroupBy(x => x.IDMoneda)
                    .Select(x => new CierreCajaResumenIVAData
                    {
                        Moneda = monedas[x.Key.Value],
                        Tasa = (decimal)tasaIVA,
                        VentaGravada = x.Sum(y => (y.TotalFinalIVAIncl - y.TotalImpuestos) * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                        IVA = x.Sum(y => y.TotalImpuestos * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                    })
                    .ToList();

                // This cross-checks each currency's VAT against its rate. With a rate of 22 and a
                // taxed sale of 50 the expected VAT is 11. A recorded 12.5 differs by 1.5, which
                // exceeds 1, so the VAT summary is emptied for every currency. The credit and cash
                // summaries are kept.
                if (dataResumenIVA.Any(x => Math.Abs((x.VentaGravada * (x.Tasa / 100)) - x.IVA) > 1))
                {
                    dataResumenIVA = new List<CierreCajaResumenIVAData>();
                }

                // Credit sales are the documents whose type is not cash. The cash summary below
                // takes the complement, so every document falls into exactly one of the two.
                dataResumenVentaCredito = datosMonto.Where(x => !x.TipoDocumento_EsContado).GroupBy(x => x.IDMoneda)
                    .Select(x => new CierreCajaResumenVentaData
                    {
                        Moneda = monedas[x.Key.Value],
                        Tasa = (decimal)tasaIVA,
                        VentaGravada = x.Sum(y => (y.TotalFinalIVAIncl - y.TotalImpuestos) * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                        IVA = x.Sum(y => y.TotalImpuestos * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                    })
                    .ToList();
                dataResumenVentaContado = datosMonto.Where(x => x.TipoDocumento_EsContado).GroupBy(x => x.IDMoneda)
                    .Select(x => new CierreCajaResumenVentaData
                    {
                        Moneda = monedas[x.Key.Value],
                        Tasa = (decimal)tasaIVA,
                        VentaGravada = x.Sum(y => (y.TotalFinalIVAIncl - y.TotalImpuestos) * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                        IVA = x.Sum(y => y.TotalImpuestos * (y.TipoDocumento_EsDevolucion ? -1 : 1)),
                    })
                    .ToList();

                // resumen de recibos
                var recibosControl = Context.EmptyReciboSet.Where(x => x.IDArqueoApertura == arqueo.IDAperturaCaja);
                // Receipts are totalled per currency. Rate and VAT are zero, and the receipt total
                // is stored in the taxed-sale field.
                var datosMontoRecibos = recibosControl.Select(x => new
                {
                    x.MontoTotal,
                    x.IDMoneda
                }).ToList();
                dataResumenRecibos = datosMontoRecibos.GroupBy(x => x.IDMoneda)
                    .Select(x => new CierreCajaResumenVentaData
                    {
                        Moneda = monedas[x.Key.Value],
                        Tasa = decimal.Zero,
                        VentaGravada = x.Sum(y => y.MontoTotal),
                        IVA = decimal.Zero,
                    })
                    .ToList();
            }

            // The arqueo and its opening are returned as loaded entities, together with all the
            // lists built above.
            var data = new CierreDeCajaData();
            data.CierreActual = arqueo;
            data.AperturaActual = arqueo.AperturaCaja;
            data.Movimientos = movimientosCaja;
            data.ControlFormulatrios = dataControlFormularios;
            data.ResumenIVA = dataResumenIVA;
            data.MonedaLocal = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetMonedaLocal();
            // The converter's parameter, type and culture arguments are all passed as null.
            data.TipoArqueoTxt = new TipoArqueoLabelConverter().Convert(arqueo.TipoArqueo, null, null, null).ToString();
            data.IsApertura = (arqueo.TipoArqueo == TipoArqueo.Apertura);
            data.IsCierre = (arqueo.TipoArqueo == TipoArqueo.Cierre);
            data.ResumenVentaCredito = dataResumenVentaCredito;
            data.ResumenVentaContado = dataResumenVentaContado;
            data.ResumenRecibos = dataResumenRecibos;

            // This gives the label of the opening count's type. It is set only when the count has
            // an opening.
            if (arqueo.AperturaCaja != null) data.TipoArqueoAntTxt = new TipoArqueoLabelConverter().Convert(arqueo.AperturaCaja.TipoArqueo, null, null, null).ToString();

            long idSucursal = 0;
            // The branch ID comes from the loaded register when it has one. Otherwise the register
            // is looked up by its key, and a count with no register throws.
            if (arqueo.Caja != null && arqueo.Caja.ReferenceNulleableID(x => x.Sucursal).HasValue) idSucursal = arqueo.Caja.ReferenceID(x => x.Sucursal);
            else
            {
                long? idCaja = arqueo.ReferenceNulleableID(x => x.Caja);
                if (idCaja == null) throw new ArgumentNullException("arqueo.Caja");
                idSucursal = Context.EmptyCajaSet.Where(x => x.IDCaja == idCaja).Select(x => x.IDSucursal).First();
            }
            // Exchange rates are taken for the branch as of the count's timestamp. A new manager
            // sharing the same context, user, company and branch is used to get them.
            data.Cotizaciones = new FacturacionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetCotizaciones(idSucursal, arqueo.Fecha);

            // valores acumulados de la sesion
            var dataArqueado = new List<CierreDeCajaValorArqueado>();
            // Each counted value starts a row where the theoretical amount is the collected figure
            // and the real amount is the rendered figure. Card values also carry the card name.
            foreach (var arqueoValor in arqueo.Valores)
            {
                dataArqueado.Add(new CierreDeCajaValorArqueado
                {
                    Moneda = arqueoValor.Moneda.Nombre,
                    Diferencia = arqueoValor.Diferencia,
                    DiferenciaML = arqueoValor.DiferenciaML,
                    Recaudado = arqueoValor.MontoTeorico,
                    Rendido = arqueoValor.MontoReal,
                    RendidoML = arqueoValor.MontoRealML,
                    NombreValorArqueo = arqueoValor.Nombre,
                    TarjetaNombre = arqueoValor.PlanPagos?.TarjetaCredito.Nombre
                });
            }
            // For any count other than an opening, the opening's values are folded in. Each one is
            // added as an "AP" movement and subtracted from the matching collected total.
            if (arqueo.AperturaCaja != null && arqueo.TipoArqueo != TipoArqueo.Apertura)
            {
                Context.LoadPropertiesIfNull(arqueo, x => x.AperturaCaja.Valores[0].PlanPagos.TarjetaCredito);
                foreach (var valorArqueo in arqueo.AperturaCaja.Valores)
                {
                    var mon = data.Cotizaciones.FirstOrDefault(x => x.IDMoneda == valorArqueo.IDMoneda);
                    // A currency with no rate for that date gets a 1/1 rate. That rate is added to
                    // data.Cotizaciones, so the printed rate list includes it as well.
                    if (mon == null)
                    {
                        mon = new MonedaCotizacion
                        {
                            Moneda = valorArqueo.Moneda,
                            Compra = 1,
                            Venta = 1,
                        };
                        data.Cotizaciones.Add(mon);
                    }
                    // Values without a payment type are shown as "Comprobante" with payment kind
                    // −1. Their rate is the buy rate found or created above.
                    movimientosCaja.Add(new VW_Movimientos_Caja
                    {
                        Moneda = valorArqueo.Moneda.Nombre,
                        Moneda_Simbolo = valorArqueo.Moneda.Simbolo,
                        ID_Moneda = valorArqueo.Moneda.IDMoneda,
                        Monto = valorArqueo.MontoReal,
                        Fecha_Hora = valorArqueo.ArqueoCaja.Fecha,
                        Tipo_Medio_Pago_Nombre = valorArqueo.TipoMedioPago != null ? valorArqueo.TipoMedioPago.Nombre : "Comprobante",
                        Tipo_Medio_Pago_Medio_Pago = valorArqueo.TipoMedioPago != null ? (int)valorArqueo.TipoMedioPago.TipoMPago : -1,
                        Descripcion = valorArqueo.ArqueoCaja.Comentarios,
                        Tipo_Mov_Caja_Codigo = "AP",
                        Tipo_Mov_Caja_Nombre = "Apertura",
                        Cotizacion = mon.Compra,
                        ReportGroup = "1 - Apertura",
                    });
                    // Rows are matched on currency name and value name. For example, an opening of
                    // 1000 cash against a closing theoretical amount of 5000 leaves Recaudado at
                    // 4000 and RendidoApertura at 1000.
                    var rendido = dataArqueado.FirstOrDefault(x => x.Moneda == valorArqueo.Moneda.Nombre && x.NombreValorArqueo == valorArqueo.Nombre);
                    if (rendido == null)
                    {
                        // An opening value with no closing counterpart gets a row of its own. That
                        // row has a negative collected amount and zero difference.
                        rendido = new CierreDeCajaValorArqueado
                        {
                            Moneda = valorArqueo.Moneda.Nombre,
                            NombreValorArqueo = valorArqueo.Nombre,
                            RendidoApertura = valorArqueo.MontoReal,
                            Recaudado = -valorArqueo.MontoReal,
                            Diferencia = 0,
                            DiferenciaML = 0,
                            TarjetaNombre = valorArqueo.PlanPagos?.TarjetaCredito.Nombre
                        };
                        dataArqueado.Add(rendido);
                    }
                    else
                    {
                        rendido.Recaudado -= valorArqueo.MontoReal;
                        rendido.RendidoApertura += valorArqueo.MontoReal;
                    }
                }
            }

            // Movimientos de caja cacos que no son recaudaciones
            var tipoMovRemesa = Context.EmptyTipoMovimientoCajaSet.Where(x => x.Codigo == TipoMovimientoCaja_REMESA).Select(x => x.IDTipoMovimientoCaja).FirstOrDefault();

            // The checks run in order and the first match wins: remittance, cash difference,
            // exchange voucher, manual, then card. A preset group such as "1 - Apertura" or "2 -
            // Recaudado" is replaced whenever an earlier branch matches.
            foreach (var mov in movimientosCaja)
            {
                if (mov.Tipo_Mov_Caja_Codigo == TipoMovimientoCaja_REMESA) mov.ReportGroup = "4 - Remesas";
                else if (mov.Tipo_Mov_Caja_Codigo == TipoMovimientoCaja_DIF_CAJA) mov.ReportGroup = "5 - Diferencias de Caja";
                else if (mov.Tipo_Medio_Pago_Medio_Pago == (int)TipoMPago.ValeCambio) mov.ReportGroup = "2.1 - Vales Recibidos";
                else if (mov.Manual) mov.ReportGroup = "3 - Otros Movimientos";
                else if (!StringUtils.IsNullOrWhiteSpace(mov.Tarjeta_Credito))
                {
                    // A card movement whose manual and external flags are both unset keeps its
                    // current group, or falls to the default below if that group is blank.
                    if (mov.TarjetaCreditoAutorizacionManual == true) mov.ReportGroup = "2.4 - Recaudado Tarjetas Manuales";
                    else if (mov.TarjetaCreditoAutorizacionExterna == true) mov.ReportGroup = "2.2 - Recaudado Tarjetas Externas";
                    else if (mov.TarjetaCreditoAutorizacionExterna == false) mov.ReportGroup = "2.3 - Recaudado Tarjetas Integradas";
                }
                // Anything still without a group is counted as cash, cheques and external
                // collections.
                if (StringUtils.IsNullOrWhiteSpace(mov.ReportGroup)) mov.ReportGroup = "2 - Recaudado Efectivo, Cheques y Externos";
            }

            // resumen de rendicion de tarjetas
            var resumenTC = new List<CierreCajaResumenTC>();
            // Card totals are grouped by card name and currency. The collected figure already has
            // opening amounts subtracted, because of the merge above.
            var valoresTC = dataArqueado.Where(x => !StringUtils.IsNullOrWhiteSpace(x.TarjetaNombre));
            if (valoresTC.Any())
            {
                var agrupadorTC = valoresTC.GroupBy(x => new { x.TarjetaNombre, x.Moneda });
                if (agrupadorTC.Any())
                {
                    foreach (var grupoTC in agrupadorTC)
                    {
                        var ingreso = grupoTC.Sum(x => x.Recaudado);
                        var rendido = grupoTC.Sum(x => x.Rendido);
                        resumenTC.Add(new CierreCajaResumenTC
                        {
                            Tarjeta = grupoTC.Key.TarjetaNombre,
                            Moneda = grupoTC.Key.Moneda,
                            Rendido = rendido,
                            Resumen = ingreso,
                        });
                    }
                }
            }
            // Assigned even when empty, so the report always receives a list.
            data.ResumenTC = resumenTC;

            // ordena valores arqueados
            var tipoMedioPagoEfectivo = GetTipoMedioPagoEfectivo().Nombre;
            // The cash value rows come first in their original order, and all other rows follow
            // sorted by value name.
            var pri = dataArqueado.Where(x => x.NombreValorArqueo == tipoMedioPagoEfectivo).ToList();
            var ult = dataArqueado.Where(x => x.NombreValorArqueo != tipoMedioPagoEfectivo).OrderBy(x => x.NombreValorArqueo).ToList();
            data.ValoresArqueados.AddRange(pri);
            data.ValoresArqueados.AddRange(ult);

            return data;
        }
    }
}
