namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Web order state. The value is stored, so keep the member order.
    /// </summary>
    public enum OrdenWebEstado
    {
        PENDIENTE,
        ASIGNADO,
        EN_TRANSITO,
        PRONTO_RETIRO,
        FINALIZADA,
        REQUIERE_ATENCION,
        CANCELADA
    }
}
