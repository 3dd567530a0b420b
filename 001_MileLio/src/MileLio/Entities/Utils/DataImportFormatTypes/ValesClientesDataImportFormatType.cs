/*
 * Converts rows into ValeSelectionData records for customer vouchers: identity document, branch
 * code, amount, due date, comments and an optional gift-card code. GetFieldList names the six
 * columns. GetData builds one voucher per row in input order and adds a text that combines the
 * amount and the import date. The first row that throws aborts the batch with its row number.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    class ValesClientesDataImportFormatType : DataImportFormatType
    {
        public ValesClientesDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
            base(allCategoriasProducto)
        {
           
		}

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            // The second names differ from the first for DocIdentidad ("Doc Identidad") and
            // SucursalCodigo ("Cod Sucursal"); GetData reads values by the first names.
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("DocIdentidad", "Doc Identidad", true),
                new DataImportFormatField("SucursalCodigo", "Cod Sucursal", true),
                new DataImportFormatField("Monto", "Monto", true),
                new DataImportFormatField("FechaVencimiento", "FechaVencimiento", true),
                new DataImportFormatField("Comentarios", "Comentarios", true),
                new DataImportFormatField("CodigoGiftCard", "CodigoGiftCard", false)
            };
            return lista;
        }

        public override List<EntitySelectionData> GetData(List<string> valeFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {
            int line = 0;
            try
            {

                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;
                    


                    string CodDocumento = this.GetStringTokenFromOrderedFields(token, valeFields, "DocIdentidad");
                    string CodSucursal = this.GetStringTokenFromOrderedFields(token, valeFields, "SucursalCodigo");
                    // Monto stays nullable here; Convert.ToDecimal below maps a null to 0, so a
                    // blank amount yields a voucher of 0 instead of an error.
                    decimal? Monto = this.GetDecimalTokenFromOrderedFields(token, valeFields, "Monto");
                    // The due date is read as text and parsed with ParseDayMonthYear inside the
                    // initializer.
                    string FechaVencimiento = this.GetStringTokenFromOrderedFields(token, valeFields, "FechaVencimiento");
                    string Comentarios = this.GetStringTokenFromOrderedFields(token, valeFields, "Comentarios");
                    string CodigoGiftCard = this.GetStringTokenFromOrderedFields(token, valeFields, "CodigoGiftCard");
                    var vale = new ValeSelectionData()
                    {
                        ClienteDocumento = CodDocumento,
                        MontoIVAInc = Convert.ToDecimal(Monto),
                        Vencimiento = DateTimeUtil.ParseDayMonthYear(FechaVencimiento),
                        Comentarios = Comentarios,
                        
                    };
                    // Dato4 is the amount's text, a space and today's date in the current
                    // culture's short format. Because it uses the day of the import rather than
                    // FechaVencimiento, the same file imported on two different days yields
                    // different values.
                    vale.Dato4 = Convert.ToDecimal(Monto) + " " + DateTime.Today.ToShortDateString();
                    vale.SucursalCodigo = CodSucursal;
                    vale.CodigoGiftCard = CodigoGiftCard;
                    resultData.Add(vale);
                }
                return resultData;
            }
            catch (Exception ex)
            {
                // Wraps any row failure with its 1-based row number, or 0 if the loop was never
                // entered.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }

        private OrdenSelectionData FindOrdenSelectionDataByNumeroDocumento(List<EntitySelectionData> list, long numeroDocumento)
        {
            return (OrdenSelectionData)list.Where(x => ((OrdenSelectionData)x).ID.Equals(numeroDocumento)).FirstOrDefault();
        }
    }
}
