/*
 * Code is 0, name 1 and both 2.
 */
namespace MileLio.Commons.Utils
{
    public enum MostrarProductoRotStock
    {
        COD_PRODUCTO,
        NOMBRE_PRODUCTO,
        COD_NOMBRE_PRODUCTO
    }
}
