/*
 * Groups flat import rows into orders. Rows that share a Referencia become one OrdenSelectionData,
 * and its Lineas list gets one OrdenLineaSelectionData per row. GetData looks each row's
 * Referencia up among the orders built so far with FindOrdenSelectionDataByNumeroDocumento. The
 * first row of a reference supplies the order header, and every row, the first included,
 * contributes a line. Results keep the order in which each reference first appears, and any
 * exception aborts the batch with the row number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes
{
    class OrdenCompletaDataImportFormatType : DataImportFormatType
    {
        public OrdenCompletaDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) :
            base(allCategoriasProducto)
        {
            
        }

        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto)
        {
            // GetData reads the order key under Referencia; it ends up in the ID property of
            // OrdenSelectionData.
            List<DataImportFormatField> lista = new List<DataImportFormatField>()
            {
                new DataImportFormatField("Referencia", "ID", true),
                new DataImportFormatField("Sucursal", "Sucursal", true),
                new DataImportFormatField("FechaCreacion", "FechaCreacion", true),
                new DataImportFormatField("NroOrdenProveedor", "NroOrdenProveedor", true),
                new DataImportFormatField("FechaEntregaComlpetoEstimado", "FechaEntregaComlpetoEstimado", false),
                new DataImportFormatField("Finalizado", "Finalizado", false),
                new DataImportFormatField("CantidadTotalEnviada", "CantidadTotalEnviada", true),
                new DataImportFormatField("ProductoCodigo", "ProductoCodigo", false),
                new DataImportFormatField("CodigoInterno", "CodigoInterno", false),
                new DataImportFormatField("Talle", "Talle", false),
                new DataImportFormatField("Cantidad", "Cantidad", false)
            };
            return lista;
        }

        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto)
        {
            int line = 0;
            try
            {

                List<EntitySelectionData> resultData = new List<EntitySelectionData>(tokenList.Count);

                foreach (string[] token in tokenList)
                {
                    line++;
                    // Assumed true until the lookup finds an existing order; it decides below
                    // whether the order object is appended to resultData.
                    bool isNewParentLine = true;

                    long? referencia = this.GetLongTokenFromOrderedFields(token, orderedFields, "Referencia");

                    // Convert.ToInt64 on a null long? returns 0, so a blank Referencia is looked
                    // up as 0; if no order with ID 0 exists, id.Value below throws. Rows with
                    // references 100, 100 and 200 give two orders: 100 with two lines and 200 with
                    // one.
                    OrdenSelectionData ordenSelectionRecord = this.FindOrdenSelectionDataByNumeroDocumento(resultData, Convert.ToInt64(referencia));

                    // Header columns are read only on a reference's first row; on later rows with
                    // the same Referencia, Sucursal, FechaCreacion and the other header cells are
                    // ignored even if they differ.
                    if (ordenSelectionRecord == null)
                    {
                        long? id = referencia;
                        string sucursal = this.GetStringTokenFromOrderedFields(token, orderedFields, "Sucursal");


                        DateTime? fechaCreacion = DateTimeUtil.ParseDayMonthYear(this.GetStringTokenFromOrderedFields(token, orderedFields, "FechaCreacion"));
                        // When ParseDayMonthYear yields null the row fails, and the catch message
                        // then carries the ArgumentNullException text naming FechaCreación.
                        if (fechaCreacion == null)
                            throw new ArgumentNullException("FechaCreación");

                        string nroOrdenProveedor = this.GetStringTokenFromOrderedFields(token, orderedFields, "NroOrdenProveedor");

                        DateTime? fechaEntregaCompleto = DateTimeUtil.ParseDayMonthYear(this.GetStringTokenFromOrderedFields(token, orderedFields, "FechaEntregaComlpetoEstimado"));
                        bool? finalizado = this.GetBooleanTokenFromOrderedFields(token, orderedFields, "Finalizado");

                        double cantidadTotalEnviada = Convert.ToDouble(this.GetDecimalTokenFromOrderedFields(token, orderedFields, "CantidadTotalEnviada"));

                        ordenSelectionRecord = new OrdenSelectionData()
                        {
                            ID = id.Value,
                            Sucursal = sucursal,
                            FechaCreacion = fechaCreacion.Value,                          
                            NroOrdenProveedor = nroOrdenProveedor,                           
                            CantidadTotalEnviada = cantidadTotalEnviada,

                            Lineas = new List<OrdenLineaSelectionData>()
                        };

                        // The two optional header fields are assigned only when present; otherwise
                        // the properties keep their initial values.
                        if (fechaEntregaCompleto != null)
                            ordenSelectionRecord.FechaEntregaComlpetoEstimado = fechaEntregaCompleto;

                        if (finalizado != null)
                            ordenSelectionRecord.Finalizado = finalizado.Value;

                    }
                    else
                        isNewParentLine = false;

                    string skuCodigo = this.GetStringTokenFromOrderedFields(token, orderedFields, "ProductoCodigo");
                    string CodigoInterno = this.GetStringTokenFromOrderedFields(token, orderedFields, "CodigoInterno");
                    decimal? Talle = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "Talle");
                    decimal? Cantidad = this.GetDecimalTokenFromOrderedFields(token, orderedFields, "Cantidad");


                    OrdenLineaSelectionData ordenLineaSelectionData = new OrdenLineaSelectionData()
                    {
                        SKUEmpresa = new SKUEmpresaSelectionData()
                        {
                            ProductoCodigo = skuCodigo,
                            // The internal code is passed on as the single barcode entry, flagged true.
                            CodigosBarra = new List<Tuple<string, bool, long>>() { new Tuple<string, bool, long>(CodigoInterno, true, 0) },
                            TalleCodeAux = Talle?.ToString()
                        },
                        Cantidad = Convert.ToDouble(Cantidad),
                    };


                    ((List<OrdenLineaSelectionData>)ordenSelectionRecord.Lineas).Add(ordenLineaSelectionData);


                    // The order object is added to resultData once, at its first row. Later rows
                    // add lines to the same instance through the reference the list already holds,
                    // so those lines still appear in the result.
                    if (isNewParentLine == true)
                    {
                        resultData.Add(ordenSelectionRecord);
                    }
                }
                return resultData;
            }
            catch (Exception ex)
            {
                // Every exception is rewrapped with the current row number; only the original
                // message is kept.
                throw new BusinessException("Error en línea " + line + "\n" + ex.Message, ExceptionType.InvalidPorcentage);
            }
        }

        /// <summary>
        /// Scans the orders built so far from the start, so lookup cost grows with the number of
        /// distinct references. The cast holds because GetData adds only OrdenSelectionData to the
        /// list, and FirstOrDefault gives null when no order has that ID.
        /// </summary>
        private OrdenSelectionData FindOrdenSelectionDataByNumeroDocumento(List<EntitySelectionData> list, long numeroDocumento)
        {
            return (OrdenSelectionData)list.Where(x => ((OrdenSelectionData)x).ID.Equals(numeroDocumento)).FirstOrDefault();
        }
    }
}
