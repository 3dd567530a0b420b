namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Print mode. The value is stored, so keep the member order.
    /// </summary>
    public enum ModoImpresion
    {
        IMPRIME,
        NO_IMPRIME,
        IMPRIME_EN_FACTURA,
        Formulario = IMPRIME_EN_FACTURA,
        // The invoice and receipt print paths accept only these, then RealPrintDocument prints only the default mode.
        Print_None = IMPRIME,
        NoImprime = IMPRIME,
        Automatica = IMPRIME,
        None = NO_IMPRIME,
    }
}
