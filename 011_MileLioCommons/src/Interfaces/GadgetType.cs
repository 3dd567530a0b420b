namespace MileLio.Commons.Interfaces
{
    /// <summary>
    /// Where a gadget runs: server, branch, or both.
    /// </summary>
    public enum GadgetType
    {
        SERVER,
        BRANCH,
        BOTH
    }
}
