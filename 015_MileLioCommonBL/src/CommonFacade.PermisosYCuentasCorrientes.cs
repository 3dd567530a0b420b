/*
 * Exposes security, configuration, invoice printing and current-account queries. Most public
 * methods get an entity context, build a SeguridadCommonMgr or ConfiguracionCommonMgr with
 * CallerUser, Empresa and Sucursal, delegate to it, and rethrow any error through
 * BLExceptionHandler. Methods with a QueryHelper borrow a context through GetContext and release
 * it through DisposeIfNeeded; the rest create and dispose their own. The receipt and invoice
 * lookups merge local and central results. When running on a branch database, they stop if any
 * pending amount differs between the two sides.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Data;
using System.Data.Common;


using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.Utils;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Properties

        /// <summary>
        /// Usuario que realiza el llamado a algún método del facade
        /// </summary>
        public Usuario CallerUser
        {
            get;
            set;
        }

        /// <summary>
        /// Se podrá utilizar si esta Conectado a una Empresa o No
        /// </summary>
        public Empresa Empresa
        {
            get;
            set;
        }

        /// <summary>
        /// Se podrá utilizar si esta conectado a una Sucursal o No
        /// </summary>
        public Sucursal Sucursal
        {
            // Besides being passed to each manager, its ID is read directly when comparing
            // receipts from the server, so it must be set when a branch database lists receipts
            // through the central connection.
            get;
            set;
        }

        #endregion

        #region Permisos
        public List<PermisoFuncionUsuario> GetAllPermisosUsuario()
        {
            #region Sanity Check

            //Nada que chequear

            #endregion

            try
            {
                // The context is disposed when this block ends, before the caller receives the
                // list.
                using (MileLioEntities entities = this.CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);
                    return mgr.GetAllPermisosUsuario();
                }
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        }

        public List<UsuarioSelectionData> GetUsuariosByFilters(EntityID<Usuario> id, string nombreUsuarioOrNroEmpleadoOrCodigoBarras, string nombre, string apellido,
                                                               bool soloHabilitados, QueryHelper qHelper = null)
        {
            #region Sanity Check

            //Nothing to check

            #endregion
            MileLioEntities entities = this.GetContext(qHelper);

            // The context was obtained before this try block, so only errors raised from here on
            // are converted by BLExceptionHandler.
            try
            {
                var mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);
                return mgr.GetUsuariosByFilters(id, nombreUsuarioOrNroEmpleadoOrCodigoBarras, nombre, apellido, soloHabilitados);

            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
            finally
            {
                // Runs on success and on failure, passing both qHelper and the context so the
                // release decision is made in one place.
                this.DisposeIfNeeded(qHelper, entities);
            }
        }

        public bool UsuarioTieneRol(EntityID<Usuario> usuario, EntityID<Rol> rol, ISTEntity entidad, QueryHelper qHelper = null)
        {
            #region Sanity Check

            #endregion

            // Wraps the single role in a one-element list, so the answer is true exactly when the
            // any-of check finds that role for the given entity.
            return UsuarioTieneAlgunoDeLosRoles(usuario, new List<EntityID<Rol>>() {rol}, entidad, qHelper);
        }

        public bool UsuarioTieneAlgunoDeLosRoles(EntityID<Usuario> usuario, List<EntityID<Rol>> roles, ISTEntity entidad, QueryHelper qHelper = null)
        {
            #region Sanity Check

            #endregion
            MileLioEntities entities = this.GetContext(qHelper);
            bool returnValue;
            List<PermisoSeguridad> permisosCacheables;

            try
            {
                // Loads every PermisoSeguridad row of the user once and hands the list to the
                // manager as its permission cache. usuario must not be null, because its ID is
                // read when this query is built; a failure here still goes through
                // BLExceptionHandler.
                permisosCacheables = entities.EmptyPermisoSeguridadSet.Where(x => x.IDUsuario == usuario.ID).ToList();
                var mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);
                // The role list and the entity are passed unchanged, so an empty role list is left
                // to the manager to judge.
                returnValue = mgr.UsuarioTieneAlgunoDeLosRoles(roles, entidad, permisosCacheables);
                return returnValue;
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, entities);
            }
        }

        public List<EntradaSalida> GetEntradasSalidas(EntityID<Sucursal> sucursal, EntityID<Usuario> usuario,
                                                      DateTime? fechaDesde, DateTime? fechaHasta)
        {
            #region Sanity Check

            #endregion

            try
            {
                using (MileLioEntities entities = this.CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);
                    // The date bounds may be null, and the final false is the only thing
                    // distinguishing this call from the active-records variant below.
                    return mgr.GetEntradasSalidas(sucursal, usuario, fechaDesde, fechaHasta, false);
                }
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        }

        public List<EntradaSalida> GetEntradasSalidasActivas(EntityID<Sucursal> sucursal, EntityID<Usuario> usuario)
        {
            #region Sanity Check

            #endregion

            try
            {
                using (MileLioEntities entities = this.CreateNewContext())
                {
                    SeguridadCommonMgr mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);

                    // Same manager call as GetEntradasSalidas, but with no date range and the
                    // final flag set to true.
                    return mgr.GetEntradasSalidas(sucursal, usuario, null, null, true);
                }
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        }

        public void SaveEntradaSalida(EntradaSalida registro)
        {
            #region Sanity Check
           
            #endregion

            try
            {
                using (MileLioEntities entities = this.CreateNewContext())
                {
                    // Order matters for a self-tracking entity. ApplyChanges attaches the entity's
                    // recorded changes to the new context, and SaveChanges writes them.
                    // AcceptChanges then clears the entity's change tracking only after the write
                    // succeeded. If SaveChanges throws, registro keeps its pending changes and can
                    // be saved again.
                    entities.ApplyChanges(registro);
                    entities.SaveChanges();
                    registro.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        }

        public TipoEmpleado GetPuestoActualEmpleado(EntityID<Usuario> idUsuario, EntityID<Sucursal> idSucursal = null, QueryHelper qHelper = null)
        {
            MileLioEntities entities = GetContext(qHelper);

            try
            {
                #region Sanity Check

                // A null branch falls back to the branch the facade is connected to. If that also
                // yields no ID, the ArgumentNullException below is raised and converted by
                // BLExceptionHandler like any other error.
                if (idSucursal == null)
                    idSucursal = IDsHelper.GetEntityID(Sucursal);

                if (idSucursal == null)
                    throw new ArgumentNullException("idSucursal");
                #endregion

                var mgr = new SeguridadCommonMgr(entities, CallerUser, Empresa, Sucursal);
                // The position is evaluated at the current local time, so the result can change
                // between calls as assignments start or end.
                return mgr.GetPuestoEmpleado(idUsuario, idSucursal, DateTime.Now);
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, entities);
            }
        }

        #endregion

        #region Configuracion

        public ParametroInst GetValorParametro(ISTEntity entity, string codParametro, bool recursivo = true, QueryHelper qHelper = null)
        {
            #region Sanity Check

            #endregion
            MileLioEntities entities = this.GetContext(qHelper);

            try
            {
                // Gets the parameter by its code. recursivo defaults to true and is forwarded
                // unchanged to the manager.
                var mgr = new ConfiguracionCommonMgr(entities, CallerUser, Empresa, Sucursal);
                return mgr.GetValorParametro(entity, codParametro, recursivo);
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, entities);
            }
        }

        public ParametroInst GetValorParametro(Parametro param, ISTEntity entity, bool recursivo)
        {
            #region Sanity Check

            #endregion

            try
            {
                // Unlike the code-based overload, this one opens no context and gives the manager
                // null, so there is nothing to dispose afterwards.
                var mgr = new ConfiguracionCommonMgr(null, CallerUser, Empresa, Sucursal);
                return mgr.GetValorParametro(param, entity, recursivo);
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        }

        public ParametroInst GetValorParametro(ISTEntity e, string codParametro, bool recursivo, List<Parametro> parametros)
        {
            #region Sanity Check

            #endregion

            try
            {
                var mgr = new ConfiguracionCommonMgr(null, CallerUser, Empresa, Sucursal);
                // Also works without a context, searching by code in the caller-supplied
                // parametros list. The catch variable is named ex because e is already the entity
                // parameter.
                return mgr.GetValorParametro(e, codParametro, recursivo, parametros);
            }
            catch (Exception ex)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(ex);
                #endregion
            }
        }

        public List<Parametro> GetParametros(QueryHelper qHelper, params string[] paramCodes)
        {
            #region Sanity Check

            //Ok
            #endregion
            MileLioEntities entities = this.GetContext(qHelper);

            try
            {
                var mgr = new ConfiguracionCommonMgr(entities, CallerUser, Empresa, Sucursal);
                // paramCodes comes from params, so calling with no codes passes an empty array
                // rather than null.
                return mgr.GetParametros(paramCodes);
            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
            finally
            {
                this.DisposeIfNeeded(qHelper, entities);
            }
        }

        #endregion

        #region ImpresiónFactura

        public FacturaSelectionData PrintFactura(long idFactura, EntityID<POS> idPos, bool ShowVencimientosEnFacturas, List<PagoFacturaSelectionData> vencimientosPendientes, bool callIShopping, bool realPrint = true)
        {
            #region Sanity Check
            #endregion

            try
            {
               
                // Stays null until PrintFacturaPrivate returns, and is only returned after the
                // transaction block has finished.
                FacturaSelectionData factura = null;
                using (MileLioEntities entities = this.CreateNewContext())
                {
                    // BeginTransaction on the entity connection needs an open connection. It is
                    // opened explicitly here, and only when it is not already open.
                    if (entities.Connection.State != ConnectionState.Open) 
                        entities.Connection.Open();

                    LogHelper.LogFacturacionMessage("Conectando a la base de datos para obtener la factura a Imprimir");

                    // All work done by PrintFacturaPrivate runs in this one transaction. Disposing
                    // it without a commit rolls everything back.
                    using (DbTransaction dbTransaction = entities.Connection.BeginTransaction())
                    {
                        try
                        {
                            factura = PrintFacturaPrivate(entities, idFactura, idPos, ShowVencimientosEnFacturas, vencimientosPendientes, callIShopping, realPrint);

                            dbTransaction.Commit();
                        }
                        catch (BusinessException eBusiness)
                        {
                            // For an orphan-due-date BusinessException, the work done so far is
                            // still committed before the exception is rethrown. Any other
                            // BusinessException, or any other exception, leaves the transaction
                            // uncommitted, so disposal rolls it back.
                            if (eBusiness.ExceptionType == ExceptionType.FacturaVencimientoHuerfano)
                                dbTransaction.Commit();

                            throw;
                        }
                    }
                }
                return factura;

            }
            catch (Exception e)
            {
                #region BLExcepcionHandler
                throw BLExceptionHandler.HandleException(e);
                #endregion
            }
        } 

        #endregion

        #region Cuentas Corrientes

        /// <summary>
        /// Method used for view the recibos pendientes from the clientes
        /// </summary>
        /// <param name="IDCliente">
        /// IDClient</param>
        /// <param name="tipoConexion">
        /// Tipo de Conexion</param>
        /// <param name="SoloPendientes">
        /// Solo pendientes</param>
        /// <returns>
        /// Returns the data container with the receipt related to the client</returns>
        public List<ReciboSelectionData> GetRecibosPendientesFromCliente(EntityID<Cliente> IDCliente, TipoConexion tipoConexion, bool SoloPendientes, EntityID<Moneda> IdMoneda = null)
        {
            // Both lists start empty. When the database is not a branch database, recibos stays
            // empty and the merge below returns only the central receipts.
            List<ReciboSelectionData> recibos = new List<ReciboSelectionData>();
            List<ReciboSelectionData> recibosCentral = new List<ReciboSelectionData>();

            if (tipoConexion == TipoConexion.Central)
            {
                // Decides whether local receipts are loaded and checked against the server. Every
                // later branch-specific step depends on this value.
                var esSucursalDB = EsSucursalDB();
                //Si es sucursal db primero obtine los recibos de esta sucursal
                if (esSucursalDB)
                {
                    try
                    {
                        LogHelper.LogFacturacionMessage("Comienza la carga de los vencimiento de recibos desde Conexión local");

                        // A failure here is rewrapped as a BusinessException with the local
                        // loading type. The original message is appended after a newline, so the
                        // caller can tell which side failed.
                        recibos = this.GetRecibosByFilter(IDCliente: IDCliente, IdMoneda: IdMoneda, TipoConexion: TipoConexion.Local, sucursal: null, SoloPendientes: SoloPendientes);

                        LogHelper.LogFacturacionMessage("Vencimientos Cargados desde: Conexión local");
                    }
                    catch (Exception e)
                    {
                        throw new BusinessException("Error al obtener los recibos desde Conexión Local" + Environment.NewLine + StringUtils.FormatString("{0}", e.Message), ExceptionType.ErrorAlCargarFacturaVencimientosLocal);
                    }
                }

                try
                {
                    LogHelper.LogFacturacionMessage("Comienza la carga de los vencimiento de recibos desde el Servidor");

                    // Loads the client's receipts from the server with the same client, currency
                    // and pending filters as the local query.
                    recibosCentral = this.GetRecibosByFilter(IDCliente: IDCliente, IdMoneda: IdMoneda, TipoConexion: TipoConexion.Central, sucursal: null, SoloPendientes: SoloPendientes);
                    LogHelper.LogFacturacionMessage("Vencimientos Cargados desde: Servidor");
                }
                catch (Exception e)
                {
                    throw new BusinessException("Error al obtener los recibos desde el servidor" + Environment.NewLine + StringUtils.FormatString("{0}", e.Message), ExceptionType.ErrorAlCargarFacturaVentimientoServidor);
                }

                if (esSucursalDB)
                {
                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("CONTROL DE SALDOS:Comienza la carga de los  recibos desde el Servidor. Es SucursalDB: {0}", esSucursalDB));
                    // Fetches from the server only the receipts found locally, by ID. Only those
                    // belonging to this branch are indexed. ToDictionary throws if the server
                    // returns two receipts with the same ID.
                    var recibosRemotos = this.GetRecibosByFilter(recibos.Select(x => x.ID).ToList(), tipoConexion: TipoConexion.Central);//Busco los de este cliente y no todos los recibos de la base
                    // remota.
                    var dictRemotos = recibosRemotos.Where(x => x.IDSucursal == this.Sucursal.ID).ToDictionary(x => x.ID);

                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("CONTROL DE SALDOS: Recibos Cargados desde: Servidor. Es SucursalDB: {0}", esSucursalDB));

                    foreach (var reciboLocal in recibos)
                    {
                        ReciboSelectionData reciboRemoto = null;
                        
                        // A local receipt with no matching server receipt of this branch is
                        // skipped without comparison. For a matching one, a local pending amount
                        // of 100 against 80 on the server stops the whole load with
                        // DiferenciaImportePendienteFacturas.
                        if (dictRemotos.TryGetValue(reciboLocal.ID, out reciboRemoto))
                        {
                            //Si el importe pendiente difiere lanza la excepcion para que lo avise al Usuario.
                            if (reciboLocal.MontoPendienteAsignar != reciboRemoto.MontoPendienteAsignar)
                            {
                                var errorMessage = StringUtils.FormatString("El importe Pendiente del recibo ID: {0} en la base local es {1} y en el servidor {2}\r\n." +
                                                                            " Sincronice y vuelva a comenzar el proceso.", reciboLocal.ID, reciboLocal.MontoPendienteAsignar,
                                                                            reciboRemoto.MontoPendienteAsignar);

                                throw new BusinessException(errorMessage, ExceptionType.DiferenciaImportePendienteFacturas);
                            }
                        }
                    }
                }
                
                // Keeps only central receipts whose ID does not appear locally. This makes the
                // local copy win for any receipt known on both sides.
                var recibosCentralSOLOS = recibosCentral.Where(x => !recibos.Select(y => y.ID).Contains(x.ID)).ToList();
                // Local {1,2} and central {2,3} merge to local 1, local 2 and central 3. Union
                // also drops any entries that compare as equal.
                var recipibosMerge = recibos.Union(recibosCentralSOLOS).ToList();

                return recipibosMerge;
            }
            else if (tipoConexion == TipoConexion.Local)
            {
                // With a local connection, no server query or balance check is done, and the local
                // result is returned as is.
                recibos = GetRecibosByFilter(IDCliente: IDCliente, IdMoneda: IdMoneda, TipoConexion: TipoConexion.Local, sucursal: null, SoloPendientes: SoloPendientes);
                return recibos;
            }
            else
                throw new ErrorDeProgramacionException("Nunca debería llegar aca. La conexión solo es local o servidor");
        }

        /// <summary>
        /// Method used for find the Facturas
        /// </summary>
        /// <param name="Cliente">
        /// Cliente</param>
        /// <param name="MonedaSelected">
        /// Moneda</param>
        /// <param name="tipoConexion">
        /// Tipo de Conexion</param>
        /// <param name="SoloPendientes">
        /// Solo pendientes</param>
        /// <returns>
        /// List of all the Facturas</returns>
        public List<FacturaSelectionData> GetFacturasPendientesFromCliente(Cliente Cliente, TipoConexion tipoConexion, bool SoloPendientes, Moneda MonedaSelected = null)
        {
            var facturas = new List<FacturaSelectionData>();
            var sucursalFacturas = new List<FacturaSelectionData>();
            
            if (tipoConexion == TipoConexion.Central)
            {
                // The same flow as the receipt lookup: local load on a branch database, central
                // load, balance check, then merge with local precedence.
                var esSucursalDB = EsSucursalDB();

                //Si es sucursal db primero obtine los recibos de esta sucursal
                if (esSucursalDB)
                {
                    try
                    {
                        LogHelper.LogFacturacionMessage("Comienza la carga de los vencimiento de facturas desde Conexión local");

                        // Desde and Hasta are 0 and AfectaCuentaCorriente is false here, in the
                        // same way as the central and local-only queries below.
                        sucursalFacturas = GetFacturas(
                                                       MonedaBuscada: MonedaSelected,
                                                       TipoConexion: TipoConexion.Local,
                                                       Desde: 0,
                                                       Hasta: 0,
                                                       cliente: Cliente,
                                                       isSoloPendientes: SoloPendientes,
                                                       AfectaCuentaCorriente: false);

                        LogHelper.LogFacturacionMessage("Vencimientos Cargados desde: Conexión local");
                    }
                    catch (Exception e)
                    {
                        // The local failure is rewrapped with the same exception type used for
                        // local receipt failures, with the original message appended.
                        throw new BusinessException("Error al obtener las Facturas desde Conexión Local" + Environment.NewLine + StringUtils.FormatString("{0}", e.Message), ExceptionType.ErrorAlCargarFacturaVencimientosLocal);
                    }
                }

                try
                {
                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("Comienza la carga de los vencimiento de facturas desde el Servidor. Es SucursalDB: {0}", esSucursalDB));
                    
                    facturas = GetFacturas(
                                           MonedaBuscada: MonedaSelected,
                                           TipoConexion: TipoConexion.Central,
                                           Desde: 0,
                                           Hasta: 0,
                                           cliente: Cliente,
                                           isSoloPendientes: SoloPendientes,
                                           AfectaCuentaCorriente: false);

                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("Vencimientos Cargados desde: Servidor. Es SucursalDB: {0}", esSucursalDB));
                }
                catch (Exception e)
                {
                    // A server failure is rewrapped with ErrorAlCargarFacturaVentimientoServidor.
                    // Because it is thrown before the balance check, a branch database never
                    // returns partial results.
                    throw new BusinessException("Error al obtener las Facturas del Servidor Central" + Environment.NewLine + StringUtils.FormatString("{0}", e.Message), ExceptionType.ErrorAlCargarFacturaVentimientoServidor);
                }

                if(esSucursalDB)
                {
                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("CONTROL DE SALDOS:Comienza la carga de los vencimiento de facturas desde el Servidor. Es SucursalDB: {0}", esSucursalDB));
                    
                    List<long> idsLocales = sucursalFacturas.Select(x => x.ID).ToList();
                    // Unlike the receipt check, the remote invoices are indexed without filtering
                    // by branch. Every invoice returned for the local IDs takes part in the
                    // comparison.
                    List<FacturaSelectionData> facturasRemotas = this.GetFacturas(idsLocales, TipoConexion.Central); //Busco los de este cliente y no todos 
                    // las Facturas de la base remota.
                    var dictRemotas = facturasRemotas.ToDictionary(x => x.ID);

                    LogHelper.LogFacturacionMessage(StringUtils.FormatString("CONTROL DE SALDOS: Vencimientos Cargados desde: Servidor. Es SucursalDB: {0}", esSucursalDB));

                    foreach (FacturaSelectionData facturaLocal in sucursalFacturas)
                    {
                        FacturaSelectionData facturaRemota = null;

                        // ImportePendiente is nullable. A null on one side and a value on the
                        // other count as a difference, two nulls count as equal, and the message
                        // shows a null as 0.
                        if (dictRemotas.TryGetValue(facturaLocal.ID, out facturaRemota))
                        {
                            //Si el importe pendiente difiere lanza la excepcion para que lo avise al Usuario.
                            if (facturaLocal.ImportePendiente != facturaRemota.ImportePendiente)
                            {
                                var errorMessage = StringUtils.FormatString(
                                    "El importe Pendiente de la factura ID: {0} en la base local es {1} y en el servidor {2}\r\n Sincronice y vuelva a comenzar el proceso.",
                                    facturaLocal.ID, facturaLocal.ImportePendiente.GetValueOrDefault(), facturaRemota.ImportePendiente.GetValueOrDefault());

                                throw new BusinessException(errorMessage, ExceptionType.DiferenciaImportePendienteFacturas);
                            }
                        }
                    }
                }

                // Central invoices whose ID is also local are discarded, so the local copy is the
                // one returned.
                var facturasCentralSOLOS = facturas.Where(x => !sucursalFacturas.Select(y => y.ID).Contains(x.ID)).ToList();
                
                // For example, local {10,11} and central {11,12} give local 10, local 11 and
                // central 12.
                var facturasMerge = sucursalFacturas.Union(facturasCentralSOLOS).ToList();

                return facturasMerge;
            }
            else if (tipoConexion == TipoConexion.Local)
            {
                // The local-only path applies the same filters as the other queries and skips the
                // balance check entirely.
                facturas = GetFacturas(
                                       MonedaBuscada: MonedaSelected,
                                       TipoConexion: TipoConexion.Local,
                                       Desde: 0,
                                       Hasta: 0,
                                       cliente: Cliente,
                                       isSoloPendientes: SoloPendientes,
                                       AfectaCuentaCorriente: false);
                return facturas;
            }
            else
                throw new ErrorDeProgramacionException("Nunca debería llegar aca. La conexión solo es local o servidor");
        }
        
        #endregion
    }
}
