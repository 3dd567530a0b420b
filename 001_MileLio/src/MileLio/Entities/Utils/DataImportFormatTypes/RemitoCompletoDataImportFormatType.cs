/*
 * Reads a flat import in which every row carries both a remito's header and one of its lines, and
 * folds the rows into one RemitoSelectionData per document. For each row, GetData splits the
 * document number into series and number. It then finds the remito already built for that pair, or
 * creates one from the row's header columns. Finally it appends a RemitoLineaSelectionData with
 * the row's barcode, quantity and price. Any failure is rethrown as a user-fixable
 * BusinessException that names the 1-based row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;

namespace MileLio.Entities.Utils.DataImportFormatTypes {

    public class RemitoCompletoDataImportFormatType : DataImportFormatType {
        public RemitoCompletoDataImportFormatType(List<CategoriaProducto> allCategoriasProducto) : base (allCategoriasProducto) {
        }

        /// <summary>
        /// The first argument of each field is the name GetData later looks up through the
        /// TokenFromOrderedFields helpers, so renaming one here requires the same change there.
        /// </summary>
        protected override List<DataImportFormatField> GetFieldList(List<CategoriaProducto> allCategoriasProducto) {
            return new List<DataImportFormatField> {
                new DataImportFormatField("NumeroDocumento", "SerieYNroInterno", true, ""),
                new DataImportFormatField("TotalArticulosRemito", "CantidadTotalEnviada", false, ""),
                new DataImportFormatField("SucursalOrigen", "SucursalOrigen", true, ""),
                new DataImportFormatField("DepositoOrigen", "DepositoOrigen", true, ""),
                new DataImportFormatField("SucursalDestino", "SucursalDestino", true, ""),
                new DataImportFormatField("DepositoDestino", "DepositoDestino", false, ""),
                new DataImportFormatField("FechaDocumento", "FechaDocumento", true, ""),
                new DataImportFormatField("FechaEstimadaArribo", "FechaEstimadaArribo", false, ""),
                new DataImportFormatField("FechaEnvio", "FechaEnviar", false, ""),
                new DataImportFormatField("CodigoBarras", "CantLineas", true, ""),
                new DataImportFormatField("Cantidad", "TotalArticulos", true, ""),
                new DataImportFormatField("PrecioUnitarioSinImp", "PrecioUnitario", false, "")
            };
        }

        /// <summary>
        /// Procesa la lista de tokens generados por el parser.
        ///     Como los Remitos están "ordenados" los vamos procesando en orden.
        ///     Cada vez :
        ///         * Arranca busca el RemitoSelectionData
        ///         * Si no lo encuentra en la lista de procesados, crea uno nuevo (lo inicializa y lo inserta en la lista)
        ///         * Si lo encuentra, le agrega a la INFO (RemitoSelectionData.RemitoLineaSelectionData) la próxima línea (el próximo ArticuloSelectionData)
        ///     Así hasta que se acaban los tokens
        /// Devuelve la lista de Remitos procesados.
        /// </summary>
        public override List<EntitySelectionData> GetData(List<string> orderedFields, List<string[]> tokenList, List<CategoriaProducto> allCategoriasProducto) {
            // 1-based number of the row being read; it is declared outside the try so the catch
            // can report it.
            int count = 0;
            try {
                List<EntitySelectionData> SelectionDataList = new List<EntitySelectionData>(tokenList.Count);
                foreach (string[] tokens in tokenList) {
                    count++;
                    bool addToList = true;
                    //Nro Interno no siempre viene con guión
                    string numeroDocumento = GetStringTokenFromOrderedFields(tokens, orderedFields, "NumeroDocumento");
                    // A number without a dash gets series 0, e.g. "1234" becomes "0-1234", giving
                    // serie "0" and number 1234.
                    if (!numeroDocumento.Contains('-'))
                        numeroDocumento = "0-" + numeroDocumento;
                    // Only the first dash splits the value, e.g. "A-15" gives serie "A" and number
                    // 15. "A-1-2" leaves "1-2", which long.Parse rejects, and the catch reports it
                    // as a row error.
                    int indiceGuion = numeroDocumento.IndexOf('-');

                    long nroInterno = long.Parse(numeroDocumento.Substring(indiceGuion + 1));
                    string serieInterna = numeroDocumento.Substring(0, indiceGuion);
                    //buscamos si ya agregamos el Remito
                    RemitoSelectionData remito = FindRemitoSelectionDataByNumeroDocumento(SelectionDataList, serieInterna, nroInterno);
                    if (remito == null) {
                        //Esto es nuevo... lo creamos.
                        string sucursalOrigen = GetStringTokenFromOrderedFields(tokens, orderedFields, "SucursalOrigen");
                        string sucursalDestino = GetStringTokenFromOrderedFields(tokens, orderedFields, "SucursalDestino");
                        string depositoOrigen = GetStringTokenFromOrderedFields(tokens, orderedFields, "DepositoOrigen");
                        string depositoDestino = GetStringTokenFromOrderedFields(tokens, orderedFields, "DepositoDestino");
                        decimal? totalCantidad = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "TotalArticulosRemito");

                        var nroInterno2 = nroInterno;
                        var serieInterna2 = serieInterna;

                        DateTime? fechaDocumento = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaDocumento"));
                        // FechaDocumento is the only required date; a null parse result throws,
                        // and the catch turns that into a row error.
                        if (fechaDocumento == null) throw new ArgumentNullException("FechaDocumento");

                        DateTime? fechaEnviar = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaEnvio"));
                        DateTime? fechaArribo = DateTimeUtil.ParseDayMonthYear(GetStringTokenFromOrderedFields(tokens, orderedFields, "FechaEstimadaArribo"));

                        remito = new RemitoSelectionData {
                            SucursalOrigen = sucursalOrigen,
                            SucursalDestino = sucursalDestino,
                            DepositoOrigen = depositoOrigen,
                            DepositoDestino = depositoDestino,
                            NumeroInterno = nroInterno2,
                            SerieInterna = serieInterna2,
                            FechaDocumento = fechaDocumento.Value,
                            FechaEnviar = fechaEnviar,
                            FechaEstimadaArribo = fechaArribo,
                            Lineas = new List<RemitoSelectionData.RemitoLineaSelectionData>()
                        };
                        // The sent total is stored as a double only when the column has a value;
                        // otherwise the property is left untouched.
                        if (totalCantidad != null)
                            remito.CantidadTotalEnviadaParaValidacionImport = (double)totalCantidad.Value;
                        // Missing dates cascade: FechaEnviar defaults to FechaDocumento, then
                        // FechaEstimadaArribo defaults to FechaEnviar. With neither given, both
                        // equal FechaDocumento; swapping these two checks would leave the arrival
                        // date null.
                        if (remito.FechaEnviar == null)
                            remito.FechaEnviar = fechaDocumento;
                        if (remito.FechaEstimadaArribo == null)
                            remito.FechaEstimadaArribo = remito.FechaEnviar;
                    } else {
                        // An existing remito is only extended, so it appears in the result list
                        // only once.
                        addToList = false;
                    }
                    // Cantidad must have a value, since a null makes .Value throw and fails the
                    // row; a missing price simply stays null on the line.
                    long? cantidad = GetLongTokenFromOrderedFields(tokens, orderedFields, "Cantidad");
                    string codigoBarras = GetStringTokenFromOrderedFields(tokens, orderedFields, "CodigoBarras");
                    decimal? precioUnitario = GetDecimalTokenFromOrderedFields(tokens, orderedFields, "PrecioUnitarioSinImp");

                    //Estos son datos de líneas
                    RemitoSelectionData.RemitoLineaSelectionData remitoLSD = new RemitoSelectionData.RemitoLineaSelectionData {
                        Cantidad = (double)cantidad.Value,
                        CodigoSKU = codigoBarras,
                        PrecioUnitario = precioUnitario
                    };
                    ((List<RemitoSelectionData.RemitoLineaSelectionData>)remito.Lineas).Add(remitoLSD);
                    // A new remito enters the list once its first line is attached, so the results
                    // follow the order in which documents first appear.
                    if (addToList) SelectionDataList.Add(remito);
                }
                return SelectionDataList;
            } catch (Exception ex) {
                // The message starts with the failing row, e.g. an error in the third row reads
                // "Error en línea 3" followed by the original message.
                throw new BusinessException("Error en línea " + count + "\n" + ex.Message, ExceptionType.UserFixable);
            }
        }

        /// <summary>
        /// Linear scan that matches series and number exactly and returns null when nothing
        /// matches; the as casts fit because only GetData fills this list, and only with
        /// RemitoSelectionData.
        /// </summary>
        private RemitoSelectionData FindRemitoSelectionDataByNumeroDocumento(List<EntitySelectionData> list, string serie, long numero) {
            return list.Where(x => (x as RemitoSelectionData).SerieInterna.Equals(serie) && (x as RemitoSelectionData).NumeroInterno == numero).FirstOrDefault() as RemitoSelectionData;
        }

    }
}
