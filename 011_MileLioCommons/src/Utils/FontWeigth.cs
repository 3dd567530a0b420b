/*
 * NORMAL is 0, NEGRITA 1 and NEGRITA_DOBLE_ALTO 2.
 */
namespace MileLio.Commons.Utils
{
    public enum FontWeigth
    {
        NORMAL,
        NEGRITA,
        NEGRITA_DOBLE_ALTO
    }
}
