/*
 * Builds and runs a filtered query over the ALL_SKU_INFO view for the current company and returns
 * one SKUEmpresaSelectionData per company SKU, with its barcodes attached. Optional criteria from
 * the filter are added one by one as Where clauses on the same query. Large lists of company-SKU
 * IDs or barcodes are then split into chunks of Segmentacion items, and the query runs once per
 * chunk. Each chunk's rows are grouped by every column except the barcode ones, supplier names are
 * looked up, and the results are appended to one list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Objects;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Exceptions;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        /// <summary> Retorna todos los SKU de una empresa en caso de que no se aplique la selección de ninguna Categoria</summary>
        private List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilterSinCategorias(List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, ProductoFilterParam filter = null)
        {
            //si filter.CodigosBarras tienen más de este Threshold, se realiza otro llamado a la DB
            double Threshold = 2.5;
            //en caso de no poder obtener el web.config, el Threshold por defecto
            int Segmentacion = 1000;
            // Any exception from reading or parsing the ContainsQueryMax property is swallowed
            // here, and Segmentacion keeps 1000.
            try
            {
                int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax"));
            }
            catch
            {
            }

            // A null filter becomes a default ProductoFilterParam, so the lists read below
            // (Filters, IdsSKUsEmpresa, CodigosBarras) are expected to be non-null on it.
            if (filter == null)
                filter = new ProductoFilterParam();

            // Precondition: a management-unit filter can only be resolved against a supplied list
            // of units, so passing null units with a unit filter is a programming error.
            if (allUnidadesGestionFiltradas == null &&
                filter.UnidadGestion != null)
                throw new ErrorDeProgramacionException("allUnidadesGestionFiltradas debe ser distinto de NULL, si no se desea filtrar, se deben pasar todas");

            if (calidadesFiltrar == null)
                calidadesFiltrar = new List<Calidad>();

            List<long> idValoresFilters = filter.Filters.Select(x => x.IDValorCategoria).ToList();
            List<long> idsUnidadesGestion = GetDescendingIDsUnidadGestionArray(filter.UnidadGestion, allUnidadesGestionFiltradas);
            List<long> idsCalidadesFiltrar = calidadesFiltrar.Select(y => y.ID).ToList();

            // These flags are true when the criterion is absent, so the later Where clauses are
            // added only when they are false.
            bool filterByTalle = (filter.Talle == null);
            bool filterByCalidad = (filter.Calidad == null);
            bool filterByTemporada = filter.Temporada == null;

            Dictionary<long, Talle> allTalles = Context._EmptyTalleSet.ToDictionary(x => x.IDTalle);

            ObjectQuery<ALL_SKU_INFO> skuInfoResult;

            //si el parametro buscar en todos los campos es cargado buscar entonces por eso, caso contrario realizar la busqueda de codigobarra y nombre
            if (StringUtils.IsNullOrWhiteSpace(filter.BusquedaTodosLosCampos))
            {
                // Barcode and name are matched by case-insensitive prefix; each call returns an
                // ObjectQuery, which lets further calls chain.
                skuInfoResult = Context.ALL_SKU_INFO.PropertyStartsWithUsingLikeIgnoreCase("Codigo_Barras", filter.CodigoBarraSKU)
                                                  .PropertyStartsWithUsingLikeIgnoreCase("Nombre_Producto", filter.Nombre);
                //si se usa codigo interno agregarlo en el WHERE OR
                if (null != filter.CodigosInternoProducto &&
                    filter.CodigosInternoProducto.Count > 0)
                {
                    // Where returns IQueryable, so the result is cast back to keep the ObjectQuery
                    // type expected by skuInfoResult.
                    skuInfoResult = (ObjectQuery<ALL_SKU_INFO>)skuInfoResult.Where(x => filter.CodigosInternoProducto.Contains(x.Codigo_Interno));
                }
            }
            else
            {
                // The free-text term replaces the barcode, name and internal-code criteria above;
                // the leading % makes the LIKE match the term anywhere in any of the three
                // columns.
                skuInfoResult = Context.ALL_SKU_INFO.PropertiesWithORStartsWithUsingLikeIgnoreCase("%" + filter.BusquedaTodosLosCampos, "Codigo_Barras", "Nombre_Producto", "Codigo_Interno");
            }

            // A SKU passes the category test only if every requested category value ID is found
            // among the SKU's own values or its product's values; with no requested values the
            // Except is empty and every SKU passes.
            var queryresult = from p in skuInfoResult
                              join sku in Context.CreateObjectSet<SKU>()
                              on p.ID_SKU equals sku.IDSKU
                              where p.ID_Empresa == Empresa.IDEmpresa
                                 && !idValoresFilters.Except(sku.Valores.Select(x => x.IDValorCategoria))
                                                     .Except(sku.Producto.ValoresCategoria.Select(x => x.IDValorCategoria)).Any()
                              select p;

            if (filter.IDProducto != null)
                queryresult = queryresult.Where(x => x.ID_Producto == filter.IDProducto.Value);

            if (allUnidadesGestionFiltradas != null)
                queryresult = queryresult.Where(x => idsUnidadesGestion.Contains(x.ID_Unidad_Gestion));

            if (!StringUtils.IsEmpty(calidadesFiltrar))
                queryresult = queryresult.Where(x => idsCalidadesFiltrar.Contains(x.ID_Calidad));

            if (!filterByTalle)
                queryresult = queryresult.Where(skuEmp => skuEmp.ID_Talle == filter.Talle.IDTalle);

            if (!filterByCalidad)
                queryresult = queryresult.Where(skuEmp => skuEmp.ID_Calidad == filter.Calidad.IDCalidad);

            if (!filterByTemporada)
                queryresult = queryresult.Where(skuEmp => skuEmp.ID_Temporada == filter.Temporada.IDTemporada);

            if (!filter.IncluirInactivos)
                queryresult = queryresult.Where(skuEmp => skuEmp.Activo == true);

            if (filter.ALiquidar.HasValue)
                queryresult = queryresult.Where(skuEmp => skuEmp.A_Liquidar == filter.ALiquidar.Value);
            if (filter.Temporalidad.HasValue)
                queryresult = queryresult.Where(skuEmp => skuEmp.tTemporalidad == (int)filter.Temporalidad.Value);

            if (filter.TipoProducto != null)
                queryresult = queryresult.Where(skuEmp => skuEmp.ID_Tipo_Producto == filter.TipoProducto.IDTipoProducto);

            if (filter.Proveedor != null)
                queryresult = queryresult.Where(skuEmp => skuEmp.ID_PROVEEDOR == filter.Proveedor.ID);

            // Deleted products and deleted company SKUs are excluded only when no explicit IDs or
            // barcodes were requested and inactive items are not wanted.
            if (!filter.IdsSKUsEmpresa.Any() && !filter.CodigosBarras.Any() && !filter.IncluirInactivos)
                queryresult = queryresult.Where(skuEmp => skuEmp.Borrado_Producto == false && skuEmp.Borrado_SKU_EMPRESA == false);

            // Deduplicating before chunking keeps an ID or barcode from appearing in two chunks
            // and makes the counts below use distinct items.
            filter.IdsSKUsEmpresa = filter.IdsSKUsEmpresa.Distinct().ToList();
            filter.CodigosBarras = filter.CodigosBarras.Distinct().ToList();

            List<SKUEmpresaSelectionData> skus = new List<SKUEmpresaSelectionData>();

            //take for sku empresa
            int skipIDsSKUsEmpresa = 0;
            //take for codigo de barras
            int skipCodigosBarras = 0;

            List<long> idsSkuEmpresaToFilter = null;
            List<string> codBarrasToFilter = null;

            //la primera la hago si o si
            bool doTheQueryBecauseOfIDsSKUsEmpresa = true;
            bool doTheQueryBecauseOfCodigosBarras = true;

            //si no se debe contar, para la primera vez no lo hago...
            bool doOneTimeForQueryAngGetCount = false;
            // Stays 0 unless a list exceeds Segmentacion; with 0 both chunking flags below are
            // true.
            int queryItemsCount = 0;

            //parche para decidir si hacer multiples querys
            if (filter.IdsSKUsEmpresa.Count > Segmentacion ||
                filter.CodigosBarras.Count > Segmentacion)
                queryItemsCount = queryresult.Count();

            // Example: 10000 matching rows and 2500 IDs give 4 > 2.5, so chunking is on; 2000 rows
            // give 0.8 and it is off. An empty list with a nonzero count divides to infinity,
            // which also turns it on. When off, that list's chunk stays null and adds no Contains
            // clause.
            bool doChunckedQueryByIDsSKUsEmpresa = (queryItemsCount == 0 || ((double)queryItemsCount / (double)filter.IdsSKUsEmpresa.Count) > Threshold);
            bool doChunckedQueryByCodigosBarras = (queryItemsCount == 0 || ((double)queryItemsCount / (double)filter.CodigosBarras.Count) > Threshold);

            // The first pass always queries, even with no lists. Later passes stop once both lists
            // have produced an empty chunk. Example: 2500 IDs and Segmentacion 1000 give chunks of
            // 1000, 1000 and 500, and the fourth pass breaks.
            while (true)
            {
                // Each pass starts again from the shared base query, so chunk clauses from earlier
                // passes are not carried over.
                IQueryable<ALL_SKU_INFO> queryResultRowsQuery = queryresult;

                //query for empresas sku
                if (doChunckedQueryByIDsSKUsEmpresa)
                    idsSkuEmpresaToFilter = filter.IdsSKUsEmpresa.Skip(skipIDsSKUsEmpresa * Segmentacion).Take(Segmentacion).ToList();

                skipIDsSKUsEmpresa++;

                if (idsSkuEmpresaToFilter != null &&
                    idsSkuEmpresaToFilter.Any())
                    queryResultRowsQuery = queryResultRowsQuery.Where(x => idsSkuEmpresaToFilter.Contains(x.ID_SKU_Empresa));
                else
                    doTheQueryBecauseOfIDsSKUsEmpresa = false;

                //query for codigos de barras
                if (doChunckedQueryByCodigosBarras)
                    codBarrasToFilter = filter.CodigosBarras.Skip(skipCodigosBarras * Segmentacion).Take(Segmentacion).ToList();

                skipCodigosBarras++;

                if (codBarrasToFilter != null &&
                    codBarrasToFilter.Any())
                    queryResultRowsQuery = queryResultRowsQuery.Where(x => codBarrasToFilter.Contains(x.Codigo_Barras));
                else
                    doTheQueryBecauseOfCodigosBarras = false;

                //si no se debe hacer mas queries, salir
                if ((!doTheQueryBecauseOfCodigosBarras && !doTheQueryBecauseOfIDsSKUsEmpresa) && doOneTimeForQueryAngGetCount)
                    break;

                doOneTimeForQueryAngGetCount = true;

                // Only the needed columns are projected, and ToList runs the query for this chunk.
                var rowsResult = queryResultRowsQuery.Select(p => new
                {
                    p.ID_SKU, p.ID_Calidad, p.ID_Producto, p.ID_Producto_Empresa, p.ID_SKU_Empresa, p.Nombre_Producto, p.Descripcion, p.ID_Unidad_Gestion, p.Unidad_Gestion_Nombre, p.Codigo_Interno,
                    p.CALIDAD_COD, p.Calidad_Nombre, p.ID_Talle, p.Es_Saldo, p.A_Liquidar, p.Saldo_Nivel_Producto, p.Codigo_Barras, p.ID_Codigo_Barra, p.COD_BARRA_ES_INTERNO, p.TEMPORADA_NOMBRE, p.ID_Temporada,
                    p.Impuesto_Tasa, p.ID_Imagen_Principal, p.Importado, p.TAG_ON, p.Estado, p.tTemporalidad, p.Fecha_Inicio_Venta, p.ID_PROVEEDOR
                }).ToList();

                // The view yields one row per barcode, so grouping by every other column folds
                // those rows into one entry per company SKU, and the group keeps the barcode
                // columns.
                var groupedRows = rowsResult
                                        .Select(p => new
                                        {
                                            Key = new { p.ID_SKU, p.ID_Calidad, p.ID_Producto, p.ID_Producto_Empresa, p.ID_SKU_Empresa, p.Nombre_Producto, p.Descripcion, p.ID_Unidad_Gestion,
                                                        p.Unidad_Gestion_Nombre, p.Codigo_Interno, p.CALIDAD_COD, p.Calidad_Nombre, p.ID_Talle, p.Es_Saldo, p.A_Liquidar, p.Saldo_Nivel_Producto, p.TEMPORADA_NOMBRE,
                                                        p.ID_Temporada, p.Impuesto_Tasa, p.ID_Imagen_Principal, p.Importado, p.TAG_ON, p.Estado, p.tTemporalidad, p.Fecha_Inicio_Venta, p.ID_PROVEEDOR},
                                            p.Codigo_Barras, p.COD_BARRA_ES_INTERNO, p.ID_Codigo_Barra
                                        })
                                        .GroupBy(p => p.Key, p => p)
                                        .ToList();
                #region ProveedorTratamiento
                // Supplier names are fetched in one query per chunk, for the distinct non-null
                // supplier IDs of this chunk only.
                var proveedores = groupedRows.Select(x => x.Key.ID_PROVEEDOR).Distinct().Where(x => x != null).ToList();
                var proveedoresData = Context.ProveedorSet.Where(x => proveedores.Contains(x.IDProveedor))
                                                             .Select(x => new { x.IDProveedor, x.Nombre });
                var proveedoresArray = proveedoresData.ToDictionary(x => x.IDProveedor);

                #endregion


                var result = new List<SKUEmpresaSelectionData>(groupedRows.Select(Prod =>
                {
                    var q = new SKUEmpresaSelectionData();
                    ((EntitySelectionData<SKUEmpresa>)q).ID = Prod.Key.ID_SKU_Empresa;
                    q.IDSKU = Prod.Key.ID_SKU;
                    q.IDCalidad = Prod.Key.ID_Calidad;
                    q.IDUnidadGestion = Prod.Key.ID_Unidad_Gestion;
                    q.UnidadGestionNombre = Prod.Key.Unidad_Gestion_Nombre;
                    q.IDProducto = Prod.Key.ID_Producto;
                    q.IDProductoEmpresa = Prod.Key.ID_Producto_Empresa;
                    q.Producto = Prod.Key.Nombre_Producto;
                    q.Descripcion = Prod.Key.Descripcion;
                    q.ProductoCodigo = Prod.Key.Codigo_Interno;

                    q.CalidadCod = Prod.Key.CALIDAD_COD;
                    q.Calidad = Prod.Key.Calidad_Nombre;

                    q.IDTalle = Prod.Key.ID_Talle;
                    // The indexer throws KeyNotFoundException if the row's size ID is not among
                    // the sizes loaded earlier from _EmptyTalleSet.
                    q.Talle = allTalles[Prod.Key.ID_Talle];

                    // A row without a season gets the Producto_Basico text as its season name.
                    q.TemporadaNombre = Prod.Key.TEMPORADA_NOMBRE ?? EntitiesFields.Producto_Basico;
                    q.IDTemporada = Prod.Key.ID_Temporada;

                    q.EsSaldo = Prod.Key.Es_Saldo;
                    q.SaldoANivelProducto = Prod.Key.Saldo_Nivel_Producto;
                    q.ProductoEmpresaALiquedar = Prod.Key.A_Liquidar;

                    q.ImpuestoTasa = Prod.Key.Impuesto_Tasa;
                    // Each barcode becomes a tuple of the barcode text, its internal-barcode flag
                    // and its ID. The Select is lazy over the group's rows, which are already in
                    // memory.
                    q.CodigosBarra = Prod.Select(p => new Tuple<string, bool, long>(p.Codigo_Barras, p.COD_BARRA_ES_INTERNO, p.ID_Codigo_Barra));
                    q.IDImagen = Prod.Key.ID_Imagen_Principal;
                    q.TagOn = Prod.Key.TAG_ON;
                    // The numeric Estado column is cast straight to EstadoSKU.
                    q.EstadoSKU = (EstadoSKU)Prod.Key.Estado;
                    q.Importado = Prod.Key.Importado;
                    q.tTemporalidad = Prod.Key.tTemporalidad;
                    q.FechaInicioVenta = Prod.Key.Fecha_Inicio_Venta;
                    q.IDProveedor = Prod.Key.ID_PROVEEDOR;
                    // A null supplier ID gives a null name. Otherwise the name comes from this
                    // chunk's dictionary, with null as the fallback value and ?. guarding the
                    // Nombre access.
                    q.Proveedor = Prod.Key.ID_PROVEEDOR == null ? null : proveedoresArray.GetValue(Prod.Key.ID_PROVEEDOR.Value, null)?.Nombre;
                    return q;
                }));
                // Results from each chunk are appended in order; nothing here removes a SKU
                // returned by more than one chunk.
                skus.AddRange(result.ToList());
            }
            return skus;
        }
    }
}
