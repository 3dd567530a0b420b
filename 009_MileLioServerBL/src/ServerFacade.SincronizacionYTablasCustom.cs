/*
 * Every public method here creates a fresh data context, does one piece of work and passes any
 * exception through BLExceptionHandler.HandleException, except SendSincroControlRequest, which
 * turns any failure into the text "ERROR". The sync-alert pair shares one column layout:
 * GetAlertasSincronizacion returns merge subscriptions joined with Config_Alertas_Sync, and
 * SaveConfiguracionAlertasSincronizacion takes a table with those same column names and upserts
 * only its changed rows. SendSincroControlRequest writes 'REQUEST' into the branch validation
 * property, which GetCurrentSincroControlStatus then shows as a requested validation. The
 * custom-table pair goes through AdapterTablaCustom, which admits a table name only if
 * TABLAS_CUSTOM_USUARIO lists it, so GetDataTableCustom reads and UpdateTableCustom writes back
 * the same table. Other members bulk-load web category rows, search promotion texts, read
 * interface logs and map a local rate to a numeric code.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
namespace MileLio.Server.BL
{
    public partial class ServerFacade : MileLio.Common.BL.CommonFacade
    {

        /// <summary>
        /// Maps a local rate to an integer code: 0 gives 3, 10.50 gives 4, 21.00 gives 5, 27.00
        /// gives 6, 5.00 gives 8 and 2.50 gives 9; any other rate throws
        /// ErrorDeProgramacionException with the rate in its message.
        /// </summary>
        private static int ConvertCodAlicuotaAFIP(decimal alicuotaLocal)
        {
            // Decimal equality compares values, not scale, so 10.5m, 10.50m and 10.500m all take
            // the 10.50m branch, while a rate such as 10.49m matches no branch and reaches the
            // throw.
            if (alicuotaLocal == decimal.Zero)
                return 3;
            else if (alicuotaLocal == 10.50m)
                return 4;
            else if (alicuotaLocal == 21.00m)
                return 5;
            else if (alicuotaLocal == 27.00m)
                return 6;
            else if (alicuotaLocal == 5.00m)
                return 8;
            else if (alicuotaLocal == 2.50m)
                return 9;
            else
                throw new ErrorDeProgramacionException(StringUtils.FormatString("No se definió la transformación para la alicuota {0}", alicuotaLocal));
        }

        /// <summary>
        /// Hands the removal of path to a ConfiguracionMgr built with this facade's CallerUser,
        /// Empresa and Sucursal, and returns the integer the manager gives back.
        /// </summary>
        public int EliminarArchivoConciliacion(String path)
        {
            try
            {
                using (var context = CreateNewContext())
                {

                    var configuracionMgr = new ConfiguracionMgr(context, CallerUser, Empresa, Sucursal);
                    var result = configuracionMgr.EliminarArchivoConciliacion(path);
                    // Saving comes after the manager call, so whatever it tracked in the context
                    // is persisted only when it returns without throwing; an exception skips the
                    // save and goes straight to the handler.
                    context.SaveChanges();
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Copies each product DTO into one DataTable row and loads them all into CATEGORIAS_WEB
        /// with a single BulkCopy call.
        /// </summary>
        public void MassiveImportProductWeb(List<CategoriaWebProductoDTO> products)
        {

            try
            {
                using (var context = CreateNewContext())
                {
                    using (var conn = context.GetSqlConnection())
                    {
                        conn.Open();

                        // The loop below addresses these columns by name, so adding, renaming or
                        // retyping a column here must be matched by its assignment there, with a
                        // value of the declared type.
                        DataTable dt = new DataTable();

                        dt.Columns.Add("Id_Producto", typeof(long));
                        dt.Columns.Add("WEB", typeof(string));
                        dt.Columns.Add("VAL_CAT_1", typeof(string));
                        dt.Columns.Add("VAL_CAT_2", typeof(string));
                        dt.Columns.Add("VAL_CAT_3", typeof(string));
                        dt.Columns.Add("VAL_CAT_4", typeof(string));
                        dt.Columns.Add("VAL_CAT_5", typeof(string));
                        dt.Columns.Add("VAL_CAT_6", typeof(string));
                        dt.Columns.Add("VAL_CAT_7", typeof(string));
                        dt.Columns.Add("VAL_CAT_8", typeof(string));
                        dt.Columns.Add("VAL_CAT_9", typeof(string));
                        dt.Columns.Add("VAL_CAT_10", typeof(string));
                        dt.Columns.Add("HABILITADO", typeof(bool));
                        dt.Columns.Add("PRIORIDAD_HOME", typeof(int));
                        dt.Columns.Add("PRIORIDAD_CATEGORIA", typeof(int));
                        dt.Columns.Add("Stock_Seguridad", typeof(int));
                        dt.Columns.Add("NOMBRE_PRODUCTO", typeof(string));
                        dt.Columns.Add("CodeECommerce", typeof(string));

                        // One row per DTO in list order, with no deduplication: two DTOs with the
                        // same ID_PRODUCTO give two rows, and an empty list gives an empty table
                        // that is still passed to BulkCopy.
                        foreach (var item in products)
                        {
                            DataRow dr = dt.NewRow();

                            dr["Id_Producto"] = item.ID_PRODUCTO;
                            dr["WEB"] = item.WEB;
                            dr["VAL_CAT_1"] = item.VAL_CAT_1;
                            dr["VAL_CAT_2"] = item.VAL_CAT_2;
                            dr["VAL_CAT_3"] = item.VAL_CAT_3;
                            dr["VAL_CAT_4"] = item.VAL_CAT_4;
                            dr["VAL_CAT_5"] = item.VAL_CAT_5;
                            dr["VAL_CAT_6"] = item.VAL_CAT_6;
                            dr["VAL_CAT_7"] = item.VAL_CAT_7;
                            dr["VAL_CAT_8"] = item.VAL_CAT_8;
                            dr["VAL_CAT_9"] = item.VAL_CAT_9;
                            dr["VAL_CAT_10"] = item.VAL_CAT_10;
                            dr["HABILITADO"] = item.HABILITADO;
                            dr["PRIORIDAD_HOME"] = item.PRIORIDAD_HOME;
                            dr["PRIORIDAD_CATEGORIA"] = item.PRIORIDAD_CATEGORIA;
                            dr["Stock_Seguridad"] = item.STOCK_SEGURIDAD;
                            dr["NOMBRE_PRODUCTO"] = item.NOMBRE_PRODUCTO;
                            dr["CodeECommerce"] = item.CODEECOMMERCE;
                            dt.Rows.Add(dr);
                        }

                        context.BulkCopy(dt, "CATEGORIAS_WEB");
                    }

                }

            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same bulk-load scheme as MassiveImportProductWeb, for SKU DTOs into CATEGORIAS_WEB_SKU,
        /// with two SKU priorities and a variant code in place of the product name and the home and
        /// category priorities.
        /// </summary>
        public void MassiveImportSKUWeb(List<CategoriaWebSKUDTO> skus)
        {

            try
            {
                using (var context = CreateNewContext())
                {
                    using (var conn = context.GetSqlConnection())
                    {
                        conn.Open();

                        DataTable dt = new DataTable();

                        dt.Columns.Add("Id_SKU", typeof(long));
                        dt.Columns.Add("WEB", typeof(string));
                        dt.Columns.Add("HABILITADO", typeof(bool));
                        dt.Columns.Add("PRIORIDAD_SKU_1", typeof(int));
                        dt.Columns.Add("PRIORIDAD_SKU_2", typeof(int));
                        dt.Columns.Add("Stock_Seguridad", typeof(int));
                        dt.Columns.Add("NOMBRE_SKU", typeof(string));
                        dt.Columns.Add("CodeECommerce_Variante", typeof(string));
                        dt.Columns.Add("VAL_CAT_1", typeof(string));
                        dt.Columns.Add("VAL_CAT_2", typeof(string));
                        dt.Columns.Add("VAL_CAT_3", typeof(string));
                        dt.Columns.Add("VAL_CAT_4", typeof(string));
                        dt.Columns.Add("VAL_CAT_5", typeof(string));
                        dt.Columns.Add("VAL_CAT_6", typeof(string));
                        dt.Columns.Add("VAL_CAT_7", typeof(string));
                        dt.Columns.Add("VAL_CAT_8", typeof(string));
                        dt.Columns.Add("VAL_CAT_9", typeof(string));
                        dt.Columns.Add("VAL_CAT_10", typeof(string));

                        foreach (var item in skus)
                        {
                            DataRow dr = dt.NewRow();

                            dr["Id_SKU"] = item.ID_SKU;
                            dr["WEB"] = item.WEB;
                            dr["HABILITADO"] = item.HABILITADO;
                            // A DataRow lookup by name falls back to a case-insensitive match when
                            // no column has the exact case, so "Prioridad_SKU_1" here resolves to
                            // the PRIORIDAD_SKU_1 column declared above.
                            dr["Prioridad_SKU_1"] = item.PRIORIDAD_SKU_1;
                            dr["Prioridad_SKU_2"] = item.PRIORIDAD_SKU_2;
                            dr["Stock_Seguridad"] = item.STOCK_SEGURIDAD;
                            dr["NOMBRE_SKU"] = item.NOMBRE_SKU;
                            dr["CodeECommerce_Variante"] = item.CODEECOMMERCE_VARIANTE;
                            dr["VAL_CAT_1"] = item.VAL_CAT_1;
                            dr["VAL_CAT_2"] = item.VAL_CAT_2;
                            dr["VAL_CAT_3"] = item.VAL_CAT_3;
                            dr["VAL_CAT_4"] = item.VAL_CAT_4;
                            dr["VAL_CAT_5"] = item.VAL_CAT_5;
                            dr["VAL_CAT_6"] = item.VAL_CAT_6;
                            dr["VAL_CAT_7"] = item.VAL_CAT_7;
                            dr["VAL_CAT_8"] = item.VAL_CAT_8;
                            dr["VAL_CAT_9"] = item.VAL_CAT_9;
                            dr["VAL_CAT_10"] = item.VAL_CAT_10;
                            dt.Rows.Add(dr);
                        }

                        context.BulkCopy(dt, "CATEGORIAS_WEB_SKU");
                    }

                }

            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the Nombre of each promotion whose condition, CADA or action text contains
        /// variable, ignoring case.
        /// </summary>
        public List<string> GetPromocionesQueUilizanVariableNegocio(string variable)
        {
            List<string> result;
            try
            {
                // Both sides are upper-cased so the match ignores case: "descuento" becomes
                // "DESCUENTO" and matches a condition text such as "Si Descuento > 10". A null
                // variable throws here, inside the try, so it reaches the handler.
                var variableUpper = variable.ToUpper();

                using (var context = CreateNewContext())
                {
                    result = context.EmptyPromocionSet.Where(x => x.TextoCondicion.ToUpper().Contains(variableUpper) ||
                                                                  x.TextoCADA.ToUpper().Contains(variableUpper) ||
                                                                  x.TextoAccion.ToUpper().Contains(variableUpper)).Select(x => x.Nombre).ToList();
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns one row per merge subscription with its branch schedule settings, time since
        /// last sync and whether the branch counts as open now.
        /// </summary>
        public DataTable GetAlertasSincronizacion()
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    // The value is subtracted from getdate() in the SQL below; in SQL Server a
                    // datetime minus an integer subtracts whole days, so only subscriptions whose
                    // last sync falls within the last 30 days pass the filter.
                    int horasSinSync = 30;
                    // The left join keeps subscriptions that have no Config_Alertas_Sync row, with
                    // nulls in every configuration column. DATEDIFF counts boundaries crossed, so
                    // a last sync at 10:59 read at 11:01 gives Horas_Sin_Sync 1 and
                    // Minutos_Sin_Sync 2. The CASE yields 'Abierta Ahora' only when
                    // dbo.Get_Sucursal_Abierta_AHORA returns 1; any other result, NULL included,
                    // yields 'Cerrada Ahora'.
                    var query = @"select s.subscriber_server
                                , s.db_name
                                , s.description 
                                , SchemaVersion 
                                , Last_sync_summary 
                                ,last_sync_date, 
	                            Horario_Completo_Apertura, 
	                            Horario_Completo_Cierre
	                            , Horario_Parcial_Apertura
	                            , Horario_Parcial_Cierre
		                            , Tipo_Horario_Domingo
		                            , Tipo_Horario_Lunes
			                            , Tipo_Horario_Martes
		                            , Tipo_Horario_Miercoles
		                            , Tipo_Horario_Jueves
		                            , Tipo_Horario_Viernes
		                            , Tipo_Horario_Sabado
		                            , Tiempo_Sin_Sincronizar_Envio_Alerta, 
	                            Ultimo_Aviso
	                            , DateDiff(minute,last_sync_date,getdate()) Minutos_Sin_Sync 
	                            , DateDiff(hour,last_sync_date,getdate())  Horas_Sin_Sync
	                            , CASE WHEN dbo.Get_Sucursal_Abierta_AHORA(Horario_Completo_Apertura
		                            ,Horario_Completo_Cierre
		                            , Horario_Parcial_Apertura
		                            , Horario_Parcial_Cierre
		                            , Tipo_Horario_Domingo
		                            , Tipo_Horario_Lunes
			                            , Tipo_Horario_Martes
		                            , Tipo_Horario_Miercoles
		                            , Tipo_Horario_Jueves
		                            , Tipo_Horario_Viernes
		                            , Tipo_Horario_Sabado
		                            ) =1 THEN 'Abierta Ahora' else 'Cerrada Ahora' end Sucursal_Abierta_Ahora
                            from sysmergesubscriptions " +
                            " s left outer join " + 
                            " Config_Alertas_Sync config on s.subscriber_server= config.subscriber_server and s.db_name=config.db_name " +
                            StringUtils.FormatString("where subscriber_type=2 and last_sync_Date > getdate() - {0}", horasSinSync);
                    // These column names are the ones SaveConfiguracionAlertasSincronizacion reads
                    // back from its DataTable, so renaming a column in the select must be matched
                    // there.
                    return context.ExecuteQuery(query);
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns each branch Nombre mapped to the value of its PROPIEDAD_SUCURSAL_VALIDATION
        /// property; branches without that property are absent from the result.
        /// </summary>
        public Dictionary<string, string> GetCurrentSincroControlStatus()
        {
            Dictionary<string, string> resultado = new Dictionary<string, string>();
            try
            {
                using (var context = CreateNewContext())
                {
                    string query = "SELECT Nombre,Valor FROM Propiedades_Sucursal INNER JOIN Sucursal ON Propiedades_Sucursal.ID_Sucursal = Sucursal.ID_Sucursal WHERE Clave = 'PROPIEDAD_SUCURSAL_VALIDATION'";
                    DataTable dataResultado = context.ExecuteQuery(query);

                    foreach (DataRow row in dataResultado.Rows)
                    {
                        //Por cada registro en la base, se arma el dataset a devolver con formato Clave = NomSuc , Valor=Validado
                        var value = row["Valor"] as string;
                        // A value containing "REQUEST", such as the one SendSincroControlRequest
                        // writes, is replaced by the display text; other values pass through. A
                        // null Valor makes Contains throw, and that exception goes to the handler.
                        if (value.Contains("REQUEST"))
                        {
                            value = "Validación Solicitada";
                        }
                        // Add throws on a repeated key, so two branches sharing a Nombre end the
                        // whole call in the handler instead of returning a partial dictionary.
                        resultado.Add(row["Nombre"] as string, value);
                    }
                    return resultado;
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same read as GetCurrentSincroControlStatus for PROPIEDAD_SUCURSAL_ESPACIO, with no value
        /// rewriting: a null Valor is stored as a null value, and a repeated branch name still
        /// makes Add throw.
        /// </summary>
        public Dictionary<string, string> GetCurrentSpaceData()
        {
            Dictionary<string, string> resultado = new Dictionary<string, string>();
            try
            {
                using (var context = CreateNewContext())
                {
                    string query = "SELECT Nombre,Valor FROM Propiedades_Sucursal INNER JOIN Sucursal ON Propiedades_Sucursal.ID_Sucursal = Sucursal.ID_Sucursal WHERE Clave = 'PROPIEDAD_SUCURSAL_ESPACIO'";
                    DataTable dataResultado = context.ExecuteQuery(query);

                    foreach (DataRow row in dataResultado.Rows)
                    {
                        var value = row["Valor"] as string;
                        resultado.Add(row["Nombre"] as string, value);
                    }
                    return resultado;
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Marks the named branch as requesting validation and returns either "Validación
        /// Solicitada" or "ERROR"; unlike the other public methods, it never lets an exception out.
        /// </summary>
        public string SendSincroControlRequest(string elem)
        {
            string resp;
            try
            {
                using (var context = CreateNewContext())
                {
                    // The name must match exactly; with no match FirstOrDefault yields null and
                    // reading IDSucursal throws, which the catch turns into "ERROR". With several
                    // matches, the first one returned is used.
                    var id_sucursal = context.EmptySucursalSet.Where(x => x.Nombre.Equals(elem)).FirstOrDefault().IDSucursal;
                    // An existing validation property for the branch gets Valor 'REQUEST';
                    // otherwise a new row is inserted with that value, a NULL ID_POS and
                    // EDITABLE_USUARIO 0. Either way, the status read later shows the request.
                    var command = @"IF EXISTS(select * from Propiedades_sucursal where ID_SUCURSAL=@id_sucursal and CLAVE = 'PROPIEDAD_SUCURSAL_VALIDATION')update Propiedades_sucursal set Valor = 'REQUEST' where ID_SUCURSAL=@id_sucursal and CLAVE = 'PROPIEDAD_SUCURSAL_VALIDATION'
ELSE insert into Propiedades_sucursal (ID_SUCURSAL,ID_POS,Clave,Valor,EDITABLE_USUARIO) values (@id_sucursal,NULL,'PROPIEDAD_SUCURSAL_VALIDATION','REQUEST',0)";
                    using (var connection = context.GetSqlConnection())
                    {
                        SqlCommand query = connection.CreateCommand();
                        connection.Open();
                        query.CommandText = command;
                        query.Parameters.AddWithValue("@id_sucursal", id_sucursal);
                        var result = query.ExecuteNonQuery();
                        // Set once ExecuteNonQuery returns, whatever row count it reports.
                        resp = "Validación Solicitada";
                    }
                }
            }
            catch (Exception)
            {
                // The exception is dropped rather than passed to the handler, so callers learn of
                // a failure only through this text.
                resp = "ERROR";
            }
            return resp;
        }

        /// <summary>
        /// Saves the sync-alert configuration edited in a table shaped like the
        /// GetAlertasSincronizacion result, running one upsert per changed row keyed on
        /// subscriber_server and db_name.
        /// </summary>
        public void SaveConfiguracionAlertasSincronizacion(DataTable dataTable)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var command = 
                        "IF EXISTS(select * from Config_Alertas_Sync where subscriber_server = @subscriber and db_name = @db_name) " +
                            "update Config_Alertas_Sync set " + 
                            " Horario_Completo_Apertura=@Horario_Completo_Apertura, " +
                            " Horario_Completo_Cierre=@Horario_Completo_Cierre, " +
                            " Horario_Parcial_Apertura=@Horario_Parcial_Apertura, " +
                            " Horario_Parcial_Cierre=@Horario_Parcial_Cierre, " +
                            " Tipo_Horario_Domingo=@Tipo_Horario_Domingo, " +
                            " Tipo_Horario_Lunes=@Tipo_Horario_Lunes, " +
                            " Tipo_Horario_Martes=@Tipo_Horario_Martes, " +
                            " Tipo_Horario_Miercoles=@Tipo_Horario_Miercoles, " +
                            " Tipo_Horario_Jueves=@Tipo_Horario_Jueves, " +
                            " Tipo_Horario_Viernes=@Tipo_Horario_Viernes, " +
                            " Tipo_Horario_Sabado=@Tipo_Horario_Sabado, " +
                            " Ultimo_Aviso=@Ultimo_Aviso, " +
                            " Tiempo_Sin_Sincronizar_Envio_Alerta=@Tiempo_Sin_Sincronizar_Envio_Alerta " +
                            " where subscriber_server = @subscriber and db_name = @db_name " +
                        "ELSE insert into " +
                            "Config_Alertas_Sync (subscriber_server, db_name,  " +
                            " Horario_Completo_Apertura,  " +
                            " Horario_Completo_Cierre,  " +
                            " Horario_Parcial_Apertura,  " +
                            " Horario_Parcial_Cierre,  " +
                            " Tipo_Horario_Domingo,  " +
                            " Tipo_Horario_Lunes,  " +
                            " Tipo_Horario_Martes,  " +
                            " Tipo_Horario_Miercoles,  " +
                            " Tipo_Horario_Jueves,  " +
                            " Tipo_Horario_Viernes,  " +
                            " Tipo_Horario_Sabado,  " +
                            " Tiempo_Sin_Sincronizar_Envio_Alerta) " +
                            "VALUES (@subscriber, @db_name, " +
                                    "@Horario_Completo_Apertura, " +
                                    "@Horario_Completo_Cierre, " +
                                    "@Horario_Parcial_Apertura, " +
                                    "@Horario_Parcial_Cierre, " +
                                    "@Tipo_Horario_Domingo, " +
                                    "@Tipo_Horario_Lunes, " +
                                    "@Tipo_Horario_Martes, " +
                                    "@Tipo_Horario_Miercoles, " +
                                    "@Tipo_Horario_Jueves, " +
                                    "@Tipo_Horario_Viernes, " +
                                    "@Tipo_Horario_Sabado, " +
                                    "@Tiempo_Sin_Sincronizar_Envio_Alerta " +
                            ")";
            
                    using (SqlConnection connection = context.GetSqlConnection())
                    {
                    // The connection is opened once and shared by the command built for each row
                    // below.
                    connection.Open();
                    // GetChanges returns null when no row was added, modified or deleted, and the
                    // method then returns having written nothing. Unchanged rows are never sent,
                    // and because AcceptChanges is not called here, the caller's table keeps its
                    // row states.
                    DataTable changesTable = dataTable.GetChanges();
                    if (changesTable == null)
                        return;
                    foreach (DataRow row in changesTable.Rows)
                    {
                        
                        String subscriber = Convert.ToString(row["subscriber_server"]);
                        String db_name = Convert.ToString(row["db_name"]);
                        DateTime HAP, HCC, HPA, HPC;
                        Boolean? THLU, THMA, THMI, THJU, THVI, THSA, THDO;
                        DateTime? ultimoAviso;

                        // Each schedule cell is first parsed from its text as a date-time; if that
                        // fails, it is parsed as a time of day and added to new DateTime(), whose
                        // date is 0001-01-01. An empty cell fails both parses and leaves midnight
                        // of that date, but the IsNull checks in the parameters send DBNull for it
                        // instead.
                        if (!DateTime.TryParse(row["Horario_Completo_Apertura"].ToString(), out HAP))
                        {
                            TimeSpan horaAperturaCompleto;
                            TimeSpan.TryParse(row["Horario_Completo_Apertura"].ToString(), out horaAperturaCompleto);
                            HAP = new DateTime();
                            HAP = HAP.Date + horaAperturaCompleto;
                        }

                        if (!DateTime.TryParse(row["Horario_Completo_Cierre"].ToString(), out HCC))
                        {
                            TimeSpan horaCierreCompleto;
                            TimeSpan.TryParse(row["Horario_Completo_Cierre"].ToString(), out horaCierreCompleto);
                            HCC = new DateTime();
                            HCC = HCC.Date + horaCierreCompleto;
                        }

                        if (!DateTime.TryParse(row["Horario_Parcial_Apertura"].ToString(), out HPA))
                        {
                            TimeSpan horaAperturaParcial;
                            TimeSpan.TryParse(row["Horario_Parcial_Apertura"].ToString(), out horaAperturaParcial);
                            HPA = new DateTime();
                            HPA = HPA.Date + horaAperturaParcial;
                        }

                        if (!DateTime.TryParse(row["Horario_Parcial_Cierre"].ToString(), out HPC))
                        {
                            TimeSpan horaCierreParcial;
                            TimeSpan.TryParse(row["Horario_Parcial_Cierre"].ToString(), out horaCierreParcial);
                            HPC = new DateTime();
                            HPC = HPC.Date + horaCierreParcial;
                        }

                        // Each as-cast gives null for DBNull or for any value that is not a boxed
                        // bool, and a null is sent as DBNull.
                        THDO = row["Tipo_Horario_Domingo"] as Boolean?;
                        THLU = row["Tipo_Horario_Lunes"] as Boolean?;
                        THMA = row["Tipo_Horario_Martes"] as Boolean?;
                        THMI = row["Tipo_Horario_Miercoles"] as Boolean?;
                        THJU = row["Tipo_Horario_Jueves"] as Boolean?;
                        THVI = row["Tipo_Horario_Viernes"] as Boolean?;
                        THSA = row["Tipo_Horario_Sabado"] as Boolean?;
                        ultimoAviso = row["Ultimo_Aviso"] as DateTime?;
                        // A non-null cell must hold a boxed decimal, because the unboxing cast
                        // throws InvalidCastException for another numeric type such as int or
                        // double.
                        decimal? tInvalid = row.IsNull("Tiempo_Sin_Sincronizar_Envio_Alerta") ? default(decimal?) : (decimal)row["Tiempo_Sin_Sincronizar_Envio_Alerta"];

                        // A fresh command per row means every parameter is added anew with that
                        // row's values; reusing one command would add duplicate parameter names.
                        SqlCommand query = connection.CreateCommand();
                        query.CommandText = command;

                        query.Parameters.AddWithValue("@subscriber", subscriber);
                        query.Parameters.AddWithValue("@db_name", db_name);
                        query.Parameters.AddWithValue("@Horario_Completo_Apertura", row.IsNull("Horario_Completo_Apertura") ? DBNull.Value : (object)HAP);
                        query.Parameters.AddWithValue("@Horario_Completo_Cierre", row.IsNull("Horario_Completo_Cierre") ? DBNull.Value : (object)HCC);
                        query.Parameters.AddWithValue("@Horario_Parcial_Apertura", row.IsNull("Horario_Parcial_Apertura") ? DBNull.Value : (object)HPA);
                        query.Parameters.AddWithValue("@Horario_Parcial_Cierre", row.IsNull("Horario_Parcial_Cierre") ? DBNull.Value : (object)HPC);
                        query.Parameters.AddWithValue("@Tipo_Horario_Domingo", THDO ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Lunes", THLU ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Martes", THMA ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Miercoles", THMI ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Jueves", THJU ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Viernes", THVI ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tipo_Horario_Sabado", THSA ?? (object)DBNull.Value);
                        // Only the update branch of the command writes Ultimo_Aviso; the insert
                        // branch leaves it out, so for a new configuration row this value is not
                        // stored.
                        query.Parameters.AddWithValue("@Ultimo_Aviso", ultimoAviso ?? (object)DBNull.Value);
                        query.Parameters.AddWithValue("@Tiempo_Sin_Sincronizar_Envio_Alerta", tInvalid ?? (object)DBNull.Value);
                        // Each row is its own statement with no transaction in this method, so if
                        // one throws, rows already executed stay written and the remaining rows
                        // are skipped.
                        query.ExecuteNonQuery();
                    }
                    connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the distinct interface names present in LOG_INTERFACES, one per row.
        /// </summary>
        public DataTable GetInterfacesLog()
        {
            try
            {
                using (var milelioContext = CreateNewContext())
                {
                    return milelioContext.ExecuteQuery("select distinct INTERFAZ from LOG_INTERFACES");
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public DataTable GetLogsInterfaz(DateTime FechaDesde, DateTime FechaHasta, String Interfaz)
        {
            try
            {
                using (var milelioContext = CreateNewContext())
                {
                    // When @PARAM_INTERFAZ is NULL, isnull falls back to the column, so INTERFAZ =
                    // INTERFAZ matches every row whose INTERFAZ is not NULL; BETWEEN includes both
                    // date bounds.
                    var query = @"SELECT * FROM LOG_INTERFACES WHERE 
                            INTERFAZ = isnull(@PARAM_INTERFAZ,INTERfaz) 
                        AND LOG_DATE BETWEEN @PARAM_DESDE AND @PARAM_HASTA";

                    // A null, empty or whitespace Interfaz is sent as DBNull so that every
                    // interface is selected; the two bounds pass through DateTimeUtil.GetDateFloor
                    // and GetDateCeiling before use.
                    return milelioContext.ExecuteQuery(query, new StoredProcedureParameter("PARAM_INTERFAZ", !StringUtils.IsNullOrWhiteSpace(Interfaz) ? Interfaz : (object)DBNull.Value, DbType.String, true, ParameterDirection.Input),
                                                                        new StoredProcedureParameter("PARAM_DESDE", DateTimeUtil.GetDateFloor(FechaDesde), DbType.DateTime, false, ParameterDirection.Input),
                                                                        new StoredProcedureParameter("PARAM_HASTA", DateTimeUtil.GetDateCeiling(FechaHasta), DbType.DateTime, false, ParameterDirection.Input));
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        public DataTable GetTablasCustomUsuario()
        {
            try
            {
                using (var milelioContext = CreateNewContext())
                {
                    // TABLAS_CUSTOM_USUARIO is also the list that AdapterTablaCustom checks, so
                    // every name returned here passes that check.
                    return milelioContext.ExecuteQuery("select distinct NOMBRE_TABLA from TABLAS_CUSTOM_USUARIO");
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Opens the given connection, so it must arrive closed, since Open on an already open
        /// SqlConnection throws InvalidOperationException; returns an adapter selecting every
        /// column of nombreTabla on that connection.
        /// </summary>
        SqlDataAdapter AdapterTablaCustom(SqlConnection connection, string nombreTabla)
        {
            connection.Open();
            SqlCommand existeTabla = connection.CreateCommand();
            existeTabla.CommandText = "SELECT COUNT(*) FROM TABLAS_CUSTOM_USUARIO WHERE NOMBRE_TABLA = @nombreTabla";
            // The lookup is parameterized; a null name becomes DBNull, which equals nothing in
            // SQL, so the count is 0 and the method throws ArgumentException.
            existeTabla.Parameters.AddWithValue("@nombreTabla", (object)nombreTabla ?? DBNull.Value);
            if (Convert.ToInt32(existeTabla.ExecuteScalar()) == 0)
                throw new ArgumentException(StringUtils.FormatString("La tabla {0} no es una tabla custom de usuario", nombreTabla));
            // Table names cannot be passed as parameters, so the name enters the SQL text here,
            // and only after an exact match in TABLAS_CUSTOM_USUARIO.
            return new SqlDataAdapter(StringUtils.FormatString("SELECT * FROM {0}", nombreTabla), connection);
        }

        /// <summary>
        /// Reads the whole of a custom table listed in TABLAS_CUSTOM_USUARIO into a DataTable, or
        /// sends an unlisted name to the handler.
        /// </summary>
        public System.Data.DataTable GetDataTableCustom(string nombreTabla)
        {
            try
            {
                DataSet resultDataset = new DataSet();
                DataTable resultTable = null;
                using (SqlConnection connection = this.CreateNewContext().GetSqlConnection())
                {
                    SqlDataAdapter sqlDataAdapter = AdapterTablaCustom(connection, nombreTabla);
                    // Fill uses the connection AdapterTablaCustom opened and leaves it open; the
                    // using block disposes it afterwards. The result table holds its rows in
                    // memory, so it stays usable after that.
                    sqlDataAdapter.Fill(resultDataset);
                    resultTable = resultDataset.Tables[0];
                }
                return resultTable;
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Writes back the rows added, changed and deleted in a table GetDataTableCustom returned,
        /// by the table's key, after the same check of its name.
        /// </summary>
        public void UpdateTableCustom(System.Data.DataTable tabla, string nombreTabla)
        {
            try
            {
                using (SqlConnection connection = this.CreateNewContext().GetSqlConnection())
                {
                    SqlDataAdapter sqlDataAdapter = AdapterTablaCustom(connection, nombreTabla);
                    // The builder writes the INSERT, UPDATE and DELETE from the key information of the SELECT.
                    new SqlCommandBuilder(sqlDataAdapter);
                    // Update runs the generated command for each row by its RowState and accepts
                    // each row's changes once its command succeeds. The generated UPDATE and
                    // DELETE compare original values, so a row changed in the database since it
                    // was read affects no rows and raises DBConcurrencyException.
                    sqlDataAdapter.Update(tabla);
                }
            }
            catch (Exception ex)
            {
                throw MileLio.Common.BL.Utils.BLExceptionHandler.HandleException(ex);
            }
        }

        
    }
}
