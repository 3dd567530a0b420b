/*
 * Carries one payment-method line for a compensation: its payment type, payment plan, amount and
 * currency.
 */
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class CompensacionMedioPagoItem
    {
        public TipoMedioPago TipoMedioPago { get; set; }
        public PlanPagos PlanPagos { get; set; }
        public decimal Monto { get; set; }
        public Moneda Moneda { get; set; }
    }
}
