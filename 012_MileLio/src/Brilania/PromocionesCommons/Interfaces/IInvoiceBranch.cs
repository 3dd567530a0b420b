namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// Branch an invoice is issued at.
    /// </summary>
    public interface IInvoiceBranch
    {
    }
}
