/*
 * Computes when a payment line will be collected by adding days to the invoice date. The days come
 * from the card's financial promotion when it sets them. Otherwise they come from the payment
 * plan, with the temporary plan first, then from the payment type, and else they are zero.
 */
using System;
using MileLio.Entities;
using MileLio.Commons.Utils;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr
    {
        internal DateTime GetFechaCobroMedioPago(FacturaMedioPago fmp, DateTime fechaFactura)
        {
            PlanPagos curPlanPagos = fmp.PlanPagosTemp ?? fmp.TarjetaCreditoPlanPagos;
            int diasParaCobro = 0;

            if (fmp.TarjetaCreditoPromocionFinanciera != null
                && fmp.TarjetaCreditoPromocionFinanciera.DiasParaCobro.HasValue)
            {
                diasParaCobro = fmp.TarjetaCreditoPromocionFinanciera.DiasParaCobro.Value;
            }
            else if (curPlanPagos != null)

                diasParaCobro = curPlanPagos.DiasParaCobro;
            else

                diasParaCobro = fmp.TipoMedioPago?.DiasParaCobro ?? 0;

            return fechaFactura.AddDays(diasParaCobro);
        }
    }
}
