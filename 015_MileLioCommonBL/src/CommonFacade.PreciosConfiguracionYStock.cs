/*
 * Exposes price-list, printer-configuration, currency and stock operations of the CommonFacade
 * partial class as thin entry points. Each one builds a ProductoCommonMgr, ConfiguracionCommonMgr,
 * FacturacionCommonMgr or StockCommonMgr over a MileLioEntities context and hands the work to it,
 * passing along the facade's CallerUser, Empresa and Sucursal. Most read methods get their context
 * from GetContext with an optional QueryHelper and release it through DisposeIfNeeded in a finally
 * block. The write and print methods, and GetMonedasByFilters, create their own context with
 * CreateNewContext inside a using block. Every method catches any exception and throws whatever
 * BLExceptionHandler.HandleException returns, and single-item overloads wrap their argument in a
 * one-element list before calling the list-based manager method.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities.Utils;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Métodos Públicos

        #region Lista de Precios


        /// <summary>
        /// Reads prices for the given SKUs, limited to the selected price lists, through
        /// ProductoCommonMgr. The manager's list is returned as is, so whatever it does with empty
        /// or null inputs reaches the caller unchanged.
        /// </summary>
        public List<SKUPrecioEdit> GetPreciosSKU(List<SKUEmpresaSelectionData> skus, List<EntityID<ListaPrecio>> selectedListas, QueryHelper qHelper = null)
        {
            // The context comes from the optional QueryHelper through GetContext. The finally
            // block passes the same qHelper and context to DisposeIfNeeded, so cleanup runs
            // whether the manager returns or throws.
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return skuMgr.GetPreciosSKU(skus, selectedListas);
            }
            catch (Exception e)
            {
                // Any exception, including ones raised inside the manager, is given to
                // BLExceptionHandler.HandleException, and the exception it returns is thrown in
                // place of the original.
                throw BLExceptionHandler.HandleException(e);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Works like the list-based overload, but selects prices by a branch id passed straight to
        /// the manager rather than by price lists. The facade's own Sucursal still goes into the
        /// manager constructor alongside this idSucursal.
        /// </summary>
        public List<SKUPrecioEdit> GetPreciosSKU(List<SKUEmpresaSelectionData> skus, long idSucursal, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return skuMgr.GetPreciosSKU(skus, idSucursal);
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
        /// Turns a price list on or off. It always uses a fresh context from CreateNewContext and
        /// takes no QueryHelper, so it never joins a caller's context, and the using block disposes
        /// the context once the save finishes or fails.
        /// </summary>
        public void ActivarListaDePrecios(EntityID<ListaPrecio> idListaPrecio, bool activar)
        {

            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    skuMgr.ActivarListaDePrecios(idListaPrecio, activar);
                    // The manager only changes entities held by the context; those changes are
                    // written only by this SaveChanges, which must run before the using block
                    // disposes the context.
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods in this file, this one passes the name of the Orden
                // type to the handler as a second argument.
                throw BLExceptionHandler.HandleException(e, typeof(Orden).Name);
            }
        }

        /// <summary>
        /// Runs the APLANAR_LISTA_PRECIOS stored procedure with a source list id, a destination
        /// list id and the quitarHerencia flag. No entities are tracked by this call, so no
        /// SaveChanges follows it.
        /// </summary>
        public void AplanarListaPreciosExcecute(long idListaPreciosOrigen, long idListaPreciosDestino, bool quitarHerencia)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The three input parameters are bound by name: both list ids go as
                    // DbType.Int64 and quitarHerencia goes as DbType.Boolean.
                    ctx.ExecuteStoreProcedure("APLANAR_LISTA_PRECIOS", 108000,
                        new StoredProcedureParameter("ID_LISTA_PRECIO_ACTUAL", idListaPreciosOrigen, DbType.Int64, true, ParameterDirection.Input),
                        new StoredProcedureParameter("ID_NUEVA_LISTA_PRECIO", idListaPreciosDestino, DbType.Int64, true, ParameterDirection.Input),
                        new StoredProcedureParameter("QUITAR_HERENCIA", quitarHerencia, DbType.Boolean, false, ParameterDirection.Input));
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion

        #region Configuracion
        /// <summary>
        /// Asks ConfiguracionCommonMgr whether a document type may be printed on the given POS. The
        /// raw idPos is wrapped in an EntityID&lt;POS&gt; here, and the manager's explanation comes
        /// back through the reason out parameter.
        /// </summary>
        public bool CanPrint(TipoDocumento tipoDocumento, out string reason, long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.CanPrint(tipoDocumento, out reason, new EntityID<POS>(idPos));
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
        /// Checks whether a ticket cambio may be printed. Unlike CanPrint, it passes the POS id to
        /// the manager as a plain long and returns no reason.
        /// </summary>
        public bool CanPrintTicketCambio(long idPos, QueryHelper qHelper = null)
        {

            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.CanPrintTicketCambio(idPos);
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
        /// Busca la configuración de la impresora a la que hay que imprimir los ticket cambios.
        /// </summary>
        public MapeoImpresoraLocal GetMapeoImpresoraTicketCambio(long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.GetMapeoImpresoraTicketCambio(idPos);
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
        /// Checks whether a credit card voucher may be printed on the POS, using the same
        /// shared-or-own context pattern as the other configuration reads.
        /// </summary>
        public bool CanPrintVoucherTC(long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.CanPrintVoucherTC(idPos);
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
        /// Prints the card voucher for an invoice payment through FacturacionCommonMgr on a new
        /// context. No SaveChanges is called, so this method writes nothing tracked on that
        /// context.
        /// </summary>
        public void ImprimirVoucherTc(IFactura factura, IFacturaMedioPagoTC medioPagoTC, long IDPos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr factMgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    factMgr.ImprimirVoucherTC(factura, medioPagoTC, IDPos);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Reads a receipt payment line by its typed id through FacturacionCommonMgr, and returns
        /// whatever the manager returns.
        /// </summary>
        public ReciboMedioPago GetMedioPagoTarjetaCreditoFromRecibo(EntityID<ReciboMedioPago> id, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                FacturacionCommonMgr factMgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return factMgr.GetMedioPagoTarjetaCreditoFromRecibo(id);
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
        /// Busca la configuración de la impresora a la que hay que imprimir los voucher de targeta de credito.
        /// </summary>
        public MapeoImpresoraLocal GetMapeoImpresoraVouchersTC(long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.GetMapeoImpresoraVouchersTC(idPos);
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
        /// Busca la configuración de la impresora a la que hay que imprimir las etiquetas.
        /// </summary>
        public MapeoImpresoraLocal GetMapeoImpresoraEtiquetas(long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.GetMapeoImpresoraEtiquetas(idPos);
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
        #endregion

        /// <summary>
        /// Finds the local printer mapping for a document type and a POS. Both raw longs are
        /// wrapped into typed EntityID values before they reach the manager.
        /// </summary>
        public MapeoImpresoraLocal FindMapeoImpresora(long idTipoDoc, long idPos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.FindMapeoImpresoraLocal(new EntityID<TipoDocumento>(idTipoDoc), new EntityID<POS>(idPos));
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
        /// Queries EmptyDocumentoSet directly and projects only the nullable IDTipoDocumento
        /// column. The doc argument must not be null, because its ID is read to build the filter.
        /// </summary>
        public EntityID<TipoDocumento> GetTipoDocumentoIDOfDocumento(EntityID<Documento> doc, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                long? ret = (from d in ctx.EmptyDocumentoSet
                             where d.IDDocumento == doc.ID
                             select d.IDTipoDocumento).FirstOrDefault();
                // FirstOrDefault gives null both when no document has the id and when its type
                // column is null, and either case returns null instead of throwing. For example,
                // doc.ID 42 with no matching row gives ret == null and a null result.
                return ret.HasValue ? new EntityID<TipoDocumento>(ret.Value) : null;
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
        #region Moneda

        /// <summary>
        /// Returns the local currency as configured, read through ConfiguracionCommonMgr.
        /// </summary>
        public Moneda GetMonedaLocal(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return configMgr.GetMonedaLocal();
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
        /// Filters currencies by code and name on a new context, and accepts no QueryHelper. The
        /// list is returned from inside the using block, so the context is disposed right after the
        /// manager hands the list back.
        /// </summary>
        public List<MonedaSelectionData> GetMonedasByFilters(string codigo, string nombre)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return configMgr.GetMonedasByFilters(codigo, nombre);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion

        #region Stock
        /// <summary>
        /// Lists stock movements for products matched by productoFilter between fechaDesde and
        /// fechaHasta, narrowed by branch, depot and optionally movement type. The
        /// idTipoMovimientoStock parameter comes after qHelper, so a caller who sets it without a
        /// QueryHelper must name the argument or pass null for qHelper.
        /// </summary>
        public List<MovimientoStockSelectionData> GetAllMovimientosDeStock(ProductoFilterParam productoFilter, bool incluirCategorias, EntityID<Sucursal> idSucursal, EntityID<Deposito> idDeposito, DateTime fechaDesde, DateTime fechaHasta, List<UnidadGestion> allUnidadesGestionFiltradas, bool usarHoras = false, QueryHelper qHelper = null, EntityID<TipoMovimientoStock> idTipoMovimientoStock = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // qHelper is used only to get the context and is not passed to the manager. The
                // other filters, including usarHoras and incluirCategorias, are forwarded in the
                // manager's parameter order.
                return mgr.GetAllMovimientosDeStock(productoFilter, incluirCategorias, idSucursal, idDeposito, fechaDesde, fechaHasta, allUnidadesGestionFiltradas, usarHoras, idTipoMovimientoStock);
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
        /// Single-SKU variant: lists the movements of one SKUEmpresa in one depot between the
        /// dates. This overload has no branch or movement-type filter.
        /// </summary>
        public List<MovimientoStockSelectionData> GetAllMovimientosDeStock(EntityID<SKUEmpresa> idSKUEmpresa, EntityID<Deposito> idDeposito, DateTime fechaDesde, DateTime fechaHasta, List<UnidadGestion> allUnidadesGestionFiltradas, bool usarHoras = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetAllMovimientosDeStock(idSKUEmpresa, idDeposito, fechaDesde, fechaHasta, allUnidadesGestionFiltradas, usarHoras);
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
        /// Lists every stock movement type the manager returns, using the shared-or-own context
        /// pattern.
        /// </summary>
        public List<TipoMovimientoStock> GetAllTipoMovimientoStock(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetAllTipoMovimientoStock();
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
        /// Queries stock for a product by its raw id within a branch. calcularStockTeorico is
        /// forwarded as given.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockProducto(long idProductoEmpresa, bool calcularStockTeorico, EntityID<Sucursal> idSucursal, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockProducto(idProductoEmpresa, calcularStockTeorico, idSucursal);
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
        /// Builds a dictionary of per-branch stock for the given products. The defaults (a null
        /// branch list, mostrarSoloMayorCero false, incluirStockSucursalActual true) are forwarded
        /// unchanged, and StockCommonMgr applies them.
        /// </summary>
        public Dictionary<long, StockSKUSucursales> GetFotoStockOtrasSucursales(List<EntityID<Producto>> idsProductos, List<long> idsSucursales = null, bool mostrarSoloMayorCero = false, bool incluirStockSucursalActual = true, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetFotoStockOtrasSucursales(idsProductos, idsSucursales, mostrarSoloMayorCero, incluirStockSucursalActual);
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
        /// Converts the entity to selection data with ProductoCommonMgr on the same context, then
        /// queries stock in one depot. When skuEmpresa is null the conversion is skipped, but the
        /// list still holds one element, a null one, which is passed on as is.
        /// </summary>
        public ConsultaStock GetConsultaStockSKUEmpresaEnDeposito(SKUEmpresa skuEmpresa, long idDeposito, bool calcularReservados, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                SKUEmpresaSelectionData skuEmpresaSelectionData = null;

                if (skuEmpresa != null)
                    skuEmpresaSelectionData = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateSKUEmpresaSelectionDataFromEntity(skuEmpresa);

                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // FirstOrDefault returns null when the manager returns no rows, so an empty result
                // does not throw here.
                return mgr.GetConsultaStockSKUEmpresaEnDeposito(new List<SKUEmpresaSelectionData>() { skuEmpresaSelectionData }, idDeposito, calcularReservados).FirstOrDefault();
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
        /// Same query as the entity overload, but the caller supplies the selection data, so no
        /// conversion step runs.
        /// </summary>
        public ConsultaStock GetConsultaStockSKUEmpresaEnDeposito(SKUEmpresaSelectionData skuEmpresa, long idDeposito, bool calcularReservados, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUEmpresaEnDeposito(new List<SKUEmpresaSelectionData>() { skuEmpresa }, idDeposito, calcularReservados).FirstOrDefault();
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
        /// Batch version, and the only depot overload that forwards ignoreStockZero; the
        /// single-item overloads call the manager's three-argument form.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUEmpresaEnDeposito(List<SKUEmpresaSelectionData> skusEmpresa, long idDeposito, bool calcularReservados, bool ignoreStockZero, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUEmpresaEnDeposito(skusEmpresa, idDeposito, calcularReservados, ignoreStockZero);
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
        /// Returns real stock at a given date for one SKU entity, converting it first as the depot
        /// overload does. ignoreStockZero is fixed at false, and FirstOrDefault returns null if the
        /// manager returns nothing.
        /// </summary>
        public ConsultaStock GetStockRealAFecha(SKUEmpresa skuEmpresa, EntityID<Deposito> idDeposito, DateTime fecha, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                SKUEmpresaSelectionData skuEmpresaSelectionData = null;

                if (skuEmpresa != null)
                    skuEmpresaSelectionData = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateSKUEmpresaSelectionDataFromEntity(skuEmpresa);

                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetStocksRealAFecha(new List<SKUEmpresaSelectionData>() { skuEmpresaSelectionData }, idDeposito, fecha, false).FirstOrDefault();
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
        /// Converts each entity with one shared ProductoCommonMgr, keeping the input order. A null
        /// list becomes an empty one rather than an error, so the manager then receives zero SKUs.
        /// </summary>
        public List<ConsultaStock> GetStockRealAFecha(List<SKUEmpresa> skusEmpresa, EntityID<Deposito> idDeposito, DateTime fecha, bool ignoreStockZero, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                List<SKUEmpresaSelectionData> data = new List<SKUEmpresaSelectionData>();

                if (skusEmpresa != null)
                {
                    // The local variable has the same name as its type; inside the lambda below,
                    // the name refers to this instance and not to the class.
                    var ProductoCommonMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    skusEmpresa.ForEach(x => data.Add(ProductoCommonMgr.CreateSKUEmpresaSelectionDataFromEntity(x)));
                }

                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetStocksRealAFecha(data, idDeposito, fecha, ignoreStockZero);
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
        /// Single selection-data variant of the dated query, with ignoreStockZero fixed at false
        /// and a null result when the manager returns no rows.
        /// </summary>
        public ConsultaStock GetStockRealAFecha(SKUEmpresaSelectionData skuEmpresa, EntityID<Deposito> idDeposito, DateTime fecha, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetStocksRealAFecha(new List<SKUEmpresaSelectionData>() { skuEmpresa }, idDeposito, fecha, false).FirstOrDefault();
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
        /// Here ignoreStockZero is optional and defaults to false, whereas the entity-list overload
        /// requires the caller to supply it.
        /// </summary>
        public List<ConsultaStock> GetStockRealAFecha(List<SKUEmpresaSelectionData> skusEmpresa, EntityID<Deposito> idDeposito, DateTime fecha, bool ignoreStockZero = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetStocksRealAFecha(skusEmpresa, idDeposito, fecha, ignoreStockZero);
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
        /// Resolves SKUs from the product filter and the quality and management-unit lists, then
        /// queries their stock in one depot location. A non-positive idDepositoUbicacion (0 or -1,
        /// for example) throws ErrorDeProgramacionException before any query; the throw sits inside
        /// the try, so the caller receives it after BLExceptionHandler processing, while 1
        /// proceeds.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUsEmpresaEnUbicacion(ProductoFilterParam productoFilter, long idDepositoUbicacion, List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                if (idDepositoUbicacion <= 0) throw new ErrorDeProgramacionException("No se paso el DepositoUbicación en GetConsultaStockSKUEmpresaEnUbicacion");

                ProductoCommonMgr prodMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // The two boolean arguments are fixed values. The SKUs this call returns are
                // exactly the set whose stock the next query covers.
                var skuEmpresaData = prodMgr.GetSKUsEmpresaByFilter(calidadesFiltrar, allUnidadesGestionFiltradas, true, false, productoFilter);

                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUEmpresaEnUbicacion(skuEmpresaData, idDepositoUbicacion);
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
        /// Same location guard and query, but the caller supplies the SKUs directly, so the filter
        /// lookup is skipped.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUEmpresaEnUbicacion(List<SKUEmpresaSelectionData> sKUsEmpresaSelection, long idDepositoUbicacion, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                if (idDepositoUbicacion <= 0) throw new ErrorDeProgramacionException("No se paso el DepositoUbicación en GetConsultaStockSKUEmpresaEnUbicacion");

                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUEmpresaEnUbicacion(sKUsEmpresaSelection, idDepositoUbicacion);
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
       /// Returns the stock of one SKU entity in one branch. A null skuEmpresa throws
       /// ArgumentNullException, which goes through the handler like any other failure. With
       /// loadSkuData false, only the ID is copied into new selection data and no lookup runs.
       /// </summary>
       public ConsultaStock GetConsultaStockSKUEmpresa(SKUEmpresa skuEmpresa, long idSucursal, bool calcularStockTeorico, QueryHelper qHelper = null, bool loadSkuData = true)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                if (skuEmpresa == null) throw new ArgumentNullException("skuEmpresa");

                SKUEmpresaSelectionData seData;
                if (loadSkuData)
                {
                    if (qHelper == null)
                    {
                        // carga sus datos 
                        seData = GetSKUsEmpresaSelectionByIDSinCategorias(skuEmpresa.GetEntityID(), null);
                    }
                    else seData = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).CreateSKUEmpresaSelectionDataFromEntity(skuEmpresa);
                }
                else
                {
                    seData = new SKUEmpresaSelectionData() { ID = skuEmpresa.ID };
                }
                var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // The branch id is wrapped in a one-element list and the last flag is fixed at
                // false. First throws InvalidOperationException if the manager returns no rows,
                // unlike the FirstOrDefault used by the depot and dated overloads.
                return mgr.GetConsultaStockSKUsEmpresa(new List<SKUEmpresaSelectionData>() { seData }, new List<long>() { idSucursal }, calcularStockTeorico, false).First();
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
        /// Selection-data variant with no conversion or null check. An empty manager result makes
        /// First throw, and that exception goes through the handler.
        /// </summary>
        public ConsultaStock GetConsultaStockSKUEmpresa(SKUEmpresaSelectionData skuEmpresa, long idSucursal, bool calcularStockTeorico, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUsEmpresa(new List<SKUEmpresaSelectionData>() { skuEmpresa }, new List<long>() { idSucursal }, calcularStockTeorico, false).First();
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
        /// Batch variant over several SKUs: the single branch id is wrapped in a list, the last
        /// flag is fixed at false, and all rows are returned.
        /// </summary>
        public List<ConsultaStock> GetConsultaStockSKUsEmpresa(List<SKUEmpresaSelectionData> skusEmpresa, long idSucursal, bool calcularStockTeorico, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                var mgr = new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.GetConsultaStockSKUsEmpresa(skusEmpresa, new List<long>() { idSucursal }, calcularStockTeorico, false);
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


        #endregion


        #endregion
    }
}
