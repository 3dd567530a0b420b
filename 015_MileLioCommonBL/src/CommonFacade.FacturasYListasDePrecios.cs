/*
 * Exposes invoice, cash-movement, voucher and price-list operations of the facade as thin entry
 * points over manager classes. Each method gets a data context, builds a FacturacionCommonMgr,
 * ProductoCommonMgr or DocumentoCommonMgr from the facade's CallerUser, Empresa and Sucursal, and
 * delegates to it. Any exception is routed through BLExceptionHandler.HandleException, so callers
 * see one translated failure path. Most methods create a fresh context in a using block, while
 * those taking a QueryHelper get it from GetContext(qHelper) and release it through
 * DisposeIfNeeded in a finally block. Write operations call SaveChanges on the same context only
 * after the work succeeds, and a few members call static helpers without any context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Entities;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities.Utils;
using MileLio.Common.BL.Utils;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Delegates to FacturacionCommonMgr.CreateLineaFacturaRetail, passing every argument
        /// unchanged and in the same order. When omitted, imagenData stays null and descuento stays
        /// 0. The manager runs on a context created for this call alone and disposed when the
        /// method returns.
        /// </summary>
        public FacturaLinea CreateLineaFacturaRetail(SKUEmpresa sku,
                                                    double cantidad,
                                                    Moneda moneda,
                                                    decimal precioUnitarioSinImpuestos,
                                                    decimal precioUnitarioListaSinImpuestos,
                                                    Sucursal sucursalFactura,
                                                    string formatoTextoFacturaLinea,
                                                    List<CategoriaProducto> allCategorias,
                                                    bool tipoDocumentoCalculaImpuestos,
                                                    string codigoEscaneado,
                                                    Dictionary<Tuple<long, long?>, Imagen> imagenData = null,
                                                    decimal descuento = 0)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                        .CreateLineaFacturaRetail(sku,
                                                    cantidad,
                                                    moneda,
                                                    precioUnitarioSinImpuestos,
                                                    precioUnitarioListaSinImpuestos,
                                                    sucursalFactura,
                                                    formatoTextoFacturaLinea,
                                                    allCategorias,
                                                    tipoDocumentoCalculaImpuestos,
                                                    codigoEscaneado,
                                                    imagenData,
                                                    descuento);
                }
            }
            catch (Exception ex)
            {
                // The exception thrown is the one HandleException returns, not the original, and
                // this holds for manager failures and argument checks alike.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delegates to the manager's CalculateFacturaTotals, and calculateMedioPagoVale defaults
        /// to true. The method returns nothing and issues no SaveChanges, so any computed totals
        /// can reach the caller only through the factura instance passed in.
        /// </summary>
        public void CalculateFacturaTotals(Factura factura, bool calculateMedioPagoVale = true)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).CalculateFacturaTotals(factura, calculateMedioPagoVale);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// Converts a price between two currencies given as entities.
        /// </summary>
        public decimal ConvertPrecio(decimal precio,
                                        Moneda monedaOrigen,
                                        Moneda monedaDestino,
                                        bool invertirValoresCompraVentaAUtilizar = false,
                                        decimal? ValorCotizacion = null)
        {
            try
            {
                // The shortcut applies only when both currencies are non-null and share an ID: for
                // example, 150 from currency ID 1 to ID 1 returns 150 without opening a context.
                // If either currency is null, the shortcut is skipped and the nulls go on to
                // IDsHelper.GetEntityID and the manager as they are.
                if (monedaOrigen != null && monedaDestino != null && monedaOrigen.ID == monedaDestino.ID)
                    return precio;

                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Passes null as the manager's fifth argument and forwards ValorCotizacion as
                    // the sixth. The ValorCotizacion value is not examined here.
                    return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ConvertPrecio(precio,
                                                                                                                IDsHelper.GetEntityID(monedaOrigen),
                                                                                                                IDsHelper.GetEntityID(monedaDestino),
                                                                                                                invertirValoresCompraVentaAUtilizar, null, ValorCotizacion
                        );
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// This overload takes currency IDs and, unlike the entity overload, rejects null arguments
        /// before any other work.
        /// </summary>
        public decimal ConvertPrecio(decimal precio,
                                        EntityID<Moneda> monedaOrigen,
                                        EntityID<Moneda> monedaDestino,
                                        bool invertirValoresCompraVentaAUtilizar = false)
        {
            try
            {
                // The checks sit inside the try block, so the ArgumentNullException is also passed
                // through BLExceptionHandler.HandleException before it reaches the caller.
                if (monedaOrigen == null)
                    throw new ArgumentNullException("monedaOrigen");
                if (monedaDestino == null)
                    throw new ArgumentNullException("monedaDestino");

                // Equal IDs, compared with EntityID.Equals, return the price unchanged without
                // creating a context.
                if (monedaOrigen.Equals(monedaDestino))
                    return precio;

                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Calls the four-argument manager overload, so this path offers no way to
                    // supply an explicit quote value.
                    return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).ConvertPrecio(precio, monedaOrigen, monedaDestino, invertirValoresCompraVentaAUtilizar);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Adds nothing to MathUtils.RoundDecimal except error translation: no context is opened,
        /// and the returned array is passed back as is.
        /// </summary>
        public decimal[] RoundDecimal(decimal value,
                                        TipoRedondeo tipoRedondeo)
        {
            try
            {
                return MathUtils.RoundDecimal(value, tipoRedondeo);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delegates to DocumentoCommonMgr.CalcularImpuesto for the given factura, line and price,
        /// using a context that lives only for this call.
        /// </summary>
        public decimal CalculateImpuesto(Factura factura, FacturaLinea linea,
                                        decimal precio)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new DocumentoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).CalcularImpuesto(factura, linea, precio);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Filtered search over invoices. Every filter is optional except the first four
        /// parameters, and paging is forwarded as given with both values defaulting to 0.
        /// </summary>
        public List<FacturaSelectionData> GetFacturas(
                                        TipoFactura? tipo,
                                        EntityID<Factura> facturaID,
                                        EntityID<ArqueoCaja> aperturaID,
                                        bool? suspendidas,
                                        TipoDocumento tipoDoc = null,
                                        Moneda moneda = null,
                                        DateTime? fechaDesde = null,
                                        DateTime? fechaHasta = null,
                                        string serieInterna = null,
                                        long? numeroInterno = null,
                                        string seriePreImpresa = null,
                                        long? numeroPreImpreso = null,
                                        EntityID<Sucursal> sucursal = null,
                                        Cliente cliente = null,
                                        POS pos = null,
                                        Caja caja = null,
                                        EntityID<Usuario> idUsuarioVendedor = null,
                                        bool soloPendendientesDePago = false,
                                        string numeroSerie_Lote = null,
                                        long? idFacturaQueAnula = null,
                                        bool? intervenidaShopping = null,
                                        TipoConexion tipoConexion = TipoConexion.Local,
                                        int pageNumber = 0,
                                        int pageSize = 0)
        {
            try
            {
                // For TipoConexion.MainServer the main-server connection string is fetched. For
                // Local it stays null, and CreateNewContext receives null.
                string csMainServer = null;
                if (tipoConexion == TipoConexion.MainServer)
                    csMainServer = GetMainServerConnectionString();

                using (MileLioEntities ctx = CreateNewContext(csMainServer))
                {
                    // A single facturaID is wrapped in a one-element ID list, and null is passed
                    // when no ID is given. The call also fills fixed arguments: a null before
                    // caja, 0 after it, and NoIncluir for both image options, so this overload
                    // never asks for images. EsMultiEmpresa is the first argument.
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                                .GetFacturas(
                                EsMultiEmpresa,
                                tipo, facturaID != null ? new List<long>() { facturaID.ID } : null,
                                aperturaID,
                                suspendidas, tipoDoc, moneda,
                                fechaDesde,
                                fechaHasta,
                                serieInterna, numeroInterno,
                                seriePreImpresa, numeroPreImpreso,
                                pos, sucursal, cliente,
                                null, caja, 0, TipoIncluirImagen.NoIncluir, TipoIncluirImagen.NoIncluir, idUsuarioVendedor,
                                soloPendendientesDePago,
                                numeroSerie_Lote,
                                idFacturaQueAnula,
                                intervenidaShopping,
                                pageNumber, pageSize);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Looks up invoices by a list of IDs on either the local or the main-server connection.
        /// </summary>
        public List<FacturaSelectionData> GetFacturas(List<long> facturasID, TipoConexion tipoConexion = TipoConexion.Local)
        {
            try
            {
                // A null list is rejected, while an empty list is handled separately below.
                if (facturasID == null)
                    throw new ArgumentNullException("facturasID");

                // When StringUtils.IsEmpty reports the list empty, a new empty list is returned
                // without opening a context or choosing a connection.
                if (StringUtils.IsEmpty(facturasID))
                    return new List<FacturaSelectionData>();

                string csMainServer = null;
                if (tipoConexion == TipoConexion.MainServer)
                    csMainServer = GetMainServerConnectionString();

                using (MileLioEntities ctx = CreateNewContext(csMainServer))
                {
                    // Passes false for the first argument, where the filter overload passes
                    // EsMultiEmpresa, and null for the other leading filters.
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal)
                                .GetFacturas(false, null, facturasID, null, null);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Delegates the single-invoice lookup to the manager's GetFactura under a context scoped
        /// to this call.
        /// </summary>
        public FacturaSelectionData GetFactura(EntityID<Factura> facturaID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetFactura(facturaID);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Forwards the cliente, the count lastNfacturas and both image-inclusion options unchanged
        /// to the manager.
        /// </summary>
        public List<FacturaSelectionData> GetUltimasFacturasCliente(Cliente cliente, int lastNfacturas, TipoIncluirImagen incluirImagenProd, TipoIncluirImagen incluirImagenVendedores)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetUltimasFacturasCliente(cliente, lastNfacturas, incluirImagenProd, incluirImagenVendedores);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Returns invoice IDs rather than entities. The date range and the contingency flag are
        /// forwarded unchanged.
        /// </summary>
        public List<long> GetFacturasSinFirma(DateTime? fechaDesde, DateTime? fechaHasta, bool facturasDeContingencia)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetFacturasSinFirma(fechaDesde, fechaHasta, facturasDeContingencia);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Queries cash-movement view rows. When the facade has a Pos, a missing sucursal or caja
        /// is filled in before the manager call.
        /// </summary>
        public List<VW_Movimientos_Caja> GetMovimientosCajaByFilter(DateTime? fechaDesde,
                                                                    DateTime? fechaHasta,
                                                                    EntityID<TipoMovimientoCaja> tipoMovCaja,
                                                                    EntityID<TipoMedioPago> tipoMedioPago,
                                                                    EntityID<Moneda> moneda,
                                                                    EntityID<Sucursal> sucursal,
                                                                    EntityID<Caja> caja,
                                                                    EntityID<ArqueoCaja> aperturaID,
                                                                    bool incluirDatosPagoTarjeta)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // With a Pos present, a null sucursal defaults to the ID of the facade's own
                    // Sucursal. Without a Pos, a null sucursal is passed through unchanged.
                    if (sucursal == null && this.Pos != null)
                        sucursal = IDsHelper.GetEntityID(this.Sucursal);
                    if (caja == null && this.Pos != null)
                    {
                        // With a Pos but no explicit caja, the Pos's IDCajaAcumula supplies the
                        // caja: a value of 12 becomes EntityID<Caja>(12). If IDCajaAcumula has no
                        // value, an empty list is returned and the manager is never called.
                        if (!Pos.IDCajaAcumula.HasValue)
                            return new List<VW_Movimientos_Caja>();
                        caja = new EntityID<Caja>(Pos.IDCajaAcumula.Value);
                    }

                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetMovimientosCajaByFilter(fechaDesde, fechaHasta,
                                                                                                                                tipoMovCaja,
                                                                                                                                tipoMedioPago,
                                                                                                                                moneda,
                                                                                                                                sucursal,
                                                                                                                                caja,
                                                                                                                                aperturaID,
                                                                                                                                incluirDatosPagoTarjeta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the opening balance as an amount and a date. The sucursal sent to the manager is
        /// always the facade's own Sucursal, since this method takes none from the caller.
        /// </summary>
        public Tuple<decimal, DateTime> GetSaldoInicialCaja(DateTime? fechaDesde,
                                                            EntityID<TipoMedioPago> tipoMedioPago,
                                                            EntityID<Moneda> moneda,
                                                            Caja caja)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetSaldoInicialCaja(fechaDesde, tipoMedioPago, moneda, IDsHelper.GetEntityID(this.Sucursal), caja);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// A null sucursal argument is forwarded to the manager as null. The facade's Sucursal goes
        /// only to the manager's constructor.
        /// </summary>
        public List<TipoMedioPago> GetTiposMedioPagoSucursalHabilitados(QueryHelper qHelper = null, Sucursal sucursal = null)
        {
            // The context comes from GetContext(qHelper) rather than a using block. Its release is
            // left to DisposeIfNeeded(qHelper, ctx) in the finally block, which runs whether the
            // call succeeds or throws.
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetTiposMedioPagoSucursalHabilitados(sucursal);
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
        /// Returns every payment type grouped by TipoMPago in this fixed order: ECommerce,
        /// Satelystoken, QR, TarjetaCredito, TarjetaDebito, Efectivo, Vale. Each group is sorted by
        /// Nombre.
        /// </summary>
        public List<TipoMedioPago> GetAllTiposMedioPagoOrdenados(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                // Loads all rows once, so the grouping and sorting below run in memory rather than
                // in the query.
                List<TipoMedioPago> allTipMedioPago = ctx.EmptyTipoMedioPagoSet.ToList();
                // Capacity is preset to the loaded count because the result holds the same
                // elements, only reordered.
                List<TipoMedioPago> tipoMedioPagoOrdenados = new List<TipoMedioPago>(allTipMedioPago.Count);

                // Each AddRange appends one group in turn. For example, types Efectivo "Caja",
                // TarjetaCredito "Visa" and QR "App" come out as App, Visa, Caja.
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.ECommerce).OrderBy(x => x.Nombre));
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.Satelystoken).OrderBy(x => x.Nombre));

                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.QR).OrderBy(x => x.Nombre));
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.TarjetaCredito).OrderBy(x => x.Nombre));
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.TarjetaDebito).OrderBy(x => x.Nombre));
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.Efectivo).OrderBy(x => x.Nombre));
                tipoMedioPagoOrdenados.AddRange(allTipMedioPago.Where(x => x.TipoMPago == TipoMPago.Vale).OrderBy(x => x.Nombre));
                
                // Types whose TipoMPago is outside the seven groups are found by set difference
                // against a snapshot copy of the ordered list. Except is lazy and is evaluated
                // once for Any and again for AddRange.
                var faltanInsertar = allTipMedioPago.Except(tipoMedioPagoOrdenados.ToList());
                if(faltanInsertar.Any())
                {
                    WindowExtensions.BreakIntoDebugger();
                    // Leftover types go after the seven groups, unsorted and in their loaded
                    // order, so none are dropped from the result.
                    tipoMedioPagoOrdenados.AddRange(faltanInsertar);
                }
                return tipoMedioPagoOrdenados;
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
        /// Changes a voucher's expiry date and saves it in one context.
        /// </summary>
        public void CambiarVencimientoVale(EntityID<Vale> idVale, DateTime nuevoVencimiento)
        {
            try
            {
                if (idVale == null)
                    throw new ArgumentNullException("idVale");

                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // The Vale is matched on IDDocumento against the given ID. FirstOrDefault
                    // means only the first match, if any, is changed.
                    Vale vale = ctx.EmptyValeSet.Where(x => x.IDDocumento == idVale.ID).FirstOrDefault();

                    // A missing voucher raises EntityNotFoundException carrying the Vale type and
                    // the requested ID, which then passes through the handler.
                    if (vale == null)
                        throw new EntityNotFoundException(typeof(Vale), idVale.ID);

                    vale.Vencimiento = nuevoVencimiento;

                    // ApplyChanges and SaveChanges run on the same context that loaded the entity,
                    // so the new date is persisted in this call.
                    ctx.ApplyChanges(vale);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Works like CambiarVencimientoVale but on a FacturaVencimiento row, matched by
        /// IDFacturaVencimiento, whose FechaVencimiento is replaced.
        /// </summary>
        public void CambiarVencimientoFactura(EntityID<FacturaVencimiento> idFacturaVto, DateTime nuevoVencimiento)
        {
            try
            {
                if (idFacturaVto == null)
                    throw new ArgumentNullException("idFacturaVto");

                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturaVencimiento factuVto = ctx.EmptyFacturaVencimientoSet.Where(x => x.IDFacturaVencimiento == idFacturaVto.ID).FirstOrDefault();

                    if (factuVto == null)
                        throw new EntityNotFoundException(typeof(FacturaVencimiento), idFacturaVto.ID);

                    factuVto.FechaVencimiento = nuevoVencimiento;

                    ctx.ApplyChanges(factuVto);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The manager performs the association and the facade commits it. If AsociarGiftCardVale
        /// throws, SaveChanges is never reached and nothing is persisted.
        /// </summary>
        public void AsociarGiftCardVale(EntityID<Vale> IDVale, string GiftCardCod)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).AsociarGiftCardVale(IDVale, GiftCardCod);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        /// <summary>
        /// Passes the single string, either an ID or a gift code, to the manager's SearchVale and
        /// returns its SearchValeParam. No SaveChanges is issued.
        /// </summary>
        public SearchValeParam SearchVale(string IDValeORCodigoGift)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    return new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).SearchVale(IDValeORCodigoGift);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        #region CU12 Administrar lista de precios

        /// <summary>
        /// Filters price lists by nombre and descripcion. soloActivas defaults to false, and the
        /// context lifetime follows qHelper.
        /// </summary>
        public List<ListaPrecioSelectionData> GetListasPreciosByFilters(string nombre, string descripcion, bool soloActivas = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetListasPreciosByFilters(nombre, descripcion, soloActivas);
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
        /// Fetches one ListaPrecio by its numeric ID through the manager, using the
        /// qHelper-governed context.
        /// </summary>
        public ListaPrecio GetListaPreciosByID(long id, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetListaPreciosByID(id);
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
        /// Forwards the recursivo and includeCategoriasSKU flags to the manager. qHelper has no
        /// default here, so callers must pass it explicitly, even as null.
        /// </summary>
        public ListaPrecioSelectionData GetListaPreciosWithAllSKUsLoaded(long idListaPrecios, bool recursivo, QueryHelper qHelper, bool includeCategoriasSKU = false)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetListaPreciosWithAllSKUsLoaded(idListaPrecios, recursivo, includeCategoriasSKU);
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
        /// The manager deletes and the facade then commits with SaveChanges. A failure in
        /// DeleteListaPrecio leaves nothing saved.
        /// </summary>
        public void DeleteListaPrecio(EntityID<ListaPrecio> entityId)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).DeleteListaPrecio(entityId);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        /// <summary>
        /// Calls a static manager method on data the caller already holds, so no context is
        /// created. The result is a nullable decimal from GetPrecioRealSKUEmpresa.
        /// </summary>
        public decimal? GetPrecioRealSKUEmpresa(ListaPrecioSelectionData listaPrecio, long idSKUEmpresa)
        {
            try
            {
                return ProductoCommonMgr.GetPrecioRealSKUEmpresa(listaPrecio, idSKUEmpresa);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Declared static, so it can be called without a facade instance. Like the method above,
        /// it only adds error translation around the static manager call.
        /// </summary>
        public static ListaPrecioSelectionData GetPreciosListaCompleta(ListaPrecioSelectionData listaPrecio)
        {
            try
            {
                return ProductoCommonMgr.GetPreciosListaCompleta(listaPrecio);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region ABMListaPrecioSucursal
        /// <summary>
        /// Looks up the ListaPrecioSucursal for one sucursal and one price list by their numeric
        /// IDs, using the qHelper-governed context.
        /// </summary>
        public ListaPrecioSucursal GetListaPrecioSucursal(long idSucursal, long idListaPrecio, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetListaPrecioSucursal(idSucursal, idListaPrecio);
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
        /// Returns all ListaPrecioSucursal entries the manager finds for the given sucursal ID.
        /// </summary>
        public List<ListaPrecioSucursal> GetListasPreciosSucursal(long idSucursal, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetListasPreciosSucursal(idSucursal);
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
        /// Returns a dictionary keyed by long whose values hold a SKU ID, a decimal and a string,
        /// as built by GetCostosSKUs. ConvertToMonedaLocal defaults to true and is forwarded
        /// unchanged.
        /// </summary>
        public Dictionary<long, Tuple<EntityID<SKUEmpresa>, decimal, string>> GetCostosSKUs(IEnumerable<long> skus, bool ConvertToMonedaLocal = true, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal).GetCostosSKUs(skus, ConvertToMonedaLocal);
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
    }
}
