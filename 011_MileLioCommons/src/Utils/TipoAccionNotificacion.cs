namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Notification action. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoAccionNotificacion
    {

        ASIGNACION,
        CERRADO,
        DESASIGACION,
        REAPERTURA,
        PROCESAMIENTO,
        MODIFICACION,

        // Names the callers use; an alias takes the value of the member it means.

        CERRAR = CERRADO,

        REABRIR = REAPERTURA,

        ASIGNAR_USUARIO = ASIGNACION,

        DESASIGNAR_USUARIO = DESASIGACION,
}
}
