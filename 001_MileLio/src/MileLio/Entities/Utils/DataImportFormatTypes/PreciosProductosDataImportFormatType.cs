/*
 * Reads price update rows into ImportProductoSelectionData objects, each holding a nested
 * SKUEmpresaSelectionData that identifies the product. Only ProductoCodigo is required. Quality
 * code, cost, cost currency and the six price lists are optional and assigned as nullable values,
 * so a null from the readers leaves the property null rather than zero. Row failures are rethrown
 * as a BusinessException with the 1-based row number.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class PreciosProductosDataImportFormatType : DataImportFormatType {

        public PreciosProductosDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        /// <summary>
        /// Mappings prefixed "SkuEmpresa." are the ones GetData writes onto the nested SKU object;
        /// the rest go on the import object itself.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            var list = new List<DataImportFormatField> {
                new DataImportFormatField("ProductoCodigo", "SkuEmpresa.ProductoCodigo", true, ""),
                new DataImportFormatField("CodigoCalidad", "SkuEmpresa.CalidadCod", false, ""),
                new DataImportFormatField("Costo", "Costo", false, ""),
                new DataImportFormatField("IDMonedaCosto", "IDMonedaCosto", false),
                new DataImportFormatField("PrecioLista1", "PrecioLista1", false, ""),
                new DataImportFormatField("PrecioLista2", "PrecioLista2", false, ""),
                new DataImportFormatField("PrecioLista3", "PrecioLista3", false, ""),
                new DataImportFormatField("PrecioLista4", "PrecioLista4", false, ""),
                new DataImportFormatField("PrecioLista5", "PrecioLista5", false, ""),
                new DataImportFormatField("PrecioLista6", "PrecioLista6", false, ""),
            };
            return list;
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // A fresh pair of objects is created per row, and the SKU object is attached
                    // to the import object only after all columns are read.
                    var importProductoData = new ImportProductoSelectionData();
                    var skuEmpresaData = new SKUEmpresaSelectionData();
                    skuEmpresaData.ProductoCodigo = GetStringTokenFromOrderedFields(tokens, orderedFields, "ProductoCodigo");
                    skuEmpresaData.CalidadCod = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoCalidad");
                    // Price lists and cost stay decimal? and are never unwrapped with .Value, so
                    // missing prices do not fail the row.
                    importProductoData.PrecioLista1 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista1");
                    importProductoData.PrecioLista2 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista2");
                    importProductoData.PrecioLista3 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista3");
                    importProductoData.PrecioLista4 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista4");
                    importProductoData.PrecioLista5 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista5");
                    importProductoData.PrecioLista6 = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioLista6");
                    importProductoData.Costo = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Costo");
                    // IDMonedaCosto is read as a nullable long identifier, not as a currency code
                    // string.
                    importProductoData.IDMonedaCosto = GetLongTokenFromOrderedFields(tokens, orderedFields, "IDMonedaCosto");
                    importProductoData.SkuEmpresa = skuEmpresaData;
                    dataList.Add(importProductoData);
                }
                return dataList;
            }
            catch (Exception ex) {
                throw new BusinessException("Error en línea " + lineNumber + "\n" + ex.Message,
                    ExceptionType.ClientMessageException);
            }
        }
    }
}
