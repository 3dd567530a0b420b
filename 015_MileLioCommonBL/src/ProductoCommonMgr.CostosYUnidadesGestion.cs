/*
 * Builds cost lookups for company SKUs and reads the management-unit tree with its structures and
 * categories. GetCostosSKUs queries SKU costs in blocks of ids, picks product-level or SKU-level
 * cost per row and can convert it to the local currency. LoadEstructuras fills the shared Context
 * with units, structures, categories and values. The category and structure readers then walk
 * those loaded navigation properties, so they rely on that load having run first.
 */
using System;
using System.Collections.Generic;
using MileLio.Commons.Utils;
using MileLio.Entities;
using System.Linq;
using System.Data.Objects;
using Facebook;
using System.Data;
using System.Data.SqlClient;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        #region Methods


        /// <summary>
        /// Returns, per SKU id, the id wrapped as EntityID, its cost and a currency symbol. SKUs
        /// whose SKU cost and product cost are both zero never match the query, so they have no
        /// key. If the same id falls into two blocks, Dictionary.Add throws.
        /// </summary>
        internal Dictionary<long, Tuple<EntityID<SKUEmpresa>, decimal, string>> GetCostosSKUs(IEnumerable<long> idsSKUs, bool ConvertToMonedaLocal = true)
        {
            // Block size for the Contains filter, which keeps each IN list to at most 1000 ids.
            int qty_bloque = 1000;
            try
            {
                int.Parse(PropertiesManager.GetStaticApplicationProperty("ContainsQueryMax"));    
            }
            catch (Exception)
            {
                
            }
            
            int cont = 0;
            List<long> idsSkuEmpresaToFilter = null;
            // Once set false it stays false. Together with run it ends the loop on the first empty
            // block after at least one pass.
            bool cotinuarBucle = true;
            bool run = false;
            Moneda monedaLocal = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal).GetMonedaLocal();
            Dictionary<long, Tuple<EntityID<SKUEmpresa>, decimal, string>> costos = new Dictionary<long, Tuple<EntityID<SKUEmpresa>, decimal, string>>(idsSKUs.Count());
            // Base projection, reused by every pass with a new id filter. The null checks give 0
            // or a null currency when a cost row is missing.
            var querySKu = Context._EmptySKUEmpresaSet.Where(x => x.Costo.CostoValor != 0 || x.ProductoEmpresa.Costo.CostoValor != 0)
                .Select(x => new
                {
                    IDSKUEmpresa = x.IDSKUEmpresa,
                    CostoNivelProducto = x.ProductoEmpresa.CostoNivelProducto,
                    CostoSKU = x.Costo == null ? 0 : x.Costo.CostoValor,
                    CostoProducto = x.ProductoEmpresa.Costo == null ? 0 : x.ProductoEmpresa.Costo.CostoValor,
                    MonedaSKU = x.Costo == null ? null : x.Costo.Moneda,
                    MonedaProducto = x.ProductoEmpresa.Costo == null ? null : x.ProductoEmpresa.Costo.Moneda
                });
            while (true)
            {
                var query = querySKu;

                // Example: 2500 ids give passes over 0–999, 1000–1999 and 2000–2499. The fourth
                // pass finds an empty block and breaks before querying.
                idsSkuEmpresaToFilter = idsSKUs.Skip(cont * qty_bloque).Take(qty_bloque).ToList();
                cont++;

                // When idsSKUs is empty, the first pass still runs, because run is false, and it
                // has no id filter. The result then holds every SKU that has a nonzero cost.
                if (idsSkuEmpresaToFilter != null && idsSkuEmpresaToFilter.Any())//Filtrar por los SKUs del bloque
                    query = query.Where(x => idsSkuEmpresaToFilter.Contains(x.IDSKUEmpresa));
                else//No hay mas que procesar
                    cotinuarBucle = false;

                if (!cotinuarBucle && run)
                { break; }
                run = true;
                foreach (var item in query.ToList())
                {
                    // CostoNivelProducto picks the product's cost and currency over the SKU's own.
                    // A zero at the chosen level is stored as 0 and not converted, yet still gets
                    // a symbol.
                    if (item.CostoNivelProducto)
                    {
                        decimal costoProducto = 0;
                        // With conversion, the symbol is the local currency's, since the value is
                        // converted into it.
                        string monedaSimbolo = ConvertToMonedaLocal ? monedaLocal.Simbolo : item.MonedaProducto.Simbolo;
                        if (item.CostoProducto != decimal.Zero)
                            costoProducto = ConvertToMonedaLocal ? ConvertPrecioCotizInterbancaria(item.CostoProducto, item.MonedaProducto.GetEntityID(), monedaLocal.GetEntityID()) : item.CostoProducto;
                        costos.Add(item.IDSKUEmpresa, new Tuple<EntityID<SKUEmpresa>, decimal, string>(new EntityID<SKUEmpresa>(item.IDSKUEmpresa), costoProducto, monedaSimbolo));
                    }
                    else
                    {
                        decimal costoSKUreal = 0;
                        string monedaSimbolo = ConvertToMonedaLocal ? monedaLocal.Simbolo : item.MonedaSKU.Simbolo;
                        if (item.CostoSKU != decimal.Zero)
                            costoSKUreal = ConvertToMonedaLocal ? ConvertPrecioCotizInterbancaria(item.CostoSKU, item.MonedaSKU.GetEntityID(), monedaLocal.GetEntityID()) : item.CostoSKU;//se coge el costo del sku, como no esta a nivel de producto
                        costos.Add(item.IDSKUEmpresa, new Tuple<EntityID<SKUEmpresa>, decimal, string>(new EntityID<SKUEmpresa>(item.IDSKUEmpresa), costoSKUreal, monedaSimbolo));
                    }

                }
            }
            return costos;
        }



        /// <summary>
        /// Pairs each ProductoEmpresa with its SKUs and keeps the SKU ids of the requested
        /// products. An idEmpresa of 1 takes all companies; any other value limits the result to
        /// that company.
        /// </summary>
        internal List<long> GetAllIdSKUEmpresaOfProductos(List<EntityID<Producto>> idsProducto)
        {
            long idEmpresa = Empresa.IdOrMenos1IfNull();

            var listIdsProductos = idsProducto.Select(x => x.ID).ToList();
            var q_productEmpresa = Context.EmptyProductoEmpresaSet
                .SelectMany(p => p.SKUsEmpresa, (p, s) => new { p, s })
                .Where(h => (idEmpresa == 1 || h.p.IDEmpresa == idEmpresa) && listIdsProductos.Contains(h.p.IDProducto))
                .Select(h => h.s.IDSKUEmpresa);
            return q_productEmpresa.ToList();
        }

        public List<UnidadGestion> GetFirstLevelUnidadesGestion()
        {
            // Loads the whole set and filters Nivel in memory.
            var ug = Context.UnidadGestionSet.ToList();
            return ug.Where(x => x.Nivel == 1).ToList();
        }


        /// <summary>
        /// With false, returns every unit with only its structures included. With true, it loads
        /// the structures together with their categories, parent-category values, units and values.
        /// It returns the distinct units that own structures, followed by the units that have none.
        /// </summary>
        public List<UnidadGestion> LoadEstructuras(bool loadValoresCategorias = false)
        {
            if (!loadValoresCategorias)//esta variable es para no cargar los valores desde aqui aunque se usa en otros metodos pero de la UG para abajo. Se necesita la UG para abajo cargada porque se tiene q procesar una estructura de la UG, aplica/aplican para todos los componentes de la q esta debajo.
                return Context.UnidadGestionSet.Include(x => x.EstructurasUnidadesGestion).ToList();
            var estructuras = Context.EmptyEstructuraUnidadGestionSet
                                     .Include(x => x.Categoria)
                                     .Include(x => x.Categoria.CategoriaPadre.Valores)
                                     .Include(x => x.UnidadGestion)
                                     .Include(x => x.Valores)
                                     .ToList();
            var t = Context.EmptyValorCategoriaSet.ToList();//Esto es para evaluar y traer cmo objeto los kvalores que estaban como emptyset
            List<UnidadGestion> unidadesGestionConEstructurasOperacion = Context.EmptyUnidadGestionSet.Where(x => !x.EstructurasUnidadesGestion.Any()).ToList();
            // Distinct collapses a unit that several structures point to.
            List<UnidadGestion> unidadesGestionConEstructura = estructuras.Select(x => x.UnidadGestion).Distinct().ToList();
            unidadesGestionConEstructura.AddRange(unidadesGestionConEstructurasOperacion);
            return unidadesGestionConEstructura;
        }

        /// <summary>
        /// Gathers the categories of the unit's inherited structures and of every sub-unit below
        /// it, recursively, without duplicates.
        /// </summary>
        public List<CategoriaProducto> GetCategoriasDeUnidadGestion(EntityID<UnidadGestion> idUnidadGestion, bool estructurasLoaded = false)
        {
            if (idUnidadGestion == null)
                throw new ArgumentNullException("idUnidadGestion");
            // Must run before the walk so the navigation properties below are populated in
            // Context. Every recursive call repeats this load.
            LoadEstructuras(true);
            UnidadGestion ugTree = Context.UnidadGestionSet.Where(x => x.IDUnidadGestion == idUnidadGestion.ID).FirstOrDefault();
            List<CategoriaProducto> categoriasGestion = new List<CategoriaProducto>();

            foreach (EstructuraUnidadGestion estructuraUnidad in ugTree.EstructurasUnidadesGestionHeredadas)
                categoriasGestion.Add(estructuraUnidad.Categoria);

            foreach (UnidadGestion ug in ugTree.SubUnidadesGestion)
                categoriasGestion.AddRange(GetCategoriasDeUnidadGestion(ug.GetEntityID(), true));
            var retList = categoriasGestion.Distinct().ToList();
            return retList;
        }

        /// <summary>
        /// Same walk as the instance overload, but over an already loaded in-memory graph, with no
        /// database access. The unit and its sub-units must have their structures loaded, for
        /// example by GetAllEstructurasDeUnidadGestionConValores. The list argument is only handed
        /// down the recursion.
        /// </summary>
        public static List<CategoriaProducto> GetCategoriasDeUnidadGestion(UnidadGestion unidadGestion, List<UnidadGestion> allUnidadesGestionConEstructurasCargadas)
        {
            if (unidadGestion == null)
                throw new ArgumentNullException("UnidadGestion");
            List<CategoriaProducto> categoriasGestion = new List<CategoriaProducto>();

            foreach (EstructuraUnidadGestion estructuraUnidad in unidadGestion.EstructurasUnidadesGestionHeredadas)
                categoriasGestion.Add(estructuraUnidad.Categoria);

            foreach (UnidadGestion ug in unidadGestion.SubUnidadesGestion)
                categoriasGestion.AddRange(GetCategoriasDeUnidadGestion(ug, allUnidadesGestionConEstructurasCargadas));

            // Distinct removes categories reached through more than one structure or sub-unit.
            return categoriasGestion.Distinct().ToList();
        }

        public List<UnidadGestion> GetAllEstructurasDeUnidadGestionConValores()
        {
            // Loads with values so that callers get categories and values along with each unit.
            return LoadEstructuras(true);
        }

        /// <summary>
        /// Metodo que dada una unidad de gestion determina las estructuras de gestion que le afecta
        /// </summary>
        /// <returns>Collecion de estructuras de unidades de gestion de la unidad de gesion que le afectan, se aplica la herencia de estructuras de abajo para arriba</returns>
        public static List<EstructuraUnidadGestion> GetAllEstructurasDeUnidadGestion(EntityID<UnidadGestion> idUnidadGestion, List<UnidadGestion> AllUnidadesGestionConEstructurasCargadas)
        {
            // The collecting is done by AddEstructurasUnidadGestionForSKUToList, which appends
            // into the list created here, with false as its last argument.
            if (idUnidadGestion == null)
                throw new ArgumentNullException("idUnidadGestion");
            List<EstructuraUnidadGestion> UnidadesGestion = new List<EstructuraUnidadGestion>();
            AddEstructurasUnidadGestionForSKUToList(UnidadesGestion, AllUnidadesGestionConEstructurasCargadas, idUnidadGestion, false);

            return UnidadesGestion.ToList();
        }

        #endregion
    }
}
