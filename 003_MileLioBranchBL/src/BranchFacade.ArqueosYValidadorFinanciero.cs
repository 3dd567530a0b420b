/*
 * Exposes branch point-of-sale operations as facade methods over manager classes: cash counts,
 * replication and electronic-document sync, employee exceptions, card validator setup and card BIN
 * configuration. Most methods open their own entity context, or borrow one through a QueryHelper.
 * They build a manager with the facade's CallerUser, Empresa, Sucursal and Pos, delegate to it,
 * and call SaveChanges themselves when data changed. Exceptions are passed to
 * BLExceptionHandler.HandleException and its result is thrown, so callers see the handler's
 * exception rather than the raw one. The credit validator section turns the list value of the
 * VALIDADOR_TX_CREDITO parameter into either a concrete validator wrapper or that wrapper's static
 * behaviour description.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MileLio.Entities;
using System;
using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Exceptions;
using MileLio.Commons.CreditValidations;
using MileLio.Commons.Properties;
using MileLio.CreditValidation.TransAct;
using MileLio.Common.BL.Utils;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities.Utils;
using MileLio.Commons.Utils;
using MileLio.Common.BL.Model;

namespace MileLio.Branch.BL
{
    public partial class BranchFacade : CommonFacade
    {

        #region  Arqueos

        /// <summary>
        /// Saves a cash count and any follow-up notification in one database transaction. The
        /// manager builds the count and the first SaveChanges writes it. A notification may then be
        /// created for it; when one is, the count is marked Modificado and saved a second time
        /// before Commit. If anything throws before Commit, the transaction is disposed uncommitted
        /// and rolled back, so neither the count nor the notification persists.
        /// </summary>
        public ArqueoCaja SaveArqueoCaja(ArqueoCajaDTO arqueo, bool deleteFacturasSuspendidas)
        {
            // Declared outside the try so the catch can pass the count to the exception handler;
            // it is still null when the manager call itself fails.
            ArqueoCaja NewArqueo = null;
            try
            {

                using (var context = CreateNewContext())
                {
                    // The connection is opened by hand because BeginTransaction needs an open
                    // connection, and keeping it open lets both SaveChanges calls below run on
                    // that same connection inside the transaction.
                    if (context.Connection.State != ConnectionState.Open) context.Connection.Open();
                    using (var tran = context.Connection.BeginTransaction())
                    {
                        // deleteFacturasSuspendidas is passed straight to the manager; this facade
                        // does no work of its own on suspended invoices.
                        NewArqueo = new FacturacionMgr(context, CallerUser, Sucursal, Pos).SaveArqueoCaja(arqueo, deleteFacturasSuspendidas);
                        context.SaveChanges();

                        //si tiene diferencias y el usuario no puede hacer arqueos con diferencias - creo una notificacion
                        Notificacion notif = new NotificacionesCommonMgr(context,CallerUser,Empresa,Sucursal).CreateNotificacionAperturaCierreCajaConDiferencias(NewArqueo);

                        if (notif != null)
                        {
                            // Tracking is restarted on the saved entity and its audit state set to
                            // Modificado so that ApplyChanges registers it as a modified entity
                            // for the second SaveChanges.
                            NewArqueo.StartTracking();
                            NewArqueo.EstadoAuditoria = EstadoAuditoria.Modificado;
                            context.ApplyChanges(NewArqueo);
                            context.SaveChanges();
                        }

                        // Commit runs only after both saves, and the entity returned below is the
                        // one as it stands after the optional second save.
                        tran.Commit();
                    }
                    return NewArqueo;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, NewArqueo);
            }
        }

        public bool IsCajaDelPOSAbierta(QueryHelper qHelper = null)
        {
            // The context comes from the QueryHelper when one is supplied; the finally always
            // hands it and the helper to DisposeIfNeeded, including when the manager throws.
            MileLioEntities context = GetContext(qHelper);
            try
            {
                return new FacturacionMgr(context, CallerUser, Sucursal , Pos).IsCajaDelPOSAbierta();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }

        /// <summary>
        /// Records the delivery of the given closed cash counts with a date and comments. There is
        /// no explicit transaction here: whatever the manager staged is written by the single
        /// SaveChanges below.
        /// </summary>
        public void SaveEntregasCajas(List<EntityID<ArqueoCaja>> cierresCaja, DateTime fecha, string comentarios)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    new FacturacionMgr(context, CallerUser, Sucursal, Pos).SaveEntregasCajas(cierresCaja, fecha, comentarios);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The context is disposed as soon as the manager's answer is returned, so the caller gets
        /// a plain bool with no live query behind it.
        /// </summary>
        public bool HayArqueosConDiferenciasNoAuditados()
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    return new FacturacionMgr(context, CallerUser, Sucursal, Pos).HayArqueosConDiferenciasNoAuditados();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }

        /// <summary>
        /// Fills the passed DTO in place from the previous count; no SaveChanges is called, so
        /// nothing is written to the database here.
        /// </summary>
        public void AddValoresUltimoArqueoToNewArqueo(ArqueoCajaDTO newArqueo)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    new FacturacionMgr(context, CallerUser, Sucursal, Pos).AddValoresUltimoArqueoToNewArqueo(newArqueo);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }

        #endregion

        #region  "Sincronizacion"

        /// <summary>
        /// Runs the merge replication agent through ReplicationMgr; the callback, when given,
        /// receives status text, and outputVervoseLevelComplete is passed through unchanged.
        /// </summary>
        public void InvokeReplicationSyncAgent(Action<string> ReplicationStatusCallBack = null , bool outputVervoseLevelComplete=false)
        {
            try
            {

                using (MileLioEntities context = CreateNewContext())
                {
                    new ReplicationMgr(context, CallerUser, Empresa, Sucursal).InvokeReplicationSyncAgentReplMerge(ReplicationStatusCallBack,outputVervoseLevelComplete);
                }
               
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// CFE synchronization runs only when a signer is configured for this Pos; with no signer
        /// the method returns without doing anything and without raising an error.
        /// </summary>
        public void InvokeSyncCFE(Action<string> ReplicationStatusCallBack = null)        
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    ConfiguracionCommonMgr configuracionCommonMgr = new ConfiguracionCommonMgr(context,CallerUser, Empresa, Sucursal);
                    // The signer is looked up by the facade's Pos ID, the same lookup GetFirmador
                    // uses.
                    IFirmadorElectronico firmador = configuracionCommonMgr.GetFirmador(Pos.GetEntityID());
                    if (firmador != null) new ReplicationMgr(context, CallerUser, Empresa, Sucursal).SincronizarCFE(ReplicationStatusCallBack, firmador);                    
                }                

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Obtengo el firmador del pos
        /// </summary>
        public IFirmadorElectronico GetFirmador()
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    ConfiguracionCommonMgr configuracionCommonMgr = new ConfiguracionCommonMgr(context, CallerUser, Empresa, Sucursal);
                    // The result may be null, as the check in InvokeSyncCFE shows, so callers must
                    // handle a Pos with no signer.
                    return configuracionCommonMgr.GetFirmador(Pos.GetEntityID());     
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Solo para el caso de que el notebook se halla quedado 
        /// corriendo un proceso de sincro y se cerro la session ause de eso
        /// </summary>
        public MyMergeSessionStatus GetLastMergeSessionStatus()
        {
            try
            {
                // When the database is not a branch database, a status whose summary is "SIN
                // SINCRO" is returned without creating a context or calling replication at all.
                if (!EsSucursalDB() ) return new MyMergeSessionStatus() { LastSyncSummary = "SIN SINCRO" }; //esta configurado para no hacer ninguna sincro

                using (MileLioEntities context = CreateNewContext())
                {
                    return new ReplicationMgr(context, CallerUser, Empresa, Sucursal).GetLastMergeSessionStatus();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        

        #endregion


        #region  "Empleados"

        /// <summary>
        /// Controles de la aplciacion de Venta
        /// </summary>
        public override void SaveEmpleado(Empleado e, EntityID<Sucursal> idSucursal = null)
        {
            // Always throws, whatever employee or branch is passed.
            throw new ErrorDeProgramacionException("No se puede llamar guardar un Empleado en esta aplicación");
        }

        /// <summary>
        /// Both date bounds are optional and go to the manager as given; the context lifetime
        /// follows the same QueryHelper and DisposeIfNeeded pattern as IsCajaDelPOSAbierta.
        /// </summary>
        public List<SucursalEmpleadosVar> GetExcepcionesEmpleado(EntityID<Empleado> empleado, EntityID<TipoEmpleado> tipoEmpleado, DateTime? fechaDesde, DateTime? fechaHasta, QueryHelper qHelper = null)
        {
            var context = GetContext(qHelper);
            try
            {
                return new SucursalCommonMgr(context, CallerUser, Empresa, Sucursal).GetExcepcionesEmpleado(empleado,tipoEmpleado,fechaDesde,fechaHasta);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }

        public SucursalEmpleadosVar SaveExcepcionEmpleado(EntityID<Empleado> empleado, EntityID<TipoEmpleado> tipoEmpleado, DateTime desde, DateTime? hasta, string comentarios)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // The branch ID comes from the facade's Sucursal, not from the caller, and a
                    // null hasta is stored as given.
                    SucursalEmpleadosVar excepcion = new SucursalEmpleadosVar()
                                                        {
                                                            IDSucursal = Sucursal.ID,
                                                            IDEmpleado = empleado.ID,
                                                            IDTipoEmpleado = tipoEmpleado.ID,
                                                            VigenciaDesde = desde,
                                                            VigenciaHasta = hasta,
                                                            Comentarios = comentarios
                                                        };
                    // ApplyChanges registers the new entity with the context, SaveChanges inserts
                    // it, and AcceptChanges resets its tracking state so it is no longer seen as
                    // added.
                    context.ApplyChanges(excepcion);
                    context.SaveChanges();
                    excepcion.AcceptChanges();
                    //vuelvo a buscar la excepcion para evitar error de concurrencia!
                    excepcion = context.SucursalEmpleadosVarSet.Where(x => x.IDSucursalEmpleadosVar == excepcion.ID).First();
                    // The caller receives the instance loaded back from the database, not the one
                    // built above; First throws if the row cannot be found, and that ends in the
                    // handled exception in the catch.
                    return excepcion;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void DeleteExcepcionEmpleado(SucursalEmpleadosVar excepcion)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // The entity arrives from outside this context, so ApplyChanges attaches it
                    // first; DeleteObject then marks the tracked entity and SaveChanges issues the
                    // delete.
                    context.ApplyChanges(excepcion);
                    context.DeleteObject(excepcion);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        #endregion

        #region  "Validador Financiero"

        /// <summary>
        /// La aplicacion de venta utiliza el parametro VALIDADOR_TX_CREDITO q apunta a la Sucursal
        /// (el del pos es RUTA_ARCH_CONECION_VAL_TC)
        /// Este servicio se utiliza desde la web para obtener dinamicamente un CreditValidator
        /// </summary>
        /// <param name="editable">informacion si el showop esta abierto o no y se puede editar los montos</param>
        /// <returns>un objeto CreditValidator conigurado y listo para usar</returns>
        public CreditValidator CreateCreditValidator(bool editable=false)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    var cmgr = new ConfiguracionCommonMgr(context,CallerUser, Empresa, Sucursal);
                    // The parameter is read at Sucursal level, not Pos level, and handed to the
                    // overload, which does all validation; a missing or NONE value raises its
                    // BusinessException there.
                    ParametroInst paramValidadorTxCredito = cmgr.GetValorParametro(Sucursal, ParametrosCodes.VALIDADOR_TX_CREDITO);
                    return CreateCreditValidator(paramValidadorTxCredito,editable);

                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the validator configuration from the Pos voucher printer mapping, the Sucursal,
        /// Empresa and Pos codes and two further parameters. It then validates
        /// VALIDADOR_TX_CREDITO, loads code mappings for the external system, and picks the wrapper
        /// class from the parameter's list code. editable sets the amount, installment, currency
        /// and plan flags together, while ModificarOperacion is always false. A code with no
        /// matching branch ends in ErrorDeProgramacionException naming both the code and its value.
        /// </summary>
        public override CreditValidator CreateCreditValidator(ParametroInst Param_VALIDADOR_TX_CREDITO, bool editable = false)
        {
            try
            {

                var VouchersTCConfig = this.GetMapeoImpresoraVouchersTC(Pos.ID);

                // DirTelImpresion joins address and phone: an address rendering as "Calle 1" with
                // Telefono1 "2900" gives "Calle 1 - Tel: 2900", and a blank phone still keeps the
                // suffix, giving "Calle 1 - Tel: ".
                CreditValidatorConfig vts = new CreditValidatorConfig()
                {
                    ImrimirTransaccion = true,
                    NombreImpresora = VouchersTCConfig.NombreImpresoraSistema,
                    NombreComercio = Sucursal.Nombre,
                    NroRegistroImpositivo = Empresa.NroRegImpositivo,
                    DirTelImpresion =  Sucursal.Direccion.ToString() + " - Tel: " + (!Sucursal.Telefono1.IsNullOrWhiteSpace() ? Sucursal.Telefono1 : ""),
                    Empresa = Empresa.CodigoValidacionTC,
                    Sucursal = Sucursal.CodigoValidacionTC,
                    Caja = Pos.CodigoValidacionTC,
                    DireccionIPServidorCentral = GetValorParametro(Sucursal, ParametrosCodes.SERVER_SWITCH_FINANCIERO).GetString(),
                    ParametrosWrapper = GetValorParametro(Pos, ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC).GetString(),
                    ModificarMonto = editable,
                    ModificarCuota = editable,
                    ModificarMoneda = editable,
                    ModificarPlan = editable,
                    ModificarOperacion=false
                };

                ParametroInst Param_VALIDADOR_TX_CREDITO_VALOR = Param_VALIDADOR_TX_CREDITO;
                // Throws BusinessException when the parameter is null, has no list value, or its
                // code is VALIDADOR_TX_CREDITO_NONE; a null parameter makes the left side true, so
                // GetLOV is never called on null.
                if ( !(Param_VALIDADOR_TX_CREDITO_VALOR != null && Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV() != null) || Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_NONE)
                  throw new BusinessException(string.Format(ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.VALIDADOR_TX_CREDITO));

                string codSistemaExterno = Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo;
                // The renamed code only chooses which external system's mappings are loaded;
                // wrapper selection below still reads the original code. For example, TransActT4WS
                // loads the TransActT4API mappings but still returns TransactT4WSWrapper, and
                // GEOITD_SIN_LECTURA loads the GEOITD mappings but returns
                // GEOITDWrapperSinLectura.
                if (codSistemaExterno == ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4WS) codSistemaExterno = ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4API;
                if (codSistemaExterno == ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD_SIN_LECTURA) codSistemaExterno = ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD;

                var context = CreateNewContext();
                // Mappings are taken both for this branch and globally, where IDSucursal is null;
                // the first ToList runs the query before the in-memory cast to
                // IMapeoCodigosSistema.
                vts.ListaMapeos = context.EmptyMapeoCodigosSistemaSet
                                    .Where(x => x.SistemaExterno.Nombre == codSistemaExterno && (x.IDSucursal == Sucursal.ID || x.IDSucursal == null))
                                    .ToList().Cast<IMapeoCodigosSistema>().ToList();

                //agregamos los codigos de medio de pago
                var mapeosMP = context.IdentificacionTarjetaBancoSet.Select(x => new MapeoBinDTO() { CodigoMileLio = x.Banco.Codigo, CodigoExterno = x.BINTarjeta, Entidad = MapeCodigosSistemaTipoEntidad.MedioPagoTC }).ToList();
                // Each card BIN row becomes a MedioPagoTC mapping from its bank code to the BIN,
                // appended to the same list. The override filter that follows runs over this
                // combined list and drops any global entry when a branch-specific entry has the
                // same CodigoMileLio. For example, a global VISA to 01 plus a branch VISA to 05
                // leaves only VISA to 05.
                vts.ListaMapeos.AddRange(mapeosMP);

                //saco los mapeos que estan confiruados particurlarmente para la sucursal
                List<string> confParticular = vts.ListaMapeos.Where(x => x.IDSucursal == Sucursal.ID).Select(x => x.CodigoMileLio).ToList();
                //entonces de los globales, saco los que estan confiruados en particular
                vts.ListaMapeos.RemoveAll(x => !x.IDSucursal.HasValue && confParticular.Contains(x.CodigoMileLio));

                // The original list code is compared against each supported value in turn, and the
                // first match returns a new wrapper built on the same configuration;
                // MOC_CREDIT_VALIDATOR is compared as a literal string rather than through
                // ParametrosValues.
                if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransAct)
                    return new TransActWrapper(vts);


                if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD_SIN_LECTURA)
                    return new MileLio.CreditValidation.GEOITD.GEOITDWrapperSinLectura(vts);


                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD)
                    return new MileLio.CreditValidation.GEOITD.GEOITDWrapper(vts);


                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == "MOC_CREDIT_VALIDATOR")
                    return new MileLio.CreditValidation.MOC.MOCCreditValidator(vts);


                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_LAPOS_INGENICO)
                    return new MileLio.CreditValidation.LAPOS.LAPOSWrapperIngenico(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_LAPOS_VERIFONE)
                    return new MileLio.CreditValidation.LAPOS.LAPOSWrapperVerifone(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4API)
                    return new MileLio.CreditValidation.TransactT4Api.TransactT4Wrapper(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4WS)
                    return new MileLio.CreditValidation.TransactT4WS.TransactT4WSWrapper(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_Resonance)
                    return new MileLio.CreditValidation.ResonanceITDWrapper.ResonanceITDWrapper(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_PosNet)
                    return new MileLio.CreditValidation.PosNet.PosNetWrapper(vts);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_Prisma)
                    return new MileLio.CreditValidation.Prisma.PrismaWrapper(vts);

                // Reached only when the code passed the NONE check but matched none of the
                // branches above; the message shows the code and its display value.
                throw new ErrorDeProgramacionException(
                    StringUtils.FormatString("No se definió el tipo de validador financiero para el parámetro: {0}  - {1} ", Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo, Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Valor)
                        );

            }
            catch (Exception ex)
            {
                // This catch also receives the BusinessException and ErrorDeProgramacionException
                // thrown above, so callers get whatever HandleException makes of them.
                throw BLExceptionHandler.HandleException(ex);
            }

        }


        /// <summary>
        /// Tenemos que devolver al validador financiero los parametros que desciframos, para realizar la impresion de
        /// de los datos como el numero de cupon
        /// </summary>
        public CreditValidatorBehaviour GetCreditValidatorBehaviour(ParametroInst CreditValidationParam , ParametroInst CreditValidationParamParametros)
        {
            try
            {

                // Both parameters are required, and a null one is reported by its argument name
                // before any code check.
                if (CreditValidationParam == null) throw new ArgumentNullException("CreditValidationParam");
                if (CreditValidationParamParametros == null) throw new ArgumentNullException("CreditValidationParamParametros");

                ParametroInst Param_VALIDADOR_TX_CREDITO = CreditValidationParam;

                // The two parameters must be of the expected kinds: the first selects the
                // validator and the second holds the settings string that is split below.
                if (CreditValidationParam.Parametro.Codigo != ParametrosCodes.VALIDADOR_TX_CREDITO) throw new ErrorDeProgramacionException(StringUtils.FormatString("El parámetro que se paso es de tipo {0} en lugar de VALIDADOR_TX_CREDITO", CreditValidationParam.Parametro.Codigo));
                if (CreditValidationParamParametros.Parametro.Codigo != ParametrosCodes.RUTA_ARCH_CONECION_VAL_TC) throw new ErrorDeProgramacionException(StringUtils.FormatString("El parámetro que se paso es de tipo {0} en lugar de RUTA_ARCH_CONECION_VAL_TC", CreditValidationParam.Parametro.Codigo));

                // A null ValorGenerico is replaced with an empty string on the caller's own object
                // before the value is read. The value is then split on ';', so "a;b;c" gives three
                // elements and an empty value gives one empty element.
                if (CreditValidationParamParametros.ValorGenerico == null) CreditValidationParamParametros.ValorGenerico = "";
                string[] path = CreditValidationParamParametros.GetString().Split(';');

                ParametroInst Param_VALIDADOR_TX_CREDITO_VALOR = Param_VALIDADOR_TX_CREDITO;
                // Same null, missing list value and NONE check as in CreateCreditValidator,
                // raising the same BusinessException.
                if (!(Param_VALIDADOR_TX_CREDITO_VALOR != null && Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV() != null) || Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_NONE)
                    throw new BusinessException(string.Format(ExceptionsMsgs.ParameterNotConfigured, ParametrosCodes.VALIDADOR_TX_CREDITO));

                // Each branch calls the static GetCreditValidatorBehaviour of the matching wrapper
                // with the split settings, and no validator instance or mapping list is created.
                // Unlike CreateCreditValidator, no code is renamed here, and both LAPOS codes
                // share LAPOSWrapperGeneric.
                if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransAct)
                    return TransActWrapper.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4API)
                    return MileLio.CreditValidation.TransactT4Api.TransactT4Wrapper.GetCreditValidatorBehaviour(path);
                    
                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_TransActT4WS)
                    return MileLio.CreditValidation.TransactT4WS.TransactT4WSWrapper.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD_SIN_LECTURA)
                    return MileLio.CreditValidation.GEOITD.GEOITDWrapperSinLectura.GetCreditValidatorBehaviour(path);
                
                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_GEOITD)
                    return MileLio.CreditValidation.GEOITD.GEOITDWrapper.GetCreditValidatorBehaviour(path);


                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == "MOC_CREDIT_VALIDATOR")
                    return MileLio.CreditValidation.MOC.MOCCreditValidator.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_LAPOS_INGENICO)
                    return MileLio.CreditValidation.LAPOS.LAPOSWrapperGeneric.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_LAPOS_VERIFONE)
                    return MileLio.CreditValidation.LAPOS.LAPOSWrapperGeneric.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_Resonance)
                    return MileLio.CreditValidation.ResonanceITDWrapper.ResonanceITDWrapper.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_PosNet)
                    return MileLio.CreditValidation.PosNet.PosNetWrapper.GetCreditValidatorBehaviour(path);

                else if (Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo == ParametrosValues.VALIDADOR_TX_CREDITO_Prisma)
                    return MileLio.CreditValidation.Prisma.PrismaWrapper.GetCreditValidatorBehaviour(path);

                // Thrown when the code matches none of the branches, with the code and its value
                // in the message.
                throw new ErrorDeProgramacionException(
                    StringUtils.FormatString("No se definió el tipo de validador financiero para el parámetro: {0}  - {1} ", Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Codigo, Param_VALIDADOR_TX_CREDITO_VALOR.GetLOV().Valor)
                        );

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SetMPTarjetaCreditoDevuleto(EntityID<FacturaMedioPago> medioPago)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // SingleOrDefault throws if more than one row has this ID, and no row at all
                    // leads to ArgumentNullException naming medioPago.
                    FacturaMedioPago mp = context.EmptyFacturaMedioPagoSet.SingleOrDefault(x => x.IDFacturaMediopago == medioPago.ID);
                    if (mp == null)
                        throw new ArgumentNullException("medioPago");

                    // Tracking starts before the field is set so the change to
                    // TarjetaCreditoFechaDevuelto is recorded and written by SaveChanges; the
                    // stamp comes from DateTime.Now, the local clock of the machine running this
                    // code.
                    mp.StartTracking();
                    mp.TarjetaCreditoFechaDevuelto = DateTime.Now;
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }

        /// <summary>
        /// Se llama a este metodo cuando el transact quiere mostrar por ejemplo la autorizacion de consulta de saldo. No asocia el numero con ninguna factura. Es para cuando el usuario no muestra esos comprobantes
        /// </summary>
        public SerieNumero GetNextNroDocumentoForTransAct()
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    //creo o traigo el numerador para los transacts
                    FormularioNumerador num = context.EmptyFormularioNumeradorSet.Where(x => x.InternoSistema == true && x.Nombre == "TRANSACT_DOCS" && x.IDSucursal == Sucursal.ID).FirstOrDefault();
                    // The numerator is found per branch by the fixed name TRANSACT_DOCS with
                    // InternoSistema set. On first use it is created with series A and last number
                    // 0, and saved at once so it has an ID for the next step.
                    if (num == null)
                    {
                        num = new FormularioNumerador() { Nombre = "TRANSACT_DOCS", UltimaSerieImpresa = "A", UltimoNumeroImpreso = 0, IDSucursal = Sucursal.ID, InternoSistema = true };
                        context.ApplyChanges(num);
                        context.SaveChanges();
                    }

                    // The series and number come from DocumentoCommonMgr for this numerator's ID,
                    // so a freshly created numerator and an existing one follow the same path.
                    return new DocumentoCommonMgr(context, CallerUser, Empresa, Sucursal).GetSiguienteNumeroPreimpreso(num.GetEntityID(), false, true);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion
        #region  "Configuracion - Credit Validation"

        public IdentificacionTarjetaBanco CheckBINTarjeta(string bin, QueryHelper qHelper)
        {
            MileLioEntities context = GetContext(qHelper);
            try
            {
                // Card BIN lookup through ConfiguracionMgr; the context is borrowed from the
                // QueryHelper when given and passed to DisposeIfNeeded in the finally.
                return new ConfiguracionMgr(context, CallerUser, Sucursal, Pos).CheckBINTarjeta(bin);
                
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, context);
            }
        }


        public void SaveIdentificacionTarjetaBanco(EntityID<Banco> banco, EntityID<TarjetaCredito> tarjeta, EntityID<Pais> pais, string bin, int largoNumero)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    // ConfiguracionMgr receives the bank, card, country, BIN and number length,
                    // and the write happens at the SaveChanges below, in a context created and
                    // disposed by this call.
                    new ConfiguracionMgr(context, CallerUser, Sucursal, Pos).SaveIdentificacionTarjetaBanco(banco, tarjeta, pais, bin, largoNumero);
                    context.SaveChanges();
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
