namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Invoice kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoFactura
    {
        RETAIL,
        MAYORISTA
    }
}
