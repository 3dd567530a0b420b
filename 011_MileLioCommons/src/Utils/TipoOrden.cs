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
        Ingreso = REMITO_INGRESO,
    }
}
