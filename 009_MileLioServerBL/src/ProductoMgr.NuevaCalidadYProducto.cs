using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons;
using MileLio.Commons.Interfaces;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Data.Objects;
using MileLio.Common.BL;
using MileLio.Commons.Utils;
namespace MileLio.Server.BL
{      
    internal partial class ProductoMgr : ServerBLManager
    {
        internal bool CrearNuevaCalidad(EntityID<SKUEmpresa> sku,EntityID<ProductoEmpresa> productoEmpresaID, EntityID<Calidad> calidad)
        {
            if (calidad == null)
                throw new ArgumentNullException("calidad");
            // At least one target is required: a single stock item, a whole product-company, or
            // both.
            if(sku == null && productoEmpresaID == null)
                throw new ArgumentNullException("sku/producto");

            bool isModified = false;
            
            if (sku != null)
            {
                var skuEmpresa = (from x in Context.EmptySKUEmpresaSet
                                    .Include(x => x.SKU)
                                    .Include(x => x.ProductoEmpresa.Empresa)
                                    .Include(x => x.ProductoEmpresa.Producto)
                                    .Include(x => x.ProductoEmpresa.Costo)
                                    .Include(x => x.CodigosBarras)
                                  where x.IDSKUEmpresa == sku.ID select x).Single();

                // The lookup uses the SKU and company of the given stock item, so the check
                // applies across every stock item of that SKU for the company.
                var otherCalidad = new ProductoCommonMgr(Context, CallerUser, Empresa, Sucursal).GetOtherCalidadFromSKU(IDsHelper.GetReferenceEntityID(skuEmpresa, x => x.SKU), IDsHelper.GetReferenceEntityID(skuEmpresa, x => x.Empresa), calidad);

                //verifica que el sku no tenga ya esta calidad, porque sino tira error o en el peor de los casos ingresa en la BD un lote 
                //erroneo, el mas incorrecto de todos es en los que no hay lotes por sku(empresa) y directamente el lote es 1, en este exact caso tira excepcion por 
                //violacion de foreign key, ya que en la tabla SKUEmpresa y en la columna IDLote no existe ya para el skuempresa 1 ese lote 1.
                if (otherCalidad == null)
                {
                    // The new grade reuses the stock and sales units of the existing stock item,
                    // not the product defaults used in the product-company branch.
                    SKUEmpresa skuEmpresaNew = CreateSKUEmpresa(skuEmpresa.SKU, calidad, skuEmpresa.ProductoEmpresa, IDsHelper.GetReferenceEntityID(skuEmpresa, x => x.UnidadStock), IDsHelper.GetReferenceEntityID(skuEmpresa, x => x.UnidadVentas), true);
                    Context.ApplyChanges(skuEmpresaNew);
                    isModified = true;
                }
            }

            if (productoEmpresaID != null)
            {
                var productoEmpresa = Context._EmptyProductoEmpresaSet
                    .Include(x => x.SKUsEmpresa[0].SKU)
                    .Include(x => x.SKUsEmpresa[0].CodigosBarras)
                    .Include(x => x.Producto)
                    .Include(x => x.Empresa)
                    .Include(x => x.Costo)
                    .Where(x => x.IDProductoEmpresa == productoEmpresaID.ID).FirstOrDefault();

                if (productoEmpresa == null)
                    throw new EntityNotFoundException(typeof(ProductoEmpresa), productoEmpresaID.ID);

                // Only SKUs that have at least one stock item with another grade are taken;
                // Distinct keeps one pass per SKU even when it has several stock items.
                List<SKU> skuList = productoEmpresa.SKUsEmpresa.Where(x => x.IDCalidad != calidad.ID).Select(x => x.SKU).Distinct().ToList();

                foreach (var sku1 in skuList)
                {
                    //verifica que el sku no tenga ya esta calidad, porque sino tira error o en el peor de los casos ingresa en la BD un lote 
                    //erroneo, el mas incorrecto de todos es en los que no hay lotes por sku(empresa) y directamente el lote es 1, en este exact caso tira excepcion por 
                    //violacion de foreign key, ya que en la tabla SKUEmpresa y en la columna IDLote no existe ya para el skuempresa 1 ese lote 1.
                    if (!GetOtherIDCalidadFromSKU(IDsHelper.GetEntityID(sku1), IDsHelper.GetReferenceEntityID(productoEmpresa,x=>x.Empresa), calidad).HasValue)
                    {
                        SKUEmpresa skuEmpresaNew = CreateSKUEmpresa(sku1, calidad,productoEmpresa, IDsHelper.GetReferenceEntityID(productoEmpresa.Producto, x => x.UnidadStockDefecto), IDsHelper.GetReferenceEntityID(productoEmpresa.Producto, x => x.UnidadVtaDefecto), true);
                        Context.ApplyChanges(skuEmpresaNew);
                        isModified = true;
                    }
                }
            }

            // True only if at least one stock item was queued; the changes are applied to the
            // context and are not saved here.
            return isModified;
        }

        private SKUEmpresa CreateSKUEmpresa(SKU sku, EntityID<Calidad> idCalidad, ProductoEmpresa pe, EntityID<Unidad> idUndStockDefecto, EntityID<Unidad> idUndVentasDefecto, bool generateCodigoInterno, bool esSaldo = false, decimal? costoSKU = null)
        {
            if (idUndVentasDefecto == null) throw new ArgumentNullException("idUndVentasDefecto");
            if (idUndStockDefecto == null) throw new ArgumentNullException("idUndStockDefecto");
            if (idCalidad == null) throw new ArgumentNullException("idCalidad");
            if (sku == null) throw new ErrorDeProgramacionException("El sku no puede ser null");
            if (pe == null) throw new ErrorDeProgramacionException("El pe no puede ser null");
            // The company reference ID must be set even when the Empresa navigation is not loaded,
            // because IDEmpresa is copied from it.
            if (pe.ReferenceID(x => x.Empresa) == 0)
                throw new ErrorDeProgramacionException("El pe.Empresa no puede ser null");

            //crea el sklempresa
            var sKUEmpresa = new SKUEmpresa();  
            sKUEmpresa.SKU = sku;
            sKUEmpresa.ProductoEmpresa = pe;
            sKUEmpresa.Empresa = pe.Empresa;
            sKUEmpresa.IDEmpresa = pe.IDEmpresa;            
            sKUEmpresa.IDCalidad = idCalidad.ID;
            sKUEmpresa.IDUnidadStock = idUndStockDefecto.ID;
            sKUEmpresa.IDUnidadVentas = idUndVentasDefecto.ID;
            sKUEmpresa.EsSaldo = esSaldo;

            // A stock-item cost is only created when a positive cost is given and the product does
            // not keep its cost at product level; a null cost compares as false and is skipped.
            if (costoSKU > 0 && !pe.CostoNivelProducto)
            {
                // When the product-company has no loaded company, the currency falls back to the
                // manager's own company; both paths call .Value and throw if the local currency is
                // null.
                sKUEmpresa.Costo = new Costo() { IDMoneda = pe.Empresa == null ? this.Empresa.IDMonedaLocal.Value : pe.Empresa.IDMonedaLocal.Value,
                    IDEmpresa = pe.IDEmpresa
                };
                sKUEmpresa.Costo.CostoValor = costoSKU.Value;
            }

            //crea el lote
            Producto prod = null;
            // The product is taken from the SKU, then the product-company, and is read from the
            // database only as a last resort, since the lot and code rules need it.
            if (sku.Producto != null) prod = sku.Producto;
            else if (pe.Producto != null) prod=pe.Producto;
            else prod = Context.EmptyProductoSet.Include(x => x.ValoresCategoria).Where(x => x.IDProducto == sku.IDProducto).First();
            
            // Lot-tracked products get the shared EmptyLote: a new one is attached as an entity so
            // it is inserted with the stock item, an existing one is linked by ID only.
            if (prod.UsaLote)
            {
                if (EmptyLote.IsNewEntity())
                    sKUEmpresa.Lote = EmptyLote;
                else
                    sKUEmpresa.IDLote = EmptyLote.ID;
            }

            //Genera código interno
            if (generateCodigoInterno)
            {
                // The season comes from the SKU first and falls back to the product's season when
                // the SKU has none.
                EntityID<Temporada> idT = IDsHelper.GetReferenceEntityID(sKUEmpresa.SKU, x => x.Temporada);
                if (idT == null)
                    idT = IDsHelper.GetReferenceEntityID(prod, x => x.Temporada);

                var prodValoresCategoria = prod.ValoresCategoria;
                // An empty collection is treated as not loaded and is read again from the
                // database; the query result may be null, which is passed on as null rather than
                // an empty list.
                if (!prodValoresCategoria.Any())
                    prodValoresCategoria = Context.EmptyProductoSet.Where(x => x.IDProducto == prod.IDProducto).Select(x => x.ValoresCategoria).FirstOrDefault();

                var skuValores = sKUEmpresa.SKU.Valores;
                if (!skuValores.Any())
                    skuValores = Context.EmptySKUSet.Where(x => x.IDSKU == sKUEmpresa.IDSKU).Select(x => x.Valores).FirstOrDefault();

                string codigoBarrasInterno = GenerateCodigoInternoSKU(IDsHelper.GetReferenceEntityID(sKUEmpresa, x => x.Empresa),
                IDsHelper.GetReferenceEntityID(sKUEmpresa.SKU, x => x.Talle),
                IDsHelper.GetReferenceEntityID(sKUEmpresa, x => x.Calidad),
                IDsHelper.GetReferenceEntityID(prod, x => x.UnidadGestion),
                idT,
                prod.CodigoInterno, (prodValoresCategoria != null ? prodValoresCategoria.ToList() : null), (skuValores != null ? skuValores.ToList() : null));

                // The generated code is stored as an internal barcode on the new stock item and is
                // saved together with it.
                CodigoBarra barra = new CodigoBarra() { CodigoBarras = codigoBarrasInterno, EsInterno = true };
                sKUEmpresa.CodigosBarras.Add(barra);
            }

            return sKUEmpresa;
        }

        internal void SaveProducto(Producto e, List<MileLio.Common.BL.ParamObjects.SKUPrecioEdit> precios = null, bool esSaldo = false, decimal? costoSKUsAdded = null, bool crearSKUsEmpresa = true, List<ProductoImagen> imagenesRemoved = null)
        {
            //verifica la existencia de sku sin talle luego de modificar el producto para usarlo
            if (e.RequiereTalle)
            {
                // A product that requires sizes must not have any SKU without a size, whether set
                // by reference or by ID.
                if (e.SKUs.Where(x => x.Talle == null && x.IDTalle == null).Any())
                {
                    throw new BusinessException(ResourceHelper.GetExceptionMsg("Producto_SKUSinTalle", e.CodigoInterno), ExceptionType.UserDetailed);
                }
            }
            else//si no lo requiere agrega el sku pero con talle -1
            {
                // Only when there are no SKUs at all; with no size required, a single SKU with
                // size -1 stands for the product, unless the management unit has a structure that
                // defines SKUs.
                if (!e.SKUs.Any())
                {
                    //Si usa la especificacion de UN configurada no solo para talles crea el sku que contiene el color
                    bool defineSku = Context.EmptyEstructuraUnidadGestionSet.Where(x => x.IDUnidadGestion == e.IDUnidadGestion
                            && x.DefineSKU == true).Any();

                    if (!defineSku)
                    {
                        SKU skuSinTalle = new SKU {
                            ContabilizaStock = e.ContabilizaStockDefecto,
                            IDTalle = -1,
                            IDTemporada = e.IDTemporada
                        };
                        e.SKUs.Add(skuSinTalle);
                    }
                }
            }

            // UnidadGestion must be loaded here; the code length limit comes from the product's
            // management unit.
            if (e.CodigoInterno.Length > e.UnidadGestion.LargoMaxCodProd)
                throw new BusinessException(ResourceHelper.GetExceptionMsg("productoEmpresa_CodigoTooLong", e.UnidadGestion.LargoMaxCodProd), ExceptionType.UserDetailed);


            //trae la existencia de sku con la misma empresa /codigo
            List<long> idsSKU = e.SKUs.Select(x => x.IDSKU).ToList();
            // Existing stock items are read once for all SKUs and matched in memory by SKU and
            // company inside the loops.
            var skuEmpresaList = Context._EmptySKUEmpresaSet.Where(x => idsSKU.Contains(x.IDSKU)).Select(x => new { x.IDSKU, x.IDEmpresa }).ToList();

            EntityID<Calidad> idCalidadFirst = GetCalidadPrimeraID();
            foreach (SKU sku in e.SKUs)
            {

                //No crea los skuEmpresa para la empresa que lo estan modificando en ese momento
                //ya que el sku fue creado (el codigo interno se creo al guardar el producto empresa)
                if (crearSKUsEmpresa && (sku.SKUsEmpresa.Any(x => x.IDEmpresa != Empresa.ID ) || sku.Producto.ProductosEmpresa.Any(x=>x.IDEmpresa!= Empresa.ID)))
                    continue;
                                
                foreach (ProductoEmpresa pe in e.ProductosEmpresa)
                {
                    //Se verifica que no exista el skuempresa
                    if (!skuEmpresaList.Where(x => x.IDSKU == sku.IDSKU && x.IDEmpresa == pe.IDEmpresa).Any())
                    {
                        if (crearSKUsEmpresa)
                        {
                            // New stock items always start with the first grade and use the
                            // product's default units.
                            SKUEmpresa skuEmpresaNew = CreateSKUEmpresa(sku, idCalidadFirst, pe, IDsHelper.GetReferenceEntityID(sku.Producto,x=>x.UnidadStockDefecto), IDsHelper.GetReferenceEntityID(sku.Producto,x=>x.UnidadVtaDefecto), true, esSaldo, costoSKUsAdded);
                            Context.ApplyChanges(skuEmpresaNew);
                        }
                    }
                }

                // With the season at product level, every SKU is kept on the product's season and
                // tracked so that the change is saved.
                if (e.TemporadaANivelProducto 
                    && sku.IDTemporada != e.ReferenceNulleableID(x => x.Temporada))
                {
                    sku.StartTracking();
                    sku.IDTemporada = e.ReferenceNulleableID(x => x.Temporada);
                    Context.ApplyChanges(sku);
                }

            }
            // When seasons are kept per SKU, the product itself carries no season.
            if (!e.TemporadaANivelProducto)
                e.Temporada = (Temporada)null;
            if (precios != null)
            {
                SaveEdicionPrecios(precios);
            }
            if (imagenesRemoved != null)
            {
                foreach (var item in imagenesRemoved)
                {
                    item.MarkAsDeleted();
                    this.Context.ApplyChanges(item);
                }
            }

            // The product is applied last, after prices, image removals and SKU changes have been
            // queued on the same context.
            Context.ApplyChanges(e);
            
        }
    }
}
