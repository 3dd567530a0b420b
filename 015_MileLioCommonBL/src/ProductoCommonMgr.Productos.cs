/*
 * Two queries, for products and for company products, reuse the SKU filter. Each one takes the
 * SKUs the filter finds, collects their distinct parent ids and then projects the matching
 * products in the database.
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
        /// <summary>
        /// The products of the SKUs the filter finds.
        /// </summary>
        public List<ProductoSelectionData> GetProductosByFilter(ProductoFilterParam filter, List<UnidadGestion> unidadesGestionFiltrar)
        {
            // The quality list is null and both flags are false. Only the distinct product ids are
            // kept, so a product with many SKUs appears once.
            var ids = GetSKUsEmpresaByFilter(null, unidadesGestionFiltrar, false, false, filter).Select(x => x.IDProducto).Distinct().ToList();
            // An empty id list matches no product, so the result is then empty. The projection
            // runs in the query, reading names of the type and season.
            return Context.EmptyProductoSet.Where(x => ids.Contains(x.IDProducto))
                .Select(x => new ProductoSelectionData()
                {
                    ID = x.IDProducto, CodigoInterno = x.CodigoInterno, Nombre = x.Nombre, Descripcion = x.Descripcion, TipoProducto = x.TipoProducto.Nombre,
                    Temporada = x.Temporada.Nombre, IDImagenPrincipal = x.IDImagenPrincipal, EstadisticaReportes = x.EstadisticaReportes
                }).ToList();
        }

        /// <summary>
        /// The company products of the SKUs the filter finds.
        /// </summary>
        public List<ProductoEmpresaSelectionData> GetProductosEmpresaByFilter(ProductoFilterParam filter, List<UnidadGestion> unidadesGestionFiltrar)
        {
            // Company-product ids are collected the same way, so one row comes back per company
            // product.
            var ids = GetSKUsEmpresaByFilter(null, unidadesGestionFiltrar, false, false, filter).Select(x => x.IDProductoEmpresa).Distinct().ToList();
            // ALiquidarOriginal and EsSaldoOriginal get the same values as ALiquidar and EsSaldo,
            // so each pair starts out equal.
            return Context.EmptyProductoEmpresaSet.Where(x => ids.Contains(x.IDProductoEmpresa))
                .Select(x => new ProductoEmpresaSelectionData()
                {
                    ID = x.IDProductoEmpresa, IDProducto = x.IDProducto, IDEmpresa = x.IDEmpresa, Empresa = x.Empresa.Nombre, CodigoInterno = x.Producto.CodigoInterno,
                    Nombre = x.Producto.Nombre, Descripcion = x.Producto.Descripcion, TipoProducto = x.Producto.TipoProducto.Nombre, tTemporalidad = x.Producto.tTemporalidad,
                    HabilitadoVenta = x.HabilitadoVenta, Activo = x.Activo, ALiquidar = x.ALiquidar, ALiquidarOriginal = x.ALiquidar, EsSaldo = x.EsSaldo, EsSaldoOriginal = x.EsSaldo,
                    SaldoANivelProducto = x.SaldoNivelProducto
                }).ToList();
        }
    }
}
