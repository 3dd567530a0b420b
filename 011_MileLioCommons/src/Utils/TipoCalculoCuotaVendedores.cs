namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Seller quota calculation. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoCalculoCuotaVendedores
    {
        RESERVA,
        TOPE,
        // Names the callers use; an alias takes the value of the member it means.
        Normal = 2,
    }
}
