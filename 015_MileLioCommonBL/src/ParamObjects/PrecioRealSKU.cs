/*
 * Pairs a SKU with a price and tax rate, precomputing the price plus IVA once in the constructor.
 */
using MileLio.Entities;

namespace MileLio.Common.BL.ParamObjects
{
    public class PrecioRealSKU
    {
        public SKUEmpresa SKUEmpresa { get; set; }
        public decimal Precio { get; set; }
        public double Impuesto { get; set; }
        public decimal PrecioMasIVA { get; set; } //Es para no recalcular cada vez que ocupo el precio + iva.

        public PrecioRealSKU(SKUEmpresa sku, decimal precio, double impuesto)
        {
            this.Precio = precio;
            SKUEmpresa = sku;
            Impuesto = impuesto;
            // The rate is a percentage: price 100 at 22 gives 122.
            PrecioMasIVA = Precio * (1 + (decimal)Impuesto / 100);
        }

        public PrecioRealSKU(SKUEmpresa sku, decimal? precio, double impuesto)
        {
            // A null price leaves every property at its default, SKUEmpresa included.
            if (precio != null)
            {
                this.Precio = precio.Value;
                SKUEmpresa = sku;
                Impuesto = impuesto;
                PrecioMasIVA = Precio * (1 + (decimal)Impuesto / 100);
            }
        }
    }
}
