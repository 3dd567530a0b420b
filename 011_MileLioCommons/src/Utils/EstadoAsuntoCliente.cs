/*
 * CERRADO is 0 and ABIERTO 1; Nuevo and Cerrado are aliases of these.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoAsuntoCliente
    {
        CERRADO,
        ABIERTO,
        Nuevo = ABIERTO,
        Cerrado = CERRADO,
    }
}
