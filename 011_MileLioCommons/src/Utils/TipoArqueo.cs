namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Cash count type. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoArqueo
    {
        APERTURA_CAJA,
        CIERRE_CAJA,
        VISTO,
        CIEGO
    }
}
