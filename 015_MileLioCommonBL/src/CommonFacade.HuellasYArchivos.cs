/*
 * Business-facade operations for one partial class: Facebook lookups that attach a page-fan
 * property to a client, fingerprint storage and lookup, a branch setting for the purchases module,
 * fiscal forms, ledger accounts, employee types, packs and attached files. Most methods open a
 * fresh context with CreateNewContext, hand the work to a domain manager built with the caller
 * user, company and branch, then call SaveChanges before the context is disposed. Errors in most
 * methods pass through BLExceptionHandler.HandleException. The file methods have no such wrapper,
 * so their exceptions propagate unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Utils;
using MileLio.Commons;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using MileLio.Common.BL.ParamObjects;
using System.Collections.Concurrent;
using Facebook;
using System.Web;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Makes two Graph calls: first the user's likes filtered to pageID, then name and picture.
        /// Returns (name, picture Uri, time of the like). The third item stays null when the like
        /// list is empty. If created_time cannot be parsed, today's date is used instead.
        /// </summary>
        public Tuple<string, Uri, DateTime?> GetFacebookUser(string userId)
        {
            FacebookClient app = GetFacebookClient();
            try
            {
                dynamic cr = app.Get(string.Format("{0}/likes/{1}?fields=created_time", userId, pageID));
                var cretiontime = (JsonArray)cr.data;

                var esSeguidor = false;
                DateTime? creationTime = null;
                if (cretiontime != null && cretiontime.Count > 0)
                {
                    esSeguidor = true;
                    var cvt = cr.data[0].created_time;
                    var cr2 = DateTime.Today;
                    if (DateTime.TryParse(cvt, out cr2))
                        creationTime = cr2;
                    else
                        creationTime = DateTime.Today;
                }
                Console.WriteLine(esSeguidor);
                dynamic me = app.Get(userId + "?fields=picture,name");
                string url = me.picture.data.url;
                return new Tuple<string, Uri, DateTime?>(me.name, new Uri(url), creationTime);
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }

        }
        /// <summary>
        /// Makes two separate Graph calls on "me", one for the likes count and one for the picture
        /// URL. Convert.ToInt32 turns the count into an int.
        /// </summary>
        public Tuple<int, Uri> GetPageInfo(string userId)
        {
            FacebookClient app = GetFacebookClient();
            try
            {
                dynamic me = app.Get("me?fields=likes");
                dynamic ab = app.Get("me?fields=picture");
                string name = ab.picture.data.url;

                return new Tuple<int, Uri>(Convert.ToInt32(me.likes), new Uri(name));
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }
        /// <summary>
        /// Runs only when the invoice has a client with at least one external account. Passing null
        /// makes the overload build the account list from the client itself.
        /// </summary>
        public void LoadClienteSistemasExternosProperties(Factura factura)
        {
            if (factura.Cliente != null
                && factura.Cliente.CuentasSistExterno.Any())
            {
                LoadClienteSistemasExternosProperties(factura.Cliente, null);
            }
        }
        public void SaveFingerPrint(EntityID<Usuario> usuario, byte[] registro, int finger)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.SaveFingerPrint(usuario, registro, finger);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }
        public void DeleteFingerPrint(EntityID<Usuario> usuario, int finger)
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {
                    var mgr = new SeguridadCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.DeleteFingerPrint(usuario, finger);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Static and built on CreateEmptyContext, so no caller user, company or branch goes into
        /// the lookup.
        /// </summary>
        public static Usuario GetUsuarioByMinuteae(byte[] minuteae)
        {
            try
            {
                using (MileLioEntities context = CreateEmptyContext())
                {
                    return SeguridadCommonMgr.GetUsuarioByMinuteae(context, minuteae);
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// The setting is read for the current branch and POS, each passed as null when unset. A
        /// blank value means disabled. Boolean.Parse accepts only "true" or "false", ignoring case
        /// and surrounding spaces. Any other text throws, and that exception goes through
        /// HandleException.
        /// </summary>
        public bool GetModuloDeComprasHabilitado()
        {
            try
            {
                using (MileLioEntities context = CreateNewContext())
                {

                    string modCompras = context.GetPropiedadSucursal("PROPIEDAD_SUCURSAL_MODULO_COMPRAS_HABILITADO", Sucursal == null ? null : (long?)Sucursal.ID, Pos == null ? null : (long?)Pos.ID, true);
                    if (StringUtils.IsNullOrWhiteSpace(modCompras))
                        return false;

                    return Boolean.Parse(modCompras);
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// Only the first account is checked against Facebook. A client who likes the page gets a
        /// "page_fan" property whose Resultado is the like time formatted with the current culture.
        /// </summary>
        public void LoadClienteSistemasExternosProperties(Cliente cliente, List<CuentaCliente> cuentas = null)
        {
            try
            {
                if (cuentas == null)
                    cuentas = cliente.CuentasSistExterno.ToList();

                if (!cuentas.Any())
                    return;

                var cuenta = cuentas[0];

                Tuple<string, Uri, DateTime?> usr = GetFacebookUser(cuenta.IdentificadorExterno);

                if (usr != null && usr.Item3 != null)
                {
                    PropiedadExternaFactura cp = new PropiedadExternaFactura()
                    {
                        IDSistema = 4,
                        Propiedad = "page_fan",
                        Autorizado = true,
                        Resultado = ((DateTime)usr.Item3).ToString()
                    };

                    // Skips adding the property when ContainsPropiedadExterna reports that the
                    // client already has it.
                    if (!cliente.ContainsPropiedadExterna(cp))
                        cliente.AddPropiedadExterna(cp);
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes a Web-type BusinessException with this prefix, including
                // errors already wrapped by GetFacebookUser.
                throw new BusinessException("Error de conección con Facebook: " + ex.Message, ExceptionType.Web);
            }
        }
        public EstadisticaCliente GetEstadisticaCliente(ClienteFinalRetail cliente, QueryHelper qHelper = null)
        {
            // The context comes from GetContext with the helper. DisposeIfNeeded runs in finally,
            // so it is reached on success and on error.
            MileLioEntities context = GetContext(qHelper);

            try
            {
                return new ClienteCommonMgr(context, CallerUser, Empresa, Sucursal)
                    .GetEstadisticaCliente(cliente);
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
            finally { DisposeIfNeeded(qHelper, context); }
        }

        public void CreateFormulariosFiscales(EntityID<Sucursal> sucursal, int nroFiscal)
        {
            try
            {
                using (var context = this.CreateNewContext())
                {
                    DocumentoCommonMgr mgr = new DocumentoCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.CreateFormulariosFiscales(sucursal, nroFiscal);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        public List<CuentaContableSelectionData> GetCuentasContablesANetear(long idEmpresa)
        {
            try
            {
                using (var context = this.CreateNewContext())
                {
                    // ToList runs the query inside the using block, before the context is
                    // disposed. Only the code and name of each account flagged for netting in the
                    // given company are projected.
                    return context.EmptyCuentaContableSet
                        .Where(X => X.IDEmpresa == idEmpresa && X.NetearCuenta == true)
                        .Select(x => new CuentaContableSelectionData()
                        {
                            Codigo = x.Codigo,
                            Nombre = x.Nombre
                        })
                        .ToList();
                }
            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        public void DeleteTipoEmpleado(TipoEmpleado e)
        {
            try
            {
                using (var context = this.CreateNewContext())
                {
                    // FirstOrDefault on the projected bool yields false when no row matches. An
                    // unknown type therefore passes the check and goes on to the delete.
                    var any = context.TipoEmpleadoSet.Where(x => x.IDTipoEmpleado == e.ID).Select(x => x.Empleados.Any()).FirstOrDefault();
                    // This BusinessException is thrown inside the try, so it also reaches
                    // HandleException.
                    if (any)
                        throw new BusinessException(string.Format(ExceptionsMsgs.ExistsEmpleadosClasificados, e.Nombre), ExceptionType.BusinessModel);

                    GenericCommonMgr mgr = new GenericCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    // Performs the delete only after the check has confirmed that no employees are
                    // classified under this type.
                    mgr.RealDeleteEntity(e);
                    context.SaveChanges();
                }

            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        public void Abrir_CrearPack(EntityID<SKUEmpresa> skuEmpresa, decimal CantidadAMover, bool abrirPack, EntityID<Deposito> deposito, string observaciones)
        {
            try
            {
                using (var context = this.CreateNewContext())
                {
                    StockCommonMgr mgr = new StockCommonMgr(context, this.CallerUser, this.Empresa, this.Sucursal);
                    mgr.Abrir_CrearPack(skuEmpresa, CantidadAMover, abrirPack, deposito, observaciones);
                    context.SaveChanges();
                }

            }
            catch (Exception ex)
            { throw BLExceptionHandler.HandleException(ex); }
        }

        /// <summary>
        /// The ID is read after SaveChanges, so it reflects whatever key the save assigned to the
        /// file.
        /// </summary>
        public long AddFile(Archivo file)
        {
            using (var context = this.CreateNewContext())
            {
                context.ApplyChanges(file);
                context.SaveChanges();
                return file.IDArchivo;
            }
        }

        public void UpdateDescription(long id, string desc)
        {
            using (var context = this.CreateNewContext())
            {
                // If no file has this id, FirstOrDefault returns null and the next assignment
                // throws NullReferenceException.
                var a = context.EmptyArchivoSet.Where(x => x.IDArchivo == id).FirstOrDefault();
                a.Descripcion = desc;
                context.ApplyChanges(a);
                context.SaveChanges();
            }
        }

        public void AddFileEntityType(EntidadArchivoAdjunto fileEntity)
        {
            using (var context = this.CreateNewContext())
            {
                context.ApplyChanges(fileEntity);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Does a soft delete: the row is kept and flagged as deleted, with the local time of
        /// deletion.
        /// </summary>
        public void DeleteFile(Archivo arch)
        {
            using (var context = this.CreateNewContext())
            {
                // Tracking starts before the fields change, so ApplyChanges sees them as
                // modifications to persist.
                arch.StartTracking();
                arch.Borrado = true;
                arch.FechaBorrado = DateTime.Now;
                context.ApplyChanges(arch);
                context.SaveChanges();
            }
        }

    }
}
