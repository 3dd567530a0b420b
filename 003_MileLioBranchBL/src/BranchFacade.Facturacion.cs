/*
 * Exposes branch billing operations: reading order prices, cloning, suspending, resuming,
 * replicating and rolling back invoices, plus lookups of payment plans and vouchers. Most methods
 * get a context from GetContext(qHelper), build a FacturacionMgr or FacturacionCommonMgr from the
 * caller user, branch and POS or company, and return the manager's result. They route failures
 * through BLExceptionHandler and hand the context to DisposeIfNeeded in a finally block.
 * Operations that write to the database open their own context with CreateNewContext and call
 * SaveChanges themselves. ReanudarFactura and ReplicarFactura both start from CloneFactura, which
 * loads the source through GetFacturaForFacturacion and returns an unsaved copy.
 */
#region Using


using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Common.BL;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;


#endregion


namespace MileLio.Branch.BL {
    public partial class BranchFacade : CommonFacade {

        /// <summary>
        /// Returns each SKU's unit price for the given order, keyed by IDSKUEmpresa. An order with
        /// no SKU rows yields an empty dictionary, and ToDictionary throws if the same IDSKUEmpresa
        /// appears twice. Unlike most methods here, exceptions are not passed through
        /// BLExceptionHandler.
        /// </summary>
        public Dictionary<long, decimal> GetPreciosOrdenSKU(long idOrden, QueryHelper qHelper = null) {
            var ctx = GetContext(qHelper);
            try {
                return ctx.EmptyOrdenSKUSet.Where(x => x.IDOrden == idOrden).Select(x => new { x.IDSKUEmpresa, x.PrecioUnitario }).ToDictionary(x => x.IDSKUEmpresa, x => x.PrecioUnitario);
            } finally {
                // The finally block runs on success and on failure, so the context from GetContext
                // always reaches DisposeIfNeeded together with the qHelper it came from.
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        public bool ExisteOrdenParcialAsociada(long idFactura, QueryHelper qHelper = null) {
            var ctx = GetContext(qHelper);
            try {
                // True as soon as one partial delivery order references this invoice through
                // IDFacturaCompraTerceros.
                return ctx.EmptyOrdenEntregaParcialSet.Where(x => x.IDFacturaCompraTerceros == idFactura).Any();
            } finally {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Retorna un objeto con los precios y formulario recalculados según:
        /// - Resf o frac
        /// - Numero de Formulario
        /// - Descuentos por CFL
        /// </summary>
        /// <param name="factura"></param>
        /// <param name="tarjetaFidelizacion"></param>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public ReturnFacturacion GetReturnFactura(Factura factura, TarjetaFidelizacion tarjetaFidelizacion, QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                var facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                // The return flag comes from the invoice's document type, so factura.TipoDocumento
                // must be loaded. A null there surfaces through the catch below like any other
                // error. The last argument is always false from this entry point.
                return facturacionMgr.GetReturnFactura(factura, tarjetaFidelizacion, factura.TipoDocumento.EsDevolucion, false);
            } catch (Exception ex) {
                // The caught exception is replaced by whatever HandleException builds, and that
                // object is what the caller receives.
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }


        /// <summary>
        /// Chequea que en el listado de medios pago de la factura estén habilitados para facturar
        /// </summary>
        /// <returns></returns>
        public bool CheckMediosPagoHabilitadosForFacturacion(QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                var facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.CheckMediosPagoHabilitadosForFacturacion();
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Planes de pago por Sucursal.
        /// </summary>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public List<PlanPagos> GetPlanesPagoSucursal(QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionCommonMgr facturacionCommonMgr = new FacturacionCommonMgr(localCtx, this.CallerUser, this.Empresa, this.Sucursal);
                // The manager is built for this facade's branch and is also given that branch's ID
                // explicitly.
                return facturacionCommonMgr.GetPlanesPagoSucursal(this.Sucursal.GetEntityID());

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Retorna los planes y promociones habilitados en la sucursal
        /// (sólo para tarjetas de crédito)
        /// </summary>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public List<Tuple<TarjetaCredito, Banco, List<object>>> GetPlanesYPromosHabilitadasSucursal(QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionCommonMgr facturacionCommonMgr = new FacturacionCommonMgr(localCtx, this.CallerUser, this.Empresa, this.Sucursal);
                // Builds the branch key from Sucursal.ID and always passes false as the second
                // argument.
                return facturacionCommonMgr.GetPlanesYPromosHabilitadasSucursal(new EntityID<Sucursal>(this.Sucursal.ID), false);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public List<Sucursal> SucursalesAutorizadasRecepcionVale(QueryHelper qHelper = null) {
        
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.SucursalesAutorizadasRecepcionVale();

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public bool SucursalAutorizadaRecepcionVale(EntityID<Sucursal> idSucursal, QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.SucursalAutorizadaRecepcionVale(idSucursal);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public FidelizacionCliente GetTarjetaFidelizacion(ClienteRetail cliente, QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.GetTarjetaFidelizacion(cliente);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Esta operación suspende una factura.
        /// Graba una ofery id documento nuevo que no se asocia a ningún número de documento.
        /// </summary>
        /// <param name="factura"></param>
        public long SuspenderFactura(Factura factura) {

            try {

                // Uses a fresh context rather than qHelper, so this operation commits on its own,
                // independent of any caller transaction.
                using (var ctx = CreateNewContext()) {

                    // The manager works on a shallow clone (Clone(false)), so the caller's entity
                    // is not the one attached to and saved through this context. The document type
                    // is still taken from the original.
                    Factura f = factura.Clone(false);

                    FacturacionMgr facturacionMgr = new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    facturacionMgr.SuspenderFactura(f, factura.TipoDocumento);
                    ctx.SaveChanges();

                    // ID is read only after SaveChanges, so any key assigned during the insert is
                    // already present in the returned value.
                    return f.ID;
                }
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Lists the invoices that can be resumed for a document type and currency, always in a new
        /// context that ignores any caller QueryHelper.
        /// </summary>
        public List<FacturaSelectionData> GetFacturasForReaundacion(TipoDocumento tipoDocumento, Moneda moneda) {

            try {

                using (var ctx = CreateNewContext()) {

                    FacturacionCommonMgr facturacionMgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return facturacionMgr.GetFacturasForReaundacion(tipoDocumento, moneda);
                }
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Esta operación reanude una factura suspendida. Hace un clone de la factura suspendida y la anuda
        /// (la devuelva como un entity sin guardarla en la bd. Si el deleteFacturaSuspendida es true, borra
        /// la factura suspendida).
        /// </summary>
        /// <param name="idFactura"></param>
        /// <param name="allCategorias"></param>
        /// <param name="deleteFacturaSuspendida"></param>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public Factura ReanudarFactura(EntityID<Factura> idFactura, List<CategoriaProducto> allCategorias, bool deleteFacturaSuspendida, QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                // CloneFactura receives qHelper and resolves its own context, so the returned copy
                // does not depend on localCtx.
                var facturaClon = this.CloneFactura(idFactura, allCategorias, qHelper);

                // Resuming only applies to suspended invoices. Otherwise a BusinessException with
                // the invoice ID is thrown and then passes through the catch below.
                if (!facturaClon.Suspendida) { throw new BusinessException(StringUtils.FormatString("La factura {0} no está suspendida", idFactura.ID)); }

                // Rebinds the copy to this POS, to the currently open cash register session (first
                // item of GetAperturaCajaActual) and to today's business date.
                facturaClon.IDPOS = this.Pos.ID;
                facturaClon.IDArqueoApertura = this.GetAperturaCajaActual().Item1.ID;
                facturaClon.FechaDocumento = this.GetFechaActual();
                facturaClon.Suspendida = false;
                // A stale due date is moved forward. For example, an invoice suspended yesterday
                // with a due date of yesterday gets FechaVencimiento equal to the new
                // FechaDocumento, while a due date of today or later is kept.
                if (facturaClon.FechaVencimiento < DateTime.Today) facturaClon.FechaVencimiento = facturaClon.FechaDocumento;
                // The delete is committed here in its own context, separately from whatever later
                // saves the returned clone.
                if (deleteFacturaSuspendida) {
                    using (var ctx = CreateNewContext()) {

                        // Single throws if no row, or more than one row, has this IDDocumento.
                        // ValeVendido is included so it can be deleted alongside the invoice.
                        Factura facturaSuspendida = ctx.EmptyFacturaSet.Include(x => x.ValeVendido).Single(x => x.IDDocumento == idFactura.ID);
                        // Ensures the lines' applied promotions and the delivery notes are loaded
                        // before deletion, so the context tracks them when the invoice is removed.
                        ctx.LoadPropertiesIfNull(facturaSuspendida, x => x.Lineas[0].PromocionesAplicadas);
                        ctx.LoadPropertiesIfNull(facturaSuspendida, x => x.Remitos);
                        if (facturaSuspendida.ValeVendido != null) ctx.DeleteObject(facturaSuspendida.ValeVendido);
                        // Keeps a record of the linked delivery notes: their IDs are flattened
                        // with ';' as separator into Dato5 of the resumed copy, since the links
                        // themselves are removed below.
                        if (facturaSuspendida.Remitos.Any()) {
                            var remitos = facturaSuspendida.Remitos.Select(x => x.ID);
                            var remitosString = StringUtils.Flatten(remitos, ";");
                            facturaClon.Dato5 = remitosString;
                        }
                        // Clearing the collection removes only the relationships, so the delivery
                        // notes remain and just stop pointing at the deleted invoice.
                        facturaSuspendida.Remitos.Clear();
                        ctx.DeleteObject(facturaSuspendida);
                        ctx.SaveChanges();
                    }
                }

                return facturaClon;
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Deletes a suspended invoice with the same steps as ReanudarFactura, but keeps no
        /// delivery note IDs anywhere and does not check Suspendida. Exceptions propagate without
        /// BLExceptionHandler, and Single throws if the ID does not match exactly one invoice.
        /// </summary>
        public void DeleteFacturaSuspendida(EntityID<Factura> idFactura) {
        
            using (var ctx = CreateNewContext()) {

                Factura facturaSuspendida = ctx.EmptyFacturaSet.Include(x => x.ValeVendido).Single(x => x.IDDocumento == idFactura.ID);
                ctx.LoadPropertiesIfNull(facturaSuspendida, x => x.Lineas[0].PromocionesAplicadas);
                ctx.LoadPropertiesIfNull(facturaSuspendida, x => x.Remitos);
                if (facturaSuspendida.ValeVendido != null) ctx.DeleteObject(facturaSuspendida.ValeVendido);
                if (facturaSuspendida.Remitos.Any()) {
                    var remitos = facturaSuspendida.Remitos.Select(x => x.ID);
                    var remitosString = StringUtils.Flatten(remitos, ";");
                }
                facturaSuspendida.Remitos.Clear();
                ctx.DeleteObject(facturaSuspendida);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Esta operación copia una factura desde la base de datos para reusarla. Devuelve el Entity Clonado sin guardaro.
        /// </summary>
        /// <param name="idFactura"></param>
        /// <param name="allCategorias"></param>
        /// <param name="qHelper"></param>
        /// <returns></returns>
        public Factura ReplicarFactura(EntityID<Factura> idFactura, List<CategoriaProducto> allCategorias, QueryHelper qHelper = null) {

            // Builds a reusable, unsaved copy of an existing invoice. Everything tied to the
            // original transaction (payments, forms, counter documents, annulment data, delivery
            // notes, print date, billing period, points discount) is reset.
            var facturaClon = this.CloneFactura(idFactura, allCategorias, qHelper);

            facturaClon.MediosPago.Clear();
            facturaClon.Formularios.Clear();
            facturaClon.FacturasContraDocumento.Clear();
            facturaClon.Extornada = false;
            facturaClon.NumeroFacturaAnulacion = null;
            facturaClon.FacturaAnulacion = null;
            facturaClon.IDFacturaAnulacion = null;
            facturaClon.Remitos.Clear();
            // Both dates become the current date, so the copy is due immediately.
            facturaClon.FechaDocumento = CommonFacade.FechaActual();
            facturaClon.FechaVencimiento = facturaClon.FechaDocumento;
            facturaClon.FechaImpresion = null;
            facturaClon.PeriodoFacturacion = null;
            facturaClon.DescuentoTotalPuntosIVAInc = 0m;
            // With payments cleared, the whole total is pending again. For a TotalFinalIVAIncl of
            // 1210.00, ImportePendiente becomes 1210.00.
            facturaClon.ImportePendiente = facturaClon.TotalFinalIVAIncl;
            facturaClon.Suspendida = false;
            // Strips every "<<DESCUENTO ENVIADO A LINEAS ...>>" marker. "Cliente X <<DESCUENTO
            // ENVIADO A LINEAS 10%>>" becomes "Cliente X ", and a null Observaciones becomes an
            // empty string.
            facturaClon.Observaciones = Regex.Replace(facturaClon.Observaciones ?? "", "<<DESCUENTO ENVIADO A LINEAS [^>]+>>", string.Empty);

            return facturaClon;
        }

        /// <summary>
        /// Loads an invoice for billing, deep-clones it (Clone(true)) and prepares every line for
        /// rule evaluation. allCategorias must be non-null whenever the invoice has lines, because
        /// ForEach is called on it once per line.
        /// </summary>
        private Factura CloneFactura(EntityID<Factura> idFactura, List<CategoriaProducto> allCategorias, QueryHelper qHelper = null) {

            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                if (idFactura == null) throw new ArgumentNullException("idFactura");

                Factura f = this.GetFacturaForFacturacion(idFactura, qHelper);
                if (f == null) throw new EntityNotFoundException(typeof(Factura), idFactura.ID);

                Factura facturaClon = f.Clone(true);
                foreach (FacturaLinea linea in facturaClon.Lineas) {
                    // Each line receives every category's values, then its product properties,
                    // before the clone is returned to callers that re-run pricing rules.
                    allCategorias.ForEach(x => linea.SetValorCategoriaPropertiesForRules(x));
                    linea.AddPropiedadesProductoPropertiesForRules();
                }

                // Marks the copy and its sold voucher with the internal series "TEMP" and zeroes
                // IDDocumento, so neither carries the source record's key.
                facturaClon.SerieInterna = "TEMP";
                facturaClon.IDDocumento = 0;
                if (facturaClon.ValeVendido != null) {
                    facturaClon.ValeVendido.IDDocumento = 0;
                    facturaClon.ValeVendido.SerieInterna = "TEMP";
                }

                return facturaClon;
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public Factura SearchFactura(EntityID<Factura> idFactura, bool buscarSoloEnEstaSucursal, QueryHelper qHelper = null) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.SearchFactura(idFactura, buscarSoloEnEstaSucursal);
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Same search as SearchFactura, but the manager returns a MyFacturaDTO_V1 instead of the
        /// entity.
        /// </summary>
        public MyFacturaDTO_V1 SearchFacturaWS(EntityID<Factura> idFactura, bool buscarSoloEnEstaSucursal, QueryHelper qHelper = null) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                
                FacturacionMgr facturacionMgr= new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.SearchFacturaWS(idFactura, buscarSoloEnEstaSucursal);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public bool UpdatePrecioWS(long IDProductoEmpresa, long IDListaPrecio, long IDCalidad, decimal Precio, QueryHelper qHelper = null) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                // The manager receives IDCalidad before IDListaPrecio, which differs from this
                // method's own parameter order. Keep that order when changing either signature.
                return facturacionMgr.UpdatePrecioWS(IDProductoEmpresa, IDCalidad, IDListaPrecio, Precio);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Unlike the other wrappers, qHelper has no default value here and must be passed
        /// explicitly, even if null.
        /// </summary>
        public DateTime GetFechaCobroMedioPago(FacturaMedioPago mpt, DateTime fechaFactura, QueryHelper qHelper) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.GetFechaCobroMedioPago(mpt, fechaFactura);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        public List<TipoDocumento> GetTiposDocumentosForVentaVale(QueryHelper qHelper = null) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {

                FacturacionMgr facturacionMgr = new FacturacionMgr(localCtx, this.CallerUser, this.Sucursal, this.Pos);
                return facturacionMgr.GetTiposDocumentosForVentaVale();

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        /// <summary>
        /// Public entry point that resolves a context from qHelper and delegates to the private
        /// overload with it.
        /// </summary>
        public Factura GetFacturaForFacturacion(EntityID<Factura> idFactura, QueryHelper qHelper = null) {
            MileLioEntities localCtx = this.GetContext(qHelper);
            try {
                return this.GetFacturaForFacturacion(idFactura, localCtx);

            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            } finally {
                this.DisposeIfNeeded(qHelper, localCtx);
            }
        }

        private Factura GetFacturaForFacturacion(EntityID<Factura> idFactura, MileLioEntities ctx) {
            List<long> lIdFacturas = new List<long>();
            lIdFacturas.Add(idFactura.ID);
            // Wraps the single ID in a list for the batch loader. First() throws
            // InvalidOperationException if the manager returns no invoice for that ID.
            return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetFacturasForFacturacion(lIdFacturas).First();
        }

        /// <summary>
        /// Runs in its own context, and exceptions propagate without going through
        /// BLExceptionHandler.
        /// </summary>
        public bool AreFacturasSuspendidas() {
            using (var ctx = CreateNewContext()) {

                FacturacionMgr facturaMgr = new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                return facturaMgr.AreFacturasSuspendidas();
            }
        }

        public void RollBackFactura(EntityID<Factura> factura, bool borrarFacturaOtraCaja = false) {
            try {
                if (factura == null) throw new ArgumentNullException("factura");

                // The CFE deletion check runs first, in a separate context, so a refusal there
                // stops the rollback before any change is made.
                this.CheckCanDeleteFacturaCFE(factura);
                using (var ctx = CreateNewContext()) {
                    FacturacionMgr facturaMgr = new FacturacionMgr(ctx, this.CallerUser, this.Sucursal, this.Pos);
                    facturaMgr.RollBackFactura(factura, borrarFacturaOtraCaja);
                    // Changes made by the manager are committed only if the rollback call itself
                    // completes without throwing.
                    ctx.SaveChanges();
                }
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void CheckCanDeleteFacturaCFE(EntityID<Factura> factura) {
            try {
                if (factura == null) throw new ArgumentNullException("factura");

                using (var ctx = CreateNewContext()) {
                    DocumentoCommonMgr docMgr = new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    // Always passes true as the second argument. Any refusal comes back as an
                    // exception, which is translated by the catch below.
                    docMgr.CheckCanDeleteFacturaCFE(factura, true);
                }
            } catch (Exception ex) {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
