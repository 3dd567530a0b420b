/*
 * ACEPTADA is 0 through RECHAZADA at 5. Pendiente and ABIERTO both equal NUEVA (4).
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoNotificacion
    {
        ACEPTADA,
        CERRADA,
        REABIERTA,
        ENVIADA,
        NUEVA,
        RECHAZADA,
        Pendiente = NUEVA,
        CERRADO = CERRADA,
        REABIERTO = REABIERTA,
        ABIERTO = NUEVA,
    }
}
