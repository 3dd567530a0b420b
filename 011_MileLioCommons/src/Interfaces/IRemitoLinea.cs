/*
 * Get-only line of an IRemito. Its price and total fields are nullable decimals, so a line can
 * have a quantity without prices, and callers must handle null before summing.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IRemitoLinea
    {
        double Cantidad { get; }
        long IDSKUEmpresa { get; }
        string Talle { get; }
        string CodigoSKU { get; }
        string CodigoProducto { get; }
        string Producto { get; }
        decimal? PrecioUnitario { get; }
        decimal? TotalLinea { get; }
        decimal? ImporteLinea { get; }
        decimal? TotalImpuestos { get; }
        decimal? PrecioUnitarioImpuestoInc { get; }

        string GetCodigoBarrasAdicionales(int numero);
        
    }
}
