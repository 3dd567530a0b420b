/*
 * Pending is 0, audited OK is 1 and audited-not-authorized is 2.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoAuditoriaAutorizacion
    {
        PENDIENTE_AUDITAR,
        AUDITADO_OK,
        AUDITADO_NO_AUTORIZADO
    }
}
