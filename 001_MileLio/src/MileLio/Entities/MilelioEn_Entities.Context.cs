/*
 * Exposes lazily built, cached Entity Framework queries over the context's entity sets, with a
 * group of read-only properties per entity type. Each getter creates its query with
 * CreateObjectSet on first access, stores it in a backing field and returns that same object on
 * every later read, so the query lives as long as the context. Per entity, the Empty-prefixed
 * property returns the set with no Include paths, while the plain-named property adds Include
 * calls so related entities load in the same query. For entities with a Borrado flag, those two
 * also apply an Entity SQL filter that keeps only rows whose Borrado is false. A matching pair of
 * underscore-prefixed properties returns the same two shapes without that filter, so callers
 * choose by whether they need related data and whether flagged rows must appear.
 */
namespace MileLio.Entities
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    
    public partial class MileLioEntities : ObjectContext
    {
        /// <summary>
        /// Returns ResumenStockActualSet with no Include paths, so this query does not load the
        /// SKUEmpresa and Sucursal references that ResumenStockActualSet brings along. The cached
        /// ObjectQuery is deferred: storing it runs nothing, and each enumeration sends a new
        /// command to the database.
        /// </summary>
        public ObjectQuery<ResumenStockActual> EmptyResumenStockActualSet
        {
            get
            {
                // The null check makes construction happen once per context instance. Callers that
                // chain Where, Include or OrderBy onto the returned value do not change the cached
                // object, because those builder methods return new ObjectQuery instances and leave
                // this one as it is.
                if ((_empty_resumenStockActualSet == null))
                {
                    _empty_resumenStockActualSet = CreateObjectSet<ResumenStockActual>("ResumenStockActualSet");
                }
                // Results of the shared query are materialized under the default AppendOnly merge
                // option, so an entity already tracked by this context keeps its in-memory values
                // when the query runs again and the database row has changed.
                return _empty_resumenStockActualSet;
            }
        }
        /// <summary>
        /// Same entity set as EmptyResumenStockActualSet, but SKUEmpresa and Sucursal are
        /// eager-loaded, so those navigation properties are filled once enumeration finishes. The
        /// Include arguments are navigation property names as strings; the compiler does not check
        /// them, so a renamed property must be updated here by hand.
        /// </summary>
        public ObjectQuery<ResumenStockActual> ResumenStockActualSet
        {
            get
            {
                if ((_resumenStockActualSet == null))
                {
                    _resumenStockActualSet = CreateObjectSet<ResumenStockActual>("ResumenStockActualSet").Include("SKUEmpresa").Include("Sucursal");;
                }
                return _resumenStockActualSet;
            }
        }
    
        /// <summary>
        /// EmptyRolSet and RolSet build identical queries, a plain CreateObjectSet with no Include
        /// and no filter, yet each is cached in its own field, so they are two distinct objects
        /// with the same content.
        /// </summary>
        public ObjectQuery<Rol> EmptyRolSet
        {
            get
            {
                if ((_empty_rolSet == null))
                {
                    _empty_rolSet = CreateObjectSet<Rol>("RolSet");
                }
                return _empty_rolSet;
            }
        }
        /// <summary>
        /// Rol rows have no Borrado filter here, so every row in the set is returned.
        /// </summary>
        public ObjectQuery<Rol> RolSet
        {
            get
            {
                if ((_rolSet == null))
                {
                    _rolSet = CreateObjectSet<Rol>("RolSet");
                }
                return _rolSet;
            }
        }
    
        /// <summary>
        /// Builds the SKU set and narrows it with an Entity SQL predicate; "it" is the default name
        /// ObjectQuery gives the current row, so the text reads as keeping rows whose Borrado is
        /// false.
        /// </summary>
        public ObjectQuery<SKU> EmptySKUSet
        {
            get
            {
                if ((_empty_sKUSet == null))
                {
                    _empty_sKUSet = CreateObjectSet<SKU>("SKUSet");
                    // Reassigning the field replaces the ObjectSet with the ObjectQuery that Where
                    // returns, so the cached value is no longer an ObjectSet and a cast to
                    // ObjectSet would fail. If Borrado can hold null, such rows also fail the
                    // equality and are left out.
                    _empty_sKUSet = _empty_sKUSet.Where("it.Borrado = false");;
                }
                return _empty_sKUSet;
            }
        }
        /// <summary>
        /// Eager-loads Producto, Talle and Temporada and keeps only SKU rows whose Borrado is
        /// false. The filter applies to SKU alone; a Talle or Temporada reached through Include is
        /// loaded whatever its own Borrado value.
        /// </summary>
        public ObjectQuery<SKU> SKUSet
        {
            get
            {
                if ((_sKUSet == null))
                {
                    _sKUSet = CreateObjectSet<SKU>("SKUSet").Include("Producto").Include("Talle").Include("Temporada");;
                    // Where is applied to the query that already carries the Include chain; adding
                    // or removing Include paths above does not change which SKU rows the predicate
                    // admits.
                    _sKUSet = _sKUSet.Where("it.Borrado = false");;
                }
                return _sKUSet;
            }
        }
        /// <summary>
        /// Same Include paths as SKUSet but no Borrado filter, so rows with Borrado true come back
        /// as well. Example: a SKU whose Borrado is true is absent from SKUSet and EmptySKUSet but
        /// present here and in _EmptySKUSet.
        /// </summary>
        public ObjectQuery<SKU> _SKUSet
        {
            get
            {
                if ((_All_sKUSet == null))
                {
                    _All_sKUSet = CreateObjectSet<SKU>("SKUSet").Include("Producto").Include("Talle").Include("Temporada");;
                }
                return _All_sKUSet;
            }
        }
        /// <summary>
        /// Neither Include nor filter is applied, so the cached value is the ObjectSet&lt;SKU&gt;
        /// returned by CreateObjectSet itself, exposed only through the ObjectQuery type.
        /// </summary>
        public ObjectQuery<SKU> _EmptySKUSet
        {
            get
            {
                if ((_EmptyAll_sKUSet == null))
                {
                    _EmptyAll_sKUSet = CreateObjectSet<SKU>("SKUSet");
                }
                return _EmptyAll_sKUSet;
            }
        }
    
        /// <summary>
        /// Bare SKUComponenteSet without related entities; this entity has no Borrado filter and no
        /// underscore variants.
        /// </summary>
        public ObjectQuery<SKUComponente> EmptySKUComponenteSet
        {
            get
            {
                if ((_empty_sKUComponenteSet == null))
                {
                    _empty_sKUComponenteSet = CreateObjectSet<SKUComponente>("SKUComponenteSet");
                }
                return _empty_sKUComponenteSet;
            }
        }
        /// <summary>
        /// Loads both ends of the component relation, Compuesto and Componente, in one query; no
        /// row filter is applied.
        /// </summary>
        public ObjectQuery<SKUComponente> SKUComponenteSet
        {
            get
            {
                if ((_sKUComponenteSet == null))
                {
                    _sKUComponenteSet = CreateObjectSet<SKUComponente>("SKUComponenteSet").Include("Compuesto").Include("Componente");;
                }
                return _sKUComponenteSet;
            }
        }
    
        /// <summary>
        /// SKUEmpresa rows without related data, limited to Borrado false by the predicate applied
        /// below.
        /// </summary>
        public ObjectQuery<SKUEmpresa> EmptySKUEmpresaSet
        {
            get
            {
                if ((_empty_sKUEmpresaSet == null))
                {
                    _empty_sKUEmpresaSet = CreateObjectSet<SKUEmpresa>("SKUEmpresaSet");
                    _empty_sKUEmpresaSet = _empty_sKUEmpresaSet.Where("it.Borrado = false");;
                }
                return _empty_sKUEmpresaSet;
            }
        }
        /// <summary>
        /// Eight Include paths: Calidad, Costo, Empresa, Lote, SKU, UnidadStock, UnidadVentas and
        /// ProductoEmpresa. Eager loading each one adds joins to the generated SQL, so this query
        /// returns the same rows as EmptySKUEmpresaSet at a higher cost per execution.
        /// </summary>
        public ObjectQuery<SKUEmpresa> SKUEmpresaSet
        {
            get
            {
                if ((_sKUEmpresaSet == null))
                {
                    _sKUEmpresaSet = CreateObjectSet<SKUEmpresa>("SKUEmpresaSet").Include("Calidad").Include("Costo").Include("Empresa").Include("Lote").Include("SKU").Include("UnidadStock").Include("UnidadVentas").Include("ProductoEmpresa");;
                    // The filter checks only SKUEmpresa.Borrado; the SKU loaded through Include is
                    // not filtered by its own Borrado flag.
                    _sKUEmpresaSet = _sKUEmpresaSet.Where("it.Borrado = false");;
                }
                return _sKUEmpresaSet;
            }
        }
        /// <summary>
        /// Same eight Include paths as SKUEmpresaSet with no Borrado filter, so flagged rows appear
        /// with their related data loaded.
        /// </summary>
        public ObjectQuery<SKUEmpresa> _SKUEmpresaSet
        {
            get
            {
                if ((_All_sKUEmpresaSet == null))
                {
                    _All_sKUEmpresaSet = CreateObjectSet<SKUEmpresa>("SKUEmpresaSet").Include("Calidad").Include("Costo").Include("Empresa").Include("Lote").Include("SKU").Include("UnidadStock").Include("UnidadVentas").Include("ProductoEmpresa");;
                }
                return _All_sKUEmpresaSet;
            }
        }
        /// <summary>
        /// Raw SKUEmpresaSet: no Include and no filter, so every row is returned and no related
        /// entity is loaded by this query.
        /// </summary>
        public ObjectQuery<SKUEmpresa> _EmptySKUEmpresaSet
        {
            get
            {
                if ((_EmptyAll_sKUEmpresaSet == null))
                {
                    _EmptyAll_sKUEmpresaSet = CreateObjectSet<SKUEmpresa>("SKUEmpresaSet");
                }
                return _EmptyAll_sKUEmpresaSet;
            }
        }
    
        /// <summary>
        /// Bare SKUEmpresaFallaSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SKUEmpresaFalla> EmptySKUEmpresaFallaSet
        {
            get
            {
                if ((_empty_sKUEmpresaFallaSet == null))
                {
                    _empty_sKUEmpresaFallaSet = CreateObjectSet<SKUEmpresaFalla>("SKUEmpresaFallaSet");
                }
                return _empty_sKUEmpresaFallaSet;
            }
        }
        /// <summary>
        /// Eager-loads FallaMercaderia and SKUEmpresa. Because the Borrado filter lives only on the
        /// SKUEmpresa set properties, an SKUEmpresa reached through this Include is loaded even
        /// when its Borrado is true.
        /// </summary>
        public ObjectQuery<SKUEmpresaFalla> SKUEmpresaFallaSet
        {
            get
            {
                if ((_sKUEmpresaFallaSet == null))
                {
                    _sKUEmpresaFallaSet = CreateObjectSet<SKUEmpresaFalla>("SKUEmpresaFallaSet").Include("FallaMercaderia").Include("SKUEmpresa");;
                }
                return _sKUEmpresaFallaSet;
            }
        }
    
        /// <summary>
        /// Bare SKUEmpresaUbicacionSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SKUEmpresaUbicacion> EmptySKUEmpresaUbicacionSet
        {
            get
            {
                if ((_empty_sKUEmpresaUbicacionSet == null))
                {
                    _empty_sKUEmpresaUbicacionSet = CreateObjectSet<SKUEmpresaUbicacion>("SKUEmpresaUbicacionSet");
                }
                return _empty_sKUEmpresaUbicacionSet;
            }
        }
        /// <summary>
        /// Eager-loads Ubicacion and SKUEmpresa; no rows are filtered, and the included SKUEmpresa
        /// is not checked against Borrado.
        /// </summary>
        public ObjectQuery<SKUEmpresaUbicacion> SKUEmpresaUbicacionSet
        {
            get
            {
                if ((_sKUEmpresaUbicacionSet == null))
                {
                    _sKUEmpresaUbicacionSet = CreateObjectSet<SKUEmpresaUbicacion>("SKUEmpresaUbicacionSet").Include("Ubicacion").Include("SKUEmpresa");;
                }
                return _sKUEmpresaUbicacionSet;
            }
        }
    
        /// <summary>
        /// Bare SKUSucLugarExhibSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SKUSucLugarExhib> EmptySKUSucLugarExhibSet
        {
            get
            {
                if ((_empty_sKUSucLugarExhibSet == null))
                {
                    _empty_sKUSucLugarExhibSet = CreateObjectSet<SKUSucLugarExhib>("SKUSucLugarExhibSet");
                }
                return _empty_sKUSucLugarExhibSet;
            }
        }
        /// <summary>
        /// Eager-loads LugarExhibicion and SKUSucursal; the included SKUSucursal is loaded without
        /// the Borrado check that SKUSucursalSet applies.
        /// </summary>
        public ObjectQuery<SKUSucLugarExhib> SKUSucLugarExhibSet
        {
            get
            {
                if ((_sKUSucLugarExhibSet == null))
                {
                    _sKUSucLugarExhibSet = CreateObjectSet<SKUSucLugarExhib>("SKUSucLugarExhibSet").Include("LugarExhibicion").Include("SKUSucursal");;
                }
                return _sKUSucLugarExhibSet;
            }
        }
    
        /// <summary>
        /// SKUSucursal rows without related data, limited to Borrado false.
        /// </summary>
        public ObjectQuery<SKUSucursal> EmptySKUSucursalSet
        {
            get
            {
                if ((_empty_sKUSucursalSet == null))
                {
                    _empty_sKUSucursalSet = CreateObjectSet<SKUSucursal>("SKUSucursalSet");
                    _empty_sKUSucursalSet = _empty_sKUSucursalSet.Where("it.Borrado = false");;
                }
                return _empty_sKUSucursalSet;
            }
        }
        /// <summary>
        /// Eager-loads SKUEmpresa and Sucursal; the predicate below tests only the SKUSucursal
        /// row's own Borrado, not the flags of the included entities.
        /// </summary>
        public ObjectQuery<SKUSucursal> SKUSucursalSet
        {
            get
            {
                if ((_sKUSucursalSet == null))
                {
                    _sKUSucursalSet = CreateObjectSet<SKUSucursal>("SKUSucursalSet").Include("SKUEmpresa").Include("Sucursal");;
                    _sKUSucursalSet = _sKUSucursalSet.Where("it.Borrado = false");;
                }
                return _sKUSucursalSet;
            }
        }
        /// <summary>
        /// Same Include paths as SKUSucursalSet but unfiltered, so rows with Borrado true are
        /// included.
        /// </summary>
        public ObjectQuery<SKUSucursal> _SKUSucursalSet
        {
            get
            {
                if ((_All_sKUSucursalSet == null))
                {
                    _All_sKUSucursalSet = CreateObjectSet<SKUSucursal>("SKUSucursalSet").Include("SKUEmpresa").Include("Sucursal");;
                }
                return _All_sKUSucursalSet;
            }
        }
        /// <summary>
        /// Raw SKUSucursalSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<SKUSucursal> _EmptySKUSucursalSet
        {
            get
            {
                if ((_EmptyAll_sKUSucursalSet == null))
                {
                    _EmptyAll_sKUSucursalSet = CreateObjectSet<SKUSucursal>("SKUSucursalSet");
                }
                return _EmptyAll_sKUSucursalSet;
            }
        }
    
        /// <summary>
        /// Bare StockCierreSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<StockCierre> EmptyStockCierreSet
        {
            get
            {
                if ((_empty_stockCierreSet == null))
                {
                    _empty_stockCierreSet = CreateObjectSet<StockCierre>("StockCierreSet");
                }
                return _empty_stockCierreSet;
            }
        }
        /// <summary>
        /// Eager-loads Deposito with each StockCierre row; no row filter applies to this entity.
        /// </summary>
        public ObjectQuery<StockCierre> StockCierreSet
        {
            get
            {
                if ((_stockCierreSet == null))
                {
                    _stockCierreSet = CreateObjectSet<StockCierre>("StockCierreSet").Include("Deposito");;
                }
                return _stockCierreSet;
            }
        }
    
        /// <summary>
        /// Bare StockCierreSKUSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<StockCierreSKU> EmptyStockCierreSKUSet
        {
            get
            {
                if ((_empty_stockCierreSKUSet == null))
                {
                    _empty_stockCierreSKUSet = CreateObjectSet<StockCierreSKU>("StockCierreSKUSet");
                }
                return _empty_stockCierreSKUSet;
            }
        }
        /// <summary>
        /// Eager-loads SKUEmpresa and StockCierre for each row, so both parents of a StockCierreSKU
        /// are filled in one round trip.
        /// </summary>
        public ObjectQuery<StockCierreSKU> StockCierreSKUSet
        {
            get
            {
                if ((_stockCierreSKUSet == null))
                {
                    _stockCierreSKUSet = CreateObjectSet<StockCierreSKU>("StockCierreSKUSet").Include("SKUEmpresa").Include("StockCierre");;
                }
                return _stockCierreSKUSet;
            }
        }
    
        /// <summary>
        /// Bare SucursalCostoFijoSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SucursalCostoFijo> EmptySucursalCostoFijoSet
        {
            get
            {
                if ((_empty_sucursalCostoFijoSet == null))
                {
                    _empty_sucursalCostoFijoSet = CreateObjectSet<SucursalCostoFijo>("SucursalCostoFijoSet");
                }
                return _empty_sucursalCostoFijoSet;
            }
        }
        /// <summary>
        /// Eager-loads SucursalDatos; no row filter applies.
        /// </summary>
        public ObjectQuery<SucursalCostoFijo> SucursalCostoFijoSet
        {
            get
            {
                if ((_sucursalCostoFijoSet == null))
                {
                    _sucursalCostoFijoSet = CreateObjectSet<SucursalCostoFijo>("SucursalCostoFijoSet").Include("SucursalDatos");;
                }
                return _sucursalCostoFijoSet;
            }
        }
    
        /// <summary>
        /// Sucursal rows without related data, limited to Borrado false.
        /// </summary>
        public ObjectQuery<Sucursal> EmptySucursalSet
        {
            get
            {
                if ((_empty_sucursalSet == null))
                {
                    _empty_sucursalSet = CreateObjectSet<Sucursal>("SucursalSet");
                    _empty_sucursalSet = _empty_sucursalSet.Where("it.Borrado = false");;
                }
                return _empty_sucursalSet;
            }
        }
        /// <summary>
        /// Six Include paths: DepositoVentas, Direccion, Empresa, SucursalPresupuesto, Zona and
        /// DepositoTransferencias. Imagen and ImagenReportes are not among them, so code reading
        /// those navigation properties from this query's results does not get them loaded by it.
        /// </summary>
        public ObjectQuery<Sucursal> SucursalSet
        {
            get
            {
                if ((_sucursalSet == null))
                {
                    _sucursalSet = CreateObjectSet<Sucursal>("SucursalSet").Include("DepositoVentas").Include("Direccion").Include("Empresa").Include("SucursalPresupuesto").Include("Zona").Include("DepositoTransferencias");;
                    _sucursalSet = _sucursalSet.Where("it.Borrado = false");;
                }
                return _sucursalSet;
            }
        }
        /// <summary>
        /// Eight Include paths, Imagen and ImagenReportes on top of SucursalSet's six, and no
        /// Borrado filter. The filtered and unfiltered Sucursal queries therefore differ in which
        /// related data they load as well as in which rows they return.
        /// </summary>
        public ObjectQuery<Sucursal> _SucursalSet
        {
            get
            {
                if ((_All_sucursalSet == null))
                {
                    _All_sucursalSet = CreateObjectSet<Sucursal>("SucursalSet").Include("DepositoVentas").Include("Direccion").Include("Empresa").Include("Imagen").Include("SucursalPresupuesto").Include("Zona").Include("DepositoTransferencias").Include("ImagenReportes");;
                }
                return _All_sucursalSet;
            }
        }
        /// <summary>
        /// Raw SucursalSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<Sucursal> _EmptySucursalSet
        {
            get
            {
                if ((_EmptyAll_sucursalSet == null))
                {
                    _EmptyAll_sucursalSet = CreateObjectSet<Sucursal>("SucursalSet");
                }
                return _EmptyAll_sucursalSet;
            }
        }
    
        /// <summary>
        /// Bare SucursalDatosSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SucursalDatos> EmptySucursalDatosSet
        {
            get
            {
                if ((_empty_sucursalDatosSet == null))
                {
                    _empty_sucursalDatosSet = CreateObjectSet<SucursalDatos>("SucursalDatosSet");
                }
                return _empty_sucursalDatosSet;
            }
        }
        /// <summary>
        /// Eager-loads Sucursal and UsuarioEncargado; the included Sucursal is loaded whatever its
        /// Borrado value.
        /// </summary>
        public ObjectQuery<SucursalDatos> SucursalDatosSet
        {
            get
            {
                if ((_sucursalDatosSet == null))
                {
                    _sucursalDatosSet = CreateObjectSet<SucursalDatos>("SucursalDatosSet").Include("Sucursal").Include("UsuarioEncargado");;
                }
                return _sucursalDatosSet;
            }
        }
    
        /// <summary>
        /// Bare SucursalEmpleadosFijosSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SucursalEmpleadosFijos> EmptySucursalEmpleadosFijosSet
        {
            get
            {
                if ((_empty_sucursalEmpleadosFijosSet == null))
                {
                    _empty_sucursalEmpleadosFijosSet = CreateObjectSet<SucursalEmpleadosFijos>("SucursalEmpleadosFijosSet");
                }
                return _empty_sucursalEmpleadosFijosSet;
            }
        }
        /// <summary>
        /// Eager-loads Empleado, Sucursal and TipoEmpleado in one query; no row filter applies.
        /// </summary>
        public ObjectQuery<SucursalEmpleadosFijos> SucursalEmpleadosFijosSet
        {
            get
            {
                if ((_sucursalEmpleadosFijosSet == null))
                {
                    _sucursalEmpleadosFijosSet = CreateObjectSet<SucursalEmpleadosFijos>("SucursalEmpleadosFijosSet").Include("Empleado").Include("Sucursal").Include("TipoEmpleado");;
                }
                return _sucursalEmpleadosFijosSet;
            }
        }
    
        /// <summary>
        /// Bare SucursalNumeradorDocSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SucursalNumeradorDoc> EmptySucursalNumeradorDocSet
        {
            get
            {
                if ((_empty_sucursalNumeradorDocSet == null))
                {
                    _empty_sucursalNumeradorDocSet = CreateObjectSet<SucursalNumeradorDoc>("SucursalNumeradorDocSet");
                }
                return _empty_sucursalNumeradorDocSet;
            }
        }
        /// <summary>
        /// Eager-loads Sucursal and TipoDocumento; both are loaded even when their own Borrado is
        /// true, since the filter exists only on their set properties.
        /// </summary>
        public ObjectQuery<SucursalNumeradorDoc> SucursalNumeradorDocSet
        {
            get
            {
                if ((_sucursalNumeradorDocSet == null))
                {
                    _sucursalNumeradorDocSet = CreateObjectSet<SucursalNumeradorDoc>("SucursalNumeradorDocSet").Include("Sucursal").Include("TipoDocumento");;
                }
                return _sucursalNumeradorDocSet;
            }
        }
    
        /// <summary>
        /// Bare SurtidoSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<Surtido> EmptySurtidoSet
        {
            get
            {
                if ((_empty_surtidoSet == null))
                {
                    _empty_surtidoSet = CreateObjectSet<Surtido>("SurtidoSet");
                }
                return _empty_surtidoSet;
            }
        }
        /// <summary>
        /// Eager-loads three separate user references, UsuarioAsignado, UsuarioControlador1 and
        /// UsuarioControlador2; each is its own Include path and its own join.
        /// </summary>
        public ObjectQuery<Surtido> SurtidoSet
        {
            get
            {
                if ((_surtidoSet == null))
                {
                    _surtidoSet = CreateObjectSet<Surtido>("SurtidoSet").Include("UsuarioAsignado").Include("UsuarioControlador1").Include("UsuarioControlador2");;
                }
                return _surtidoSet;
            }
        }
    
        /// <summary>
        /// Bare SurtidoLineaSet with no Include and no filter.
        /// </summary>
        public ObjectQuery<SurtidoLinea> EmptySurtidoLineaSet
        {
            get
            {
                if ((_empty_surtidoLineaSet == null))
                {
                    _empty_surtidoLineaSet = CreateObjectSet<SurtidoLinea>("SurtidoLineaSet");
                }
                return _empty_surtidoLineaSet;
            }
        }
        /// <summary>
        /// Eager-loads Carton, DepositoUbicacion, SKUEmpresa and Surtido for each line; no row
        /// filter applies.
        /// </summary>
        public ObjectQuery<SurtidoLinea> SurtidoLineaSet
        {
            get
            {
                if ((_surtidoLineaSet == null))
                {
                    _surtidoLineaSet = CreateObjectSet<SurtidoLinea>("SurtidoLineaSet").Include("Carton").Include("DepositoUbicacion").Include("SKUEmpresa").Include("Surtido");;
                }
                return _surtidoLineaSet;
            }
        }
    
        /// <summary>
        /// Talle has no Include paths in any variant, so this query and TalleSet build the same
        /// filtered query, cached in separate fields.
        /// </summary>
        public ObjectQuery<Talle> EmptyTalleSet
        {
            get
            {
                if ((_empty_talleSet == null))
                {
                    _empty_talleSet = CreateObjectSet<Talle>("TalleSet");
                    _empty_talleSet = _empty_talleSet.Where("it.Borrado = false");;
                }
                return _empty_talleSet;
            }
        }
        /// <summary>
        /// Filtered to Borrado false like EmptyTalleSet; the two properties differ only in which
        /// field caches the result.
        /// </summary>
        public ObjectQuery<Talle> TalleSet
        {
            get
            {
                if ((_talleSet == null))
                {
                    _talleSet = CreateObjectSet<Talle>("TalleSet");
                    _talleSet = _talleSet.Where("it.Borrado = false");;
                }
                return _talleSet;
            }
        }
        /// <summary>
        /// Unfiltered TalleSet; with no Include paths here, this matches _EmptyTalleSet in content.
        /// </summary>
        public ObjectQuery<Talle> _TalleSet
        {
            get
            {
                if ((_All_talleSet == null))
                {
                    _All_talleSet = CreateObjectSet<Talle>("TalleSet");
                }
                return _All_talleSet;
            }
        }
        /// <summary>
        /// Raw TalleSet, the same query as _TalleSet held in its own field.
        /// </summary>
        public ObjectQuery<Talle> _EmptyTalleSet
        {
            get
            {
                if ((_EmptyAll_talleSet == null))
                {
                    _EmptyAll_talleSet = CreateObjectSet<Talle>("TalleSet");
                }
                return _EmptyAll_talleSet;
            }
        }
    
        /// <summary>
        /// TalleriaProducto has no Include paths and no filter, so EmptyTalleriaProductoSet and
        /// TalleriaProductoSet return the same rows.
        /// </summary>
        public ObjectQuery<TalleriaProducto> EmptyTalleriaProductoSet
        {
            get
            {
                if ((_empty_talleriaProductoSet == null))
                {
                    _empty_talleriaProductoSet = CreateObjectSet<TalleriaProducto>("TalleriaProductoSet");
                }
                return _empty_talleriaProductoSet;
            }
        }
        /// <summary>
        /// Same bare query as EmptyTalleriaProductoSet, cached separately.
        /// </summary>
        public ObjectQuery<TalleriaProducto> TalleriaProductoSet
        {
            get
            {
                if ((_talleriaProductoSet == null))
                {
                    _talleriaProductoSet = CreateObjectSet<TalleriaProducto>("TalleriaProductoSet");
                }
                return _talleriaProductoSet;
            }
        }
    
        /// <summary>
        /// TarjetaCredito rows without related data, limited to Borrado false.
        /// </summary>
        public ObjectQuery<TarjetaCredito> EmptyTarjetaCreditoSet
        {
            get
            {
                if ((_empty_tarjetaCreditoSet == null))
                {
                    _empty_tarjetaCreditoSet = CreateObjectSet<TarjetaCredito>("TarjetaCreditoSet");
                    _empty_tarjetaCreditoSet = _empty_tarjetaCreditoSet.Where("it.Borrado = false");;
                }
                return _empty_tarjetaCreditoSet;
            }
        }
        /// <summary>
        /// Eager-loads Financiera and ClienteMayorista and keeps only rows whose Borrado is false;
        /// Imagen is not included.
        /// </summary>
        public ObjectQuery<TarjetaCredito> TarjetaCreditoSet
        {
            get
            {
                if ((_tarjetaCreditoSet == null))
                {
                    _tarjetaCreditoSet = CreateObjectSet<TarjetaCredito>("TarjetaCreditoSet").Include("Financiera").Include("ClienteMayorista");;
                    _tarjetaCreditoSet = _tarjetaCreditoSet.Where("it.Borrado = false");;
                }
                return _tarjetaCreditoSet;
            }
        }
        /// <summary>
        /// Adds Imagen to the Include list of TarjetaCreditoSet and drops the Borrado filter, so
        /// this shape differs from the filtered one in both loaded data and rows.
        /// </summary>
        public ObjectQuery<TarjetaCredito> _TarjetaCreditoSet
        {
            get
            {
                if ((_All_tarjetaCreditoSet == null))
                {
                    _All_tarjetaCreditoSet = CreateObjectSet<TarjetaCredito>("TarjetaCreditoSet").Include("Financiera").Include("Imagen").Include("ClienteMayorista");;
                }
                return _All_tarjetaCreditoSet;
            }
        }
        /// <summary>
        /// Raw TarjetaCreditoSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<TarjetaCredito> _EmptyTarjetaCreditoSet
        {
            get
            {
                if ((_EmptyAll_tarjetaCreditoSet == null))
                {
                    _EmptyAll_tarjetaCreditoSet = CreateObjectSet<TarjetaCredito>("TarjetaCreditoSet");
                }
                return _EmptyAll_tarjetaCreditoSet;
            }
        }
    
        /// <summary>
        /// TarjetaFidelizacion rows without related data, limited to Borrado false.
        /// </summary>
        public ObjectQuery<TarjetaFidelizacion> EmptyTarjetaFidelizacionSet
        {
            get
            {
                if ((_empty_tarjetaFidelizacionSet == null))
                {
                    _empty_tarjetaFidelizacionSet = CreateObjectSet<TarjetaFidelizacion>("TarjetaFidelizacionSet");
                    _empty_tarjetaFidelizacionSet = _empty_tarjetaFidelizacionSet.Where("it.Borrado = false");;
                }
                return _empty_tarjetaFidelizacionSet;
            }
        }
        /// <summary>
        /// Eager-loads Empresa and applies the Borrado filter to the TarjetaFidelizacion rows only.
        /// </summary>
        public ObjectQuery<TarjetaFidelizacion> TarjetaFidelizacionSet
        {
            get
            {
                if ((_tarjetaFidelizacionSet == null))
                {
                    _tarjetaFidelizacionSet = CreateObjectSet<TarjetaFidelizacion>("TarjetaFidelizacionSet").Include("Empresa");;
                    _tarjetaFidelizacionSet = _tarjetaFidelizacionSet.Where("it.Borrado = false");;
                }
                return _tarjetaFidelizacionSet;
            }
        }
        /// <summary>
        /// Same Empresa include as TarjetaFidelizacionSet, without the Borrado filter.
        /// </summary>
        public ObjectQuery<TarjetaFidelizacion> _TarjetaFidelizacionSet
        {
            get
            {
                if ((_All_tarjetaFidelizacionSet == null))
                {
                    _All_tarjetaFidelizacionSet = CreateObjectSet<TarjetaFidelizacion>("TarjetaFidelizacionSet").Include("Empresa");;
                }
                return _All_tarjetaFidelizacionSet;
            }
        }
        /// <summary>
        /// Raw TarjetaFidelizacionSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<TarjetaFidelizacion> _EmptyTarjetaFidelizacionSet
        {
            get
            {
                if ((_EmptyAll_tarjetaFidelizacionSet == null))
                {
                    _EmptyAll_tarjetaFidelizacionSet = CreateObjectSet<TarjetaFidelizacion>("TarjetaFidelizacionSet");
                }
                return _EmptyAll_tarjetaFidelizacionSet;
            }
        }
    
        /// <summary>
        /// Temporada has no filter and no Include here, so EmptyTemporadaSet and TemporadaSet build
        /// the same query, cached in separate fields.
        /// </summary>
        public ObjectQuery<Temporada> EmptyTemporadaSet
        {
            get
            {
                if ((_empty_temporadaSet == null))
                {
                    _empty_temporadaSet = CreateObjectSet<Temporada>("TemporadaSet");
                }
                return _empty_temporadaSet;
            }
        }
        /// <summary>
        /// Same bare query as EmptyTemporadaSet.
        /// </summary>
        public ObjectQuery<Temporada> TemporadaSet
        {
            get
            {
                if ((_temporadaSet == null))
                {
                    _temporadaSet = CreateObjectSet<Temporada>("TemporadaSet");
                }
                return _temporadaSet;
            }
        }
    
        /// <summary>
        /// TipoAsuntoCliente uses no Include paths, so its four properties produce only two
        /// distinct queries: filtered (this one and TipoAsuntoClienteSet) and unfiltered (the two
        /// underscore properties).
        /// </summary>
        public ObjectQuery<TipoAsuntoCliente> EmptyTipoAsuntoClienteSet
        {
            get
            {
                if ((_empty_tipoAsuntoClienteSet == null))
                {
                    _empty_tipoAsuntoClienteSet = CreateObjectSet<TipoAsuntoCliente>("TipoAsuntoClienteSet");
                    _empty_tipoAsuntoClienteSet = _empty_tipoAsuntoClienteSet.Where("it.Borrado = false");;
                }
                return _empty_tipoAsuntoClienteSet;
            }
        }
        /// <summary>
        /// Filtered to Borrado false; same content as EmptyTipoAsuntoClienteSet.
        /// </summary>
        public ObjectQuery<TipoAsuntoCliente> TipoAsuntoClienteSet
        {
            get
            {
                if ((_tipoAsuntoClienteSet == null))
                {
                    _tipoAsuntoClienteSet = CreateObjectSet<TipoAsuntoCliente>("TipoAsuntoClienteSet");
                    _tipoAsuntoClienteSet = _tipoAsuntoClienteSet.Where("it.Borrado = false");;
                }
                return _tipoAsuntoClienteSet;
            }
        }
        /// <summary>
        /// Unfiltered; same content as _EmptyTipoAsuntoClienteSet.
        /// </summary>
        public ObjectQuery<TipoAsuntoCliente> _TipoAsuntoClienteSet
        {
            get
            {
                if ((_All_tipoAsuntoClienteSet == null))
                {
                    _All_tipoAsuntoClienteSet = CreateObjectSet<TipoAsuntoCliente>("TipoAsuntoClienteSet");
                }
                return _All_tipoAsuntoClienteSet;
            }
        }
        /// <summary>
        /// Raw TipoAsuntoClienteSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<TipoAsuntoCliente> _EmptyTipoAsuntoClienteSet
        {
            get
            {
                if ((_EmptyAll_tipoAsuntoClienteSet == null))
                {
                    _EmptyAll_tipoAsuntoClienteSet = CreateObjectSet<TipoAsuntoCliente>("TipoAsuntoClienteSet");
                }
                return _EmptyAll_tipoAsuntoClienteSet;
            }
        }
    
        /// <summary>
        /// TipoCarton follows the same pattern as TipoAsuntoCliente: no Include paths, so the
        /// filtered pair match each other and the unfiltered pair match each other.
        /// </summary>
        public ObjectQuery<TipoCarton> EmptyTipoCartonSet
        {
            get
            {
                if ((_empty_tipoCartonSet == null))
                {
                    _empty_tipoCartonSet = CreateObjectSet<TipoCarton>("TipoCartonSet");
                    _empty_tipoCartonSet = _empty_tipoCartonSet.Where("it.Borrado = false");;
                }
                return _empty_tipoCartonSet;
            }
        }
        /// <summary>
        /// Filtered to Borrado false; same content as EmptyTipoCartonSet.
        /// </summary>
        public ObjectQuery<TipoCarton> TipoCartonSet
        {
            get
            {
                if ((_tipoCartonSet == null))
                {
                    _tipoCartonSet = CreateObjectSet<TipoCarton>("TipoCartonSet");
                    _tipoCartonSet = _tipoCartonSet.Where("it.Borrado = false");;
                }
                return _tipoCartonSet;
            }
        }
        /// <summary>
        /// Unfiltered; same content as _EmptyTipoCartonSet.
        /// </summary>
        public ObjectQuery<TipoCarton> _TipoCartonSet
        {
            get
            {
                if ((_All_tipoCartonSet == null))
                {
                    _All_tipoCartonSet = CreateObjectSet<TipoCarton>("TipoCartonSet");
                }
                return _All_tipoCartonSet;
            }
        }
        /// <summary>
        /// Raw TipoCartonSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<TipoCarton> _EmptyTipoCartonSet
        {
            get
            {
                if ((_EmptyAll_tipoCartonSet == null))
                {
                    _EmptyAll_tipoCartonSet = CreateObjectSet<TipoCarton>("TipoCartonSet");
                }
                return _EmptyAll_tipoCartonSet;
            }
        }
    
        /// <summary>
        /// TipoDocumento rows without related data, limited to Borrado false.
        /// </summary>
        public ObjectQuery<TipoDocumento> EmptyTipoDocumentoSet
        {
            get
            {
                if ((_empty_tipoDocumentoSet == null))
                {
                    _empty_tipoDocumentoSet = CreateObjectSet<TipoDocumento>("TipoDocumentoSet");
                    _empty_tipoDocumentoSet = _empty_tipoDocumentoSet.Where("it.Borrado = false");;
                }
                return _empty_tipoDocumentoSet;
            }
        }
        /// <summary>
        /// Six Include paths: three movement types (stock out, stock in and cash),
        /// TipoDocContraDoc, TipoDocGeneracionVale and Reporte_Layout. Included TipoDocumento
        /// references such as TipoDocContraDoc are not themselves filtered by Borrado.
        /// </summary>
        public ObjectQuery<TipoDocumento> TipoDocumentoSet
        {
            get
            {
                if ((_tipoDocumentoSet == null))
                {
                    _tipoDocumentoSet = CreateObjectSet<TipoDocumento>("TipoDocumentoSet").Include("TipoMovimientoStockSalida").Include("TipoMovimientoStockEntrada").Include("TipoMovimientoCaja").Include("TipoDocContraDoc").Include("TipoDocGeneracionVale").Include("Reporte_Layout");;
                    _tipoDocumentoSet = _tipoDocumentoSet.Where("it.Borrado = false");;
                }
                return _tipoDocumentoSet;
            }
        }
        public ObjectQuery<TipoDocumento> _TipoDocumentoSet
        {
            get
            {
                if ((_All_tipoDocumentoSet == null))
                {
                    // Seven Include paths, ImagenMenu plus the six of TipoDocumentoSet, and no
                    // Borrado filter.
                    _All_tipoDocumentoSet = CreateObjectSet<TipoDocumento>("TipoDocumentoSet").Include("ImagenMenu").Include("TipoMovimientoStockSalida").Include("TipoMovimientoStockEntrada").Include("TipoMovimientoCaja").Include("TipoDocContraDoc").Include("TipoDocGeneracionVale").Include("Reporte_Layout");;
                }
                return _All_tipoDocumentoSet;
            }
        }
        /// <summary>
        /// Raw TipoDocumentoSet: no Include, no filter.
        /// </summary>
        public ObjectQuery<TipoDocumento> _EmptyTipoDocumentoSet
        {
            get
            {
                if ((_EmptyAll_tipoDocumentoSet == null))
                {
                    _EmptyAll_tipoDocumentoSet = CreateObjectSet<TipoDocumento>("TipoDocumentoSet");
                }
                return _EmptyAll_tipoDocumentoSet;
            }
        }
    
        /// <summary>
        /// TipoDocumentoIdentidad uses no Include paths, so this filtered query matches
        /// TipoDocumentoIdentidadSet, and the two underscore properties match each other.
        /// </summary>
        public ObjectQuery<TipoDocumentoIdentidad> EmptyTipoDocumentoIdentidadSet
        {
            get
            {
                if ((_empty_tipoDocumentoIdentidadSet == null))
                {
                    _empty_tipoDocumentoIdentidadSet = CreateObjectSet<TipoDocumentoIdentidad>("TipoDocumentoIdentidadSet");
                    _empty_tipoDocumentoIdentidadSet = _empty_tipoDocumentoIdentidadSet.Where("it.Borrado = false");;
                }
                return _empty_tipoDocumentoIdentidadSet;
            }
        }
        /// <summary>
        /// Filtered to Borrado false; same content as EmptyTipoDocumentoIdentidadSet.
        /// </summary>
        public ObjectQuery<TipoDocumentoIdentidad> TipoDocumentoIdentidadSet
        {
            get
            {
                if ((_tipoDocumentoIdentidadSet == null))
                {
                    _tipoDocumentoIdentidadSet = CreateObjectSet<TipoDocumentoIdentidad>("TipoDocumentoIdentidadSet");
                    _tipoDocumentoIdentidadSet = _tipoDocumentoIdentidadSet.Where("it.Borrado = false");;
                }
                return _tipoDocumentoIdentidadSet;
            }
        }
        /// <summary>
        /// Unfiltered; same content as _EmptyTipoDocumentoIdentidadSet.
        /// </summary>
        public ObjectQuery<TipoDocumentoIdentidad> _TipoDocumentoIdentidadSet
        {
            get
            {
                if ((_All_tipoDocumentoIdentidadSet == null))
                {
                    _All_tipoDocumentoIdentidadSet = CreateObjectSet<TipoDocumentoIdentidad>("TipoDocumentoIdentidadSet");
                }
                return _All_tipoDocumentoIdentidadSet;
            }
        }
        /// <summary>
        /// Raw TipoDocumentoIdentidadSet: no Include, no filter, every row returned.
        /// </summary>
        public ObjectQuery<TipoDocumentoIdentidad> _EmptyTipoDocumentoIdentidadSet
        {
            get
            {
                if ((_EmptyAll_tipoDocumentoIdentidadSet == null))
                {
                    _EmptyAll_tipoDocumentoIdentidadSet = CreateObjectSet<TipoDocumentoIdentidad>("TipoDocumentoIdentidadSet");
                }
                return _EmptyAll_tipoDocumentoIdentidadSet;
            }
        }
    }
}
