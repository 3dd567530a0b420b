namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Remito state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoRemito
    {
        NUEVO,
        CONFIRMADO,
        SURTIDO,
        ENVIADO,
        RECEPCIONADO_SIN_DIF,
        RECEPCIONADO_CON_DIF,
        RESUELTO
    }
}
