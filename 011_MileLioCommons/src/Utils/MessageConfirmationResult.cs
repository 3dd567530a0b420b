/*
 * YES is 0, NO 1 and CANCEL 2, each with a mixed-case alias.
 */
namespace MileLio.Commons.Utils
{
    public enum MessageConfirmationResult
    {
        YES,
        NO,
        CANCEL,
        Yes = YES,
        No = NO,
        Cancel = CANCEL,
    }
}
