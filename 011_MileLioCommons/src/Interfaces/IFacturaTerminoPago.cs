/*
 * Get-only contract for one payment term of an invoice, linked back by IDFactura and carrying its
 * amount, currency and exchange rate.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IFacturaTerminoPago
    {
        long IDFactura { get; }

        decimal Monto { get; }

        long IDTerminoPago { get; }

        string TerminoPagoCodigo { get; }

        string TerminoPagoNombre { get; }

        long IDMoneda { get; }

        string MonedaNombre { get; }

        string MonedaSimbolo { get; }

        string Descripcion { get; }

        decimal ValorCotizacion { get; }
    }
}
