/*
 * Two private variants fetch SKUs, one through the product-and-SKU category query and one through
 * the query without categories. Both pass the result to CargarPrecios, which writes each SKU's
 * price in one price list onto the same objects and returns the same list.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        private List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilterConCategoriasConPrecio(List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, EntityID<ListaPrecio> listaPrecio, ProductoFilterParam filter)
        {
            // The SKUs are fetched first and then priced in place.
            return CargarPrecios(GetSKUsEmpresaByFilterConCategoriasProductoYSKU(calidadesFiltrar, allUnidadesGestionFiltradas, filter), listaPrecio);
        }

        private List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilterSinCategoriasConPrecio(List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, EntityID<ListaPrecio> listaPrecio, ProductoFilterParam filter)
        {
            return CargarPrecios(GetSKUsEmpresaByFilterSinCategorias(calidadesFiltrar, allUnidadesGestionFiltradas, filter), listaPrecio);
        }

        /// <summary>
        /// Sets each SKU's price in the list (inherited from its base lists when it has none).
        /// </summary>
        private List<SKUEmpresaSelectionData> CargarPrecios(List<SKUEmpresaSelectionData> skus, EntityID<ListaPrecio> listaPrecio)
        {
            // With no list or no SKUs, the input is returned as it is and no price query runs.
            if (listaPrecio == null || !skus.Any())
                return skus;
            // Only rows of the requested list are kept. If a SKU has several rows, the first one's
            // price is used.
            var precios = GetPreciosSKU(skus, new List<EntityID<ListaPrecio>>() { listaPrecio })
                .Where(x => x.IDListaPrecio == listaPrecio.ID).GroupBy(x => x.IDSKUEmpresa).ToDictionary(x => x.Key, x => x.First().Precio);
            // A SKU with no price row keeps the Precio it already had.
            foreach (SKUEmpresaSelectionData sku in skus)
                if (precios.ContainsKey(sku.ID))
                    sku.Precio = precios[sku.ID];
            return skus;
        }
    }
}
