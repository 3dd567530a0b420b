/*
 * Groups one SKU's editable prices, keyed by price-list ID.
 */
using System.Collections.Generic;
using System.Linq;
using PuntoVenta = MileLio.Entities.SKUEmpresaSelectionData;

namespace MileLio.Common.BL.ParamObjects
{
    public class SKUPrecioEditContainer
    {
        private Dictionary<long, SKUPrecioEdit> Precios { get; set; }
        public long IDSKUEmpresa { get; set; }

        public SKUPrecioEditContainer(long idSKUEmpresa)
        {
            IDSKUEmpresa = idSKUEmpresa;
            Precios = new Dictionary<long, SKUPrecioEdit>(5);
        }

        public void SetPrecio(long idListaPrecio, SKUPrecioEdit precio)
        {
            // Uses Dictionary.Add, so a second price for a list ID already stored throws
            // ArgumentException rather than replacing the first.
            Precios.Add(idListaPrecio, precio);
        }

        public SKUPrecioEdit GetPrecio(long idListaPrecio)
        {
            // Returns null when no price is stored for that list.
            if (Precios.ContainsKey(idListaPrecio)) return Precios[idListaPrecio];
            else return null;
        }

        public PuntoVenta GetSKUData()
        {
            // Takes the SKU data from the first stored price; returns null when none has been set.
            if (Precios.Any()) return Precios.First().Value.SKU;
            else return null;
        }
    }
}
