/*
 * Reads a two-column import of barcode and quantity into a flat list with one
 * RemitoLineaSelectionData per row, without grouping the lines into remitos. GetData converts each
 * decimal quantity to a double, and any failure is rethrown as a user-fixable BusinessException
 * naming the 1-based row.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities.Utils.DataImportFormatTypes {

    public class RemitoLineasDataImportFormatType : DataImportFormatType {
        public RemitoLineasDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base (allCategoriasProducto) {
        }

        /// <summary>
        /// These field names are the keys GetData passes to the token helpers, so both places must
        /// change together.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("CodigoBarras", "CodigoSKU", true, ""),
                new DataImportFormatField("Cantidad", "Cantidad", true, "")
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            int count = 0;
            try {
                List<EntitySelectionData> SelectionDataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (string[] tokens in tokenList) {
                    count++;
                    RemitoSelectionData.RemitoLineaSelectionData remitoLSD = new RemitoSelectionData.RemitoLineaSelectionData
                    {
                        //Esto ya viene validado, por eso el .Value
                        Cantidad = (double)GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Cantidad").Value,
                        CodigoSKU = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarras")
                    };
                    SelectionDataList.Add(remitoLSD);
                }
                return SelectionDataList;
            } catch (Exception ex) {
                // The error names the row, e.g. a bad quantity in the second row reports "Error en
                // línea 2" before the original message.
                throw new BusinessException("Error en línea " + count + "\n" + ex.Message, ExceptionType.UserFixable);
            }
        }

    }
}
