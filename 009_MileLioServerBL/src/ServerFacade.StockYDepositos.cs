/*
 * Gives clients of the server facade operations on seasons, stock movements and transfers, sales
 * summaries, catalogue and deposit records, and card reconciliation, mostly by passing each call
 * to a manager class. Each method gets a MileLioEntities context, either a new one inside a using
 * block or one from GetContext with an optional QueryHelper that DisposeIfNeeded receives in a
 * finally block. It builds the manager with CallerUser, Empresa and Sucursal, delegates to it, and
 * for writes calls SaveChanges once at the end. Simple entity saves instead use ApplyChanges,
 * SaveChanges and AcceptChanges on self-tracking entities. Every method throws the result of
 * BLExceptionHandler.HandleException in place of the exception it catches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Exceptions;
using System.Data.Objects;
using MileLio.Commons.Properties;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Utils;
using MileLio.Server.BL.Model.ReportsDTO;
using MileLio.Server.BL.ParamObjects;
using System.Data;

namespace MileLio.Server.BL
{
    public partial class ServerFacade : CommonFacade
    {
        #region Temporada

        /// <summary>
        /// The context comes from GetContext with the optional QueryHelper. The finally block hands
        /// both to DisposeIfNeeded, so it runs on success and on failure alike.
        /// </summary>
        public List<Temporada> GetAllTemporadasActivas(QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);

            try
            {
                ProductoMgr mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);

                return mgr.GetAllTemporadasActivas();
            }
            catch (Exception ex)
            {
                // What is thrown is the exception that HandleException returns, not ex itself.
                // This holds for every method below.
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        #endregion

        #region Stock

        /// <summary>
        /// Se crean los movimientos de stock en la ubicacion indicada por parametros.
        /// </summary>
        /// <param name="idTipoMovimientoStock"></param>
        /// <param name="idUbicacion"></param>        
        /// <param name="movimientosARealizar"></param>
        public void CreateMovimientosStock(Dictionary<long, double> movimientosARealizar, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUubicacion, EntityID<Documento> idDocumento, DateTime fechaMovimiento, string observaciones)
        {
            try
            {
                // A null dictionary returns before any context is created. An empty one still
                // opens a context and calls SaveChanges with nothing added by this loop.
                if (movimientosARealizar == null)
                    return; //no hay nada que realizar...

                //Creo el context.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // One StockMgr and one context serve every key, so all movements wait for the
                    // single SaveChanges after the loop.
                    StockMgr stockMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Each key is a SKUEmpresa ID and its value is the quantity, passed with its
                    // sign unchanged. The explicit double-to-decimal cast turns 2.5 into 2.5m, but
                    // throws OverflowException for NaN, infinity or values beyond decimal range,
                    // and that exception goes to the catch below.
                    foreach (long key in movimientosARealizar.Keys)
                        stockMgr.CreateMovimientosStock(new EntityID<SKUEmpresa>(key), idTipoMovimientoStock, idUubicacion, (decimal)movimientosARealizar[key], idDocumento, fechaMovimiento, observaciones);

                    //Persisto
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Moves each SKU quantity out of the origin location and into the destination under one
        /// movement type, document, date and observations. Both sides are saved together by one
        /// SaveChanges.
        /// </summary>
        public void TransferirStockEntreUbicaciones(Dictionary<long, double> movimientosARealizar, EntityID<TipoMovimientoStock> idTipoMovimientoStock, EntityID<DepositoUbicacion> idUubicacionOrigen, EntityID<DepositoUbicacion> idUbicacionDestino, EntityID<Documento> idDocumento, DateTime fechaMovimiento, string observaciones)
        {
            try
            {
                // A null dictionary returns here, before the argument checks below, so null IDs go
                // unreported in that case.
                if (movimientosARealizar == null)
                    return; //no hay nada que realizar...

                if (idTipoMovimientoStock == null)
                    throw new ArgumentNullException("idTipoMovimientoStock");

                if (idUbicacionDestino == null)
                    throw new ArgumentNullException("idUbicacionDestino");

                if (idUubicacionOrigen == null)
                    throw new ArgumentNullException("idUbicacionOrigen");

                // The locations are compared by ID value, so two distinct EntityID objects that
                // carry the same ID are rejected as the same location.
                if (idUbicacionDestino.ID == idUubicacionOrigen.ID)
                    throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.StockTransfer_SameUbicaciones);

                
                //Creo el context.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr stockMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    //verifico el signo del tipo de movimiento de stock que me pasan para poder utilizarlo para la ubicacion destino
                    var tipomov = ctx.EmptyTipoMovimientoStockSet.Where(x => x.IDTipoMovimientoStock == idTipoMovimientoStock.ID)
                                                                .FirstOrDefault();
                    // The type is read from EmptyTipoMovimientoStockSet; a missing one raises
                    // EntityNotFoundException with its ID. The check that follows requires
                    // Signo.Positivo, because the same type is used for both sides and only the
                    // quantity's sign tells the origin from the destination.
                    if (tipomov == null)
                        throw new EntityNotFoundException(typeof(TipoMovimientoStock), idTipoMovimientoStock.ID);
                    //si  no vien postivo el signo lanzo exception. no puedo transferir en Stock si doy un tipo de mnovimiento de stock con signo negativo
                    if (tipomov.Signo != Signo.Positivo)
                        throw new BusinessException(MileLio.Commons.Properties.ExceptionsMsgs.StockTransfer_SameUbicaciones);
                    
                    

                    // For each key the origin movement is created before the destination one, in
                    // the same context, and neither is saved until the loop ends.
                    foreach (long key in movimientosARealizar.Keys)
                    {
                        //se hacen los movimientos de stock de cada uno en las ubicaciones
                        stockMgr.CreateMovimientosStock(new EntityID<SKUEmpresa>(key), idTipoMovimientoStock, idUubicacionOrigen, -(decimal)movimientosARealizar[key], idDocumento, fechaMovimiento, observaciones);
                        // The origin gives the quantity and the destination receives it. With 5
                        // units for a SKU, the origin gets a movement of -5 and the destination
                        // one of 5. Both movements share the document, date and observations.
                        stockMgr.CreateMovimientosStock(new EntityID<SKUEmpresa>(key), idTipoMovimientoStock, idUbicacionDestino, (decimal)movimientosARealizar[key], idDocumento, fechaMovimiento, observaciones);

                    }


                    //Persisto
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Confirms a held movement as a shortage using the given shortage movement type. StockMgr
        /// does the work; this method only adds the single SaveChanges after it returns.
        /// </summary>
        public void ConfirmarFaltanteHold(EntityID<MovimientoStock> idMovimientoHold, EntityID<TipoMovimientoStock> idTipoMovimientoFalta, string observaciones)
        {
            try
            {   
                //Creo el context.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr stockMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    // SaveChanges is reached only if this call returns without throwing.
                    stockMgr.ConfirmarFaltanteHold(idMovimientoHold, idTipoMovimientoFalta, observaciones);
                    //Persisto
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Rejects a held shortage movement; as with the confirm path, one SaveChanges follows the
        /// manager call.
        /// </summary>
        public void RechazarFaltanteHold(EntityID<MovimientoStock> idMovimientoHold, string observaciones)
        {
            try
            {
                //Creo el context.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr stockMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    stockMgr.RechazarFaltanteHold(idMovimientoHold, observaciones);
                    //Persisto
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// fechaHasta is nullable while fechaDesde is required. Both dates and the
        /// currency-conversion flag go unchanged to FacturacionCommonMgr.
        /// </summary>
        public List<RptResumenVentas> GetResumenVentas(DateTime fechaDesde, DateTime? fechaHasta, bool convertToMonedaLocal)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The result is a List, so it is fully built before the using block disposes
                    // the context.
                    var result = mgr.GetResumenVentas(fechaDesde, fechaHasta, convertToMonedaLocal);
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Every filter is passed through as given; the dates are nullable and the two IDs are
        /// passed as received.
        /// </summary>
        public List<MovimientoStockSelectionData> GetAllMovimientosHoldSinAuditar(DateTime? fechaDesde, DateTime? fechaHasta, EntityID<Deposito> idDeposito, EntityID<ProductoEmpresa> idProducto)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr mgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetAllMovimientosHoldSinAuditar(fechaDesde, fechaHasta, idDeposito, idProducto);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Unlike GetResumenVentas this uses FacturacionMgr, and takes a parent UnidadGestion and a
        /// Moneda instead of a conversion flag.
        /// </summary>
        public List<RptVentasPorAtributo> GetResumenVentasPorUnidadGestion(DateTime fechaDesde, EntityID<UnidadGestion> idUnidadGestionPadre, Moneda moneda)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionMgr mgr = new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal);
                    var result = mgr.GetResumenVentasPorUnidadGestion(fechaDesde, idUnidadGestionPadre, moneda);
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Works in two steps on one context: first it selects the SKUs that match the product
        /// filter, then it asks StockMgr for availability of just those SKUs.
        /// </summary>
        public List<SKUEmpresaDisponible> GetSKUsEmpresaDisponible(ProductoFilterParam filter, EntityID<Sucursal> sucursal,
            DateTime? fechaDesde, DateTime fechaHasta,
            List<UnidadGestion> allUnidadesGestionFiltradas, bool incluirCategoriasProductos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {

                // Only the unit list, the category flag and the filter vary here; the other
                // positional arguments are fixed for every call.
                List<SKUEmpresaSelectionData> skusByFilter = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(
                    null, allUnidadesGestionFiltradas, incluirCategoriasProductos, false, filter, null, false, null, false);

                StockMgr mgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                // Availability is computed for the given sucursal over the date range, where
                // fechaDesde may be null but fechaHasta is required.
                return mgr.GetSKUsEmpresaDisponible(skusByFilter, sucursal, fechaDesde, fechaHasta);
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
      
        #region Producto
        /// <summary>
        /// Uses the self-tracking pattern: ApplyChanges attaches the entity with whatever state its
        /// tracker holds, SaveChanges writes it, and AcceptChanges resets the tracker.
        /// </summary>
        public void SaveArea(Area e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    // AcceptChanges runs only after a successful save. If SaveChanges throws, the
                    // entity keeps its tracked changes and can be sent again.
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // The entity goes to the handler together with the exception.
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }
        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveEstructuraUnidadGestion(EstructuraUnidadGestion e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveUnidadGestion(UnidadGestion e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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
        /// Deletion goes through ProductoMgr rather than ApplyChanges. No AcceptChanges is called
        /// on the entity afterwards.
        /// </summary>
        public void DeleteUnidadGestion(UnidadGestion e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoMgr(ctx, CallerUser, Empresa, Sucursal).DeleteUnidadGestion(e);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        #endregion Producto

        #region Cliente

        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveCategoriaClienteRetail(CategoriaClienteRetail e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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

        #endregion

        #region Documento

        public void SaveTipoDocumento(TipoDocumento e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Unlike the plain saves, the TipoDocumento goes through DocumentoMgr before
                    // SaveChanges, and AcceptChanges follows only after a successful save.
                    new DocumentoMgr(ctx, CallerUser, Empresa, Sucursal).SaveTipoDocumento(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }

        #endregion

        #region Impuesto

        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveImpuesto(Impuesto e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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

        #endregion

        #region Depositos

        public void SaveDeposito(Deposito e)
        {
            
            try
            {
                //Este mgr maneja los depositos
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The connection is opened only when it is not already open, because
                    // BeginTransaction needs an open connection.
                    if(ctx.Connection.State!=ConnectionState.Open)
                        ctx.Connection.Open();
                    // This method itself calls no SaveChanges. All the work happens inside
                    // SucursalMgr.SaveDeposito within this transaction scope.
                    using (var transaction = ctx.Connection.BeginTransaction())
                    {
                        new SucursalMgr(ctx, CallerUser, Empresa, Sucursal).SaveDeposito(e);
                        // Commit is reached only if SaveDeposito returns. On an exception the
                        // using block disposes the uncommitted transaction, and disposing an
                        // uncommitted transaction rolls it back.
                        transaction.Commit();
                    }

                   
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }


        /// <summary>
        /// All three criteria go to SucursalMgr as given. The returned list is built before the
        /// context is disposed.
        /// </summary>
        public List<DepositoSelectionData> SearchDepositosByFields(string nombre, string codigo, EntityID<Sucursal> idSucursal)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new SucursalMgr(ctx, CallerUser, Empresa, Sucursal).SearchDepositosByFields(nombre, codigo, idSucursal);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Uses the shared GetContext and DisposeIfNeeded pattern, so a caller can pass a
        /// QueryHelper to supply the context.
        /// </summary>
        public Deposito GetDeposito(String codigo, String nombre, QueryHelper qHelper = null)
        {

            MileLioEntities ctx = GetContext(qHelper);
            try
            {

                // SucursalMgr.GetDeposito takes nombre before codigo, the reverse of this method's
                // parameter order.
                return new SucursalMgr(ctx, CallerUser, Empresa, Sucursal).GetDeposito(nombre, codigo);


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
        /// This method and the other two static ones take no context and call no SaveChanges, so
        /// anything they change is not persisted here. They still route exceptions through the
        /// handler.
        /// </summary>
        public static void NewPasillo(Deposito deposito, string nombre, int orden, int cantEstanteriasDer, int cantEstanteriasIzq, int cantEstantes)
        {
            try
            {
                SucursalMgr.NewPasillo(deposito, nombre, orden, cantEstanteriasDer, cantEstanteriasIzq, cantEstantes);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the DepositoEstante that SucursalMgr creates for the given pasillo and
        /// estanteria at position orden.
        /// </summary>
        public static DepositoEstante AddEstante(Deposito deposito, DepositoPasillo pasillo, DepositoEstanteria estanteria, int orden)
        {
            try
            {
                return SucursalMgr.AddEstante(deposito, pasillo, estanteria, orden);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the DepositoEstanteria that SucursalMgr creates on the given side of the pasillo
        /// at position orden.
        /// </summary>
        public static DepositoEstanteria AddEstanteria(Deposito deposito, DepositoPasillo pasillo, Lado lado, int orden)
        {
            try
            {
                return SucursalMgr.AddEstanteria(deposito, pasillo, lado, orden);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion Deposito

        #region Empleado

        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveTipoEmpleado(TipoEmpleado e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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

        #endregion


        #region Configuración App/Working Mode

        /// <summary>
        /// Deletions and inserts or updates go into one context and are written by one SaveChanges.
        /// A null list throws NullReferenceException in its loop, which then goes to the handler.
        /// </summary>
        public void SaveParametroInstList(List<ParametroInst> insert, List<ParametroInst> delete)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Each item to delete is marked deleted before it is attached, so ApplyChanges
                    // records it as a delete.
                    foreach (var el in delete)
                    {
                        el.MarkAsDeleted();
                        ctx.ApplyChanges(el);
                    }


                    foreach (var el in insert)
                    {
                        // Items whose tracker is Unchanged are skipped, so only added or modified
                        // parameters are sent.
                        if (el.ChangeTracker.State != ObjectState.Unchanged)
                            ctx.ApplyChanges(el);
                    }

                    ctx.SaveChanges();
                    // AcceptChanges runs on every item of insert, including the skipped unchanged
                    // ones, but not on the deleted items.
                    insert.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveMotivoReimpresionDocumento(MotivoReimpresionDocumento e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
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
        /// Reads only the purchase invoice header fields. It returns null when no FacturaCompra has
        /// the given document ID.
        /// </summary>
        public FacturaCompraSelectionData GetDatosCabezalFacturaCompra(EntityID<FacturaCompra> entityID)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The ID is copied to a long so the query compares IDDocumento against a plain
                    // value. A null entityID throws here and goes to the handler.
                    long idDoc = entityID.ID;
                    // The projection builds the DTO inside the query, so only these five fields,
                    // including two from the Proveedor, are read.
                    return ctx.FacturaCompraSet.Where(x => x.IDDocumento == idDoc).Select(x =>
                        new FacturaCompraSelectionData
                        {
                            FechaDocumento = x.FechaDocumento,
                            SerieInterna = x.SerieInterna,
                            NumeroInterno = x.NumeroInterno,
                            ProveedorNombre = x.Proveedor.Nombre,
                            ProveedorCodigo = x.Proveedor.Codigo
                        }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #region Medios de Pago
        /// <summary>
        /// Removed cards and the current list go into one context and are written by one
        /// SaveChanges.
        /// </summary>
        public void SaveTarjetaCreditoList(List<TarjetaCredito> tarjetas, List<TarjetaCredito> tarjetasRemoved)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Each removed card is marked deleted before ApplyChanges, so the save issues
                    // a delete for it.
                    foreach (var el in tarjetasRemoved)
                    {
                        el.MarkAsDeleted();
                        ctx.ApplyChanges(el);
                    }

                    // Unlike SaveParametroInstList, every card is applied whatever its tracker
                    // state.
                    tarjetas.ForEach(x => ctx.ApplyChanges(x));

                    ctx.SaveChanges();
                    // AcceptChanges runs only on the kept cards and only after SaveChanges
                    // succeeds.
                    tarjetas.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// Same apply, save and accept sequence as SaveArea.
        /// </summary>
        public void SaveIdentificacionTarjetaBanco(IdentificacionTarjetaBanco e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ctx.ApplyChanges(e);
                    ctx.SaveChanges();
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other single-entity saves, the entity is not passed to the handler
                // here.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion Medios de Pago

        /// <summary>
        /// Returns the IConcileableTC list that ConfiguracionMgr builds, read within a fresh
        /// context.
        /// </summary>
        public List<IConcileableTC> GetDllsConciliacionTC()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).GetDllsConciliacionTC();

                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }

        /// <summary>
        /// Uses the shared context pattern and returns FacturacionMgr's pair of coupon lists
        /// unchanged. Every filter is passed through as given.
        /// </summary>
        public Tuple<List<CuponesConciliacion>, List<CuponesConciliacion>> GetCuponesConciliacion(List<TipoConciliacion> tiposConciliacion, DateTime? fechaDesde, DateTime? fechaHasta, Moneda moneda, List<TarjetaCredito> tarjetas, Sucursal sucursal, POS pos, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new FacturacionMgr(ctx, CallerUser, Empresa, Sucursal).GetCuponesConciliacion(tiposConciliacion, fechaDesde, fechaHasta, moneda, tarjetas, sucursal, pos);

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
        /// Reads the reconciliation files in dir for the card using the given format. codAuto is
        /// nullable and defaults to false.
        /// </summary>
        public int LeerArchivosConciliacion(TarjetaCredito tarjeta, IConcileableTC formato, string dir, bool? codAuto = false)
        {

            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The count from ConfiguracionMgr is returned only after SaveChanges succeeds;
                    // if the save throws, the caller gets the handler's exception instead.
                    int cantupdated = new ConfiguracionMgr(ctx, CallerUser, Empresa, Sucursal).LeerArchivosConciliacion(tarjeta, formato, dir, codAuto);
                    ctx.SaveChanges();
                    return cantupdated;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
