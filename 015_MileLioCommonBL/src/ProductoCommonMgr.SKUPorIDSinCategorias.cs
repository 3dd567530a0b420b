/*
 * Builds one selection record for a company SKU from the flattened SKU info view, leaving out
 * category data. Rows for the given id are read into memory and grouped on every field except the
 * barcode columns, so each group is one SKU variant and its rows carry that variant's barcodes.
 * Supplier names come from a second query limited to the supplier ids found, and size objects come
 * from a dictionary built from the context's size set. Only the first group is turned into a
 * result, and null is returned when no row matches.
 */
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        internal SKUEmpresaSelectionData GetSKUsEmpresaSelectionByIDSinCategorias(EntityID<SKUEmpresa> idSkuEmpresa)
        {
            // A null id throws before any query runs.
            if (idSkuEmpresa == null) throw new ArgumentNullException("idSkuEmpresa");

            // Keyed by size id for the lookup in the mapping below. A row whose size id is missing
            // from this set makes that indexer throw KeyNotFoundException.
            var allTalles = Context._EmptyTalleSet.ToDictionary(x => x.IDTalle);
            // The projection keeps the three barcode columns so each barcode arrives as its own
            // row. ToList runs the database query, so the GroupBy after it runs in memory. For
            // example, a SKU with two barcodes gives two rows with equal key fields, which form
            // one group of two.
            var data = (from p in Context.ALL_SKU_INFO
                        where p.ID_SKU_Empresa == idSkuEmpresa.ID
                        select new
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
                        }).ToList()
                        .GroupBy(p => new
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
                            p.ID_PROVEEDOR,
                        }, p => p)
                        .ToList();

            // Null supplier ids are removed so that Contains gets only real values. When no row
            // has a supplier, the list is empty and the dictionary built from it is empty too.
            var idsProveedores = data.Select(x => x.Key.ID_PROVEEDOR).Distinct().Where(x => x.HasValue).ToList();
            var proveedoresQuery = from x in Context.ProveedorSet
                                   where idsProveedores.Contains(x.IDProveedor)
                                   select new
                                   {
                                       x.IDProveedor,
                                       x.Nombre
                                   };
            var proveedores = proveedoresQuery.ToDictionary(x => x.IDProveedor);
            // Select is lazy and FirstOrDefault stops after one element, so only the first group
            // is mapped. With no groups the method returns null.
            return data.Select(Prod =>
            {
                var p = new SKUEmpresaSelectionData();
                p.ID = Prod.Key.ID_SKU_Empresa;
                p.IDSKU = Prod.Key.ID_SKU;
                p.IDCalidad = Prod.Key.ID_Calidad;
                p.IDUnidadGestion = Prod.Key.ID_Unidad_Gestion;
                p.UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre;
                p.IDProducto = Prod.Key.ID_Producto;
                p.IDProductoEmpresa = Prod.Key.ID_Producto_Empresa;
                p.Producto = Prod.Key.Nombre_Producto;
                p.Descripcion = Prod.Key.Descripcion;
                p.ProductoCodigo = Prod.Key.Codigo_Interno;
                p.CalidadCod = Prod.Key.CALIDAD_COD;
                p.Calidad = Prod.Key.Calidad_Nombre;

                // The size object comes from the preloaded dictionary rather than from the grouped
                // rows.
                p.Talle = allTalles[Prod.Key.ID_Talle];

                p.IDTalle = Prod.Key.ID_Talle;

                // A null season name falls back to the shared basic-product text from the
                // resources.
                p.TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico;
                p.IDTemporada = Prod.Key.ID_Temporada;
                p.EsSaldo = Prod.Key.Es_Saldo;
                p.SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto;
                p.ProductoEmpresaALiquedar = Prod.Key.A_Liquidar;
                p.ImpuestoTasa = Prod.Key.Impuesto_Tasa;
                p.IDImagen = Prod.Key.ID_Imagen_Principal;
                p.TagOn = Prod.Key.TAG_ON;
                // The stored number is cast straight to the enum with no range check.
                p.EstadoSKU = (EstadoSKU)Prod.Key.Estado;
                p.Importado = Prod.Key.Importado;
                p.FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta;
                p.IDProveedor = Prod.Key.ID_PROVEEDOR;
                // GetValue is given null as its fallback, and the null-conditional access keeps a
                // supplier id with no match from throwing. Both cases leave the supplier name
                // null.
                p.Proveedor = Prod.Key.ID_PROVEEDOR.HasValue ? proveedores.GetValue(Prod.Key.ID_PROVEEDOR.Value, null)?.Nombre : null;

                // Each row in the group adds one tuple holding the barcode text, the
                // internal-barcode flag and the barcode id, in the order the rows came back.
                p.CodigosBarra = Prod.Select(x => new Tuple<string, bool, long>(x.Codigo_Barras, x.COD_BARRA_ES_INTERNO, x.ID_Codigo_Barra)).ToList();

                return p;
            }).FirstOrDefault();
        }
    }
}
