/*
 * Serves as the base for every import format here. A subclass supplies its column list through
 * GetFieldList and turns token rows into selection data through GetData. The constructor indexes
 * the columns by Nombre. The protected typed readers resolve a column name to its field, then
 * delegate to StringUtils with that field's name and required flag, so the required check comes
 * from the field list rather than from the caller.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;

namespace MileLio.Entities.Utils.DataImportFormatTypes {
    public abstract class DataImportFormatType {

        private Dictionary<string, DataImportFormatField> FieldMap;
        public DataImportType DataImportType { get; set; }

        /// <summary>
        /// GetFieldList is virtual and runs from this base constructor, before any subclass
        /// constructor body, so overrides may rely only on their argument. Two fields with the same
        /// Nombre make Dictionary.Add throw ArgumentException, and the format cannot be built.
        /// </summary>
        public DataImportFormatType(List<CategoriaProducto> allCategoriasProducto) {
            FieldMap = new Dictionary<string, DataImportFormatField>();
            foreach (var importField in GetFieldList(allCategoriasProducto)) {
                FieldMap.Add(importField.Nombre, importField);
            }
        }

        /// <summary>
        /// Returns null for an unknown name and pauses in the debugger if one is attached. The
        /// typed readers below then dereference field.Nombre, so a misspelled name throws
        /// NullReferenceException inside GetData.
        /// </summary>
        public DataImportFormatField GetField(string fieldName) {
            if (FieldMap.ContainsKey(fieldName))
                return FieldMap[fieldName];
            
            if(System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();

            return null;
        }

        /// <summary>
        /// Builds a new list on each call, so callers can change it without altering FieldMap.
        /// </summary>
        public List<DataImportFormatField> GetFields() {
            return FieldMap.Values.ToList();
        }

        protected decimal? GetDecimalTokenFromOrderedFields(string[] tokens, List<string> orderedFields, string fieldName) {
            var field = GetField(fieldName);
            return StringUtils.GetDecimalTokenFromOrderedFields(tokens, orderedFields, field.Nombre, field.Requerido);
        }

        protected string GetStringTokenFromOrderedFields(string[] tokens, List<string> orderedFields, string fieldName) {
            var field = GetField(fieldName);
            return StringUtils.GetStringTokenFromOrderedFields(tokens, orderedFields, field.Nombre, field.Requerido);
        }

        protected bool? GetBooleanTokenFromOrderedFields(string[] tokens, List<string> orderedFields, string fieldName) {
            var field = GetField(fieldName);
            return StringUtils.GetBooleanTokenFromOrderedFields(tokens, orderedFields, field.Nombre, field.Requerido);
        }

        protected long? GetLongTokenFromOrderedFields(string[] tokens, List<string> orderedFields, string fieldName) {
            var field = GetField(fieldName);
            return StringUtils.GetLongTokenFromOrderedFields(tokens, orderedFields, field.Nombre, field.Requerido);
        }

        protected abstract List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto);
        public abstract List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto);

    }
}
