/*
 * ADD is 0, EDIT 1, REMOVE 2 and QUERY 3.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoFuncion
    {
        ADD,
        EDIT,
        REMOVE,
        QUERY
    }
}
