/*
 * Order line with the ordered and delivered quantities, price, and a lookup of barcodes by 1-based
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities
{
    public class OrdenLineaSelectionData : EntitySelectionData<OrdenSKU>
    {
        public OrdenSelectionData Orden { get; set; }
        public SKUEmpresaSelectionData SKUEmpresa { get; set; }
        public double Cantidad { get; set; }
        public double CantidadEntregada { get; set; }
        public double Pendiente {
            get
            {
                // Clamped at zero. Ordered 10 and delivered 4 gives 6; ordered 10 and delivered 12
                // gives 0.
                return Math.Max(this.Cantidad - this.CantidadEntregada, 0);
            }
        }
        public long IDSKUEmpresa { get; set; }
        public decimal PrecioUnitario { get; set; }

        public List<CodigoBarraSelectionData> CodigosBarrasAdicionales { get; set; }

        /// <summary>
        /// A null or empty list falls back to the SKU's internal code. A number above the list size
        /// returns the last barcode that differs from the internal code. Otherwise the number is a
        /// 1-based position, so numero 1 returns the first entry.
        /// </summary>
        public string GetCodigoBarrasAdicionales(int numero)
        {
            if(CodigosBarrasAdicionales == null || CodigosBarrasAdicionales.Count == 0) return this.SKUEmpresa.CodigoInterno;
            if(CodigosBarrasAdicionales.Count < numero)
            {
                var otros = CodigosBarrasAdicionales.Where(x=>!x.CodigoBarras.Equals(this.SKUEmpresa.CodigoInterno)).ToList();
                return otros[otros.Count -1].CodigoBarras;
            }
            else
                return CodigosBarrasAdicionales[numero -1].CodigoBarras;

        }
    }
}
