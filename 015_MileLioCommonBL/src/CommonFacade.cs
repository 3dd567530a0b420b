/*
 * Authentication, audit logging, password and profile-picture changes, dashboard gadget
 * persistence, and product and SKU lookups are exposed here, mostly by handing the work to
 * SeguridadCommonMgr, ConfiguracionCommonMgr or ProductoCommonMgr. Each manager is built with the
 * facade's CallerUser, Empresa and Sucursal, so every call is scoped to the facade's current
 * company and branch. Context lifetime comes in two forms: some methods open a private context
 * with CreateNewContext(null) inside a using block, while the QueryHelper methods take one from
 * GetContext(qHelper) and hand it to DisposeIfNeeded in finally. Writes are committed by the
 * facade calling SaveChanges after the manager returns. Except for IsLicenceValid and
 * AddAuiditLog, every method catches any exception and throws what
 * BLExceptionHandler.HandleException returns.
 */
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Interfaces;
using MileLio.Commons.Utils;
using MileLio.Entities;
using Entities = MileLio.Entities;
using MileLio.Common.BL.ParamObjects;
using System;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Autenticacion
        
        /// <summary>
        /// Looks the user up through SeguridadCommonMgr on a private context that is disposed
        /// before the caller receives the result. The facade never calls SaveChanges here.
        /// </summary>
        public Usuario GetUsuario(string username, string password)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    return new SeguridadCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).GetUsuario(username, password);
                }
            }
            catch (Exception ex)
            {
                // The caller sees the exception returned by HandleException, not the one
                // originally raised.
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion Autenticacion


        /// <summary>
        /// Static, so it can be called without a facade instance or a context.
        /// </summary>
        public static bool IsLicenceValid(string nombreAplicacion)
        {
            return Commons.Utils.LicenceManager.IsValidLicence(null, null, null);
        }

        #region Auditoria

        /// <summary>
        /// Guarda un registro en la tabla de log de auditoria
        /// </summary>
        public void AddAuiditLog(MileLioEntities ctx, string AUDIT_TYPE, string observaciones = null, string dato4 = null, string dato1 = null, string dato2 = null, bool sendPosId = true, string customWIN_USR = null)
        {
            // The point of sale goes into the log only when sendPosId is true. For example, with
            // Pos set and sendPosId false, ptoVtaID becomes null and the log row gets a null
            // point-of-sale ID.
            var ptoVtaID = Pos;
            if (!sendPosId)
                ptoVtaID = null;

            // The record is written through ctx.Connection, so it uses the caller's connection,
            // and ctx.SaveChanges is not called. A null Sucursal, or a null ptoVtaID, gives a null
            // ID for that column. The extra data is passed as dato4, dato1, dato2, which differs
            // from the parameter list order, so check the positions before reordering anything.
            Commons.Utils.ApplicationHelper.AuditLog(AUDIT_TYPE,
                        IDsHelper.GetIDOrNull(IDsHelper.GetEntityID(Empresa)),
                        Sucursal == null ? (long?)null : Sucursal.ID,
                        ptoVtaID == null ? (long?)null : Pos.ID,
                        observaciones,
                        ctx.Connection,
                        dato4,
                        dato1,
                        dato2,
                        customWIN_USR);
        }

        #endregion Auditoria

        #region Usuario

        /// <summary>
        /// The manager checks and applies the password change, and the single SaveChanges then
        /// commits it. If the manager throws, nothing is saved and the context is disposed.
        /// </summary>
        public void CambiarClaveUsr(string oldPassword, string newPassword)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    new SeguridadCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).CambiarClaveUsr(oldPassword, newPassword);
                    ictx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Saves the user and profile picture info
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="imagen">Imagen to Save, null to dispose current Imagen</param>
        public void CambiarUsuarioYFoto(string username, Imagen imagen)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // The manager returns the image the user had before, or null when there was
                    // none to replace.
                    var oldImage = new SeguridadCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).CambiarUsuarioYFoto(username, imagen);
                    // The user change is committed first, in its own SaveChanges, before the old
                    // image is removed.
                    ictx.SaveChanges();
                    if (oldImage != null)
                    {
                        // Deleting the old image happens in a second save inside an empty catch. A
                        // failure there cannot undo the committed user change and is never
                        // reported, so the old image row simply stays.
                        try
                        {
                            ictx.DeleteObject(oldImage);
                            ictx.SaveChanges();
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion Usuario

        #region Gadgets

        public void DeleteUserGadget(long idGadgetUsuario)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // SingleOrDefault returns null for an unknown ID, so deleting a missing gadget
                    // is a silent no-op. Two rows with the same ID would make it throw, and that
                    // exception goes to the handler.
                    var gadget = ictx.EmptyGadgetUsuarioSet.SingleOrDefault(x => x.IDGadgetUsuario == idGadgetUsuario);
                    if (gadget != null)
                    {
                        ictx.DeleteObject(gadget);
                        ictx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // The entity type name, GadgetUsuario, goes to the handler together with the
                // exception.
                throw BLExceptionHandler.HandleException(ex, typeof(GadgetUsuario).Name);
            }
        }

        public List<GadgetUsuario> GetUserGadgets(GadgetType type, int? pagina = null)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    return new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).GetUserGadgets(type,pagina);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The manager receives both the explicit empresa and usuario arguments and the facade's
        /// own Empresa and Sucursal. It returns the entity to persist, or null.
        /// </summary>
        public void SaveGadgetSettings(Empresa empresa, Usuario usuario, long gadgetID, long gadgetUsuarioID, string settings, GadgetType type)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    var gadUsr = new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).SaveGadgetSettings(empresa, usuario, gadgetID, gadgetUsuarioID, settings, type);
                    // A null result from the manager means nothing is applied or saved, and the
                    // method returns normally.
                    if (gadUsr != null)
                    {
                        // ApplyChanges hands the entity's recorded changes to this context,
                        // SaveChanges writes them, and AcceptChanges then marks the entity
                        // unchanged so the same edits are not sent again.
                        ictx.ApplyChanges(gadUsr);
                        ictx.SaveChanges();
                        gadUsr.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(GadgetUsuario).Name);
            }
        }

        public void SaveUserGadget(GadgetUsuario gadgetUI, GadgetType type)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    GadgetUsuario gad = null;
                    // An existing gadget is reloaded from this context by the caller's ID, and a
                    // new one starts as an empty entity. The caller's object is only ever a source
                    // of values.
                    if (!gadgetUI.IsNewEntity())
                        gad = ictx.EmptyGadgetUsuarioSet.Where(x => x.IDGadgetUsuario == gadgetUI.ID).FirstOrDefault();
                    else
                        gad = new GadgetUsuario();
                    // If the ID no longer exists, the method returns without saving, without an
                    // error, and without touching gadgetUI.
                    if (gad == null) return;

                    // The creation date and creation user are assigned explicitly after CopyTo, so
                    // gad carries the caller's values for both.
                    gadgetUI.CopyTo(gad);
                    gad.FechaCreacion = gadgetUI.FechaCreacion;
                    gad.UsrCreacion = gadgetUI.UsrCreacion;

                    new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).SaveUserGadget(gad, type);
                    ictx.SaveChanges();
                    gad.AcceptChanges();
                    // Copying back after the save passes whatever the save set on gad to the
                    // caller's object.
                    gad.CopyTo(gadgetUI);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<GadgetWindowUsuario> GetUserGadegtWindows()
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // Read-only pass-through; the facade never calls SaveChanges here.
                    return new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).GetUserGadegtWindows();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void SaveUserGadegtWindow(GadgetWindowUsuario windowUI)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    GadgetWindowUsuario win = null;
                    // Same load-or-create scheme as SaveUserGadget, but without a manager: the
                    // copied entity goes straight through ApplyChanges, SaveChanges and
                    // AcceptChanges. Its values are then copied back to windowUI.
                    if (!windowUI.IsNewEntity())
                        win = ictx.EmptyGadgetWindowUsuarioSet.Where(x => x.IDGadgetWindowUsuario == windowUI.ID).FirstOrDefault();
                    else
                        win = new GadgetWindowUsuario();
                    // An existing window whose ID is not found ends the call quietly, and nothing
                    // is saved.
                    if (win == null) return;

                    windowUI.CopyTo(win);

                    ictx.ApplyChanges(win);
                    ictx.SaveChanges();
                    win.AcceptChanges();
                    win.CopyTo(windowUI);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public void DeleteUserGadegtWindow(GadgetWindowUsuario window)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // The manager only prepares the deletion. Nothing reaches the database until
                    // the following SaveChanges.
                    new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).DeleteUserGadegtWindow(window);
                    ictx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public GadgetWindowUsuario CreateNewGadgetWindow()
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // The returned window comes from a context that is disposed before the caller
                    // gets it, and the facade does not save it. A later SaveUserGadegtWindow call
                    // is what stores it.
                    return new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).CreateNewGadgetWindow();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion Gadgets

        #region Productos

        public List<UnidadGestion> GetFirstLevelUnidadesGestion(QueryHelper qHelper = null)
        {
            // The context comes from GetContext(qHelper), with qHelper null by default. The
            // finally block passes both to DisposeIfNeeded on both the success and the failure
            // path.
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetFirstLevelUnidadesGestion();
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
        /// Static, and works only on the passed list of management units, which must already have
        /// their structures loaded. No context is opened.
        /// </summary>
        public static List<EstructuraUnidadGestion> GetAllEstructurasDeUnidadGestion(EntityID<UnidadGestion> idUnidadGestion, List<UnidadGestion> AllUnidadesGestionConEstructurasCargadas)
        {
            try
            {
                return ProductoCommonMgr.GetAllEstructurasDeUnidadGestion(idUnidadGestion, AllUnidadesGestionConEstructurasCargadas);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        /// <summary>
        /// Unlike most of its neighbours, qHelper has no default here, so callers must pass one,
        /// even if null.
        /// </summary>
        public List<UnidadGestion> GetAllEstructurasDeUnidadGestionConValores(QueryHelper qHelper)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetAllEstructurasDeUnidadGestionConValores();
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
        public List<SKUEmpresaSelectionData> GetProductosSugeridosCliente(ClienteFinalRetail cliente, List<UnidadGestion> allUnidadesGestionFiltradas)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // Uses a private context rather than a QueryHelper, so this lookup cannot
                    // share a context with the caller.
                    return new ProductoCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).GetProductosSugeridosCliente(cliente,allUnidadesGestionFiltradas);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public static List<EstructuraUnidadGestion> GetAllEstructurasUnidadGestionForSKU(EntityID<UnidadGestion> idUnidadGestion, List<UnidadGestion> AllUnidadesGestionConEstructurasCargadas)
        {
            try
            {
                // Static counterpart working on the preloaded list, with the same no-context rule
                // as GetAllEstructurasDeUnidadGestion.
                return ProductoCommonMgr.GetAllEstructurasUnidadGestionForSKU(idUnidadGestion, AllUnidadesGestionConEstructurasCargadas);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<CategoriaProducto> GetCategoriasDeUnidadGestion(EntityID<UnidadGestion> idUnidadGestion, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // This overload resolves the categories by ID through a context. The static
                // overload below takes the entity and the preloaded list instead.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetCategoriasDeUnidadGestion(idUnidadGestion);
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

        public static List<CategoriaProducto> GetCategoriasDeUnidadGestion(UnidadGestion unidadGestion, List<UnidadGestion> allUnidadesGestionConEstructurasCargadas)
        {
            try
            {
                return ProductoCommonMgr.GetCategoriasDeUnidadGestion(unidadGestion, allUnidadesGestionConEstructurasCargadas);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public List<CategoriaProducto> GetAllCategoriaProducto(bool includeBorrados, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            List<CategoriaProducto> ret;
            try
            {
                // When includeBorrados is true the predicate is true for every row. When it is
                // false only rows with Borrado == false remain, so with rows A (false) and B
                // (true) the result is just A.
                ret = ctx.CategoriaProductoSet.Where(x => includeBorrados || x.Borrado == false).ToList();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }

            // ret is filled by ToList inside the try, so the query has already run before finally
            // hands the context to DisposeIfNeeded. Returning a lazy query instead would leave it
            // tied to that context.
            return ret;
        }

        public static Entidad EstructuraToEntidad(ISTEntity e)
        {
            try
            {
                // Static wrapper with no context; it only routes exceptions through the handler.
                return ConfiguracionCommonMgr.EstructuraToEntidad(e);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        public static ISTEntity GetParentEstructura(ISTEntity e)
        {
            try
            {
                // Static wrapper like EstructuraToEntidad; the lookup itself is done by
                // ConfiguracionCommonMgr.
                return ConfiguracionCommonMgr.GetParentEstructura(e);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public List<AreaSelectionData> GetAreasByFilters(string codigo , string nombre)
        {
            try
            {
                using (var ictx = this.CreateNewContext(null))
                {
                    // Opens a private context for the area search, and the codigo and nombre
                    // filters go to the manager unchanged.
                    return new ConfiguracionCommonMgr(ictx, this.CallerUser, Empresa, Sucursal).GetAreasByFilters(codigo, nombre);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        public List<ProductoSelectionData> GetProductosByFilter(ProductoFilterParam filter, List<UnidadGestion> unidadesGestionFiltrar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Filtering is done entirely in ProductoCommonMgr, and the context follows the
                // QueryHelper pattern.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetProductosByFilter(filter, unidadesGestionFiltrar);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }
        public List<ProductoEmpresaSelectionData> GetProductosEmpresaByFilter(ProductoFilterParam filter, List<UnidadGestion> unidadesGestionFiltrar, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Same shape as GetProductosByFilter, but returns the company-level product
                // selection data.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetProductosEmpresaByFilter(filter, unidadesGestionFiltrar);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }
        
        /// <summary>
        /// Virtual, so subclasses may change how the search works. The manager takes the arguments
        /// in a different order, with filter placed after conPrecio, so keep both lists aligned
        /// when adding parameters.
        /// </summary>
        public virtual List<SKUEmpresaSelectionData> GetSKUsEmpresaByFilter(ProductoFilterParam filter, List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, bool conCategorias, bool conPrecio = false, EntityID<ListaPrecio> listaPrecios = null, bool conStock = false, EntityID<Sucursal> sucursalStock = null, QueryHelper qHelper = null, bool conEmpresaStrock = false)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUsEmpresaByFilter(calidadesFiltrar, allUnidadesGestionFiltradas, conCategorias, conPrecio, filter, listaPrecios, conStock, sucursalStock, conEmpresaStrock);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public SKUEmpresaSelectionData GetSKUsEmpresaSelectionByIDSinCategorias(EntityID<SKUEmpresa> idSkuEmpresa, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Single-SKU lookup by ID; the context follows the QueryHelper pattern.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUsEmpresaSelectionByIDSinCategorias(idSkuEmpresa);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public SKUEmpresa GetSKUEmpersaForFacturacion(EntityID<SKUEmpresa> idSKUEmpresa, string codigoBarras, List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, bool includeSustitutoYRelacionados = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // All lookup options, including includeSustitutoYRelacionados, go to the manager
                // as given.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUEmpersaForFacturacion(idSKUEmpresa, codigoBarras, calidadesFiltrar, allUnidadesGestionFiltradas, includeSustitutoYRelacionados);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public Entities.SKUEmpresa GetSKUEmpresaByCodigoBarras(string codigoBarras, List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, bool includeValoresProducto, QueryHelper qHelper = null, bool incluirCostos = false, bool includeImagenPrincipalProducto = false)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // The single barcode is wrapped in a one-item list and sent to the list-based
                // manager method with null as its fourth argument. FirstOrDefault gives null when
                // nothing matches, and the first match in the manager's order when several do.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUsEmpresaByCodigoBarras(new List<string>() { codigoBarras }, calidadesFiltrar, allUnidadesGestionFiltradas, null, includeValoresProducto, incluirCostos, includeImagenPrincipalProducto).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public List<Entities.SKUEmpresa> GetSKUsEmpresaByCodigoBarras(List<string> codigoBarras, List<Calidad> calidadesFiltrar, List<UnidadGestion> allUnidadesGestionFiltradas, bool includeValores, QueryHelper qHelper = null, bool incluirCostos = false)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Same manager call as the single-barcode version, also with null as the fourth
                // argument, but all matches are returned.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUsEmpresaByCodigoBarras(codigoBarras, calidadesFiltrar, allUnidadesGestionFiltradas, null, includeValores, incluirCostos);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public SKUEmpresa GetSKUEmpresaByID(EntityID<SKUEmpresa> idSKUEmpresa, bool includeValores, bool includeSkusSucursal = false, QueryHelper qHelper = null, bool includeImagenPrincipalProducto = false)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // All include flags go to the manager; the context follows the QueryHelper
                // pattern.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUEmpresaByID(idSKUEmpresa, includeValores, includeSkusSucursal, includeImagenPrincipalProducto);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        public List<SKUEmpresa> GetSKUsEmpresaByIDs(List<EntityID<SKUEmpresa>> SKUsEmpersaIDs, bool includeValores, QueryHelper qHelper = null, bool includeImagenPrincipalProducto = false)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // The manager's third argument is fixed to false here, and callers have no
                // parameter to change it.
                return new ProductoCommonMgr(ctx, this.CallerUser, Empresa, Sucursal).GetSKUsEmpresaByIDs(SKUsEmpersaIDs, includeValores, false, includeImagenPrincipalProducto);
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
            finally { DisposeIfNeeded(qHelper, ctx); }
        }

        #endregion Productos
    }
}
