/*
 * BAJA is 0, MEDIA 1 and ALTA 2; NORMAL equals MEDIA.
 */
namespace MileLio.Commons.Utils
{
    public enum Prioridad
    {
        BAJA,
        MEDIA,
        ALTA,
        NORMAL = MEDIA,
    }
}
