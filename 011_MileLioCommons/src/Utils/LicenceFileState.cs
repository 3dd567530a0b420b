/*
 * VALID is 0, VALID_NEAR_TO_EXPIRE 1, INVALID 2 and NOT_FOUND 3.
 */
namespace MileLio.Commons.Utils
{
    public enum LicenceFileState
    {
        VALID,
        VALID_NEAR_TO_EXPIRE,
        INVALID,
        NOT_FOUND
    }
}
