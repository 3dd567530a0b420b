/*
 * INFORMATION is 0, ERROR 1 and CRITICAL_ERROR 2.
 */
namespace MileLio.Commons.Utils
{
    public enum MessageOKType
    {
        INFORMATION,
        ERROR,
        CRITICAL_ERROR
    }
}
