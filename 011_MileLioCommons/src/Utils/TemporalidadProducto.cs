namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Product seasonality. The value is stored, so keep the member order.
    /// </summary>
    public enum TemporalidadProducto
    {
        MODA_CONTINUO,
        BASICO,
        MODA,
        // Names the callers use; an alias takes the value of the member it means.
        COLECCION = MODA,
    }
}
