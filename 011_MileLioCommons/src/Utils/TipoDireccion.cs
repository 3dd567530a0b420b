namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Address use. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoDireccion
    {
        FACTURACION,
        ENVIO,
        // Names the callers use; an alias takes the value of the member it means.
        Facturacion = FACTURACION,
    }
}
