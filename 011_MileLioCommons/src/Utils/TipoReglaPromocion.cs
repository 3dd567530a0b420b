namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kind of promotion rule. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoReglaPromocion
    {
        DESCUENTO,
        REGALO,
    }
}
