/*
 * Server-side entry point that runs business operations on behalf of one caller user, with an
 * optional company (Empresa) and branch (Sucursal). The constructors load that caller context and
 * the single commercial group (GrupoComercial) from the database. Most instance methods open a
 * fresh MileLioEntities context, build a manager with the caller context, delegate to it, call
 * SaveChanges, and then AcceptChanges on the entity passed in. Methods taking a QueryHelper get
 * their context from it and hand it back in a finally block. Every failure is rethrown through
 * BLExceptionHandler.HandleException, sometimes with the entity or type name involved.
 */
namespace MileLio.Server.BL
{
    using Common.BL;
    using Common.BL.Utils;
    using Commons.Exceptions;
    using Commons.Interfaces;
    using Commons.Utils;
    using Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CategoriaID = MileLio.Commons.Utils.EntityID<MileLio.Entities.CategoriaProducto>;
    using ValorCategoriaID = MileLio.Commons.Utils.EntityID<MileLio.Entities.ValorCategoria>;
    using TarjetaFidelizacionID = MileLio.Commons.Utils.EntityID<MileLio.Entities.TarjetaFidelizacion>;
    using ClienteRetailID = MileLio.Commons.Utils.EntityID<MileLio.Entities.ClienteRetail>;

    public partial class ServerFacade : CommonFacade
    {

        /// <summary>
        /// Marks this facade as the server kind for code in CommonFacade that branches on
        /// FacadeType.
        /// </summary>
        public override FacadeType FacadeType
        {
            get { return FacadeType.SERVER; }
        }

        /// <summary>
        /// Builds the caller context from ids without checking a password. Empresa and Sucursal
        /// stay unset when their ids are null.
        /// </summary>
        public ServerFacade(long idUsuario, long? idEmpresa, long? idSucursal, string connectionString = null)
            : base()
        {
            try
            {
                // Assigned before CreateNewContext runs on the next line; a null argument is
                // stored as null.
                ConnectionString = connectionString;
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // First throws when no user has this id. Empleado.Areas is eagerly included,
                    // so it can still be read after the context is disposed.
                    CallerUser = ctx.EmptyUsuarioSet.Include(x => x.Empleado.Areas).Where(x => x.IDUsuario == idUsuario).First();
                    // Gives this context the caller before any further query runs on it.
                    ctx.CallerUser = CallerUser;
                    // Loads every company into memory; the list serves both the lookup by id and
                    // the multi-company count below.
                    var empresas = ctx.EmptyEmpresaSet.ToList();
                    if (idEmpresa != null)
                    {
                        // First throws if idEmpresa matches no loaded company.
                        Empresa = empresas.Where(x => x.IDEmpresa == idEmpresa.Value).First();
                        // The result is discarded. The query only loads the company's branches
                        // into the context, where tracked entities are attached to the already
                        // loaded Empresa, so Empresa.Sucursales is filled when it is counted
                        // below.
                        ctx.EmptySucursalSet.Where(x => x.IDEmpresa == idEmpresa).ToList();
                    }
                    // Loaded independently of idEmpresa, so a branch can be set even when no
                    // company was given.
                    if (idSucursal != null)
                        Sucursal = ctx.EmptySucursalSet.Where(x => x.IDSucursal == idSucursal).First();
                    // Example: two companies give true; a single company gives false.
                    this.EsMultiEmpresa = empresas.Count > 1;
                    // True when no company was chosen or the chosen one has more than one branch.
                    // Example: idEmpresa null gives true; a company with exactly one branch gives
                    // false.
                    this.ConsultarSaldosDeTodaLaEmpresa = Empresa == null || Empresa.Sucursales.Count > 1;

                    // First throws when no commercial group row exists.
                    this.GrupoComercial = ctx.EmptyGrupoComercialSet.First();
                }
            }
            catch (Exception ex)
            {
                // Any failure is converted here, including a missing user, company, branch or
                // commercial group.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Reuses an already open context and already loaded entities instead of querying them.
        /// ConnectionString, EsMultiEmpresa and ConsultarSaldosDeTodaLaEmpresa are not assigned
        /// here. The ctx argument is not disposed by this constructor.
        /// </summary>
        public ServerFacade(MileLioEntities ctx, Usuario usuario, Empresa empresa, Sucursal sucursal)
            : base()
        {
            try
            {
                CallerUser = usuario;
                Empresa = empresa;
                Sucursal = sucursal;
                // Unlike the other constructors, this reads GrupoComercialSet, not
                // EmptyGrupoComercialSet; First throws when no row exists.
                GrupoComercial = ctx.GrupoComercialSet.First();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Login constructor: validates credentials, then builds the same caller context as the
        /// id-based constructor, optionally writing a login log and audit record.
        /// </summary>
        public ServerFacade(string usuario, string password, Empresa empresaParam, Sucursal sucursalParam, bool log = true, string connectionString = null)
            : base()
        {
            try
            {
                ConnectionString = connectionString;
                using (MileLioEntities ctx = CreateNewContext())
                {
                    LoginCommonMgr lmgr = new LoginCommonMgr();
                    // A null result means the credentials were rejected; it is turned into a
                    // BusinessException just below.
                    this.CallerUser = lmgr.ValidateUser(usuario, password, ctx);

                    if (CallerUser == null)
                        throw new BusinessException(MileLio.Commons.Properties.Messages.Facade_UsuarioInvalido);

                    ctx.CallerUser = CallerUser;
                    var empresas = ctx.EmptyEmpresaSet.ToList();
                    if (empresaParam != null)
                    {
                        // Re-reads the company by ID from this context rather than keeping the
                        // passed instance, so Empresa belongs to the loaded set and gets its
                        // branches attached.
                        Empresa = empresas.Where(x => x.IDEmpresa == empresaParam.ID).First();
                        // Same discarded query as in the id-based constructor: it loads the
                        // company's branches so Empresa.Sucursales can be counted.
                        ctx.EmptySucursalSet.Where(x => x.IDEmpresa == empresaParam.ID).ToList();
                    }
                    if (sucursalParam != null)
                        Sucursal = ctx.EmptySucursalSet.Where(x => x.IDSucursal == sucursalParam.ID).First();
                    this.EsMultiEmpresa = empresas.Count > 1;
                    this.ConsultarSaldosDeTodaLaEmpresa = Empresa == null || Empresa.Sucursales.Count > 1;

                    this.GrupoComercial = ctx.EmptyGrupoComercialSet.First();
                    // Runs only after CallerUser, Sucursal, Empresa and GrupoComercial are all
                    // set, since it receives the first three.
                    lmgr.CheckManagerLogin(this.CallerUser, this.Sucursal, this.Empresa, ctx);
                    // When log is false, neither the login log nor the audit record is written.
                    if (log)
                    {
                        LogHelper.LogLogin(CallerUser.IDUsuario, CallerUser.NombreUsuario);
                        // Audit failures are swallowed so that a problem writing the audit row or
                        // reading the connection does not undo a login that already succeeded.
                        try
                        {
                            // The audit detail is "DataSource:Database" of the underlying SQL
                            // connection.
                            string localIp = ctx.GetSqlConnection().DataSource;
                            string dbName = ctx.GetSqlConnection().Database;
                            this.AddAuiditLog(ctx, "LOGIN", CallerUser.NombreUsuario, localIp + ":" + dbName);
                            // Saves inside the inner try, so a failed audit insert is swallowed
                            // too; nothing else is pending on this context at this point.
                            ctx.SaveChanges();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Reads a branch property: a missing or blank value yields true. Otherwise the value is
        /// parsed, so "False" yields false and any unparsable text makes bool.Parse throw, which
        /// HandleException converts.
        /// </summary>
        public static bool CanStartUpApp()
        {
            try
            {
                using (MileLioEntities ctx = CommonFacade.CreateEmptyContext())
                {
                    var prop = ctx.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_APP_MANAGER_HABILITADA");
                    if (StringUtils.IsNullOrWhiteSpace(prop))
                        return true;
                    return bool.Parse(prop);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same rule as CanStartUpApp, applied to the update property: blank means allowed,
        /// anything else must parse as a bool.
        /// </summary>
        public static bool CanDownloadUpdate()
        {
            try
            {
                using (MileLioEntities ctx = CommonFacade.CreateEmptyContext())
                {
                    var prop = ctx.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_CAN_UPDATE_MANAGER");
                    if (StringUtils.IsNullOrWhiteSpace(prop))
                        return true;
                    return bool.Parse(prop);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the logically deleted rows of entity type T as loaded by GenericCommonMgr inside
        /// a context that is disposed on return.
        /// </summary>
        public List<T> GetAllLogicDeletedObjects<T>() where T : class, ISTEntity
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    GenericCommonMgr mgr = new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetAllLogicDeletedObjects<T>();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// After the manager restores the entity and the save succeeds, the caller's copy is marked
        /// unchanged. If the save throws, its pending changes remain.
        /// </summary>
        public void RecoverDeletedEntity(ISTEntity e)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    GenericCommonMgr mgr = new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.RecoverDeletedEntity(e);
                    ctx.SaveChanges();
                    (e as IObjectWithChangeTracker).AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Permanent removal, as opposed to the logical deletion listed by
        /// GetAllLogicDeletedObjects. No AcceptChanges is called on obj afterwards.
        /// </summary>
        public void RealDeleteEntity(ISTEntity obj)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    GenericCommonMgr mgr = new GenericCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgr.RealDeleteEntity(obj);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Count and First are separate queries. With zero rows a DATA BusinessException is thrown
        /// instead of letting First fail.
        /// </summary>
        public static GrupoComercial GetGrupoComercial()
        {
            try
            {
                using (MileLioEntities ctx = CommonFacade.CreateEmptyContext())
                {
                    var dr = from e in ctx.GrupoComercialSet
                             select e;
                    if (dr.Count() == 0)
                        throw new BusinessException("Error de Implementación: Se debe definir el Grupo Comercial", ExceptionType.DATA);
                    return dr.First();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Static variant that follows the QueryHelper context pattern. The include path reaches
        /// through Empresas and Sucursales, and on to POSs only when loadPOS is true.
        /// </summary>
        public static GrupoComercial GetCompleteGrupoComercial(bool loadPOS, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContextStatic(qHelper);
            try
            {
                if (loadPOS)
                {
                    var dr = from e in ctx.GrupoComercialSet.Include(x => x.Empresas.FirstOrDefault().Sucursales.FirstOrDefault().POSs)
                             select e;
                    // Zero rows produce the same DATA BusinessException as GetGrupoComercial
                    // rather than an exception from First.
                    if (dr.Count() == 0)
                        throw new BusinessException("Error de Implementación: Se debe definir el Grupo Comercial", ExceptionType.DATA);
                    return dr.First();
                }
                else
                {
                    var dr = from e in ctx.GrupoComercialSet.Include(x => x.Empresas.FirstOrDefault().Sucursales.FirstOrDefault())
                             select e;
                    if (dr.Count() == 0)
                        throw new BusinessException("Error de Implementación: Se debe definir el Grupo Comercial", ExceptionType.DATA);
                    return dr.First();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // Runs on both success and failure, passing back the same qHelper the context was
                // obtained with.
                DisposeIfNeededStatic(qHelper, ctx);
            }
        }

        /// <summary>
        /// Uses the instance GetContext and DisposeIfNeeded pair, so the caller's QueryHelper
        /// decides which context is used.
        /// </summary>
        public List<CategoriaProducto> GetAllFstLevelCategorias(QueryHelper qHelper = null)
        {
            var ctx = this.GetContext(qHelper);
            try
            {
                ProductoMgr pm = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                return pm.GetAllFstLevelCategorias();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Updates the category in place by id. The caller passes only field values, so no
        /// AcceptChanges step is needed.
        /// </summary>
        public void UpdateCategoria(CategoriaID idCategoria, string Codigo, string Nombre,
            int CantidadDigitos, bool EsNumerico, bool PermiteRepetirCodigos)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ProductoMgr pm = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    pm.UpdateCategoria(idCategoria,
                        Codigo, Nombre, CantidadDigitos, EsNumerico, PermiteRepetirCodigos);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The new category is saved through ProductoMgr. On failure the entity itself is handed to
        /// the exception handler, so the error can refer to it.
        /// </summary>
        public void SaveCategoria(CategoriaProducto cat)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ProductoMgr stMgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    stMgr.SaveNewCategoria(cat);
                    ctx.SaveChanges();
                    // Reached only after a successful save, marking the caller's object unchanged
                    // so it is not sent as new again.
                    cat.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, cat);
            }
        }

        /// <summary>
        /// On failure the handler receives only the type name, since no entity instance is at hand.
        /// </summary>
        public void DeleteCategoria(CategoriaID categoriaID)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    ProductoMgr pMgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    pMgr.DeleteCategoria(categoriaID);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(CategoriaProducto).Name);
            }
        }

        /// <summary>
        /// Same delete pattern as DeleteCategoria; errors carry the ValorCategoria type name.
        /// </summary>
        public void DeleteValorCategoria(ValorCategoriaID valorID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ProductoMgr pm = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    pm.DeleteValorCategoria(valorID);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(ValorCategoria).Name);
            }
        }

        /// <summary>
        /// Reads the _ValorCategoriaSet directly without a manager. A missing id becomes
        /// EntityNotFoundException, which then still passes through HandleException.
        /// </summary>
        public ValorCategoria GetValoCategoriaByID(long valorCategoriaID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ValorCategoria vc = ctx._ValorCategoriaSet.Where(x => x.IDValorCategoria == valorCategoriaID).FirstOrDefault();
                    if (vc == null)
                        throw new EntityNotFoundException(typeof(ValorCategoria), valorCategoriaID);
                    return vc;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Creates a value under a category, with valorPadre as its parent value. The new entity is
        /// returned after SaveChanges, so any store-generated key has been written back to it.
        /// </summary>
        public ValorCategoria AddValorToCategoria(CategoriaID categoria, string codigoValor, string valorValor,
            ValorCategoriaID valorPadre, string ColorRGB)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ProductoMgr mgr = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    ValorCategoria res = mgr.AddValorToCategoria(categoria, codigoValor, valorValor, valorPadre, ColorRGB);
                    ctx.SaveChanges();
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Besides code, value and colour, the borrado flag is passed to ProductoMgr so the value's
        /// deleted state can be set by this call.
        /// </summary>
        public void UpdateValorCategoria(ValorCategoriaID idValorCategoria, string codigo, string valor, string ColorRGB, bool borrado)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ProductoMgr mgrPro = new ProductoMgr(ctx, CallerUser, Empresa, Sucursal);
                    mgrPro.UpdateValorCategoria(idValorCategoria, codigo, valor, ColorRGB, borrado);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// An instance method that still uses the static context helpers. The id list becomes a
        /// Contains filter, so an empty list returns an empty result.
        /// </summary>
        public List<ValorCategoria> GetValoresCategoria(List<long> idsValoresCategorias, QueryHelper qHelper = null)
        {
            var ctx = GetContextStatic(qHelper);
            try
            {
                return ctx.EmptyValorCategoriaSet.Where(x => idsValoresCategorias.Contains(x.IDValorCategoria)).ToList();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeededStatic(qHelper, ctx);
            }
        }

        /// <summary>
        /// Persists a currency directly through the self-tracking entity, without a manager.
        /// </summary>
        public void SaveMoneda(Moneda moneda)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // Codigo is normalised before ApplyChanges, so the stored code is the cleaned
                    // one and the caller's object shows it too.
                    moneda.Codigo = StringUtils.QuitSpaces_Dots_Dash(moneda.Codigo);
                    // Applies the tracked state of the entity (added, modified or deleted) to this
                    // context.
                    ctx.ApplyChanges(moneda);
                    ctx.SaveChanges();
                    // Only reached after a successful save; on failure the entity keeps its
                    // pending state for a retry.
                    moneda.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, moneda);
            }
        }

        /// <summary>
        /// Same ApplyChanges, SaveChanges, AcceptChanges sequence as SaveMoneda, without code
        /// normalisation.
        /// </summary>
        public void SaveCanalVenta(CanalVenta canalVenta)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ctx.ApplyChanges(canalVenta);
                    ctx.SaveChanges();
                    canalVenta.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, canalVenta);
            }
        }

        /// <summary>
        /// Same direct persistence pattern; the account itself goes to the exception handler on
        /// failure.
        /// </summary>
        public void SaveCuentaContable(CuentaContable cuenta)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ctx.ApplyChanges(cuenta);
                    ctx.SaveChanges();
                    cuenta.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, cuenta);
            }
        }

        /// <summary>
        /// Filtering by codigo is done by ConfiguracionCommonMgr; the rows are returned after this
        /// method's context is disposed.
        /// </summary>
        public List<CuentaContableSelectionData> GetCuentasContablesByFilter(string codigo)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr mgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetCuentasContablesByFilter(codigo);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same direct persistence pattern as SaveCanalVenta.
        /// </summary>
        public void SaveZona(Zona e)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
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
        /// Same direct persistence pattern; loyalty cards need no manager here.
        /// </summary>
        public void SaveTarjetaFidelizacion(TarjetaFidelizacion e)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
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
        /// Returns the rows and a decimal computed together by ClienteMgr. The nullable point
        /// bounds are passed through unchanged, so null leaves that side unbounded only if the
        /// manager treats it so.
        /// </summary>
        public Tuple<List<FidelizacionClienteSelectionData>, decimal> GetFidelizacionesClientes(TarjetaFidelizacionID idTarjetaFidelizacion, ClienteRetailID idClienteRetail, decimal? puntosDesde, decimal? puntosHasta)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ClienteMgr mgr = new ClienteMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetFidelizacionesClientes(idTarjetaFidelizacion, idClienteRetail, puntosDesde, puntosHasta);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Unlike the other Save methods, this goes through StockMgr rather than ApplyChanges, then
        /// accepts changes after the save.
        /// </summary>
        public void SaveTipoMovimientoStock(TipoMovimientoStock e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr stMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    stMgr.SaveTipoMovimientoStock(e);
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
        /// The entity is removed through StockMgr. No AcceptChanges is called, and the error
        /// handler gets no entity.
        /// </summary>
        public void DeleteTipoMovimientoStock(TipoMovimientoStock tipo)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    StockMgr stMgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    stMgr.DeleteTipoMovimientoStock(tipo);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The returned entity comes from a context disposed on return, so only data already loaded
        /// by StockMgr is available on it.
        /// </summary>
        public TipoMovimientoStock GetTipoMovimientoResolucionDeHold()
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    StockMgr mgr = new StockMgr(ctx, CallerUser, Empresa, Sucursal);
                    return mgr.GetTipoMovimientoResolucionDeHold();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
    }
}
