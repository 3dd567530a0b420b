/*
 * ASIGNACION to MODIFICACION are 0 to 5. The four verb-style names are aliases; for example,
 * CERRAR equals CERRADO (1).
 */
namespace MileLio.Commons.Utils
{
    public enum TipoAccionNotificacion
    {

        ASIGNACION,
        CERRADO,
        DESASIGACION,
        REAPERTURA,
        PROCESAMIENTO,
        MODIFICACION,

        CERRAR = CERRADO,

        REABRIR = REAPERTURA,

        ASIGNAR_USUARIO = ASIGNACION,

        DESASIGNAR_USUARIO = DESASIGACION,
}
}
