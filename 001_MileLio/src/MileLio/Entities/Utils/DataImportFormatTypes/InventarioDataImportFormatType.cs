/*
 * Converts inventory count rows into InventarioSKUSelectionData, one object per token row, holding
 * sector, barcode and counted quantity. All three columns are declared as required. Failures are
 * rewrapped as a BusinessException with the 1-based row number.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class InventarioDataImportFormatType : DataImportFormatType {

        public InventarioDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("Sector", "Sector", true),
                new DataImportFormatField("CodigoBarras", "CodigoBarras", true),
                new DataImportFormatField("CantidadContada", "CantidadContada", true)
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // Initializer members are evaluated in the order written, so CodigoBarras is
                    // read first. CantidadContada is parsed as decimal and cast to double, and a
                    // null count makes .Value throw, failing the row.
                    var data = new InventarioSKUSelectionData {
                        CodigoBarras = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarras"),
                        Sector = GetStringTokenFromOrderedFields(tokens, orderedFields, "Sector"),
                        CantidadContada = (double) GetDecimalTokenFromOrderedFields(tokens, orderedFields, "CantidadContada").Value,
                    };
                    dataList.Add(data);
                }
                return dataList;
            }
            catch (Exception ex) {
                throw new BusinessException("Error en línea "+lineNumber+"\n" + ex.Message, ExceptionType.ClientMessageException);
            }
        }
    }
}
