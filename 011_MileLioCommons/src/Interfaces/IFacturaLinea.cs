/*
 * Contract for one line of IFactura.LineasReales, holding quantity, prices with and without tax,
 * discounts, the tax code and product codes. Prices, quantity, both discount inputs, TotalLinea,
 * Index, CodigoGTIN and IDFacturaOrigenVenta have setters; derived figures such as ImporteLinea
 * and TotalImpuesto are get-only. IImpuesto.CalcluarImpuesto receives a line together with its
 * IFactura.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IFacturaLinea
    {
        decimal PrecioUnitario { get; set; }

        decimal PrecioUnitarioImpuestoInc { get; set; }

        /// <summary>
        /// Cantidad is double while the prices are decimal, so multiplying them needs an explicit
        /// conversion.
        /// </summary>
        double Cantidad { get; set; }

        decimal Descuento { get; set; }

        /// <summary>
        /// The two discount inputs differ in type: Descuento is decimal and DescuentoPromoReglas is
        /// double.
        /// </summary>
        double DescuentoPromoReglas { get; set; }

        decimal DescuentoUsuarioYPromoReglas { get; }

        decimal PrecioLineaImpuestoInc { get; }

        decimal ImporteLinea { get; }

        decimal ImporteLineaDescIncludios { get; }

        decimal TotalLinea { get; set; }

        decimal Impuesto { get; }

        string CodigoImpuesto { get; }

        decimal TotalImpuesto { get; }

        long? IDFacturaOrigenVenta { get; set; }

        int Index { get; set; }

        string CodigoSKU { get; }

        string CodigoProducto { get; }

        string CodigoGTIN { get; set; }

        string NombreProducto { get;  }

        string TextoLinea { get; }

        string TextoLote { get; }

        string Talle { get; }

        bool IsVale { get; }

        bool IsValeAutoGenerado { get; }

        bool IsValeMedioPago { get; }

        bool CambiarPrecio { get; }
        
        bool CambiarDescripcion { get; }

        string MonedaSimbolo { get; }

        double FactorPuntosGeneradosPromociones { get; }

        string Comentario { get; }

        string CodigoRubroShopping { get; }
        string GetCodigoBarrasAdicionales(int numero);
    }
}
