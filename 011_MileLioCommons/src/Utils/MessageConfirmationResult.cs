namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Dialog answer.
    /// </summary>
    public enum MessageConfirmationResult
    {
        YES,
        NO,
        CANCEL,
        // Names the callers use; an alias takes the value of the member it means.
        Yes = YES,
        No = NO,
        Cancel = CANCEL,
    }
}
