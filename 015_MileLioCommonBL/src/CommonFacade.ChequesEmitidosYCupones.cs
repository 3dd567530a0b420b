/*
 * Exposes business operations on the shared facade: address lookups, issued cheques, cash movement
 * types, discount coupons, stock moves, purchase invoices, vouchers, delivery notes, employees and
 * a geocoding call. Nearly every method opens an entity context, builds a domain manager from it
 * with the caller's user, company and branch, delegates the work, and routes any exception through
 * BLExceptionHandler. Read methods that accept a QueryHelper take their context from GetContext
 * and hand it to DisposeIfNeeded in finally. Write methods open their own context in a using block
 * and call SaveChanges once after the manager finishes, so all of a call's changes are saved
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MileLio.Commons.Properties;
using MileLio.Commons;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using System.Data;
using DevExpress.XtraReports.UI;
using MileLio.Common.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Entities;
using MileLio.Entities.Utils;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Returns the distinct, sorted, non-blank locality names found in the address set. The
        /// context comes from GetContext(qHelper) and is passed back to DisposeIfNeeded on every
        /// exit path.
        /// </summary>
        public List<string> GetAllDireccionesLocalidades(QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);

            try
            {
                // Distinct and OrderBy run in the query before ToList; the blank filter then runs
                // in memory. For example, stored values "Sur", " ", "Norte", "Sur" come back as
                // "Norte", "Sur".
                return context.EmptyDireccionSet.Select(x => x.Localidad).Distinct().OrderBy(x => x).ToList().Where(x => !x.IsNullOrWhiteSpace()).ToList();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Same pattern as the locality lookup, applied to the country column of the address set.
        /// </summary>
        public List<string> GetAllDireccionesPaises(QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);

            try
            {
                return context.EmptyDireccionSet.Select(x => x.Pais).Distinct().OrderBy(x => x).ToList().Where(x => !x.IsNullOrWhiteSpace()).ToList();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Delegates creation of the category tables to the configuration manager on a fresh
        /// context. Unlike the write methods below, this method does not call SaveChanges here.
        /// </summary>
        public void CreateCategoriasTables()
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr configMgr = new ConfiguracionCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    configMgr.CreateCategoriasTables();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Persists a batch of issued-cheque selections. The manager applies the changes, and the
        /// single SaveChanges afterwards commits the whole list as one save.
        /// </summary>
        public void SaveChequesEmitidos(List<ChequeEmitidoSelectionData> list)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ComprasCommonMgr mgr = new ComprasCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.SaveChequesEmitidos(list);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Filters issued cheques by series, number range, currency, supplier, bank, date range,
        /// payee, amount range and state. Every optional filter defaults to null and is forwarded
        /// unchanged to the purchases manager.
        /// </summary>
        public List<ChequeEmitidoSelectionData> GetChequesEmitidosByFilter(string NroSerie, long? numeroChequeDesde, long? numeroChequeHasta,
            EntityID<MileLio.Entities.Moneda> idMoneda, EntityID<MileLio.Entities.Proveedor> idProveedor = null, EntityID<MileLio.Entities.Banco> idBanco = null, DateTime? desde = null, DateTime? hasta = null,
            string PagueseA = null, decimal? importeDesde = null, decimal? importeHasta = null,
            EstadoChequeEmitido? estado = null, QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);
            try
            {
                ComprasCommonMgr mgr = new ComprasCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                return mgr.GetChequesEmitidosByFilter(NroSerie, numeroChequeDesde, numeroChequeHasta, idMoneda, idProveedor, idBanco, desde, hasta, PagueseA, importeDesde, importeHasta, estado);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Sets or clears, when fechaImpresion is null, the print date on the given cheques, and
        /// saves once after the manager updates them all.
        /// </summary>
        public void SetFechaImpresionCheques(List<long> chequesIDs, DateTime? fechaImpresion)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ComprasCommonMgr mgr = new ComprasCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.SetFechaImpresionCheques(chequesIDs, fechaImpresion);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Deletes one issued cheque by ID on its own context.
        /// </summary>
        public void DeleteChequeEmitido(EntityID<ChequeEmitido> chequeID)
        {
            try
            {
                // A null ID throws inside the try, so it also passes through BLExceptionHandler
                // like any other failure.
                if (chequeID == null) throw new ArgumentNullException("chequeID");
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // SingleOrDefault returns null when no row matches; the next line turns that
                    // into EntityNotFoundException carrying the requested ID.
                    ChequeEmitido cheque = ctx.EmptyChequeEmitidoSet.SingleOrDefault(x => x.IDChequeEmitido == chequeID.ID);
                    if (cheque == null) throw new EntityNotFoundException(typeof(ChequeEmitido), chequeID.ID);
                    ctx.DeleteObject(cheque);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(GadgetUsuario).Name);
            }
        }

        /// <summary>
        /// Lists cash movement types. Deleted ones are included only when includeBorrados is true.
        /// </summary>
        public List<TipoMovimientoCaja> GetAllTipoMovimientoCaja(bool includeBorrados = false, QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);

            try
            {
                return new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal).GetAllTipoMovimientoCaja(includeBorrados);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        #region CUPONES

        /// <summary>
        /// Generates a discount coupon for a retail customer together with its report. SaveChanges
        /// runs before returning, so whatever the manager created is stored before the caller sends
        /// or prints the report.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GenerarCuponDescuento(ClienteFinalRetail cliente)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    CuponesMgr mgr = new CuponesMgr(context, CallerUser, Empresa, Sucursal);
                    Tuple<CuponPromo, XtraReport> ret = mgr.GenerarCuponDescuentoActualizacionMail(cliente);
                    context.SaveChanges();
                    return ret;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Fetches the customer's most recent coupon and its report by customer ID and mail
        /// address. This is a read only; nothing is saved.
        /// </summary>
        public Tuple<CuponPromo, XtraReport> GetUltimoCupon(EntityID<Cliente> IDCliente, string MailCliente)
        {
            try
            {
                using (MileLioEntities context = this.CreateNewContext())
                {
                    CuponesMgr mgr = new CuponesMgr(context, CallerUser, Empresa, Sucursal);
                    return mgr.GetUltimoCupon(IDCliente, MailCliente);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }


        }

        /// <summary>
        /// Sends a coupon report by mail using the given mail configuration. The optional
        /// asyncCompleted callback is forwarded for asynchronous completion.
        /// </summary>
        public void EnviarCuponMail(CuponPromo cupon, XtraReport reporteCupon, MailConfig mailConfig, MailUtils.AsyncMailSendCompleted asyncCompleted = null)
        {
            try
            {
                // The manager is built with a null context; this call only hands the coupon to the
                // mail send and saves nothing.
                CuponesMgr mgr = new CuponesMgr(null, CallerUser, Empresa, Sucursal);
                bool mailManualConfigurado = mgr.EnviarCuponMail(cupon, reporteCupon, mailConfig, asyncCompleted);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }


        }
        #endregion
        /// <summary>
        /// Static check of whether the connected database is a branch database. It reads the
        /// ES_SUCURSAL configuration value.
        /// </summary>
        public static bool EsSucursalDB()
        {
            try
            {
                using (MileLioEntities context = CreateEmptyContext())
                {
                    string valor = context.GetConfigurationDBValue("ES_SUCURSAL");
                    // Only "S", compared case-insensitively, yields true. A missing value or any
                    // other text yields false.
                    if (valor != null && valor.EqualsIgnoreCase("S"))
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Loads a season by ID through the product manager, using the shared-or-owned context
        /// pattern.
        /// </summary>
        public Temporada GetTemporadaByID(EntityID<Temporada> idTemporada, QueryHelper qHelper = null)
        {
            MileLioEntities context = this.GetContext(qHelper);

            try
            {
                return new ProductoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetTemporadaByID(idTemporada);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Returns SKU inventory rows for a SKU, product and warehouse starting at the desde date.
        /// qHelper has no default value here, so callers must pass one, even if null.
        /// </summary>
        public List<InventarioSKUSelectionData> GetInventarioSKU(EntityID<SKUEmpresa> idSkuEmpresa,
                                                        EntityID<ProductoEmpresa> idProductoEmpresa,
                                                        EntityID<Deposito> idDeposito,
                                                        DateTime desde, QueryHelper qHelper)
        {
            MileLioEntities context = this.GetContext(qHelper);

            try
            {
                return new StockCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal).GetInventarioSKU(idSkuEmpresa, idProductoEmpresa, idDeposito, desde);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, context);
            }
        }
       
        /// <summary>
        /// Runs a SQL query that is stored as a configuration parameter and returns its result as a
        /// DataTable. The query receives the delivery note ID and the current company ID as
        /// parameters.
        /// </summary>
        public DataTable ExportProductosSQLDataFromRemito(long idRemito)
        {
            try
            {
                using (MileLioEntities ctx = CreateEmptyContext())
                {
                    ConfiguracionCommonMgr mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);

                    // The ?? chain picks the narrowest scope that is set: branch first, then
                    // company, then commercial group.
                    ParametroInst param = mgr.GetValorParametro(this.Sucursal ?? (ISTEntity)this.Empresa ?? this.GrupoComercial, ParametrosCodes.PRODUCT_DATA_EXPORT_SQL_QUERY, true);
                    // A missing parameter, or one whose text is blank, stops the export with a
                    // critical BusinessException naming the parameter code.
                    if (param == null || param.GetString().IsNullOrWhiteSpace())
                        throw new BusinessException(string.Format(ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.PRODUCT_DATA_EXPORT_SQL_QUERY), ExceptionType.Critica);

                    string query = param.GetString();

                    StoredProcedureParameter idRemitoPar = new StoredProcedureParameter("idRemito", idRemito, DbType.Int64, true, System.Data.ParameterDirection.Input);
                    // this.Empresa.ID is read directly, so this method needs a company to be set
                    // on the facade.
                    StoredProcedureParameter idEmpresaPar = new StoredProcedureParameter("idEmpresa", this.Empresa.ID, DbType.Int64, true, System.Data.ParameterDirection.Input);

                    return ctx.ExecuteQuery(query, idRemitoPar, idEmpresaPar);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
 
        /// <summary>
        /// Predicts the next electronic invoice series and number. It prefers the configured
        /// electronic signer and otherwise derives the value from the latest stored invoice.
        /// </summary>
        public RetornoPrintFactura GetSiguienteNumeroCFE(IFactura factura)
        {
            //Recalculo el numero de factura 
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr mgr = new ConfiguracionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    IFirmadorElectronico f = mgr.GetFirmador();
                    // When a signer exists and reports that it implements the lookup, its answer
                    // is returned as is and the database fallback is skipped.
                    if (f != null && f.ImplementsGetSiguienteNumeroCFE())
                    {
                        return f.GetSiguienteNumeroCFE(factura);
                    }
                    bool esDevolucion = factura.TipoDocumentoEsDevolucion;
                    // An invoice with no tax registration number is treated as the B kind. The
                    // query below matches stored invoices by the same rule: a null
                    // NumRegImpositivo for B, non-null otherwise.
                    bool esB = StringUtils.IsNullOrWhiteSpace(factura.NumRegImpositivo);

                    // Looks only at invoices whose document type has mode 3 and the same return
                    // flag, and takes the one with the latest FechaDocumento.
                    Factura facturaUltima = ctx.EmptyFacturaSet.Where(x => x.TipoDocumento.tModo == 3 && x.TipoDocumento.EsDevolucion == esDevolucion && ((esB && x.NumRegImpositivo == null)
                                                                                            || (!esB && x.NumRegImpositivo != null))).OrderByDescending(x => x.FechaDocumento).FirstOrDefault();
                    // With no matching earlier invoice there is nothing to build on, so the caller
                    // gets null rather than a first number.
                    if (facturaUltima == null)
                        return null;

                    // Reuses the latest invoice's internal series and adds one to its internal
                    // number. For example, series "A" with number 41 gives "A" / "42".
                    return new RetornoPrintFactura
                    {
                        Serie = facturaUltima.SerieInterna,
                        Numero = (facturaUltima.NumeroInterno + 1).ToString()
                    };
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Geocodes an address through the Google Maps Geocoding API and returns (latitude,
        /// longitude) from the first match.
        /// </summary>
        public Tuple<double, double> GetCoordenadasDireccion(string numeroDePuerta, string calle, string ciudad, string pais)
        {
            try
            {
                string address = "?address=";
                // Door number and street are both required. For example, "1234", "Main",
                // "Springfield" and no country build "?address=1234%20Main%20Springfield".
                if (!String.IsNullOrEmpty(numeroDePuerta) && !String.IsNullOrEmpty(calle))
                {
                    address = address + StringUtils.FormatString("{0}%20{1}", numeroDePuerta, calle);
                }
                else
                {
                    // Thrown when either the door number or the street is missing, before any
                    // request is made.
                    throw new BusinessException("! Debe especificar por lo menos una calle y un numero para buscar", ExceptionType.Medio);
                }
                if (!String.IsNullOrEmpty(ciudad))
                {
                    address = address + StringUtils.FormatString("%20{0}", ciudad);
                }
                if (!String.IsNullOrEmpty(pais))
                {
                    address = address + StringUtils.FormatString("%20{0}", pais);
                }
                // The API key and endpoint are read from appSettings, GoogleMapsApiKey and
                // GoogleGeocodingUrl, with built-in fallbacks when they are absent.
                string key = "key=" + (System.Configuration.ConfigurationManager.AppSettings["GoogleMapsApiKey"] ?? "YOUR_GOOGLE_MAPS_API_KEY");
                // The final URL is the endpoint, then the "?address=..." part, then "&", then the
                // "key=..." part.
                string url = StringUtils.FormatString((System.Configuration.ConfigurationManager.AppSettings["GoogleGeocodingUrl"] ?? "https://maps.googleapis.com/maps/api/geocode/json") + "{0}&{1}", address, key);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.UserAgent = "MileLioBrilania";
                request.ContentType = "application/x-www-form-urlencoded";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // The whole response body is read as text and deserialized by JavaScriptSerializer
                // into nested dictionaries and object arrays.
                string data = new StreamReader(response.GetResponseStream()).ReadToEnd();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> result = (Dictionary<string, object>)serializer.DeserializeObject(data);
                // ZERO_RESULTS becomes a BusinessException telling the user to place the point on
                // the map by double click. This is the only status value checked here.
                if (result["status"].Equals("ZERO_RESULTS"))
                {
                    throw new BusinessException("!!! No se han encontrado resultados para la busqueda. Por favor indique manualmente la posicion en el mapa con doble clic.", ExceptionType.Grave);
                }
                object[] results = (object[])result["results"];
                // Walks results[0].geometry.location. Coordinates are converted with the invariant
                // culture so the decimal separator does not depend on the machine's locale.
                Dictionary<string, object> firstResult = (Dictionary<string, object>)results[0];
                Dictionary<string, object> geometry = (Dictionary<string, object>)firstResult["geometry"];
                Dictionary<string, object> location = (Dictionary<string, object>)geometry["location"];
                double lat = Convert.ToDouble(location["lat"], CultureInfo.InvariantCulture);
                double lon = Convert.ToDouble(location["lng"], CultureInfo.InvariantCulture);
                Tuple<double, double> tuple = new Tuple<double, double>(lat, lon);
                return tuple;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, exceptions here are rethrown directly and do not pass
                // through BLExceptionHandler.
                throw ex;
            }
            
        }

        /// <summary>
        /// Applies stock compensation movements at one warehouse location. The dictionary holds a
        /// long key and a double quantity for each movement, and one SaveChanges commits them all.
        /// </summary>
        public void RealizarCompensacionStock(Dictionary<long, double> movimientosARealizar, EntityID<DepositoUbicacion> idUubicacion, string observaciones)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);

                    //Realizamos los movimientos
                    mgr.RealizarCompensacionStock(movimientosARealizar, idUubicacion, observaciones);

                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Moves stock between two warehouse locations using the same dictionary shape as the
        /// compensation call, and commits all movements with a single SaveChanges.
        /// </summary>
        public void RealizarTransferenciaEntreDepositos(Dictionary<long, double> movimientosARealizar, EntityID<DepositoUbicacion> idUbicacionOrigen, EntityID<DepositoUbicacion> idUbicacionDestino, string observaciones)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);

                    //Realizamos los movimientos
                    mgr.RealizarTransferenciaEntreDepositos(movimientosARealizar, idUbicacionOrigen, idUbicacionDestino, observaciones);

                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds a purchase invoice line for a SKU and quantity through the invoicing manager.
        /// Nothing is saved here; the line is returned to the caller.
        /// </summary>
        public FacturaLinea CreateLineaFacturaCompra(SKUEmpresa sku, double cantidad, Proveedor proveedor, Moneda moneda, Sucursal sucursalFactura, string formatoTextoFacturaLinea, List<CategoriaProducto> allCategorias, bool tipoDocumentoCalculaImpuestos)
        {
            
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    FacturaLinea resultado = mgr.CreateLineaFacturaCompra(sku, cantidad, moneda, proveedor, sucursalFactura, formatoTextoFacturaLinea, allCategorias, tipoDocumentoCalculaImpuestos);

                    return resultado;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Wraps the single invoice ID in a one-element list and reuses the list-based manager
        /// lookup, so the result is still a list.
        /// </summary>
        public List<FacturaCompraSelectionData> GetFacturaCompra(EntityID<FacturaCompra> facturaID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return mgr.GetFacturasCompra(new List<long> { facturaID.ID });
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        
        /// <summary>
        /// Searches purchase invoices by IDs, cash opening, document type, currency, dates, series,
        /// number, receiving branch, supplier, pending-payment flag and serial or lot number.
        /// </summary>
        public List<FacturaCompraSelectionData> GetFacturasCompra(List<long> facturasID, EntityID<ArqueoCaja> aperturaID,
        TipoDocumento tipoDoc = null, Moneda moneda = null, DateTime? fechaDesde = null, DateTime? fechaHasta = null, string serie = null, 
        long? numero = null, EntityID<Sucursal> sucursalRecepcion = null, EntityID<Proveedor> proveedor = null, bool soloPendendientesDePago = false, string numeroSerie_Lote = null)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    // TipoIncluirImagen.None is passed so the results are loaded without attached
                    // images.
                    return mgr.GetFacturasCompra(facturasID, aperturaID, tipoDoc, moneda, fechaDesde, fechaHasta, serie, numero, sucursalRecepcion, proveedor, soloPendendientesDePago, numeroSerie_Lote, TipoIncluirImagen.None);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Deletes a purchase invoice. borrarFacturaOtraCaja is forwarded to the manager and
        /// concerns invoices from another cash register.
        /// </summary>
        public void EliminarFacturaCompra(EntityID<FacturaCompra> facturaCompra, bool borrarFacturaOtraCaja)
        {
            try
            {
                // The null check throws inside the try, so the error is still routed through
                // BLExceptionHandler.
                if (facturaCompra == null) throw new ArgumentNullException("facturaCompra");
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.EliminarFacturaCompra(facturaCompra, borrarFacturaOtraCaja);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates one voucher for a customer with the amount including VAT, document type, branch
        /// code, optional expiry and gift card code, then saves it.
        /// </summary>
        public void CrearVale(EntityID<Cliente> idCliente, EntityID<Moneda> idMoneda, decimal montoIVAInc, EntityID<TipoDocumento> idTipoDoc, 
                                string comentarios, string sucursalCodigo, string dato4, DateTime? vencimiento, long idEmpresa, string codigoGiftCard)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.CrearVale(idCliente, idMoneda, montoIVAInc, idTipoDoc, comentarios, sucursalCodigo, dato4, vencimiento, idEmpresa, codigoGiftCard);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates vouchers in bulk from CSV-derived rows with a shared currency and document type.
        /// </summary>
        public void CrearValePorCSV(List<ValeSelectionData> data, EntityID<Moneda> moneda, EntityID<TipoDocumento> tipoDocumento)
        {
            try
            {
                // Requires a company context; when the facade is connected at commercial-group
                // level, the call is rejected before any context is opened.
                if (this.Empresa == null) throw new BusinessException("No es posible crear Vales conectado a grupo comercial", ExceptionType.Medio);

                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.CrearValesPorCSV(data, moneda, tipoDocumento);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Sets or clears the print date on the given vouchers, saving once after all are updated.
        /// </summary>
        public void SetFechaImpresionVales(List<long> valesIDs, DateTime? fechaImpresion)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.SetFechaImpresionVales(valesIDs, fechaImpresion);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }        

        /// <summary>
        /// Returns the IDs of delivery notes without a signature between the two dates, as computed
        /// by the invoicing manager.
        /// </summary>
        public List<long> GetRemitosSinFirma(DateTime fechaDesde, DateTime fechaHasta)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return mgr.GetRemitosSinFirma(fechaDesde, fechaHasta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the highest employee number in the employee set.
        /// </summary>
        public long GetLastNumberEmp()
        {
            using (MileLioEntities ctx = this.CreateNewContext())
            {
                try
                {
                    // With no employees, First throws and the catch below returns 0. Any other
                    // failure also returns 0, and this method does not use BLExceptionHandler.
                    return ctx.EmptyEmpleadoSet.OrderByDescending(x => x.NumeroEmpleado).Select(x => x.NumeroEmpleado).First();
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }
        /// <summary>
        /// Turns a retail customer into an employee. A SQL batch swaps the customer row for an
        /// employee row, then the new employee gets a user account with the given name and
        /// password.
        /// </summary>
        public void ConvertirCliAEmp(ClienteFinalRetailSelectionData cli, int _nroEmp, long _tipoEmp, string _usuario, string _clave)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    StoredProcedureParameter p1 = new StoredProcedureParameter("IDCli", cli.GetSelectionEntityID().ID, DbType.Int32, true, ParameterDirection.Input);
                    StoredProcedureParameter p2 = new StoredProcedureParameter("NroEmp", _nroEmp, DbType.Int32, true, ParameterDirection.Input);
                    StoredProcedureParameter p3 = new StoredProcedureParameter("IDTipoEmp", _tipoEmp, DbType.Int32, true, ParameterDirection.Input);
                    // The batch deletes the retail-customer row and inserts an Empleado row with
                    // the same ID, enabled, with zero monthly limits and remainders. @@ERROR is
                    // checked after each statement, so the pair either commits together or rolls
                    // back.
                    string query = "begin tran " +
                                        "delete from Cliente_Final_Retail where ID_Cliente = @IDCli " +
                                        "if(@@Error = 0) begin " +
                                            "insert into Empleado (ID_Cliente, Numero_Empleado, Empleado_Habilitado, Limite_Mes_Monto, Limite_Mes_Unidades, Monto_Restante_Mes, Unidades_Restantes_Mes,ID_Tipo_Empleado) " +
                                             "values (@IDCli,@NroEmp,1,0,0,0,0,@IDTipoEmp) " +
                                            "if(@@ERROR = 0) begin " +
                                                "commit " +
                                            "end else " +
                                                "rollback " +
                                        "end else rollback tran";

                    ctx.ExecuteQuery(query, p1, p2, p3);

                    // The employee is loaded only after the SQL batch, because the row must exist
                    // by then. It is then loaded by the customer's ID.
                    Empleado emp = this.GetEmpleadoByID(cli.GetSelectionEntityID().ID);

                    Usuario user = new Usuario();
                    user.NombreUsuario = _usuario;
                    user.Password = _clave;
                    // A new Usuario holding the given name and password is attached to the
                    // employee. ApplyChanges and SaveChanges below persist it.
                    emp.SetUsuario(user);

                    ctx.ApplyChanges(emp);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Updates the theoretical and the counted amount of one cash count value, then saves.
        /// </summary>
        public void ActualizarValorArqueo(EntityID<ArqueoValorCaja> arqueoValorID, decimal valorTeo, decimal valorReal)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.ActualizarValorArqueo(arqueoValorID, valorTeo, valorReal);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Deletes a delivery note through the stock manager and commits the deletion with
        /// SaveChanges.
        /// </summary>
        public void DeleteRemito(EntityID<Remito> remitoID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.DeleteRemito(remitoID);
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
