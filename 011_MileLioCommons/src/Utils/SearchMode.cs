/*
 * STARTWITH is 0, ENDWITH 1, CONTAINS 2 and EQUALS 3.
 */
namespace MileLio.Commons.Utils
{
    public enum SearchMode
    {
        STARTWITH,
        ENDWITH,
        CONTAINS,
        EQUALS
    }
}
