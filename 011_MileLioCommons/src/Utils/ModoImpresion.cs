namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Print mode. The value is stored, so keep the member order.
    /// </summary>
    public enum ModoImpresion
    {
        IMPRIME,
        NO_IMPRIME,
        IMPRIME_EN_FACTURA
    }
}
