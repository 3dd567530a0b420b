/*
 * Stages product import and price update rows and runs the database procedures that process them,
 * and also gives the server facade small reads and writes for daily sales plans, price lists,
 * payment types, sizes, stock, the employee purchase-limit reset day and card promotions. The
 * import path tags each row with a process ID and bulk copies it into an entry table.
 * LOAD_PRODUCTOS or UPDATE_PRECIOS then runs with that same ID, and GetImportProductosLog reads
 * the log rows for it. Methods either open their own context with CreateNewContext and dispose it
 * in a using block, or take one from GetContext(qHelper) and hand it back to DisposeIfNeeded in a
 * finally. Apart from DeleteCuentaContable, every method passes exceptions to
 * BLExceptionHandler.HandleException and throws what it returns.
 */
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        /// <summary>
        /// Turns each import line into one row of __Load_Productos_Entry, copying product, SKU,
        /// flag, price, cost, tax and category values. It then writes the whole batch in a single
        /// bulk copy.
        /// </summary>
        public void ImportProductos_CopyToEntryTable(List<ImportProductoSelectionData> ImportLines, long processID)
        {
            try
            {

                // Read once before the loop, so every row of one call has the same ROW_DATE.
                DateTime rowDate = DateTime.Now;


                using (MileLioEntities context = CreateNewContext())
                {
                    #region Table Definitions

                    // The 1=2 filter matches no rows, so the result is an empty DataTable that
                    // still has the entry table's column names and types to build rows from.
                    DataTable factTable = context.ExecuteQuery("select * from __Load_Productos_Entry where 1=2");

                    #region Load Data
                    // An empty list leaves the table empty, and the bulk copy below still runs
                    // with no rows.
                    foreach (ImportProductoSelectionData l in ImportLines)
                    {

                        DataRow row = factTable.NewRow();

                        // Trim removes the tabs and spaces inside each literal, so the indexer
                        // receives the exact column name. An unknown name makes the DataRow
                        // indexer throw.
                        row["Process_ID\t\t\t\t".Trim()] = processID;
                        row["ROW_DATE\t\t\t\t".Trim()] = rowDate;
                        // Many values come from l.SkuEmpresa, so a line without one fails here,
                        // and the handler wraps that exception.
                        row["Codigo_Producto\t\t".Trim()] = l.SkuEmpresa.ProductoCodigo;
                        row["Codigo_Origen          ".Trim()] = l.SkuEmpresa.CodigoOrigen;
                        row["Nombre\t\t\t\t\t".Trim()] = l.SkuEmpresa.Producto;
                        row["Descripcion\t\t\t".Trim()] = l.DescripcionProducto;
                        row["Descripcion_Abreviada\t".Trim()] = l.DescripcionAbreviada;
                        row["Comentarios_SKU\t    ".Trim()] = l.SkuEmpresa.ComentarioSKU;
                        row["Codigo_UNIDAD_GESTION\t".Trim()] = l.CodigoUnidadGestion;
                        row["Codigo_TALLE\t\t\t".Trim()] = l.SkuEmpresa.TalleCodeAux;
                        row["Codigo_CALIDAD\t\t\t".Trim()] = l.SkuEmpresa.CalidadCod;
                        row["Codigo_TEMPORADA\t\t".Trim()] = l.CodigoTemporada;
                        row["Codigo_PROVEEDOR\t\t".Trim()] = l.CodigoProveedor;
                        row["Codigo_Interno_SKU\t\t".Trim()] = l.SkuEmpresa.CodigoInterno;
                        row["CodigoBarras_Adic_SKU\t".Trim()] = l.SkuEmpresa.FirstCodigoBarrasAdicional;

                        row["BLOQUEADO\t\t\t\t".Trim()] = l.Bloqueado;
                        row["MOTIVO_BLOQUEO\t\t\t".Trim()] = l.RazonBloqueo;

                        // EsSaldo stays null when the file has no IndicadorSaldo; a DataRow takes DBNull.
                        row["ES_SALDO\t\t\t\t".Trim()] = l.EsSaldo ?? (object)DBNull.Value;
                        row["ES_IMPORTADO\t\t\t".Trim()] = l.Importado;
                        row["ES_TAG_ON\t\t\t\t".Trim()] = l.TagOn;

                        row["COSTO_NIVEL_PRODUCTO\t".Trim()] = l.CostoANivelPorducto;
                        row["SALDO_NIVEL_PRODUCTO   ".Trim()] = l.SaldoANivelProducto;


                        // A price with no value becomes DBNull and is stored as SQL NULL, which
                        // keeps it apart from a real zero price.
                        row["Precio_Lista_1\t\t\t".Trim()] = l.PrecioLista1 ?? (object)DBNull.Value;
                        row["Precio_Lista_2\t\t\t".Trim()] = l.PrecioLista2 ?? (object)DBNull.Value;
                        row["Precio_Lista_3\t\t\t".Trim()] = l.PrecioLista3 ?? (object)DBNull.Value;
                        row["Precio_Lista_4\t\t\t".Trim()] = l.PrecioLista4 ?? (object)DBNull.Value;
                        row["Precio_Lista_5\t\t\t".Trim()] = l.PrecioLista5 ?? (object)DBNull.Value;
                        row["Precio_Lista_6\t\t\t".Trim()] = l.PrecioLista6 ?? (object)DBNull.Value;

                        row["Precio_Costo\t\t\t".Trim()] = l.Costo ?? (object)DBNull.Value;
                        // The cost currency follows the same rule as the cost: no value gives
                        // NULL.
                        row["ID_MONEDA_COSTO\t\t".Trim()] = l.IDMonedaCosto ?? (object)DBNull.Value;

                        row["CODIGO_IMPUESTO_IVA\t".Trim()] = l.CodigoImpuestoIva;
                        row["TEMPORALIDAD\t\t\t".Trim()] = l.Temporalidad;

                        //Agregar columnas de Categorias y Valores de Categorias
                        row["Fecha_Inicio_Venta\t\t".Trim()] = l.SkuEmpresa.FechaInicioVenta != null ? l.SkuEmpresa.FechaInicioVenta : (object)DBNull.Value;
                        // Union puts the product-level and SKU-level category values in one
                        // sequence and drops elements that compare equal. Each category fills
                        // three columns named after its ID. For example, IDCategoria 7 writes
                        // ID_CAT_7, COD_CAT_7 and NOM_CAT_7, and those columns must exist in the
                        // entry table. If two values share a category ID, the later one overwrites
                        // the earlier.
                        foreach (var cat in l.SkuEmpresa.ValoresProdcutoTupla.Union(l.SkuEmpresa.ValoresSKUTupla))
                        {
                            // The cast comes before ??, so a missing IDValor boxes to null and is
                            // replaced by DBNull.
                            row["ID_CAT_" + cat.IDCategoria] = (object)cat.IDValor ?? DBNull.Value;
                            row["COD_CAT_" + cat.IDCategoria] = cat.Codigo ?? (object)DBNull.Value;
                            row["NOM_CAT_" + cat.IDCategoria] = cat.Valor ?? (object)DBNull.Value;
                        }
                        // NewRow only creates a detached row with the table's schema. Without
                        // Rows.Add, BulkCopy would not send it.
                        factTable.Rows.Add(row);
                    }
                    #endregion

                    #endregion

                    // The destination is the same table the schema came from, so the row columns
                    // line up with the target.
                    context.BulkCopy(factTable, "__Load_Productos_Entry");

                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// Builds rows for __Update_precios_Productos_Entry that carry only the identifying codes,
        /// the six list prices, the cost and the cost currency. Rows are keyed by the product code
        /// and the calidad code of the SKU.
        /// </summary>
        public void UpdatePrecios_CopyToEntryTable(List<ImportProductoSelectionData> ImportLines, long processID)
        {
            try
            {

                DateTime rowDate = DateTime.Now;


                using (MileLioEntities context = CreateNewContext())
                {
                    #region Table Definitions

                    // Same empty-schema query as the import path, aimed at the price update entry
                    // table.
                    DataTable factTable = context.ExecuteQuery("select * from __Update_precios_Productos_Entry where 1=2");

                    #region Load Data
                    foreach (ImportProductoSelectionData l in ImportLines)
                    {

                        DataRow row = factTable.NewRow();

                        row["Process_ID\t\t\t\t".Trim()] = processID;
                        row["ROW_DATE\t\t\t\t".Trim()] = rowDate;
                        // The product code and calidad code together identify which product each
                        // set of prices belongs to.
                        row["Codigo_Producto\t\t".Trim()] = l.SkuEmpresa.ProductoCodigo;
                        row["Codigo_CALIDAD\t\t\t".Trim()] = l.SkuEmpresa.CalidadCod;
                        row["Precio_Lista_1\t\t\t".Trim()] = l.PrecioLista1 ?? (object)DBNull.Value;
                        row["Precio_Lista_2\t\t\t".Trim()] = l.PrecioLista2 ?? (object)DBNull.Value;
                        row["Precio_Lista_3\t\t\t".Trim()] = l.PrecioLista3 ?? (object)DBNull.Value;
                        row["Precio_Lista_4\t\t\t".Trim()] = l.PrecioLista4 ?? (object)DBNull.Value;
                        row["Precio_Lista_5\t\t\t".Trim()] = l.PrecioLista5 ?? (object)DBNull.Value;
                        row["Precio_Lista_6\t\t\t".Trim()] = l.PrecioLista6 ?? (object)DBNull.Value;
                        row["Precio_Costo\t\t\t".Trim()] = l.Costo ?? (object)DBNull.Value;
                        row["ID_MONEDA_COSTO\t\t".Trim()] = l.IDMonedaCosto ?? (object)DBNull.Value;

                        factTable.Rows.Add(row);
                    }
                    #endregion

                    #endregion

                    context.BulkCopy(factTable, "__Update_precios_Productos_Entry");

                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// Writes to the same entry table as UpdatePrecios_CopyToEntryTable. The difference is that
        /// Codigo_Producto holds the SKU's internal code and Codigo_CALIDAD is always an empty
        /// string.
        /// </summary>
        public void UpdatePreciosPorSKU_CopyToEntryTable(List<ImportProductoSelectionData> ImportLines, long processID)
        {
            try
            {

                DateTime rowDate = DateTime.Now;


                using (MileLioEntities context = CreateNewContext())
                {
                    #region Table Definitions

                    DataTable factTable = context.ExecuteQuery("select * from __Update_precios_Productos_Entry where 1=2");

                    #region Load Data
                    foreach (ImportProductoSelectionData l in ImportLines)
                    {

                        DataRow row = factTable.NewRow();

                        row["Process_ID\t\t\t\t".Trim()] = processID;
                        row["ROW_DATE\t\t\t\t".Trim()] = rowDate;
                        // The SKU internal code goes into the product code column, so rows from
                        // this method are told apart only by how that column is read downstream.
                        row["Codigo_Producto\t\t".Trim()] = l.SkuEmpresa.CodigoInterno;
                        // Written as an empty string, not DBNull, so the column is never NULL for
                        // these rows.
                        row["Codigo_CALIDAD\t\t\t".Trim()] = "";
                        row["Precio_Lista_1\t\t\t".Trim()] = l.PrecioLista1 ?? (object)DBNull.Value;
                        row["Precio_Lista_2\t\t\t".Trim()] = l.PrecioLista2 ?? (object)DBNull.Value;
                        row["Precio_Lista_3\t\t\t".Trim()] = l.PrecioLista3 ?? (object)DBNull.Value;
                        row["Precio_Lista_4\t\t\t".Trim()] = l.PrecioLista4 ?? (object)DBNull.Value;
                        row["Precio_Lista_5\t\t\t".Trim()] = l.PrecioLista5 ?? (object)DBNull.Value;
                        row["Precio_Lista_6\t\t\t".Trim()] = l.PrecioLista6 ?? (object)DBNull.Value;
                        row["Precio_Costo\t\t\t".Trim()] = l.Costo ?? (object)DBNull.Value;
                        row["ID_MONEDA_COSTO\t\t".Trim()] = l.IDMonedaCosto ?? (object)DBNull.Value;

                        factTable.Rows.Add(row);
                    }
                    #endregion

                    #endregion

                    // All rows of the call go to the database in one bulk copy, under the given
                    // process ID.
                    context.BulkCopy(factTable, "__Update_precios_Productos_Entry");

                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }


        /// <summary>
        /// Runs LOAD_PRODUCTOS on the rows staged under ProcessID. The arguments are passed through
        /// unchanged as procedure parameters, and the executing user's ID is added.
        /// </summary>
        public void ImporProductosExcecute(long ProcessID, long idEmpresa, bool preciosIVAInc, bool bloquearSKUsInexistentes, bool aplicarActualizacion, string codCategoriaNoEncontrada, bool ignorarActualizacionPrecio, bool ignorarProductosExistentes, bool crearValoresCategoria, bool ProcesarCeros,
            long? idListaPrecios1, long? idListaPrecios2, long? idListaPrecios3, long? idListaPrecios4, long? idListaPrecios5, long? idListaPrecios6)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {

                    // The user ID comes from CallerUser, not from a parameter. Each price list ID
                    // is nullable and goes to its own ID_LISTA_PRECIOS_n parameter, matching
                    // Precio_Lista_n in the staged rows.
                    context.ExecuteStoreProcedure("LOAD_PRODUCTOS", 108000, new StoredProcedureParameter[]{
                        new StoredProcedureParameter("Process_ID", ProcessID, DbType.Int64, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_EMPRESA", idEmpresa, DbType.Int64, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("PRECIOS_IVA_INC", preciosIVAInc, DbType.Boolean, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("BLOQUEAR_SKUS_INEXISTENTES", bloquearSKUsInexistentes, DbType.Boolean, true,ParameterDirection.Input)
                    , new StoredProcedureParameter("APLICAR_ACTUALIZACION", aplicarActualizacion, DbType.Boolean, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("COD_VAL_CAT_NO_ENCONTRADO", codCategoriaNoEncontrada, DbType.String, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("IGNORAR_ACTUALIZACIONES_PRECIO", ignorarActualizacionPrecio, DbType.Boolean, false,ParameterDirection.Input)
                    , new StoredProcedureParameter("IGNORAR_PRODUCTOS_EXISTENTES", ignorarProductosExistentes, DbType.Boolean, false,  ParameterDirection.Input)
                    , new StoredProcedureParameter("PROCESAR_PRECIOS_COSTOS_CEROS", ProcesarCeros, DbType.Boolean, false,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_USUARIO_EJECUCION", CallerUser.ID, DbType.Int64, true, ParameterDirection.Input)
                    , new StoredProcedureParameter("CREAR_VALORES_CATEGORIAS", crearValoresCategoria, DbType.Boolean, false,  ParameterDirection.Input)
                    
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_1", idListaPrecios1, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_2", idListaPrecios2, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_3", idListaPrecios3, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_4", idListaPrecios4, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_5", idListaPrecios5, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_6", idListaPrecios6, DbType.Int64, true,  ParameterDirection.Input)

                                            });

                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }



        }

        /// <summary>
        /// Runs UPDATE_PRECIOS on the rows staged under ProcessID, with the caller's flags, its six
        /// optional price list IDs and the executing user's ID.
        /// </summary>
        public void UpdatePreciosExcecute(long ProcessID, long idEmpresa, bool preciosIVAInc, bool aplicarActualizacion, bool ignorarActualizacionPrecio,bool preciosPorProductos, bool ProcesarCeros,
            long? idListaPrecios1, long? idListaPrecios2, long? idListaPrecios3, long? idListaPrecios4, long? idListaPrecios5,long? idListaPrecios6)
        {



            try
            {
                using (MileLioEntities context = CreateNewContext())
                {

                    // preciosPorProductos is sent as TIPO_COD_PRODUCTOS, the only parameter here
                    // that LOAD_PRODUCTOS does not also receive besides the import-only flags.
                    context.ExecuteStoreProcedure("UPDATE_PRECIOS", 108000, new StoredProcedureParameter[]{
                         new StoredProcedureParameter("Process_ID", ProcessID, DbType.Int64, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_EMPRESA", idEmpresa, DbType.Int64, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("PRECIOS_IVA_INC", preciosIVAInc, DbType.Boolean, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("APLICAR_ACTUALIZACION", aplicarActualizacion, DbType.Boolean, false, ParameterDirection.Input)
                    , new StoredProcedureParameter("IGNORAR_ACTUALIZACIONES_PRECIO", ignorarActualizacionPrecio, DbType.Boolean, false,ParameterDirection.Input)
                    , new StoredProcedureParameter("PROCESAR_PRECIOS_COSTOS_CEROS", ProcesarCeros, DbType.Boolean, false,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_USUARIO_EJECUCION", CallerUser.ID, DbType.Int64, true, ParameterDirection.Input)

                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_1", idListaPrecios1, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_2", idListaPrecios2, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_3", idListaPrecios3, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_4", idListaPrecios4, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_5", idListaPrecios5, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("ID_LISTA_PRECIOS_6", idListaPrecios6, DbType.Int64, true,  ParameterDirection.Input)
                    , new StoredProcedureParameter("TIPO_COD_PRODUCTOS", preciosPorProductos, DbType.Boolean, true, ParameterDirection.Input)
                                             });

                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }

        }


        /// <summary>
        /// Returns the __Load_Productos_Log rows for one process, in Log_Date order. An unknown
        /// process ID gives an empty table.
        /// </summary>
        public DataTable GetImportProductosLog(long ProcessID)
        {
            try
            {


                using (MileLioEntities context = CreateNewContext())
                {
                    // ProcessID is a long, so the concatenated text is always a plain number. The
                    // return inside using runs the query before the context is disposed.
                    return context.ExecuteQuery("SELECT * FROM __Load_Productos_Log WHERE Process_ID = " + ProcessID + " order by Log_Date");
                }



            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }



        }



        #region Plan Venta Diario
        /// <summary>
        /// Returns every daily sales plan configuration row, ordered by Orden.
        /// </summary>
        public List<PlanVentaDiariaConfig> GetPlanVentaDiarioConfig(QueryHelper qHelper = null)
        {
            List<PlanVentaDiariaConfig> toRet = null;
            // With a QueryHelper the context may be shared with the caller, so disposal is left to
            // DisposeIfNeeded and not done with a using block.
            MileLioEntities context = GetContext(qHelper);

            // ToList runs the query before finally, so the list is filled while the context is
            // still open.
            try { toRet = context.PlanVentaDiariaConfigSet.OrderBy(x => x.Orden).ToList(); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }

            return toRet;
        }

        /// <summary>
        /// Hands the date range and branch filter to ProductoMgr, which builds the result on this
        /// call's own context.
        /// </summary>
        public List<ImportPlanDiarioSelectionData> GetPlanesVentaByFilter(DateTime fechaDesde, DateTime fechaHasta, EntityID<Sucursal> idSucursal)
        {

            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    ProductoMgr mgr = new ProductoMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.GetPlanesVentaByFilter(fechaDesde, fechaHasta, idSucursal);
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// ProductoMgr prepares the changes for the given lines, and SaveChanges then writes them
        /// all together.
        /// </summary>
        public void SavePlanVentaDiaria(List<ImportPlanDiarioSelectionData> importLines)
        {

            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    ProductoMgr mgr = new ProductoMgr(context, CallerUser, Empresa, Sucursal);
                    mgr.SavePlanVentaDiaria(importLines);
                    // If the manager throws, this line is never reached and nothing from the call
                    // is saved.
                    context.SaveChanges();
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// Deletes daily plan rows whose FECHA falls in the day range, optionally only for one
        /// branch, and returns how many rows were deleted.
        /// </summary>
        public int DeletePlanDiario(DateTime fechaDesde, DateTime fechaHasta, EntityID<Sucursal> idSucursal = null)
        {
            int qty = 0;
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Style 105 in CONVERT reads dd-mm-yyyy, the same format the dates are written
                    // in below. BETWEEN includes both ends.
                    string queryStr = "DELETE FROM PLAN_VENTA_DIARIA WHERE FECHA BETWEEN CONVERT(DATETIME,'{0}',105) AND CONVERT(DATETIME,'{1}',105) ";
                    // With a null idSucursal no branch filter is added, so rows for every branch
                    // in the range are deleted.
                    queryStr += idSucursal != null ? " AND ID_SUCURSAL = " + idSucursal.ID.ToString() : "";
                    // Only the day part of each date is formatted, so both bounds become midnight
                    // of their day.
                    queryStr = StringUtils.FormatString(queryStr, fechaDesde.ToString("dd-MM-yyyy"), fechaHasta.ToString("dd-MM-yyyy"));
                    // ExecuteStoreCommand runs the SQL directly and returns the affected row
                    // count, which becomes the return value.
                    qty = ((System.Data.Objects.ObjectContext)context).ExecuteStoreCommand(queryStr);
                    context.SaveChanges();
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }

            return qty;
        }

        #endregion

        #region Listas Precios

        /// <summary>
        /// Reports whether any price list has the given list as its ListaBase.
        /// </summary>
        public bool ExistsListasPreciosHeredanDe(EntityID<ListaPrecio> listaPrecio)
        {
            bool retVal;

            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // Any stops at the first match, so the result does not depend on how many
                    // lists share that base.
                    retVal = context.EmptyListaPrecioSet.Where(x => x.ListaBase.IDListaPrecio == listaPrecio.ID).Any();
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }

            return retVal;
        }

        #endregion


        #region Delete

        /// <summary>
        /// Deletes through ProductoMgr and saves. On failure the entity is passed to the exception
        /// handler along with the exception.
        /// </summary>
        public void DeleteTalleriaProducto(TalleriaProducto e)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    new ProductoMgr(context, CallerUser, Empresa, Sucursal).DeleteTalleriaProducto(e);
                    context.SaveChanges();
                }

            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex, e); }

        }
        /// <summary>
        /// Goes straight to RealDeleteEntity, with no context or exception handling of its own
        /// here.
        /// </summary>
        public void DeleteCuentaContable(CuentaContable e)
        {
            this.RealDeleteEntity(e);
        }

        #endregion

        #region Medios de Pago

        /// <summary>
        /// Gets the payment medium types through FacturacionCommonMgr on the helper-provided
        /// context.
        /// </summary>
        public List<TipoMedioPago> GetAllTiposMedioPago(QueryHelper qHelper)
        {

            MileLioEntities context = GetContext(qHelper);

            try { return new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal).GetAllTiposMedioPago(); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }

        }

        #endregion

        #region Talles

        /// <summary>
        /// includeInternalTalles is passed unchanged to ProductoCommonMgr.GetAllTalles.
        /// </summary>
        public List<Talle> GetAllTalles(bool includeInternalTalles, QueryHelper qHelper = null)
        {
            MileLioEntities context = GetContext(qHelper);

            try { return new ProductoCommonMgr(context, CallerUser, Empresa, Sucursal).GetAllTalles(includeInternalTalles); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }
        }

        #endregion

        #region Stock

        /// <summary>
        /// Total stock for one company SKU, taken from StockCommonMgr.
        /// </summary>
        public double GetStockTotalSKUEmpresa(EntityID<SKUEmpresa> idSKUEmpresa, QueryHelper qHelper)
        {
            MileLioEntities context = GetContext(qHelper);

            try { return new StockCommonMgr(context, CallerUser, Empresa, Sucursal).GetStockTotalSKUEmpresa(idSKUEmpresa); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }
        }
        #endregion
        /// <summary>
        /// Reads the RESET_EMPLEADOS_LIMIT setting as a day number. Returns null when the setting
        /// is absent.
        /// </summary>
        public int? GetDiaReseteoLimitesCompraEmpleados()
        {
            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    string returnStr = context.GetConfigurationDBValue("RESET_EMPLEADOS_LIMIT");
                    // Parsed as a short and widened to int?. For example, "5" gives 5, while text
                    // that is not a number or lies outside the short range makes short.Parse
                    // throw.
                    return returnStr == null ? (int?)null : short.Parse(returnStr);
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// Stores the day under RESET_EMPLEADOS_LIMIT as its decimal text. There is no range check
        /// here, and the getter reads back only values that fit in a short.
        /// </summary>
        public void SetDiaReseteoLimitesCompraEmpleados(int nroDia)
        {
            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    context.SetConfigurationDBValue("RESET_EMPLEADOS_LIMIT", nroDia.ToString());
                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        #region Tarjetas
        /// <summary>
        /// Promotions for one card. incluirHistoricas is passed to FacturacionCommonMgr unchanged.
        /// </summary>
        public List<PromocionFinanciera> GetPromocionesFinancierasTarjeta(EntityID<TarjetaCredito> tarjeta, bool incluirHistoricas, QueryHelper qHelper)
        {

            MileLioEntities context = GetContext(qHelper);

            try { return new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal).GetPromocionesFinancierasTarjeta(tarjeta, incluirHistoricas); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }

        }

        /// <summary>
        /// Every filter argument goes to FacturacionCommonMgr unchanged, including null dates, null
        /// entity IDs and a null name.
        /// </summary>
        public List<PromocionFinanciera> GetPromocionesFinancierasTarjetaByFilter(DateTime? FechaDesde, DateTime? FechaHasta, EntityID<Banco> Banco, EntityID<TarjetaCredito> Tarjeta, string Nombre, QueryHelper qHelper = null)
        {
            MileLioEntities context = GetContext(qHelper);

            try { return new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal).GetPromocionesFinancierasTarjetaByFilter(FechaDesde, FechaHasta, Banco, Tarjeta, Nombre); } catch (Exception e) { throw BLExceptionHandler.HandleException(e); } finally { DisposeIfNeeded(qHelper, context); }

        }

        /// <summary>
        /// Returns each promotion name once.
        /// </summary>
        public List<string> GetNombresPromocionesDistinct()
        {
            List<string> retVal;
            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    // Distinct is part of the query, so duplicate names are removed in the
                    // database before the list is built.
                    retVal = context.EmptyPromocionFinancieraSet.Select(x => x.Nombre).Distinct().ToList();
                }


            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
            return retVal;
        }

        /// <summary>
        /// Sets the same validity start and end on every promotion whose ID is in the list.
        /// </summary>
        public void ActulizarFechasPromocionesFinancieras(List<long> list, DateTime FechaDesde, DateTime FechaHasta)
        {
            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    // Contains becomes an IN filter. IDs with no matching promotion are skipped,
                    // and an empty list loads nothing, so nothing changes.
                    List<PromocionFinanciera> promos = context.EmptyPromocionFinancieraSet.Where(x => list.Contains(x.IDPromocionFinanciera)).ToList();

                    // The date range is not checked, so FechaDesde can be later than FechaHasta.
                    promos.ForEach(x => { x.VigenciaDesde = FechaDesde; x.VigenciaHasta = FechaHasta; });

                    // The changed promotions are tracked by this context, so a single SaveChanges
                    // writes all the new dates.
                    context.SaveChanges();


                }

            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }
        #endregion

    }
}
