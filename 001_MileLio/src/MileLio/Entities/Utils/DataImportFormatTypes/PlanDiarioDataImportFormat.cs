/*
 * Imports daily plan rows into ImportPlanDiarioSelectionData: branch code, date, sales with VAT,
 * margin and up to nine optional category codes. GetFieldList declares the columns with
 * descriptions. GetData resolves each one by name through the base readers, requires a date and
 * unwraps both amounts. Any exception in a row, including the explicit date check, is rethrown as
 * a client-message BusinessException prefixed with the row's 1-based position.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class PlanDiarioDataImportFormat : DataImportFormatType {

        public PlanDiarioDataImportFormat(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        /// <summary>
        /// For VentaIVAIncl, the name and mapping differ only in case. GetData looks columns up by
        /// name, and the dictionary keys compare case-sensitively, so it must use "VentaIVAIncl"
        /// exactly.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("CodigoSucursal", "CodigoSucursal", true, ""), 
                new DataImportFormatField("Fecha", "Fecha", true, ""),
                new DataImportFormatField("VentaIVAIncl", "VentaIvaIncl", true, "Venta IVA Incluido sin Recargos"),
                new DataImportFormatField("Ganancia", "Ganancia", true, "Venta sin IVA - Costo (sin recargos)"),
                new DataImportFormatField("COD_CAT_PLAN_1", "COD_CAT_PLAN_1", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_2", "COD_CAT_PLAN_2", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_3", "COD_CAT_PLAN_3", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_4", "COD_CAT_PLAN_4", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_5", "COD_CAT_PLAN_5", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_6", "COD_CAT_PLAN_6", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_7", "COD_CAT_PLAN_7", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_8", "COD_CAT_PLAN_8", false, ""),
                new DataImportFormatField("COD_CAT_PLAN_9", "COD_CAT_PLAN_9", false, "")
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // The date is parsed from its text. When parsing gives no value, the row stops
                    // with ArgumentNullException, whose message is then carried into the wrapped
                    // error.
                    var fecha = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "Fecha"));
                    if (!fecha.HasValue)
                        throw new ArgumentNullException("Fecha");
                    // VentaIvaIncl and Ganancia use .Value, so a null amount throws
                    // InvalidOperationException for this row. The nine category codes are plain
                    // strings and pass through whatever the reader returns.
                    var data = new ImportPlanDiarioSelectionData {
                        CodigoSucursal = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoSucursal"),
                        Fecha = fecha.Value,
                        VentaIvaIncl =GetDecimalTokenFromOrderedFields(tokens, orderedFields, "VentaIVAIncl").Value,
                        Ganancia = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Ganancia").Value,
                        COD_CAT_PLAN_1 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_1"),
                        COD_CAT_PLAN_2 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_2"),
                        COD_CAT_PLAN_3 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_3"),
                        COD_CAT_PLAN_4 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_4"),
                        COD_CAT_PLAN_5 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_5"),
                        COD_CAT_PLAN_6 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_6"),
                        COD_CAT_PLAN_7 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_7"),
                        COD_CAT_PLAN_8 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_8"),
                        COD_CAT_PLAN_9 = GetStringTokenFromOrderedFields(tokens, orderedFields, "COD_CAT_PLAN_9"),
                    };
                    dataList.Add(data);
                }
                return dataList;
            }
            catch (Exception ex) {
                // For a bad date on the fifth row, the caller receives "Error en línea 5" followed
                // by the ArgumentNullException message.
                throw new BusinessException("Error en línea " + lineNumber + "\n" + ex.Message,
                    ExceptionType.ClientMessageException);
            }
        }
    }
}
