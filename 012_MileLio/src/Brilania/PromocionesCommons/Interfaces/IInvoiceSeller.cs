namespace Brilania.PromocionesCommons.Interfaces
{
    /// <summary>
    /// User who sells on an invoice.
    /// </summary>
    public interface IInvoiceSeller
    {
    }
}
