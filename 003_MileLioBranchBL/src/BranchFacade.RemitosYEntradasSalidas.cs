/*
 * Handles branch-level work: checking and invoicing remitos, recording staff entry and exit
 * registrations, and building print previews as XtraReport objects. Apart from the static
 * GetXtraReport, every public method catches any exception and rethrows whatever
 * BLExceptionHandler.HandleException returns. Methods that write open their own context with
 * CreateNewContext, hand the work to a manager built with CallerUser and Sucursal, and only then
 * call ctx.SaveChanges. Read methods take their context from GetContext(qHelper), so a caller can
 * share one, and release it through DisposeIfNeeded in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using MileLio.Entities;
using MileLio.Commons.Interfaces;
using MileLio.Common.BL.Model;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;
using System.Transactions;
using DevExpress.XtraReports.UI;
using MileLio.Reports;
using System.Net.NetworkInformation;

namespace MileLio.Branch.BL
{
    /// <summary>
    /// BranchFacade
    /// </summary>
    public partial class BranchFacade : CommonFacade
    {
        #region Methods

        #region Facturar Remito

        /// <summary>
        /// Returns a list of message strings in which each header line is followed by its detail
        /// lines. An empty list means neither check found a problem, and the method writes nothing.
        /// </summary>
        public List<string> GetErrorsForFacturarRemitos(List<EntityID<Remito>> remitos, bool UtilizarTerminoEsp)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    List<string> errors = new List<string>();
                    // Reduces the EntityID wrappers to plain ids so that Contains can be used
                    // inside the LINQ-to-Entities queries below.
                    List<long> remitosIds = remitos.Select(x => x.ID).ToList();

                    // When the caller supplies a specific payment term, the check for a missing
                    // default term is skipped, since the header message offers giving that term as
                    // the alternative.
                    if (!UtilizarTerminoEsp)
                    {
                        //Clientes mayoristas sin Término de Pago
                        var clienteMayoristas = ctx.EmptyRemitoSet.Where(x => remitosIds.Contains(x.IDDocumento) && x.Cliente is ClienteMayorista).Select(x => x.Cliente).ToList().Select(x => x as ClienteMayorista).ToList();
                        // The clients were already loaded by the ToList above, so this filter runs
                        // in memory on IDTerminoPagoDefault and keeps only client names for the
                        // message.
                        var mayotiristasSinTerminosPago = clienteMayoristas.Where(x => !x.IDTerminoPagoDefault.HasValue).Select(x => x.Nombre).ToList();
                        if (mayotiristasSinTerminosPago.Any())
                        {
                            errors.Add("Los siguientes clientes no tienen un Término de Pago configurado, edite los clientes o indique el Término de Pago a utilizar.");
                            errors.AddRange(mayotiristasSinTerminosPago);
                        }
                    }

                    //Remitos a sucursales sin configuración
                    var remitosConDepositoDest = ctx.EmptyRemitoSet.Where(x => remitosIds.Contains(x.IDDocumento) && x.IDDepositoDestino != null);
                    // Any selected remito with a destination warehouse is reported, whatever its
                    // client. Only series and number are projected, because those are all the
                    // message needs.
                    var remitosSinConfiguracion = remitosConDepositoDest.Select(x => new { x.SerieInterna, x.NumeroInterno }).ToList();
                    if (remitosSinConfiguracion.Any())
                        errors.Add("No está configurado la emisión de Facturas a Remitos de a Sucursales. Remitos:");
                    // Each detail line is the formatted series and number from
                    // Documento.GetSerieYNumero. When no remito matched, this adds nothing, so the
                    // header and the rows appear together or not at all.
                    errors.AddRange(remitosSinConfiguracion.Select(x => Documento.GetSerieYNumero(x.SerieInterna, x.NumeroInterno)).ToList());

                    return errors;
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        #region V2.0.25

        /// <summary>
        /// Método que factura el remito.
        /// </summary>
        /// <param name="remito">Remito a Facturar</param>
        /// <param name="tipoDocFactura">EntityID del TipoDocumento Factura</param>
        /// <param name="dejarFacturaSuspendida">Indica si se debe dejar suspendida la Factura o Liquidar por Caja</param>
        /// <param name="imprimir">Indica si se debe imprimir el Comprobante en caso de no ser Suspendida</param>
        /// <param name="moneda">Moneda a la que se debe generar el documento</param>
        /// <param name="listaPrecios">Lista de Precio con la que se debe facturar</param>
        /// <param name="promocionesAAplicar">Promociones a aplicar</param>
        /// <param name="terminoPago">Término de Pago a utilizar</param>
        /// <param name="medioPago">TipoMedioPago a usar cuando no es Factura de Contado</param>
        /// <param name="descripcionTermiosPagos">TerminoPago como string</param>
        public void FacturarRemito(EntityID<Remito> remito, EntityID<TipoDocumento> tipoDocFactura, bool dejarFacturaSuspendida, bool imprimir, EntityID<Moneda> moneda, EntityID<ListaPrecio> listaPrecios, List<PromocionEnGrupo> promocionesAAplicar, EntityID<TerminoPago> terminoPago, EntityID<TipoMedioPago> medioPago, string descripcionTermiosPagos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // FacturacionMgr does all the invoicing against this context and returns the
                    // resulting Factura, suspended or not according to dejarFacturaSuspendida.
                    Factura facturaResultado = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).FacturarRemito(remito, tipoDocFactura, moneda, listaPrecios, terminoPago, medioPago, dejarFacturaSuspendida, descripcionTermiosPagos, promocionesAAplicar);

                    // Saving happens before printing, so the invoice is already stored when
                    // PrintFacturaPrivate is called with its ID on the same context.
                    ctx.SaveChanges();

                    // A suspended invoice is never printed here, even when imprimir is true.
                    if(imprimir && !facturaResultado.Suspendida)
                    {
                        PrintFacturaPrivate(ctx, facturaResultado.ID, Pos.GetEntityID(), false, null, false, true);
                    }
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }
        #endregion

        #endregion

        #region Entradas y Salidas

        /// <summary>
        /// Reads the latest registration for the user, limited to the current branch. If qHelper
        /// supplies the context, DisposeIfNeeded decides whether it is released.
        /// </summary>
        public EntradaSalida GetUltimoRegistroEntradaSalida(EntityID<Usuario> usuario, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetUltimoRegistroEntradaSalida(usuario, Sucursal.GetEntityID());
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /// <summary>
        /// cantidadRegistros is passed to the manager unchanged, without any range check at this
        /// level, and the query is limited to the current branch.
        /// </summary>
        public List<EntradaSalida> GetUltimosRegistrosEntradaSalida(EntityID<Usuario> usuario, int cantidadRegistros, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetUltimosRegistrosEntradaSalida(usuario, Sucursal.GetEntityID(), cantidadRegistros);
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /// <summary>
        /// Obtiene las entradas/salidas pendientes de salida.
        /// </summary>
        /// <param name="qHelper">Helper de contexto.</param>
        public List<EntradaSalida> GetEntradasSalidasActivasSucursal(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Limits the lookup to the facade's current branch by building its EntityID from
                // Sucursal.ID.
                return mgr.GetEntradasSalidasActivas(new EntityID<Sucursal>(Sucursal.ID));
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        /// <summary>
        /// Records an entry at the current branch for the given employee type. The manager receives
        /// null in the slot after horaEntrada, and nothing is stored until SaveChanges runs after
        /// the manager call.
        /// </summary>
        public void SaveEntrada(EntityID<Usuario> usuario, DateTime horaEntrada, EntityID<TipoEmpleado> IDTipoEmpleado, string ComentariosRegistro)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveEntradaSalida(usuario, Sucursal.GetEntityID(), horaEntrada, null, IDTipoEmpleado, ComentariosRegistro, true);
                    ctx.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        /// <summary>
        /// Closes an existing registration identified by registroEntrada with the given time and
        /// comments, committed by SaveChanges only when the manager call succeeds.
        /// </summary>
        public void SaveSalida(EntityID<EntradaSalida> registroEntrada, DateTime horaSalida, string ComentariosRegistro)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.SaveSalida(registroEntrada, horaSalida, ComentariosRegistro);
                    ctx.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        /// <summary>
        /// Differs from EliminarSalida only in which manager method it calls. Both commit with
        /// SaveChanges on a context of their own.
        /// </summary>
        public void EliminarEntradaSalida(EntityID<EntradaSalida> registroEntrada)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.EliminarEntradaSalida(registroEntrada);
                    ctx.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        public void EliminarSalida(EntityID<EntradaSalida> registroSalida)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    SeguridadCommonMgr mgr = new SeguridadCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.EliminarSalida(registroSalida);
                    ctx.SaveChanges();
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        #endregion

        #region Preview Impresion

        /// <summary>
        /// Builds a report for a document, but only if the local printer mapping of this POS for
        /// the document's type is set up to print through a report.
        /// </summary>
        public XtraReport DocumentPrintPreview(Documento documento)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // Only the first mapping whose IDTipoDocumento matches the document's type
                    // reference is used.
                    var mapeoImpresora = GetMapeoImpresoraLocal(Pos.GetEntityID()).Where(x => x.IDTipoDocumento == documento.ReferenceID(y => y.TipoDocumento)).FirstOrDefault();
                    // A missing mapping and a mapping with IsImpresionReporte false both end in
                    // the same user-facing exception, which names the document type.
                    if (mapeoImpresora == null||!(bool)mapeoImpresora.IsImpresionReporte)
                        throw new BusinessException(string.Format(ExceptionsMsgs.DocumentoPrintPreview_ReportNotConfigured, documento.TipoDocumento.Nombre), ExceptionType.USER_EXCEPTION);
                    // The layout is looked up through the mapping's IDReporteLayout and handed,
                    // together with the document, to DocumentoCommonMgr, which builds the report.
                    var layout = ctx.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == mapeoImpresora.IDReporteLayout.Value).FirstOrDefault();
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateDocumentReport(layout, documento);
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }

        /// <summary>
        /// Loads the invoice with the related data named in the Include paths, including nested
        /// paths under its lines, then renders it with the layout configured in the OMS parameters.
        /// </summary>
        public XtraReport PreviewFacturaOMS(long iddocumento)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    Factura factura = ctx.EmptyFacturaSet
                                .Include(x => x.Vendedor)
                                .Include(x => x.Empresa)
                                .Include(x => x.Sucursal)
                                .Include(x => x.Lineas)
                                .Include(x => x.TipoDocumento)
                                .Include(x => x.Vendedor.Empleado)
                                .Include(x => x.FidelizacionCliente)
                                .Include(x => x.FidelizacionCliente.TarjetaFidelizacion)
                                .Include(x => x.Moneda)
                                .Include(x => x.POS)
                                .Include(x => x.Cliente)
                                .Include(x => x.Lineas[0].SKUEmpresa.CodigosBarras)
                                .Include(x => x.Lineas[0].SKUEmpresa.ProductoEmpresa.Producto)
                                .Include(x => x.Lineas[0].SKUEmpresa.SKU.Talle)
                                .Include(x => x.CFEData)
                                .Where(x => x.IDDocumento == iddocumento).FirstOrDefault();
                    // The OMS parameters decide which layout is used, independent of any printer
                    // mapping.
                    var parametros = GetParametrosOMS();

                    // The as long? conversion gives null whenever IDReporte is not a long, and
                    // that case is handled by the fallback below.
                    var idreporte = parametros.IDReporte as long?;


                    // Example: with IDReporte missing, idreporte is null and the query looks for
                    // layout ID 0. Unless such a layout exists, layout is null and the user
                    // exception below is thrown.
                    var layout = ctx.EmptyReporteLayoutSet.Where(x => x.IDReporteLayout == (idreporte ?? 0) ).FirstOrDefault();

                    if(layout == null)
                    {
                        throw new BusinessException("El reporte de impresión para OMS no está correctamente configurado", ExceptionType.USER_EXCEPTION);
                    }
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateDocumentReport(layout, factura);
                }
            }
            catch (Exception exc)
            {
                throw BLExceptionHandler.HandleException(exc);
            }
        }


        /// <summary>
        /// Turns an IReporteLayout into a usable report. Null gives null, an object that already is
        /// an XtraReport is returned as it is, a ReporteLayout is built from its Layout text, and
        /// any other type raises ErrorDeProgramacionException.
        /// </summary>
        public static DevExpress.XtraReports.UI.XtraReport GetXtraReport(IReporteLayout selectedReport)
        {
            string paramTipo = "<TypeName>";
            string paramFinTipo = "</TypeName>";

            string nameSpace = "Milelio.Reports";
            DevExpress.XtraReports.UI.XtraReport result = null;
            if (selectedReport == null)
                return null;

            // Si devuelve un XtraReport es porque las columnas están preasignadas
            if (selectedReport is DevExpress.XtraReports.UI.XtraReport)
                return (DevExpress.XtraReports.UI.XtraReport)selectedReport;

            // Si seleccionó un layout específico
            if (selectedReport is ReporteLayout)
            {

                string className = null;

                // Busco por el indicador del nombre del Typo del reporte
                int index = ((ReporteLayout)selectedReport).Layout.IndexOf(paramTipo);
                // The test is index > 0, not >= 0, so a layout whose text begins exactly with
                // "<TypeName>" is handled by the XML branch below.
                if (index > 0)
                {
                    // Worked example: for a layout holding "<TypeName>Foo</TypeName>", the text
                    // after the opening tag is "Foo</TypeName>...", and cutting at the closing tag
                    // leaves "Foo", which becomes "Foo,Milelio.Reports".
                    className = ((ReporteLayout)selectedReport).Layout.Substring(index + paramTipo.Length);
                    // This assumes the closing tag follows the opening one. If it is absent, index
                    // is -1 and the Substring call below throws ArgumentOutOfRangeException.
                    index = className.IndexOf(paramFinTipo);
                    className = className.Substring(0, index);
                    // Type.GetType reads the text after the comma as the name of the assembly to
                    // load the type from.
                    className = className + "," + nameSpace;

                    if (StringUtils.IsNullOrWhiteSpace(className))
                        return null;

                    // With throwOnError set to true, a name that cannot be resolved throws instead
                    // of returning null.
                    Type type = Type.GetType(className, true);
                    // The resolved type needs a public parameterless constructor, which is looked
                    // up here and invoked next.
                    var cons = type.GetConstructor(new Type[] { });
                    result = cons.Invoke(new object[] { }) as XtraReport;
                    // The full layout text, tag included, is then loaded into the new instance.
                    ReportsUtils.LoadLayout(((ReporteLayout)selectedReport).Layout, result);
                }
                else // No lo encontró lo busco por xml
                {
                    // Without the tag, a plain XtraReport is created and filled from the layout
                    // treated as XML.
                    result = new DevExpress.XtraReports.UI.XtraReport();
                    ReportsUtils.LoadLayoutFromXml(((ReporteLayout)selectedReport).Layout, result);

                }
                return result;
            }

            // Reached only by an IReporteLayout that is neither an XtraReport nor a ReporteLayout.
            // The message names its runtime type.
            throw new ErrorDeProgramacionException(StringUtils.FormatString("No se puede convertir el tipo {0} a XtraReport", selectedReport.GetType().Name));
        }
        #endregion

        #endregion
    }
}
