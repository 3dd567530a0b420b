/*
 * Always synchronize is 0, ask is 1, and close without synchronizing is 2.
 */
namespace MileLio.Commons.Utils
{
    public enum ModoSincronizacionAlCerrar
    {
        SINCRONIZAR_SIEMPRE,
        PREGUNTAR,
        CERRAR_SIN_SINCRONIZAR
    }
}
