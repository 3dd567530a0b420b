/*
 * Exposes loan, printing, payment-plan, promotion, order, client-balance and invoice/shipment
 * operations by opening an Entity Framework context for each call and either handing it to a
 * manager (StockCommonMgr, DocumentoCommonMgr, FacturacionCommonMgr, ClienteCommonMgr) or querying
 * and saving directly. Methods taking a QueryHelper get their context from GetContext and release
 * it in finally through the DisposeIfNeeded helpers, so a caller-supplied helper can share one
 * context across calls; the rest own a context in a using block. Every method with a catch routes
 * failures through BLExceptionHandler.HandleException and throws what it returns. Interface
 * logging skips the context and writes with a plain SqlConnection.
 */
using MileLio.Common.BL.Utils;
using MileLio.Commons;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Returns the matching merchandise loans as a list built inside the using block, so the
        /// rows are in memory before the context is disposed. Filtering by loan, client, date
        /// range, pending-only, exact time and branch is done by StockCommonMgr.
        /// </summary>
        public List<PrestamoMercaderiaSelectionData> GetPrestamosByFilter(EntityID<PrestamoMercaderia> idPrestamo, EntityID<Cliente> clienteID, DateTime? FechaDesde, DateTime? FechaHasta,
                                                                                  bool soloPendientes, bool usarFechaHoraExacta = false, EntityID<Sucursal> sucursal = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                      .GetPrestamosByFilter(idPrestamo, clienteID, FechaDesde, FechaHasta, soloPendientes, usarFechaHoraExacta, sucursal);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Creates one loan from the selected articles for the given client, responsible user,
        /// branch, warehouse location and currency, and returns the new loan's ID as produced by
        /// StockCommonMgr.
        /// </summary>
        public EntityID<PrestamoMercaderia> RealizarPrestamo(List<PrestamoMercaderiaSelectionData> articulos, EntityID<Cliente> IDCliente, EntityID<Usuario> IDUsuarioResponsable, EntityID<Sucursal> IDSucursal, EntityID<Deposito> IDDeposito, EntityID<DepositoUbicacion> IDDepositoUbicacion, string Comentarios, EntityID<Moneda> moneda)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                      .RealizarPrestamo(articulos, IDCliente, IDUsuarioResponsable, IDSucursal, IDDeposito, IDDepositoUbicacion, Comentarios, moneda);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Marks the listed loans as returned at the given branch. The context is disposed when the
        /// call ends, whether StockCommonMgr succeeds or throws.
        /// </summary>
        public void DevolverPrestamo(List<EntityID<PrestamoMercaderia>> prestamos, EntityID<Sucursal> IDSucursal)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new StockCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                     .DevolverPrestamo(prestamos, IDSucursal);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Prints the given loan rows through DocumentoCommonMgr at the given point of sale;
        /// printCopy defaults to true.
        /// </summary>
        public void PrintPrestamo(List<PrestamoMercaderiaSelectionData> LstPrestamo , long? idPos, bool printCopy = true)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                     .PrintPrestamo(LstPrestamo, idPos, printCopy);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }





        /// <summary>
        /// The base implementation throws NotImplementedException, so callers get a validator only
        /// from a derived facade that overrides this method.
        /// </summary>
        public virtual CreditValidator CreateCreditValidator(ParametroInst Param_VALIDADOR_TX_CREDITO, bool editable = false)
        {
            throw new NotImplementedException("Se debe implementar en las sub-clases");
        }
        
        public void AsociarImagenesProductos()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Runs the stored procedure by name and passes 200 as given; nothing is
                    // returned, and any database error goes to the catch.
                    ctx.ExecuteStoreProcedure("ASOCIAR_IMAGENES_PRODUCTOS_POR_NOMBRE", 200);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// Returns the company's payment plan for the card whose Codigo equals codigoTarjeta and
        /// whose Cuotas equals cuotas, with its card and interest VAT tax loaded, or null when none
        /// matches. For example, a card code with 3 installments yields the first plan of that card
        /// with Cuotas 3.
        /// </summary>
        public PlanPagos GetPlanPagos(string codigoTarjeta, int cuotas, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);            
            try
            {
                var res = ctx.EmptyPlanPagosSet.FilterEmpresa(Empresa)
                                              .Include(x => x.TarjetaCredito)
                                              .Include(x => x.ImpuestoIvaInteres)                                              
                             .Where(x => x.TarjetaCredito.Codigo == codigoTarjeta &&
                                         cuotas == x.Cuotas)
                             .FirstOrDefault();

                return res;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally {
                // Releases the context in finally, so it is handled whether the query returns or
                // throws.
                DisposeIfNeededStatic(qHelper, ctx);
            }            
        }

        /// <summary>
        /// Returns the financial promotions that FacturacionCommonMgr considers enabled for the
        /// plan, invoice discount, bank code, date and, when requested, the current branch.
        /// </summary>
        public List<PromocionFinanciera> GetPromosFinancierasHabilitadas(EntityID<PlanPagos> idPlanPagos, double? descuentoEnFactura, string codigoBanco, bool filtrarHabilitadaSucursalActual, DateTime? Fecha, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                return new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                      .GetPromosFinancierasHabilitadas(idPlanPagos, descuentoEnFactura, codigoBanco, filtrarHabilitadaSucursalActual, Fecha);
                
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



        public void WriteInterfaceLog(string interfaceName, string LOG_CODE, string Entidad, string Referencia, string LOG_MESSAGE, string xmlData = null, bool async = true)
        {
            // A parameterized insert into LOG_INTERFACES; the xmlData argument fills the Dato1
            // column.
            var INSERt_INTERFAZ_LOG_QUERY = "INSERT INTO LOG_INTERFACES  (        INTERFAZ      ,LOG_CODE      ,Entidad      ,Referencia      ,LOG_MESSAGE ,Dato1 )\r\n"
                                            + "                                                            VALUES(@interfaz, @LOG_CODE      ,@Entidad      ,@Referencia      ,@LOG_MESSAGE,@Dato1  )";

            try
            {
                // Blank or missing XML is passed on unchanged; other text is cut with
                // LimitMaxLength to 4000 before insertion.
                if (!xmlData.IsNullOrWhiteSpace())
                    xmlData = xmlData.LimitMaxLength(4000, true);

                using (SqlConnection conexion = GetSqlConnection())
                {
                    conexion.Open();
                    using (SqlCommand command = new SqlCommand(INSERt_INTERFAZ_LOG_QUERY, conexion))
                    {
                        command.Parameters.AddWithValue("@interfaz", interfaceName);
                        // Each optional value that is null is sent as DBNull, so the column gets a
                        // database NULL.
                        command.Parameters.AddWithValue("@LOG_CODE", LOG_CODE ?? System.DBNull.Value as object);
                        command.Parameters.AddWithValue("@Entidad", Entidad ?? System.DBNull.Value as object);
                        command.Parameters.AddWithValue("@Referencia", Referencia ?? System.DBNull.Value as object);
                        command.Parameters.AddWithValue("@LOG_MESSAGE", LOG_MESSAGE ?? System.DBNull.Value as object);
                        command.Parameters.AddWithValue("@Dato1", xmlData ?? System.DBNull.Value as object);

                        // With async set, the insert runs through the async API and is waited on
                        // before the using blocks dispose the command and connection, so any SQL
                        // error reaches the catch below.
                        if (async)
                            command.ExecuteNonQueryAsync().GetAwaiter().GetResult();
                        else
                            command.ExecuteNonQuery();
                    }
                }
            }          
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }            
        }




        /// <summary>
        /// Loads an order for editing with its partial deliveries, their suppliers and SKUs,
        /// receiving branch, client, SKUs and supplier, and throws EntityNotFoundException when no
        /// order has that ID.
        /// </summary>
        public Orden GetOrdenForEdit(long idOrden, QueryHelper qHelper = null)
        {
            var ctx = GetContext(qHelper);
            try
            {
                var query = from x in ctx.EmptyOrdenSet.Include(x => x.EntregasParciales[0].Proveedor)
                                                       .Include(x => x.EntregasParciales[0].SKUs)
                                                       .Include(x => x.SucursalRecepcion)
                                                       .Include(x => x.Cliente)
                                                       .Include(x => x.SKUs)                          
                                                       .Include(x => x.Proveedor)
                            where x.IDOrden == idOrden
                            select x;

                var orden = query.FirstOrDefault();
                if (orden == null) throw new EntityNotFoundException(typeof(Orden), idOrden);



                // Collects the deposit-location IDs of the partial deliveries and the company SKU
                // IDs of the order so the queries below fetch only those rows.
                var idsDU = orden.EntregasParciales.Select(x => x.IDDepositoUbicacionIngreso).ToList();

                var idsSKUsEmpresa = orden.SKUs.Select(x => x.IDSKUEmpresa).ToList();



                // These queries run on the same context that loaded the order, so the taxes,
                // qualities, sizes, locations and SKUs, with their barcodes, values and products,
                // are tracked by that context alongside the order when it is returned.
                var impuestos = ctx.EmptyImpuestoSet.ToList();
                var calidades = ctx.EmptyCalidadSet.ToList();
                var talles = ctx.EmptyTalleSet.ToList();
                var du = ctx.DepositoUbicacionSet.Where(x => idsDU.Contains(x.IDDepositoUbicacion)).ToList();
                var skus = ctx.SKUEmpresaSet.Include(x => x.CodigosBarras).Include(x => x.SKU.Valores)
                                            .Include(x => x.ProductoEmpresa.Producto)
                                            .Where(x => idsSKUsEmpresa.Contains(x.IDSKUEmpresa)).ToList();



                return orden;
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
        /// Reads the client's balances up to fechaSaldos from a context opened on the main server
        /// connection string instead of the default one.
        /// </summary>
        public List<GET_SALDOS_CLIENTE_Result> GetSaldosCliente(EntityID<Cliente> idCliente, DateTime? fechaSaldos)
        {
            try
            {
                string Empresa_CONNECTION_STRING = GetMainServerConnectionString();
                using (MileLioEntities ctx = CreateNewContext(Empresa_CONNECTION_STRING))
                {
                    return new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                      .GetSaldosCliente(idCliente, fechaSaldos);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same pattern as the balance query: a main-server context handed to ClienteCommonMgr for
        /// the client's sales summary between desde and hasta.
        /// </summary>
        public List<GET_RESUMEN_VENTAS_CLIENTE_Result> GetResumenVentasCliente(EntityID<Cliente> idCliente, DateTime? desde, DateTime? hasta)
        {
            try
            {
                string Empresa_CONNECTION_STRING = GetMainServerConnectionString();
                using (MileLioEntities ctx = CreateNewContext(Empresa_CONNECTION_STRING))
                {
                    return new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal)
                                      .GetResumenVentasCliente(idCliente, desde, hasta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }






        /// <summary>
        /// Sets the state of one shipment and saves it; throws EntityNotFoundException when no
        /// shipment has the given ID.
        /// </summary>
        public void MarcarEnvioVenta(long idEnvioVenta, EstadoEnvioVenta estadoEnvioVenta, string notas)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var envioVenta = ctx.EnvioVentaSet.Where(x => x.IDEnvio == idEnvioVenta).FirstOrDefault();
                    if (envioVenta == null) throw new EntityNotFoundException(typeof(EnvioVenta), idEnvioVenta);
                    // Tracking starts before any property is assigned so the state and notes
                    // changes are recorded for SaveChanges.
                    envioVenta.StartTracking();
                    envioVenta.EstadoEnvioVenta = estadoEnvioVenta;
                    // A null notas keeps the stored notes; any other value, an empty string
                    // included, replaces them.
                    if (notas != null) envioVenta.Notas = notas;
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Assigns a sales channel to an invoice by channel name and saves; throws
        /// EntityNotFoundException when the invoice does not exist.
        /// </summary>
        public void SetFacturaCanalVenta(long idFactura, string canalVenta)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var factura = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == idFactura).FirstOrDefault();
                    if (factura == null) throw new EntityNotFoundException(typeof(Factura), idFactura);
                    factura.StartTracking();

                    // When no channel has that Nombre, cv is null and the invoice's channel is set
                    // to null.
                    var cv = ctx.CanalesVentaSet.Where(x => x.Nombre.Equals(canalVenta)).FirstOrDefault();
                    factura.CanalVenta = cv;
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Sets the invoice's billing period to the given date and saves; throws
        /// EntityNotFoundException when no invoice has the ID.
        /// </summary>
        public void SetFacturaPeriodoFacturacion(long idFactura, DateTime PeriodoFacturacion )
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var factura = ctx.EmptyFacturaSet.Where(x => x.IDDocumento == idFactura).FirstOrDefault();
                    if (factura == null) throw new EntityNotFoundException(typeof(Factura), idFactura);
                    factura.StartTracking();
                    factura.PeriodoFacturacion = PeriodoFacturacion;
                     ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
