/*
 * Two actions: ENVIAR is 0 and ENTREGAR is 1.
 */
namespace MileLio.Commons.Utils
{
    public enum AccionTipoRemito
    {
        ENVIAR,
        ENTREGAR
    }
}
