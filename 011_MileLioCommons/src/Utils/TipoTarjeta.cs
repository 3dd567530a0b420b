namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Card kind, labelled by TipoTarjeta_*. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoTarjeta
    {
        CREDITO,
        DEBITO,
        Credito = CREDITO,
        Debito = DEBITO
    }
}
