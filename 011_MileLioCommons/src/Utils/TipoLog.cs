/*
 * INFORMATION is 0, WARNING 1 and ERROR 2.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoLog
    {
        INFORMATION,
        WARNING,
        ERROR
    }
}
