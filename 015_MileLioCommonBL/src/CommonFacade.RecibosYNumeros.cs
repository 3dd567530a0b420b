/*
 * Gathers the facade's data-access entry points for files and attachments, SKU and employee-type
 * queries, delivery-note lines and price refresh, sales reports, promotions, receipts, next-code
 * generators, external code mappings, customer balance and city lists. Most methods either query
 * an Entity Framework context directly, or build a *CommonMgr manager over that context with
 * CallerUser, Empresa and Sucursal and delegate to it. Methods taking a QueryHelper get their
 * context from GetContext and hand it to DisposeIfNeeded in a finally block. The others open a
 * context with CreateNewContext inside a using block. Methods wrapped in try/catch rethrow
 * whatever BLExceptionHandler.HandleException returns, and the number generators run raw SQL
 * through ExecuteSelectSQL and increment the highest existing value.
 */
using System;
using MileLio.Commons.Exceptions;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;
using System.Web.Configuration;
using System.Web;
using MileLio.Server.BL.Model.ReportsDTO;
using MileLio.Commons;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Returns NombreEntidad of the EmptyTipoEntidadSet row whose IDTipoEntidad equals the
        /// argument; the context is opened for this call only and released when the using block
        /// ends.
        /// </summary>
        public string GetFileEntityTypeName(long idFileEntity)
        {
            using (MileLioEntities ctx = CreateNewContext())
            {
                return ctx.EmptyTipoEntidadSet.Where(x => x.IDTipoEntidad == idFileEntity).FirstOrDefault().NombreEntidad;
            }
        }
        /// <summary>
        /// Looks up one Archivo by IDArchivo and returns null when no row matches, since
        /// FirstOrDefault yields the default; the context is disposed before the caller receives
        /// the entity.
        /// </summary>
        public Archivo GetFile(long FileID)
        {
            using (MileLioEntities ctx = CreateNewContext())
            {
                Archivo file = ctx.EmptyArchivoSet.Where(x => x.IDArchivo == FileID).FirstOrDefault();

                return file;
            }
        }
        /// <summary>
        /// Note the crossing of names: idElement filters the IDEntidad column while idEntity
        /// filters IDTipoEntidad, so the pair selects the attachment links of one element of one
        /// entity type.
        /// </summary>
        public List<EntidadArchivoAdjunto> GetListFileEntityType(long idElement, long idEntity)
        {
            using (MileLioEntities ctx = CreateNewContext())
            {
                return ctx.EmptyEntidadArchivoAdjuntoSet.Where(a => a.IDEntidad == idElement && a.IDTipoEntidad == idEntity).ToList();
            }
        }
        /// <summary>
        /// Loads every Archivo row into memory with no filter or paging.
        /// </summary>
        public List<Archivo> GetAllFiles()
        {
            using (MileLioEntities ctx = CreateNewContext())
            {
                return ctx.EmptyArchivoSet.ToList();
            }
        }
        #region SKU Empresa

        //SKUEMpresaID Puede tener componentes?
        public bool SKUEsTieneComponentes(EntityID<SKUEmpresa> skuEmpresa)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // True when at least one SKUComponente row names this SKU as its IDCompuesto;
                    // Any lets the database stop at the first match instead of loading rows.
                    return ctx.EmptySKUComponenteSet.Where(x => x.IDCompuesto == skuEmpresa.ID).Any();
                }
            }
            catch (Exception e)
            {
                // Any failure, including one raised while opening the context, is converted by
                // BLExceptionHandler.HandleException and that result is thrown, so callers see the
                // handler's exception rather than the raw one.
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion SKU Empresa
        #region TipoEmpleado
        public List<TipoEmpleado> GetAllTipoEmpleadosHabilitadosParaControlHorario(QueryHelper qHelper = null)
        {
            // The context is obtained before the try so it is in scope for the DisposeIfNeeded
            // call in finally, which runs on success and failure alike.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                ConfiguracionCommonMgr mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Delegates to ConfiguracionCommonMgr built over the same context and the facade's
                // caller, company and branch.
                return mgr.GetAllTipoEmpleadosHabilitadosParaControlHorario();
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
        #endregion TipoEmpleado
        #region BL ONLY
        #region Remito
        public RemitoLinea CreateRemitoLinea(Sucursal sucursal, SKUEmpresa skuEmp, Remito remitoActual, double cant, List<CategoriaProducto> categoriasProducto,  QueryHelper qHelper, decimal? tasa = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // The price stays 0 unless a branch is given and a currency can be resolved, so a
                // line can still be created with a zero price.
                decimal precio = 0;
                if (sucursal != null)
                {
                    Moneda monedaASucursal;
                    // The currency comes from the branch's own company; when that company or its
                    // currency is not loaded, the facade's Empresa currency is used instead.
                    if (sucursal.Empresa == null || sucursal.Empresa.Moneda == null)
                    {
                        System.Windows.WindowExtensions.BreakIntoDebugger();
                        monedaASucursal = Empresa.Moneda;
                    }
                    else
                    {
                        monedaASucursal = sucursal.Empresa.Moneda;
                    }
                    // The price lookup uses the SKU, the delivery note's customer and the resolved
                    // currency, with the branch given both to the manager and as the last
                    // argument.
                    if (monedaASucursal != null)
                        precio = new ProductoCommonMgr(ctx, CallerUser, Empresa, sucursal).GetPrecioSKUEmpresaForFacturacion(skuEmp.ID, remitoActual.IDCliente, monedaASucursal, null, sucursal);
                }
                StockCommonMgr mgr = new StockCommonMgr(ctx, CallerUser, Empresa, sucursal);
                // The same computed price is passed in both price arguments, and the optional tasa
                // is forwarded unchanged.
                return mgr.CreateRemitoLinea(sucursal.GetEntityID(), skuEmp, remitoActual, cant, precio, precio,tasa);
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
        #endregion Remito
        #endregion BL ONLY
        #region ProductoReaderImporter
        public void ActualizarPreciosRemitoLinea(TrackableCollection<RemitoLinea> remitoLineas, Sucursal sucursal, QueryHelper qHelper)
        {
            // The check sits before the try, so the ArgumentNullException reaches the caller
            // directly instead of passing through BLExceptionHandler; the helper is required
            // because the manager is built from qHelper.GetContext().
            if(qHelper == null)
                throw new ArgumentNullException("qHelper");
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                StockCommonMgr mgr = new StockCommonMgr(qHelper.GetContext(), CallerUser, Empresa, sucursal);
                mgr.ActualizarPreciosRemitoLinea(remitoLineas, sucursal);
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
        #endregion ProductoReaderImporter
        #region Reportes
        public List<RptVentasPorArticulo> GetVentasPorArticulo(List<SKUEmpresaSelectionData> skusEmpresa, List<long> idsSucursales, DateTime? fechaDesde, DateTime? fechaHasta, TipoReporteVentas tipoHistoricoVentas, QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Three report kinds map to two manager methods: HISTORICO_COSTO_PRECIOS_SALDO
                // goes to the history-in-units query, and every other kind goes to
                // GetVentasPorArticulo, whose flag is true only for UNIDADES_SKU_SUCURSAL.
                if (tipoHistoricoVentas == TipoReporteVentas.HISTORICO_COSTO_PRECIOS_SALDO)
                    return new FacturacionCommonMgr(qHelper.GetContext(), CallerUser, Empresa, Sucursal).GetVentasPortArticutloHistorialEnUnidades(skusEmpresa, idsSucursales, fechaDesde, fechaHasta);
                return new FacturacionCommonMgr(qHelper.GetContext(), CallerUser, Empresa, Sucursal).GetVentasPorArticulo(skusEmpresa, idsSucursales, fechaDesde, fechaHasta, tipoHistoricoVentas == TipoReporteVentas.UNIDADES_SKU_SUCURSAL);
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
        #endregion Reportes
        #region Promociones
        #region PROMOCIONES FINANCIERAS

        /// <summary>
        /// Devuelve los nombres de las promociones financieras.
        /// Usar cuando se requiere llenar un combo con los nombres.
        /// </summary>
        public List<string> GetNombresPromocionesFinancieras(QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Projection, sorting and de-duplication are composed into one database query;
                // nothing runs until ToList on the next line.
                IQueryable<string> queryNombres = ctx.EmptyPromocionFinancieraSet.Select(x => x.Nombre).OrderBy(x => x).Distinct();
                return queryNombres.ToList();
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

        #endregion PROMOCIONES FINANCIERAS
        public bool IsReglaPromocionUtilizada(EntityID<Promocion> regla, QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Whether the rule is already in use is decided by PromocionesCommonMgr; this
                // method adds only context handling and exception conversion.
                PromocionesCommonMgr mgr = new PromocionesCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                return mgr.IsReglaPromocionUtilizada(regla);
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
        #endregion Promociones
        #region Recibos
        /// <summary>
        /// Elimina un REcibo
        /// </summary>
        /// <param name="recibo">ID del recibo a eliminar</param>
        /// <param name="posID">ID del caja</param>
        public void DeleteRecibo(EntityID<Recibo> recibo, EntityID<POS> posID)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.DeleteRecibo(recibo, posID);
                    // The manager's changes are written only by this SaveChanges after
                    // DeleteRecibo returns; if the manager throws, SaveChanges is skipped and
                    // nothing from this context is persisted.
                    ctx.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public void FirmarContraRecibo(EntityID<Recibo> idrecibo)
        {
            
        }

        #region Cobros

        public List<ReciboSelectionData> GetRecibosByFilter(EntityID<Recibo> reciboID, EntityID<Cliente> idCliente = null, DateTime? desde = null, DateTime? hasta = null, EntityID<Moneda> idMoneda = null, EntityID<ArqueoCaja> idArqueo = null, bool soloConImportesPendientes = false, EntityID<Sucursal> idSucursal = null, string serieInterno = null, int? nroInterno = null, TipoConexion tipoConexion = TipoConexion.Local,
            EntityID<Factura> facturaPagaID = null)
        {
            try
            {
                // Central connections use the main server's connection string; any other
                // TipoConexion passes null to CreateNewContext, leaving the default connection to
                // it.
                string connectionString = tipoConexion == TipoConexion.Central ? GetMainServerConnectionString() : null;
                using (MileLioEntities ctx = CreateNewContext(connectionString))
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // A single receipt ID is wrapped in a one-element list, or null when absent so
                    // it does not restrict the query; the customer fills the slot that
                    // GetRecibosCompraByFilter leaves null, false goes where that variant passes
                    // true, and facturaPagaID is forwarded last.
                    return mgr.GetRecibosByFilter(reciboID == null ? null : new List<long>() { reciboID.ID }, EsMultiEmpresa, idCliente, null, desde, hasta, idMoneda, idArqueo, soloConImportesPendientes, idSucursal, serieInterno, nroInterno,false,facturaPagaID);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }

        }

        /// <summary>
        /// Este es para cuando vienen los IDs en forma masiva
        /// </summary>
        public List<ReciboSelectionData> GetRecibosByFilter(List<long> recibosID, TipoConexion tipoConexion = TipoConexion.Local)
        {
            try
            {
                // A null list throws inside the try, so it is rethrown through BLExceptionHandler
                // like any other failure; an empty list returns an empty result without opening a
                // context.
                if (recibosID == null)
                    throw new ArgumentNullException("recibosID");
                if (recibosID.IsEmpty())
                    return new List<ReciboSelectionData>();

                string connectionString = tipoConexion == TipoConexion.Central ? GetMainServerConnectionString() : null;
                using (MileLioEntities ctx = CreateNewContext(connectionString))
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Only the ID list and EsMultiEmpresa restrict this search; every other filter
                    // is passed as null or false.
                    return mgr.GetRecibosByFilter(recibosID, EsMultiEmpresa, null, null, null, null, null, null, false, null, null, null);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }

        }

        public List<ReciboSelectionData> GetRecibosCompraByFilter(EntityID<Recibo> reciboID, EntityID<Proveedor> idProveedor = null, DateTime? desde = null, DateTime? hasta = null, EntityID<Moneda> idMoneda = null, EntityID<ArqueoCaja> idArqueo = null, bool soloConImportesPendientes = false, EntityID<Sucursal> idSucursal = null, string serieInterno = null, int? nroInterno = null, TipoConexion tipoConexion = TipoConexion.Local)
        {
            try
            {
                string connectionString = tipoConexion == TipoConexion.Central ? GetMainServerConnectionString() : null;
                using (MileLioEntities ctx = CreateNewContext(connectionString))
                {

                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Same search as the sales overload, but the customer slot is null,
                    // idProveedor fills the next slot and true is passed in the flag position; no
                    // paid-invoice filter is given.
                    return mgr.GetRecibosByFilter(reciboID == null ? null : new List<long>() { reciboID.ID }, EsMultiEmpresa, null, idProveedor, desde, hasta, idMoneda, idArqueo, soloConImportesPendientes, idSucursal, serieInterno, nroInterno,true);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }

        }

        public int GetDiasAtrasoMaximoCliente(EntityID<Cliente> idCliente)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetDiasAtrasoMaximoCliente(idCliente);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        #endregion
        #endregion Recibos
        #region Numeros
        public string GetNextNumeroClienteContabilidad()
        {
            try
            {
                // Left-padding numeric values with zeros to 100 characters makes text ordering
                // follow numeric size: '9' and '10' become ...09 and ...10, so descending order
                // puts 10 first; non-numeric values are compared as their raw text within the same
                // ordering.
                string sql = @"
                select top 1 Nro_Cliente_Contabilidad
                from cliente_mayorista
                order by 
                case IsNumeric(Nro_Cliente_Contabilidad) 
                    when 1 then Replicate('0', 100 - Len(Nro_Cliente_Contabilidad)) + Nro_Cliente_Contabilidad
                    else Nro_Cliente_Contabilidad
                end desc
                ";

                DataTable result = this.ExecuteSelectSQL(sql);

                Object nroClienteContabilidad = null;

                // Only the first row is read; an empty table leaves the value null and the method
                // returns "1".
                if (result.Rows != null && result.Rows.Count > 0)
                    nroClienteContabilidad = result.Rows[0]["Nro_Cliente_Contabilidad"];

                if (nroClienteContabilidad != null)
                {
                    long longVal = long.MinValue;

                    // A parseable value is incremented numerically and loses its leading zeros, so
                    // '0099' gives 99 and returns "100"; text, forms IsNumeric accepts but
                    // long.TryParse rejects such as '1e5', and a NULL column (DBNull, whose text
                    // is empty) all go to IncrementString instead.
                    if (long.TryParse(nroClienteContabilidad.ToString(), out longVal))
                        return (longVal + 1).ToString();

                    return nroClienteContabilidad.ToString().IncrementString();
                }
                else
                {
                    return "1";
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public string GetNextNumeroProveedorContabilidad()
        {
            try
            {
                // Same zero-padding order as the customer accounting number, applied to
                // Proveedor.Nro_Contabilidad.
                string sql = @"
                select top 1 Nro_Contabilidad
                from Proveedor
                order by 
                case IsNumeric(Nro_Contabilidad) 
                    when 1 then Replicate('0', 100 - Len(Nro_Contabilidad)) + Nro_Contabilidad
                    else Nro_Contabilidad
                end desc
                ";

                DataTable result = this.ExecuteSelectSQL(sql);

                Object nrocontabilidad = null;

                if (result.Rows != null && result.Rows.Count > 0)
                    nrocontabilidad = result.Rows[0]["Nro_Contabilidad"];

                // Same outcomes as GetNextNumeroClienteContabilidad: an empty table gives "1", a
                // parseable value is incremented, anything else goes through IncrementString.
                if (nrocontabilidad != null)
                {
                    long longVal = long.MinValue;

                    if (long.TryParse(nrocontabilidad.ToString(), out longVal))
                    {
                        return (longVal + 1).ToString();
                    }
                    else
                    {
                        return nrocontabilidad.ToString().IncrementString();
                    }
                }
                else
                {
                    return "1";
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Si el codigo es numerico le suma 1<br />
        /// Si no devuelve 0
        /// </summary>
        public string GetNextNumeroClienteMayorista()
        {
            try
            {
                // Unlike the accounting-number queries, the CASE has no else branch, so
                // non-numeric codes sort as NULL, which SQL Server places last in descending
                // order; the top row is the largest numeric code whenever one exists.
                string sql = @"
                select top 1 Codigo
                from cliente_mayorista
                order by 
                case IsNumeric(Codigo) 
                    when 1 then Replicate('0', 100 - Len(Codigo)) + Codigo
                end desc
                ";

                DataTable result = this.ExecuteSelectSQL(sql);

                Object codigo = null;

                if (result.Rows != null && result.Rows.Count > 0)
                    codigo = result.Rows[0]["Codigo"];

                if (codigo != null)
                {
                    long longVal = long.MinValue;
                    // The fallback is "0" rather than an incremented text: it is reached when the
                    // top code is non-numeric (possible only if no numeric code exists), NULL, or
                    // accepted by IsNumeric but not by long.TryParse, such as '1.5'.
                    if (long.TryParse(codigo.ToString(), out longVal))
                        return (longVal + 1).ToString();
                    else
                        return "0";
                }
                else
                {
                    // An empty table starts the sequence at "1", while a table holding only
                    // non-numeric codes yields "0".
                    return "1";
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        /// <summary>
        /// Si el codigo es numerico le suma 1<br />
        /// Si no devuelve 0
        /// </summary>
        public string GetNextNumeroProveedor()
        {
            try
            {
                // Same query shape as GetNextNumeroClienteMayorista, reading Codigo from the
                // proveedor table.
                string sql = @"
                select top 1 Codigo
                from proveedor
                order by 
                case IsNumeric(Codigo) 
                    when 1 then Replicate('0', 100 - Len(Codigo)) + Codigo
                end desc
                ";

                DataTable result = this.ExecuteSelectSQL(sql);

                Object codigo = null;

                if (result.Rows != null && result.Rows.Count > 0)
                    codigo = result.Rows[0]["Codigo"];

                if (codigo != null)
                {
                    long longVal = long.MinValue;
                    // Same three outcomes: the numeric code plus one, "0" for a top value
                    // long.TryParse rejects, and "1" for an empty table.
                    if (long.TryParse(codigo.ToString(), out longVal))
                        return (longVal + 1).ToString();
                    else
                        return "0";
                }
                else
                {
                    return "1";
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        public string GetNextNumeroProducto(string prefix)
        {
            try
            {
                // A blank prefix returns "0" at once, without running any query.
                if (prefix.IsNullOrWhiteSpace())
                    return "0";
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // Single quotes are doubled so the prefix can sit inside the LIKE string
                    // literal; SUBSTRING still starts at the unescaped prefix length plus one
                    // because it cuts the stored column value, not the SQL text.
                    string prefixSql = prefix.Replace("'", "''");
                    // Example with prefix "AB": codes AB007 and AB12 match LIKE 'AB%', SUBSTRING
                    // from position 3 yields '007' and '12', only rows whose remainder passes
                    // ISNUMERIC count, CONVERT turns them into 7 and 12, and order by 1 desc puts
                    // 12 on top.
                    string sql = string.Format("select top 1 CONVERT(bigint, SUBSTRING (codigo_interno,{0},100)) NRO", prefix.Length + 1) +
                        string.Format(" from Producto where Codigo_Interno like '{0}%' and ISNUMERIC(SUBSTRING (codigo_interno,{1},100))=1 ",prefixSql,prefix.Length+1) +
                        " order by 1 desc";
                    DataTable result = this.ExecuteSelectSQL(sql);
                    object codigo = null;
                    if (result.Rows != null && result.Rows.Count > 0)
                        codigo = result.Rows[0]["NRO"];
                    string value = "";
                    if (codigo != null)
                    {
                        long longVal = long.MinValue;
                        // The bigint column normally parses, so 12 becomes "13"; IncrementString
                        // is the fallback for a value that does not.
                        if (long.TryParse(codigo.ToString(), out longVal))
                            value = (longVal + 1).ToString();
                        else
                            value = codigo.ToString().IncrementString();
                    }
                    else
                    {
                        // With no matching numeric suffix the sequence starts from "0" before
                        // padding.
                        value = "0";
                    }
                    value = value.PadLeftWithNull(3, '0');
                    return value;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }
        #endregion Numeros

        #region MapeoCodigosSistema
        public List<MapeoCodigosSistema> GetAllMapeosSistemaExterno(string nombreSistemaExterno, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // The system name is matched case-insensitively by upper-casing both sides in the
                // query; the result holds every entity type and branch for that system, which is
                // the list GetMapeoSistemaExterno and GetMapeoMileLio expect.
                return ctx.EmptyMapeoCodigosSistemaSet.Where(x => x.SistemaExterno.Nombre.ToUpper().Equals(nombreSistemaExterno.ToUpper())).ToList();                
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

        public string GetMapeoSistemaExterno(List<MapeoCodigosSistema> mapeosFiltradoUnSoloSistemaExterno, MapeCodigosSistemaTipoEntidad tipoEntidad, String milelioCode,bool throwExceptionOnNotFound=true)
        {
            
            // No system filter is applied here, so the input list must already cover a single
            // external system; rows are matched by entity type and by CodigoMileLio through
            // EqualsIgnoreCaseTrimmed.
            List<MapeoCodigosSistema> mapeosCodigos = mapeosFiltradoUnSoloSistemaExterno.Where(x => x.Entidad == tipoEntidad && x.CodigoMileLio.EqualsIgnoreCaseTrimmed(milelioCode)).ToList();
            if (mapeosCodigos.Count == 0)
            {
                // With the flag off, every not-found path returns null instead of throwing a
                // BusinessException of type NotFound.
                if (throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código mileLio {0}",milelioCode),ExceptionType.NotFound);
                return null;
            }

            // Without a facade Sucursal only branch-less mappings (IDSucursal empty) qualify; a
            // branch-specific mapping is not used here even when it is the only match.
            if (Sucursal == null)
            {
                MapeoCodigosSistema mapeo = mapeosCodigos.Where(x => !x.IDSucursal.HasValue).FirstOrDefault();
                if (mapeo == null && throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código mileLio {0}", milelioCode), ExceptionType.NotFound);

                return mapeo?.CodigoExterno;
            }
            else
            {
                // With a Sucursal, a mapping for that branch wins and a branch-less one is the
                // fallback: given rows for branch 5 and for no branch, branch 5 gets the first and
                // branch 7 the second; among duplicates the first in list order wins.
                MapeoCodigosSistema mapeo = mapeosCodigos.Where(x => x.IDSucursal == Sucursal.ID).FirstOrDefault();
                if (mapeo == null)
                    mapeo = mapeosCodigos.Where(x => !x.IDSucursal.HasValue).FirstOrDefault();

                if (mapeo == null && throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código mileLio {0}", milelioCode), ExceptionType.NotFound);

                return mapeo?.CodigoExterno;
            }
        }

        public string GetMapeoMileLio(List<MapeoCodigosSistema> mapeosFiltradoUnSoloSistemaExterno, MapeCodigosSistemaTipoEntidad tipoEntidad, String sistemaExternoCode, bool throwExceptionOnNotFound = true)
        {

            // Reverse of GetMapeoSistemaExterno: matches CodigoExterno and returns CodigoMileLio,
            // with the same branch precedence and not-found handling.
            List<MapeoCodigosSistema> mapeosCodigos = mapeosFiltradoUnSoloSistemaExterno.Where(x => x.Entidad == tipoEntidad && x.CodigoExterno.EqualsIgnoreCaseTrimmed(sistemaExternoCode)).ToList();
            if (mapeosCodigos.Count == 0)
            {
                if (throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código Externo {0}", sistemaExternoCode), ExceptionType.NotFound);
                return null;
            }

            if (Sucursal == null)
            {
                MapeoCodigosSistema mapeo = mapeosCodigos.Where(x => !x.IDSucursal.HasValue).FirstOrDefault();
                if (mapeo == null && throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código Externo {0}", sistemaExternoCode), ExceptionType.NotFound);
                return mapeo?.CodigoMileLio;
            }
            else
            {
                MapeoCodigosSistema mapeo = mapeosCodigos.Where(x => x.IDSucursal == Sucursal.ID).FirstOrDefault();
                if (mapeo == null)
                    mapeo = mapeosCodigos.Where(x => !x.IDSucursal.HasValue).FirstOrDefault();

                if (mapeo == null && throwExceptionOnNotFound)
                    throw new BusinessException(StringUtils.FormatString("No se encontró el mapeo de sistema para el código Externo {0}", sistemaExternoCode), ExceptionType.NotFound);

                return mapeo?.CodigoMileLio;
            }
        }
        #endregion MapeoCodigosSistema
        
        #region Vendedor
        public Tuple<decimal, decimal> GetSaldoClienteML(EntityID<Cliente> idCliente)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr mgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The pair of decimals comes straight from FacturacionCommonMgr; this method
                    // adds only the context and exception handling.
                    return mgr.GetSaldoClienteML(idCliente);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }   
        }
        #endregion Vendedor
        #region Direcciones
        public List<string> GetAllDireccionesCiudades(QueryHelper qHelper = null)
        {
            
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Distinct and ordering run in SQL; ToList then materializes the cities so the
                // IsNullOrWhiteSpace extension, which the query provider cannot translate, filters
                // out blank names in memory.
                var toRet = ctx.EmptyDireccionSet.Select(x => x.Ciudad).Distinct().OrderBy(x => x).ToList().Where(x => !x.IsNullOrWhiteSpace()).ToList();
                return toRet;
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
        #endregion Direcciones
    }
}
