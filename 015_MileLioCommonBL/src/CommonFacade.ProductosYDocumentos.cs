/*
 * Exposes product, SKU, document-type, printable and delivery-note operations on CommonFacade,
 * mostly by handing work to ProductoCommonMgr or DocumentoCommonMgr, each built with the facade's
 * CallerUser, Empresa and Sucursal. Methods that read through a QueryHelper get their context from
 * GetContext(qHelper) and pass both to DisposeIfNeeded in a finally block, so that helper decides
 * which context is used and whether it is released. Methods that change data open their own
 * context with CreateNewContext, call the manager, then SaveChanges once. Every method except
 * DesencodedCodigoOutlet rethrows failures through BLExceptionHandler.HandleException.
 * QuickFindProductos and DesencodedCodigoOutlet keep their logic here rather than in a manager.
 */
using MileLio.Common.BL.ParamObjects;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Entities.PresentationModelDefinitions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        #region Producto/SKU

        /// <summary>
        /// Returns the manager's SKUs for the given ids; DisposeIfNeeded runs in finally, so it
        /// runs on both success and failure.
        /// </summary>
        public List<SKUEmpresa> GetSKUsEmpresaForListaPrecio(List<long> ids, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetSKUsEmpresaForListaPrecio(ids);
            }
            catch (Exception ex)
            {
                // The exception thrown is whatever HandleException returns, not necessarily the
                // original one.
                throw BLExceptionHandler.HandleException(ex);
            }
            finally
            {
                DisposeIfNeeded(qHelper, ctx);
            }
        }

        /// <summary>
        /// Same GetContext/DisposeIfNeeded pattern; the result comes straight from the manager.
        /// </summary>
        public ProductoEmpresa GetProductoEmpresa(EntityID<Producto> idProducto, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetProductoEmpresa(idProducto);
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
        /// Returns only the company-product identifier, not the entity, using the same context
        /// handling.
        /// </summary>
        public EntityID<ProductoEmpresa> GetProductoEmpresaID(EntityID<Producto> idProducto, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetProductoEmpresaID(idProducto);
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
		/// Looks up a product by code through the manager; what happens when no product matches
		/// depends on the manager.
		/// </summary>
		public Producto GetProductoByCodigo(string cod, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetProductoByCodigo(cod);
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
        /// Returns null, not an empty list, for a null or empty search text, so callers must check
        /// for null.
        /// </summary>
        public List<QuickFindProductosResult> QuickFindProductos(string searchText, EntityID<Sucursal> idSucursalPrecios, int maxResultsCount, QueryHelper qHelper = null)
        {
            if (string.IsNullOrEmpty(searchText))
                return null;

            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debug.WriteLine($"QuickFindProductos: {searchText}");

            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                // Keeps rows that FilterEmpresaAndBorrados passes for the current Empresa, matches
                // the text as a case-insensitive prefix of either the product name or the internal
                // code, and takes at most maxResultsCount rows before projecting. IDImagen is 0
                // when there is no main image. FirstIDSKUEmpresa is 0 when the product has no
                // SKUs, because FirstOrDefault on a long yields 0.
                var foundSKUEmpresa = ctx.EmptyProductoEmpresaSet.FilterEmpresaAndBorrados(Empresa)
                                                                 .PropertiesWithORStartsWithUsingLikeIgnoreCase(searchText, new[] { "Producto.Nombre", "Producto.CodigoInterno" })
                                                                 .Take(maxResultsCount)
                                                                 .Select(x => new
                                                                 {
                                                                     Nombre = x.Producto.Nombre,
                                                                     Codigo = x.Producto.CodigoInterno,
                                                                     Imagen = (x.Producto.ImagenPrincipal.Thumbnail),
                                                                     IDImagen = (x.Producto.ImagenPrincipal != null ? x.Producto.ImagenPrincipal.IDImagen : 0),
                                                                     ImpuestoTasa = x.Impuesto.Tasa,
                                                                     IDProducto = x.IDProducto,
                                                                     FirstIDSKUEmpresa = x.SKUsEmpresa.Select(y => y.IDSKUEmpresa).FirstOrDefault(),
                                                                     IDProductoEmpresa = x.IDProductoEmpresa
                                                                 })
                                                                 .ToList();
                // Fetches every image URL in one batch; rows without an image still send an id of
                // 0, and each result later looks its URL up by IDImagen.
                var imgUrls = GetURLImages(foundSKUEmpresa.Select(x => new EntityID<Imagen>(x.IDImagen)).ToList());
                // Builds the results without prices; Precio and PrecioMoneda stay unset unless the
                // pricing step below fills them.
                List<QuickFindProductosResult> final = foundSKUEmpresa.Select(x => new QuickFindProductosResult
                {
                    Nombre = x.Nombre,
                    Codigo = x.Codigo,
                    Imagen = x.Imagen,
                    IDProducto = x.IDProducto,
                    ImageURL = imgUrls.GetValue(x.IDImagen),
                    IDProductoEmpresa = x.IDProductoEmpresa
                })
                .ToList();

                // Prices are added only when a branch is given for pricing; with null, the results
                // go back without prices.
                if (idSucursalPrecios != null)
                {
                    // Each product is priced through its first SKU only, so a product whose SKUs
                    // have different prices shows only that first SKU's price; a product with no
                    // SKUs sends an ID of 0.
                    var selectionData = foundSKUEmpresa.Select(x => new SKUEmpresaSelectionData { ID = x.FirstIDSKUEmpresa, IDProducto = x.IDProducto, ImpuestoTasa = x.ImpuestoTasa })
                        .ToList();

                    var founded = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetPreciosSKU(selectionData, idSucursalPrecios.ID);
                    foreach (var item in founded)
                    {
                        // Matches by IDProducto with First, which throws if a priced SKU's product
                        // is not in the list; if two results share an IDProducto, only the first
                        // one gets the price.
                        QuickFindProductosResult pr = final.First(x => x.IDProducto == item.SKU.IDProducto);
                        pr.Precio = item.PrecioIVAInc;
                        pr.PrecioMoneda = item.SimboloMoneda;
                    }
                }

                return final;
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
        /// Reads an amount and a currency code from a price label code and checks it against the
        /// article barcode. Every rejection, including any exception such as a null or too-short
        /// argument, returns (0, null) instead of throwing.
        /// </summary>
        public Tuple<decimal, string> DesencodedCodigoOutlet(string codigoPrecio, string codigoBarraArticulo)
        {
            try
            {
                var codigoPrecio_Str = codigoPrecio;
                // The length check is made on the raw code, before it is transformed; later
                // positions refer to the transformed string.
                if (codigoPrecio_Str.Length < 5)
                {
                    return new Tuple<decimal, string>(0, null);
                }

                // All positions used below index this transformed string: two characters for the
                // article, three for the currency, then the amount.
                string numStr = StringUtils.DesincrementCodeEtiqString(codigoPrecio_Str);

                //Artículo no es de outlet
                string sigArticuloBarra = codigoBarraArticulo.Substring(0, 1) +
                                        codigoBarraArticulo.Substring(codigoBarraArticulo.Length - 1, 1);

                // Parte con Artículo
                string partePrecioArticulo = numStr.Substring(0, 2);
                // The first two characters must equal the barcode's first and last characters,
                // ignoring case; for example, barcode "A1234Z" requires the transformed code to
                // begin with "AZ" or "az".
                if (!partePrecioArticulo.ToUpper().Equals(sigArticuloBarra.ToUpper()))
                {
                    return new Tuple<decimal, string>(0, null);
                }

                // Parte con Codigo Moneda
                string codigoMoneda = numStr.Substring(2, 3);
                // Characters 2 to 4 must equal the Codigo of some Moneda; an unknown code rejects
                // the label.
                bool existMoneda = GetAllObject<Moneda>().Where(x => x.Codigo == codigoMoneda).Any();
                if (!existMoneda)
                {
                    return new Tuple<decimal, string>(0, null);
                }

                // Everything after the first five characters is the amount; if nothing is left,
                // Convert.ToDecimal("") throws and the catch returns (0, null).
                string numSinSigArt = numStr.Substring(5, numStr.Length - 5);

                // Convert.ToDecimal(string) parses with the current culture, so separators in the
                // remainder are read according to that culture.
                decimal numDesformateado = Convert.ToDecimal(numSinSigArt);
                // The amount is stored in hundredths: a remainder of "12550" gives 125.50, and
                // zero or a negative amount gives 0.
                decimal valFinal = numDesformateado > 0 ? numDesformateado / 100 : 0;
                return new Tuple<decimal, string>(valFinal, codigoMoneda);
            }
            catch
            {
                return new Tuple<decimal, string>(0, null);
            }
        }

        /// <summary>
        /// Passes includeCategorias to the manager, which decides whether categories are loaded
        /// with the product.
        /// </summary>
        public ProductoEmpresa GetProductoEmpresaByCodigo(string cod, bool includeCategorias = false, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetProductoEmpresaByCodigo(cod, includeCategorias);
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
        /// Uses a fresh context that the manager marks for deletion; SaveChanges commits it, and
        /// the entity type name is passed to HandleException with any failure.
        /// </summary>
        public void DeleteProductoEmpesa(EntityID<ProductoEmpresa> id)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).DeleteProductoEmpresa(id);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex, typeof(ProductoEmpresa).Name);
            }
        }

        /// <summary>
        /// Returns the company-SKU ids of the given products, using the context chosen by qHelper.
        /// </summary>
        public List<long> GetAllIdSKUEmpresaOfProductos(List<EntityID<Producto>> Actuales, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetAllIdSKUEmpresaOfProductos(Actuales);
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
        /// Returns the manager's SKU that pairs the given SKU with another quality; the lookup rule
        /// belongs to the manager.
        /// </summary>
        public SKUEmpresa GetOtherCalidadFromSKU(EntityID<SKUEmpresa> idSkuEmrpresa, EntityID<Calidad> idCalidad, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetOtherCalidadFromSKU(idSkuEmrpresa, idCalidad);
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
        /// Changes are saved only if the manager returns without throwing; nothing is committed
        /// after a failure.
        /// </summary>
        public void SetImagenProducto(EntityID<Producto> idProducto, EntityID<Imagen> idImagen)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).SetImagenProducto(idProducto, idImagen);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// qHelper is not used: a new context is always created, and the manager's list of strings
        /// is returned only after SaveChanges succeeds.
        /// </summary>
        public List<string> PasajeMasivoLiquidacion(List<string> codigosProd, long idEmpresa, QueryHelper qHelper = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var resultado = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PasajeMasivoLiquidacion(codigosProd, idEmpresa);
                    ctx.SaveChanges();
                    return resultado;
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same flow as PasajeMasivoLiquidacion; qHelper is also not used here.
        /// </summary>
        public List<string> PasajeMasivoSaldo(List<string> codigosProd, long idEmpresa, QueryHelper qHelper = null)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    var resultado = new ProductoCommonMgr(ctx, CallerUser, Empresa, Sucursal).PasajeMasivoSaldo(codigosProd, idEmpresa);
                    ctx.SaveChanges();
                    return resultado;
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
        /// Resolves an internal document type from its code through the manager, using the context
        /// chosen by qHelper.
        /// </summary>
        public TipoDocumento GetTipoDocumentoInterno(string tipoDocCode, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetTipoDocumentoInterno(tipoDocCode);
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
        /// Lists document types for the given TipoDoc using the context chosen by qHelper.
        /// </summary>
        public List<TipoDocumento> GetTiposDocumento(TipoDoc tipo, QueryHelper qHelper = null)
        {
            MileLioEntities ctx = GetContext(qHelper);
            try
            {
                return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetTiposDocumento(tipo);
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
        /// The context is disposed as soon as the prefix string is returned.
        /// </summary>
        public string GetPrefijoDocumento(TipoDocumento tipoDocumento, Sucursal suc)
        {
            try
            {
                using (var ctx = CreateNewContext())
                {
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetPrefijoDocumento(tipoDocumento, suc);
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Deletes first, then inserts, all committed in a single SaveChanges, so either every
        /// change is saved or none are; null lists throw and go through HandleException.
        /// </summary>
        public void SaveListaSucursalNumeradorDoc(List<SucursalNumeradorDoc> insert, List<SucursalNumeradorDoc> delete)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    foreach (var prep in delete)
                    {
                        // ApplyChanges attaches the incoming entity to this context; DeleteObject
                        // only works on an entity the context tracks, so this order is required.
                        ctx.ApplyChanges(prep);
                        ctx.DeleteObject(prep);
                    }

                    insert.ForEach(x => ctx.ApplyChanges(x));

                    ctx.SaveChanges();

                    // Resets the change state of the inserted items only after the save succeeds,
                    // so a failed save leaves them marked as pending.
                    insert.ForEach(x => x.AcceptChanges());
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #region Impresiones

        /// <summary>
        /// The list is returned after the context is disposed, so callers should not rely on that
        /// context afterwards.
        /// </summary>
        public List<MileLio.Commons.Interfaces.Imprimible> GetImprimibleInterfaces()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetImprimibleInterfaces();
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Loads one printable by id through a short-lived context.
        /// </summary>
        public MileLio.Commons.Interfaces.Imprimible GetImprimible(long id)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).GetImprimible(id);
                }

            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        #endregion

        #region TipoDocumento

        /// <summary>
        /// This overload takes no filter and returns the selection data that the manager builds.
        /// </summary>
        public List<TipoDocumentoSelectionData> GetTiposDocumento()
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    return new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).
                        GetTiposDocumento();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }

        }
        #endregion

        #region Remito

        /// <summary>
        /// The manager applies the new package count and SaveChanges commits it in the same
        /// context.
        /// </summary>
        public void ModificarCantBultosRemito(long remitoID, int cantidad)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).
                        ModificarCantBultosRemito(remitoID, cantidad);
                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw BLExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// SaveChanges is never called, so nothing this context tracks is persisted; any effect is
        /// limited to what the manager does with the objects passed in.
        /// </summary>
        public void LoadCodigoBarrasAdicional(RemitoSelectionData remito, List<long> idsSkuEmpresa)
        {
            try
            {
                using (MileLioEntities ctx = CreateNewContext())
                {
                    new DocumentoCommonMgr(ctx, CallerUser, Empresa, Sucursal).
                        LoadCodigoBarrasAdicional(remito, idsSkuEmpresa);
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
