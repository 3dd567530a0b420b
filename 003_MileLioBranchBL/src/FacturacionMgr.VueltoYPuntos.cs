/*
 * Works out the change owed and the loyalty points for an invoice. It sums, in the invoice
 * currency, the payment lines and the payment terms; payment lines count only for non-credit
 * document types. Cash and CajasEUR lines are also tracked apart. When the sum covers the total,
 * or falls short by less than 0.01, it builds a ReturnFacturacion that splits the change between
 * cash, up to the cash paid, and a voucher. Points earned and points used are then added to that
 * result. When payments fall short, null is returned and no points are computed.
 */
using System;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Linq;
using TipoMPagoBB = MileLio.Commons.Utils.TipoMPago;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal ReturnFacturacion GetReturnFactura(Factura factura, TarjetaFidelizacion tarjetaFidelizacion, bool esDevolucion, bool esAnulacion)
        {
            ReturnFacturacion returnObj = null;
            const decimal tolerancia = 0.01M;

            decimal vueltoAcumulado_efectivo = 0;
            decimal vueltoAcumulado_valeMonedaFactura = 0;

            // Single throws when no document type row matches the invoice's type ID.
            TipoDocumento tipoDoc = Context.EmptyTipoDocumentoSet.Single(x => x.IDTipoDocumento == factura.IDTipoDocumento);

            if (!tipoDoc.EsCredito)
            {
                // For credit document types this loop is skipped, so only payment terms count as
                // paid.
                foreach (FacturaMedioPago fmp in factura.MediosPago)
                {
                    var monedaFmp = new EntityID<Moneda>(fmp.IDMoneda.Value);

                    //Si se dio vuelto en efectivo ya se puso en el excel, si se da vuelto por otra moneda, el vuelto se pone en cuotas
                    if (fmp.TipoMedioPago.TipoMPago == TipoMPago.Efectivo
                        || fmp.TipoMedioPago.TipoMPago == TipoMPago.CajasEUR)
                    {
                        // Cash amounts go into both totals, and the cash total caps how much
                        // change can be paid in cash.
                        vueltoAcumulado_efectivo += new ProductoCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                            .ConvertPrecio(fmp.Monto, monedaFmp, factura.GetReferenceEntityID(x => x.Moneda));
                    }

                    vueltoAcumulado_valeMonedaFactura += new ProductoCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                                .ConvertPrecio(fmp.Monto, monedaFmp, factura.GetReferenceEntityID(x => x.Moneda));
                }
            }

            foreach (FacturaTerminoPago mp in factura.TerminosPago)
            {
                vueltoAcumulado_valeMonedaFactura += new ProductoCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                                .ConvertPrecio(mp.Monto, mp.GetReferenceEntityID(x => x.Moneda), factura.GetReferenceEntityID(x => x.Moneda));
            }

            //Si es Factura Regular
            //Tiene que darse un Vuelto que sea mayor o igual al Total de la factura
            //O en c. caso, la diferencia entre el TOTAL pagado y el TOTAL de la factura es menor a la tolerancia

            if (vueltoAcumulado_valeMonedaFactura >= factura.TotalFinalIVAIncl ||
                factura.TotalFinalIVAIncl - vueltoAcumulado_valeMonedaFactura < tolerancia)
            {
                // Example: total 100 and paid 120 with 50 in cash gives change 20, all in cash.
                // With 10 in cash, the result is 10 in cash and a voucher of 10 plus the invoice's
                // Redondeo. A shortfall of 0.005 passes the check above and its negative change
                // becomes 0.
                decimal vuelto = vueltoAcumulado_valeMonedaFactura - factura.TotalFinalIVAIncl;
                //Tratatmiento del posible problema de redondeo del PINPAD
                vuelto = vuelto < tolerancia ? 0 : vuelto;

                // On cancellation, or when the cash paid covers the change, all change is given in
                // cash and no voucher amount is set.
                if (esAnulacion
                    || vuelto <= vueltoAcumulado_efectivo
                     )
                    returnObj = new ReturnFacturacion()
                    {
                        VueltoEfectivoEnMonedaFactura = vuelto
                    };
                else
                    returnObj = new ReturnFacturacion()
                    {
                        VueltoEfectivoEnMonedaFactura = vueltoAcumulado_efectivo,

                        VueltoValeEnMonedaFactura = vuelto - vueltoAcumulado_efectivo + factura.Redondeo
                    };
            }

            if (returnObj != null
                && tarjetaFidelizacion != null)
            {
                returnObj.TarjetaFidelizacion = tarjetaFidelizacion.Nombre;

                //GENERACION SIEMPRE TOMANDO COMO BASE EL TOTAL DE LA FACTURA
                decimal baseParaGeneracion = vueltoAcumulado_valeMonedaFactura;
                if (vueltoAcumulado_valeMonedaFactura > factura.TotalFinalIVAIncl)
                    baseParaGeneracion = factura.TotalFinalIVAIncl;

                if (factura.TotalFinalIVAIncl > 0)
                {
                    returnObj.PuntosGenerados =
                       new FacturacionCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal).
                            ConvertMonedaToPuntos(baseParaGeneracion,
                                                  factura.GetReferenceEntityID(x => x.Moneda),
                                                  tarjetaFidelizacion);
                }
            }

            // Payment lines whose type ID equals the Points value of the TipoMPago enum are taken
            // as redeemed points.
            var mediosPagoPointsUsed = factura.MediosPago.Where(x => x.IDTipoMedioPago == (long)TipoMPagoBB.Points).ToList();

            if (returnObj != null && (mediosPagoPointsUsed.Any() || factura.DescuentoTotalPuntosIVAInc > 0))
            {
                // Redeemed points need a loyalty card; without one, a business exception is thrown
                // even though change was already computed.
                if (tarjetaFidelizacion == null)
                {

                    throw new BusinessException("Error interno al obtener la tarjeta de Fidelización. Por favor, vuelva a setear el cliente en la factura.");
                }
                returnObj.TarjetaFidelizacion = tarjetaFidelizacion.Nombre;
                foreach (FacturaMedioPago mp in mediosPagoPointsUsed)
                    returnObj.PuntosUsados += new FacturacionCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal).ConvertMonedaToPuntos(mp.Monto, factura.GetReferenceEntityID(x => x.Moneda), tarjetaFidelizacion, addBonus: false);
                if (factura.DescuentoTotalPuntosIVAInc > 0)
                {
                    returnObj.PuntosUsados += new FacturacionCommonMgr(Context, base.CallerUser, base.Empresa, base.Sucursal)
                                                .ConvertMonedaToPuntos(factura.DescuentoTotalPuntosIVAInc.Value, factura.GetReferenceEntityID(x => x.Moneda),
                                                            tarjetaFidelizacion, addBonus: false);
                }
            }

            return returnObj;
        }
    }
}
