/*
 * ABIERTO is 0 and CERRADO 1.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoInventario
    {
        ABIERTO,
        CERRADO
    }
}
