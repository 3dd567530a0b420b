/*
 * Maintains product SKUs for a company: it copies the EsSaldo flag across company SKUs and their
 * other-quality counterparts, lists active seasons, deletes management units only when nothing
 * references them, builds SKUs from combinations of values, and saves or switches barcodes.
 * Changes are staged on the shared Context with ApplyChanges or DeleteObject. Only
 * UpateCodigoBarrasInterno calls SaveChanges here, so the other methods leave their changes
 * pending in the context. DeleteSKU runs DeleteSKUEmpresa on each company SKU before it deletes
 * the SKU itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MileLio.Commons.Exceptions;
using MileLio.Commons.Properties;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Common.BL;
using MileLio.Commons.Interfaces;
using System.Transactions;
using MileLio.Server.BL.ParamObjects;

namespace MileLio.Server.BL
{
    internal partial class ProductoMgr : ServerBLManager
    {
        internal void PasajeLiquidacionSaldo(List<SKUEmpresaSelectionData> skus)
        {
            if (skus == null) return;
            // All Calidad rows are loaded once, outside the loop, and reused for every selected
            // SKU.
            var calidadesAplicables = Context.EmptyCalidadSet.ToList();

            foreach (var sku in skus)
            {
                // The Include also loads the SKU's ProductoEmpresa and that product's SKUsEmpresa
                // together with the SKU; if no SKU has this ID, an EntityNotFoundException is
                // thrown and later selections are not processed.
                SKUEmpresa skuEmp = Context.EmptySKUEmpresaSet.Include(x => x.ProductoEmpresa.SKUsEmpresa)
                                                              .Where(x => x.IDSKUEmpresa == sku.ID).FirstOrDefault();
                if (skuEmp == null) throw new EntityNotFoundException(typeof(ProductoEmpresa), sku.ID);

                // The entity is tracked and applied only when the flag really differs, so
                // unchanged SKUs are not marked as modified.
                if (skuEmp.EsSaldo != sku.EsSaldo)
                {
                    skuEmp.StartTracking();
                    skuEmp.EsSaldo = sku.EsSaldo;
                    Context.ApplyChanges(skuEmp);
                }

                foreach (var calidad in calidadesAplicables)
                {
                    // A new ProductoCommonMgr is built for each quality of each SKU, but it shares
                    // this Context, so the counterpart it returns can be changed and applied here;
                    // a null result means there is no counterpart for that quality.
                    SKUEmpresa otherCalidadSKU = new ProductoCommonMgr(this.Context, base.CallerUser, Empresa, Sucursal).GetOtherCalidadFromSKU(skuEmp.GetEntityID(), 
                                         calidad.GetEntityID());
                    if (otherCalidadSKU != null)
                    {
                        // The counterpart gets the selection's flag, not the main SKU's old value,
                        // so both end up equal to sku.EsSaldo.
                        if (otherCalidadSKU.EsSaldo != sku.EsSaldo)
                        {
                            otherCalidadSKU.StartTracking();
                            otherCalidadSKU.EsSaldo = sku.EsSaldo;
                            Context.ApplyChanges(otherCalidadSKU);
                        }
                    }
                }
            }
        }

        internal List<Temporada> GetAllTemporadasActivas()
        {
            // Only active seasons are returned, highest IDTemporada first.
            var result = this.Context.TemporadaSet.Where(t => t.Activo == true).OrderByDescending(t => t.IDTemporada);

            return result.ToList();
        }
        #region UnidadGestion

        internal void DeleteUnidadGestion(UnidadGestion e)
        {
            // The checks run in a fixed order (inventories, security permissions, products, child
            // units), and the first reference found throws a BusinessException with its own
            // message; only a unit with no references is marked deleted.
            if (Context.InventarioSet.Where(x => x.UnidadGestion.IDUnidadGestion == e.ID).Any())
            {
                string msg = ResourceHelper.GetExceptionMsg("unidadGestionWithInventarios");
                throw new BusinessException(msg, ExceptionType.BusinessException);
            }

            if (Context.PermisoSeguridadSet.Where(x => x.UnidadGestion.IDUnidadGestion == e.ID).Any())
            {
                string msg = ResourceHelper.GetExceptionMsg("unidadGestionWithPermisosSeguridad");
                throw new BusinessException(msg, ExceptionType.BusinessException);
            }

            if (Context.ProductoSet.Where(x => x.UnidadGestion.IDUnidadGestion == e.ID).Any())
            {
                string msg = ResourceHelper.GetExceptionMsg("unidadGestionWithProducto");
                throw new BusinessException(msg, ExceptionType.BusinessException);
            }

            if (Context.UnidadGestionSet.Where(x => x.UnidadGestionPadre.IDUnidadGestion == e.ID).Any())
            {
                string msg = ResourceHelper.GetExceptionMsg("unidadGestionWithChildren");
                throw new BusinessException(msg, ExceptionType.BusinessException);
            }

            e.MarkAsDeleted();
            Context.ApplyChanges(e);
        }
        #endregion UnidadGestion

        #region SKU
        internal List<SKU> GenerateSKUsFromCombinations(int cantSKUs, int cantValoresPerSKU, List<ISTEntity> valores, bool skusContabilizanStock, EntityID<Temporada> temporada, bool productoRequiereTalle)
        {
            // Only the ValorCategoria IDs are fetched from the context, so each SKU is given the
            // context's entities rather than the objects that were passed in.
            List<long> idsValoresCategorias = valores.Where(x => x is ValorCategoria).Select(x => x.ID).ToList();
            List<ValorCategoria> valoresCategoriasEnt = Context.EmptyValorCategoriaSet.Where(x => idsValoresCategorias.Contains(x.IDValorCategoria)).ToList();

            //Dentro de cada una de las combinaciones debe haber un valor por categoria. No dos valores de la misma cat.
            IEnumerable<ISTEntity[]> combinaciones = new Combinations<ISTEntity>(valores, cantValoresPerSKU).ToList();

            List<ISTEntity[]> combinacionesValidas = new List<ISTEntity[]>();

            // This sentinel stands in as the "category" of every Talle, so a combination holding
            // two Talles is caught by the same duplicate check as two values of one category.
            CategoriaProducto talleDummy= new CategoriaProducto()
            {
                IDCategoriaProducto = -123
            };

            // Example: for Talle S, Talle M, Rojo and Azul (both of the same category) and 2
            // values per SKU, {S,M} and {Rojo,Azul} are rejected, while {S,Rojo}, {S,Azul},
            // {M,Rojo} and {M,Azul} are kept.
            foreach (ISTEntity[] combinacion in combinaciones)
            {
                bool flagTalleDistintoCategoria = true;
                List<ISTEntity> catElegidas = new List<ISTEntity>();
                foreach (ISTEntity val in combinacion)
                {
                    if (val is Talle)
                    {
                        if (catElegidas.Contains(talleDummy))
                        {
                            flagTalleDistintoCategoria = false;
                            break;
                        }
                        catElegidas.Add(talleDummy);
                    }
                    else if (val is ValorCategoria)
                    {
                        ValorCategoria vc = (ValorCategoria)val;
                        // The duplicate test relies on List.Contains with the value's Categoria
                        // object.
                        if (catElegidas.Contains(vc.Categoria))
                        {
                            flagTalleDistintoCategoria = false;
                            break;
                        }
                        catElegidas.Add(vc.Categoria);
                    }
                }

                if (flagTalleDistintoCategoria)
                    combinacionesValidas.Add(combinacion);
            }

            //Completo el talle = -1 si el producto no requiere talle
            List<SKU> skus = new List<SKU>(cantSKUs);
            foreach (ISTEntity[] combinacion in combinacionesValidas)
            {
                var sku = new SKU();
                sku.ContabilizaStock = skusContabilizanStock;
                // IDTalle is set to -1 first, but a Talle in the combination still sets sku.Talle
                // later in the loop.
                if (!productoRequiereTalle)
                    sku.IDTalle = -1;
                if (temporada != null)
                    sku.IDTemporada = temporada.ID;

                foreach (ISTEntity value in combinacion)
                {
                    if (value is Talle)
                        sku.Talle = (Talle)value;
                    else
                        sku.Valores.Add(valoresCategoriasEnt.Where(x => x.IDValorCategoria == value.ID).First());
                }
                skus.Add(sku);
            }

            return skus;
        }
        internal void SaveSKUEmpresa(SKUEmpresa skuEmp)
        {
            // Supplier prices that have no product are linked to the SKU's own ProductoEmpresa
            // before the save.
            foreach (PrecioProveedor precioProv in skuEmp.PreciosProveedores)
                if (precioProv.ProductoEmpresa == null)
                    precioProv.ProductoEmpresa = skuEmp.ProductoEmpresa;

            // A company SKU needs at least one barcode; without one, nothing is applied.
            if (!skuEmp.CodigosBarras.Any())
            {
                throw new BusinessException(ExceptionsMsgs.SaveSKU_CodigosBarraEmpty, ExceptionType.BusinessException);
            }

            // When no internal code exists, the first barcode in the collection is flagged as
            // internal.
            if (skuEmp.CodigoInterno == null && skuEmp.CodigosBarras.Any())
            {
                CodigoBarra internoAct = skuEmp.CodigosBarras.First();
                internoAct.EsInterno = true;

                Context.ApplyChanges(internoAct);
            }

            // A new cost with value 0 is dropped, so no empty cost row is staged; an existing cost
            // that is 0 is kept.
            if (skuEmp.Costo != null && skuEmp.Costo.CostoValor == 0 && skuEmp.Costo.IsNewEntity())
                skuEmp.Costo = null;

            Context.ApplyChanges(skuEmp);
        }

        internal void UpateCodigoBarrasInterno(CodigoBarra internoActual, CodigoBarra internoNuevo)
        {
            // internoActual may be null (no current internal code); internoNuevo is always looked
            // up by its ID.
            CodigoBarra internoActBD = internoActual == null ? null : Context.EmptyCodigoBarraSet.Where(x => x.IDCodigoBarra == internoActual.IDCodigoBarra).FirstOrDefault();
            CodigoBarra internoNuevBD = Context.EmptyCodigoBarraSet.Where(x => x.IDCodigoBarra == internoNuevo.IDCodigoBarra).FirstOrDefault();

            // Both barcodes get the same modification time and user.
            DateTime fechaMod = DateTime.Now;

            if (internoActBD != null)
            {
                internoActBD.EsInterno = false;
                internoActBD.FechaModificacion = fechaMod;
                internoActBD.UsrModificacion = base.CallerUser.ID;

                Context.ApplyChanges(internoActBD);
                // The old flag is cleared and saved in its own SaveChanges before the new barcode
                // is flagged and saved.
                Context.SaveChanges();
            }

            internoNuevBD.EsInterno = true;
            internoNuevBD.FechaModificacion = fechaMod;
            internoNuevBD.UsrModificacion = base.CallerUser.ID;

            Context.ApplyChanges(internoNuevBD);
            Context.SaveChanges();
        }

        internal void SaveCodigosBarra(List<SKUEmpresaCodigo> skus)
        {
            // This query is deferred and runs again each time skusModified or skusModifiedIDs is
            // enumerated.
            var skusModified = skus.Where(x => x.IsModified);

            var skusModifiedIDs = skusModified.Select(x => x.IDSKUEmpresa);

            // The current barcodes of all modified SKUs are loaded in one query and then matched
            // by ID in memory.
            var codigosActuales = Context.EmptyCodigoBarraSet
                                            .Where(x => skusModifiedIDs.Contains(x.IDSKUEmpresa)).ToList();

            var fechaMod = DateTime.Now;

            foreach (var skuMod in skusModified)
            {
                // Only barcodes marked as modified are processed; ToArray takes a snapshot before
                // any are changed.
                foreach (var codigo in skuMod.CodigosBarra.Where(x => x.IsModified).ToArray())
                {
                    // A positive ID means an existing barcode; Single throws unless exactly one
                    // loaded barcode has that ID.
                    if (codigo.IDCodigoBarras > 0)
                    {
                        CodigoBarra codBarras = codigosActuales.Single(x => x.IDCodigoBarra == codigo.IDCodigoBarras);

                        // An existing barcode edited to blank or whitespace is deleted rather than
                        // saved empty.
                        if (StringUtils.IsNullOrWhiteSpace(codigo.CodigoBarras))
                        {
                            Context.DeleteObject(codBarras);
                        }
                        else
                        {
                            codBarras.CodigoBarras = codigo.CodigoBarras.Trim();
                            codBarras.FechaModificacion = fechaMod;
                            codBarras.UsrModificacion = base.CallerUser.ID;

                            Context.ApplyChanges(codBarras);
                        }
                    }
                    else
                    {
                        // New barcodes are stored as entered, without trimming, and without
                        // modification stamps.
                        CodigoBarra codBarras = new CodigoBarra()
                        {
                            CodigoBarras = codigo.CodigoBarras,
                            IDSKUEmpresa = skuMod.IDSKUEmpresa
                        };

                        Context.ApplyChanges(codBarras);
                    }
                }
            }
        }

        internal void DeleteSKU(EntityID<SKU> skuID)
        {
            // A null ID throws, but an ID with no stored SKU just returns, so repeated deletes do
            // nothing.
            if (skuID == null) throw new ArgumentNullException(nameof(skuID));
            var sku = this.Context.EmptySKUSet.Include(x => x.SKUsEmpresa)
                                               .Where(x => x.IDSKU == skuID.ID)
                                               .FirstOrDefault();
            if (sku == null) return; //Ya se habia eliminado.

            // The company SKU IDs are copied to a list first, so the loop does not enumerate
            // sku.SKUsEmpresa while deleting.
            var skuEmpIDs = sku.SKUsEmpresa.Select(x => x.GetEntityID()).ToList();

            foreach (var id in skuEmpIDs)
            {
                DeleteSKUEmpresa(id);
            }

            Context.DeleteObject(sku);
            Context.ApplyChanges(sku);
        }
        #endregion
    }
}
