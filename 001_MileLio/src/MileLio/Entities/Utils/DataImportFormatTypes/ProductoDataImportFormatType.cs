/*
 * Builds the full product import: each row becomes an ImportProductoSelectionData with a nested
 * SKUEmpresaSelectionData, barcodes, flags, prices and per-category values. GetFieldList adds a
 * fixed set of columns plus two per product category. GetData must read those category columns
 * with the same generated names, so both rely on the same category list being passed to the
 * constructor and to GetData. Any failure in a row is rethrown as a client-message
 * BusinessException naming the 1-based row.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class ProductoDataImportFormatType : DataImportFormatType {

        public ProductoDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        /// <summary>
        /// Names and mappings sometimes differ; for example, CodigoInternoSKU maps to
        /// SkuEmpresa.CodigoInterno and IndicadorSaldo maps to EsSaldo. GetData looks every column
        /// up by its name exactly as written here, including NombrePorducto, so renaming one side
        /// means renaming the other.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            var list = new List<DataImportFormatField> {
                new DataImportFormatField("ProductoCodigo", "SkuEmpresa.ProductoCodigo", true, ""),
                new DataImportFormatField("NombrePorducto", "SkuEmpresa.Producto", true, ""),
                new DataImportFormatField("CodigoUnidadGestion", "CodigoUnidadGestion", false, ""),
                new DataImportFormatField("CodigoCalidad", "SkuEmpresa.CalidadCod", false, ""),
                new DataImportFormatField("CodigoInternoSKU", "SkuEmpresa.CodigoInterno", true, ""),
                new DataImportFormatField("CodigoOrigen", "SkuEmpresa.Codigo_Origen", false, ""),
                new DataImportFormatField("ComentarioSKU", "SkuEmpresa.ComentarioSKU", false, ""),
                new DataImportFormatField("IndicadorSaldo", "EsSaldo", false, ""),
                new DataImportFormatField("CodigoTalle", "SkuEmpresa.TalleCodeAux", true, ""),
                new DataImportFormatField("Temporalidad", "Temporalidad", false, "{ MODA_CONTINUO = 0, BASICO = 1, MODA = 2 }"),
                new DataImportFormatField("IndicadorBloqueado", "Bloqueado", false, ""),
                new DataImportFormatField("DescripcionProducto", "DescripcionProducto", false, ""),
                new DataImportFormatField("DescripcionAbreviada", "DescripcionAbreviada", false, ""),
                new DataImportFormatField("CodigoTemporada", "CodigoTemporada", false, ""),
                new DataImportFormatField("CodigoProveedor", "CodigoProveedor", false, ""),
                new DataImportFormatField("CodigoImpuestoIVA", "CodigoImpuestoIva", false, ""),
                new DataImportFormatField("CodigoBarrasAdicional", "SkuEmpresa.FirstCodigoBarrasAdicional", false, ""),
                new DataImportFormatField("RazonBloqueo", "RazonBloqueo", false, ""),
                new DataImportFormatField("PrecioLista1", "PrecioLista1", false, ""),
                new DataImportFormatField("PrecioLista2", "PrecioLista2", false, ""),
                new DataImportFormatField("PrecioLista3", "PrecioLista3", false, ""),
                new DataImportFormatField("PrecioLista4", "PrecioLista4", false, ""),
                new DataImportFormatField("PrecioLista5", "PrecioLista5", false, ""),
                new DataImportFormatField("PrecioLista6", "PrecioLista6", false, ""),
                new DataImportFormatField("Costo", "Costo", false, ""),
                new DataImportFormatField("Importado", "Importado", false, "S/N (N)"),
                new DataImportFormatField("TagOn", "TagOn", false, "S/N (N)"),
                new DataImportFormatField("SaldoANivelProducto", "SaldoANivelProducto", false, "S/N (S)"),
                new DataImportFormatField("CostoANivelPorducto", "CostoANivelPorducto", false, "S/N (S)"),
                new DataImportFormatField("FechaInicioVenta", "FechaInicioVenta", false),
                new DataImportFormatField("IDMonedaCosto", "IDMonedaCosto", false, "{ UYU = 1, ARS= 2, USD = 3, EUR =6 }"),
                
            };
            // Each category adds two optional columns; a category whose NombreWithoutSpaces is
            // "Color", for example, gives "Codigo_Color" and "Valor_Color", with mappings built
            // from IDCategoriaProducto. Two categories with the same NombreWithoutSpaces would
            // repeat a name and make the base constructor's Dictionary.Add throw.
            foreach (var categoria in allCategoriasProducto) {
                list.Add(new DataImportFormatField("Codigo_" + categoria.NombreWithoutSpaces, StringUtils.FormatString("UNBOUND_CAT_COD_{0}", categoria.IDCategoriaProducto), false, ""));
                list.Add(new DataImportFormatField("Valor_" + categoria.NombreWithoutSpaces, StringUtils.FormatString("UNBOUND_CAT_VAL_{0}", categoria.IDCategoriaProducto), false, ""));
            }
            return list;
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    var importProductoData = new ImportProductoSelectionData();
                    var skuEmpresaData = new SKUEmpresaSelectionData();
                    // Columns whose mapping starts with SkuEmpresa. are written on skuEmpresaData
                    // and the others on importProductoData. FechaInicioVenta is the exception: its
                    // mapping has no prefix, but it is stored on skuEmpresaData.
                    skuEmpresaData.ProductoCodigo = GetStringTokenFromOrderedFields(tokens, orderedFields, "ProductoCodigo");
                    skuEmpresaData.Producto = GetStringTokenFromOrderedFields(tokens, orderedFields, "NombrePorducto");
                    skuEmpresaData.CodigoOrigen = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoOrigen");
                    skuEmpresaData.ComentarioSKU = GetStringTokenFromOrderedFields(tokens, orderedFields, "ComentarioSKU");
                    importProductoData.DescripcionProducto = GetStringTokenFromOrderedFields(tokens, orderedFields, "DescripcionProducto");
                    importProductoData.CodigoUnidadGestion = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoUnidadGestion");
                    skuEmpresaData.CalidadCod = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoCalidad");
                    importProductoData.CodigoTemporada = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoTemporada");
                    importProductoData.CodigoProveedor = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoProveedor");
                    // Temporalidad is kept as raw text; the values listed in its description are
                    // not checked here.
                    importProductoData.Temporalidad = GetStringTokenFromOrderedFields(tokens, orderedFields, "Temporalidad");
                    // The start-of-sale date is assigned without .Value, so a null parse result
                    // leaves it unset instead of failing the row.
                    skuEmpresaData.FechaInicioVenta = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaInicioVenta"));
                    var codigoInterno = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoInternoSKU");
                    // The internal code is the first barcode entry of every row, flagged true. An
                    // additional barcode is appended, flagged false, only when it is non-blank.
                    // Both entries use 0 as the third value.
                    var codigosBarra = new List<Tuple<string, bool, long>>();
                    codigosBarra.Add(new Tuple<string, bool, long>(codigoInterno, true, 0));
                    var codigoBarrasAdicional = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarrasAdicional");
                    if (!StringUtils.IsNullOrWhiteSpace(codigoBarrasAdicional))
                        codigosBarra.Add(new Tuple<string, bool, long>(codigoBarrasAdicional, false, 0));
                    skuEmpresaData.CodigosBarra = codigosBarra;
                    skuEmpresaData.TalleCodeAux = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoTalle");
                    importProductoData.CodigoImpuestoIva = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoImpuestoIVA");
                    // EsSaldo stays nullable. Bloqueado, Importado and TagOn fall back to false,
                    // while SaldoANivelProducto and CostoANivelPorducto fall back to true,
                    // matching the "(N)" and "(S)" defaults in their descriptions.
                    importProductoData.EsSaldo = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "IndicadorSaldo");
                    importProductoData.Bloqueado = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "IndicadorBloqueado").GetValueOrDefault();
                    importProductoData.RazonBloqueo = GetStringTokenFromOrderedFields(tokens, orderedFields, "RazonBloqueo");
                    importProductoData.DescripcionAbreviada = GetStringTokenFromOrderedFields(tokens, orderedFields, "DescripcionAbreviada");
                    importProductoData.Importado = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "Importado").GetValueOrDefault();
                    importProductoData.TagOn = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "TagOn").GetValueOrDefault();
                    importProductoData.SaldoANivelProducto = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "SaldoANivelProducto") ?? true;
                    importProductoData.CostoANivelPorducto = GetBooleanTokenFromOrderedFields(tokens, orderedFields, "CostoANivelPorducto") ?? true;
                    // Prices, cost and cost currency are nullable and assigned without unwrapping,
                    // so missing values do not fail the row.
                    importProductoData.PrecioLista1 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista1");
                    importProductoData.PrecioLista2 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista2");
                    importProductoData.PrecioLista3 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista3");
                    importProductoData.PrecioLista4 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista4");
                    importProductoData.PrecioLista5 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista5");
                    importProductoData.PrecioLista6 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista6");
                    importProductoData.Costo = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Costo");
                    importProductoData.IDMonedaCosto = GetLongTokenFromOrderedFields(tokens, orderedFields, "IDMonedaCosto");

                    // The 'as' cast yields null unless the property holds a
                    // List<TuplaCategoriaValor>, and the loop below needs it to be one. Adding to
                    // that list fills the values on skuEmpresaData without reassigning the
                    // property.
                    var valoresTodos = skuEmpresaData.ValoresProdcutoTupla as List<TuplaCategoriaValor>;
                    // Categories are read by the same generated names as in GetFieldList, so a
                    // category missing from the constructor's list makes GetField return null and
                    // the row fail. A pair is stored when either its code or its value is
                    // non-blank, and the blank one is kept as read.
                    foreach (var importCategoria in allCategoriasProducto) {
                        var valor = GetStringTokenFromOrderedFields(tokens, orderedFields, "Valor_" + importCategoria.NombreWithoutSpaces);
                        var codigo = GetStringTokenFromOrderedFields(tokens, orderedFields, "Codigo_" + importCategoria.NombreWithoutSpaces);
                        if (!StringUtils.IsNullOrWhiteSpace(valor) || !StringUtils.IsNullOrWhiteSpace(codigo))
                            valoresTodos.Add(new TuplaCategoriaValor {Codigo = codigo, Valor = valor, IDCategoria = importCategoria.IDCategoriaProducto});
                    }

                    // The SKU is attached last, after barcodes and category values have been
                    // filled in.
                    importProductoData.SkuEmpresa = skuEmpresaData;
                    dataList.Add(importProductoData);
                }
                return dataList;
            }
            catch (Exception ex) {
                throw new BusinessException("Error en línea "+lineNumber+"\n" + ex.Message, ExceptionType.ClientMessageException);
            }
        }
    }
}
