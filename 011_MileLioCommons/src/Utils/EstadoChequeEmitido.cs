namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Issued cheque state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoChequeEmitido
    {
        CARTERA,
        DEPOSITADO,
        CUSTODIA,
        COBRADO
    }
}
