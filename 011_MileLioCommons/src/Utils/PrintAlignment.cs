/*
 * IZQUIERDA is 0, DERECHA 1 and CENTRADO 2. Lado uses the reverse order, with DERECHA at 0, so a
 * numeric cast between the two swaps sides.
 */
namespace MileLio.Commons.Utils
{
    public enum PrintAlignment
    {
        IZQUIERDA,
        DERECHA,
        CENTRADO        
    }
}
