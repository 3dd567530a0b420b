/*
 * Builds CategoriaWebSKUDTO records from parsed rows, each linking an SKU ID to a WEB value, ten
 * category values, two SKU priorities, a safety stock, an SKU name, an enabled flag and a variant
 * e-commerce code. GetFieldList declares the eighteen accepted columns. GetData reads each cell
 * through the base-class token helpers, giving them the row, orderedFields and the column name.
 * Output keeps input order with one record per row, and the first row that throws stops the batch,
 * reported with its row number.
 */
using MileLio.Commons.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    public class CategoriasWebSKUDataImportFormatType : DataImportFormatType
    {
        /// <summary>
        /// Nothing is stored here; the category list goes straight to the base constructor.
        /// </summary>
        public CategoriasWebSKUDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
        {

        }

        /// <summary>
        /// One CategoriaWebSKUDTO is produced per row of tokenList, in order; the category list
        /// parameter is unused in this override.
        /// </summary>
        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {
            // Counts rows as they are entered, so the catch can name the failing row as a 1-based
            // index; a failure before the first row leaves it at 0.
            int line = 0;
            try
            {
                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;

                    // The only unwrapped value is ID_SKU: a null here makes IDSKU.Value throw
                    // inside the initializer, and the whole import stops at this row.
                    long? IDSKU = this.GetLongTokenFromOrderedFields(token, orderedFields, "ID_SKU");

                    // String columns, including NOMBRE_SKU and CODEECOMMERCE_VARIANTE, are copied
                    // into the DTO unchanged, null or not.
                    string Web = this.GetStringTokenFromOrderedFields(token, orderedFields, "WEB");
                    string ValCat1 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_1");
                    string ValCat2 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_2");
                    string ValCat3 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_3");
                    string ValCat4 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_4");
                    string ValCat5 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_5");
                    string ValCat6 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_6");
                    string ValCat7 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_7");
                    string ValCat8 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_8");
                    string ValCat9 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_9");
                    string ValCat10 = this.GetStringTokenFromOrderedFields(token, orderedFields, "VAL_CAT_10");

                    // PRIORIDAD_SKU_1, PRIORIDAD_SKU_2 and STOCK_SEGURIDAD fall back to 0 when
                    // null. For example, a row with an empty PRIORIDAD_SKU_2 cell gets
                    // PRIORIDAD_SKU_2 = 0.
                    long? prioridadSKU_1 = this.GetLongTokenFromOrderedFields(token, orderedFields, "PRIORIDAD_SKU_1");
                    long? prioridadSKU_2 = this.GetLongTokenFromOrderedFields(token, orderedFields, "PRIORIDAD_SKU_2");

                    long? stockSeguridad = this.GetLongTokenFromOrderedFields(token, orderedFields, "STOCK_SEGURIDAD");
                    string NombreSKU = this.GetStringTokenFromOrderedFields(token, orderedFields, "NOMBRE_SKU");
                    // A null HABILITADO is stored as false rather than rejected.
                    bool? Habilitado = this.GetBooleanTokenFromOrderedFields(token, orderedFields, "HABILITADO");
                    string codEcommerceVariante = this.GetStringTokenFromOrderedFields(token, orderedFields, "CODEECOMMERCE_VARIANTE");



                    CategoriaWebSKUDTO categoriaWebSKUDTO = new CategoriaWebSKUDTO()
                    {
                        ID_SKU = IDSKU.Value,
                        WEB = Web,
                        NOMBRE_SKU = NombreSKU,
                        VAL_CAT_1 = ValCat1,
                        VAL_CAT_2 = ValCat2,
                        VAL_CAT_3 = ValCat3,
                        VAL_CAT_4 = ValCat4,
                        VAL_CAT_5 = ValCat5,
                        VAL_CAT_6 = ValCat6,
                        VAL_CAT_7 = ValCat7,
                        VAL_CAT_8 = ValCat8,
                        VAL_CAT_9 = ValCat9,
                        VAL_CAT_10 = ValCat10,
                        STOCK_SEGURIDAD = stockSeguridad.HasValue ? stockSeguridad.Value : 0,
                        PRIORIDAD_SKU_1 = prioridadSKU_1.HasValue ? prioridadSKU_1.Value : 0,
                        PRIORIDAD_SKU_2 = prioridadSKU_2.HasValue ? prioridadSKU_2.Value : 0,
                        CODEECOMMERCE_VARIANTE = codEcommerceVariante,
                        HABILITADO = Habilitado.HasValue ? Habilitado.Value : false


                    };


                    resultData.Add(categoriaWebSKUDTO);


                }
                return resultData;
            }
            catch (Exception ex)
            {
                // Wraps any exception into a BusinessException whose message is "Error en línea "
                // plus the row number, a newline and the original message; the original exception
                // object is not passed on.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }

        /// <summary>
        /// ID_SKU, WEB, STOCK_SEGURIDAD, NOMBRE_SKU and HABILITADO carry true as the third
        /// argument; the category values, both priorities and CODEECOMMERCE_VARIANTE carry false.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("ID_SKU", "ID_SKU", true),
                new DataImportFormatField("WEB", "WEB", true),
                new DataImportFormatField("VAL_CAT_1", "VAL_CAT_1", false),
                new DataImportFormatField("VAL_CAT_2", "VAL_CAT_2", false),
                new DataImportFormatField("VAL_CAT_3", "VAL_CAT_3", false),
                new DataImportFormatField("VAL_CAT_4", "VAL_CAT_4", false),
                new DataImportFormatField("VAL_CAT_5", "VAL_CAT_5", false),
                new DataImportFormatField("VAL_CAT_6", "VAL_CAT_6", false),
                new DataImportFormatField("VAL_CAT_7", "VAL_CAT_7", false),
                new DataImportFormatField("VAL_CAT_8", "VAL_CAT_8", false),
                new DataImportFormatField("VAL_CAT_9", "VAL_CAT_9", false),
                new DataImportFormatField("VAL_CAT_10", "VAL_CAT_10", false),
                 new DataImportFormatField("PRIORIDAD_SKU_1", "PRIORIDAD_SKU_1", false),
                 new DataImportFormatField("PRIORIDAD_SKU_2", "PRIORIDAD_SKU_2", false),
                 new DataImportFormatField("STOCK_SEGURIDAD", "STOCK_SEGURIDAD", true),
                 new DataImportFormatField("NOMBRE_SKU", "NOMBRE_SKU", true),
                 new DataImportFormatField("HABILITADO", "HABILITADO", true),
                 new DataImportFormatField("CODEECOMMERCE_VARIANTE", "CODEECOMMERCE_VARIANTE", false)



            };
            return lista;
        }



    }
}
