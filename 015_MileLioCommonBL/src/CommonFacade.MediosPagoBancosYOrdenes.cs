/*
 * Exposes business operations for saving import formats and accounting configuration, reading
 * payment-method and cash-movement types, maintaining banks, renumbering printed forms, and
 * querying stock orders. Readers either take a context from GetContext with the caller's
 * QueryHelper and release it in finally through DisposeIfNeeded, or open their own context with
 * CreateNewContext inside a using block. Writes follow the same order: ApplyChanges, then
 * SaveChanges, then AcceptChanges on the entities. Every method catches any exception and throws
 * whatever BLExceptionHandler.HandleException returns, so callers see handled exceptions rather
 * than raw data-layer ones.
 */
using System;
using System.Collections.Generic;
using MileLio.Entities;
using MileLio.Common.BL.Utils;
using MileLio.Entities.Utils;
using MileLio.Reports;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using Azure.Storage.Blobs;
using System.Data.Common;
using MileLio.Commons;
using System.Data.Objects;
using System.Runtime.ExceptionServices;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Persists one import format in a fresh context. AcceptChanges runs only after SaveChanges
        /// succeeds, so on failure the entity keeps its pending change state and can be saved
        /// again; the entity is also passed to the exception handler.
        /// </summary>
        public void SaveDataImportFormat(DataImportFormat e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();

                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }
        /// <summary>
        /// Applies every configuration entity to one context and commits them with a single
        /// SaveChanges, so they are stored together or not at all. Empty lists add nothing; a null
        /// list makes its ForEach throw, and that exception goes through the handler like any
        /// other.
        /// </summary>
        public void SaveConfiguracionContable(ConfiguracionContableEmpresa configEmpresa, List<ConfiguracionContableUnidadGestion> configUG, 
            List<ImpuestoEmpresa> configImpuestos, List<ConfiguracionContableTarjetaCredito> configTC, List<TipoMovimientoCajaEmpresa> configMovCaja, 
            List<TipoMedioPagoEmpresa> configMPago, List<ConfiguracionContableVale> configV, List<ConfContableEmpresaGen> configCGGral,
            List<Sucursal> sucursales)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(configEmpresa);
                    configUG.ForEach(x => ctx.ApplyChanges(x));
                    configImpuestos.ForEach(x => ctx.ApplyChanges(x));
                    configTC.ForEach(x => ctx.ApplyChanges(x));
                    configMovCaja.ForEach(x => ctx.ApplyChanges(x));
                    configMPago.ForEach(x => ctx.ApplyChanges(x));
                    configV.ForEach(x => ctx.ApplyChanges(x));
                    configCGGral.ForEach(x => ctx.ApplyChanges(x));
                    sucursales.ForEach(x => ctx.ApplyChanges(x));
                    
                    ctx.SaveChanges();

                    // Change tracking is reset only after the save has succeeded, so a failed save
                    // leaves every entity still marked with its pending changes.
                    configEmpresa.AcceptChanges();
                    configUG.ForEach(x => x.AcceptChanges());
                    configImpuestos.ForEach(x => x.AcceptChanges());
                    configTC.ForEach(x => x.AcceptChanges());
                    configMovCaja.ForEach(x => x.AcceptChanges());
                    configMPago.ForEach(x => x.AcceptChanges());
                    configV.ForEach(x => x.AcceptChanges());
                    configCGGral.ForEach(x => x.AcceptChanges());
                    sucursales.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #region Acceso a datos comunes
        /// <summary>
        /// The context comes from the caller's qHelper and the same qHelper is handed to
        /// DisposeIfNeeded in finally, so the release step runs whether the lookup returns or
        /// throws; the lookup itself belongs to FacturacionCommonMgr, built with the current user,
        /// company and branch.
        /// </summary>
        public TipoMedioPago GetTipoMedioPagoEfectivo(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper); 
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMedioPagoEfectivo();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        /// <summary>
        /// Uses the same context handling as the cash lookup above, delegating to
        /// FacturacionCommonMgr.GetTipoMedioPagoCheque.
        /// </summary>
        public TipoMedioPago GetTipoMedioPagoCheque(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMedioPagoCheque();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        public TipoMedioPago GetTipoMedioPagoTarjetaCredito(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMedioPagoTarjetaCredito();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        public TipoMedioPago GetTipoMedioPagoTarjetaFidelizacion(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMedioPagoTarjetaFidelizacion();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        public TipoMedioPago GetTipoMedioPagoVale(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMedioPagoVale();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        /// <summary>
        /// Unlike the single-type getters, this returns a list taken unchanged from
        /// FacturacionCommonMgr.GetTiposMediosPagoExternos.
        /// </summary>
        public List<TipoMedioPago> GetTiposMediosPagoExternos(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTiposMediosPagoExternos();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        /// <summary>
        /// Cash movement types are read through FacturacionCommonMgr with the same GetContext and
        /// DisposeIfNeeded pairing as the payment-method getters.
        /// </summary>
        public TipoMovimientoCaja GetTipoMovimientoCajaCompensasionMedioPago(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMovimientoCajaCompensasionMedioPago();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        public TipoMovimientoCaja GetTipoMovimientoCajaCompensasionMoneda(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMovimientoCajaCompensasionMoneda();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        public TipoMovimientoCaja GetTipoMovimientoCajaTransferenciaEntreCajas(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                FacturacionCommonMgr facCommonMg = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return facCommonMg.GetTipoMovimientoCajaTransferenciaEntreCajas();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        #endregion
        #region Bancos
        /// <summary>
        /// includeBorrados defaults to false and is passed unchanged to
        /// ConfiguracionCommonMgr.GetBancos, which decides how it filters the list.
        /// </summary>
        public List<Banco> GetBancos(bool includeBorrados = false, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr confCommonMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                return confCommonMgr.GetBancos(includeBorrados);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
        /// <summary>
        /// Same apply, save and accept sequence as SaveDataImportFormat, in a context disposed by
        /// the using block.
        /// </summary>
        public void SaveBanco(Banco e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }
        /// <summary>
        /// Looks the bank up by IDBanco before deleting it. A missing ID raises
        /// EntityNotFoundException, which the surrounding catch passes through the handler like any
        /// other error.
        /// </summary>
        public void DeleteBanco(EntityID<Banco> e)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var obj = ctx.EmptyBancoSet.Where(x => x.IDBanco == e.ID).FirstOrDefault();

                    if (obj == null)
                        throw new EntityNotFoundException(typeof(Banco), e.ID);

                    ctx.DeleteObject(obj);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            { 
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion
        #region Control Formularios
        /// <summary>
        /// Every filter is forwarded unchanged to DocumentoCommonMgr. The list is returned from
        /// inside the using block, so the context is disposed as soon as the method returns.
        /// </summary>
        public List<VWControlFormularios> GetControlFormularios(EntityID<Sucursal> sucursal, EntityID<FormularioNumerador> formulario, DateTime? fechaDesde, DateTime? fechaHasta, 
            string seriePreImp, long? numeroPreImpDesde, long? numeroPreImpHasta)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    DocumentoCommonMgr docMgr = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    return docMgr.GetControlFormularios(sucursal, formulario, fechaDesde, fechaHasta, seriePreImp, numeroPreImpDesde, numeroPreImpHasta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Writes new pre-printed series and numbers onto document forms, updates annulment
        /// timestamps, and deletes removed annulments, all under one database transaction. Each
        /// SaveChanges call runs inside that transaction, and nothing is committed until the final
        /// Commit.
        /// </summary>
        public void RenumararFormularios(List<VWControlFormularios> forms, List<VWControlFormularios> anulacionesRemoved)
        {
            try
            {
                // If both lists are empty there is nothing to write, so no context or transaction
                // is opened.
                if (!forms.Any() && !anulacionesRemoved.Any())
                    return;

                using (var ctx = CreateNewContext())
                {
                    // The connection is opened here so that BeginTransaction below can run on it
                    // and every later SaveChanges uses that same open connection.
                    if (ctx.Connection.State != ConnectionState.Open)
                        ctx.Connection.Open();
                    

                    using (var t = ctx.Connection.BeginTransaction())
                    {
                        if (forms.Any())
                        {
                            // Only rows that refer to normal documents are used here; annulment
                            // rows are handled after the form updates.
                            var formsDocNormalID = forms.Where(x => x.TipoRegistro == TipoRegistroControl.DocumentoNormal).Select(x => x.IDDocFormularioOAnulacion).ToList();
                            var docForms = ctx.EmptyDocumentoFormularioSet.Where(x => formsDocNormalID.Contains(x.IDDocumentoFormulario)).ToList();
                            // Loads the same form rows again, this time with their Documento and
                            // TipoDocumento included, keeping only those whose type mode is not
                            // Pedidos. Only these rows have their document's internal series and
                            // number changed.
                            var docFormsToUpd = ctx.EmptyDocumentoFormularioSet.Include(x => x.Documento.TipoDocumento).Where(x => formsDocNormalID.Contains(x.IDDocumentoFormulario) && x.Documento.TipoDocumento.tModo != (int)ModoTipoDocumento.Pedidos).ToList();


                            foreach (var df in docForms)
                            {
                                // Finds the view row that carries the new numbers for this form;
                                // forms with no match are left alone.
                                var f = forms.Where(x => x.TipoRegistro == TipoRegistroControl.DocumentoNormal && x.IDDocFormularioOAnulacion == df.ID).FirstOrDefault();
                                if (f == null)
                                    continue;

                                df.StartTracking();
                                // Renumerando and the "FACTURA_MANUAL" marker are true only during
                                // the first SaveChanges. The second pass below clears them, so
                                // inside the transaction they are written as set and then as
                                // cleared.
                                df.Renumerando = true;
                                df.SeriePreImp = f.SeriePreImpresa;
                                df.NumeroPreImp = f.NumeroPreImpreso;
                                ctx.ApplyChanges(df);

                                var dfToUpd = docFormsToUpd.Where(x => x.IDDocumentoFormulario == df.ID).FirstOrDefault();
                                if (dfToUpd!=null)
                                {   
                                    var doc = dfToUpd.Documento;
                                    doc.StartTracking();
                                    doc.Renumerando = true;
                                    doc.Dato4 = "FACTURA_MANUAL";
                                    // The document's internal series and number are copied from
                                    // the pre-printed ones. For example, a row with series "A" and
                                    // number 1500 gives both the form and its non-Pedidos document
                                    // A / 1500.
                                    doc.SerieInterna = f.SeriePreImpresa;
                                    doc.NumeroInterno = f.NumeroPreImpreso;

                                    ctx.ApplyChanges(doc);
                                }

                            }

                            // First save: writes the new numbers with the renumbering flags still
                            // set.
                            ctx.SaveChanges();

                            // Documents are accepted after the first save, so the tracking started
                            // in the second pass records only the flag reset.
                            docFormsToUpd.ForEach(x =>
                            {
                                if (x.Documento!= null )
                                { 
                                    x.Documento.AcceptChanges();
                                }
                            });

                            // Second pass: each form is accepted and tracked again, then its
                            // Renumerando flag and its document's flag and Dato4 are cleared. The
                            // second SaveChanges writes only those resets.
                            foreach (var df in docForms)
                            {
                                df.AcceptChanges();
                                df.StartTracking();

                                df.Renumerando = false;
                                ctx.ApplyChanges(df);

                                var dfToUpd = docFormsToUpd.Where(x => x.IDDocumentoFormulario == df.ID).FirstOrDefault();
                                if (dfToUpd != null)
                                {
                                    var doc = dfToUpd.Documento;
                                    doc.StartTracking();

                                    doc.Renumerando = false;
                                    doc.Dato4 = null;
                                    ctx.ApplyChanges(doc);
                                }
                            }

                            ctx.SaveChanges();

                            // Annulment rows from the edited list get their FechaHora replaced by
                            // the row's FechaImpresion. If FechaImpresion has no value, reading
                            // Value throws, and the transaction is never committed.
                            var formsAnulacionesIds = forms.Where(x => x.TipoRegistro == TipoRegistroControl.Anulacion).Select(x => x.IDDocFormularioOAnulacion).ToList();
                            var anulaciones = ctx.EmptyAnulacionFormularioSet.Where(x => formsAnulacionesIds.Contains(x.IDAnulacionFormulario)).ToList();

                            foreach (var a in anulaciones)
                            {
                                var f = forms.Where(x => x.TipoRegistro == TipoRegistroControl.Anulacion && x.IDDocFormularioOAnulacion == a.ID).FirstOrDefault();
                                if (f == null)
                                    continue;

                                a.StartTracking();
                                a.FechaHora = f.FechaImpresion.Value;
                                ctx.ApplyChanges(a);
                            }

                            ctx.SaveChanges();
                        }

                        // Each removed annulment is deleted only if it still exists; IDs that are
                        // not found are skipped, and all deletions are saved together.
                        if (anulacionesRemoved.Any())
                        {
                            foreach (var anulacion in anulacionesRemoved)
                            {
                                var anulFormulario = ctx.EmptyAnulacionFormularioSet.Where(x => x.IDAnulacionFormulario == anulacion.IDDocFormularioOAnulacion).FirstOrDefault();
                                if (anulFormulario != null)
                                    ctx.DeleteObject(anulFormulario);
                            }

                            ctx.SaveChanges();
                        }

                        // Commit is the last step. If anything above throws, the transaction is
                        // disposed without being committed, so none of the saves inside it are
                        // applied.
                        t.Commit();
                    } 
                } 
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion
        #region Stock Ordenes        
        /// <summary>
        /// Every filter, including the optional nulls and the soloAbiertas flag, is passed
        /// unchanged to StockCommonMgr in a context that lasts only for this call.
        /// </summary>
        public List<OrdenSelectionData> GetOrdenesByFilter(EntityID<Orden> ordenID, TipoOrden? tipoOrden, bool soloAbiertas = false, EntityID<Proveedor> proveedor = null,
                                                        EntityID<Cliente> cliente = null, EntityID<Sucursal> sucursal = null, DateTime? ordenDesde = null, DateTime? ordenHasta = null)
        {
            try
            {

                using (var ctx = CreateNewContext())
                {
                    StockCommonMgr stockCommonMg = new StockCommonMgr(ctx, this.CallerUser, Empresa, Sucursal);

                    return stockCommonMg.GetOrdenesByFilter(ordenID, tipoOrden, soloAbiertas, proveedor,
                                                            cliente, sucursal, ordenDesde, ordenHasta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// The caller's orden object and the SKU ids are handed to StockCommonMgr. Nothing is
        /// returned, so any effect is on those arguments or in the database.
        /// </summary>
        public void LoadCodigoBarrasAdicionalOrden(OrdenSelectionData orden, List<long> idsSkuEmpresa)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    StockCommonMgr stockCommonMg = new StockCommonMgr(ctx, this.CallerUser, Empresa, Sucursal);

                    stockCommonMg.LoadCodigoBarrasAdicionalOrden(orden, idsSkuEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Here tipoOrden is required, unlike GetOrdenesByFilter, and generarFactura defaults to
        /// false. All arguments go unchanged to StockCommonMgr.GetOrdenEntregasParcialesByFilter.
        /// </summary>
        public List<OrdenEntregaParcialSelectionData> GetOrdenEntregasParcialesByFilter(EntityID<Orden> ordenID, TipoOrden tipoOrden, bool MostrarAbiertas,
                                            EntityID<Proveedor> proveedor, EntityID<Cliente> cliente, EntityID<Sucursal> sucursal, DateTime? ordenDesde, DateTime? ordenHasta,
                                            bool generarFactura = false)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    StockCommonMgr stockCommonMg = new StockCommonMgr(ctx, this.CallerUser, Empresa, Sucursal);

                    return stockCommonMg.GetOrdenEntregasParcialesByFilter(ordenID, tipoOrden, MostrarAbiertas, proveedor,
                                                            cliente, sucursal, ordenDesde, ordenHasta, generarFactura);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion
    }
}
