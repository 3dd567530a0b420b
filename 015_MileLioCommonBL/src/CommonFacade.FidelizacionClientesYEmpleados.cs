/*
 * Exposes loyalty-point, client, employee and pricing operations as methods of the CommonFacade.
 * Each method gets an entity context and then works on it. Some create a fresh context and dispose
 * it with using; others take one from GetContext, possibly tied to a QueryHelper, and release it
 * through DisposeIfNeeded in a finally block. The work itself either goes to a manager
 * (FacturacionCommonMgr, ClienteCommonMgr, SeguridadCommonMgr, ProductoCommonMgr or
 * GenericCommonMgr) built with the facade's CallerUser, Empresa and Sucursal, or is a direct query
 * on the context. Methods that change data call SaveChanges on the facade's context afterwards,
 * and every caught exception is rethrown as whatever BLExceptionHandler.HandleException returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using System.Data.Objects;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using System.Data;
using System.Xml.Serialization;
using MileLio.Commons;
using DevExpress.XtraReports.UI;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Reports;
using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {

        #region Facturacion
        /// <summary>
        /// Actualiza los puntos de una fidelizacion sin crear un movimiento asociado
        /// Normalmente A INVOCAR DESDE JOBS, para sincronización NO USAR!
        /// </summary>
        public void UpdatePuntosTarjetaFid(EntityID<FidelizacionCliente> idFidelizacion, decimal puntos)
        {
            // Everything, including the argument check, sits inside the try, so even the
            // ArgumentNullException reaches the caller only after passing through
            // BLExceptionHandler.
            try
            {
                // The null check runs before a context is opened, so a missing id costs no
                // database work.
                if (idFidelizacion == null) throw new ArgumentNullException("idFidelizacion");
                using (var ctx = this.CreateNewContext())
                {
                    // Looks the record up by its primary key value. FirstOrDefault yields null
                    // rather than throwing when no row matches, and the next line turns that null
                    // into an EntityNotFoundException.
                    var fid = ctx.FidelizacionClienteSet.Where(x => x.IDFidelizacionCliente == idFidelizacion.ID).FirstOrDefault();
                    if (fid == null) throw new EntityNotFoundException(typeof(TarjetaFidelizacion), idFidelizacion.ID);

                    // The balance is overwritten with the given value, not added to it, and no
                    // MovimientoFidelizacion row is created. The stored history of movements
                    // therefore no longer sums to this balance after the call.
                    fid.Puntos = puntos;

                    // The record was loaded through this same context and is being tracked by it,
                    // so the changed Puntos is written without any ApplyChanges call.
                    ctx.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                // HandleException returns an exception rather than throwing it; the throw here is
                // what actually raises it to the caller.
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        /// <summary>
        /// Agrega un movimiento de fidelizacion manual y actualiza los puntos de la fidelizacion en la suma/resta correspondiente
        /// </summary>
        public void MovimientoFidelizacionManual(EntityID<FidelizacionCliente> idFidelizacion, decimal puntosAgregar, bool agregar, string observaciones)
        {
            try
            {
                // The sign factor turns the caller's unsigned amount into a signed movement: +1
                // adds points, -1 removes them. The amount itself is not checked for sign, so
                // puntosAgregar = -20 with agregar = true gives a movement of -20.
                int multMovimientoPuntos = agregar ? 1 : -1;
                if (idFidelizacion == null) throw new ArgumentNullException("idFidelizacion");
                using (var ctx = this.CreateNewContext())
                {

                    // Same lookup as in UpdatePuntosTarjetaFid: the row is loaded by key, and a
                    // missing row becomes an EntityNotFoundException on the next line.
                    var fid = ctx.FidelizacionClienteSet.Where(x => x.IDFidelizacionCliente == idFidelizacion.ID).FirstOrDefault();
                    if (fid == null) throw new EntityNotFoundException(typeof(TarjetaFidelizacion), idFidelizacion.ID);

                    // Rejects any movement that would leave the balance below zero, before
                    // anything is built or saved. Example: Puntos = 100, puntosAgregar = 150,
                    // agregar = false gives 100 - 150 = -50, which throws, and nothing is written.
                    // With puntosAgregar = 30 the result is 70, so it continues. A balance of
                    // exactly 0 is allowed.
                    if ((fid.Puntos + (puntosAgregar * multMovimientoPuntos) < 0))
                    {
                        throw new ErrorDeProgramacionException("El movimiento de fidelización provoca puntos negativos");
                    }

                    // The movement stores the signed amount, so the row itself shows whether
                    // points were added or removed. It is stamped with the local server time, the
                    // facade's Empresa and the AJUSTE_MANUAL type. The client id is taken from the
                    // loaded loyalty record, not from a parameter.
                    var mov = new MovimientoFidelizacion() { IDCliente       = fid.IDClienteRetail, 
						                                     IDFidelizacionCliente = idFidelizacion.ID,
                                                             Observaciones   = observaciones, 
                                                             Puntos          = puntosAgregar * multMovimientoPuntos, 
                                                             Fecha           = DateTime.Now, 
                                                             IDEmpresa       = this.Empresa.IDEmpresa, tTipoMovimiento = TipoMovimientoFidelizacion.AJUSTE_MANUAL };

                    // ApplyChanges attaches the new movement to the context so that the
                    // SaveChanges below inserts it.
                    ctx.ApplyChanges<MovimientoFidelizacion>(mov);
                    // Applies the same signed amount that was validated and recorded in the
                    // movement. In the example above, 100 + (30 * -1) leaves the balance at 70.
                    fid.Puntos = fid.Puntos + (puntosAgregar * multMovimientoPuntos);
                    ctx.ApplyChanges<FidelizacionCliente>(fid);
                    // A single SaveChanges writes both the new movement and the new balance. If it
                    // fails, the exception goes through BLExceptionHandler like any other failure.
                    ctx.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }


        /// <summary>
        /// Convierte una cantidad de puntos a un monto de dinero segun los parametros de fidelizacion definidos
        /// </summary>
        public decimal ConvertPuntosToMoneda(decimal puntos, TarjetaFidelizacion tarjeta)
        {
            try
            {
                // A fresh context is created for each call and disposed when the conversion
                // returns, so no context is shared with the caller.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The facade only passes its caller and company context to the manager; the
                    // conversion rules for the card live entirely in
                    // FacturacionCommonMgr.ConvertPuntosToMoneda.
                    FacturacionCommonMgr billingManager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    return billingManager.ConvertPuntosToMoneda(puntos, tarjeta);
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Convierte una cantidad de dinero en la cantidad de puntos 
        /// </summary>
        public decimal ConvertMonedaToPuntos(decimal precio, EntityID<Moneda> moneda, TarjetaFidelizacion tarjeta, bool esGeneracionPuntos = false)
        {
            try
            {
                // Like ConvertPuntosToMoneda, this opens its own short-lived context that is
                // disposed before the result reaches the caller.
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr billingManager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    // The currency id, the card and the esGeneracionPuntos flag are passed through
                    // unchanged. The flag is optional and defaults to false, which selects
                    // whatever plain-conversion path the manager applies.
                    return billingManager.ConvertMonedaToPuntos(precio, moneda, tarjeta, esGeneracionPuntos);
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Busca la fidelización de cliente por el número de tarjeta.
        /// </summary>
        public FidelizacionCliente SearchTarjetaFidelizacion(long numero, QueryHelper qHelper = null)
        {
            // GetContext is called outside the try, so any failure in obtaining the context is not
            // wrapped by BLExceptionHandler. The finally block below always hands this same
            // context to DisposeIfNeeded together with the query helper.
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                FacturacionCommonMgr Manager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                // The card number is a long that is passed directly to the manager. Whether a
                // missing card yields null or an exception is up to FacturacionCommonMgr.
                return Manager.SearchTarjetaFidelizacion(numero);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // Runs on success and on failure alike. Whether the context is actually disposed
                // depends on DisposeIfNeeded and the QueryHelper it is given.
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Obtiene las tarjetas de fidelización definidas para un determinado cliente.
        /// </summary>
        public List<FidelizacionCliente> GetTarjetasFidelizacionByCliente(EntityID<Cliente> Cliente, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                FacturacionCommonMgr Manager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                // Follows the same GetContext / manager / DisposeIfNeeded pattern as
                // SearchTarjetaFidelizacion, filtering only by the client id.
                return Manager.GetTarjetasFidelizacionByCliente(Cliente);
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
        /// Obtiene los movimientos de fidelización definida para un determinado cliente y opcionalmente desde una fecha dada.
        /// </summary>
        public List<MovimientoFidelizacionSelectionData> GetMovimientosFidelizacionByCliente(EntityID<Cliente> Cliente,
                                                                                             EntityID<TarjetaFidelizacion> TarjetaFidelizacion,
                                                                                             DateTime? FechaDesde = null, QueryHelper qHelper = null)
        {
            // Unlike the other read methods, this one builds its context from the main server
            // connection string instead of GetContext. A context carried by qHelper is therefore
            // not used for the query itself.
            string mainServerConnString = GetMainServerConnectionString();
            using (MileLioEntities ctx = CreateNewContext(mainServerConnString))
            {
                try
                {
                    FacturacionCommonMgr Manager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    // FechaDesde is optional; null is passed through as is, leaving it to the
                    // manager to treat the missing date as no lower bound or otherwise.
                    return Manager.GetMovimientosFidelizacionByCliente(Cliente, TarjetaFidelizacion, FechaDesde);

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
        }

        #endregion

        #region Clientes

        /// <summary>
        /// Inserts or updates a wholesale client through ApplyChanges and fills in the creation
        /// branch when it is missing.
        /// </summary>
        public void SaveClienteMayorista(ClienteMayorista e)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    // The creation branch is filled only when the caller left it null: an existing
                    // value is kept, and when the facade has no Sucursal it stays null. Example: a
                    // client with IDSucursalCreacion = null saved by a facade whose Sucursal.ID is
                    // 7 is stored with 7.
                    e.IDSucursalCreacion = e.IDSucursalCreacion ?? Sucursal?.ID;
                    ctx.ApplyChanges<ClienteMayorista>(e);
                    ctx.SaveChanges();
                    // After a successful save, the caller's entity is marked as unchanged, so
                    // saving the same object again does not send the same changes twice. This line
                    // is not reached when SaveChanges throws.
                    e.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // The entity being saved is handed to the exception handler along with the
                // exception itself.
                throw BLExceptionHandler.HandleException(ex, e);
            }
        }
        public void DeleteClienteMayorista(EntityID<Cliente> entityID)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    var cliMgr = new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The manager carries out the deletion on the shared context; nothing reaches
                    // the database until the SaveChanges that follows.
                    cliMgr.DeleteClienteMayorista(entityID);

                    // Commits whatever the manager marked for deletion, all in one call on this
                    // context.
                    ctx.SaveChanges();
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        /// <summary>
        /// Returns the discount of a retail client category; sucursalID is optional and passed to
        /// the manager as is, including when it is null.
        /// </summary>
        public double GetDescuentoCategoriaCliente(CategoriaClienteRetail categoriaCliente, EntityID<Sucursal> sucursalID = null)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    var cliMgr = new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The result is a double, unlike the decimal amounts in the pricing methods
                    // below.
                    return cliMgr.GetDescuentoCategoriaCliente(categoriaCliente, sucursalID);
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public ListaPrecio GetListaPreciosCategoriaCliente(CategoriaClienteRetail categoriaCliente, QueryHelper qHelper, EntityID<Sucursal> sucursalID = null)
        {
            // The context comes from GetContext using qHelper, so a caller-supplied helper
            // controls which context the price list is read from.
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                ClienteCommonMgr Manager = new ClienteCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                // The category and the optional branch id go straight to ClienteCommonMgr, which
                // chooses the price list.
                return Manager.GetListaPreciosCategoriaCliente(categoriaCliente, sucursalID);                                    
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

        public ClienteFinalRetail GetClienteRetailByID(long id, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                // Queries the shared client set, narrowed with OfType to retail clients only, and
                // eagerly loads the related company, category, document type, addresses and
                // creation branch. An id that belongs to a client of another subtype returns null,
                // the same as an unknown id.
                return ctx.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteFinalRetail>()
                            .Include(x => x.Empresa)
                            .Include(x => x.CategoriaCliente)
                            .Include(x => x.TipoDocIdentidad)
                            .Include(x => x.Direcciones)
                            .Include(x => x.SucursalCreacion)
					        .Include(x => x.Fidelizaciones.FirstOrDefault().TarjetaFidelizacion)
					        .FirstOrDefault(x => x.IDCliente == id);
                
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

        public ClienteMayorista GetClienteMayoristaByID(long id, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                // Same pattern as GetClienteRetailByID but narrowed to wholesale clients. It
                // eagerly loads the company, category, company contact, addresses, seller and
                // price list, and returns null when no wholesale client has that id.
                return ctx.CreateObjectSet<Cliente>("ClienteSet").OfType<ClienteMayorista>()
                              .Include(x => x.Empresa)
                            .Include(x => x.CategoriaCliente)
                              .Include(x => x.DatosEmpresa.Contacto)
							.Include(x => x.DatosEmpresa.Direcciones.FirstOrDefault().Direccion)
							  .Include(x => x.Vendedor)
                              .Include(x => x.ListaPrecios)
                              .FirstOrDefault(x => x.IDCliente == id);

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


        public List<SistemaExterno> GetSistemasExternos()
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    // ToList loads every row while the context is still open, so the returned list
                    // stays usable after the using block disposes it.
                    return ctx.SistemaExternoSet.ToList();
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<CuentaCliente> GetSistemasExternosCliente(EntityID<ClienteFinalRetail> cliente)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    var cliMgr = new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // The client id is typed as retail, and the manager returns that client's
                    // accounts in external systems.
                    return cliMgr.GetSistemasExternosCliente(cliente);
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public string GetMailCliente(long idCliente)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    // Projects only the Email column, so the client entity itself is not loaded.
                    // It returns null when no client has that id or when the email is null.
                    return ctx.EmptyClienteSet.Where(x => x.IDCliente == idCliente).Select(x => x.Email).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region Seguridad - Empleados

        public Empleado GetEmpleadoByID(long id, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                // Employee lookup goes through GenericCommonMgr, not SeguridadCommonMgr, which the
                // other employee queries use.
                GenericCommonMgr Manager = new GenericCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                return Manager.GetEmpleadoByID(id);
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

        public virtual void SaveEmpleado(Empleado e, EntityID<Sucursal> idSucursal = null)
        {
        }


        public List<EmpleadoSelectionData> GetEmpleadosByFilter(string codigoBarrasOrNumeroEmpleado,
                                                                string nombre,
                                                                string apellido,
                                                                string documentoIdentidad,
                                                                string user,
                                                                long? idTipoEmpleado,
                                                                bool? esVendedorMayorista,
                                                                Zona zona,
                                                                bool incluirFoto = false,
                                                                bool soloHabilitados = true, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                // Defaults to false, so in a single-company setup the parameter is never read and
                // false is always passed on.
                bool compartirEmpleados = false;
                // Reads COMPARTIR_EMPLEADOS_EMPRESAS at the most specific scope available:
                // Sucursal, else Empresa, else GrupoComercial. The negation of its boolean value
                // is what goes to the manager.
                if (EsMultiEmpresa)
                {
                    // si es multiempresa comparte los empleados y no hay sucursal es porque se está usando desde la login.
                    compartirEmpleados = !GetValorParametro(Sucursal ?? Empresa ?? (ISTEntity)GrupoComercial, ParametrosCodes.COMPARTIR_EMPLEADOS_EMPRESAS, true).GetBoolean();
                }
                // The manager is built with the facade's Sucursal even when that is null, as it
                // can be when the code above falls back to Empresa or the group.
                SeguridadCommonMgr Manager = new SeguridadCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                // Every filter is passed through unchanged. incluirFoto defaults to false and
                // soloHabilitados to true, so by default photos are left out and only enabled
                // employees are returned.
                return Manager.GetEmpleadosByFilter(codigoBarrasOrNumeroEmpleado, nombre, apellido, documentoIdentidad, user, idTipoEmpleado, esVendedorMayorista, zona, incluirFoto, soloHabilitados, compartirEmpleados);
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

        public object GetVentasEmpleados(DateTime filtroDesde)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    FacturacionCommonMgr billingManager = new FacturacionCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                    // The result is typed as object, so callers must know the concrete shape that
                    // FacturacionCommonMgr.GetVentasEmpleados returns.
                    return billingManager.GetVentasEmpleados(filtroDesde);
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }


        public Tuple<SucursalEmpleadosVar, SucursalEmpleadosFijos> GetPuestoEmpleadoPorDefectoOExcepcionEnSucursal(
                                                                                        EntityID<Empleado> empleadoID,
                                                                                        Sucursal sucursalOverride = null, QueryHelper qHelper = null)
        {

            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                SeguridadCommonMgr billingManager = new SeguridadCommonMgr(ctx, this.CallerUser, this.Empresa, this.Sucursal);
                // The tuple pairs the variable and the fixed branch assignment of the employee.
                // sucursalOverride is optional and is passed to the manager even when it is null.
                return billingManager.GetPuestoEmpleadoPorDefectoOExcepcionEnSucursal(empleadoID, sucursalOverride);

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

        public void DeleteEmpleado(EntityID<Cliente> entityID)
        {
            try
            {
                using (var ctx = this.CreateNewContext())
                {
                    var cliMgr = new ClienteCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    // Employee deletion runs through ClienteCommonMgr, and the id is typed as a
                    // Cliente id.
                    cliMgr.DeleteEmpleado(entityID);

                    ctx.SaveChanges();
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(Orden).Name);
            }
        }

        public long AsignarSucursalPOSFactura(EntityID<Factura> factura, EntityID<Sucursal> idSucursal, EntityID<POS> idPOS, string observaciones)
        {
            try
            {
                // Rejects both a null reference and an id of 0 before a context is opened, raising
                // an ArgumentNullException in either case.
                if (factura ==  null || factura.ID == 0) throw new ArgumentNullException("factura");
                using (var ctx = this.CreateNewContext())
                {
                    var cliMgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    cliMgr.AsignarSucursalPOSFactura(factura, idSucursal, idPOS, observaciones);

                    // Persists the changes the manager made to the invoice on this context. If
                    // this throws, the return below is never reached.
                    ctx.SaveChanges();
                    
                    // Returns the id the caller passed in; nothing new is created, so the value is
                    // the same invoice id.
                    return factura.ID;
                }
            }

            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public decimal GetPrecioSKUEmpresaRetail(long idSKUEmpresa, long? idClienteRetail, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalAConsultar,  QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Passes every pricing input unchanged to GetPrecioSKUEmpresaForFacturacion. The
                // client id, currency and override price list may be null.
                return skuMgr.GetPrecioSKUEmpresaForFacturacion(idSKUEmpresa, idClienteRetail, moneda, listaOverride, sucursalAConsultar);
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

        public decimal GetPrecioSKUEmpresaRetail(long idSKUEmpresa, Sucursal sucursalAConsultar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // This shorter overload calls the same manager method with no client, no currency
                // and no override list, leaving only the SKU and the branch to decide the price.
                return skuMgr.GetPrecioSKUEmpresaForFacturacion(idSKUEmpresa, null, null, null, sucursalAConsultar);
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

        public List<KeyValuePair<long, decimal>> GetPreciosSKUsEmpresaForSales(List<long> skusEmpresa, Sucursal sucursalAConsultar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Batch version of the shorter price overload: client, currency and override list
                // are all null. The result pairs each SKU id with its price.
                return skuMgr.GetPreciosSKUsEmpresaForSales(skusEmpresa, null, null, null, sucursalAConsultar);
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


        public List<KeyValuePair<long, decimal>> GetPreciosSKUsEmpresaForSales(List<long> skusEmpresa, long? idClienteRetail, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalAConsultar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Batch counterpart of the full single-SKU overload, passing the client, currency
                // and override price list through as given.
                return skuMgr.GetPreciosSKUsEmpresaForSales(skusEmpresa, idClienteRetail, moneda, listaOverride, sucursalAConsultar);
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
        /// Obtiene la conversión del precio pasado parámetro de la moneda origen a la moneda destino
        /// </summary>
        public decimal GetPrecioCotizacionInterbancaria(decimal precio, EntityID<Moneda> monedaOrigen, EntityID<Moneda> monedaDestino, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var skuMgr = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // The conversion between the two currencies runs in
                // ProductoCommonMgr.ConvertPrecioCotizInterbancaria; the facade only supplies the
                // context and the caller's company data.
                return skuMgr.ConvertPrecioCotizInterbancaria(precio, monedaOrigen, monedaDestino);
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

        public FacturaLinea CreateLineaFacturaRetail(SKUEmpresa sku, double cantidad, Cliente cliente, Moneda moneda, ListaPrecio listaOverride, Sucursal sucursalFactura, string formatoTextoFacturaLinea, List<CategoriaProducto> allCategorias, bool tipoDocumentoCalculaImpuestos, string codigoEscaneado, QueryHelper qHelper = null, Dictionary<Tuple<long, long?>, Imagen> imagenData = null, decimal descuento = 0)
        {
            // The context comes from GetContext and is released in finally, so a QueryHelper can
            // make the line be built on the caller's context.
            MileLioEntities ctx = GetContext(qHelper, null, null);
            try
            {
                var filgr = new FacturacionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                // Forwards every argument, including the optional image cache and a discount that
                // defaults to 0. The invoice line is built and returned by FacturacionCommonMgr,
                // and this facade never saves it.
                return filgr.CreateLineaFacturaRetail(sku, cantidad, cliente, moneda, listaOverride, sucursalFactura, formatoTextoFacturaLinea, allCategorias, tipoDocumentoCalculaImpuestos, codigoEscaneado, imagenData, descuento);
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
