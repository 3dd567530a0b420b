namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Price list kind: its own prices, or a percentage over its base list. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoPreciosLista
    {
        COMUN,
        PORCENTAJE,
        Precios = COMUN, Fijo = COMUN, Porcentaje = PORCENTAJE, Dinamico = PORCENTAJE, Margen = PORCENTAJE,
    }
}
