/*
 * Changes existing products: their internal code, their management unit (UnidadGestion), the
 * product-level balance flag of a ProductoEmpresa, and the liquidation and balance flags of a list
 * of ProductoEmpresa records. Each method loads its entities from Context and throws
 * EntityNotFoundException when an ID has no row. It then edits the loaded objects and passes them
 * to Context.ApplyChanges. Changing the internal code rebuilds the text of the product's internal
 * barcodes. CambiarUGProducto ends by calling that method, so the barcodes are rebuilt with the
 * new unit. EsUnidadGestionCompatible guards the unit change.
 */
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MileLio.Server.BL
{
    /// <summary>Clase que contiene los métodos para obtener los objetos Producto.</summary>
    internal partial class ProductoMgr : ServerBLManager
    {
        #region Métodos Internos
        internal void CambiarCodigoInternoProducto(EntityID<Producto> productoID, string nuevoCodigo)
        {
            if (productoID == null)
                throw new ArgumentNullException("productoID");

            // A null or blank code is not an error: the method returns without touching the
            // product or its barcodes.
            if (StringUtils.IsNullOrWhiteSpace(nuevoCodigo))
                return;

            // The code is stored in upper case, so "ab12" is saved as "AB12" and fed to barcode
            // generation that way.
            nuevoCodigo = nuevoCodigo.ToUpper();

            // The includes load the SKU graph that the barcode loop reads later: company SKUs with
            // their barcodes and talle, SKU values, and the season.
            var producto = this.Context.EmptyProductoSet
                    .Include(x => x.SKUs[0].SKUsEmpresa[0].CodigosBarras).Include(x => x.SKUs[0].SKUsEmpresa[0].SKU.Talle)
                    .Include(x => x.SKUs[0].Valores)
                    .Include(x => x.Temporada)
                    .Where(x => x.IDProducto == productoID.ID).FirstOrDefault();
            if (producto == null)
                throw new EntityNotFoundException(typeof(Producto), productoID.ID);

            producto.StartTracking();
            producto.CodigoInterno = nuevoCodigo;

            this.Context.ApplyChanges(producto);

            //recorro los códigos de barras internos que tengan ese producto y los paso a los nuevos
            List<long> idsSku = producto.SKUs.Select(x => x.IDSKU).ToList();

            // Product-level category values come from a separate query. They may be null when the
            // product has none, and the null is passed on as is.
            TrackableCollection<ValorCategoria> variablesProducto = this.Context.EmptyProductoSet.Where(x => x.IDProducto == producto.IDProducto)
                .Select(x => x.ValoresCategoria).FirstOrDefault();

            // Only barcodes marked EsInterno for this product's SKUs are regenerated; external
            // barcodes keep their text.
            List<CodigoBarra> codigos = this.Context.EmptyCodigoBarraSet.Where(x => idsSku.Contains(x.SKUEmpresa.IDSKU) && x.EsInterno == true).ToList();
            
            //seteo los CodigoBarra agarrando la info segun la unidad de gestion

            foreach (CodigoBarra codigo in codigos)
            {
                
                // Takes the category values of the SKU that owns this barcode from the already
                // loaded product. The result is null if no SKU of the product matches.
                TrackableCollection<ValorCategoria> variablesSKU = producto.SKUs.Where(x => x.IDSKU == codigo.SKUEmpresa.IDSKU)
                    .Select(x => x.Valores).FirstOrDefault();

                // The new barcode is built from the barcode's company, talle and quality, the
                // product's unit and season, the new internal code, and both lists of category
                // values. A different unit or code therefore yields a different barcode.
                string cod = GenerateCodigoInternoSKU
                (
                    IDsHelper.GetReferenceEntityID<SKUEmpresa, Empresa>(codigo.SKUEmpresa, e => e.Empresa),
                    IDsHelper.GetEntityID<Talle>(codigo.SKUEmpresa.SKU.Talle),
                    IDsHelper.GetReferenceEntityID<SKUEmpresa, Calidad>(codigo.SKUEmpresa, c => c.Calidad),
                    IDsHelper.GetReferenceEntityID<Producto, UnidadGestion>(producto, x => x.UnidadGestion),
                    IDsHelper.GetReferenceEntityID<Producto, Temporada>(producto, x => x.Temporada),
                    producto.CodigoInterno, variablesProducto != null ? variablesProducto.ToList() : null, variablesSKU != null ? variablesSKU.ToList() : null
                );

                codigo.CodigoBarras = cod;

                this.Context.ApplyChanges(codigo);
                
            }

        }

        /// <summary>
        /// The new unit must define SKUs with the same categories as the current one. Category
        /// values that only the old unit uses are removed before the internal code is regenerated.
        /// </summary>
        internal void CambiarUGProducto(EntityID<Producto> productoID, EntityID<UnidadGestion> unidadGestionID)
        {
            if (productoID == null)
                throw new ArgumentNullException("productoID");

            if (unidadGestionID == null)
                throw new ArgumentNullException("unidadGestionID");

            var producto = (
                from x in this.Context.EmptyProductoSet.Include(x => x.ValoresCategoria)
                where x.IDProducto == productoID.ID
                select x).FirstOrDefault();

            if (producto == null)
                throw new EntityNotFoundException(typeof(Producto), productoID.ID);

            //obtengo las variables de categoria que coinciden con la nueva unidad de gestion, y las que estan mal
            if (!this.EsUnidadGestionCompatible(new EntityID<UnidadGestion>(producto.IDUnidadGestion), unidadGestionID))
            {
                UnidadGestion ugAntigua = this.Context.EmptyUnidadGestionSet.Where(x => x.IDUnidadGestion == producto.IDUnidadGestion).FirstOrDefault();
                UnidadGestion ugNueva = this.Context.EmptyUnidadGestionSet.Where(x => x.IDUnidadGestion == unidadGestionID.ID).FirstOrDefault();
                throw new BusinessException(ResourceHelper.GetExceptionMsg("NotCompatibleUnidadesGestion", ugAntigua, ugNueva), ExceptionType.Application);

            }

            List<long> estructurasAnteriores = this.Context.EmptyEstructuraUnidadGestionSet.Where(x => x.IDUnidadGestion == producto.IDUnidadGestion).Select(x => x.IDCategoria).ToList();
            List<long> estructurasNuevas = this.Context.EmptyEstructuraUnidadGestionSet.Where(x => x.IDUnidadGestion == unidadGestionID.ID).Select(x => x.IDCategoria).ToList();
            // The categories the old unit uses but the new one does not. For example, old {1,2,3}
            // and new {2,3,4} give {1}.
            List<long> diferencias = estructurasAnteriores.Except(estructurasNuevas).ToList();

            // The loop runs over a copy made with ToList, so removing items from ValoresCategoria
            // does not disturb the enumeration.
            foreach (var varCat in producto.ValoresCategoria.ToList())
            {
                if (diferencias.Contains(varCat.IDCategoria))
                {
                    producto.ValoresCategoria.Remove(varCat);
                }
            }

            //actualizo la UG del producto y el código interno
            producto.IDUnidadGestion = unidadGestionID.ID;
            this.Context.ApplyChanges(producto);
            // Rebuilds the barcodes with the new unit. If the stored code is null or blank, that
            // call returns early and the barcodes stay as they were.
            this.CambiarCodigoInternoProducto(productoID, producto.CodigoInterno);
        }

        /// <summary>
        /// Compares the sets of categories with DefineSKU set in each unit, ignoring order and
        /// duplicates. For example, {1,2} against {2,1} is compatible, but {1,2} against {1,3} is
        /// not, because 2 and 3 each appear on only one side.
        /// </summary>
        private bool EsUnidadGestionCompatible(EntityID<UnidadGestion> idUG1, EntityID<UnidadGestion> idUG2)
        {
            List<long> estructurasParaSkuAnt = this.Context.EmptyEstructuraUnidadGestionSet.Where(x => x.IDUnidadGestion == idUG1.ID && x.DefineSKU == true)
                                                                                                .Select(x => x.IDCategoria).ToList();

            List<long> estructurasParaSkuNue = this.Context.EmptyEstructuraUnidadGestionSet.Where(x => x.IDUnidadGestion == idUG2.ID && x.DefineSKU == true)
                                                                                                .Select(x => x.IDCategoria).ToList();

            //solo están de un lado de la diferencia simétrica los que no son comunes a las dos
            if (estructurasParaSkuAnt.Except(estructurasParaSkuNue).Any() || estructurasParaSkuNue.Except(estructurasParaSkuAnt).Any())
                return false;

            return true;
        }

        /// <summary>
        /// Returns the loaded ProductoEmpresa in both branches. When the flag already has the
        /// requested value, nothing is tracked or applied.
        /// </summary>
        internal ProductoEmpresa UpdateProductoEmpresaSaldoNivelProducto(EntityID<ProductoEmpresa> producto, bool saldoNiveProducto)
        {
            if (producto == null)
                throw new ArgumentNullException("producto");

            var prod = this.Context.EmptyProductoEmpresaSet.Include(x => x.SKUsEmpresa[0].Calidad).Include(x => x.SKUsEmpresa[0].CodigosBarras
                                                                                                    ).Include(x => x.SKUsEmpresa[0].SKU.Talle)
                                                                .Include(x => x.Producto.TipoProducto).Include(x => x.Producto.Temporada)
                                                                .Include(x => x.Empresa).Include(x => x.Impuesto)
                                                                .Where(x => x.IDProductoEmpresa == producto.ID).FirstOrDefault();

            if (prod == null)
                throw new EntityNotFoundException(typeof(ProductoEmpresa), producto.ID);

            ProductoEmpresa prodEmpresa;

            if (prod.SaldoNivelProducto == saldoNiveProducto)
                prodEmpresa = prod;
            else
            {
                prod.StartTracking();
                prod.SaldoNivelProducto = saldoNiveProducto;

                this.Context.ApplyChanges(prod);
                //si es true actualizo en sku que no sean ese true
                if (saldoNiveProducto)
                {
                    foreach (SKUEmpresa skuEmpresa in prod.SKUsEmpresa)
                    {
                        skuEmpresa.StartTracking();
                        skuEmpresa.EsSaldo = false;
                        this.Context.ApplyChanges(skuEmpresa);
                    }
                }

                prodEmpresa = prod;
            }
            return prodEmpresa;            
        }

        /// <summary>
        /// A null list does nothing. For each item, ALiquidar is copied to the product and EsSaldo
        /// to all of its company SKUs, and only values that differ are marked as changed.
        /// </summary>
        internal void PasajeLiquidacionSaldo(List<ProductoEmpresaSelectionData> productos)
        {

            if (productos == null)
                return;

            foreach (ProductoEmpresaSelectionData producto in productos)
            {

                var prod = this.Context.EmptyProductoEmpresaSet.Include(x => x.SKUsEmpresa)
                                                                    .Where(x => x.IDProductoEmpresa == producto.ID)
                                                                    .FirstOrDefault();

                // A missing ID stops the loop with an exception, but changes already applied to
                // Context for earlier items stay there.
                if (prod == null)
                    throw new EntityNotFoundException(typeof(ProductoEmpresa), producto.ID);

                if (prod.ALiquidar != producto.ALiquidar)
                {
                    prod.StartTracking();
                    prod.ALiquidar = producto.ALiquidar;
                    this.Context.ApplyChanges(prod);
                }

                foreach (var sku in prod.SKUsEmpresa)
                {
                    if (sku.EsSaldo != producto.EsSaldo)
                    {
                        sku.StartTracking();
                        sku.EsSaldo = producto.EsSaldo;
                        this.Context.ApplyChanges(sku);
                    }

                }

            }

        }
        #endregion

    }
}
