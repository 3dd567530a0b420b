/*
 * PENDIENTE to CANCELADA are 0 to 6 and Parcial is 7; the rest are aliases. Pendiente, creada and
 * Iniciada all equal PENDIENTE, and Finalizada, finalizada and Retirado all equal FINALIZADA (4).
 * Names that differ only in case are separate identifiers with the same value.
 */
namespace MileLio.Commons.Utils
{
    public enum OrdenWebEstado
    {
        PENDIENTE,
        ASIGNADO,
        EN_TRANSITO,
        PRONTO_RETIRO,
        FINALIZADA,
        REQUIERE_ATENCION,
        CANCELADA,
        Parcial = 7,
        EnTransito = EN_TRANSITO,
        ARetirar = PRONTO_RETIRO,
        RequiereAtencion = REQUIERE_ATENCION,
        Asignado = ASIGNADO,
        Pendiente = PENDIENTE,
        Finalizada = FINALIZADA,
        creada = PENDIENTE,
        finalizada = FINALIZADA,
        cancelada = CANCELADA,
        ListoParaRetirar = PRONTO_RETIRO,
        Retirado = FINALIZADA,
        Confirmada = ASIGNADO,
        Iniciada = PENDIENTE,
        Cancelada = CANCELADA,
    }
}
