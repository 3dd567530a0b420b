/*
 * OK to PENDIENTE_CON_DIF are 0 to 3, then come explicit values 4 to 7. Diferencias and
 * EnObservacion both equal PENDIENTE_CON_DIF, so code cannot tell them apart.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoAuditoria
    {
        OK,
        PENDIENTE_AUDITAR,
        AUDITADO,
        PENDIENTE_CON_DIF,
        Abierta = 4,
        Control = 5,
        Modificado = 6,
        OK_OP = 7,
        Pendiente = PENDIENTE_AUDITAR,
        Diferencias = PENDIENTE_CON_DIF,
        EnObservacion = PENDIENTE_CON_DIF,
    }
}
