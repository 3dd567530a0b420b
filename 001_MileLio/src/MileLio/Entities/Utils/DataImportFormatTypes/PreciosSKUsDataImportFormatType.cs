/*
 * Reads price rows into ImportProductoSelectionData records. Each record is identified by an
 * internal SKU code and carries an optional cost, a cost currency ID and six list prices.
 * GetFieldList names the nine columns, flagging only CodigoInternoSKU as true. GetData turns rows
 * into records one to one in input order, and a failure on any row aborts the batch with its row
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    public class PreciosSKUsDataImportFormatType : DataImportFormatType
    {
        public PreciosSKUsDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
        {

        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            // CodigoInternoSKU is paired with SkuEmpresa.CodigoInterno, and IDMonedaCosto is the
            // one entry built without the fourth string argument.
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("CodigoInternoSKU", "SkuEmpresa.CodigoInterno", true, ""),
                new DataImportFormatField("Costo", "Costo", false, ""),
                new DataImportFormatField("IDMonedaCosto", "IDMonedaCosto", false),
                new DataImportFormatField("PrecioLista1", "PrecioLista1", false, ""),
                new DataImportFormatField("PrecioLista2", "PrecioLista2", false, ""),
                new DataImportFormatField("PrecioLista3", "PrecioLista3", false, ""),
                new DataImportFormatField("PrecioLista4", "PrecioLista4", false, ""),
                new DataImportFormatField("PrecioLista5", "PrecioLista5", false, ""),
                new DataImportFormatField("PrecioLista6", "PrecioLista6", false, "")
            };
            return lista;
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {

            // Counts rows from 1 as they are entered, so the catch names the failing row; 0 means
            // the failure came before any row.
            int line = 0;
            try
            {
                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;
                    // A fresh record and SKU object are created for each row, so nothing carries
                    // over from one row to the next.
                    ImportProductoSelectionData productoImportSelectionData = new ImportProductoSelectionData();



                    SKUEmpresaSelectionData SkuEmpresa = new SKUEmpresaSelectionData();

                    // The internal code is not kept in a field of its own but as the single entry
                    // in CodigosBarra, a tuple of the code, true and 0.
                    string CodigoInterno = this.GetStringTokenFromOrderedFields(token, orderedFields, "CodigoInternoSKU");
                    List<Tuple<string, bool, long>> CodigosBarra = new List<Tuple<string, bool, long>>();
                    CodigosBarra.Add(new Tuple<string, bool, long>(CodigoInterno, true, 0));
                    SkuEmpresa.CodigosBarra = CodigosBarra;
                    
                    // atributos de la fila
                    productoImportSelectionData.PrecioLista1 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista1");
                    productoImportSelectionData.PrecioLista2 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista2");
                    productoImportSelectionData.PrecioLista3 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista3");
                    productoImportSelectionData.PrecioLista4 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista4");
                    productoImportSelectionData.PrecioLista5 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista5");
                    productoImportSelectionData.PrecioLista6 = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "PrecioLista6");

                    // Like the list prices, Costo and IDMonedaCosto are assigned as nullable
                    // values straight from the helpers. Nothing here unwraps them, so empty cells
                    // stay null instead of failing the row.
                    productoImportSelectionData.Costo = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "Costo");
                    productoImportSelectionData.IDMonedaCosto = this.GetLongTokenFromOrderedFields(token, orderedFields, "IDMonedaCosto");



                    // The record receives the same SKU object whose CodigosBarra list was filled
                    // above.
                    productoImportSelectionData.SkuEmpresa = SkuEmpresa;


                    resultData.Add(productoImportSelectionData);
                }

                return resultData;
            }
            catch (Exception ex)
            {
                // Any exception from the helpers ends the import; the message is "Error en línea
                // ", the row number, a newline and the original text.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }
    }
}
