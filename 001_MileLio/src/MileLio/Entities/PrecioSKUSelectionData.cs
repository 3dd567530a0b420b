/*
 * Holds one SKU's price within a price list, with current and original percentage and price values
 * plus a tax-inclusive price.
 */
using System;

namespace MileLio.Entities
{
    public class PrecioSKUSelectionData : EntitySelectionData<PrecioSKU>
    {
        public Int64 IDListaPrecio { get; set; }
        public Int64 IDSKUEmpresa { get; set; }
        public Double Porcentaje { get; set; }
        public Double OriginalPorcentaje { get; set; }

        public Decimal Precio { get; set; }
        public Decimal OriginalPrecio { get; set; }        

        /// <summary>
        /// Applies SKUEmpresa.ImpuestoTasa as a percentage; for example, Precio 100 at rate 22
        /// gives 122. SKUEmpresa must be set.
        /// </summary>
        public Decimal PrecioMasIVA { get => Precio * (1 + (Decimal)SKUEmpresa.ImpuestoTasa / 100); }

        public SKUEmpresaSelectionData SKUEmpresa { get; set; }
        public ListaPrecioSelectionData ListaPrecio { get; set; }

        public override string ToString()
        {
            return SKUEmpresa?.ToString() + " $ " + Precio.ToString();
        }

        
    }
}
