namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Order state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoPedido
    {
        NUEVO,
        CONFIRMADO_SOLICITANTE,
        PENDIENTE,
        REMITIDO,
        CANCELADO,
        CERRADO,
        PENDIENTE_BACKORDER,
        PENDIENTE_SERVIDO
    }
}
