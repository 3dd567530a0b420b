/*
 * Converts parsed import rows into CategoriaWebProductoDTO records. Each record ties a product ID
 * to a WEB value, up to ten category values, home and category priorities, a safety stock, a
 * product name, an enabled flag and an e-commerce code. GetFieldList declares the eighteen columns
 * of this format. GetData fetches each cell by passing the row, orderedFields and the column name
 * to the base-class token helpers. Rows become records one to one in input order, and an exception
 * on any row aborts the whole batch with that row's number in the message.
 */
using MileLio.Commons.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    public class CategoriasWebProductoImportFormatType : DataImportFormatType
    {
        /// <summary>
        /// The category list is only forwarded to the base constructor; this class declares no
        /// fields of its own.
        /// </summary>
        public CategoriasWebProductoImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
        {

        }

        /// <summary>
        /// Returns one DTO per element of tokenList, in the same order, so a successful call yields
        /// exactly tokenList.Count entries; allCategoriasProducto is not read by this override.
        /// </summary>
        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {
            // line is raised before each row is read, so in the catch it holds the 1-based
            // position of the failing row. It is still 0 if the failure comes before the loop, for
            // example when tokenList is null and tokenList.Count throws.
            int line = 0;
            try
            {
                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;

                    // ID_PRODUCTO is the one value this method unwraps: if the helper returns
                    // null, IDProducto.Value throws InvalidOperationException, which the catch
                    // reports with the row number.
                    long? IDProducto = this.GetLongTokenFromOrderedFields(token, orderedFields, "ID_PRODUCTO");

                    // WEB, the category values, the name and the e-commerce code go into the DTO
                    // exactly as the helper returns them, nulls included.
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

                    // Blank priorities, safety stock and HABILITADO are not errors here: the
                    // initializer below maps a null priority or stock to 0 and a null HABILITADO
                    // to false.
                    long? prioridadHome = this.GetLongTokenFromOrderedFields(token, orderedFields, "PRIORIDAD_HOME");
                    long? prioridadCategoria = this.GetLongTokenFromOrderedFields(token, orderedFields, "PRIORIDAD_CATEGORIA");

                    long? stockSeguridad = this.GetLongTokenFromOrderedFields(token, orderedFields, "STOCK_SEGURIDAD");
                    string NombreProducto = this.GetStringTokenFromOrderedFields(token, orderedFields, "NOMBRE_PRODUCTO");
                    bool? Habilitado = this.GetBooleanTokenFromOrderedFields(token, orderedFields, "HABILITADO");
                    string codEcommerce = this.GetStringTokenFromOrderedFields(token, orderedFields, "CODEECOMMERCE");



                    CategoriaWebProductoDTO categoriaWebProductoDTO = new CategoriaWebProductoDTO()
                    {
                        ID_PRODUCTO = IDProducto.Value,
                        WEB = Web,
                        NOMBRE_PRODUCTO = NombreProducto,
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
                        CODEECOMMERCE = codEcommerce,
                        PRIORIDAD_CATEGORIA = prioridadCategoria.HasValue ? prioridadCategoria.Value : 0,
                        PRIORIDAD_HOME = prioridadHome.HasValue ? prioridadHome.Value : 0,
                        STOCK_SEGURIDAD = stockSeguridad.HasValue ? stockSeguridad.Value : 0,

                        HABILITADO = Habilitado.HasValue ? Habilitado.Value : false

                    };


                    resultData.Add(categoriaWebProductoDTO);


                }
                return resultData;
            }
            catch (Exception ex)
            {
                // Every exception, whatever its type, becomes a BusinessException carrying only
                // ex.Message. For example, a null ID_PRODUCTO on the third row yields a message
                // starting "Error en línea 3", then a newline and the InvalidOperationException
                // text.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }

        /// <summary>
        /// The boolean argument is true for ID_PRODUCTO, WEB, STOCK_SEGURIDAD, NOMBRE_PRODUCTO and
        /// HABILITADO and false for the rest. GetData still defaults STOCK_SEGURIDAD and HABILITADO
        /// when they come back null.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("ID_PRODUCTO", "ID_PRODUCTO", true),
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
                 new DataImportFormatField("PRIORIDAD_HOME", "PRIORIDAD_HOME", false),
                 new DataImportFormatField("PRIORIDAD_CATEGORIA", "PRIORIDAD_CATEGORIA", false),
                 new DataImportFormatField("STOCK_SEGURIDAD", "STOCK_SEGURIDAD", true),
                 new DataImportFormatField("NOMBRE_PRODUCTO", "NOMBRE_PRODUCTO", true),
                 new DataImportFormatField("HABILITADO", "HABILITADO", true),
                 new DataImportFormatField("CODEECOMMERCE", "CODEECOMMERCE", false)



            };
            return lista;
        }



    }
}
