/*
 * Holds one SKU's price in one price list for editing. Precio is stored without tax, and
 * tax-inclusive views are derived from the SKU's tax rate. PrecioIVASegunLista reads and writes
 * the price the way the list type shows it.
 */
using PuntoVenta = MileLio.Entities.SKUEmpresaSelectionData;

namespace MileLio.Common.BL.ParamObjects
{
    public class SKUPrecioEdit
    {
        public long IDPrecioSKU { get; set; }
        public long IDListaPrecio { get; set; }
        public decimal Precio { get; set; }
        public bool EsHeredado { get; set; }
        public string ListaPrecio { get; set; }
        public string SimboloMoneda { get; set; }
        public Commons.Utils.TipoListaPrecios TipoListaPrecio { get; set; }
        public long IDSKUEmpresa { get; set; }
        public PuntoVenta SKU { get; set; }

        /// <summary>
        /// Esta propiedad solo se usa para mostrar
        /// </summary>
        public decimal PrecioIVAInc
        {
            // SKU must be set. ImpuestoTasa is used as a percentage. Example: Precio 100 with a
            // rate of 10 reads as 110.
            get
            {
                var ivaTasa = SKU.ImpuestoTasa;
                return Precio * (1 + (decimal)ivaTasa / 100);
            }
            set
            {
                // Reverses the getter: setting 110 with a rate of 10 stores 100 in Precio.
                var ivaTasa = SKU.ImpuestoTasa;
                Precio = value / (1 + (decimal)ivaTasa / 100);
            }
        }

        /// <summary>
        /// Esta propiedad solo se usa para mostrar
        /// </summary>
        public decimal PrecioIVASegunLista
        {
            get
            {
                // MAS_IVA lists show and edit the net Precio. Any other list type goes through
                // PrecioIVAInc, the tax-inclusive value.
                if (TipoListaPrecio == Commons.Utils.TipoListaPrecios.MAS_IVA) return Precio;
                else return PrecioIVAInc;
            }
            set
            {
                if (TipoListaPrecio == Commons.Utils.TipoListaPrecios.MAS_IVA) Precio = value;
                else PrecioIVAInc = value;
            }
        }

        public string StrIVA
        {
            get
            {
                // Label that matches what PrecioIVASegunLista shows for the list type.
                if (TipoListaPrecio == Commons.Utils.TipoListaPrecios.MAS_IVA) return "+ IVA";
                else return "IVA Inc.";
            }
        }
    }
}
