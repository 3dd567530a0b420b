/*
 * RASTER is 0 and VECTOR 1.
 */
namespace MileLio.Commons.Utils
{
    public enum FormatoImagen
    {
        RASTER,
        VECTOR
    }
}
