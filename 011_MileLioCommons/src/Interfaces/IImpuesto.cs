/*
 * Tax extension that returns its tax ID and computes one line's tax from its invoice, a double
 * rate and a decimal price.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IImpuesto : IExtension
    {
        long GetImpuestoID();
        decimal CalcluarImpuesto(IFactura factura, IFacturaLinea linea, double tasa, decimal precio);
    }
}
