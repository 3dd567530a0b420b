/*
 * Turns parsed rows of cheque data into ChequeEmitidoSelectionData objects. GetFieldList declares
 * the nine columns and their required flags, and the base constructor stores them by name. GetData
 * reads each row through the base class's typed readers, which look columns up by those same
 * names. Any failure in a row is rethrown as a client-message BusinessException that carries the
 * row's 1-based position, so callers get one error type for the whole import.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public class ChequesImportFormatType : DataImportFormatType {

        public ChequesImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base(allCategoriasProducto) {
        }

        /// <summary>
        /// Names and mappings are identical for every column here; FechaPagoDiferido, PagueseA and
        /// ProveedorCod are the only optional ones.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("FechaEmision", "FechaEmision", true), 
                new DataImportFormatField("FechaPagoDiferido", "FechaPagoDiferido", false, "Fecha de Pago Diferido si es que aplica"), 
                new DataImportFormatField("Serie", "Serie", true),
                new DataImportFormatField("Numero", "Numero", true),
                new DataImportFormatField("PagueseA", "PagueseA", false),
                new DataImportFormatField("Importe", "Importe", true),
                new DataImportFormatField("MonedaCod", "MonedaCod", true, "Código de Moneda: UYU, USD"),
                new DataImportFormatField("BancoNombre", "BancoNombre", true, "Nombre Completo del Banco"),
                new DataImportFormatField("ProveedorCod", "ProveedorCod", false)
            };
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            // Counts rows as they are read, so the first entry of tokenList is 1. It stays 0 if
            // the failure happens before the loop starts, for example when tokenList is null and
            // .Count throws.
            var lineNumber = 0;
            try {
                var dataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (var tokens in tokenList) {
                    lineNumber++;
                    // The deferred-payment date is assigned as a nullable value. The emission date
                    // is unwrapped with .Value below, so if ParseDayMonthYear yields null for it,
                    // InvalidOperationException fails this row.
                    var fechaPagoDiferido = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaPagoDiferido"));
                    var fechaEmision = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaEmision"));
                    var numero = GetLongTokenFromOrderedFields(tokens, orderedFields, "Numero");
                    // This BusinessException is caught by the handler below and rewrapped, so a
                    // missing number on the fourth row reaches the caller as "Error en línea 4"
                    // followed by this message.
                    if (!numero.HasValue)
                        throw new BusinessException("No se encontró el número de Cheque", ExceptionType.ClientMessageException);
                    
                    // Importe is unwrapped with .Value as well, so a null amount fails the row the
                    // same way as a null emission date.
                    var chequeData = new ChequeEmitidoSelectionData {
                        FechaEmision = fechaEmision.Value,
                        FechaPagoDiferido = fechaPagoDiferido,
                        Serie = GetStringTokenFromOrderedFields(tokens, orderedFields, "Serie"),
                        Numero = numero.Value,
                        PagueseA = GetStringTokenFromOrderedFields(tokens, orderedFields, "PagueseA"),
                        Importe = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "Importe").Value,
                        MonedaCod = GetStringTokenFromOrderedFields(tokens, orderedFields, "MonedaCod"),
                        BancoNombre = GetStringTokenFromOrderedFields(tokens, orderedFields, "BancoNombre"),
                        ProveedorCod = GetStringTokenFromOrderedFields(tokens, orderedFields, "ProveedorCod")
                    };
                    dataList.Add(chequeData);
                }
                return dataList;
            }
            catch (Exception ex) {
                // Only the inner message is kept; the original exception type and stack trace do
                // not reach the caller.
                throw new BusinessException("Error en línea " + lineNumber + "\n" + ex.Message,
                    ExceptionType.ClientMessageException);
            }
        }
    }
}
