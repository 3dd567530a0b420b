/*
 * Pending authorization is 0 and authorized is 1.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoListaPrecios
    {
        PENDIENTE_AUTORIZACION,
        AUTORIZADA
    }
}
