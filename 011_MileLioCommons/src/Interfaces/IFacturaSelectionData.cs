namespace MileLio.Commons.Interfaces
{
    /// <summary>
    /// Summary of an invoice for selection lists.
    /// </summary>
    public interface IFacturaSelectionData : IDocumentoSelectionData
    {
    }
}
