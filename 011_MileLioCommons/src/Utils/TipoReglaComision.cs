namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Commission rule kind; TipoReglaComisionesLabelConverter indexes its labels by this value.
    /// </summary>
    public enum TipoReglaComision
    {
        FACTURA_VENDEDOR,
        MES_VENDEDOR,
        FACTURA_ENCARGADO,
        MES_ENCARGADO,
        Vendedor = FACTURA_VENDEDOR
    }
}
