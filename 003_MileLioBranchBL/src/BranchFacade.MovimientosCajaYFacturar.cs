/*
 * Exposes the branch's cash-movement, remittance, point-of-sale and invoicing operations. Each
 * method wraps a manager (FacturacionMgr, DocumentoMgr, SucursalCommonMgr or CuponesMgr) around a
 * MileLioEntities context built with the facade's CallerUser, Sucursal, Pos or Empresa. Write
 * methods open a fresh context in a using block, delegate to the manager, call SaveChanges, and
 * then call AcceptChanges on the entities they return. Read methods get their context from
 * GetContext(qHelper) and release it in a finally block through DisposeIfNeeded. CreateFactura is
 * the longest path: inside one database transaction it saves the invoice, checks and marks
 * coupons, links the manual voucher, delivery notes, pending authorizations and credit note,
 * prepares printing, and only then commits.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace MileLio.Branch.BL {
    public partial class BranchFacade : CommonFacade {

        /// <summary>
        /// Read path: the context comes from GetContext(qHelper), and the finally block passes both
        /// to DisposeIfNeeded, so disposal is decided there rather than by a using block. Any
        /// exception is rethrown as whatever BLExceptionHandler.HandleException returns.
        /// </summary>
        public TipoDocumento GetTipoDocumentoContraDocumento(EntityID<TipoDocumento> tipoDoc, QueryHelper qHelper = null) {
            MileLioEntities ctx = GetContext(qHelper);
            try {
                return new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos).GetTipoDocumentoContraDocumento(tipoDoc);
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public MovimientoCaja CreateMovimientoCajaManual(
            EntityID<TipoMovimientoCaja> tipoMovCajaID, 
            EntityID<TipoMedioPago> tipoMedioPagoID, 
            EntityID<Moneda> monedaID, 
            EntityID<PlanPagos> planPagos, 
            decimal montoEnMonedaOrigen, 
            string descripcion, 
            string nroComprobante, 
            DateTime? fecha = null,
            List<long> idsChequesADepositar = null) {
            // Unlike the read methods, this one always creates and disposes its own context, so
            // the caller cannot enlist it in a shared QueryHelper.
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr = 
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    MovimientoCaja movCaja = 
                        mgr.CreateMovimientoCaja(
                        tipoMovCajaID,
                        tipoMedioPagoID,
                        monedaID,
                        planPagos, montoEnMonedaOrigen,
                        descripcion,
                        nroComprobante,
                        true,
                        fecha,
                        null,
                        idsChequesADepositar: idsChequesADepositar);
                    // SaveChanges comes first so the movement is persisted. AcceptChanges then
                    // resets the returned entity's tracked changes, so a caller that reuses it
                    // does not resubmit them.
                    ctx.SaveChanges();
                    movCaja.AcceptChanges();
                    return movCaja;
                }
            } catch (Exception e) {
                // Failures are reported with the MovimientoCaja type name as context for the
                // handler.
                throw BLExceptionHandler.HandleException(e, typeof(MovimientoCaja).Name);
            }
        }

        public List<ChequeRecibido> GetChequesRecibidoADepositar(List<ConsultaMediosPagoData> chequesData) {
            try {
                // A null list returns an empty list without opening a context, so callers never
                // receive null.
                if (chequesData == null)
                    return new List<ChequeRecibido>();
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    return mgr.GetChequesRecibidoADepositar(chequesData);
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e, typeof(MovimientoCaja).Name);
            }
        }

        public void ExtornarMovimientoCaja(EntityID<MovimientoCaja> idMovimientoCaja) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    // The reversal text passed to the manager is fixed, and the result is
                    // persisted by the single SaveChanges that follows.
                    mgr.ExtornarMovimientoCaja(idMovimientoCaja, "Extorno");
                    ctx.SaveChanges();
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public List<MovimientoCaja> CompensarMoneda(
            EntityID<TipoMedioPago> tipoMedioPago,
            EntityID<Moneda> monedaOrigen,
            EntityID<Moneda> monedaDestino,
            EntityID<PlanPagos> planPagos,
            decimal montoMonedaOrigen,
            string descripcion,
            string nroComprobante,
            decimal? cotizacion = null,
            DateTime? fecha = null) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    // The manager may return several movements for one compensation; they all
                    // share this context, so one SaveChanges persists them together or not at all.
                    // A null cotizacion is passed through unchanged for the manager to resolve.
                    List<MovimientoCaja> cajas =
                        mgr.CompensarMoneda(tipoMedioPago, monedaOrigen, monedaDestino, planPagos, montoMonedaOrigen, descripcion, nroComprobante, cotizacion, fecha);
                    ctx.SaveChanges();
                    // Each returned movement is marked accepted only after the save succeeds, so a
                    // failed save leaves their tracked changes intact.
                    cajas.ForEach(x => x.AcceptChanges());
                    return cajas;
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public List<MovimientoCaja> TransferenciaEntreCajas(
            EntityID<TipoMedioPago> tipoMedioPago,
            EntityID<Moneda> monedaOrigen,
            EntityID<Caja> cajaDestino,
            decimal montoMonedaOrigen,
            string descripcion) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    // Same pattern as CompensarMoneda: every movement produced for the transfer is
                    // saved in one call before any is accepted.
                    List<MovimientoCaja> cajas =
                        mgr.TransferenciaEntreCajas(tipoMedioPago, monedaOrigen, cajaDestino, montoMonedaOrigen, descripcion);
                    ctx.SaveChanges();
                    cajas.ForEach(x => x.AcceptChanges());
                    return cajas;
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public List<ArqueoValorCajaDTO> GetValoresParaRemesa(ArqueoCajaDTO arqueo = null) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    // A null arqueo is forwarded as is; the manager decides what values to offer
                    // for the remittance in that case.
                    return mgr.GetValoresParaRemesa(arqueo);
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public void CreateMovimientosCajaRemesa(List<ArqueoValorCajaDTO> valores, string comentarios) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    FacturacionMgr mgr =
                        new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    // Nothing is persisted until SaveChanges runs, so an exception inside the
                    // manager leaves the database untouched.
                    mgr.CreateMovimientosCajaRemesa(valores, comentarios);
                    ctx.SaveChanges();
                }
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public TipoDocumento GetLastTipoDocumentoImpreso(List<TipoDocumento> tiposDoc, QueryHelper qHelper = null) {
            MileLioEntities ctx = GetContext(qHelper);
            try {
                // Uses DocumentoMgr rather than FacturacionMgr, but follows the same
                // GetContext/DisposeIfNeeded lifetime.
                return new DocumentoMgr(ctx, this.CallerUser, this.Sucursal, this.Pos).GetLastTipoDocumentoImpreso(tiposDoc);
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public bool IsDepositoVentasConfigurado(QueryHelper qHelper = null) {
            MileLioEntities ctx = GetContext(qHelper);
            try {
                // Always checks the facade's own Sucursal, whatever branch the caller has in mind.
                return new SucursalCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).IsDepositoVentasConfigurado(this.Sucursal.GetEntityID());
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public void SavePOS(POS pos) {
            try {
                using (MileLioEntities ctx = CreateNewContext()) {
                    // The POS graph is attached to the new context first; StartTrackings then
                    // enables change tracking on its TiposDocumentoUsuarios collection so the
                    // renumbering below can be recorded.
                    ctx.ApplyChanges(pos);
                    pos.StartTrackings(e => e.TiposDocumentoUsuarios);

                    // Renumbers menu entries to 1..n in their current Orden sequence; for example,
                    // orders 2, 5, 9 become 1, 2, 3. OrderBy is stable, so ties such as 3, 3 keep
                    // their collection order and become consecutive numbers.
                    List<ConfiguracionMenuPOS> typeConfigs = pos.TiposDocumentoUsuarios.OrderBy(x => x.Orden).ToList();
                    for (int i = 0; i < typeConfigs.Count; i++) {
                        ConfiguracionMenuPOS tc = typeConfigs[i];
                        // Only entries whose number actually changes are assigned, so entries that
                        // are already correct are not touched.
                        if (tc.Orden != i + 1)
                            tc.Orden = i + 1;
                    }
                    ctx.SaveChanges();
                    pos.AcceptChanges();         
                }
            } catch (Exception e) {
                // Errors are reported against the facade's current Pos, not the pos argument.
                throw BLExceptionHandler.HandleException(e, this.Pos);
            }
        }

        public TipoDocumento GetTipoDocumentoVale(TipoDocumento tipoDoc, QueryHelper qHelper = null) {
            MileLioEntities ctx = GetContext(qHelper);
            try {
                // Delegates to GetTipoDocumentoValeAutoGenerado; the method name here differs from
                // the manager's.
                return new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos).GetTipoDocumentoValeAutoGenerado(tipoDoc);
            } catch (Exception e) {
                throw BLExceptionHandler.HandleException(e);
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public override Tuple<ReturnFacturacion, Factura> CreateFactura(Factura factura, Vale valeManual, FidelizacionCliente tarjetaFidelizacion, decimal vueltoMonedaLocal, decimal vueltoMonedaUSD, EntityID<Deposito> idDepositoFacturacion, decimal? PagoContado, bool UseFacturaFromDatabase = false, bool mantenerSucursal = false) {
            try {
                // A manual voucher is accepted only for a document type marked Manual; otherwise
                // the call stops before any context or transaction is opened.
                if (valeManual != null && !factura.TipoDocumento.Manual) throw new ErrorDeProgramacionException("No se puede asignar un VALE MANUAL a una factura Impresa");

                using (var ctx = CreateNewContext()) {
                    // Iniciar transaccion para deshacer cualquier cambio que haga la factura en caso de que falle 
                    // Esto no lo debe hacer la facturacion, la transaccion se inicia desde afuera
                    // If any changes done to context within db transaction fails an exception will generate
                    if (ctx.Connection.State != ConnectionState.Open) ctx.Connection.Open();
                    // If anything throws before Commit, the transaction is disposed uncommitted
                    // and all saves made inside it are rolled back.
                    using (var transaction = ctx.Connection.BeginTransaction()) {
                        Factura newFactura = null;

                        // habilitar switch: si en la pantalla de gestion de facturacion.
                        // cuando quiera reimprimir el comprobante original debe sacar lo que aparece en base de datos.
                        if (UseFacturaFromDatabase) {
                            // Reloads the invoice by IDDocument and replaces factura as well, so
                            // later reads of factura (TipoDocumento.Manual, SerieInterna, POS) and
                            // the error handler use the database copy. First throws if no invoice
                            // is found, and that exception goes through the catch.
                            var newFac = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetFacturasForFacturacion(new List<long>() { factura.IDDocumento }).First();
                            newFactura = newFac;
                            factura = newFac;
                        } else {
                            // Otherwise the manager works on a clone, so the caller's factura
                            // object is not the one the manager receives and returns.
                            newFactura = factura.Clone(false);
                        }
                        var newVale = valeManual != null ? valeManual.Clone(false) : null;

                        ReturnFacturacion ret = new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos)
                            .CreateFactura(
                            newFactura,
                            newVale,
                            tarjetaFidelizacion.GetEntityID(),
                            vueltoMonedaLocal,
                            vueltoMonedaUSD,
                            idDepositoFacturacion: idDepositoFacturacion,
                            PagoContado: PagoContado,
                            mantenerSucursal: mantenerSucursal);

                        // This first save assigns database IDs to the new invoice and its lines;
                        // the authorization and delivery-note links below depend on those IDs.
                        ctx.SaveChanges();
                        newFactura.AcceptChanges();
                        if (newVale != null)
                            newVale.AcceptChanges();

                        // The coupon check runs after the invoice is saved; throwing here abandons
                        // the transaction, so the saved invoice is rolled back as well.
                        var cupones = new CuponesMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                            .CheckVigenciaCuponesReservados();
                        if (cupones != null && cupones.Any()) {
                            throw new BusinessException($"Los cupones {cupones.First().ToString()} ya fueron utilizados");
                        }

                        //Marcamos los cupones del Comprobante como usados.
                        new CuponesMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                            .MarcarCuponesUsados(new EntityID<Factura>(newFactura.ID));

                        // When the invoice was paid with a manual voucher, the voucher is pointed
                        // back at that payment line and saved at once.
                        FacturaMedioPago fmp = newFactura.GetMedioPagoValeManual();
                        if (fmp != null) {
                            fmp.Vale.FacturaMedioPagoUso = fmp;
                            ctx.ApplyChanges(fmp);
                            ctx.SaveChanges();
                            fmp.AcceptChanges();
                        }

                        // Delivery-note linking is skipped for invoices whose VersionApp equals
                        // the checked value.
                        if (newFactura.VersionApp != "FenicioAPI") {
                            string dato5 = newFactura.Dato5;
                            if (!StringUtils.IsNullOrWhiteSpace(dato5)) {
                                // Dato5 holds delivery-note IDs separated by semicolons; for
                                // example, "12;15" sets IDFactura on notes 12 and 15. long.Parse
                                // throws on any empty or non-numeric segment, such as the one left
                                // by a trailing semicolon, and that aborts the whole invoice.
                                string[] remitos = dato5.Split(';');
                                foreach (string rem_ in remitos) {
                                    long refID = long.Parse(rem_);
                                    Remito rem = ctx.EmptyRemitoSet.Where(x => x.IDDocumento == refID).FirstOrDefault();
                                    // IDs with no matching note are ignored.
                                    if (rem != null) {
                                        rem.StartTracking();
                                        rem.IDFactura = newFactura.ID;
                                        ctx.ApplyChanges(rem);
                                    }
                                }
                                ctx.SaveChanges();
                            }
                        }

                        //SE CREAN LAS AUTORIZACIONES PENDIENTES DE LA FACTURA
                        foreach (var ap in newFactura.AutorizacionesPendientes) {
                            if (ap == null) continue;
                            if (ap.IDEntidad <= 0) ap.IDEntidad = newFactura.ID;
                            ctx.ApplyChanges(ap);
                        }

                        // Authorizations on lines take the line's ID rather than the invoice's.
                        foreach (var lin in newFactura.Lineas) {
                            foreach (var ap in lin.AutorizacionesPendientes) {
                                if (ap == null) continue;
                                if (ap.IDEntidad <= 0) ap.IDEntidad = lin.ID;
                                ctx.ApplyChanges(ap);
                            }
                        }

                        // A credit note generated for negative lines is tied to the new invoice as
                        // its cancelled document, and its line authorizations are handled the same
                        // way before saving.
                        if (ret.NotaDeCreditoAutoGeneradaPorNegativos != null) {
                            ret.NotaDeCreditoAutoGeneradaPorNegativos.FacturaAnulacion = newFactura;

                            foreach (var lin in ret.NotaDeCreditoAutoGeneradaPorNegativos.Lineas) {
                                foreach (var ap in lin.AutorizacionesPendientes) {
                                    if (ap == null) continue;
                                    if (ap.IDEntidad <= 0) ap.IDEntidad = lin.ID;
                                    ctx.ApplyChanges(ap);
                                }
                            }
                            ctx.SaveChanges();
                        }

                        // Asignar el documento impreso al pos, este resetea la secuencia de la impresora fiscal.
                        if (factura.TipoDocumento.Manual) {
                            ctx.SaveChanges();
                            // The POS passed for printing is the facade's own Pos, or, when
                            // mantenerSucursal is set, the POS recorded on the invoice. Both
                            // branches otherwise pass the same arguments.
                            if (!mantenerSucursal)
                            {
                                MapeoImpresoraLocal print = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                                .PreparePrintDocument(
                                    documentoID: new EntityID<Documento>(newFactura.ID),
                                    tipoDocID: newFactura.GetReferenceEntityID<Factura, TipoDocumento>(x => x.TipoDocumento),
                                    posID: new EntityID<POS>(this.Pos.ID),
                                    cantLineas: newFactura.CantLineas,
                                    fechaDocumento: newFactura.FechaDocumento,
                                    serieInterna: factura.SerieInterna,
                                    nroInterno: factura.NumeroInterno);
                            }
                            else
                            {
                                MapeoImpresoraLocal print = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                                .PreparePrintDocument(
                                    documentoID: new EntityID<Documento>(newFactura.ID),
                                    tipoDocID: newFactura.GetReferenceEntityID<Factura, TipoDocumento>(x => x.TipoDocumento),
                                    posID: new EntityID<POS>(factura.POS.ID),
                                    cantLineas: newFactura.CantLineas,
                                    fechaDocumento: newFactura.FechaDocumento,
                                    serieInterna: factura.SerieInterna,
                                    nroInterno: factura.NumeroInterno);
                            }
                        }
                        // The final save catches any changes still pending; Commit then makes
                        // every save in this method permanent at once.
                        ctx.SaveChanges();
                        transaction.Commit();

                        // Returns the manager's result together with the saved invoice, not the
                        // object the caller passed in.
                        return new Tuple<ReturnFacturacion, Factura>(ret, newFactura);
                    }
                }
            } catch (Exception ex) {
                // Reports the error against factura, which by this point may already be the
                // reloaded database copy.
                throw BLExceptionHandler.HandleException(ex, factura);
            }
        }

        /// <summary>
        /// Expects an order with ordenParcialID to exist. If none matches, orden is null and the
        /// assignment throws a NullReferenceException, and because this method has no catch, that
        /// exception does not go through BLExceptionHandler.
        /// </summary>
        public void ActualizarOrdenParcialTercerosID(long ordenParcialID, long idFactura, QueryHelper qHelper = null) {
            var ctx = GetContext(qHelper);
            try {
                var orden = ctx.EmptyOrdenEntregaParcialSet.Where(x => x.IDOrdenEntregaParcial == ordenParcialID).FirstOrDefault();
                orden.IDFacturaCompraTerceros = idFactura;
                // With a caller-supplied qHelper, this SaveChanges runs on that shared context.
                ctx.SaveChanges();
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }
    }
}
