/*
 * Loads one company SKU by its identifier and builds its selection data. It reads the SKU rows,
 * groups them so that the barcode columns are the only thing that varies, and looks up size
 * entries and supplier names. It then projects the first group into a SKUEmpresaSelectionData.
 */
#region Using Directives

using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Linq;

#endregion Using Directives

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        #region Internal Methods

        /// <summary>
        /// Returns null when no row matches, and otherwise builds the result from the first group
        /// only.
        /// </summary>
        internal SKUEmpresaSelectionData GetSKUsEmpresaSelectionByIDConCategorias(EntityID<SKUEmpresa> idSkuEmpresa)
        {
            if (idSkuEmpresa == null) throw new ArgumentNullException(nameof(idSkuEmpresa));

            // Each row of ALL_SKU_INFO for one SKU can carry a different barcode, so a single SKU
            // may come back as several rows.
            var query = Context.ALL_SKU_INFO.Where(p => p.ID_SKU_Empresa == idSkuEmpresa.ID);
            // ToDictionary throws on duplicate IDTalle values. Every ID_Talle that is read later
            // must be a key here, or the indexer throws KeyNotFoundException.
            var allTalles = Context._EmptyTalleSet.ToDictionary(x => x.IDTalle);
            // ToList runs the query before GroupBy, so the grouping happens in memory. The key
            // leaves out Codigo_Barras, ID_Codigo_Barra and COD_BARRA_ES_INTERNO. For example,
            // three rows that differ only by barcode fall into one group with three elements. Rows
            // that differ in any keyed column, such as ID_Talle, form separate groups.
            var Prods = query.Select(p => new
            {
                p.ID_SKU,
                p.ID_Calidad,
                p.ID_Producto,
                p.ID_Producto_Empresa,
                p.ID_SKU_Empresa,
                p.Nombre_Producto,
                p.Descripcion,
                p.ID_Unidad_Gestion,
                p.Unidad_Gestion_Nombre,
                p.Codigo_Interno,
                p.CALIDAD_COD,
                p.Calidad_Nombre,
                p.ID_Talle,
                p.Es_Saldo,
                p.A_Liquidar,
                p.Saldo_Nivel_Producto,
                p.Codigo_Barras,
                p.ID_Codigo_Barra,
                p.COD_BARRA_ES_INTERNO,
                p.TEMPORADA_NOMBRE,
                p.ID_Temporada,
                p.Impuesto_Tasa,
                p.ID_Imagen_Principal,
                p.TAG_ON,
                p.Estado,
                p.Importado,
                p.Fecha_Inicio_Venta,
                p.ID_PROVEEDOR
            }).ToList().GroupBy(p => new
            {
                p.ID_SKU,
                p.ID_Calidad,
                p.ID_SKU_Empresa,
                p.ID_Producto,
                p.ID_Producto_Empresa,
                p.Nombre_Producto,
                p.Descripcion,
                p.ID_Unidad_Gestion,
                p.Unidad_Gestion_Nombre,
                p.Codigo_Interno,
                p.CALIDAD_COD,
                p.Calidad_Nombre,
                p.ID_Talle,
                p.Es_Saldo,
                p.A_Liquidar,
                p.Saldo_Nivel_Producto,
                p.TEMPORADA_NOMBRE,
                p.ID_Temporada,
                p.Impuesto_Tasa,
                p.ID_Imagen_Principal,
                p.TAG_ON,
                p.Estado,
                p.Importado,
                p.Fecha_Inicio_Venta,
                p.ID_PROVEEDOR
            }).ToList();

            // Null supplier ids are dropped before the Contains filter, so only real ids reach the
            // ProveedorSet query.
            var idsProveedores = Prods.Select(x => x.Key.ID_PROVEEDOR).Distinct().Where(x => x != null).ToList();
            var query2 = Context.ProveedorSet.Where(x => idsProveedores.Contains(x.IDProveedor));
            var proveedoresDataList = query2.Select(x => new { x.IDProveedor, x.Nombre });
            // Only IDProveedor and Nombre are selected. The dictionary lets each group find its
            // supplier name by id.
            var proveedores = proveedoresDataList.ToDictionary(x => x.IDProveedor);

            // Prods is a list, but Select runs lazily, so FirstOrDefault projects only the first
            // group and any later groups are never mapped.
            SKUEmpresaSelectionData QueryData = Prods.Select(Prod =>
            {
                // Key fields are copied one to one. TemporadaNombre falls back to
                // EntitiesFields.Producto_Basico when the season name is null. Estado is cast to
                // the EstadoSKU enum. Proveedor stays null when there is no supplier id or no name
                // is found. CodigosBarra holds one tuple per row in the group, in the order
                // barcode, is-internal flag, barcode id.
                var SKUEmpSelData = new SKUEmpresaSelectionData
                {
                    ID = Prod.Key.ID_SKU_Empresa,
                    IDSKU = Prod.Key.ID_SKU,
                    IDCalidad = Prod.Key.ID_Calidad,
                    IDUnidadGestion = Prod.Key.ID_Unidad_Gestion,
                    UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre,
                    IDProducto = Prod.Key.ID_Producto,
                    IDProductoEmpresa = Prod.Key.ID_Producto_Empresa,
                    Producto = Prod.Key.Nombre_Producto,
                    Descripcion = Prod.Key.Descripcion,
                    ProductoCodigo = Prod.Key.Codigo_Interno,
                    CalidadCod = Prod.Key.CALIDAD_COD,
                    Calidad = Prod.Key.Calidad_Nombre,
                    IDTalle = Prod.Key.ID_Talle,
                    Talle = allTalles[Prod.Key.ID_Talle],
                    TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico,
                    IDTemporada = Prod.Key.ID_Temporada,
                    EsSaldo = Prod.Key.Es_Saldo,
                    SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto,
                    ProductoEmpresaALiquedar = Prod.Key.A_Liquidar,
                    ImpuestoTasa = Prod.Key.Impuesto_Tasa,
                    IDImagen = Prod.Key.ID_Imagen_Principal,
                    TagOn = Prod.Key.TAG_ON,
                    EstadoSKU = (EstadoSKU)Prod.Key.Estado,
                    Importado = Prod.Key.Importado,
                    FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta,
                    IDProveedor = Prod.Key.ID_PROVEEDOR,
                    Proveedor = Prod.Key.ID_PROVEEDOR != null ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value)?.Nombre : null,
                    CodigosBarra = Prod.Select(p => new Tuple<string, bool, long>(p.Codigo_Barras, p.COD_BARRA_ES_INTERNO, p.ID_Codigo_Barra))

                };
                return SKUEmpSelData;
            }).FirstOrDefault();
            return QueryData;
        }

        #endregion Internal Methods
    }
}
