/*
 * Builds the company SKU selection lists used by product searches, picking one of four loaders
 * depending on whether product categories and prices are requested. After loading, it optionally
 * fills in branch stock, company-wide stock and images. Category values are loaded separately with
 * raw SQL and merged into each SKU's tuple lists. Images are resolved in two passes: first per
 * product and color variant, then directly by image ID for SKUs still lacking a thumbnail.
 */
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System.Linq;
using System;
using System.Data.Objects;
using System.Data;
using System.Data.SqlClient;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {

        /// <summary>
        /// Shortcut with no quality or management-unit filters, no categories and no price. It ends
        /// in the uncategorised branch, so SKUs get only their SKU-level category values, not
        /// product-level ones.
        /// </summary>
        public List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilter(ProductoFilterParam filterParam)
        {
            return GetSKUsEmpresaByFilter(null, null, false, false, filterParam);
        }

        /// <summary>
        /// Main entry point. The category and price flags choose the loader, and the stock and
        /// image steps run afterwards on the list that loader returned. Branch stock and company
        /// stock can both be set; the second step does not undo the first.
        /// </summary>
        public List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilter(List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, bool conCategoriasDeProductos, bool conPrecio = false, ProductoFilterParam filter = null, EntityID<ListaPrecio> listaPrecio = null, bool conStockPorSucursal = false, EntityID<Sucursal> sucursalStock = null, bool conStockPorEmpresa = false)
        {
            // A null quality list is replaced by an empty one before reaching the loaders. The
            // management-unit list is passed on as given, including null.
            if (calidadesFiltrar == null)
                calidadesFiltrar = new List<Calidad>();

            List<SKUEmpresaSelectionData> skusEmpresa = null;

            //Obtengo SKUs Empresa, con categorias de productos o sin categorias dependiendo del parámetro conCategoriasDeProductos
            if (conCategoriasDeProductos)
            {
                if (conPrecio)
                    skusEmpresa = GetSKUsEmpresaByFilterConCategoriasConPrecio(calidadesFiltrar, allUnidadesGestionFiltradas, listaPrecio, filter);
                else
                    skusEmpresa = GetSKUsEmpresaByFilterConCategoriasProductoYSKU(calidadesFiltrar, allUnidadesGestionFiltradas, filter);
            }
            else
            {
                // The uncategorised loaders skip dynamic category joins for speed. The
                // LoadCategoriasIntoSKUs call below with onlyCategoriasSKUs set to true then adds
                // only SKU-level values, so product categories stay empty on this path.
                if (conPrecio)
                    skusEmpresa = GetSKUsEmpresaByFilterSinCategoriasConPrecio(calidadesFiltrar, allUnidadesGestionFiltradas, listaPrecio, filter);
                else
                    skusEmpresa = GetSKUsEmpresaByFilterSinCategorias(calidadesFiltrar, allUnidadesGestionFiltradas, filter);

                //Cargo las categorias a mano, ya que en la consulta hago una más rapida y en la que no se pueden usar JOINS dinamicos
                LoadCategoriasIntoSKUs(skusEmpresa, true);
            }

            if (conStockPorSucursal)
            {
                // With no branch given, stock is read for the manager's current Sucursal.
                if (sucursalStock == null)
                    sucursalStock = this.Sucursal.GetEntityID<Sucursal>();

                // Only one branch ID is passed, so each returned ConsultaStock row carries that
                // branch's deposit quantity for one SKU.
                List<ConsultaStock> stocks = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal).GetConsultaStockSKUsEmpresa(skusEmpresa, new List<long> { sucursalStock.ID }, false, false);

                Dictionary<long, double> stocksDict = new Dictionary<long, double>();

                // Dictionary.Add throws if the stock result holds the same SKU ID twice.
                foreach (var item in stocks)
                    stocksDict.Add(item.SKUEmpresaData.ID, item.CantDeposito);

                foreach (var item in skusEmpresa)
                {
                    // Every SKU in the list must have a stock row: the indexer throws
                    // KeyNotFoundException for any ID missing from stocksDict.
                    item.StockSucursal = stocksDict[item.ID];
                    item.IncluirStockSucursal = true;
                }
            }
            if (conStockPorEmpresa)
            {
                if (sucursalStock == null)
                    sucursalStock = this.Sucursal.GetEntityID<Sucursal>();

                // The stock snapshot is requested by product ID. Its result keys are then matched
                // against SKU IDs below, so a SKU only gets a value when its own ID appears as a
                // key.
                Dictionary<long, StockSKUSucursales> stockSKUSucursales = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal).GetFotoStockOtrasSucursales(skusEmpresa.Select(x => new EntityID<Producto> (x.IDProducto)).ToList(), null, false, true);

                // Groups the snapshot by key and sums StockTotal. For example, key 42 with
                // StockTotal 3 becomes 42 → 3.
                Dictionary<long, double> stocksDict = stockSKUSucursales.GroupBy(x => x.Key).Select(x => new { IDSKUEMpresa = x.Key, CantDeposito = x.Sum(y => y.Value.StockTotal) }).ToDictionary(x => x.IDSKUEMpresa, x => x.CantDeposito);
                double stockSucursal = 0;

                foreach (var item in skusEmpresa)
                {
                    // SKUs with no entry keep their previous StockEmpresa and IncluirStockEmpresa
                    // values instead of being set to zero.
                    if (stocksDict.TryGetValue(item.ID, out stockSucursal))
                    {
                        item.StockEmpresa = stockSucursal;
                        item.IncluirStockEmpresa = true;
                    }
                }
            }


            // Images load only when a filter is given and asks for them, and always at thumbnail
            // size from this entry point.
            if (filter != null && (filter.IncluirImagen))
            {
                LoadImagesIntoSKUs(skusEmpresa, TipoIncluirImagen.THUMB);
            }

            return skusEmpresa;

        }

        /// <summary>
        /// Fills Thumbnail, IDImagen and ImageURL on the given SKUs by querying the context
        /// directly. It only reads SKUs that already carry an IDImagen, and variant lookups need an
        /// IDColor as well.
        /// </summary>
        private void LoadImagesIntoSKUs(List<SKUEmpresaSelectionData> skusEmpresa, TipoIncluirImagen tipoIncluirImagen)
        {
            //1) Levanto las imagenes con variantes (Producto ID - color ID)
            var productoColorIdPairsConImagen = skusEmpresa.Where(x => x.IDColor.HasValue && x.IDImagen.HasValue).Select(x => new { x.IDProducto, IDColor = x.IDColor.Value }).Distinct().ToList();
            // Only product IDs are sent to the database. Matching on color happens afterwards, in
            // memory, through the tuple dictionary.
            List<long> idsProdConVariante = productoColorIdPairsConImagen.Select(x => x.IDProducto).Distinct().ToList();
            // Splitting the IDs through Partition(1000) keeps each Contains query's ID list
            // bounded.
            List<List<long>> partialListIdsProdConVariante = idsProdConVariante.Partition(1000);

            List<ProductoImagenSelectionData> imagenesConVariante = new List<ProductoImagenSelectionData>(idsProdConVariante.Count + 100);
            foreach (List<long> partialList in partialListIdsProdConVariante)
            {
                // Only the first image (NroImagen 1) of each variant category is fetched. That is
                // why a product and color pair is expected to map to at most one row.
                var imagenesConVarianteQuery = Context.ProductoImagenesSet.Where(pi => pi.IDCategoriaVariante != null && pi.NroImagen == 1 && partialList.Contains(pi.IDProducto));
                List<ProductoImagenSelectionData> imagenesConVariantePartial = new List<ProductoImagenSelectionData>();

                // In THUMB mode the stored thumbnail is copied. Otherwise the full image bytes go
                // into the same Thumbnail property.
                if (tipoIncluirImagen == TipoIncluirImagen.THUMB)
                {
                    imagenesConVariantePartial = imagenesConVarianteQuery
                    .Select(pi => new ProductoImagenSelectionData
                    {
                        IDProducto = pi.IDProducto,
                        IDCategoriaVariante = pi.IDCategoriaVariante,
                        Thumbnail = pi.Imagen.Thumbnail,
                        IDImagen = pi.IDImagen
                    }).ToList();
                }
                else
                {
                    imagenesConVariantePartial = imagenesConVarianteQuery
                        .Select(pi => new ProductoImagenSelectionData
                        {
                            IDProducto = pi.IDProducto,
                            IDCategoriaVariante = pi.IDCategoriaVariante,
                            Thumbnail = pi.Imagen.Img,
                            IDImagen = pi.IDImagen
                        }).ToList();
                }

                imagenesConVariante.AddRange(imagenesConVariantePartial);
            }

            Dictionary<Tuple<long, long>, ProductoImagenSelectionData> imagenesConVarianteDictionary;

            try
            {
                // ToDictionary throws on a duplicate (product, variant category) key, which
                // happens when two first-position images exist for the same pair.
                imagenesConVarianteDictionary = imagenesConVariante.ToDictionary(x => new Tuple<long, long> (x.IDProducto, x.IDCategoriaVariante.Value));
            } catch(Exception)
            {
                // Without a Sucursal, the stored procedure is run to repair image numbering, and
                // then a warning-level BusinessException asks the user to retry. With a Sucursal,
                // only a warning is thrown and nothing is repaired.
                if (Sucursal == null) {
                    Context.ExecuteStoreCommand("EXEC FIX_PRODUCTO_IMAGEN_NRO_IMAGEN_AND_IMG_PRINCIPAL");
                    throw new BusinessException("Habían varias imágenes con Orden 1 para el mismo producto / color. Fueron solucioandos. Por favor reintente.", ExceptionType.WARN);
                } else {
                    throw new BusinessException("Existen varias imágenes con Orden 1 para el mismo producto. Conéctese a mileLio Manager y ejecute esta misma búsqueda para que sea solucioando automáticamente.", ExceptionType.WARN);
                }
                
                
            }
            // Drops the list reference, since only the dictionary is needed from here on.
            imagenesConVariante = null;

            skusEmpresa.Where(x => x.IDColor.HasValue && x.IDImagen.HasValue).ToList().ForEach(x =>
            {
                // The SKU's IDColor is matched against the image's IDCategoriaVariante for the
                // same product.
                ProductoImagenSelectionData productoImagenSelectionData = imagenesConVarianteDictionary.GetValue(new Tuple<long, long>(x.IDProducto, x.IDColor.Value));

                x.Thumbnail = productoImagenSelectionData?.Thumbnail;
                // IDImagen is overwritten with the variant image's ID. When the lookup yields
                // null, both fields become null, and that SKU is then left out of the second pass.
                x.IDImagen = productoImagenSelectionData?.IDImagen;
            });

            //2) Levanto las imagenes sin variantes (ID imagen)
            List<List<long?>> partialListIdsImagenes = skusEmpresa.Where(x => x.IDImagen.HasValue && x.Thumbnail == null).Select(x => x.IDImagen).Distinct().ToList().Partition(1000);

            List<ImagenSelectionData> imagenesSinVariante = new List<ImagenSelectionData>();

            foreach (List<long?> partialList in partialListIdsImagenes)
            {
                // This pass always reads the thumbnail column, whatever tipoIncluirImagen is.
                imagenesSinVariante.AddRange(Context.EmptyImagenSet.Where(x => partialList.Contains(x.IDImagen))
                    .Select(x => new ImagenSelectionData
                    {
                        ID = x.IDImagen,
                        Thumbnail = x.Thumbnail
                    }).ToList());
            }

            Dictionary<long, ImagenSelectionData> imagenesSinVarianteDictionary = imagenesSinVariante.ToDictionary(x => x.ID);
            imagenesSinVariante = null;

            // URLs are requested for every SKU with an image ID, including those already filled by
            // the variant pass. However, ImageURL is only assigned below to SKUs that still lack a
            // thumbnail.
            List<EntityID<Imagen>> idsImagenesURLs = skusEmpresa.Where(x => x.IDImagen.HasValue).Select(x => x.IDImagen).ToList().Select(x => new EntityID<Imagen>(x.Value)).Distinct().ToList();
            ConfiguracionCommonMgr configuracionMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
            Dictionary<long, string> imagenesDict = configuracionMgr.GetURLImages(idsImagenesURLs);

            skusEmpresa.Where(x => x.IDImagen.HasValue && x.Thumbnail == null).ToList().ForEach(x =>
            {
                x.Thumbnail = imagenesSinVarianteDictionary.GetValue(x.IDImagen.Value)?.Thumbnail;
                x.ImageURL = imagenesDict.GetValue(x.IDImagen.Value);
            });
        }

        /// <summary>
        /// Loads SKUs with the uncategorised loader and then merges in both product-level and
        /// SKU-level category values.
        /// </summary>
        private List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilterConCategoriasProductoYSKU(List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, ProductoFilterParam filter = null)
        {
            List<SKUEmpresaSelectionData> skusEmpresa = GetSKUsEmpresaByFilterSinCategorias(calidadesFiltrar, allUnidadesGestionFiltradas, filter);


            //Cargo las categorias a mano, ya que en la consulta hago una más rapida y en la que no se pueden usar JOINS dinamicos
            LoadCategoriasIntoSKUs(skusEmpresa);

            return skusEmpresa;
        }

        /// <summary>
        /// Appends category value tuples to each SKU's ValoresProdcutoTupla and ValoresSKUTupla
        /// lists. Both properties must be List&lt;TuplaCategoriaValor&gt; at runtime for the casts
        /// below to work. Calling this twice on the same SKUs adds the values twice.
        /// </summary>
        public void LoadCategoriasIntoSKUs(List<SKUEmpresaSelectionData> skusSinCategorias, bool onlyCategoriasSKUs = false)
        {
            // This early return also guarantees a non-zero divisor in the ratio computations
            // below.
            if (skusSinCategorias == null || !skusSinCategorias.Any())
                return;

            // Threshold ratio that decides between filtering with a table-valued IN parameter and
            // reading the whole assignment table.
            double porcentajeOperorPorIn = 2.5;

            Dictionary<long, List<TuplaCategoriaValor>> categoriasProductosDictionary = new Dictionary<long, List<TuplaCategoriaValor>>();
            Dictionary<long, List<TuplaCategoriaValor>> categoriasSKUsDictionary = new Dictionary<long, List<TuplaCategoriaValor>>();



            List<long> productosUnicosList = skusSinCategorias.Select(x => x.IDProducto).Distinct().ToList();

            if (!onlyCategoriasSKUs)
            {
                var query = $"SELECT COUNT(*) FROM  (Select distinct ID_PRODUCTO from Producto_Valores_Asignados) as t";
                int productoValoresAsignadosContador = (int)Context.ExecuteQuery(query).Rows[0][0];

                // Example: 10,000 products with assigned values and 1,000 requested products gives
                // 10, which is above 2.5, so the query filters by the ID table. With 2,000
                // products with values, the ratio is 2, so every row is read and irrelevant
                // products are simply never looked up.
                var porcentajeCategoriasProductosAUsar = (productoValoresAsignadosContador / (double)productosUnicosList.Count);
                var usePorIn_ValoresProducto = porcentajeCategoriasProductosAUsar > porcentajeOperorPorIn;

                string sqlCategoriasProductos = "select " +
                                                "Producto_Valores_Asignados.ID_PRODUCTO,val.ID_VALOR_CATEGORIA,val.CODIGO,val.VALOR,val.ID_CATEGORIA_PRODUCTO " +
                                                " from Producto_Valores_Asignados " +
                                                " inner join valor_categoria val on val.id_valor_categoria=Producto_Valores_Asignados.id_valor_categoria " +
                                                (usePorIn_ValoresProducto ? "where ID_PRODUCTO in (SELECT ID FROM @param_PROD) " : "");


                //Creo el result de la lista de categorias de productos
                DataTable categoriasProductosDT = Context.ExecuteQuery
                    (
                        sqlCategoriasProductos,
                        usePorIn_ValoresProducto ? StoredProcedureParameter.CreateIDsTableParameter("param_PROD", productosUnicosList) : null
                    );

                // Rows are grouped into lists keyed by product ID, and a product with several
                // values gets one list entry per row.
                foreach (DataRow row in categoriasProductosDT.Rows)
                {
                    long productoId = (long)row["ID_PRODUCTO"];
                    try
                    {
                        TuplaCategoriaValor catVal = new TuplaCategoriaValor
                        {
                            IDValor = (long)row["ID_VALOR_CATEGORIA"],
                            IDCategoria = (long)row["ID_CATEGORIA_PRODUCTO"],
                            Codigo = (string)row["CODIGO"],
                            Valor = (string)row["VALOR"],
                            IdEntidad = productoId
                        };

                        //Agrego o seteo la tupla en el Dictionary
                        List<TuplaCategoriaValor> categoriaValoresFromProductoSKU;
                        if (categoriasProductosDictionary.TryGetValue(productoId, out categoriaValoresFromProductoSKU))
                            categoriaValoresFromProductoSKU.Add(catVal);
                        else
                            categoriasProductosDictionary.Add(productoId, new List<TuplaCategoriaValor>() { catVal });
                    }
                    catch (Exception ex)
                    {
                        // Any cast failure, such as a DBNull in CODIGO or VALOR, is rethrown with
                        // the product ID in the message. The original exception is not kept as the
                        // inner exception.
                        throw new Exception(StringUtils.FormatString("Error al Obtener las categorías del Producto ID: {0}. Compruebe que no haya categorías con valores NULL. {1}.", productoId, ex.Message));
                    }
                }
            }


            var queryCategSKU = $"SELECT COUNT(*) FROM  (Select distinct ID_SKU from SKU_Valores_Asignados) as t";
            int skuValoresAsignadosContador = (int)Context.ExecuteQuery(queryCategSKU).Rows[0][0];

            // The SKU-level query uses the same ratio rule, with the distinct product count as the
            // divisor.
            var porcentajeCategoriasSKAUsar = (skuValoresAsignadosContador / (double)productosUnicosList.Count);
            var useSKUPorIn_ValoresSKU = porcentajeCategoriasSKAUsar > porcentajeOperorPorIn;

            List<long> skuUnicosList = skusSinCategorias.Select(x => x.IDSKU).Distinct().ToList();
            string sqlSKUs = "select " +
                             "ID_SKU,val.ID_VALOR_CATEGORIA,val.CODIGO,val.VALOR,val.ID_CATEGORIA_PRODUCTO " +
                             " from SKU_Valores_Asignados" +
                             " inner join valor_categoria val on val.id_valor_categoria=SKU_Valores_Asignados.id_valor_categoria " +
                             (useSKUPorIn_ValoresSKU ? "where ID_SKU in (SELECT ID FROM @param_SKU)" : "");

            DataTable categoriasSKUsDT = Context.ExecuteQuery
                (
                    sqlSKUs,
                    useSKUPorIn_ValoresSKU ? StoredProcedureParameter.CreateIDsTableParameter("param_SKU", skuUnicosList) : null
                );

            // Unlike the product loop, a failing cast here propagates without the wrapping
            // message.
            foreach (DataRow row in categoriasSKUsDT.Rows)
            {
                long skuId = (long)row["ID_SKU"];
                TuplaCategoriaValor categoriaDTO = new TuplaCategoriaValor
                {
                    IDValor = (long)row["ID_VALOR_CATEGORIA"],
                    IDCategoria = (long)row["ID_CATEGORIA_PRODUCTO"],
                    Codigo = (string)row["CODIGO"],
                    Valor = (string)row["VALOR"],
                    IdEntidad = skuId
                };

                //Agrego o seteo la tupla en el Dictionary
                List<TuplaCategoriaValor> categoriaValoresFromProductoSKU;
                if (categoriasSKUsDictionary.TryGetValue(skuId, out categoriaValoresFromProductoSKU))
                    categoriaValoresFromProductoSKU.Add(categoriaDTO);
                else
                    categoriasSKUsDictionary.Add(skuId, new List<TuplaCategoriaValor>() { categoriaDTO });
            }

            // SKUs with no matching entry keep whatever their lists already held.
            foreach (SKUEmpresaSelectionData skuEmpresa in skusSinCategorias)
            {
                List<TuplaCategoriaValor> categoriaValoresFromProductoEmpresa;

                if (!onlyCategoriasSKUs)
                {
                    //Cargo las categorias del Producto
                    if (categoriasProductosDictionary.TryGetValue(skuEmpresa.IDProducto, out categoriaValoresFromProductoEmpresa))
                        ((List<TuplaCategoriaValor>)skuEmpresa.ValoresProdcutoTupla).AddRange(categoriaValoresFromProductoEmpresa);
                }

                //Cargo las categorias del SKU
                if (categoriasSKUsDictionary.TryGetValue(skuEmpresa.IDSKU, out categoriaValoresFromProductoEmpresa))
                    ((List<TuplaCategoriaValor>)skuEmpresa.ValoresSKUTupla).AddRange(categoriaValoresFromProductoEmpresa);
            }
        }
    }
}
