/*
 * Converts rows into LimitesEmpleadoDTO records, each holding an employee number and two monthly
 * limits, an amount and a unit count. GetFieldList lists the three columns, all flagged true, and
 * GetData builds one record per row in input order, aborting the batch at the first row that
 * throws.
 */
using MileLio.Commons.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    public class LimitesEmpleadosDataImportFormatType : DataImportFormatType
    {
        public LimitesEmpleadosDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
			base(allCategoriasProducto)
        {

        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {
            // Incremented at the top of each iteration, so it names the failing row in the catch,
            // or is 0 if nothing was read yet.
            int line = 0;
            try
            {
                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;
                    
                    // All three values are unwrapped with .Value in the initializer below, so a
                    // null from any of the helpers throws InvalidOperationException and fails the
                    // row; no column gets a default.
                    long? NroEmpleado = this.GetLongTokenFromOrderedFields(token, orderedFields, "NroEmpleado");
                    decimal? LimiteMesMonto = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "LimiteMesMonto");
                    decimal? LimiteMesUnidades = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "LimiteMesUnidades");
                   

                    LimitesEmpleadoDTO limiteEmpleado = new LimitesEmpleadoDTO()
                    {
                        NroEmpleado = NroEmpleado.Value,
                        LimiteMesMonto = LimiteMesMonto.Value,
                        LimiteMesUnidades = LimiteMesUnidades.Value
                       
                    };

                    resultData.Add(limiteEmpleado);


                }
                return resultData;
            }
            catch (Exception ex)
            {
                // The row number is prefixed, so a blank LimiteMesUnidades on row 2 surfaces as
                // "Error en línea 2", a newline and the original message.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("NroEmpleado", "NroEmpleado", true),
                new DataImportFormatField("LimiteMesMonto", "LimiteMesMonto", true),
                new DataImportFormatField("LimiteMesUnidades", "LimiteMesUnidades", true)


                 
            };
            return lista;
        }



    }
}
