namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kind of a promotion: a sales promotion, a commission rule, or a card promotion for employee
    /// payment or points purchase. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoPromocionComision
    {
        Promocion,
        PromoComision,
        TC_Pago_Empleado,
        TC_CompraPuntos,
    }
}
