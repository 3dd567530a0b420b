/*
 * Derives the sale-style and article-style views of a purchase line from its stored price,
 * quantity, tax rate and discounts and from the linked SKUEmpresa. Prices are stored before tax,
 * and the tax-included figures are computed on each read. Missing product data yields empty
 * strings or false instead of a null dereference, while the voucher, loyalty-point and
 * shopping-category members return constants.
 */
using System.Collections.Generic;
using System.Linq;
using Brilania.PromocionesCommons.Interfaces;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    /// <summary>
    /// La línea de compra como IFacturaLinea e IInvoiceArticle (FacturaCompra.LineasReales, Articles). Descuento1 guarda el
    /// descuento del usuario y Descuento2 el de las reglas, como los copia FacturaCompra al
    /// convertir una línea de venta.
    /// </summary>
    public partial class FacturaCompraLinea : IFacturaLinea, IInvoiceArticle
    {
        /// <summary>
        /// The getter adds the tax rate to the net price (100 at 21 gives 121) and the setter
        /// divides it back out (121 gives 100), so the stored value stays net of tax; a division
        /// that does not terminate is rounded, as with 100 at 21, which stores 82.6446...
        /// </summary>
        public decimal PrecioUnitarioImpuestoInc { get { return PrecioUnitario * (1 + Impuesto / 100); } set { PrecioUnitario = value / (1 + Impuesto / 100); } }
        public decimal Descuento { get { return (decimal)Descuento1; } set { Descuento1 = (double)value; } }
        public double DescuentoPromoReglas { get { return Descuento2; } set { Descuento2 = value; } }
        /// <summary>
        /// Combines the user and rule discounts through Factura.MultipicarDescuentos;
        /// ImporteLineaDescIncludios applies the combined percentage.
        /// </summary>
        public decimal DescuentoUsuarioYPromoReglas { get { return Factura.MultipicarDescuentos(Descuento, (decimal)DescuentoPromoReglas); } }
        public decimal PrecioLineaImpuestoInc { get { return PrecioUnitarioImpuestoInc * (decimal)Cantidad; } }
        public decimal ImporteLinea { get { return PrecioUnitario * (decimal)Cantidad; } }
        /// <summary>
        /// Example: PrecioUnitario 50 and Cantidad 2 give ImporteLinea 100; a combined discount of
        /// 10 leaves 90.
        /// </summary>
        public decimal ImporteLineaDescIncludios { get { return ImporteLinea * (1 - DescuentoUsuarioYPromoReglas / 100); } }
        public string CodigoImpuesto { get { return SKUEmpresa == null || SKUEmpresa.ProductoEmpresa == null || SKUEmpresa.ProductoEmpresa.Impuesto == null ? null : SKUEmpresa.ProductoEmpresa.Impuesto.Codigo; } }
        /// <summary>
        /// Extracts the tax from the tax-included TotalLinea, so 121 at 21 gives 121 - 100 = 21.
        /// </summary>
        public decimal TotalImpuesto { get { return TotalLinea - (TotalLinea / (1 + (Impuesto / 100))); } }
        public long? IDFacturaOrigenVenta { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Empty string when the SKU or its internal code is missing; this is also the fallback of
        /// GetCodigoBarrasAdicionales.
        /// </summary>
        public string CodigoSKU { get { return SKUEmpresa == null || SKUEmpresa.CodigoInterno == null ? "" : SKUEmpresa.CodigoInterno.CodigoBarras; } }
        public string CodigoProducto { get { return SKUEmpresa != null && SKUEmpresa.ProductoEmpresa != null && SKUEmpresa.ProductoEmpresa.Producto != null ? SKUEmpresa.ProductoEmpresa.Producto.CodigoInterno : ""; } }
        public string CodigoGTIN { get; set; }
        public string NombreProducto { get { return SKUEmpresa != null && SKUEmpresa.ProductoEmpresa != null && SKUEmpresa.ProductoEmpresa.Producto != null ? SKUEmpresa.ProductoEmpresa.Producto.Nombre : ""; } }
        public string Talle { get { return SKUEmpresa == null || SKUEmpresa.SKU == null ? "" : SKUEmpresa.SKU.Talle.ToStringOrEmpty(); } }
        public bool IsVale { get { return false; } }
        public bool IsValeAutoGenerado { get { return false; } }
        public bool IsValeMedioPago { get { return false; } }
        public bool CambiarPrecio { get { return SKUEmpresa != null && SKUEmpresa.ProductoEmpresa != null && SKUEmpresa.ProductoEmpresa.Producto != null && SKUEmpresa.ProductoEmpresa.Producto.CambiarPrecio; } }
        public bool CambiarDescripcion { get { return SKUEmpresa != null && SKUEmpresa.ProductoEmpresa != null && SKUEmpresa.ProductoEmpresa.Producto != null && SKUEmpresa.ProductoEmpresa.Producto.CambiarDescripcion; } }
        public string MonedaSimbolo { get { return FacturaCompra != null && FacturaCompra.Moneda != null ? FacturaCompra.Moneda.Simbolo : ""; } }
        public double FactorPuntosGeneradosPromociones { get { return 0; } }
        public string CodigoRubroShopping { get { return ""; } }

        public string InvoiceArticleID { get; set; }
        public string ArticleCode { get { return CodigoSKU; } }
        /// <summary>
        /// A negative quantity marks the line as a return.
        /// </summary>
        public bool IsReturnItem { get { return Cantidad < 0; } }
        /// <summary>
        /// The article price is the tax-included unit price, not the stored net one.
        /// </summary>
        public decimal ItemUnitPrice { get { return PrecioUnitarioImpuestoInc; } }

        // numero cuenta desde 1; sin códigos adicionales, el código interno (como FacturaLinea).
        public string GetCodigoBarrasAdicionales(int numero)
        {
            // Keeps only the barcodes not flagged as internal, in the order the collection yields
            // them; without an SKU the list is empty.
            var adicionales = SKUEmpresa == null ? new List<string>() : SKUEmpresa.CodigosBarras.Where(x => !x.EsInterno).Select(x => x.CodigoBarras).ToList();
            // Example: with two additional codes, 2 returns the second one, while 0 or 3 fall back
            // to CodigoSKU.
            return numero >= 1 && numero <= adicionales.Count ? adicionales[numero - 1] : CodigoSKU;
        }
    }
}
