/*
 * Turns a user, a branch (Sucursal) and a point of sale (POS) into a logged-in facade, then runs
 * branch operations through that context. A constructor checks the user, Sucursal, POS and Empresa
 * and stores them on the instance. The constructor can also write a LOGIN audit entry. Each later
 * public method opens its own entity context and builds a manager from that stored state. The
 * method delegates to the manager and passes any exception through BLExceptionHandler. The static
 * helpers work before any instance exists, for login screens, startup checks and update checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Common.BL.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons.Properties;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using System.Globalization;
using MileLio.Commons.Utils;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using MileLio.Commons;
using System.Data.EntityClient;
using MileLio.Commons.Interfaces;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace MileLio.Branch.BL
{
    public partial class BranchFacade : CommonFacade
    {
        public override FacadeType FacadeType
        {
            get { return FacadeType.Branch; }
        }

        #region Constructors
        /// <summary>
        /// Constructor de BranchFacade.
        /// </summary>        
        public BranchFacade(string usuario, string password, EntityID<Sucursal> sucursalID, EntityID<POS> posID, bool log = true, string connectionString = null, bool forceMainServerConnection = false)
        {
            // Every failure below, including the BusinessExceptions thrown for invalid input, is
            // caught by the outer handler and rethrown in converted form, so construction fails as
            // a whole.
            try
            {
                #region Seteo propiedades
                //usando esto la propiedad estatica ConnectionString queda seteada solo mientras se ejecuta el constructor, 
                //al finalizar vuelve a tomar el valor que tenia. Asi se evita colision entre distintas instancias, 
                //dejando la propiedad seteada a principio de los medodos publicos.
                if (!forceMainServerConnection)
                {
                    // When forceMainServerConnection is true, ConnectionString is left unchanged,
                    // and CreateNewContext uses whatever value it already holds.
                    ConnectionString = connectionString;
                }
                #endregion
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    LoginCommonMgr loginMgr = new LoginCommonMgr();
                    // ValidateUser returns null when the credentials do not match, and that turns
                    // into the invalid-user BusinessException on the next line.
                    this.CallerUser = loginMgr.ValidateUser(usuario, password, iPointEntity);
                    if (this.CallerUser == null) throw new BusinessException(Messages.Facade_UsuarioInvalido);

                    // Both tables are read into memory once. The Sucursal lookup, the Empresa
                    // lookup and the two counts below then run over these lists without more
                    // queries.
                    var listaEmpresas = iPointEntity.EmpresaSet.ToList();
                    var listaSucursales = iPointEntity.SucursalSet.ToList();


                    // FirstOrDefault makes an unknown ID yield null instead of throwing, so the
                    // check below can report it as an invalid branch.
                    this.Sucursal = listaSucursales.Where(x => x.IDSucursal == sucursalID.ID).FirstOrDefault();
                    //la Sucursal seleccionada pertenece a alguna Empresa?
                    if (this.Sucursal == null) throw new BusinessException(Messages.Facade_SucursalInvalida);
                    //obtengo la Empresa de la sucursal
                    this.Empresa = listaEmpresas.Where(x => x.IDEmpresa == this.Sucursal.IDEmpresa).First();
                    // True only when the database holds more than one Empresa. For example, with
                    // two Empresa rows it is true, and with one it is false.
                    this.EsMultiEmpresa = listaEmpresas.Count > 1;
                    // Counts the Sucursales that share the selected branch's Empresa. For example,
                    // if the Empresa owns three Sucursales the count is 3 and the flag is true; if
                    // this branch is its only one, the flag is false.
                    this.ConsultarSaldosDeTodaLaEmpresa = listaSucursales.Where(x => x.IDEmpresa == this.Sucursal.IDEmpresa).Count() > 1;

                    this.GrupoComercial = this.Empresa.GrupoComercial;
                    //obtengo el POS
                    this.Pos = iPointEntity.POSSet.Include(x => x.CajaAcumula.FondosFijos).Where(x => x.IDPOS == posID.ID).FirstOrDefault();
                    //carga perezosa
                    iPointEntity.LoadPropertiesIfNull(this.Pos, x => x.ImagenFondo);
                    //el POS seleccinado pertenece a alguna Sucursal?
                    if (this.Pos == null) throw new BusinessException(Messages.Facade_POSInvalido);
                    // The POS must belong to the selected branch. For example, a POS whose
                    // IDSucursal is 4, used with Sucursal 7, fails here with a message naming the
                    // POS number and the branch name.
                    if (this.Pos.IDSucursal != this.Sucursal.IDSucursal) throw new BusinessException(String.Format(Messages.Facade_POSFromAnotherSucursal, this.Pos.Numero, this.Sucursal.Nombre));

                    // This runs only after the user, Sucursal and POS are all resolved, because it
                    // is given the CallerUser and the Sucursal.
                    loginMgr.CheckSalesLogin(this.CallerUser, this.Sucursal, iPointEntity);

                    // The context gets the caller before the audit entry below is added and saved
                    // through it.
                    iPointEntity.CallerUser = this.CallerUser;

                    // With log set to false, neither the LogHelper entry nor the audit row is
                    // written. The rest of the login checks still run.
                    if (log)
                    {
                        LogHelper.LogLogin(this.CallerUser.IDUsuario, this.CallerUser.NombreUsuario);
                        try
                        {
                            // The server and database names come from the context's SQL
                            // connection. They are stored as "server:database" in the LOGIN audit
                            // entry, for example "SRVA:Ventas".
                            var server = iPointEntity.GetSqlConnection().DataSource;
                            var dbName = iPointEntity.GetSqlConnection().Database;
                            base.AddAuiditLog(iPointEntity, "LOGIN", this.CallerUser.NombreUsuario, server + ":" + dbName);
                            iPointEntity.SaveChanges();
                        }
                        catch (Exception) { } //no se puede guardar en el auualiitlog, dejo seguir
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the facade from IDs alone, with no password check. Each entity is loaded with
        /// eager includes, and each missing ID raises an EntityNotFoundException that names the
        /// type and the ID.
        /// </summary>
        public BranchFacade(EntityID<Usuario> usuario, EntityID<Sucursal> sucursal, EntityID<POS> pos, bool log = true, string connectionString = null, bool forceMainServerConnection = false)
        {
            try
            {
                #region Seteo propiedades
                //usando esto la propiedad estatica ConnectionString queda seteada solo mientras se ejecuta el constructor, 
                //al finalizar vuelve a tomar el valor que tenia. Asi se evita colision entre distintas instancias, 
                //dejando la propiedad seteada a principio de los medodos publicos.
                if (!forceMainServerConnection)
                {
                    ConnectionString = connectionString;
                }
                #endregion
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    // Empleado and its Areas are loaded eagerly with the user, so they stay
                    // available after this context is disposed.
                    this.CallerUser = iPointEntity.UsuarioSet.Include(x => x.Empleado.Areas).Where(x => x.IDUsuario == usuario.ID).FirstOrDefault();
                    if (this.CallerUser == null) throw new EntityNotFoundException(typeof(Usuario), usuario.ID);
                    this.Sucursal = iPointEntity.SucursalSet.Include(x => x.Empresa.Moneda).Where(x => x.IDSucursal == sucursal.ID).FirstOrDefault();
                    if (this.Sucursal == null) throw new EntityNotFoundException(typeof(Sucursal), sucursal.ID);
                    // ImagenFondo and CajaAcumula with its FondosFijos are loaded in the same
                    // query, rather than through a separate load call as in the credential
                    // constructor.
                    this.Pos = iPointEntity.POSSet.Include(x => x.ImagenFondo).Include(x => x.CajaAcumula.FondosFijos).Where(x => x.IDPOS == pos.ID).FirstOrDefault();
                    if (this.Pos == null) throw new EntityNotFoundException(typeof(POS), pos.ID);
                    if (this.Pos.IDSucursal != this.Sucursal.IDSucursal) throw new BusinessException(String.Format(Messages.Facade_POSFromAnotherSucursal, this.Pos.Numero, this.Sucursal.Nombre));
                    //obtengo la Empresa de la sucursal
                    this.Empresa = iPointEntity.EmpresaSet.Include(x => x.Sucursales).Where(x => x.IDEmpresa == this.Sucursal.IDEmpresa).FirstOrDefault();
                    this.GrupoComercial = this.Empresa.GrupoComercial;

                    iPointEntity.CallerUser = this.CallerUser;

                    if (log)
                    {
                        LogHelper.LogLogin(this.CallerUser.IDUsuario, this.CallerUser.NombreUsuario);
                        try
                        {
                            var server = iPointEntity.GetSqlConnection().DataSource;
                            var dbName = iPointEntity.GetSqlConnection().Database;
                            base.AddAuiditLog(iPointEntity, "LOGIN", this.CallerUser.NombreUsuario, server + ":" + dbName);
                            iPointEntity.SaveChanges();
                        }
                        catch (Exception) { } //no se puede guardar en el auualiitlog, dejo seguir
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public static bool ConectadoAlServidor()
        {
            // Returns true when the current database is not a branch database, which is the
            // opposite of EsSucursalDB.
            return !EsSucursalDB();
        }

        /// <summary>
        /// Used at login to show only the branch name and the POS description. It fills both out
        /// values when the POS exists under that branch. Otherwise it sets both to null and throws
        /// a BusinessException when either ID cannot be found.
        /// </summary>
        public static void GetSucursalAndPOSForLogin(out Sucursal sucursalSoloCargadoNombre, out POS PosSoloCargadoDescripcion, EntityID<Sucursal> idSucursal, EntityID<POS> idPOS, string connectionString)
        {
            try
            {

                using (MileLioEntities iPointEntity = CreateEmptyContext(connectionString))
                {
                    // A single projected query checks that the POS ID and branch ID match. It
                    // reads only the four fields needed to build lightweight Sucursal and POS
                    // objects.
                    var trueOuFalse = iPointEntity.EmptyPOSSet.Where(x => x.IDPOS == idPOS.ID && x.IDSucursal == idSucursal.ID).Select(x => new
                    {
                        SucNombre = x.Sucursal.Nombre,
                        IDSucursal = x.IDSucursal,
                        posDesc = x.Descripcion,
                        IDPOS = x.IDPOS
                    }).FirstOrDefault();

                    if (trueOuFalse != null)
                    {
                        sucursalSoloCargadoNombre = new Sucursal(trueOuFalse.SucNombre, trueOuFalse.IDSucursal);
                        PosSoloCargadoDescripcion = new POS(trueOuFalse.posDesc, trueOuFalse.IDPOS);
                    }
                    else
                    {
                        // Both out parameters get null before the diagnostic checks, so every path
                        // that returns normally leaves them assigned.
                        sucursalSoloCargadoNombre = null;
                        PosSoloCargadoDescripcion = null;

                        // This branch works out which ID failed. The Sucursal is checked first,
                        // then the POS within that Sucursal, and each has its own error message.
                        var sucursal = iPointEntity.EmptySucursalSet.SingleOrDefault(x => x.IDSucursal == idSucursal.ID);
                        if (sucursal == null) throw new BusinessException(Messages.Facade_SucursalInvalida);
                        var pos = iPointEntity.EmptyPOSSet.SingleOrDefault(x => x.IDPOS == idPOS.ID && x.IDSucursal == idSucursal.ID);
                        if (pos == null) throw new BusinessException(Messages.Facade_POSInvalido);
                        if (pos.IDSucursal != sucursal.IDSucursal) throw new BusinessException(String.Format(Messages.Facade_POSDeOtraSucursal, pos.Descripcion, sucursal.Nombre));
                    }

                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// A la hora de loguearse el usuario de una sucursal, hay que saber las sucursales a las que puede ingresar.
        /// </summary>
        public static List<Sucursal> GetSucursalesForConfiguracion(string connectionString)
        {
            List<Sucursal> sucursal;
            // Opens a context on the given connection string and returns every Sucursal with its
            // Empresa and its POSs loaded eagerly.
            MileLioEntities iPointEntity = CreateEmptyContext(connectionString);
            sucursal = iPointEntity.EmptySucursalSet.Include(x => x.Empresa).Include(x => x.POSs).ToList();
            return sucursal;
        }

        /// <summary>
        /// Indica si se puede abrir el SALES en la sucursal/pos.
        /// </summary>
        public static bool CanStartUpApp(EntityID<Sucursal> sucursal, EntityID<POS> pos)
        {
            bool resultado;
            try
            {
                // Only sucursal is checked for null here. The pos ID is read directly in the
                // property lookup below.
                if (sucursal == null)
                    throw new ArgumentNullException("sucursal");

                using (MileLioEntities iPointEntity = CreateEmptyContext(null))
                {
                    #region Busco el valor del parametro en la propiedad de la sucursal/pos y luego en la de iManager.
                    string valorNativo = iPointEntity.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_APP_SALES_HABILITADA", sucursal.ID, pos.ID, true);
                    // A missing or blank property allows startup. Any other value must parse as a
                    // boolean: "False" blocks startup, and text that is not a boolean makes
                    // bool.Parse throw, which the catch converts.
                    if (StringUtils.IsNullOrWhiteSpace(valorNativo))
                        return true;
                    resultado = bool.Parse(valorNativo);
                    #endregion
                }
                return resultado;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public static bool CanDownloadUpdate(Sucursal sucursal)
        {
            bool resultado;
            try
            {
                if (sucursal == null)
                    throw new ArgumentNullException("sucursal");

                using (MileLioEntities iPointEntity = CreateEmptyContext(null))
                {
                    #region Busco el valor del parametro en la propiedad de la sucursal y luego en la de iManager.
                    // The same lookup and parse rules as CanStartUpApp apply here. The property is
                    // read at branch level only, with no POS, so a blank value permits updates.
                    string valorNativo = iPointEntity.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_CAN_UPDATE_SALES", sucursal.ID, null, true);
                    if (StringUtils.IsNullOrWhiteSpace(valorNativo))
                        return true;
                    resultado = bool.Parse(valorNativo);
                    #endregion
                }
                return resultado;
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Builds the Entity Framework connection string for the central server. It returns null
        /// when already connected to the central database, so callers must handle a null result.
        /// </summary>
        protected override string GetMainServerConnectionString()
        {
            try
            {
                if (!CommonFacade.EsSucursalDB()) return null;

                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    var cfg = new ConfiguracionCommonMgr(iPointEntity, this.CallerUser, this.Empresa, this.Sucursal);
                    // Each sync credential is read from the Sucursal when there is one, and falls
                    // back to the Empresa when Sucursal is null. A missing or blank value stops
                    // the method with an error.
                    ParametroInst paramUser = cfg.GetValorParametro(this.Sucursal ?? (ISTEntity)this.Empresa, ParametrosCodes.USUARIO_SINCRONIZACION, true);
                    ParametroInst paramPassword = cfg.GetValorParametro(this.Sucursal ?? (ISTEntity)this.Empresa, ParametrosCodes.PASSWORD_SINCRONIZACION, true);
                    if (paramUser == null || paramUser.GetString().IsNullOrWhiteSpace()) throw new BusinessException("No se definió el parámetro USUARIO_SINCRONIZACION en iPoint Manager", ExceptionType.Error);
                    if (paramPassword == null || paramPassword.GetString().IsNullOrWhiteSpace()) throw new BusinessException("No se definió el parámetro PASSWORD_SINCRONIZACION en iPoint Manager", ExceptionType.Error);
                    var user = paramUser.GetString();
                    var password = paramPassword.GetString();


                    string PUBLISHER_SERVER_NAME = iPointEntity.GetConfigurationDBValue("PUBLISHER_SERVER_NAME");
                    // Two known short server names are replaced with fixed server addresses before
                    // use. Any other name read from the configuration is used exactly as stored.
                    if (PUBLISHER_SERVER_NAME.EqualsIgnoreCaseTrimmed("SRV01"))
                        PUBLISHER_SERVER_NAME = "srv01.brilania.example,14331";

                    if (PUBLISHER_SERVER_NAME.EqualsIgnoreCaseTrimmed("CLOUDSQL03"))
                        PUBLISHER_SERVER_NAME = "CLOUDSQL03.brilania.example";


                    string PUBLISHER_DB = iPointEntity.GetConfigurationDBValue("PUBLISHER_DB");

                    // Both central-server settings must be present. The database name is checked
                    // first, so if both are missing, the error names the database setting.
                    if (PUBLISHER_DB.IsNullOrWhiteSpace()) throw new BusinessException("Error al obtener el parámetro del Servidor Central: CONFIG_DB_PARAM_PUBLISHER_DB", ExceptionType.Error);
                    if (PUBLISHER_SERVER_NAME.IsNullOrWhiteSpace()) throw new BusinessException("Error al obtener el parámetro del Servidor Central: CONFIG_DB_PARAM_PUBLISHER_SERVER_NAME", ExceptionType.Error);


                    // Placeholders {0} to {4} receive the server, the database, the Integrated
                    // Security flag, the user and the password, in that order. The inner SQL
                    // connection string is wrapped in escaped quotes inside the entity metadata
                    // string.
                    string providerString =
                        "metadata=res://*/EFModel.csdl|res://*/EFModel.ssdl|res://*/EFModel.msl;provider=System.Data.SqlClient;provider connection string=\"Data Source={0};"
                        + "Initial Catalog={1};"          // nombre de la base de datos
                        + "Integrated Security={2};"      // false
                        + "User id={3};Password={4};"     // user y password de la conexión
                        + "Connection Timeout=15;"
                        + "MultipleActiveResultSets=True\"";

                    return StringUtils.FormatString(
                        providerString,
                        PUBLISHER_SERVER_NAME,
                        PUBLISHER_DB,
                        false,
                        user,
                        password);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Public access to the protected builder, with the same results, including null on the
        /// central database.
        /// </summary>
        public string GetMainServerConnection()
        {
            return GetMainServerConnectionString();
        }

        public string GetVersionSistema()
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    // Reads the version property for this instance's Sucursal and POS, so it needs
                    // a constructed facade.
                    return iPointEntity.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_APP_VERSION", this.Sucursal.ID, this.Pos.ID, false);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SetVersionSistema(string version)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    // Writes the version under the same property key, Sucursal and POS that
                    // GetVersionSistema reads.
                    iPointEntity.SavePropiedadSucursal("PROPIEDAD_SUCURSAL_APP_VERSION", version, this.Sucursal.ID, this.Pos.ID);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public double? GetDescuentoFacturaDefault()
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    var v = iPointEntity.GetPropiedadSucursal(
                        "PROPIEDAD_SUCURSAL_DESCUENTO_FACTURA_DEAFULT",
                        this.Sucursal.ID, this.Pos.ID, true);
                    // A blank or missing property means there is no default discount, and null is
                    // returned rather than zero.
                    if (StringUtils.IsNullOrWhiteSpace(v))
                        return null;
                    // The en-US culture fixes the decimal separator as a point. "12.5" therefore
                    // parses as 12.5 on any machine, whatever its regional settings.
                    return double.Parse(v, new CultureInfo("en-US", false));
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Dado el tipo de documento y cantidad, solicito la numeracion de los documentos electrónicos CAE
        /// </summary>
        public void SolicitarRangoCAE(int tipoCFE, int cantPedir)
        {
            try
            {
                    // Wraps the request in a single (document type, quantity) pair. For example,
                    // tipoCFE 5 with cantPedir 100 becomes the list [(5, 100)], sent with the
                    // Empresa's tax registration number.
                    var listaTiposSolicitados = new List<Tuple<int, int>>() { 
                        new Tuple<int, int>(tipoCFE, cantPedir) };

                    var firmadorElectronico = GetFirmador();
                    firmadorElectronico.SolicitarCAES(listaTiposSolicitados, this.Empresa.NroRegImpositivo);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public DateTime GetServerTime(int timeOut)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    // The timeout is handed to the web service factory. The service instance is
                    // disposed on return, after the server's current date has been read.
                    using (var ws = WSManager.GetMilelioWebServiceInstance(iPointEntity, this.CallerUser, this.Empresa, this.Sucursal, timeOut))
                    {
                            DateTime result = ws.GetFechaActualServidor();
                            return result;
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #region Gadgets

        public IGadget GetGadget(long implGadget)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    GadgetCommonMgr gadgetMgr = new GadgetCommonMgr(iPointEntity, this.CallerUser, this.Empresa, this.Sucursal);
                    // Gadget lookups are scoped to the Branch gadget type and to this POS.
                    return gadgetMgr.GetGadget(GadgetType.Branch, implGadget, this.Pos);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<IGadget> GetAllAvailableGadgets()
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    GadgetCommonMgr gadgetMgr = new GadgetCommonMgr(iPointEntity, this.CallerUser, this.Empresa, this.Sucursal);
                    return gadgetMgr.GetAllAvailableGadgets(GadgetType.Branch, this.Pos);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveUserGadget(GadgetUsuario gadget)
        {
            try
            {
                // Delegates to the base implementation with the Branch gadget type, so saved
                // gadgets are kept apart from other facade types.
                base.SaveUserGadget(gadget, GadgetType.Branch);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<GadgetUsuario> GetUserGadgets(int pagina)
        {
            try
            {
                // Returns the page of the user's Branch gadgets selected by pagina, through the
                // base implementation.
                return base.GetUserGadgets(GadgetType.Branch, pagina);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion Gadgets

        #region Productos

        /// <summary>
        /// Devuelve un producto dado un codigo del tipo ARTICULO  (Codigo a la venta) o EAN, segun corresponda.
        /// </summary>
        public ProductoEmpresa GetProductoByCode(string code)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    // The product manager gets the caller, Sucursal and POS, so code resolution
                    // can depend on this point of sale.
                    ProductoMgr mgr = new ProductoMgr(iPointEntity, this.CallerUser, this.Sucursal, this.Pos);
                    return mgr.GetProductoByCode(code);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void GenerarPasajeDeCalidad(EntityID<SKUEmpresa> idSKUEmpresaOrigen, EntityID<Calidad> idCalidadDestino, int cantidadAPasar, List<long> fallas, EntityID<DepositoUbicacion> idUbicacionMovimiento)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    ProductoMgr mgr = new ProductoMgr(iPointEntity, this.CallerUser, this.Sucursal, this.Pos);

                    mgr.GenerarPasajeDeCalidad(idSKUEmpresaOrigen, idCalidadDestino, cantidadAPasar, fallas, idUbicacionMovimiento);
                    // The facade commits the context only after the manager returns. If the
                    // quality transfer throws, SaveChanges is skipped and the exception is
                    // converted below.
                    iPointEntity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region Documentos

        /// <summary>
        /// Devuelve la configuración del menú de Documentos.
        /// Si tipoDoc no es nulo solo devuelve la configuracion de ese tipo.
        /// </summary>        
        public List<ConfiguracionMenuPOS> GetConfiguracionMenu(TipoDoc tipoDoc, bool includeTipoDocumentoImage, bool? onlyTiposDocManual, QueryHelper qHelper = null)
        {
            // The context comes from qHelper rather than a using block. The finally block calls
            // DisposeIfNeeded with the same qHelper, whether the query succeeds or fails.
            var iPointEntity = GetContext(qHelper);
            try
            {
                DocumentoMgr documentoMgr = new DocumentoMgr(iPointEntity, this.CallerUser, this.Sucursal, this.Pos);               
                return documentoMgr.GetConfiguracionMenu(tipoDoc, includeTipoDocumentoImage, onlyTiposDocManual);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, iPointEntity);
            }
        }

        public ConfiguracionMenuPOS GetTipoDocumentoDefaultForFacturacion()
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    DocumentoMgr documentoMgr = new DocumentoMgr(iPointEntity, this.CallerUser, this.Sucursal, this.Pos);
                    return documentoMgr.GetTipoDocumentoDefaultForFacturacion();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public SerieNumero GetSiguienteNumeroPreimpreso(EntityID<TipoDocumento> idTipoDocumento)
        {
            try
            {
                using (MileLioEntities iPointEntity = CreateNewContext())
                {
                    MileLio.Common.BL.DocumentoCommonMgr documentoCommonMgr = new MileLio.Common.BL.DocumentoCommonMgr(iPointEntity, this.CallerUser, this.Empresa, this.Sucursal);
                    // Uses the common document manager, which is built with the Empresa, and
                    // passes this facade's POS so numbering is looked up for that point of sale.
                    return documentoCommonMgr.GetSiguienteNumeroPreimpreso(idTipoDocumento, this.Pos.GetEntityID());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion
    }
}
