namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Order kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoOrden
    {
        COMPRA,
        ORDEN_PRODUCCION,
        REMITO_INGRESO,
        // Names the callers use; an alias takes the value of the member it means.
        Ingreso = REMITO_INGRESO,
    }
}
