/*
 * Loads SKUEmpresa and ProductoEmpresa entities for the company in the current session through an
 * Entity Framework context. GetSKUsEmpresaByCodigoBarras resolves barcodes to SKUEmpresa IDs and
 * hands them to GetSKUsEmpresaByIDs. That method sends a single ID to GetSKUEmpresaByID and
 * otherwise builds one eager-loading query. The barcode results are then filtered in memory by
 * management unit and quality. Most methods throw ErrorDeProgramacionException when Empresa is
 * null, and several first enumerate UnidadGestionSet and CalidadSet so that every unit and quality
 * is already tracked by the context before SKUs are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using System.Data.Entity;
using System.Data.Objects;
using MileLio.Commons.Properties;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {

        /// <summary>
        /// Returns the IDs of each unit in allUG that EsHijaOIgual reports as a descendant of, or
        /// equal to, unidadGestion, in allUG's order. A null unidadGestion returns every ID, and a
        /// null allUG returns an empty list.
        /// </summary>
        public static List<long> GetDescendingIDsUnidadGestionArray(UnidadGestion unidadGestion, List<UnidadGestion> allUG)
        {
            if (allUG == null) return new List<long>();

            IEnumerable<UnidadGestion> ugs = unidadGestion == null ? allUG : allUG.Where(x => x.EsHijaOIgual(unidadGestion)).ToList();

            return ugs.Select(x => x.ID).ToList();
        }

        /// <summary>
        /// Finds the row for the same SKU and company as idSkuEmpresa but with quality idCalidad,
        /// with its barcodes eager-loaded. It returns null when no row has that quality.
        /// </summary>
        public SKUEmpresa GetOtherCalidadFromSKU(EntityID<SKUEmpresa> idSkuEmpresa, EntityID<Entities.Calidad> idCalidad)
        {
            if (idSkuEmpresa == null) throw new ArgumentNullException("idSkuEmpresa");
            if (idCalidad == null) throw new ArgumentNullException("idCalidad");

            // Only IDSKU and IDEmpresa are read here. An unknown idSkuEmpresa throws
            // ArgumentNullException naming "skuemp" rather than returning null.
            var skuemp = Context.EmptySKUEmpresaSet.Where(x => x.IDSKUEmpresa == idSkuEmpresa.ID).Select(x => new { x.IDSKU, x.IDEmpresa }).
                FirstOrDefault();
            if (skuemp == null) throw new ArgumentNullException("skuemp");

            return Context.SKUEmpresaSet.Include(x => x.CodigosBarras).Where(s =>
            s.IDSKU == skuemp.IDSKU && s.IDEmpresa == skuemp.IDEmpresa
            && s.IDCalidad == idCalidad.ID).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as the other overload, but the SKU and company are given directly, so no
        /// first query is needed. It returns null when nothing matches.
        /// </summary>
        public SKUEmpresa GetOtherCalidadFromSKU( EntityID<SKU> idSKU, EntityID<Empresa> idEmpresa, EntityID<Entities.Calidad> idCalidad)
        {
            if (idSKU == null) throw new ArgumentNullException("idSKU");
            if (idEmpresa == null) throw new ArgumentNullException("idEmpresa");
            if (idCalidad == null) throw new ArgumentNullException("idCalidad");

            return Context.SKUEmpresaSet.Include(x=>x.CodigosBarras).Where(s =>
            s.IDSKU == idSKU.ID && s.IDEmpresa == idEmpresa.ID 
            && s.IDCalidad == idCalidad.ID).FirstOrDefault();
        }

        public List<SKUEmpresa> GetSKUsEmpresaByCodigoBarras(List<string> codigosBarras, List<Calidad> calidadesFiltrar, List<UnidadGestion> unidadesGestionFiltrar, long? idProveedor = null, bool includeValoresProducto = true
            , bool incluirCostos = false, bool includeImagenPrincipalProducto = false)
        {            
            // Barcodes are matched only within the logged company, so a session with no Empresa
            // cannot be served.
            if (Empresa == null) throw new ErrorDeProgramacionException("Llamado a GetSKUEmpresaByCodigoBarras logueado como Grupo Comercial");

            // The results are discarded; these calls only put every unit and quality into the
            // context before the SKUs that reference them are loaded.
            Context.UnidadGestionSet.ToList();
            Context.CalidadSet.ToList();

            // Both sides are upper-cased, so an input "abc1" matches a stored "ABC1".
            codigosBarras = codigosBarras.Select(x => x.ToUpper()).ToList();

            List<CodigoBarra> cods = Context.CodigoBarraSet
                .Where(cod => codigosBarras.Contains(cod.CodigoBarras.ToUpper()) && cod.SKUEmpresa.IDEmpresa == Empresa.IDEmpresa).ToList();

            // With no matching barcode, GetSKUsEmpresaByIDs is not called at all.
            if (!cods.Any()) return new List<SKUEmpresa>();

            // Two barcodes of the same SKUEmpresa add its ID twice. The multi-ID query in
            // GetSKUsEmpresaByIDs still returns that row once.
            List<EntityID<SKUEmpresa>> skusids = cods.Select(x => new EntityID<SKUEmpresa>(x.IDSKUEmpresa)).ToList();

            List<SKUEmpresa> skusEmpresa = GetSKUsEmpresaByIDs(skusids, includeValoresProducto, incluirCostos, includeImagenPrincipalProducto);

            List<SKUEmpresa> skusEmpresaFiltrados = new List<SKUEmpresa>();

            foreach (SKUEmpresa se in skusEmpresa)
            {
                // When StringUtils.IsEmpty reports the unit filter as empty, no unit filtering is
                // done. Otherwise the product's unit ID must equal one listed ID exactly;
                // descendants of a listed unit do not pass.
                if (!StringUtils.IsEmpty(unidadesGestionFiltrar) && !unidadesGestionFiltrar.Select(x => x.ID).ToList().Contains(se.ProductoEmpresa.Producto.UnidadGestion.ID))
                {
                    continue;
                }

                // The quality filter follows the same rule, comparing se.Calidad.ID against the
                // listed quality IDs.
                if (se != null && !StringUtils.IsEmpty(calidadesFiltrar) && !calidadesFiltrar.Select(x => x.ID).ToList().Contains(se.Calidad.ID))
                {
                    continue;
                }

                skusEmpresaFiltrados.Add(se);
            }

            return skusEmpresaFiltrados;
        }


        /// <summary>
        /// Loads one SKUEmpresa with its SKU, product, season, unit, quality, costs, barcodes,
        /// size, values, tax and measurement unit. It throws when the ID is missing or when any
        /// level of the chain is marked Borrado.
        /// </summary>
        public SKUEmpresa GetSKUEmpresaByID(EntityID<SKUEmpresa> SKUEmpersaID, bool includeValoresProducto = true, bool includeSkusSucursal = false
            , bool includeImagenPrincipalProducto = false)
        {
            if (Empresa == null) throw new ErrorDeProgramacionException("Llamado a GetSKUEmpresaByID logueado como Grupo Comercial");
            if (SKUEmpersaID == null) throw new ArgumentNullException("SKUEmpersaID");
            
            Context.UnidadGestionSet.ToList();
            Context.CalidadSet.ToList();            

            var q1 = Context._SKUEmpresaSet
                .Include(x => x.SKU.Producto.Temporada)                
                .Include(x => x.ProductoEmpresa)
                .Include(x => x.Costo)                
                .Include(x => x.SKU.Producto.UnidadGestion)
                .Include(x => x.Calidad);

            // The main image is eager-loaded only on request, and the reassignment keeps the query
            // returned by Include.
            if (includeImagenPrincipalProducto)
            {
                q1 = q1.Include(x => x.ProductoEmpresa.Producto.ImagenPrincipal);
            }

            // Single throws InvalidOperationException when no row has this ID.
            SKUEmpresa skuemp = q1
                .Single(x => x.IDSKUEmpresa == SKUEmpersaID.ID);

            // Barcodes go through LoadPropertiesForced. The other relations use
            // LoadPropertiesIfNull, so they are only filled when the Include above left them
            // empty.
            Context.LoadPropertiesForced(skuemp, x => x.CodigosBarras);
            Context.LoadPropertiesIfNull(skuemp.SKU, x => x.Producto);
            Context.LoadPropertiesIfNull(skuemp.SKU, x => x.Talle);
            Context.LoadPropertiesIfNull(skuemp.SKU, x => x.Valores);
            Context.LoadPropertiesIfNull(skuemp.ProductoEmpresa, x => x.Impuesto);

            Context.LoadPropertiesIfNull(skuemp.SKU.Producto, x => x.Temporada);


            Context.LoadPropertiesIfNull(skuemp.SKU.Producto, x => x.UnidadMedida);

            Context.LoadPropertiesIfNull(skuemp.ProductoEmpresa, x => x.Costo);

            // The deletion check runs after loading, so the BusinessException can put
            // CodigoInterno into the ArticuloDisabled message. Its DATOS_OBSOLETOS type tells the
            // caller the data is stale.
            if (skuemp.Borrado || skuemp.SKU.Borrado || skuemp.ProductoEmpresa.Borrado || skuemp.ProductoEmpresa.Producto.Borrado)
            {
                throw new MileLio.Commons.Exceptions.BusinessException(
                    string.Format(ExceptionsMsgs.ArticuloDisabled, skuemp.CodigoInterno),
                    MileLio.Commons.Exceptions.ExceptionType.DATOS_OBSOLETOS);
            }

            if (includeValoresProducto)
            {
                Context.LoadPropertiesIfNull(skuemp.SKU.Producto, x => x.ValoresCategoria);
            }

            if (includeSkusSucursal) Context.LoadPropertiesIfNull(skuemp, x => x.Sucursales[0].Sucursal);

            return skuemp;
        }

        /// <summary>
        /// Devuelve una lista de skuempresas con todos los datos cargados
        /// </summary>
        /// <param name="SKUsEmpersaIDs">La lista de IDs de las SKUEmpresas para traer</param>
        public List<SKUEmpresa> GetSKUsEmpresaByIDs(List<EntityID<SKUEmpresa>> SKUsEmpersaIDs, bool includeValoresCategoriaProducto, bool incluirCostos = false, bool includeImagenPrincipalProducto = false)
        {
            if (Empresa == null) throw new ErrorDeProgramacionException("Llamado a GetSKUsEmpresaByIDs logueado como Grupo Comercial");
            if (SKUsEmpersaIDs == null) return new List<SKUEmpresa>();
            // A single ID is delegated to GetSKUEmpresaByID, which always loads Costo, throws on a
            // missing or deleted row and loads no branches. The multi-ID path below skips missing
            // IDs and does not check Borrado.
            if (SKUsEmpersaIDs.Count == 1) return new List<SKUEmpresa>() { GetSKUEmpresaByID(SKUsEmpersaIDs.First(), includeValoresCategoriaProducto, false, includeImagenPrincipalProducto) };


            Context.UnidadGestionSet.ToList();
            Context.CalidadSet.ToList();

            

            // The IDs are copied into a plain list of longs so that Contains in the query below
            // can be translated to SQL IN. An empty list still runs the query and returns no rows.
            List<long> ids = SKUsEmpersaIDs.Select(x => x.ID).ToList();

            

            // These relations are always included. Each optional Include returns a new
            // ObjectQuery, which is why query is reassigned.
            ObjectQuery<SKUEmpresa> query = Context._SKUEmpresaSet
                .Include(x => x.CodigosBarras)
                .Include(x => x.SKU.Producto.Temporada)
                .Include(x => x.SKU.Talle)
                .Include(x => x.SKU.Valores)
                .Include(x => x.ProductoEmpresa.Impuesto);


            if (incluirCostos)
            {
                // Costs are loaded at both the SKUEmpresa and the ProductoEmpresa level.
                query = query.Include(x => x.Costo).Include(x => x.ProductoEmpresa.Costo);
            }

            if (includeValoresCategoriaProducto)
            {
                query = query.Include(x => x.SKU.Producto.ValoresCategoria);
            }            

            if (includeImagenPrincipalProducto)
            {
                query = query.Include(x => x.ProductoEmpresa.Producto.ImagenPrincipal);
            }

            // Rows come back in database order, not in the order of ids, and IDs with no row are
            // simply absent.
            List<SKUEmpresa> sr = query.Where(x =>
                ids.Contains(x.IDSKUEmpresa)).ToList();

            return sr;

            
        }        

        /// <summary>
        /// Devuelve el ProductoEmpresa para el Producto y Empresa logueados
        /// </summary>
        public ProductoEmpresa GetProductoEmpresa(EntityID<Producto> idProducto)
        {
            if (Empresa == null) throw new ErrorDeProgramacionException("No se puede llamar a GetProductoEmpresa(Producto) si no se está logueado a una empresa");
            if (idProducto == null) throw new ArgumentNullException("idProducto");

            // Returns null when the product has no row for this company. SingleOrDefault throws if
            // two rows share the same product and company.
            return Context.ProductoEmpresaSet.SingleOrDefault(x => x.IDProducto == idProducto.ID && x.IDEmpresa == Empresa.ID);
        }

        /// <summary>
        /// Devuelve el ID del ProductoEmpresa para el Producto y Empresa logueados
        /// </summary>
        public EntityID<ProductoEmpresa> GetProductoEmpresaID(EntityID<Producto> idProducto)
        {
            if (Empresa == null) throw new ErrorDeProgramacionException("No se puede llamar a GetProductoEmpresa(Producto) si no se está logueado a una empresa");
            if (idProducto == null) throw new ArgumentNullException("idProducto");

            // Projecting to long? makes FirstOrDefault return null instead of 0 when no row
            // exists, so absence is returned as null and not as ID 0.
            var idprodemp = Context.ProductoEmpresaSet.Where(x => x.IDProducto == idProducto.ID && x.IDEmpresa == Empresa.ID).Select(x => (long?)x.IDProductoEmpresa).FirstOrDefault();
            if (idprodemp == null) return null;
            return new EntityID<ProductoEmpresa>(idprodemp.Value);
        }

        /// <summary>
        /// Unlike the other loaders, this one does not check Empresa and does not filter by
        /// company, so any IDs are loaded as given.
        /// </summary>
        public List<SKUEmpresa> GetSKUsEmpresaForListaPrecio(List<long> ids)
        {
            List<SKUEmpresa> skuemps = Context.SKUEmpresaSet.Where(x => ids.Contains(x.IDSKUEmpresa)).ToList();
            // Size, product, tax and ProductoEmpresa product are loaded for the whole list in one
            // call.
            Context.LoadCollectionPropertiesIfNull(skuemps, x => x.SKU.Talle, x => x.SKU.Producto, x => x.ProductoEmpresa.Impuesto, x => x.ProductoEmpresa.Producto);                        
            // The result is discarded; this query only brings the barcodes of these SKUEmpresas
            // into the context.
            Context.CodigoBarraSet.Where(x => ids.Contains(x.IDSKUEmpresa)).ToList();

            return skuemps;
        }

        
    }
}
