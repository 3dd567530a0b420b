/*
 * Exposes business-layer entry points for stock queries, cash-register counts, edits to invoices,
 * receipts and documents, currency rates, printer mapping, form numbering and permission checks.
 * Read methods that take an optional QueryHelper get their context from GetContext(qHelper) and
 * pass both to DisposeIfNeeded in a finally block. The remaining methods open a fresh context in a
 * using block, and the ones that write call SaveChanges inside it. Most methods build a manager
 * from the context plus this facade's CallerUser, Empresa and Sucursal and forward to it; the
 * others edit one entity directly. Every exception except in GetCantidadActualEnSucursales is
 * routed through BLExceptionHandler.HandleException, and whatever it returns is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using MileLio.Common.BL.Model;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Interfaces;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.EntityClient;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {

        #region StockCommonMgr

        /// <summary>
        /// Overload keyed by plain product IDs; the three filters go to StockCommonMgr unchanged,
        /// and the manager is scoped by this facade's CallerUser, Empresa and Sucursal.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUsEmpresa(List<long> idsProductos, List<long> idsSucursales, bool calcularStockTeorico, QueryHelper qHelper = null)
        {
            // GetContext runs before the try, so a failure here reaches the caller without passing
            // through BLExceptionHandler and without DisposeIfNeeded.
            var context = GetContext(qHelper);
            try
            {
                var mgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUsEmpresa(idsProductos, idsSucursales, calcularStockTeorico);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// Virtual overload keyed by SKU selections; every optional argument is forwarded, but
        /// callers cannot choose the manager's fourth argument.
        /// </summary>
        public virtual List<ConsultaStock> GetConsultaStockSKUsEmpresa(List<SKUEmpresaSelectionData> skusEmpresa, List<long> idsSucursales, bool calcularStockTeorico, DateTime? fechaDesde = null, DateTime? fechaHasta = null, bool ignoreStockZero = false, bool usarFechaHastaComoColumnaStockEnDeposito = false, QueryHelper qHelper = null, bool paraoms = false, EntityID<OrdenWeb> IDOrdenWebNoTomar = null)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                // The literal false sits between calcularStockTeorico and fechaDesde; the
                // positional order must match the manager's signature or values land in the wrong
                // parameters.
                return mgr.GetConsultaStockSKUsEmpresa(skusEmpresa, idsSucursales, calcularStockTeorico, false, fechaDesde, fechaHasta, ignoreStockZero, usarFechaHastaComoColumnaStockEnDeposito, paraoms, IDOrdenWebNoTomar);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// The nullable origin, destination and date filters are forwarded as given;
        /// includeConfirmado is passed straight through to the manager.
        /// </summary>
        public List<SKUsARecibirSelectionData> GetSKUsPendientesRecibir(long? idSucursalOrigen, long? idSucursalDestio, DateTime? fechaDesde, bool includeConfirmado, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.GetSKUsPendientesRecibir(idSucursalOrigen, idSucursalDestio, fechaDesde, includeConfirmado);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// Dado un producto, me devuelve el stock que hay actualmente en cada sucursal
        /// </summary>
        public Dictionary<Sucursal,int> GetCantidadActualEnSucursales(long idSkuEmpresa, QueryHelper qHelper = null)
        {
            // Starts empty so a SKU with no summary rows returns an empty dictionary rather than
            // null.
            var result = new Dictionary<Sucursal,int>();
            // As in the other query methods, the context is released through DisposeIfNeeded.
            var context = GetContext(qHelper);
            // This try has no catch, so query errors propagate raw instead of through
            // BLExceptionHandler, though DisposeIfNeeded still runs.
            try
            {
                // Inner join of the SKU's ResumenStockActual rows with Sucursal on IDSucursal, so
                // branches without a summary row are absent; e.g. rows for branches 1 and 2 with
                // CantActual 5 and 3 give {branch1: 5, branch2: 3}. ToDictionary throws if two
                // rows produce the same Sucursal key.
                result = context.EmptyResumenStockActualSet.Where(x => x.IDSKUEmpresa == idSkuEmpresa).Join(context.EmptySucursalSet, resact => resact.IDSucursal, suc => suc.IDSucursal,
                                                                                (resact, suc) => new { Cantidad = (int)resact.CantActual, Sucursal = suc }).ToDictionary(z => z.Sucursal, z => z.Cantidad);
            }
            finally { DisposeIfNeeded(qHelper, context); }
            // Returned after the finally block has already handed the context to DisposeIfNeeded.
            return result;
        }
        /// <summary>
        /// Returns what the manager finds as the last stock close of the given deposit; includeSKUs
        /// is forwarded unchanged.
        /// </summary>
        public StockCierre GetUltimoCierreStock(long idDeposito, bool includeSKUs, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new StockCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.GetUltimoCierreStock(idDeposito, includeSKUs);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }
        #endregion StockCommonMgr


        #region FacturacionCommonMgr
        /// <summary>
        /// Uses its own new context and never calls SaveChanges, so changes the manager leaves
        /// pending in the context are not saved here.
        /// </summary>
        public void PrintCierreZEPL(EntityID<ArqueoCaja> idArqueo, string nombreImpresoraSistema)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    mgr.PrintCierreZEPL(idArqueo, nombreImpresoraSistema);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Unlike the neighbouring queries, qHelper has no default and must be passed, though null
        /// still goes to GetContext.
        /// </summary>
        public ArqueoCaja GetUltimoCierreCaja(QueryHelper qHelper)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);

                // Checked before querying: a POS without CajaAcumula raises BusinessException,
                // which the catch below passes through HandleException.
                if (this.Pos.CajaAcumula == null)
                    throw new BusinessException(ExceptionsMsgs.PosWithoutCaja);
                
                // DateTime.Now (local time) is the cutoff, so the search is for the latest Cierre
                // count of the POS's cash box before this moment.
                return mgr.GetUltimoArqueoCajaAntesDeFecha(TipoArqueo.Cierre, this.Pos.CajaAcumula.GetEntityID(), DateTime.Now);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// All filters, including the optional isForEntregaCaja flag, go to FacturacionCommonMgr
        /// unchanged; how nulls among them are treated is up to the manager.
        /// </summary>
        public List<ArqueoCajaSelectionData> GetArqueosCaja(EntityID<ArqueoCaja> id, Sucursal sucursal, Caja caja, DateTime fechaDesde, DateTime fechaHasta, Usuario usuario, TipoArqueo? tipo,
            bool isForEntregaCaja = false, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.GetArqueosCaja(id, sucursal, caja, fechaDesde, fechaHasta, usuario, tipo, isForEntregaCaja);

            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }


        /// <summary>
        /// Given an opening count's ID, returns whatever closing count the manager pairs with it.
        /// </summary>
        public ArqueoCaja GetCierreCajaByAperturaCaja(EntityID<ArqueoCaja> arqueoID, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);

            try
            {
                var mgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.GetCierreCajaByAperturaCaja(arqueoID);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// The manager changes the audit state and comments; the facade saves. SaveChanges runs
        /// only after the manager returns, so an exception there leaves nothing written.
        /// </summary>
        public void AuditarArqueoCaja(EntityID<ArqueoCaja> arqueoID, EstadoAuditoria nuevoEstado, String comentarios)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var facCommonMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    facCommonMgr.AuditarArqueoCaja(arqueoID, nuevoEstado, comentarios);
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Same pattern as AuditarArqueoCaja: the manager applies the new date and time, and this
        /// method commits them in one SaveChanges.
        /// </summary>
        public void UpdateMovimientoCaja(EntityID<MovimientoCaja> IDMovimientoCaja, DateTime FechaHoraMovimiento)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var facCommonMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    facCommonMgr.UpdateMovimientoCaja(IDMovimientoCaja, FechaHoraMovimiento);
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// The null check sits inside the try, so the ArgumentNullException is also routed through
        /// HandleException.
        /// </summary>
        public void ModificarObservacionesFactura(EntityID<Factura> idFactura, string obs)
        {
            try
            {
                if (idFactura == null) throw new ArgumentNullException("idFactura");

                using (var context = CreateNewContext())
                {
                    // Looks up by IDDocumento with FirstOrDefault; a missing row becomes
                    // EntityNotFoundException rather than a null dereference.
                    Factura fac = context.EmptyFacturaSet.Where(x => x.IDDocumento == idFactura.ID).FirstOrDefault();
                    if (fac == null) throw new EntityNotFoundException(typeof(Factura), idFactura.ID);

                    // Only Observaciones is changed; a null obs is written as given.
                    fac.Observaciones = obs;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// vendedor has no null check, so it must be non-null because vendedor.ID is read directly;
        /// only IDVendedor is changed.
        /// </summary>
        public void ModificarVendedor(EntityID<Factura> idFactura, Usuario vendedor)
        {
            try
            {
                if (idFactura == null) throw new ArgumentNullException("idFactura");
                using (var context = CreateNewContext())
                {
                    Factura fac = context.EmptyFacturaSet.Where(x => x.IDDocumento == idFactura.ID).FirstOrDefault();
                    if (fac == null) throw new EntityNotFoundException(typeof(Factura), idFactura.ID);
                    fac.IDVendedor = vendedor.ID;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Looks up the document's CFE_DATA row, not the Factura itself, by the invoice's document
        /// ID.
        /// </summary>
        public void RechazarEFactura(EntityID<Factura> idFactura)
        {
            try
            {
                if (idFactura == null) throw new ArgumentNullException("idFactura");

                using (var context = CreateNewContext())
                {
                    CFEData doc = context.EmptyCFE_DATA.Where(x => x.IDDocumento == idFactura.ID).FirstOrDefault();
                    // A missing CFE row is reported as a missing Factura with the given ID.
                    if (doc == null) throw new EntityNotFoundException(typeof(Factura), idFactura.ID);

                    // Only the CFE state is set to Rechazado; the Factura row itself is not
                    // touched.
                    doc.Estado = EstadoCFE.Rechazado;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Same lookup and save pattern as ModificarObservacionesFactura, writing Mensaje instead.
        /// </summary>
        public void ModificarMensajeFactura(EntityID<Factura> idFactura, string mensaje)
        {
            try
            {
                if (idFactura == null) throw new ArgumentNullException("idFactura");

                using (var context = CreateNewContext())
                {
                    Factura fac = context.EmptyFacturaSet.Where(x => x.IDDocumento == idFactura.ID).FirstOrDefault();
                    if (fac == null) throw new EntityNotFoundException(typeof(Factura), idFactura.ID);

                    fac.Mensaje = mensaje;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Reads ReporteLayoutSet keyed by IDReporteLayout, not one of the Empty document sets used
        /// by the other edit methods.
        /// </summary>
        public void ModificarNombreReporte(EntityID<ReporteLayout> idReporte, string nombreAModificar)
        {
            try
            {
                if (idReporte == null) throw new ArgumentNullException("idReporte");
                using (var context = CreateNewContext())
                {
                    var rep1 = context.ReporteLayoutSet.Where(x => x.IDReporteLayout == idReporte.ID).FirstOrDefault();
                    if (rep1 == null) throw new EntityNotFoundException(typeof(ReporteLayout), idReporte.ID);
                    rep1.Nombre = nombreAModificar;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Purchase-invoice counterpart of ModificarObservacionesFactura, looked up in
        /// EmptyFacturaCompraSet.
        /// </summary>
        public void ModificarObservacionesFacturaCompra(EntityID<FacturaCompra> idFactura, string obs)
        {
            try
            {
                if (idFactura == null) throw new ArgumentNullException("idFactura");

                using (var context = CreateNewContext())
                {
                    FacturaCompra fac = context.EmptyFacturaCompraSet.Where(x => x.IDDocumento == idFactura.ID).FirstOrDefault();
                    if (fac == null) throw new EntityNotFoundException(typeof(FacturaCompra), idFactura.ID);

                    fac.Observaciones = obs;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Receipt counterpart, looked up in EmptyReciboSet by IDDocumento.
        /// </summary>
        public void ModificarObservacionesRecibo(EntityID<Recibo> idRecibo, string obs)
        {
            try
            {
                if (idRecibo == null) throw new ArgumentNullException("idRecibo");

                using (var context = CreateNewContext())
                {
                    Recibo rec = context.EmptyReciboSet.Where(x => x.IDDocumento == idRecibo.ID).FirstOrDefault();
                    if (rec == null) throw new EntityNotFoundException(typeof(Recibo), idRecibo.ID);

                    rec.Observaciones = obs;
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Works on the base Documento set, so it applies to any document type with that ID.
        /// </summary>
        public void ModificarNroDocumento(EntityID<Documento> idDocumento, string serie, long nro)
        {
            try
            {
                if (idDocumento == null) throw new ArgumentNullException("idDocumento");

                using (var context = CreateNewContext())
                {
                    Documento doc = context.EmptyDocumentoSet.Where(x => x.IDDocumento == idDocumento.ID).FirstOrDefault();
                    if (doc == null) throw new EntityNotFoundException(typeof(Documento), idDocumento.ID);
                    // Series and number are set together and saved in one SaveChanges; no
                    // uniqueness check on the pair is made here.
                    doc.SerieInterna = serie;
                    doc.NumeroInterno = nro;

                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }

        }

        /// <summary>
        /// Returns the manager's pair of opening count ID and its date for the given POS; a null
        /// POS is rejected before any context is created.
        /// </summary>
        public Tuple<EntityID<ArqueoCaja>, DateTime> GetAperturaCajaActual(POS POS )
        {
            try
            {
                if (POS == null) throw new ArgumentNullException("POS");
                using (var context = CreateNewContext())
                {
                    FacturacionCommonMgr fMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return fMgr.GetAperturaCajaActual(POS);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Passes -1 as the branch ID when the facade has no Sucursal; the meaning of that value is
        /// left to the manager.
        /// </summary>
        public List<MonedaCotizacion> GetCotizacionesActuales()
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var fMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return fMgr.GetCotizacionesActuales(Sucursal != null ? Sucursal.IDSucursal : -1);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Sucursal has no null check here and must be set, because Sucursal.GetEntityID() is
        /// called directly.
        /// </summary>
        public MonedaCotizacion GetCotizacionMoneda(EntityID<Moneda> moneda, DateTime fechaConversion)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var fMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return fMgr.GetCotizacionMoneda(Sucursal.GetEntityID(), moneda, fechaConversion);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Delegates with a fixed currency ID rather than one supplied by the caller.
        /// </summary>
        public CotizacionInterbancaria GetCotizacionInterbancariaUSD(DateTime fechaConversion)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var fMgr = new FacturacionCommonMgr(context, CallerUser, Empresa, Sucursal);

                    // The fixed currency ID 3L is built here; changing it changes which currency's
                    // rate is requested.
                    var dolar = new EntityID<Moneda>(3L);

                    // The third argument false is fixed by this method and forwarded with the
                    // caller's date.
                    return fMgr.GetCotizacionInterbancaria(dolar, fechaConversion, false);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        #endregion FacturacionCommonMgr

        #region ConfiguracionCommonMgr
        /// <summary>
        /// Se utiliza para guardar la configuración de las impresoras de una terminal
        /// </summary>
        public void SaveMapeoImpresoraLocal(List<MapeoImpresoraLocal> mapa, EntityID<POS> idPos)
        {
            // The facade never calls SaveChanges here, so saving the mapping rests with
            // ConfiguracionCommonMgr.
            try
            {
                using (var context = CreateNewContext())
                {
                    var configuracionMgr = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    // The list and POS ID are forwarded without checks in this method.
                    configuracionMgr.SaveMapeoImpresoraLocal(mapa, idPos);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Obtiene la lista de impresoras instladas en el punto de venta (Manager Print)
        /// </summary>
        public List<MapeoImpresoraLocal> GetMapeoImpresoraLocal(EntityID<POS> idPos, EntityID<Sucursal> idSucursal = null)
        {
            // idSucursal defaults to null and is forwarded as is alongside the POS ID.
            try
            {
                using (var context = CreateNewContext())
                {
                    var configuracionMgr = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return configuracionMgr.GetMapeoImpresoraLocal(idPos, idSucursal);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// mapa is optional; the manager receives null when it is omitted and returns the resulting
        /// mapping list.
        /// </summary>
        public List<MapeoImpresoraLocal> CheckConfiguracionImpresoras(EntityID<POS> idPos, List<MapeoImpresoraLocal> mapa = null)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var configuracionMgr = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return configuracionMgr.CheckConfiguracionImpresoras(idPos, mapa);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion ConfiguracionCommonMgr


        #region DocumentoCommonMgr
        /// <summary>
        /// Persists an entity the caller built, with no manager involved.
        /// </summary>
        public void SaveFormularioNumerador(FormularioNumerador e)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    // ApplyChanges attaches e with its tracked state before saving.
                    context.ApplyChanges(e);
                    context.SaveChanges();
                    // AcceptChanges runs only after a successful SaveChanges, so if saving throws,
                    // e keeps its pending changes and can be resubmitted.
                    e.AcceptChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex, e); }
        }

        /// <summary>
        /// Voids the preprinted range numeroPreImpresoDesde to NumeroPreImpresoHasta; every
        /// argument goes to the manager, then one SaveChanges commits it all.
        /// </summary>
        public void AnularFormulario(DateTime fecha, string seriePreImpresa, Int64 numeroPreImpresoDesde, Int64 NumeroPreImpresoHasta,
                                        EntityID<MotivoReimpresionDocumento> motivo, EntityID<FormularioNumerador> formulario, EntityID<POS> pos, string comentarios,
                                        EntityID<ArqueoCaja> aperturaCaja, bool useGivenApertura, bool llamarInterfazShopping)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    mgr.AnularFormulario(fecha, seriePreImpresa, numeroPreImpresoDesde, NumeroPreImpresoHasta, motivo, formulario, pos, comentarios, aperturaCaja, useGivenApertura, llamarInterfazShopping);
                    // Runs after the manager returns; an exception from the manager skips it and
                    // nothing is saved.
                    context.SaveChanges();
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Finds the form numerator for a preprinted series and number; no SaveChanges, read only.
        /// </summary>
        public FormularioNumerador GetFormularioNumerador(string seriePreImpresa, Int64 numeroPreImpreso)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.GetFormularioNumerador(seriePreImpresa, numeroPreImpreso);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }


        /// <summary>
        /// The nullable filters are forwarded as given to DocumentoCommonMgr.
        /// </summary>
        public List<ReimprecionDocumentosSelectionData> GetReimprecionesdocumentos(DateTime? fechaDesde, DateTime? fechaHasta, long? idSucursal, long? idPOS, long? idTipoDoc)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.GetReimprecionesdocumentos(fechaDesde, fechaHasta, idSucursal, idPOS, idTipoDoc);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        #endregion DocumentoCommonMgr


        #region AnulacionesCommonMgr
        /// <summary>
        /// Although in its own region, the query goes through DocumentoCommonMgr.
        /// </summary>
        public List<AnulacionFormularioSelectionData> GetAnulacionesFormularios(DateTime? fechaDesde, DateTime? fechaHasta, EntityID<Sucursal> sucursalID, EntityID<POS> posID)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.GetAnulacionesFormularios(fechaDesde, fechaHasta, sucursalID, posID);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }
        #endregion AnulacionesCommonMgr

        #region SeguridadCommonMgr
        /// <summary>
        /// Checks one named permission for the user ID; both true flags are fixed by the facade and
        /// callers cannot change them.
        /// </summary>
        public bool UsuarioTienePermiso(string nombrePermiso, ISTEntity entidadFisica, long idUsuario, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                var mgr = new SeguridadCommonMgr(context, CallerUser, Empresa, Sucursal);
                return mgr.UsuarioTienePermiso(nombrePermiso, entidadFisica, true, true, idUsuario);
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        /// <summary>
        /// Checks against a permission list the caller supplies instead of a user ID, in a fresh
        /// context.
        /// </summary>
        public bool UsuarioTienePermiso(string nombrePermiso, ISTEntity entidadFisica, List<PermisoFuncionUsuario> permisos)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.UsuarioTienePermiso(nombrePermiso, entidadFisica, true, true, permisos);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Batch form: returns one name/result pair per requested permission, as built by the
        /// manager.
        /// </summary>
        public List<KeyValuePair<string, bool>> UsuarioTienePermisos(List<string> nombresPermisos, ISTEntity entidadFisica, List<PermisoFuncionUsuario> permisos)
        {
            try
            {
                using (var context = CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.UsuarioTienePermisos(nombresPermisos, entidadFisica, true, true, permisos);
                }
            }
            catch (Exception ex) { throw BLExceptionHandler.HandleException(ex); }

        }
        #endregion SeguridadCommonMgr
    }
}
