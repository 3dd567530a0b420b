/*
 * Exposes the invoice operations of the branch facade: cancelling and numbering invoices, deleting
 * suspended ones, printing tickets and vouchers, creating vouchers and late-payment invoices, and
 * queries on cash registers and documents. Each method gets an Entity Framework context and passes
 * the work to a manager (FacturacionMgr, DocumentoCommonMgr, DocumentoMgr or ConfiguracionMgr),
 * built from the facade's CallerUser, Sucursal, Pos and, for DocumentoCommonMgr, Empresa. Methods
 * that call CreateNewContext own that context and dispose it in a using block. Methods that call
 * GetContext(qHelper) hand the context back through DisposeIfNeeded in a finally block, so a
 * caller can supply a QueryHelper. Writes made of several steps open the connection and begin a
 * transaction, so their SaveChanges calls commit together. Most methods pass any exception through
 * BLExceptionHandler.HandleException and throw what it returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Data.Common;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities;
using MileLio.Commons;

namespace MileLio.Branch.BL
{
    public partial class BranchFacade : CommonFacade
    {
        /// <summary>
        /// Cancels an invoice through FacturacionMgr, giving the series and number of the reversal
        /// document, then prepares printing when the document type is manual. Everything runs in
        /// one transaction, and the caller gets the cancelled invoice.
        /// </summary>
        public Factura AnularFactura(EntityID<Factura> factura, string obs, string serieDocumentoExtorno, long numeroDocumentomExtorno)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    // The connection is opened by hand so a transaction can be started on it, and
                    // both SaveChanges calls below then run inside that transaction.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        var fact = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).AnularFactura(factura, obs, 
                            serieDocumentoExtorno, numeroDocumentomExtorno);
                        // This first save writes the cancellation before printing is prepared,
                        // which depends on the invoice's ID and numbering.
                        ctx.SaveChanges();

                        // Sets the self-tracking invoice back to an unchanged state, so the object
                        // returned to the caller carries no pending changes.
                        fact.AcceptChanges();

                        // For a manual type, the print is prepared with the invoice's own date,
                        // series and number, and false as the last argument.
                        if (fact.TipoDocumento.Manual)
                        {
                            //hay que mandarla a imprimir porque no se va a reimprimir
                            new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PreparePrintDocument(
                                new EntityID<Documento>(fact.ID), fact.TipoDocumento.GetEntityID(), Pos.GetEntityID(), fact.CantLineas, fact.FechaDocumento,
                                fact.SerieInterna, fact.NumeroInterno, false);
                            // Saves whatever PreparePrintDocument added to the context, still
                            // inside the open transaction.
                            ctx.SaveChanges();
                        }

                        // Commit comes only after both saves. If an exception is thrown earlier,
                        // the transaction is disposed uncommitted, which rolls back both saves.
                        transaction.Commit();
                        return fact;
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException returns the exception to throw, so callers see that result and
                // not necessarily the original exception.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Deletes a suspended invoice together with its sold voucher. Returns true when the
        /// invoice was found and deleted, and false when no invoice has that ID.
        /// </summary>
        public bool EliminarFacturaSuspendida(EntityID<Factura> factura)
        {
            try
            {
                // A null ID is rejected before any context is created.
                if (factura == null) throw new ArgumentNullException("factura");

                using (var ctx = CreateNewContext())
                {
                    //obtengo la factura
                    var fact = ctx.EmptyFacturaSet.Include(x => x.ValeVendido).SingleOrDefault(x => x.IDDocumento == factura.ID);
                    // The related data is loaded into the context before the delete. Remitos must
                    // be loaded so that Clear below acts on the real links.
                    ctx.LoadPropertiesIfNull(fact, x => x.Lineas[0].PromocionesAplicadas);
                    ctx.LoadPropertiesIfNull(fact, x => x.Remitos);

                    if (fact != null)
                    {
                        //elimino la factura del contexto
                        if (fact.ValeVendido != null) ctx.DeleteObject(fact.ValeVendido);
                        // Clearing the collection removes the invoice's links to its remitos
                        // without deleting the remitos themselves.
                        fact.Remitos.Clear();
                        ctx.DeleteObject(fact);
                        // A single save, with no explicit transaction, deletes the voucher, the
                        // links and the invoice together.
                        ctx.SaveChanges();
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// numeroTickets defaults to 1, can also be null, and is passed to the manager unchanged.
        /// The save then stores whatever the manager recorded in the context.
        /// </summary>
        public void ImprimirTicketCambio(EntityID<Factura> factura, bool imprimir1PorArticulo, int? numeroTickets = 1)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                    mgr.ImprimirTicketCambio(factura, imprimir1PorArticulo, numeroTickets);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Unlike ImprimirTicketCambio, no SaveChanges follows here, so any change the manager
        /// leaves in the context is not saved.
        /// </summary>
        public void ImprimirVoucherTc(IFactura factura, IFacturaMedioPagoTC medioPagoTC)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).ImprimirVoucherTC(factura, medioPagoTC);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// The data string goes to the manager as it is. As with the voucher, nothing is saved
        /// afterwards.
        /// </summary>
        public void ImprimirCierreDeLote(string data)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).ImprimirCierreDeLote(data);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// GetContext and DisposeIfNeeded both receive qHelper, so they decide whether the context
        /// is reused or disposed. The finally block runs that step on success and on failure.
        /// </summary>
        public FacturaMedioPago GetMedioPagoTarjetaCredito(EntityID<FacturaMedioPago> id, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).GetMedioPagoTarjetaCredito(id);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Asks DocumentoCommonMgr for the last document created for this type, limited to the
        /// current POS by its IDPOS.
        /// </summary>
        public DocReimprimir GetUltimoDocumentoCreado(TipoDocumento tipoDocumento, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetUltimoDocumentoCreado(tipoDocumento, Pos.IDPOS);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// The flag picks between return invoices and ordinary ones. The search is limited to the
        /// current POS entity ID.
        /// </summary>
        public EntityID<Factura> GetUltimaFacturaImpresaEnPos(bool facturaEsDevolucion, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetUltimaFacturaImpresaEnPos(facturaEsDevolucion, Pos.GetEntityID());
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Looks up the forms for a document by type, internal series and number on this POS. The
        /// number is passed through under the parameter name numeroIntenro.
        /// </summary>
        public List<SerieNumero> GetFormulariosDocumento(EntityID<TipoDocumento> tipoDoc, string serieInterna, long numeroIntenro, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetFormulariosDocumento(tipoDoc, serieInterna, numeroIntenro, Pos.IDPOS);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Gives a manual invoice a new series, number and date, then prepares it for printing.
        /// Both steps happen in one transaction.
        /// </summary>
        public void NumerarFactura(EntityID<Factura> facturaID, string newSerie, long newNumero, DateTime newFecha)
        {
            try
            {
                if (facturaID == null) throw new ArgumentNullException("facturaID");
                // A series that is null, empty or only whitespace is rejected.
                if (StringUtils.IsNullOrWhiteSpace(newSerie)) throw new ArgumentNullException("newSerie");
                // A zero or negative number is rejected, and is reported as an
                // ArgumentNullException.
                if (newNumero <= 0) throw new ArgumentNullException("newNumero");

                using (var ctx = CreateNewContext())
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        // The invoice is loaded without Include. If no row matches,
                        // EntityNotFoundException is thrown inside the try and passed through
                        // HandleException.
                        var fact = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == facturaID.ID).FirstOrDefault();
                        if (fact == null) throw new EntityNotFoundException(typeof(Factura), facturaID.ID);

                        // The manager checks the invoice as loaded, before the new series, number
                        // and date are assigned.
                        new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).CheckFacturaManualSerieNumeroFecha(fact);

                        // Tracking has to start before the assignments below, so that the
                        // self-tracking entity records them and SaveChanges writes them.
                        fact.StartTracking();
                        fact.Dato4 = "FACTURA_MANUAL"; //en esta funcionalidad solo se admiten facturas manuales
                        fact.SerieInterna = newSerie;
                        fact.NumeroInterno = newNumero;
                        fact.FechaDocumento = newFecha;

                        // The new numbering is saved before the print is prepared.
                        ctx.SaveChanges();

                        // Unlike AnularFactura, this passes a null date, the new series and
                        // number, and true. The document type ID is read as a reference ID from
                        // the invoice, which was loaded without Include.
                        new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PreparePrintDocument(
                            new EntityID<Documento>(fact.ID), fact.GetReferenceEntityID(x => x.TipoDocumento), Pos.GetEntityID(), fact.CantLineas, null,
                            newSerie, newNumero, true);

                        ctx.SaveChanges();

                        // Both saves are committed together. A failure before this point leaves
                        // neither one in place.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Passes the date change to the manager and saves in one call, with no explicit
        /// transaction.
        /// </summary>
        public void UpdateFechaFacturaManual(EntityID<Factura> facturaID, DateTime fechaDocumento)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).UpdateFechaFacturaManual(facturaID, fechaDocumento);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Returns the manager's answer on whether temporary invoices remain in this POS's cash
        /// register.
        /// </summary>
        public bool AreFacturasTemporalesEnCajaDelPos()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                     return mgr.AreFacturasTemporalesEnCajaDelPos();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// The true argument is passed to UltimoIDFacturaTemp as it is.
        /// </summary>
        public EntityID<Factura> UltimoIDFacturaTempDePosActual()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                    return mgr.UltimoIDFacturaTemp(true);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Searches card payment methods by the docTransact value and returns the manager's list.
        /// </summary>
        public List<FacturaMedioPago> SearchMedioPagoTC(string docTransact, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).SearchMedioPagoTC(docTransact);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Returns the manager's answer on whether suspended invoices exist for Transact.
        /// </summary>
        public bool AreFacturasSuspendidasTransact(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).AreFacturasSuspendidasTransact();
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Creates the return documents from the given payment data and prepares printing for each
        /// manual one. It saves once before and once after the loop, all in one transaction.
        /// </summary>
        public List<Factura> GenerarDocumentosDevolucionIVAPromo(List<ConsultaMediosPagoData> data)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        var facts = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).GenerarDocumentosDevolucionIVAPromo(data);
                        ctx.SaveChanges();

                        // For example, if the manager returns three documents and one has a manual
                        // type, only that one gets a print prepared. All three are returned with
                        // their changes accepted.
                        foreach (var fact in facts)
                        {
                            fact.AcceptChanges();
                            if (fact.TipoDocumento.Manual)
                            {
                                var map = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PreparePrintDocument(
                                new EntityID<Documento>(fact.ID), fact.TipoDocumento.GetEntityID(), Pos.GetEntityID(),
                                fact.CantLineas, fact.FechaDocumento, fact.SerieInterna, fact.NumeroInterno, false);
                            }
                        }

                        // One save after the loop covers the print preparation of every manual
                        // document.
                        ctx.SaveChanges();

                        transaction.Commit();

                        return facts;
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates an invoice for the given due-date items, either on the local database or on the
        /// main server, and prepares printing when the document type is manual.
        /// </summary>
        public Factura CreateFacturaForMora(EntityID<Cliente> cliente, EntityID<Moneda> moneda, EntityID<TipoDocumento> tipoDocumento, EntityID<TerminoPago> terminoPago,
            EntityID<Usuario> idUsuarioVendedor, List<long> VencimientosIds, QueryHelper qHelper = null, TipoConexion tipoConexion = TipoConexion.Local)
        {
            try
            {
                // With TipoConexion.Remota the context uses the main server's connection string.
                // With the default Local value, null is passed and CreateNewContext picks the
                // connection.
                string connString = tipoConexion == TipoConexion.Remota ? GetMainServerConnectionString() : null;

                using (var ctx = CreateNewContext(connString))
                {
                    if (ctx.Connection.State != System.Data.ConnectionState.Open)
                        ctx.Connection.Open();
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        // When no seller is given, the ID of the calling user is used as the
                        // seller.
                        var fact = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).CreateFacturaForMora(cliente, moneda, tipoDocumento, terminoPago,
                            idUsuarioVendedor ?? CallerUser.GetEntityID(), VencimientosIds);

                        ctx.SaveChanges();

                        fact.AcceptChanges();

                        if (fact.TipoDocumento.Manual)
                        {
                            //hay que mandarla a imprimir porque no se va a reimprimir
                            var map = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PreparePrintDocument(
                                new EntityID<Documento>(fact.ID), fact.TipoDocumento.GetEntityID(), Pos.GetEntityID(),
                                fact.CantLineas, fact.FechaDocumento, fact.SerieInterna, fact.NumeroInterno, false);
                        }
                        
                        // This second save runs even when no print was prepared. Commit then
                        // covers both saves.
                        ctx.SaveChanges();
                        transaction.Commit();

                        return fact;
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns true when CheckDocumentoManualExistente finds an existing manual document with
        /// the same identity and returns an ID. Exceptions here are not passed through
        /// HandleException.
        /// </summary>
        public bool ExisteFacturaManual(Factura f)
        {
            using (var ctx = CreateNewContext())
            {
                var id = new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CheckDocumentoManualExistente(f);
                return id.HasValue;
            }
        }

        /// <summary>
        /// Returns the due date of the first purchase invoice whose IDDocumento matches. No
        /// HandleException wrapping is used.
        /// </summary>
        public DateTime GetVencimientoFacturaCompra(EntityID<FacturaCompra> entityID)
        {
            using (var ctx = CreateNewContext())
            {
                var fc = ctx.EmptyFacturaCompraSet.Where(x => x.IDDocumento == entityID.ID).FirstOrDefault();
                return fc.FechaVencimiento;
            }
        }

        /// <summary>
        /// Finds the warehouse of a purchase invoice. It takes the stock movement of that document
        /// with the latest FechaModificacion, then the location that movement used, then the
        /// warehouse that owns that location.
        /// </summary>
        public EntityID<Deposito> GetDepositoFacturaCompra(EntityID<FacturaCompra> entityID)
        {
            using (var ctx = CreateNewContext())
            {
                // For example, with movements changed at 10:00 and 11:00, the 11:00 movement's
                // IDUbicacion is the one used.
                var movStockGenerado = ctx.EmptyMovimientoStockSet.Where(x => x.IDDocumento == entityID.ID)
                    .OrderByDescending(x => x.FechaModificacion).FirstOrDefault();
                var ubicacionGen = ctx.EmptyDepositoUbicacionSet.Where(x => x.IDDepositoUbicacion == movStockGenerado.IDUbicacion)
                    .FirstOrDefault();
                return new EntityID<Deposito>(ubicacionGen.IDDeposito);
            }
        }

        /// <summary>
        /// Lists vouchers for an identity document. The two flags decide whether cancelled and used
        /// vouchers are included.
        /// </summary>
        public List<ValeSelectionData> GetVales(string documentoIdentidad, bool includeCancelados, bool includeUtilizados)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new DocumentoMgr(ctx, CallerUser, Sucursal, Pos);
                    return mgr.GetVales(documentoIdentidad, includeCancelados, includeUtilizados);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Creates a voucher through DocumentoMgr, passing null as the last argument. The
        /// QueryHelper has no default here.
        /// </summary>
        public Vale CreateVale(EntityID<Cliente> idCliente, DateTime fechaDoc, EntityID<Moneda> idMoneda, decimal montoIVAInc, EntityID<TipoDocumento> idTipoDoc, QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper);
            try
            {
                var mgr = new DocumentoMgr(ctx, CallerUser, Sucursal, Pos);
                return mgr.CreateVale(idCliente, idMoneda, montoIVAInc, fechaDoc, idTipoDoc, null);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Creates a manual voucher linked to the given invoice, using the series and number
        /// supplied by the caller.
        /// </summary>
        public Vale CreateValeManual(Factura factura, EntityID<Moneda> idMoneda, EntityID<TipoDocumento> idTipoDoc, decimal monto, SerieNumero numero, QueryHelper qHelper)
        {
            var ctx = GetContext(qHelper);
            try
            {
                var mgr = new DocumentoMgr(ctx, CallerUser, Sucursal, Pos);
                return mgr.CreateValeManual(factura, idMoneda, idTipoDoc, monto, numero);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Lists the branch's cash registers through ConfiguracionMgr.
        /// </summary>
        public List<Caja> GetAllCajasDeSucursal(QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                var mgr = new ConfiguracionMgr(ctx, CallerUser, Sucursal, Pos);
                return mgr.GetAllCajasDeSucursal();
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Offsets payment methods through the manager and saves. idsChequesACompensar is optional
        /// and is null by default.
        /// </summary>
        public List<MovimientoCaja> CompensarMediosPago(EntityID<TipoMedioPago> medioPago, EntityID<Moneda> moneda,
            EntityID<PlanPagos> planPagos, decimal monto, string descripcion, DateTime? fechaMovimiento, List<CompensacionMedioPagoItem> items, List<long> idsChequesACompensar = null)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                    var mediosPago = mgr.CompensarMediosPago(medioPago, moneda, planPagos, monto, descripcion, fechaMovimiento, items, idsChequesACompensar);
                    ctx.SaveChanges();
                    // Each returned cash movement is set back to unchanged after the save, so the
                    // caller gets entities with no pending changes.
                    mediosPago.ForEach(x => x.AcceptChanges());
                    return mediosPago;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        /// <summary>
        /// Tuple: id de aperturaCaja actual, fecha de apertura de esa caja
        /// </summary>
        public Tuple<EntityID<ArqueoCaja>, DateTime> GetAperturaCajaActual()
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    // The tuple comes straight from the manager, and the context is disposed once
                    // it returns.
                    return new FacturacionMgr(ctx, CallerUser, Sucursal, Pos).GetAperturaCajaActual();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Builds a new cash count of the given type as a DTO. This method does not call
        /// SaveChanges.
        /// </summary>
        public ArqueoCajaDTO CreateNewArqueoCaja(TipoArqueo tipoArqueoCaja, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                var mgr = new FacturacionMgr(ctx, CallerUser, Sucursal, Pos);
                return mgr.CreateNewArqueoCaja(tipoArqueoCaja);
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
    }
}
