/*
 * Reads invoice line rows into FacturaLineaSelectionData objects, one per entry of tokenList. The
 * barcode column is named CodigoBarras but is stored in CodigoSKU, matching its mapping. Quantity
 * is required, while text and unit price are copied only when present. Any error in a row is
 * rethrown as a BusinessException naming the 1-based row.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class FacturaLineasDataImportFormatType : DataImportFormatType {

        public FacturaLineasDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("CodigoBarras", "CodigoSKU", true, "Código de barras del artículo completo"), 
                new DataImportFormatField("Cantidad", "Cantidad", true),
                new DataImportFormatField("Descripcion", "TextoLinea", false),
                new DataImportFormatField("Precio", "PrecioUnitario", false)
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // Cantidad is parsed as decimal and narrowed to double below; a null quantity
                    // makes .Value throw, which fails this row.
                    var cantidad = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Cantidad");
                    var codigoSKU = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarras");
                    var data = new FacturaSelectionData.FacturaLineaSelectionData {
                        Cantidad = (double)cantidad.Value,
                        CodigoSKU = codigoSKU,
                    };
                    // Blank or whitespace text is skipped, so the line keeps whatever TextoLinea
                    // the new object starts with.
                    var textoLinea = GetStringTokenFromOrderedFields(tokens, orderedFields, "Descripcion");
                    if (!string.IsNullOrWhiteSpace(textoLinea))
                        data.TextoLinea = textoLinea;
                    // The same applies to price: without a value, PrecioUnitario is left
                    // untouched.
                    var precioUnitario = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Precio");
                    if (precioUnitario.HasValue)
                        data.PrecioUnitario = precioUnitario.Value;
                    dataList.Add(data);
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
