/*
 * States run 0 to 4, plus NO_DEFINIDA at 5. The other names are aliases; for example, AceptadoDGI,
 * APROBADA and AceptadaElectronicamente all equal ACEPTADO (2). Enum.ToString on such a value can
 * return any one of its names.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoCFE
    {
        PENDIENTE_FIRMA,
        ESPERANDO_RESULTADO,
        ACEPTADO,
        OBSERVADO,
        RECHAZADO,
        NO_DEFINIDA = 5,
        AceptadoDGI = ACEPTADO,
        EnviadoDGI = ESPERANDO_RESULTADO,
        RECHAZADA = RECHAZADO,
        INICIAL = PENDIENTE_FIRMA,
        ENVIADA = ESPERANDO_RESULTADO,
        APROBADA = ACEPTADO,
        Rechazada = RECHAZADO,
        AceptadaElectronicamente = ACEPTADO,
        AceptadaConObservaciones = OBSERVADO,
        Rechazado = RECHAZADO,
    }
}
