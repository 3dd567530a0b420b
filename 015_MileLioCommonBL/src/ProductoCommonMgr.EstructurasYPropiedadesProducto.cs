/*
 * Product-related helpers of a partial business-logic manager: they collect the structures of a
 * management unit by walking up its parent chain, build SKU selection data after loading its
 * related entities, filter qualities and management units by a comma-separated code list read from
 * configuration, and read, save and delete named product properties. The static structure methods
 * work only on a list of units the caller has already loaded. The other methods use the shared
 * Context and the manager's Empresa and Sucursal. The property methods treat the first
 * ProductoEmpresa linked to a PropiedadProducto as the product that owns it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq.Expressions;

using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Commons.Properties;
using System.Linq;
using MileLio.Commons.Interfaces;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        /// <summary>
        /// Starts the recursive collection with forSKU set to true and returns the gathered list.
        /// The supplied list must contain the requested unit and all of its ancestors, each with
        /// EstructurasUnidadesGestion loaded.
        /// </summary>
        public static List<EstructuraUnidadGestion> GetAllEstructurasUnidadGestionForSKU(EntityID<UnidadGestion> idUnidadGestion, List<UnidadGestion> AllUnidadesGestionConEstructurasCargadas)
        {
            if (idUnidadGestion == null) throw new ArgumentNullException("idUnidadGestion");

            List<EstructuraUnidadGestion> estructurasUnidadGestion = new List<EstructuraUnidadGestion>();

            AddEstructurasUnidadGestionForSKUToList(estructurasUnidadGestion, AllUnidadesGestionConEstructurasCargadas, idUnidadGestion, true);

            return estructurasUnidadGestion;
        }

        /// <summary>
        /// Appends the structures of one unit to the shared list, then recurses into the parent
        /// unit, so the structures of the child unit are considered before those of its ancestors.
        /// Within a unit they are taken in OrdenDespliegue order. A structure whose Categoria is
        /// already in the list is skipped. Single throws if the id matches no unit, or more than
        /// one unit.
        /// </summary>
        private static void AddEstructurasUnidadGestionForSKUToList(List<EstructuraUnidadGestion> estructurasUnidadGestion, List<UnidadGestion> allUnidadesGestion, EntityID<UnidadGestion> idUnidadGestion, bool forSKU)
        {
            if (idUnidadGestion == null) throw new ArgumentNullException("idUnidadGestion");
            if (allUnidadesGestion == null) throw new ArgumentNullException("allUnidadesGestion");
                        
            UnidadGestion unidadGestion = allUnidadesGestion.Single(x => x.IDUnidadGestion == idUnidadGestion.ID);

            foreach (EstructuraUnidadGestion estructura in unidadGestion.EstructurasUnidadesGestion.OrderBy(x => x.OrdenDespliegue))
            {
                // These are the structures already collected whose category has this structure's
                // category as its CategoriaPadre. For example, if the child unit contributed
                // category B, whose parent is A, then a structure for A found in an ancestor unit
                // is not added when forSKU is true.
                var categoriasPadreQuePuedeTenerla = estructurasUnidadGestion.Where(est => estructura.Categoria.Equals(est.Categoria.CategoriaPadre));

                // When forSKU is false, every structure with a new category is added. When it is
                // true, the structure must also have DefineSKU set.
                if (!forSKU || (!categoriasPadreQuePuedeTenerla.Any() && estructura.DefineSKU)) //si es sku que no pida estructuras cuyo padre no esté en la lista (estas estructuras las tendrá por herencia desde la unidad de gestión padre)
                {
                    var estructurasYaAgregadas = estructurasUnidadGestion.Where(est => est.Categoria.Equals(estructura.Categoria));
                    if (estructurasYaAgregadas.Count() == 0)
                        estructurasUnidadGestion.Add(estructura);
                }
            }

            // The recursion stops at the root unit, where UnidadGestionPadre has no id.
            if (unidadGestion.ReferenceNulleableID(x => x.UnidadGestionPadre).HasValue)
                AddEstructurasUnidadGestionForSKUToList(estructurasUnidadGestion, allUnidadesGestion, unidadGestion.GetReferenceEntityID(x => x.UnidadGestionPadre), forSKU);
        }

        #region Selection Data

        /// <summary>
        /// Loads each navigation property that is still null before building the selection data.
        /// ProductoEmpresa and SKU are loaded before the calls that go through them, so moving
        /// those loads later would make those calls dereference null.
        /// </summary>
        internal SKUEmpresaSelectionData CreateSKUEmpresaSelectionDataFromEntity(SKUEmpresa skuEmpresa)
        {
            Context.LoadPropertiesIfNull(skuEmpresa, x => x.ProductoEmpresa);

            Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa, x => x.Producto);

            Context.LoadPropertiesIfNull(skuEmpresa, x => x.Calidad);
            Context.LoadPropertiesIfNull(skuEmpresa, x => x.SKU);
            Context.LoadPropertiesIfNull(skuEmpresa.SKU, x => x.Talle);
            Context.LoadPropertiesIfNull(skuEmpresa.SKU, x => x.Valores);

            Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa.Producto, x => x.Temporada);

            Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa, x => x.Impuesto);


            Context.LoadPropertiesIfNull(skuEmpresa, x => x.ProductoEmpresa);


            Context.LoadPropertiesIfNull(skuEmpresa, x => x.CodigosBarras);

            Context.LoadPropertiesIfNull(skuEmpresa.ProductoEmpresa.Producto, x => x.ValoresCategoria);

            return new SKUEmpresaSelectionData().CreateSelectionDataFromEntity(skuEmpresa) as SKUEmpresaSelectionData;
        }

        #endregion


        /// <summary>
        /// The parameter is read for the Sucursal when one is set, otherwise for the Empresa. A
        /// null or blank value returns every Calidad. Otherwise the value is split on commas with
        /// empty entries dropped, and codes are compared without regard to case: "a,,B" keeps the
        /// qualities whose Codigo is A or B.
        /// </summary>
        internal List<Calidad> GetAllCalidadesHabilitadas()
        {
            ConfiguracionCommonMgr cfgCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

            ParametroInst paramInst = cfgCommonMgr.GetValorParametro(Sucursal ?? (ISTEntity)Empresa, ParametrosCodes.SKUFILTER_CALIDADES, true);

            List<Calidad> calidades = Context.CalidadSet.ToList();
            if (paramInst == null || StringUtils.IsNullOrWhiteSpace(paramInst.GetString())) //no hay filtro seteado
                return calidades;
            else //hay filtro seteado
            {
                List<string> filterCodes = paramInst.GetString().Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries).ToList();

                if (!filterCodes.Any()) return calidades; //no hay codigo de calidades
                else
                {
                    filterCodes = filterCodes.Select(x => x.ToUpper()).ToList();
                    return calidades.Where(x => filterCodes.Contains(x.Codigo.ToUpper())).ToList();
                }
            }
        }

        /// <summary>
        /// Returns a pair: Item1 is every management unit, and Item2 is the units enabled by the
        /// filter parameter. Item2 equals Item1 when the parameter is missing or blank, or holds no
        /// codes. UnidadGestionPadre is eager-loaded because the filter walks it to reach the
        /// ancestors of each matching unit.
        /// </summary>
        internal Tuple<List<UnidadGestion>, List<UnidadGestion>> GetAllUnidadGestionHabilitadas()
        {
            ConfiguracionCommonMgr cfgCommonMgr = new ConfiguracionCommonMgr(Context, CallerUser, Empresa, Sucursal);

            ParametroInst paramInst = cfgCommonMgr.GetValorParametro(Sucursal ?? (ISTEntity)Empresa, ParametrosCodes.SKUFILTER_UNIDADES_GESTION, true);

            List<UnidadGestion> unidadesGestion = Context.EmptyUnidadGestionSet.Include(x => x.UnidadGestionPadre).ToList();//eager loading

            Tuple<List<UnidadGestion>, List<UnidadGestion>> results;
            if (paramInst == null || string.IsNullOrWhiteSpace(paramInst.GetString())) //no hay filtro seteado
                results = new Tuple<List<UnidadGestion>, List<UnidadGestion>>(unidadesGestion, unidadesGestion);
            else //hay filtro seteado, Traigo todas las UGs que cumplan el filtro y todas sus padres hasta la raiz
            {
                var paramValue = paramInst.GetString();
                List<string> filterCodes = paramValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();

                if (!filterCodes.Any())
                    results = new Tuple<List<UnidadGestion>, List<UnidadGestion>>(unidadesGestion, unidadesGestion);
                else
                {
                    filterCodes = filterCodes.Select(x => x.ToUpper()).ToList();

                    List<UnidadGestion> resultados = new List<UnidadGestion>();
                    // The search starts at the units with Nivel 1 and moves down through
                    // SubUnidadesGestion.
                    List<UnidadGestion> unidadesGestionRaiz = unidadesGestion.Where(x => x.Nivel == 1).ToList();
                    foreach(var ug in unidadesGestionRaiz)
                        AgregarEstrucutraUGSiCumpleFiltro(ug, filterCodes, unidadesGestion, resultados);
                    
                    // Distinct is needed because ancestors are added once for each matching
                    // descendant. For example, two matching siblings both add their shared parent
                    // and the root.
                    results = new Tuple<List<UnidadGestion>, List<UnidadGestion>>(unidadesGestion, resultados.Distinct().ToList());
                }
            }

            return results;
        }

        /// <summary>
        /// When the code of the unit matches, it adds the unit, its ancestors up to the root, and
        /// every other unit in allUG for which EsHijaOIgual(ug) holds. It does not then recurse
        /// into the children of that unit. When the code does not match, it recurses into each
        /// child, so a unit is selected only if it or an ancestor of it matches.
        /// </summary>
        private void AgregarEstrucutraUGSiCumpleFiltro(UnidadGestion ug, List<string> filterCodes, List<UnidadGestion> allUG, List<UnidadGestion> result)
        {
            if (filterCodes.Contains(ug.Codigo.ToUpper()))
            {
                for (UnidadGestion unidadGestionAntecesora = ug; unidadGestionAntecesora != null; unidadGestionAntecesora = unidadGestionAntecesora.UnidadGestionPadre)
                {
                    result.Add(unidadGestionAntecesora);
                }
                foreach (var unidadGestionDescendiente in allUG)
                {
                    if (unidadGestionDescendiente.EsHijaOIgual(ug) && unidadGestionDescendiente.ID != ug.ID) result.Add(unidadGestionDescendiente);
                }
            }
            else
            {
                ug.SubUnidadesGestion.ToList().ForEach(x => AgregarEstrucutraUGSiCumpleFiltro(x, filterCodes, allUG, result));
            }
        }

        /// <summary>
        /// Builds a map from the ProductoEmpresa id to a second map from property name to value,
        /// keeping only the requested names.
        /// </summary>
        internal Dictionary<long, Dictionary<string, string>> GetPropiedadesProductosAsignadas(List<long> idsProductoEmpresa, List<string> nombresPropiedades)
        {
            Dictionary<long, Dictionary<string, string>> dicRes = new Dictionary<long, Dictionary<string, string>>();

            var qry = Context.EmptyPropiedadProductoSet.Where(x => x.ProductosEmpresa.Any());

            //primero filtro por producto dependiendo de la cantidad, si hay muchos voy a ir a buscar todos los asociados
            if (idsProductoEmpresa.Count < 20)
            {
                qry = qry.Where(x => idsProductoEmpresa.Contains(x.ProductosEmpresa.FirstOrDefault().IDProductoEmpresa));
            }

            //finalmente filto por nombre de propiedad
            qry = qry.Where(x => nombresPropiedades.Contains(x.Nombre));
            
            try
            {
                // The inner ToDictionary throws when one product has two properties with the same
                // name. The rethrown message points to that case, and
                // GetPropiedadesProductosAsignadasRepetidas can list the products involved.
                dicRes = qry.GroupBy(x => x.ProductosEmpresa.FirstOrDefault().IDProductoEmpresa).
                             ToDictionary(x => x.Key, x => x.ToDictionary(y => y.Nombre, y => y.Valor));
            }
            catch (Exception ex)
            {
                throw new Exception("ERROR: " + ex.Message + Environment.NewLine + "Revise además si algún productos tienen valores repetidos para la misma Propiedad", ex);
            }

            return dicRes;
        }

        /// <summary>
        /// Groups the properties with the given name by their first linked product and keeps only
        /// the groups with more than one entry. These are the products that carry the property more
        /// than once.
        /// </summary>
        internal List<IGrouping<long, PropiedadProducto>> GetPropiedadesProductosAsignadasRepetidas(string nombrePropiedad)
        {
            var qry = Context.EmptyPropiedadProductoSet.Include(x => x.ProductosEmpresa).
                Where(x => x.ProductosEmpresa.Any() && x.Nombre == nombrePropiedad);

            //group by producto y selecciono aquellos que tengan mas de 1 propiedad del mismo nombre
            return qry.GroupBy(x => x.ProductosEmpresa.FirstOrDefault().IDProductoEmpresa).Where(x=>x.Count()>1).ToList();
        }
        /// <summary>
        /// Applies a batch of property edits. Each edit is identified by its product id and
        /// property name. Every edit must have a non-zero product id and a non-blank name, or
        /// nothing is changed.
        /// </summary>
        public void SavePopiedadesProducto(List<PropiedadProductoEdit> _changes)
        {
            if (_changes.Any(x => x.ID_ProductoEmpresa == 0))
                throw new ErrorDeProgramacionException("Todos los datos de propiedades deben tener cargado el ID_PRODUCTO_EMPRESA");

            if (_changes.Any(x => x.Nombre_Propiedad.IsNullOrWhiteSpace()))
                throw new ErrorDeProgramacionException("Todos los datos de propiedades deben tener cargado el Nombre de Propiedad");



            //ids de los productos empresa de las diferentes propiedades
            List<long> idsProductoEmpresa = _changes.Select(x => x.ID_ProductoEmpresa).Distinct().ToList();
            List<string> Nombrespropiedades = _changes.Select(z => z.Nombre_Propiedad).Distinct().ToList();         
            
            // The products are loaded so that a new property can be linked to its ProductoEmpresa.
            // Single throws later if an edit refers to a product id that does not exist.
            List<ProductoEmpresa> productos = Context.EmptyProductoEmpresaSet.Where(x => idsProductoEmpresa.Contains(x.IDProductoEmpresa)).ToList();

            //busco propiedades asociadas a esa entidad
            var propiedadesQry = Context.EmptyPropiedadProductoSet.Include(x => x.ProductosEmpresa).
                Where(x => x.ProductosEmpresa.Any() && Nombrespropiedades.Contains(x.Nombre));

            //filtro para ver si hay muchos
            if (idsProductoEmpresa.Count < 1000)
            {
                propiedadesQry = propiedadesQry.Where(x => idsProductoEmpresa.Contains(x.ProductosEmpresa.FirstOrDefault().IDProductoEmpresa));
            }

            List<PropiedadProducto> propiedades = propiedadesQry.ToList();
            
            foreach (PropiedadProductoEdit propEdt in _changes)
            {
                // An existing property matches on its exact name and on the id of its first linked
                // product. When several match, the first is edited and the others are left
                // unchanged.
                List<PropiedadProducto> propAux = propiedades.Where(x => x.Nombre.Equals(propEdt.Nombre_Propiedad) && x.ProductosEmpresa.Any() && x.ProductosEmpresa.FirstOrDefault().IDProductoEmpresa == propEdt.ID_ProductoEmpresa).ToList();
                PropiedadProducto prop = propAux.FirstOrDefault();
                if (prop != null)
                {
                    //Modificacion
                    if (propEdt.Valor_Propiedad.IsNullOrWhiteSpace()) //en caso de valor en blanco se debe eliminar propiedad
                    {
                        Context.DeleteObject(prop);
                    }
                    else
                    {
                        prop.Valor = propEdt.Valor_Propiedad;
                    }
                    // ApplyChanges runs for both a deletion and an update, so the state recorded
                    // on the entity is passed to the context.
                    Context.ApplyChanges(prop);
                }
                else
                {
                    //Alta de una propiedad nueva para el producto empresa
                    PropiedadProducto propiedad = new PropiedadProducto();
                    propiedad.Nombre = propEdt.Nombre_Propiedad;
                    propiedad.Valor = propEdt.Valor_Propiedad;
                    propiedad.ProductosEmpresa.Add(productos.Single(x => x.IDProductoEmpresa == propEdt.ID_ProductoEmpresa));

                    Context.ApplyChanges(propiedad);
                }
            }

        }
        /// <summary>
        /// Deletes every PropiedadProducto with exactly this name, whatever product it belongs to.
        /// SKUsEmpresa is loaded with each property before the property is deleted.
        /// </summary>
        public void DeletePopiedadProducto(string NombrePropiedad)
        {
            if (NombrePropiedad.IsNullOrWhiteSpace()) throw new ErrorDeProgramacionException("El Nombre de la Propiedad no puede ser Nulo");

            List<PropiedadProducto> propiedades = Context.EmptyPropiedadProductoSet.Include(x => x.SKUsEmpresa).
                Where(x => x.Nombre.Equals(NombrePropiedad)).ToList();
            foreach (var prop in propiedades)
            {
                Context.DeleteObject(prop);
                Context.ApplyChanges(prop);
            }
        }
    }
}
