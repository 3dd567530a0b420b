/*
 * Sets EsSaldo on a company's products and their SKUs, looked up by internal code, and returns the
 * codes not found. It also picks the image to show for a product variant or SKU: GetImagenSKU
 * calls GetImagenProductoVariante, which tries the variant's images first, then the product's main
 * image, and fills ImageURL when the image holds little or no byte data.
 */
using MileLio.Commons.Utils;
using MileLio.Common.BL.Model;
using MileLio.Common.BL.ParamObjects;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using Collections = System.Collections;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        public List<string> PasajeMasivoSaldo(List<string> codigosProd, long idEmpresa)
        {
            // Deduplicating lets the single Remove below clear a found code completely; for input
            // [A, A, B] with only A found, the result is [B] rather than [A, B].
            codigosProd = codigosProd.Distinct().ToList();
            var prods = Context.EmptyProductoEmpresaSet.Include(x => x.Producto).Include(x => x.SKUsEmpresa).Where(x => codigosProd.Contains(x.Producto.CodigoInterno) && x.IDEmpresa == idEmpresa).ToList();
            foreach (var prod in prods)
            {
                // Codes left after the loop had no ProductoEmpresa for this company.
                codigosProd.Remove(prod.Producto.CodigoInterno);

                prod.EsSaldo = true;
                foreach (var sku in prod.SKUsEmpresa)
                {
                    // Only SKUs linked to this very ProductoEmpresa are flagged.
                    if (sku.IDProductoEmpresa != prod.IDProductoEmpresa) continue;
                    sku.EsSaldo = true;
                    Context.ApplyChanges(sku);
                }

                Context.ApplyChanges(prod);
            }
            return codigosProd;
        }

        public Imagen GetImagenProductoVariante(long idProducto, long? idValorCategoriaVariante)
        {
            Imagen imagen = null;
            if (idValorCategoriaVariante.HasValue)
            {
                // The lowest NroImagen among the variant's images wins.
                imagen = Context.ProductoImagenesSet.Where(x =>
                        x.IDProducto == idProducto
                        && x.IDCategoriaVariante == idValorCategoriaVariante)
                    .OrderBy(x => x.NroImagen)
                    .Select(x => x.Imagen)
                    .FirstOrDefault();
                if (imagen != null && (imagen.Img?.Length ?? 1) == 1)      // an image with no body (held by URL) as well
                {
                    var configCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
                    // ImageURL takes the first value GetURLImages returns for this image ID, or
                    // null if it returns none.
                    imagen.ImageURL = configCommonMgr.GetURLImages(new List<EntityID<Imagen>> {imagen.GetEntityID()}).Values.FirstOrDefault();
                }
            }

            // Reached when there is no variant ID or no variant image.
            if (imagen == null)
            {
                imagen = Context.ProductoSet.Where(x => x.IDProducto == idProducto)
                    .Select(X => X.ImagenPrincipal)
                    .FirstOrDefault();
                // A looser test than in the variant branch: a null Img gives 0, and a body of up
                // to 10 bytes also gets a URL, so length 8 does and length 11 does not.
                if (imagen != null && (imagen.Img?.Length ?? 0) <= 10)
                {
                    var configCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);
                    imagen.ImageURL =
                        configCommonMgr.GetURLImages(new List<EntityID<Imagen>> {imagen.GetEntityID()}).Values
                            .FirstOrDefault();
                }
            }
            return imagen;
        }

        public Imagen GetImagenSKU(SKU sku)
        {
            // A SKU with no Variante passes null, so only the main image is looked up.
            return GetImagenProductoVariante(sku.IDProducto, sku.Variante?.ID);
        }

    }
}
