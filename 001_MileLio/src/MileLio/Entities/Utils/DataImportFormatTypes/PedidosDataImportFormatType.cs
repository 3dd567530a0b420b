/*
 * Converts order line rows into PedidoLineaSelectionData with a quantity and a SKU code. Both
 * columns are required, and the CodigoBarras column is stored in CodigoSKU as its mapping says.
 * Errors are rethrown with the 1-based row number as a client-message BusinessException.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class PedidosDataImportFormatType : DataImportFormatType {

        public PedidosDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("CodigoBarras", "CodigoSKU", true, "Código de barras del artículo completo"), 
                new DataImportFormatField("Cantidad", "Cantidad", true),
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                // Capacity is preset to the row count because each row yields exactly one line.
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // The decimal quantity is narrowed to double; a null value throws at .Value,
                    // and the row is reported through the catch below.
                    var cantidad = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Cantidad");
                    var codigoSKU = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarras");
                    var data = new PedidoSelectionData.PedidoLineaSelectionData {
                        Cantidad = (double)cantidad.Value,
                        CodigoSKU = codigoSKU,
                    };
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
