/*
 * Builds Entity Framework queries over the model's entity sets on first read and caches each one
 * on this context for the rest of its lifetime. Each getter calls CreateObjectSet for a named
 * entity set. It may chain Include paths so related objects load with the results, and may add an
 * Entity SQL filter that drops rows whose Borrado is true. It stores the result in a backing field
 * and returns that same query object on every later read. Many entities appear in several
 * variants: the plain name adds Include paths and the filter where these exist, the
 * underscore-prefixed name drops the filter, and the Empty-prefixed names carry no Include paths.
 * Reading a property sends nothing to the store; a query runs only when a caller enumerates it or
 * composes it and executes it.
 */
namespace MileLio.Entities
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    
    
    public partial class MileLioEntities : ObjectContext
    {
        /// <summary>
        /// On first read this creates the ObjectSet for the ConfiguracionMenuPOSSet entity set and
        /// keeps it. No Borrado filter and no Include paths are applied here, so enumerating it
        /// returns every row with only its scalar data loaded.
        /// </summary>
        public ObjectQuery<ConfiguracionMenuPOS> EmptyConfiguracionMenuPOSSet
        {
            get
            {
                // The null test makes creation happen once per context instance. Every later read
                // returns the same ObjectQuery object, so the set name below is resolved only on
                // that first read.
                if ((_empty_configuracionMenuPOSSet == null))
                {
                    // The string must exactly match an entity set name in the model's container.
                    // The compiler cannot check it, so a mismatch surfaces only when this line
                    // first runs.
                    _empty_configuracionMenuPOSSet = CreateObjectSet<ConfiguracionMenuPOS>("ConfiguracionMenuPOSSet");
                }
                return _empty_configuracionMenuPOSSet;
            }
        }
        /// <summary>
        /// Targets the same entity set as EmptyConfiguracionMenuPOSSet, but results also bring
        /// their Moneda, POS and TipoDocumento related objects in the same query. This avoids a
        /// separate load per navigation property.
        /// </summary>
        public ObjectQuery<ConfiguracionMenuPOS> ConfiguracionMenuPOSSet
        {
            get
            {
                if ((_configuracionMenuPOSSet == null))
                {
                    // Include does not change the ObjectSet; it returns a new query, which is why
                    // the whole chain's result is what gets cached. The paths are plain strings,
                    // so renaming a navigation property in the model is not caught at compile
                    // time.
                    _configuracionMenuPOSSet = CreateObjectSet<ConfiguracionMenuPOS>("ConfiguracionMenuPOSSet").Include("Moneda").Include("POS").Include("TipoDocumento");
                }
                return _configuracionMenuPOSSet;
            }
        }

        #region TipoEmpleado
        /// <summary>
        /// All four TipoEmpleado getters read the TipoEmpleadoSet entity set, and none of them
        /// loads related objects. The two names without a leading underscore exclude rows with
        /// Borrado true; the two with one return every row.
        /// </summary>
        public ObjectQuery<TipoEmpleado> EmptyTipoEmpleadoSet
        {
            get
            {
                if ((_empty_tipoEmpleadoSet == null))
                {
                    _empty_tipoEmpleadoSet = CreateObjectSet<TipoEmpleado>("TipoEmpleadoSet");
                   // "it" is the default alias an ObjectQuery gives the current row in Entity SQL,
                   // so this keeps only rows whose Borrado is false. Where returns a new query
                   // rather than altering the old one, so the field must be reassigned. Dropping
                   // the assignment would leave the unfiltered set cached.
                   _empty_tipoEmpleadoSet = _empty_tipoEmpleadoSet.Where("it.Borrado = false");
                }
                return _empty_tipoEmpleadoSet;
            }
        }

        /// <summary>
        /// Produces the same rows as EmptyTipoEmpleadoSet because neither adds Include paths. Each
        /// has its own backing field, so the two properties hand out different ObjectQuery
        /// instances.
        /// </summary>
        public ObjectQuery<TipoEmpleado> TipoEmpleadoSet
        {
            get
            {
                if ((_tipoEmpleadoSet == null))
                {
                    _tipoEmpleadoSet = CreateObjectSet<TipoEmpleado>("TipoEmpleadoSet");
                   // Callers that chain further operators on the returned query get new query
                   // objects. The cached, filtered query itself stays unchanged for the next
                   // reader.
                   _tipoEmpleadoSet = _tipoEmpleadoSet.Where("it.Borrado = false");
                }
                return _tipoEmpleadoSet;
            }
        }
        /// <summary>
        /// Leaves out the Borrado filter. For example, looking up a row whose Borrado is true finds
        /// it here but returns nothing through TipoEmpleadoSet.
        /// </summary>
        public ObjectQuery<TipoEmpleado> _TipoEmpleadoSet
        {
            get
            {
                if ((_All_tipoEmpleadoSet == null))
                {
                    _All_tipoEmpleadoSet = CreateObjectSet<TipoEmpleado>("TipoEmpleadoSet");
                }
                return _All_tipoEmpleadoSet;
            }
        }
        /// <summary>
        /// Builds the same unfiltered, include-free query as _TipoEmpleadoSet but caches it in a
        /// separate field. Comparing the two properties by reference therefore gives false, even
        /// though their rows match.
        /// </summary>
        public ObjectQuery<TipoEmpleado> _EmptyTipoEmpleadoSet
        {
            get
            {
                if ((_EmptyAll_tipoEmpleadoSet == null))
                {
                    _EmptyAll_tipoEmpleadoSet = CreateObjectSet<TipoEmpleado>("TipoEmpleadoSet");
                }
                return _EmptyAll_tipoEmpleadoSet;
            }
        }

        #endregion

        #region TipoFalla
        /// <summary>
        /// TipoFalla follows the TipoEmpleado layout: four getters over TipoFallaSet, no Include
        /// paths, and the Borrado filter only on the two names without a leading underscore.
        /// </summary>
        public ObjectQuery<TipoFalla> EmptyTipoFallaSet
        {
            get
            {
                if ((_empty_tipoFallaSet == null))
                {
                    _empty_tipoFallaSet = CreateObjectSet<TipoFalla>("TipoFallaSet");
                   // Same Entity SQL predicate as the other filtered getters. A row with Borrado
                   // true is never materialised through this query or through TipoFallaSet.
                   _empty_tipoFallaSet = _empty_tipoFallaSet.Where("it.Borrado = false");
                }
                return _empty_tipoFallaSet;
            }
        }
        public ObjectQuery<TipoFalla> TipoFallaSet
        {
            get
            {
                if ((_tipoFallaSet == null))
                {
                    _tipoFallaSet = CreateObjectSet<TipoFalla>("TipoFallaSet");
                   _tipoFallaSet = _tipoFallaSet.Where("it.Borrado = false");
                }
                return _tipoFallaSet;
            }
        }
        /// <summary>
        /// Unfiltered counterpart of TipoFallaSet, for reads that must also reach rows whose
        /// Borrado is true.
        /// </summary>
        public ObjectQuery<TipoFalla> _TipoFallaSet
        {
            get
            {
                if ((_All_tipoFallaSet == null))
                {
                    _All_tipoFallaSet = CreateObjectSet<TipoFalla>("TipoFallaSet");
                }
                return _All_tipoFallaSet;
            }
        }
        /// <summary>
        /// Bare query over TipoFallaSet: no filter and no related objects, cached separately from
        /// _TipoFallaSet.
        /// </summary>
        public ObjectQuery<TipoFalla> _EmptyTipoFallaSet
        {
            get
            {
                if ((_EmptyAll_tipoFallaSet == null))
                {
                    _EmptyAll_tipoFallaSet = CreateObjectSet<TipoFalla>("TipoFallaSet");
                }
                return _EmptyAll_tipoFallaSet;
            }
        }

        #endregion

        #region TipoMedioPago
        /// <summary>
        /// Filtered but without Include. Unlike TipoMedioPagoSet, its results do not bring
        /// TipoDeMedioDePagoAlRemesar along with them.
        /// </summary>
        public ObjectQuery<TipoMedioPago> EmptyTipoMedioPagoSet
        {
            get
            {
                if ((_empty_tipoMedioPagoSet == null))
                {
                    _empty_tipoMedioPagoSet = CreateObjectSet<TipoMedioPago>("TipoMedioPagoSet");
                   _empty_tipoMedioPagoSet = _empty_tipoMedioPagoSet.Where("it.Borrado = false");
                }
                return _empty_tipoMedioPagoSet;
            }
        }

        /// <summary>
        /// The plain TipoMedioPago getter both eager-loads TipoDeMedioDePagoAlRemesar and hides
        /// rows with Borrado true.
        /// </summary>
        public ObjectQuery<TipoMedioPago> TipoMedioPagoSet
        {
            get
            {
                if ((_tipoMedioPagoSet == null))
                {
                    _tipoMedioPagoSet = CreateObjectSet<TipoMedioPago>("TipoMedioPagoSet").Include("TipoDeMedioDePagoAlRemesar");
                   // The filter is chained onto the query that already carries the Include path.
                   // The cached result therefore applies both the filter and the Include.
                   _tipoMedioPagoSet = _tipoMedioPagoSet.Where("it.Borrado = false");
                }
                return _tipoMedioPagoSet;
            }
        }
        /// <summary>
        /// Keeps the Include of TipoMedioPagoSet but drops the filter. A row with Borrado true
        /// appears here together with its TipoDeMedioDePagoAlRemesar, yet is absent from
        /// TipoMedioPagoSet.
        /// </summary>
        public ObjectQuery<TipoMedioPago> _TipoMedioPagoSet
        {
            get
            {
                if ((_All_tipoMedioPagoSet == null))
                {
                    _All_tipoMedioPagoSet = CreateObjectSet<TipoMedioPago>("TipoMedioPagoSet").Include("TipoDeMedioDePagoAlRemesar");
                }
                return _All_tipoMedioPagoSet;
            }
        }
        /// <summary>
        /// Neither filtered nor eager-loading: the broadest, lightest query over TipoMedioPagoSet.
        /// </summary>
        public ObjectQuery<TipoMedioPago> _EmptyTipoMedioPagoSet
        {
            get
            {
                if ((_EmptyAll_tipoMedioPagoSet == null))
                {
                    _EmptyAll_tipoMedioPagoSet = CreateObjectSet<TipoMedioPago>("TipoMedioPagoSet");
                }
                return _EmptyAll_tipoMedioPagoSet;
            }
        }
        #endregion

        #region TipoMovimientoCaja
        /// <summary>
        /// The Empty variant applies the Borrado filter but leaves RolAutoriza and UsuarioAutoriza
        /// unloaded.
        /// </summary>
        public ObjectQuery<TipoMovimientoCaja> EmptyTipoMovimientoCajaSet
        {
            get
            {
                if ((_empty_tipoMovimientoCajaSet == null))
                {
                    _empty_tipoMovimientoCajaSet = CreateObjectSet<TipoMovimientoCaja>("TipoMovimientoCajaSet");
                   _empty_tipoMovimientoCajaSet = _empty_tipoMovimientoCajaSet.Where("it.Borrado = false");
                }
                return _empty_tipoMovimientoCajaSet;
            }
        }
        public ObjectQuery<TipoMovimientoCaja> TipoMovimientoCajaSet
        {
            get
            {
                if ((_tipoMovimientoCajaSet == null))
                {
                    // Two Include paths, so each TipoMovimientoCaja returned also carries its
                    // RolAutoriza and UsuarioAutoriza objects. The filter on the next line is then
                    // chained onto this query.
                    _tipoMovimientoCajaSet = CreateObjectSet<TipoMovimientoCaja>("TipoMovimientoCajaSet").Include("RolAutoriza").Include("UsuarioAutoriza");
                   _tipoMovimientoCajaSet = _tipoMovimientoCajaSet.Where("it.Borrado = false");
                }
                return _tipoMovimientoCajaSet;
            }
        }
        public ObjectQuery<TipoMovimientoCaja> _TipoMovimientoCajaSet
        {
            get
            {
                if ((_All_tipoMovimientoCajaSet == null))
                {
                    // Same two Include paths as TipoMovimientoCajaSet but no Borrado filter, so
                    // rows with Borrado true also come back with their related objects.
                    _All_tipoMovimientoCajaSet = CreateObjectSet<TipoMovimientoCaja>("TipoMovimientoCajaSet").Include("RolAutoriza").Include("UsuarioAutoriza");
                }
                return _All_tipoMovimientoCajaSet;
            }
        }
        public ObjectQuery<TipoMovimientoCaja> _EmptyTipoMovimientoCajaSet
        {
            get
            {
                if ((_EmptyAll_tipoMovimientoCajaSet == null))
                {
                    // Plain ObjectSet with no filter and no Include.
                    _EmptyAll_tipoMovimientoCajaSet = CreateObjectSet<TipoMovimientoCaja>("TipoMovimientoCajaSet");
                }
                return _EmptyAll_tipoMovimientoCajaSet;
            }
        }
        #endregion

        #region TipoMovimientoStock
        /// <summary>
        /// TipoMovimientoStock has no Include paths in any variant. Only the filter separates the
        /// plain names from the underscore ones.
        /// </summary>
        public ObjectQuery<TipoMovimientoStock> EmptyTipoMovimientoStockSet
        {
            get
            {
                if ((_empty_tipoMovimientoStockSet == null))
                {
                    _empty_tipoMovimientoStockSet = CreateObjectSet<TipoMovimientoStock>("TipoMovimientoStockSet");
                   _empty_tipoMovimientoStockSet = _empty_tipoMovimientoStockSet.Where("it.Borrado = false");
                }
                return _empty_tipoMovimientoStockSet;
            }
        }
        public ObjectQuery<TipoMovimientoStock> TipoMovimientoStockSet
        {
            get
            {
                if ((_tipoMovimientoStockSet == null))
                {
                    _tipoMovimientoStockSet = CreateObjectSet<TipoMovimientoStock>("TipoMovimientoStockSet");
                   // Keeps only rows whose Borrado is false. Without reassigning the field, the
                   // cached query would stay unfiltered.
                   _tipoMovimientoStockSet = _tipoMovimientoStockSet.Where("it.Borrado = false");
                }
                return _tipoMovimientoStockSet;
            }
        }
        public ObjectQuery<TipoMovimientoStock> _TipoMovimientoStockSet
        {
            get
            {
                if ((_All_tipoMovimientoStockSet == null))
                {
                    // Unfiltered view of TipoMovimientoStockSet.
                    _All_tipoMovimientoStockSet = CreateObjectSet<TipoMovimientoStock>("TipoMovimientoStockSet");
                }
                return _All_tipoMovimientoStockSet;
            }
        }
        public ObjectQuery<TipoMovimientoStock> _EmptyTipoMovimientoStockSet
        {
            get
            {
                if ((_EmptyAll_tipoMovimientoStockSet == null))
                {
                    _EmptyAll_tipoMovimientoStockSet = CreateObjectSet<TipoMovimientoStock>("TipoMovimientoStockSet");
                }
                return _EmptyAll_tipoMovimientoStockSet;
            }
        }
        #endregion

        #region TipoProducto
        /// <summary>
        /// TipoProducto repeats the four-variant layout without Include. EmptyTipoProductoSet and
        /// TipoProductoSet yield the same rows through separate cached instances.
        /// </summary>
        public ObjectQuery<TipoProducto> EmptyTipoProductoSet
        {
            get
            {
                if ((_empty_tipoProductoSet == null))
                {
                    _empty_tipoProductoSet = CreateObjectSet<TipoProducto>("TipoProductoSet");
                   _empty_tipoProductoSet = _empty_tipoProductoSet.Where("it.Borrado = false");
                }
                return _empty_tipoProductoSet;
            }
        }
        public ObjectQuery<TipoProducto> TipoProductoSet
        {
            get
            {
                if ((_tipoProductoSet == null))
                {
                    _tipoProductoSet = CreateObjectSet<TipoProducto>("TipoProductoSet");
                   // Rows with Borrado true are excluded from every query built from this cached
                   // one.
                   _tipoProductoSet = _tipoProductoSet.Where("it.Borrado = false");
                }
                return _tipoProductoSet;
            }
        }
        public ObjectQuery<TipoProducto> _TipoProductoSet
        {
            get
            {
                if ((_All_tipoProductoSet == null))
                {
                    // Underscore variant: returns all TipoProducto rows regardless of Borrado.
                    _All_tipoProductoSet = CreateObjectSet<TipoProducto>("TipoProductoSet");
                }
                return _All_tipoProductoSet;
            }
        }
        public ObjectQuery<TipoProducto> _EmptyTipoProductoSet
        {
            get
            {
                if ((_EmptyAll_tipoProductoSet == null))
                {
                    _EmptyAll_tipoProductoSet = CreateObjectSet<TipoProducto>("TipoProductoSet");
                }
                return _EmptyAll_tipoProductoSet;
            }
        }
        #endregion
        #region Transporte
        /// <summary>
        /// Filtered, but Proveedor is not loaded with the results.
        /// </summary>
        public ObjectQuery<Transporte> EmptyTransporteSet
        {
            get
            {
                if ((_empty_transporteSet == null))
                {
                    _empty_transporteSet = CreateObjectSet<Transporte>("TransporteSet");
                   _empty_transporteSet = _empty_transporteSet.Where("it.Borrado = false");
                }
                return _empty_transporteSet;
            }
        }
        public ObjectQuery<Transporte> TransporteSet
        {
            get
            {
                if ((_transporteSet == null))
                {
                    // Each Transporte returned also carries its Proveedor. The Borrado filter on
                    // the next line is chained after the Include.
                    _transporteSet = CreateObjectSet<Transporte>("TransporteSet").Include("Proveedor");
                   _transporteSet = _transporteSet.Where("it.Borrado = false");
                }
                return _transporteSet;
            }
        }
        public ObjectQuery<Transporte> _TransporteSet
        {
            get
            {
                if ((_All_transporteSet == null))
                {
                    // Keeps the Proveedor Include while returning rows with Borrado true as well.
                    _All_transporteSet = CreateObjectSet<Transporte>("TransporteSet").Include("Proveedor");
                }
                return _All_transporteSet;
            }
        }
        public ObjectQuery<Transporte> _EmptyTransporteSet
        {
            get
            {
                if ((_EmptyAll_transporteSet == null))
                {
                    // No filter and no Include.
                    _EmptyAll_transporteSet = CreateObjectSet<Transporte>("TransporteSet");
                }
                return _EmptyAll_transporteSet;
            }
        }
        #endregion
        /// <summary>
        /// Unidad has just two getters, and neither filters on Borrado or adds Include paths.
        /// EmptyUnidadSet and UnidadSet therefore return the same rows through distinct query
        /// objects.
        /// </summary>
        public ObjectQuery<Unidad> EmptyUnidadSet
        {
            get
            {
                if ((_empty_unidadSet == null))
                {
                    _empty_unidadSet = CreateObjectSet<Unidad>("UnidadSet");
                }
                return _empty_unidadSet;
            }
        }

        /// <summary>
        /// Every row of UnidadSet, with scalar data only.
        /// </summary>
        public ObjectQuery<Unidad> UnidadSet
        {
            get
            {
                if ((_unidadSet == null))
                {
                    _unidadSet = CreateObjectSet<Unidad>("UnidadSet");
                }
                return _unidadSet;
            }
        }

        #region UnidadFisica
        /// <summary>
        /// Filtered, with no related objects loaded. The UnidadFisicaSet getter below adds four
        /// Include paths on top of the same filter.
        /// </summary>
        public ObjectQuery<UnidadFisica> EmptyUnidadFisicaSet
        {
            get
            {
                if ((_empty_unidadFisicaSet == null))
                {
                    _empty_unidadFisicaSet = CreateObjectSet<UnidadFisica>("UnidadFisicaSet");
                   _empty_unidadFisicaSet = _empty_unidadFisicaSet.Where("it.Borrado = false");
                }
                return _empty_unidadFisicaSet;
            }
        }
        public ObjectQuery<UnidadFisica> UnidadFisicaSet
        {
            get
            {
                if ((_unidadFisicaSet == null))
                {
                    // Four Include paths, so each UnidadFisica arrives with its DepositoUbicacion,
                    // Lote, Proveedor and SKUEmpresa. Every added path widens the query generated
                    // for the store, so the Empty variant is the lighter option when these are not
                    // read.
                    _unidadFisicaSet = CreateObjectSet<UnidadFisica>("UnidadFisicaSet").Include("DepositoUbicacion").Include("Lote").Include("Proveedor").Include("SKUEmpresa");
                   // Applies the Borrado filter after the Include chain. Reassigning the field
                   // keeps both in the cached query.
                   _unidadFisicaSet = _unidadFisicaSet.Where("it.Borrado = false");
                }
                return _unidadFisicaSet;
            }
        }
        public ObjectQuery<UnidadFisica> _UnidadFisicaSet
        {
            get
            {
                if ((_All_unidadFisicaSet == null))
                {
                    // Same four Include paths as UnidadFisicaSet but unfiltered, so rows with
                    // Borrado true also come back fully loaded.
                    _All_unidadFisicaSet = CreateObjectSet<UnidadFisica>("UnidadFisicaSet").Include("DepositoUbicacion").Include("Lote").Include("Proveedor").Include("SKUEmpresa");
                }
                return _All_unidadFisicaSet;
            }
        }
        public ObjectQuery<UnidadFisica> _EmptyUnidadFisicaSet
        {
            get
            {
                if ((_EmptyAll_unidadFisicaSet == null))
                {
                    // Bare unfiltered query over UnidadFisicaSet.
                    _EmptyAll_unidadFisicaSet = CreateObjectSet<UnidadFisica>("UnidadFisicaSet");
                }
                return _EmptyAll_unidadFisicaSet;
            }
        }
        #endregion

        /// <summary>
        /// Neither UnidadGestion getter filters on Borrado. The Empty one returns all rows with no
        /// related objects.
        /// </summary>
        public ObjectQuery<UnidadGestion> EmptyUnidadGestionSet
        {
            get
            {
                if ((_empty_unidadGestionSet == null))
                {
                    _empty_unidadGestionSet = CreateObjectSet<UnidadGestion>("UnidadGestionSet");
                }
                return _empty_unidadGestionSet;
            }
        }

        public ObjectQuery<UnidadGestion> UnidadGestionSet
        {
            get
            {
                if ((_unidadGestionSet == null))
                {
                    // Eager-loads TipoProductoDefault, UnidadMedidaDefault, UnidadGestionPadre and
                    // ImpuestoDefault. Each path names a single navigation property, so only that
                    // one level is loaded for each.
                    _unidadGestionSet = CreateObjectSet<UnidadGestion>("UnidadGestionSet").Include("TipoProductoDefault").Include("UnidadMedidaDefault").Include("UnidadGestionPadre").Include("ImpuestoDefault");
                }
                return _unidadGestionSet;
            }
        }

        #region Usuario
        /// <summary>
        /// Filtered Usuario query without Include: neither Empleado nor Foto comes back with the
        /// results.
        /// </summary>
        public ObjectQuery<Usuario> EmptyUsuarioSet
        {
            get
            {
                if ((_empty_usuarioSet == null))
                {
                    _empty_usuarioSet = CreateObjectSet<Usuario>("UsuarioSet");
                   _empty_usuarioSet = _empty_usuarioSet.Where("it.Borrado = false");
                }
                return _empty_usuarioSet;
            }
        }
        public ObjectQuery<Usuario> UsuarioSet
        {
            get
            {
                if ((_usuarioSet == null))
                {
                    // Loads Empleado with each Usuario but not Foto, and hides rows whose Borrado
                    // is true.
                    _usuarioSet = CreateObjectSet<Usuario>("UsuarioSet").Include("Empleado");
                   _usuarioSet = _usuarioSet.Where("it.Borrado = false");
                }
                return _usuarioSet;
            }
        }
        public ObjectQuery<Usuario> _UsuarioSet
        {
            get
            {
                if ((_All_usuarioSet == null))
                {
                    // Differs from UsuarioSet in two ways: it returns rows with Borrado true as
                    // well, and it also loads Foto. Code that needs Foto eager-loaded gets it here
                    // and not from UsuarioSet.
                    _All_usuarioSet = CreateObjectSet<Usuario>("UsuarioSet").Include("Empleado").Include("Foto");
                }
                return _All_usuarioSet;
            }
        }
        public ObjectQuery<Usuario> _EmptyUsuarioSet
        {
            get
            {
                if ((_EmptyAll_usuarioSet == null))
                {
                    // Unfiltered, no Include.
                    _EmptyAll_usuarioSet = CreateObjectSet<Usuario>("UsuarioSet");
                }
                return _EmptyAll_usuarioSet;
            }
        }
        #endregion

        /// <summary>
        /// UsuarioMinutiae has no Borrado filter in either getter. The Empty one returns bare rows.
        /// </summary>
        public ObjectQuery<UsuarioMinutiae> EmptyUsuarioMinutiaeSet
        {
            get
            {
                if ((_empty_usuarioMinutiaeSet == null))
                {
                    _empty_usuarioMinutiaeSet = CreateObjectSet<UsuarioMinutiae>("UsuarioMinutiaeSet");
                }
                return _empty_usuarioMinutiaeSet;
            }
        }

        public ObjectQuery<UsuarioMinutiae> UsuarioMinutiaeSet
        {
            get
            {
                if ((_usuarioMinutiaeSet == null))
                {
                    // Each UsuarioMinutiae returned carries its Usuario. The loaded Usuario is not
                    // filtered by Borrado, since the filter is applied only in the Usuario
                    // getters.
                    _usuarioMinutiaeSet = CreateObjectSet<UsuarioMinutiae>("UsuarioMinutiaeSet").Include("Usuario");
                }
                return _usuarioMinutiaeSet;
            }
        }

        #region ValorCategoria
        /// <summary>
        /// Filtered, with Categoria and ValorPadre left unloaded.
        /// </summary>
        public ObjectQuery<ValorCategoria> EmptyValorCategoriaSet
        {
            get
            {
                if ((_empty_valorCategoriaSet == null))
                {
                    _empty_valorCategoriaSet = CreateObjectSet<ValorCategoria>("ValorCategoriaSet");
                   _empty_valorCategoriaSet = _empty_valorCategoriaSet.Where("it.Borrado = false");
                }
                return _empty_valorCategoriaSet;
            }
        }
        public ObjectQuery<ValorCategoria> ValorCategoriaSet
        {
            get
            {
                if ((_valorCategoriaSet == null))
                {
                    // Loads Categoria and ValorPadre with each row. The Borrado filter on the next
                    // line applies to ValorCategoria rows, not to the related objects brought in
                    // by these paths.
                    _valorCategoriaSet = CreateObjectSet<ValorCategoria>("ValorCategoriaSet").Include("Categoria").Include("ValorPadre");
                   _valorCategoriaSet = _valorCategoriaSet.Where("it.Borrado = false");
                }
                return _valorCategoriaSet;
            }
        }
        public ObjectQuery<ValorCategoria> _ValorCategoriaSet
        {
            get
            {
                if ((_All_valorCategoriaSet == null))
                {
                    // Same Include paths as ValorCategoriaSet, but rows with Borrado true are
                    // kept.
                    _All_valorCategoriaSet = CreateObjectSet<ValorCategoria>("ValorCategoriaSet").Include("Categoria").Include("ValorPadre");
                }
                return _All_valorCategoriaSet;
            }
        }
        public ObjectQuery<ValorCategoria> _EmptyValorCategoriaSet
        {
            get
            {
                if ((_EmptyAll_valorCategoriaSet == null))
                {
                    // Bare unfiltered query over ValorCategoriaSet.
                    _EmptyAll_valorCategoriaSet = CreateObjectSet<ValorCategoria>("ValorCategoriaSet");
                }
                return _EmptyAll_valorCategoriaSet;
            }
        }

        #endregion

        #region VariableNegocio
        /// <summary>
        /// VariableNegocio follows the same four-variant layout, with Empresa as the only Include
        /// path.
        /// </summary>
        public ObjectQuery<VariableNegocio> EmptyVariableNegocioSet
        {
            get
            {
                if ((_empty_variableNegocioSet == null))
                {
                    _empty_variableNegocioSet = CreateObjectSet<VariableNegocio>("VariableNegocioSet");
                   _empty_variableNegocioSet = _empty_variableNegocioSet.Where("it.Borrado = false");
                }
                return _empty_variableNegocioSet;
            }
        }
        public ObjectQuery<VariableNegocio> VariableNegocioSet
        {
            get
            {
                if ((_variableNegocioSet == null))
                {
                    // Loads Empresa with each VariableNegocio before the Borrado filter is chained
                    // on.
                    _variableNegocioSet = CreateObjectSet<VariableNegocio>("VariableNegocioSet").Include("Empresa");
                   _variableNegocioSet = _variableNegocioSet.Where("it.Borrado = false");
                }
                return _variableNegocioSet;
            }
        }
        public ObjectQuery<VariableNegocio> _VariableNegocioSet
        {
            get
            {
                if ((_All_variableNegocioSet == null))
                {
                    // Unfiltered, still loading Empresa.
                    _All_variableNegocioSet = CreateObjectSet<VariableNegocio>("VariableNegocioSet").Include("Empresa");
                }
                return _All_variableNegocioSet;
            }
        }
        public ObjectQuery<VariableNegocio> _EmptyVariableNegocioSet
        {
            get
            {
                if ((_EmptyAll_variableNegocioSet == null))
                {
                    _EmptyAll_variableNegocioSet = CreateObjectSet<VariableNegocio>("VariableNegocioSet");
                }
                return _EmptyAll_variableNegocioSet;
            }
        }
        #endregion
        #region VendedorMayorista
        /// <summary>
        /// Filtered, but without Empleado or Zona loaded.
        /// </summary>
        public ObjectQuery<VendedorMayorista> EmptyVendedorMayoristaSet
        {
            get
            {
                if ((_empty_vendedorMayoristaSet == null))
                {
                    _empty_vendedorMayoristaSet = CreateObjectSet<VendedorMayorista>("VendedorMayoristaSet");
                   _empty_vendedorMayoristaSet = _empty_vendedorMayoristaSet.Where("it.Borrado = false");
                }
                return _empty_vendedorMayoristaSet;
            }
        }
        public ObjectQuery<VendedorMayorista> VendedorMayoristaSet
        {
            get
            {
                if ((_vendedorMayoristaSet == null))
                {
                    // Each VendedorMayorista arrives with its Empleado and Zona, and rows with
                    // Borrado true are filtered out on the next line.
                    _vendedorMayoristaSet = CreateObjectSet<VendedorMayorista>("VendedorMayoristaSet").Include("Empleado").Include("Zona");
                   _vendedorMayoristaSet = _vendedorMayoristaSet.Where("it.Borrado = false");
                }
                return _vendedorMayoristaSet;
            }
        }
        public ObjectQuery<VendedorMayorista> _VendedorMayoristaSet
        {
            get
            {
                if ((_All_vendedorMayoristaSet == null))
                {
                    // Keeps both Include paths and returns rows with Borrado true too.
                    _All_vendedorMayoristaSet = CreateObjectSet<VendedorMayorista>("VendedorMayoristaSet").Include("Empleado").Include("Zona");
                }
                return _All_vendedorMayoristaSet;
            }
        }
        public ObjectQuery<VendedorMayorista> _EmptyVendedorMayoristaSet
        {
            get
            {
                if ((_EmptyAll_vendedorMayoristaSet == null))
                {
                    _EmptyAll_vendedorMayoristaSet = CreateObjectSet<VendedorMayorista>("VendedorMayoristaSet");
                }
                return _EmptyAll_vendedorMayoristaSet;
            }
        }
        #endregion

        #region Zona
        /// <summary>
        /// The Zona getters have no Include paths. EmptyZonaSet and ZonaSet return the same
        /// filtered rows through separate instances.
        /// </summary>
        public ObjectQuery<Zona> EmptyZonaSet
        {
            get
            {
                if ((_empty_zonaSet == null))
                {
                    _empty_zonaSet = CreateObjectSet<Zona>("ZonaSet");
                   _empty_zonaSet = _empty_zonaSet.Where("it.Borrado = false");
                }
                return _empty_zonaSet;
            }
        }
        public ObjectQuery<Zona> ZonaSet
        {
            get
            {
                if ((_zonaSet == null))
                {
                    _zonaSet = CreateObjectSet<Zona>("ZonaSet");
                   // Keeps only Zona rows whose Borrado is false.
                   _zonaSet = _zonaSet.Where("it.Borrado = false");
                }
                return _zonaSet;
            }
        }
        public ObjectQuery<Zona> _ZonaSet
        {
            get
            {
                if ((_All_zonaSet == null))
                {
                    // Every Zona row, regardless of Borrado.
                    _All_zonaSet = CreateObjectSet<Zona>("ZonaSet");
                }
                return _All_zonaSet;
            }
        }
        public ObjectQuery<Zona> _EmptyZonaSet
        {
            get
            {
                if ((_EmptyAll_zonaSet == null))
                {
                    _EmptyAll_zonaSet = CreateObjectSet<Zona>("ZonaSet");
                }
                return _EmptyAll_zonaSet;
            }
        }
        #endregion

        /// <summary>
        /// The entity set name passed below has no Set suffix, unlike most of those above. It still
        /// has to match the container's name exactly.
        /// </summary>
        public ObjectQuery<ALL_SKU_INFO> EmptyALL_SKU_INFO
        {
            get
            {
                if ((_empty_aLL_SKU_INFO == null))
                {
                    _empty_aLL_SKU_INFO = CreateObjectSet<ALL_SKU_INFO>("ALL_SKU_INFO");
                }
                return _empty_aLL_SKU_INFO;
            }
        }
        /// <summary>
        /// Same unfiltered, include-free query as EmptyALL_SKU_INFO, cached in its own field.
        /// </summary>
        public ObjectQuery<ALL_SKU_INFO> ALL_SKU_INFO
        {
            get
            {
                if ((_aLL_SKU_INFO == null))
                {
                    _aLL_SKU_INFO = CreateObjectSet<ALL_SKU_INFO>("ALL_SKU_INFO");
                }
                return _aLL_SKU_INFO;
            }
        }

        /// <summary>
        /// Reads the ALL_SKU_INFO_CON_CATEGORIAS set with no filter and no related objects. Both of
        /// its getters build identical queries.
        /// </summary>
        public ObjectQuery<ALL_SKU_INFO_CON_CATEGORIAS> EmptyALL_SKU_INFO_CON_CATEGORIAS
        {
            get
            {
                if ((_empty_aLL_SKU_INFO_CON_CATEGORIAS == null))
                {
                    _empty_aLL_SKU_INFO_CON_CATEGORIAS = CreateObjectSet<ALL_SKU_INFO_CON_CATEGORIAS>("ALL_SKU_INFO_CON_CATEGORIAS");
                }
                return _empty_aLL_SKU_INFO_CON_CATEGORIAS;
            }
        }
        public ObjectQuery<ALL_SKU_INFO_CON_CATEGORIAS> ALL_SKU_INFO_CON_CATEGORIAS
        {
            get
            {
                if ((_aLL_SKU_INFO_CON_CATEGORIAS == null))
                {
                    _aLL_SKU_INFO_CON_CATEGORIAS = CreateObjectSet<ALL_SKU_INFO_CON_CATEGORIAS>("ALL_SKU_INFO_CON_CATEGORIAS");
                }
                return _aLL_SKU_INFO_CON_CATEGORIAS;
            }
        }

        /// <summary>
        /// Unfiltered query over VW_Movimientos_Caja. Its twin below builds the same query into a
        /// separate field.
        /// </summary>
        public ObjectQuery<VW_Movimientos_Caja> EmptyVW_Movimientos_Caja
        {
            get
            {
                if ((_empty_vW_Movimientos_Caja == null))
                {
                    _empty_vW_Movimientos_Caja = CreateObjectSet<VW_Movimientos_Caja>("VW_Movimientos_Caja");
                }
                return _empty_vW_Movimientos_Caja;
            }
        }

        public ObjectQuery<VW_Movimientos_Caja> VW_Movimientos_Caja
        {
            get
            {
                if ((_vW_Movimientos_Caja == null))
                {
                    _vW_Movimientos_Caja = CreateObjectSet<VW_Movimientos_Caja>("VW_Movimientos_Caja");
                }
                return _vW_Movimientos_Caja;
            }
        }

        #region Autorizacion
        /// <summary>
        /// Bare Autorizacion query: no filter, and none of the four related objects loaded by the
        /// Autorizacion getter.
        /// </summary>
        public ObjectQuery<Autorizacion> EmptyAutorizacion
        {
            get
            {
                if ((_empty_autorizacion == null))
                {
                    _empty_autorizacion = CreateObjectSet<Autorizacion>("Autorizacion");
                }
                return _empty_autorizacion;
            }
        }
        public ObjectQuery<Autorizacion> Autorizacion
        {
            get
            {
                if ((_autorizacion == null))
                {
                    // Loads UsuarioAutorizaAccion, UsuarioAutorizaSistema, POS and
                    // UsuarioAuditoria with each Autorizacion, and applies no Borrado filter. Each
                    // path is a separate string, so every one must match a navigation property
                    // name in the model.
                    _autorizacion = CreateObjectSet<Autorizacion>("Autorizacion").Include("UsuarioAutorizaAccion").Include("UsuarioAutorizaSistema").Include("POS").Include("UsuarioAuditoria");
                }
                return _autorizacion;
            }
        }
        #endregion

        #region DataImportFormat
        /// <summary>
        /// Both DataImportFormat getters build the same unfiltered, include-free query, cached in
        /// separate fields.
        /// </summary>
        public ObjectQuery<DataImportFormat> EmptyDataImportFormatSet
        {
            get
            {
                if ((_empty_dataImportFormatSet == null))
                {
                    _empty_dataImportFormatSet = CreateObjectSet<DataImportFormat>("DataImportFormatSet");
                }
                return _empty_dataImportFormatSet;
            }
        }
        public ObjectQuery<DataImportFormat> DataImportFormatSet
        {
            get
            {
                if ((_dataImportFormatSet == null))
                {
                    _dataImportFormatSet = CreateObjectSet<DataImportFormat>("DataImportFormatSet");
                }
                return _dataImportFormatSet;
            }
        }
        #endregion

        #region ConfiguracionContableEmpresa
        /// <summary>
        /// Unfiltered ConfiguracionContableEmpresa rows, without Empresa loaded.
        /// </summary>
        public ObjectQuery<ConfiguracionContableEmpresa> EmptyConfiguracionContableEmpresaSet
        {
            get
            {
                if ((_empty_configuracionContableEmpresaSet == null))
                {
                    _empty_configuracionContableEmpresaSet = CreateObjectSet<ConfiguracionContableEmpresa>("ConfiguracionContableEmpresaSet");
                }
                return _empty_configuracionContableEmpresaSet;
            }
        }

        public ObjectQuery<ConfiguracionContableEmpresa> ConfiguracionContableEmpresaSet
        {
            get
            {
                if ((_configuracionContableEmpresaSet == null))
                {
                    // Adds Empresa to each result. Like the Empty variant, it applies no Borrado
                    // filter.
                    _configuracionContableEmpresaSet = CreateObjectSet<ConfiguracionContableEmpresa>("ConfiguracionContableEmpresaSet").Include("Empresa");
                }
                return _configuracionContableEmpresaSet;
            }
        }
        #endregion

        #region ConfiguracionContableTarjetaCredito
        /// <summary>
        /// Bare unfiltered query over ConfiguracionContableTarjetaCreditoSet.
        /// </summary>
        public ObjectQuery<ConfiguracionContableTarjetaCredito> EmptyConfiguracionContableTarjetaCreditoSet
        {
            get
            {
                if ((_empty_configuracionContableTarjetaCreditoSet == null))
                {
                    _empty_configuracionContableTarjetaCreditoSet = CreateObjectSet<ConfiguracionContableTarjetaCredito>("ConfiguracionContableTarjetaCreditoSet");
                }
                return _empty_configuracionContableTarjetaCreditoSet;
            }
        }

        public ObjectQuery<ConfiguracionContableTarjetaCredito> ConfiguracionContableTarjetaCreditoSet
        {
            get
            {
                if ((_configuracionContableTarjetaCreditoSet == null))
                {
                    // Eager-loads CuentaContable, Empresa, Moneda and TarjetaCredito, with no
                    // Borrado filter. A single enumeration therefore returns each row together
                    // with all four related objects.
                    _configuracionContableTarjetaCreditoSet = CreateObjectSet<ConfiguracionContableTarjetaCredito>("ConfiguracionContableTarjetaCreditoSet").Include("CuentaContable").Include("Empresa").Include("Moneda").Include("TarjetaCredito");
                }
                return _configuracionContableTarjetaCreditoSet;
            }
        }
        #endregion

        #region ConfiguracionContableUnidadGestion
        /// <summary>
        /// Returns the ConfiguracionContableUnidadGestionSet query with no filter and no Include
        /// paths, created on first read and reused after.
        /// </summary>
        public ObjectQuery<ConfiguracionContableUnidadGestion> EmptyConfiguracionContableUnidadGestionSet
        {
            get
            {
                if ((_empty_configuracionContableUnidadGestionSet == null))
                {
                    _empty_configuracionContableUnidadGestionSet = CreateObjectSet<ConfiguracionContableUnidadGestion>("ConfiguracionContableUnidadGestionSet");
                }
                return _empty_configuracionContableUnidadGestionSet;
            }
        }
        #endregion
    }
}
