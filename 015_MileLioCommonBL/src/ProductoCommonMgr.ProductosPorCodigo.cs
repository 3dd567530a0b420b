/*
 * Looks up company-level products and SKUs by ID, barcode or internal code, and removes a company
 * product. Lookups query the shared Context and then load related entities with
 * LoadPropertiesIfNull, so callers get the object graph they need for invoicing or categories.
 * Deletion first rejects a null ID, a missing product or any stock, then either physically deletes
 * the product with its company SKUs or flags them Borrado for this company only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.Model;
using System.Data.Objects.SqlClient;
using System.Data.Objects;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        /* Traigo el SKUEmpresa para factura*/
        public SKUEmpresa GetSKUEmpersaForFacturacion(EntityID<SKUEmpresa> id, string codigoBarras, List<Calidad> calidadesFiltrar, List<UnidadGestion> unidadesFiltrar, bool includeSustitutoYRelacionados = false)
        {
            SKUEmpresa skuEmpresa = null;
            // A non-null id takes precedence; the barcode and both filter lists are used only when
            // id is null, and only the first barcode match is returned.
            if (id != null)
                skuEmpresa = GetSKUEmpresaByID(id);
            else
            {
                skuEmpresa = GetSKUsEmpresaByCodigoBarras(new List<string> { codigoBarras}, calidadesFiltrar, unidadesFiltrar).FirstOrDefault();
            }
            if (skuEmpresa != null)
            {
                // ProductoEmpresa must be loaded here before the next line reads its own
                // properties.
                Context.LoadPropertiesIfNull(skuEmpresa, x => x.Costo, x => x.ProductoEmpresa, x => x.Propiedades);
                Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa, x => x.Impuesto, x => x.Costo, x => x.Producto, x => x.Propiedades, x => x.Proveedor);
                // Substitute and related products, with their main images, are loaded only on
                // request.
                if (includeSustitutoYRelacionados)
                    Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa.Producto, x => x.ProductoSustituto,
                        x => x.ProductosRelacionadosOrigen,
                        x => x.ProductoSustituto.ImagenPrincipal,
                        x => x.ProductosRelacionadosOrigen[0].ProductoDestino,
                        x => x.ProductosRelacionadosOrigen[0].ProductoDestino.ImagenPrincipal);
            }
            return skuEmpresa;
        }


        public Producto GetProductoByCodigo(string cod)
        {
            // Matches CodigoInterno across all companies, and the result carries every
            // ProductoEmpresa of the product.
            return Context.ProductoSet.Include(x => x.ProductosEmpresa)
                .Where(p => p.CodigoInterno == cod).FirstOrDefault();
        }

        public ProductoEmpresa GetProductoEmpresaByCodigo(string cod, bool includeCategorias = false)
        {
            // Unlike GetProductoByCodigo, only the row belonging to the current Empresa is
            // returned, or null.
            var prodEmp = Context.EmptyProductoEmpresaSet.Include(x => x.Producto)
                .Where(p => p.Producto.CodigoInterno == cod && p.Empresa.IDEmpresa == Empresa.IDEmpresa).FirstOrDefault();
            if (prodEmp != null && includeCategorias)
                Context.LoadPropertiesIfNull(prodEmp.Producto, x => x.ValoresCategoria);
            return prodEmp;
        }

        internal void DeleteProductoEmpresa(EntityID<ProductoEmpresa> idProducto)
        {
            if (idProducto == null)
                throw new ArgumentNullException("idProducto");
            var prodEmp = Context.ProductoEmpresaSet.Where(x => x.IDProductoEmpresa == idProducto.ID).FirstOrDefault();
            if (prodEmp == null)
                throw new BusinessException(ResourceHelper.GetExceptionMsg("ProductoNotFound", idProducto.ID));
            StockCommonMgr mgr = new StockCommonMgr(Context, CallerUser, Empresa, Sucursal);
            // Deletion is refused if any stock row for the product is not all zero.
            var existsStock = mgr.GetConsultaStockProducto(prodEmp.IDProductoEmpresa).Any(x=>!x.AreAllZero());
            if(existsStock)
            {
                    var messageBorrarProducto = ResourceHelper.GetExceptionMsg("CannotDeleteProductoWithStock");
                throw new BusinessException(messageBorrarProducto); 
            }
           
            {
                Context.LoadPropertiesIfNull(prodEmp, x => x.SKUsEmpresa);
                // True when this ProductoEmpresa is the only company row for its Producto.
                var onlyInEmpresa = Context._ProductoEmpresaSet.Where(x => x.IDProducto == prodEmp.IDProducto).Count() == 1;
                var listSkuEmpresaID = prodEmp.SKUsEmpresa.Select(x=>x.IDSKUEmpresa).ToList();
                var existsMovimientoStock =Context.EmptyMovimientoStockSet.Where(x => listSkuEmpresaID.Contains(x.IDSKUEmpresa)).Any();
                // Physical delete only when no other company uses the Producto and none of its
                // SKUs has a stock movement; e.g. a product shared by two companies is only
                // flagged Borrado.
                if (onlyInEmpresa && !existsMovimientoStock)
                {
                    // Iterates a copy, because deleting an entity can remove it from SKUsEmpresa
                    // while the loop runs.
                    foreach (var skuEmpresa in prodEmp.SKUsEmpresa.ToList())
                        Context.DeleteObject(skuEmpresa);
                    Context.DeleteObject(prodEmp.Producto);
                }
                else
                {
                    // Soft delete: the entity is reset to unchanged, so the Borrado flag set next
                    // is its change.
                    prodEmp.MarkAsUnchanged();
                    prodEmp.Borrado = true;

                    foreach (var sku in prodEmp.Producto.SKUs)
                    {

                        Context.ApplyChanges(sku);
                        foreach (var skuEmpresa in sku.SKUsEmpresa)
                        {
                            // Only SKUEmpresa rows of this company are flagged; other companies
                            // keep theirs.
                            if (skuEmpresa.Empresa.Equals(prodEmp.Empresa))
                            {
                                skuEmpresa.Borrado = true;
                                Context.ApplyChanges(skuEmpresa);
                            }
                        }
                    }
                    // Changes stay pending in Context, and this method does not save them.
                    Context.ApplyChanges(prodEmp);
                    
                }
            }
        }     
    }
}
