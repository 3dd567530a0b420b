/*
 * Rewrites the delivery notes tied to a web order, lists an order's lines, and reads the OMS
 * settings, all against the main server's database. For the notes, one transaction removes note
 * lines that match order lines flagged as needing attention. It then deletes the notes left with
 * nothing to hold and adds lines built from the new order lines to the remaining notes, matched by
 * source branch. The order lines come from the web order manager, and the settings come back as a
 * dynamic object with one property per known parameter. Exceptions are translated by the BL
 * exception handler, after a rollback where a transaction is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System.Xml.Serialization;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        public void ModificarPreRemitosWebOrder(EntityID<OrdenWeb> idOrdenWeb, List<OrdenWebLinea> lineasNuevas)
        {
            string connectionStringMainServer = GetMainServerConnectionString();
            // The connection is opened by hand only when closed, because BeginTransaction needs an
            // open connection.
            using (var ipObjContext = CreateNewContext(connectionStringMainServer))
            {
                if (ipObjContext.Connection.State != ConnectionState.Open)
                    ipObjContext.Connection.Open();
                using (DbTransaction _transaction = ipObjContext.Connection.BeginTransaction())
                {
                    try
                    {
                        // Both queries match this order's flagged lines to note lines by the pair
                        // of note ID and SKU, and both stay deferred until the queries built on
                        // them are enumerated. This one yields note-line IDs. The next yields the
                        // owning note IDs, repeated once per matched line, which is harmless for
                        // Contains.
                        var remitoLineas = ipObjContext.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == idOrdenWeb.ID && x.RequiereAtencion.HasValue && x.RequiereAtencion.Value)
                            .Select(x => new { IDRemito = x.IDRemito.Value, IDSKUEmpresa = x.IDSKUEmpresa })
                            .Join(ipObjContext.EmptyRemitoLineaSet, x => new { IDRemito = x.IDRemito, IDSKUEmpresa = x.IDSKUEmpresa }, y => new { y.IDRemito, y.IDSKUEmpresa }, (x, y) => y.IDRemitoLinea);

                        // This query is evaluated by the loop over notes, before any delete is
                        // saved, so the matched lines still exist in the database and every
                        // affected note is found.
                        var remitos = ipObjContext.EmptyOrdenWebLineaSet.Where(x => x.IDOrdenWeb == idOrdenWeb.ID && x.RequiereAtencion.HasValue && x.RequiereAtencion.Value)
                            .Select(x => new { IDRemito = x.IDRemito.Value, IDSKUEmpresa = x.IDSKUEmpresa })
                            .Join(ipObjContext.EmptyRemitoLineaSet, x => new { IDRemito = x.IDRemito, IDSKUEmpresa = x.IDSKUEmpresa }, y => new { y.IDRemito, y.IDSKUEmpresa }, (x, y) => y.IDRemito);

                        var rLineas = ipObjContext.EmptyRemitoLineaSet.Where(x => remitoLineas.Contains(x.IDRemitoLinea));

                        // Deletes are only tracked here; nothing reaches the database until a
                        // SaveChanges call.
                        foreach (var rLinea in rLineas)
                        {
                            ipObjContext.DeleteObject(rLinea);
                        }

                        var r = ipObjContext.EmptyRemitoSet.Include(x => x.Lineas).Where(x => remitos.Contains(x.IDDocumento));
                        // This is a deferred projection, so each Contains call below walks
                        // lineasNuevas again.
                        IEnumerable<long?> sucursalesNuevas = lineasNuevas.Select(x => x.IDSucursalOrigen);
                        foreach (var remito in r)
                        {
                            // Lineas is loaded with the note, and the context removes deleted lines
                            // from it. A note whose lines were all flagged therefore counts as empty here;
                            // it is kept when a new line of its branch is added to it below.
                            if (remito.Lineas.Count == 0 && !sucursalesNuevas.Contains(remito.IDSucursal))
                            {
                                // The stored procedure runs right away on the connection inside
                                // the open transaction and deletes the note with its lines, so the
                                // tracked line deletes are saved first (later they would find no rows).
                                ipObjContext.SaveChanges();
                                ipObjContext.ExecuteStoreProcedure("Delete_Remito", new StoredProcedureParameter("ID_REMITO", remito.IDDocumento, DbType.Int64, false, ParameterDirection.Input)
                                    , new StoredProcedureParameter("IGNORE_IMPRESION", true, DbType.Boolean, false, ParameterDirection.Input)
                                    , new StoredProcedureParameter("IGNORE_RECEPCION", false, DbType.Boolean, false, ParameterDirection.Input)
                                    , new StoredProcedureParameter("CONTROLADA_SINCRONIZACION", true, DbType.Boolean, false, ParameterDirection.Input));
                            }

                            // A note gets a line for each new line that has the note's branch as
                            // its source branch.
                            foreach (var linea in lineasNuevas.Where(x => x.IDSucursalOrigen == remito.IDSucursal))
                            {
                                // Cantidad must have a value or this throws and the whole change
                                // rolls back; for example, Cantidad 3 becomes CantidadEnviar 3.0,
                                // and the price is always 0.
                                RemitoLinea rLinea = new RemitoLinea
                                {
                                    IDRemito = remito.IDDocumento,
                                    IDSKUEmpresa = linea.IDSKUEmpresa,
                                    CantidadEnviar = (double)linea.Cantidad.Value,
                                    PrecioUnitario = 0
                                };
                                // Hands the new line to the context so that the final SaveChanges
                                // stores it.
                                ipObjContext.ApplyChanges(rLinea);
                            }
                        }

                        // Saves the new lines and any deletes not already saved before a
                        // Delete_Remito call; the commit then makes all of it permanent together,
                        // the stored procedure's work included.
                        ipObjContext.SaveChanges();
                        _transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Undoes the saved deletes, the procedure calls and the inserts alike,
                        // then throws the handler's translated exception.
                        _transaction.Rollback();
                        throw BLExceptionHandler.HandleException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Opens its own context and hands the call to OrdenWebCommonMgr with the facade's caller
        /// user, company and branch; the list is returned before the context is disposed.
        /// </summary>
        public List<OrdenWebLineaSelectionData> GetOrdenWebLineas(EntityID<OrdenWeb> idordenWeb)
        {
            try
            {
                string connectionStringMainServer = this.GetMainServerConnectionString();
                using (var ipObjContext = CreateNewContext(connectionStringMainServer))
                {
                    OrdenWebCommonMgr mgr = new OrdenWebCommonMgr(ipObjContext, this.CallerUser, this.Empresa, this.Sucursal);
                    return mgr.GetOrderWebLines(idordenWeb);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public dynamic GetParametrosOMS()
        {
            // Loads the whole table once; each setting is then found in memory by its
            // Nombre_Parametro value.
            var sqlCmd = "select * from Parametros_OMS";
            DataTable dt = ExecuteSelectSQL(sqlCmd, GetMainServerConnectionString());

            dynamic oms = new System.Dynamic.ExpandoObject();

            // The first five settings must have rows, because FirstOrDefault gives null for a
            // missing name and indexing a null row throws.
            var row = dt.Select("Nombre_Parametro = 'SUCURSAL_RETIRO_DEFAULT'").FirstOrDefault();
            long id = 0;
            // A value that does not parse, including an empty or DBNull value, leaves id at 0; for
            // example, "12a" gives branch ID 0.
            long.TryParse(row["Valor_Parametro"].ToString(), out id);
            oms.IDSucursalRetiro = new EntityID<Sucursal>(id);

            row = dt.Select("Nombre_Parametro = 'SUCURSAL_ABASTECIMIENTO'").FirstOrDefault();
            id = 0;
            long.TryParse(row["Valor_Parametro"].ToString(), out id);
            oms.IDSucursalAbast = new EntityID<Sucursal>(id);

            row = dt.Select("Nombre_Parametro = 'ID_REMITO_DEFAULT'").FirstOrDefault();
            id = 0;
            long.TryParse(row["Valor_Parametro"].ToString(), out id);
            // Unlike the two branch IDs, the document type and report IDs are stored as plain
            // long.
            oms.IDTipoDocRemito = id;

            row = dt.Select("Nombre_Parametro = 'ID_REPORTE_DEFAULT'").FirstOrDefault();
            id = 0;
            long.TryParse(row["Valor_Parametro"]?.ToString(), out id);
            oms.IDReporte = id;

            row = dt.Select("Nombre_Parametro = 'MAIL_ADMIN_OMS'").FirstOrDefault();
            // A DBNull value becomes an empty string here.
            string mailAdmin = row["Valor_Parametro"].ToString();
            oms.MailAdmin = mailAdmin;

            var rowFacturar = dt.Select("Nombre_Parametro = 'FACTURAR_AL_INICIAR_PROCESO_OMS'").FirstOrDefault();
            // This setting is optional: when its row is missing, FacturarAlIniciarProceso is never
            // set on the object, and reading it dynamically fails at run time instead of giving
            // false.
            if(rowFacturar != null){
                string facturarAlIniciar = rowFacturar["Valor_Parametro"].ToString();
                // The comparison is case-sensitive, so only the exact text "True" gives true,
                // while "true" or "1" give false.
                if (facturarAlIniciar == "True")
                {
                    oms.FacturarAlIniciarProceso = true;
                }
                else
                {
                    oms.FacturarAlIniciarProceso = false;
                }
            }

            return oms;
        }
    }
}
