namespace MileLio.Commons.Utils
{
    /// <summary>
    /// IDs of the sizes the system itself uses (SinDefinir: the placeholder size of products without sizes).
    /// </summary>
    public enum TalleID
    {
        SinDefinir = -1,
    }
}
