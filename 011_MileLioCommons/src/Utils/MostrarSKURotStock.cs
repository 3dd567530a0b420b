/*
 * Internal code is 0, size and color 1, and both 2.
 */
namespace MileLio.Commons.Utils
{
    public enum MostrarSKURotStock
    {
        COD_INTERNO,
        TALLE_COLOR,
        CODINTERNO_TALLE_COLOR
    }
}
