namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Audit state. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoAuditoria
    {
        OK,
        PENDIENTE_AUDITAR,
        AUDITADO,
        PENDIENTE_CON_DIF
    }
}
