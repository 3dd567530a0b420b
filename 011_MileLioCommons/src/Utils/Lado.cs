/*
 * DERECHA is 0 and IZQUIERDA 1; Derecho and Izquierdo are aliases of these.
 */
namespace MileLio.Commons.Utils
{
    public enum Lado : int
    {
        DERECHA,
        IZQUIERDA,
        Derecho = DERECHA,
        Izquierdo = IZQUIERDA,
    }
}
