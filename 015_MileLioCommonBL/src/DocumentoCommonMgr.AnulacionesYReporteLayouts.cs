/*
 * Queries form-cancellation records, reserves the next series and number for a document type and
 * branch, lists report layouts and deletes one layout. GetAnulacionesFormularios filters
 * cancellations by inclusive date range and by branch or POS, then projects each row with its
 * branch, POS, reason and creating user's name. GetAllReprteLayout merges two sources: layouts
 * built into the reports assembly, found by reflection, and layouts stored in the database for the
 * current Empresa. Every database access goes through the shared Context, and deletion reuses the
 * same Context, user, company and branch through a GenericCommonMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Utils;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Administrador comun de los documentos
    /// </summary>
    public partial class DocumentoCommonMgr : BLManager
    {
        /// <summary>
        /// Obtiene las anulaciones de facturas
        /// </summary>
        /// <param name="fechaDesde">filtro desde</param>
        /// <param name="fechaHasta">filtro hasta</param>
        /// <param name="sucursalID">filtro sucursal</param>
        /// <param name="posID">filtro pos</param>
        /// <returns>resultado de anulaciones de facturas</returns>
        internal List<AnulacionFormularioSelectionData> GetAnulacionesFormularios(DateTime? fechaDesde, DateTime? fechaHasta, 
            EntityID<Sucursal> sucursalID, EntityID<POS> posID)
        {
            // Both date bounds are inclusive, so a record stamped exactly at fechaHasta is
            // returned.
            var afs = Context.EmptyAnulacionFormularioSet.Where(a => a.FechaHora >= fechaDesde && a.FechaHora <= fechaHasta);

            // posID is only looked at inside this branch, so a POS filter given without a
            // sucursalID is ignored.
            if (sucursalID != null)
            {
                // A specific POS takes priority over filtering by every POS of the branch.
                if (posID != null)
                {
                    afs = afs.Where(x => x.IDPOS == posID.ID);
                }
                else
                {
                    // Single throws unless exactly one branch has this ID; its POS IDs are loaded
                    // into memory so Contains can filter by membership in that list.
                    var poss = Context.EmptySucursalSet.Where(x => x.IDSucursal == sucursalID.ID).Select(x => x.POSs).Single().Select(x => x.IDPOS).ToList();
                    afs = afs.Where(x => poss.Contains(x.IDPOS));
                }
            }

            // The user name is looked up per row by matching UsrCreacion, since the record holds
            // only the user ID; rows are sorted by date after projection.
            return afs.Select(r => new AnulacionFormularioSelectionData()
            {
                 ID=r.IDAnulacionFormulario,
                 Fecha=r.FechaHora,
                 Sucursal=r.POS.Sucursal.Nombre,
                 POS=r.POS.Numero,
                 IDPos=r.IDPOS,
                 IDFormulario=r.IDFormulario,
                 Motivo=r.MotivoReimpresionDocumento.Motivo,
                 SerieOriginal=r.SeriePreImpOriginal,
                 NumeroOriginal=r.NumeroPreImpOriginal,
                 Comentario=r.Comentario,
                 UsuarioID=r.UsrCreacion, 
                 UsuarioNombre=Context.EmptyUsuarioSet.FirstOrDefault(x => x.IDUsuario == r.UsrCreacion).NombreUsuario

            }).OrderBy(x => x.Fecha).ToList();
        }

        /// <summary>
        /// Gets the next numero for a tipo documento and a sucursal
        /// </summary>
        /// <param name="idTipoDoc">id tipo documento</param>
        /// <param name="idSucursal">id sucursal</param>
        /// <returns>serie y numero</returns>
        public SerieNumero GetNextNumeroTipoDocumento(EntityID<TipoDocumento> idTipoDoc, EntityID<Sucursal> idSucursal)
        {
            try
            {
                // The stored procedure reserves the next number with NUM_TEMP false and returns
                // series and number through the two output parameters.
                var c = Context.ExecuteStoreProcedure("TakeNextNumeroDocumento", 15,
                new StoredProcedureParameter("ID_TIPO_DOCUMENTO", idTipoDoc.ID, DbType.Int64, false, ParameterDirection.Input),
                new StoredProcedureParameter("ID_Sucursal", idSucursal.ID, DbType.Int64, false, ParameterDirection.Input),
                new StoredProcedureParameter("NUM_TEMP", false, DbType.Boolean, false, ParameterDirection.Input),
                new StoredProcedureParameter("Return_Serie", null, DbType.String, true, ParameterDirection.Output),
                new StoredProcedureParameter("Return_Numero", null, DbType.Int64, true, ParameterDirection.Output));

                var n = new SerieNumero();
                n.Serie = (string)c.Parameters["Return_Serie"].Value;
                // A null Return_Numero becomes an empty string, so Int64.Parse throws and the
                // catch below handles it.
                n.Numero = Int64.Parse(c.Parameters["Return_Numero"].Value?.ToString() ?? "");
                return n;
            }
            catch (Exception exc)
            {
                // Every exception, including parse failures, is turned into the business-layer
                // exception by BLExceptionHandler and rethrown.
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        /// <summary>
        /// Obtiene todos los Layout de reportes en el sistema
        /// </summary>
        /// <returns>lista de objetos IReporteLayout</returns>
        public List<MileLio.Commons.Interfaces.IReporteLayout> GetAllReprteLayout(long? id, string nombreReporteComienzaCon, TipoReporte? tipoReporte, bool soloDB, bool includeXMLLayout)
        {
            var l = new List<MileLio.Commons.Interfaces.IReporteLayout>();
            // With soloDB true, built-in layouts are skipped and only database layouts are
            // returned.
            if (!soloDB)
            {
                // Built-in layouts are found by scanning every type in the assembly that holds
                // FacturaReport.
                var a = System.Reflection.Assembly.GetAssembly(typeof(Reports.Documentos.FacturaReport));
                var types = a.GetTypes();

                var tLayoutInterface = typeof(MileLio.Commons.Interfaces.IReporteLayout);

                foreach (var type in types)
                {
                    //Tiene que implementar IReporteLayout
                    if (tLayoutInterface.IsAssignableFrom(type))
                    {
                        //invocamos el contructor
                        var ctor = type.GetConstructor(new System.Type[] { });
                        // Each matching type is instantiated through its parameterless constructor
                        // so its Nombre and TipoReporte can be read.
                        var ele = ctor.Invoke(new object[] { });

                        if (ele is MileLio.Commons.Interfaces.IReporteLayout ir)
                        {
                            // Name matching is a case-insensitive prefix test, done by
                            // upper-casing both sides; an empty filter keeps every layout.
                            if (!string.IsNullOrEmpty(nombreReporteComienzaCon) && !ir.Nombre.ToUpper().StartsWith(nombreReporteComienzaCon.ToUpper()))
                                continue;

                            if (tipoReporte.HasValue && ir.TipoReporte != tipoReporte.Value)
                                continue;

                            l.Add(ir);
                        }
                    }
                }
            }

            bool emptyNombre = string.IsNullOrEmpty(nombreReporteComienzaCon);
            // This query is only used when id has a value; it then ignores the name and type
            // filters.
            IQueryable<ReporteLayout> reportesQuery = Context.ReporteLayoutSet.FilterEmpresaAndBorrados(Empresa).Where(x => id.HasValue && x.IDReporteLayout == id.Value);

            if (!id.HasValue)
            {
                // Without an id, the query is rebuilt from the name prefix and optional type,
                // still limited to the company's non-deleted layouts.
                reportesQuery = Context.ReporteLayoutSet.FilterEmpresaAndBorrados(Empresa).Where(x => emptyNombre || x.Nombre.ToUpper().StartsWith(nombreReporteComienzaCon.ToUpper()));
                if (tipoReporte.HasValue)
                    reportesQuery = reportesQuery.Where(x => x.tTipo == (long)tipoReporte);
            }

            List<ReporteLayout> reportesDB;
            if(includeXMLLayout)
                reportesDB = reportesQuery.ToList();
            else
            {
                // When the XML is not wanted, only four columns are fetched, and new ReporteLayout
                // objects are built from them, so those objects carry no layout content.
                var lista = reportesQuery.Select(x => new
                {
                    IDReporteLayout = x.IDReporteLayout,
                    Nombre = x.Nombre,
                    TipoReporte = (MileLio.Commons.Utils.TipoReporte)x.tTipo,
                    IDUsuario = x.IDUsuario
                }).ToList();

                reportesDB = lista.Select(x => new MileLio.Entities.ReporteLayout
                                {
                                    IDReporteLayout = x.IDReporteLayout,
                                    Nombre = x.Nombre,
                                    TipoReporte = x.TipoReporte,
                                    IDUsuario = x.IDUsuario
                                }).ToList();
            }
            // Database layouts are sorted by name and appended after the built-in ones, which stay
            // in assembly type order.
            reportesDB.OrderBy(x => x.Nombre).ToList().ForEach(x =>
            {
                l.Add(x);
            });

            // The id filter is applied again to the merged list, so built-in layouts are kept only
            // when their ID equals id.
            if (id.HasValue)
                l = l.Where(x => x.ID == id).ToList();

            return l;
        }

        /// <summary>
        /// Elimina definitivamente un reporte
        /// </summary>
        /// <param name="reporte">reporte a eliminar</param>
        public void DeleteReporteLayout(ReporteLayout reporte)
        {
            // The generic manager is built on the same Context, user, company and branch, so the
            // delete runs in this manager's context.
            var mgr = new GenericCommonMgr(Context, CallerUser, Empresa, Sucursal);
            mgr.DeleteObject(reporte);
        }

    }
}
