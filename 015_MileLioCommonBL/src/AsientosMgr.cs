/*
 * Turns cash-register closings into accounting entries and writes each entry to a CSV file. The
 * two GenerarAsientos overloads pick the closings, either a company's closings (optionally limited
 * to one opening date) or a single closing by ID, and pass that list to GenerarAsientosPrivate.
 * GenerarAsientosPrivate loads the company's accounting configuration once, then for each closing
 * loads its opening, chooses an entry type, calls GenerarAsiento and exports every entry it
 * returns. Unbalanced entries go to a No_Balancean subfolder. Errors are caught per closing, so
 * the run continues, and the returned tuple holds the exported count, the error count and the
 * collected messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using System.IO;
using MileLio.AsientosCommon;
using MileLio.Entities;

namespace MileLio.Common.BL
{
    internal partial class AsientosMgr: BLManager
    {
        private const int CIFRAS_REDONDEO = 2;

        private const string PREFIX_DOCUMENTO = "DOC";
        private const string PREFIX_MOV_MANUAL = "MOV";

        /// <summary>
        /// The debugger steps over this constructor, which only forwards context, user, company and
        /// branch to BLManager.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        internal AsientosMgr(Entities.MileLioEntities context, Entities.Usuario callerUser, Entities.Empresa empresa, Entities.Sucursal sucursal)
            : base(context, callerUser, empresa, sucursal)
        {
        }

        #region GenerarAsientos
        /// <summary>
        /// Genera los asientos contables para todos los cierres de caja que aún no han sido pasados a contabilidad
        /// </summary>
        /// <param name="idEmpresa">Identificador de la empresa</param>
        /// <param name="fechaProcesar">Si se ingresa fecha solo toma los que no han sido pasados a contabilidad en la fecha proporcionada.
        /// Si se ingresa null toma todos los que no han sido pasados a contabilidad</param>
        /// <param name="forzarRegeneracion">Indica si se debe regenerar o no los asientos de cierres de caja ya pasados a contabilidad</param>
        /// <param name="outputDir">Directorio de salida</param>
        /// <param name="logFile">Archivo de log de procesamiento</param>
        /// <param name="actualizarFechaPasajeContabilidad">Indica si se debe actualizar o no el campo FechaPasajeContabilidad</param>
        /// <param name="fieldSeparator">Separador de Campos</param>
        /// <param name="incluirFiltaRotulos">Indica si se debe incluir la fila de rótulos</param>
        /// <returns>(CierresExportados, CierresConErrores, InfoProceso)</returns>
        internal Tuple<int, int, string> GenerarAsientos(EntityID<Entities.Empresa> idEmpresa, DateTime? fechaProcesar, bool forzarRegeneracion, string outputDir, string logFile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFiltaRotulos, int maxDifRedondeoInternoAutomatico, bool eliminarAsientosVacios)
        {
            // Any date, including a date-only value, switches on date filtering.
            bool procesarPorFecha = fechaProcesar.HasValue;

            // The eager Include loads values, payment plans and credit cards with each closing.
            // Closings already exported are left out only when neither a date nor
            // forzarRegeneracion is given, so a date run picks up exported closings too.
            var q = (from x in Context.ArqueoCajaSet.Include(x => x.Valores[0].PlanPagos.TarjetaCredito)
                     where x.tTipoArqueo == (int)TipoArqueo.Cierre &&
                         x.Caja.Sucursal.IDEmpresa == idEmpresa.ID &&
                         (x.FechaPasajeContabilidad == null || procesarPorFecha || forzarRegeneracion)
                     select x);

            if (procesarPorFecha)
            {
                DateTime fechaDesde = DateTimeUtil.GetDateFloorOrMinDate(fechaProcesar);
                DateTime fechaHasta = DateTimeUtil.GetDateCeilingOrMaxDate(fechaProcesar);
                // The lower bound is inclusive and the upper one exclusive, so a closing whose opening
                // date falls exactly on the ceiling returned by DateTimeUtil is left out.
                q = q.Where(x => x.AperturaCaja.Fecha >= fechaDesde && x.AperturaCaja.Fecha < fechaHasta);
            }

            // The processing order, and so the log order, is by opening date and then by branch
            // name.
            var q2 = q.OrderBy(x => x.AperturaCaja.Fecha).ThenBy(x => x.Caja.Sucursal.Nombre);

            List<Entities.ArqueoCaja> cierres = q2.ToList();

            // A null document ID lets GenerarAsientosPrivate choose the entry type from the branch
            // and register.
            return GenerarAsientosPrivate(cierres, idEmpresa.ID, outputDir, logFile, actualizarFechaPasajeContabilidad, fieldSeparator, incluirFiltaRotulos, maxDifRedondeoInternoAutomatico, null, eliminarAsientosVacios);
        }

        /// <summary>
        /// Genera los asientos contables para el cierre de caja especificado
        /// </summary>
        /// <param name="idArqueo">Identificador del cierre de caja (Pertenece a la empresa de la sucursal a la que pertenece la caja)</param>
        /// <param name="forzarRegeneracion">Indica si se debe regenerar o no los asientos de cierres de caja ya pasados a contabilidad</param>
        /// <param name="outputDir">Directorio de salida</param>
        /// <param name="logFile">Archivo de log de procesamiento</param>
        /// <param name="actualizarFechaPasajeContabilidad">Indica si se debe actualizar o no el campo FechaPasajeContabilidad</param>
        /// <param name="fieldSeparator">Separador de Campos</param>
        /// <param name="incluirFiltaRotulos">Indica si se debe incluir o no la fila de rótulos</param>
        internal Tuple<int, int, string> GenerarAsientos(EntityID<Entities.ArqueoCaja> idArqueo, bool forzarRegeneracion, string outputDir, string logFile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFiltaRotulos, int maxDifRedondeoInternoAutomatico, long? idDocumentoGenerar = null, bool eliminarAsientosVacios = false)
        {
            var q = (from x in Context.ArqueoCajaSet.Include(x => x.Valores[0].PlanPagos.TarjetaCredito)
                     where x.tTipoArqueo == (int)TipoArqueo.Cierre &&
                         x.IDArqueoCaja == idArqueo.ID
                     select x);

            // Filtering by primary key gives zero or one closing, and the list itself is what
            // GenerarAsientosPrivate receives.
            var q2 = q.ToList();
            Entities.ArqueoCaja arq = q2.FirstOrDefault();

            if (arq == null)
            {
                LogLine(StringUtils.FormatString("No se encontró el cierre de caja [{0}]", idArqueo.ID), logFile);
                // Callers get null instead of a tuple when the closing does not exist, so they
                // must check for it.
                return null;
            }

            // Without forzarRegeneracion an exported closing is refused, and null is returned
            // after the log line.
            if (arq.FechaPasajeContabilidad.HasValue && !forzarRegeneracion)
            {
                LogLine(StringUtils.FormatString("El cierre de caja [{0}] ya ha sido pasado a contabilidad. Ingrese ForzarRegeneracion para volver a generarlo de todas formas.", idArqueo.ID), logFile);
                return null;
            }

            // Sets the manager's Empresa to the company that owns the closing's branch, and that
            // company's ID selects the configuration. First throws if the chain cannot be
            // resolved.
            Empresa = Context.EmptyArqueoCajaSet.Where(x => x.IDArqueoCaja == arq.IDArqueoCaja).Select(x => x.Caja.Sucursal.Empresa).First();
            return GenerarAsientosPrivate(q2, Empresa.IDEmpresa, outputDir, logFile, actualizarFechaPasajeContabilidad, fieldSeparator, incluirFiltaRotulos, maxDifRedondeoInternoAutomatico, idDocumentoGenerar, eliminarAsientosVacios);
        }

        /// <summary>
        /// Shared worker for both overloads: it writes one or more CSV files per closing and
        /// returns (exported, with errors, messages).
        /// </summary>
        private Tuple<int, int, string> GenerarAsientosPrivate(List<Entities.ArqueoCaja> cierres, long idEmpresa, string outputDir, string logFile, bool actualizarFechaPasajeContabilidad, char fieldSeparator, bool incluirFiltaRotulos, int maxDifRedondeoInternoAutomatico, long? idDocumentoGenerar, bool eliminarAsientosVacios)
        {
            // This check runs before any configuration is loaded, so a missing directory aborts
            // the run with nothing counted.
            if (!Directory.Exists(outputDir))
                throw new BusinessException("No se encontró el directorio: " + outputDir, ExceptionType.Expected);

            //Cargo previamente datos para evitar múltiples consultas
            List<Entities.Moneda> monedas = Context._EmptyMonedaSet.ToList();
            List<Entities.CuentaContable> cuentasContables = Context._EmptyCuentaContableSet.ToList();
            List<Entities.Caja> cajas = Context._EmptyCajaSet.Include(x => x.Sucursal).ToList();
            List<Entities.Sucursal> sucursales = cajas.Select(x => x.Sucursal).Distinct().ToList();
            List<Entities.TipoMedioPago> tiposMedioPago = Context._EmptyTipoMedioPagoSet.ToList();
            List<Entities.TipoMovimientoCaja> tiposMovCaja = Context._EmptyTipoMovimientoCajaSet.ToList();
            List<Entities.TipoDocumento> tiposDoc = Context._EmptyTipoDocumentoSet.ToList();

            //Configuración comprobada al inicio
            var configEmpresa = Context.ConfiguracionContableEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).Single();
            var confCeEmpr = Context.ConfContableEmpresaGenSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var configTC = Context.ConfiguracionContableTarjetaCreditoSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var configReglaUG = Context.ConfiguracionContableUnidadGestionSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var configTMC = Context.TipoMovimientoCajaEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var configTMP = Context.TipoMedioPagoEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var confCbleValeEmpresa = Context.ConfiguracionContableValeSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            var confCbleImpuestoEmpresa = Context.ImpuestoEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
            //Optimizacion:
            Entities.Moneda monedaEmpr = Context.EmptyEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).Select(x => x.Moneda).First();
            Entities.Impuesto impuestoIvaEmpr = Context.EmptyEmpresaSet.Where(x => x.IDEmpresa == idEmpresa).Select(x => x.ImpuestoIVA).First();
            List<Entities.UnidadGestion> reglasUG = Context.EmptyUnidadGestionSet.ToList();
            // Collects the codes of the company's accounts flagged NetearCuenta, which
            // GenerarAsiento receives as cuentasQueNetean.
            var cuentasQueNetean = Context.EmptyCuentaContableSet.Where(X => X.IDEmpresa == idEmpresa && X.NetearCuenta == true)
                                                                 .Select(x => x.Codigo).ToList();
            //----

            List<AsientoContable> asientosNoBalancean = new List<AsientoContable>();

            int cierresConErrores = 0;
            int cierresExportados = 0;
            string mensajeERR = "";

            // Built once for the run and created if absent, so every unbalanced entry has a
            // destination.
            string outputDirNoBalancean = Path.Combine(outputDir, "No_Balancean");
            if (!Directory.Exists(outputDirNoBalancean))
                Directory.CreateDirectory(outputDirNoBalancean);

            // Each closing is handled inside its own try, and a failure only increments
            // cierresConErrores.
            foreach (var cierreCaja in cierres)
            {
                try
                {
                    // The opening is looked up through IDAperturaCaja with its values included.
                    // First throws if it is missing, and that throw is counted as an error for
                    // this closing.
                    var apertura = Context.ArqueoCajaSet.Include(x => x.Valores).Where(x => x.IDArqueoCaja == cierreCaja.IDAperturaCaja).First();

                    LogLine(StringUtils.FormatString("Procesando: {0}, {1}, {2}. ID [{3}]", cierreCaja.Caja.Sucursal.Nombre, cierreCaja.Caja.NombreCaja, apertura.Fecha, cierreCaja.IDArqueoCaja), logFile);

                    TipoAsientoGenerar tipoAsientoGenerar;
                    // A document ID of 0 counts as none. Because the variable is reset here, it
                    // stays null for every later closing in the loop.
                    if (idDocumentoGenerar == 0) idDocumentoGenerar = null;
                    // A specific document forces the detailed daily type. Otherwise a branch whose
                    // name equals the literal below gets daily documents, and every other branch
                    // follows its register's GenerarAsientoResumido flag.
                    if (idDocumentoGenerar.HasValue)
                    {
                        tipoAsientoGenerar = TipoAsientoGenerar.DiarioDetallado;
                    }
                    else 
                    if (cierreCaja.Caja.Sucursal.Nombre.Equals("Fabrica Central"))
                    {
                        tipoAsientoGenerar = TipoAsientoGenerar.DocumentosDiarios;
                    }
                    else
                    {
                        tipoAsientoGenerar = cierreCaja.Caja.GenerarAsientoResumido ? TipoAsientoGenerar.DiarioResumido : TipoAsientoGenerar.DiarioDetallado;
                    }

                    // All configuration lists loaded above are passed in, so GenerarAsiento needs
                    // no further lookups for them.
                    List<AsientoContable> asientos = GenerarAsiento(monedas, configEmpresa, configTC, configReglaUG, configTMC, configTMP, confCbleValeEmpresa, confCbleImpuestoEmpresa, confCeEmpr, 
                                                                    impuestoIvaEmpr, reglasUG, cierreCaja, apertura, cuentasQueNetean, monedaEmpr, maxDifRedondeoInternoAutomatico, tipoAsientoGenerar, logFile, idDocumentoGenerar, 
                                                                    eliminarAsientosVacios);

                    foreach (AsientoContable asiento in asientos)
                    {
                        // An entry is exported even when it does not balance; only the folder
                        // changes.
                        bool asientoBalancea = asiento.AsientoBalancea();

                        string destinoAsiento = (asientoBalancea ? outputDir : outputDirNoBalancean);

                        string fileName;
                        // The file name depends on the entry type. With IDCierreCaja 57, a daily
                        // entry becomes asiento_<SucursalPath>_<yyyyMMdd>_57.csv. A summarized
                        // entry uses the fixed suffix MES, so entries for the same branch path and
                        // date share one file name.
                        switch (asiento.TipoAsiento)
                        {
                            case TipoAsiento.Diario:
                                fileName = Path.Combine(destinoAsiento, string.Format("asiento_{0}_{1:yyyyMMdd}_{2}.csv", asiento.SucursalPath, asiento.Fecha, asiento.IDCierreCaja));
                                break;
                            case TipoAsiento.DiarioResumido:
                                fileName = Path.Combine(destinoAsiento, string.Format("asiento_{0}_{1:yyyyMMdd}_{2}.csv", asiento.SucursalPath, asiento.Fecha, "MES"));
                                break;
                            // Both document types use the DOC prefix plus IDDocumento, for example
                            // asiento_<SucursalPath>_<yyyyMMdd>_DOC_812.csv for document 812.
                            case TipoAsiento.Documento:
                            case TipoAsiento.DocumentiosDiariosP3:
                                fileName = Path.Combine(destinoAsiento, string.Format("asiento_{0}_{1:yyyyMMdd}_{2}_{3}.csv", asiento.SucursalPath, asiento.Fecha, PREFIX_DOCUMENTO, asiento.IDDocumento));
                                break;
                            case TipoAsiento.AsientoMovManualesP3:
                                fileName = Path.Combine(destinoAsiento, string.Format("asiento_{0}_{1:yyyyMMdd}_{2}_{3}.csv", asiento.SucursalPath, asiento.Fecha, asiento.IDCierreCaja, "MOVS"));
                                break;
                            default:
                                // An unknown type throws inside the try, so the closing is counted
                                // as an error even though files for its earlier entries may
                                // already be written.
                                throw new ErrorDeProgramacionException(StringUtils.FormatString("Case no definido para el Tipo de Asientos {0}", asiento.TipoAsiento));
                        }

                        LogLine(fileName, logFile);
                        asiento.ExportToFile(fileName, fieldSeparator, incluirFiltaRotulos);

                        // C2 formats the difference as currency with two decimals, using the
                        // current culture.
                        LogLine(asientoBalancea ? "- OK - " : StringUtils.FormatString("** NO BALANCEA. Importe Dif: {0:C2}**", asiento.DiferenciaDebeHaber()), logFile);

                        if (!asientoBalancea)
                        {
                            // Unbalanced entries do not make the closing an error; they only add
                            // two lines to the returned message.
                            mensajeERR +=
                                StringUtils.FormatString("NO BALANCEA: Cierre: {0} del {1}. Caja: {2}. ID [{3}] [{4} {5}] \n", cierreCaja.Caja.Sucursal.Nombre, cierreCaja.Fecha,
                                                         cierreCaja.Caja.NombreCaja, cierreCaja.IDArqueoCaja, asiento.TipoAsiento, asiento.IDDocumento);
                            mensajeERR +=
                                StringUtils.FormatString("   Asiento {0} NO Balancea\n", fileName);
                        }
                    }

                    // The export date is stamped only after all of the closing's entries are
                    // written, and it is stamped even if some entries do not balance.
                    if (actualizarFechaPasajeContabilidad)
                    {
                        cierreCaja.FechaPasajeContabilidad = DateTime.Now;
                        Context.ApplyChanges(cierreCaja);
                        // Saving per closing keeps earlier closings marked as exported when a
                        // later one fails.
                        Context.SaveChanges();
                    }
                    // An unbalanced closing still counts as exported.
                    cierresExportados++;
                }
                catch (Exception ex)
                {
                    cierresConErrores++;
                    LogLine(StringUtils.FormatString("Error Procesando el Cierre: {0} del {1}. Caja: {2}. ID [{3}] \n{4}\n", cierreCaja.Caja.Sucursal.Nombre, cierreCaja.Fecha, cierreCaja.Caja.NombreCaja, cierreCaja.IDArqueoCaja, ex.Message), logFile);
                    mensajeERR +=
                       StringUtils.FormatString("Error Procesando el Cierre: {0} del {1}. Caja: {2}. ID [{3}] \n   {4}\n", cierreCaja.Caja.Sucursal.Nombre, cierreCaja.Fecha, cierreCaja.Caja.NombreCaja, cierreCaja.IDArqueoCaja, ex.Message);
                    // Business exceptions log only their message, while any other exception also
                    // logs its stack trace.
                    if (!(ex is Commons.Exceptions.BusinessException))
                        LogLine(ex.StackTrace, logFile);
                    LogLine("\n", logFile);
                }
            }

            // Item1 is closings exported, Item2 is closings that failed, and Item3 holds the
            // unbalanced and error lines in processing order.
            return new Tuple<int, int, string>(cierresExportados, cierresConErrores, mensajeERR);
        }
        #endregion
    }
}
