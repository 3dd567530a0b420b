/*
 * Exposes one cached Entity Framework ObjectQuery per entity set, covering configuration, tax,
 * payment, promotion, view and other sets of the MileLio context. Each getter checks its own
 * field, builds the query on the first read with CreateObjectSet and the entity set name, and
 * returns that same query object on every later read from this context instance. Each entity type
 * has an Empty variant with no Include paths next to a plain variant, which for most sets adds
 * eager loading through Include. For CajaFondoFijo and CategoriaClienteRetailSucursal the usual
 * properties also filter on Borrado, and the underscore-prefixed properties give the unfiltered
 * queries. Only the query definition is cached, so each enumeration runs against the database
 * again.
 */
namespace MileLio.Entities {
    public partial class MileLioEntities : System.Data.Objects.ObjectContext {
        /// <summary>
        /// The query is built on the first get and reused afterwards, so every caller on this
        /// context shares the same object. When a caller adds Where or Include, ObjectQuery returns
        /// a new query, so the cached one is never narrowed by a caller's own filter.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConfiguracionContableUnidadGestion> ConfiguracionContableUnidadGestionSet {
            get {
                // The null check is the only caching rule here. The first read fills the field,
                // and later reads skip the block. The same shape repeats in every getter below.
                if ((this._configuracionContableUnidadGestionSet == null)) {
                    // Each Include names a navigation property of
                    // ConfiguracionContableUnidadGestion, and the related entities come back with
                    // the rows in the one query. CuentaContable, CuentaDescuentos,
                    // CuentaDescuentosCompras and CuentaContableCompras are four separate paths,
                    // and each is loaded on its own. All nine names must match navigation
                    // properties on the entity type, or the query cannot run.
                    this._configuracionContableUnidadGestionSet = base.CreateObjectSet<ConfiguracionContableUnidadGestion>("ConfiguracionContableUnidadGestionSet").Include("Calidad").Include("CuentaContable").Include("Empresa").Include("Moneda").Include("UnidadGestion").Include("ImpuestoIVA").Include("CuentaDescuentos").Include("CuentaDescuentosCompras").Include("CuentaContableCompras");
                }
                return this._configuracionContableUnidadGestionSet;
            }
        }
        /// <summary>
        /// This reads the same entity set as ImpuestoEmpresaSet but adds no Include paths, so
        /// related entities are not eager-loaded. It has its own cached field, so it is a separate
        /// object from the included query.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ImpuestoEmpresa> EmptyImpuestoEmpresaSet {
            get {
                if ((this._empty_impuestoEmpresaSet == null)) {
                    this._empty_impuestoEmpresaSet = base.CreateObjectSet<ImpuestoEmpresa>("ImpuestoEmpresaSet");
                }
                return this._empty_impuestoEmpresaSet;
            }
        }
        /// <summary>
        /// This eager-loads five relations, among them the two account paths CuentaContable and
        /// CuentaContableCompras, so code reading either account after the query needs no further
        /// load.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ImpuestoEmpresa> ImpuestoEmpresaSet {
            get {
                if ((this._impuestoEmpresaSet == null)) {
                    this._impuestoEmpresaSet = base.CreateObjectSet<ImpuestoEmpresa>("ImpuestoEmpresaSet").Include("CuentaContable").Include("Empresa").Include("Impuesto").Include("Moneda").Include("CuentaContableCompras");
                }
                return this._impuestoEmpresaSet;
            }
        }
        /// <summary>
        /// This reads the TipoMedioPagoEmpresa set without Include paths and suits callers that
        /// only need the row's own columns.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TipoMedioPagoEmpresa> EmptyTipoMedioPagoEmpresaSet {
            get {
                if ((this._empty_tipoMedioPagoEmpresaSet == null)) {
                    this._empty_tipoMedioPagoEmpresaSet = base.CreateObjectSet<TipoMedioPagoEmpresa>("TipoMedioPagoEmpresaSet");
                }
                return this._empty_tipoMedioPagoEmpresaSet;
            }
        }
        /// <summary>
        /// This adds CuentaContable, Empresa, Moneda and TipoMedioPago, so each payment-type row
        /// arrives with its account, company, currency and base type already attached.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TipoMedioPagoEmpresa> TipoMedioPagoEmpresaSet {
            get {
                if ((this._tipoMedioPagoEmpresaSet == null)) {
                    this._tipoMedioPagoEmpresaSet = base.CreateObjectSet<TipoMedioPagoEmpresa>("TipoMedioPagoEmpresaSet").Include("CuentaContable").Include("Empresa").Include("Moneda").Include("TipoMedioPago");
                }
                return this._tipoMedioPagoEmpresaSet;
            }
        }
        /// <summary>
        /// This reads TipoMovimientoCajaEmpresa without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TipoMovimientoCajaEmpresa> EmptyTipoMovimientoCajaEmpresaSet {
            get {
                if ((this._empty_tipoMovimientoCajaEmpresaSet == null)) {
                    this._empty_tipoMovimientoCajaEmpresaSet = base.CreateObjectSet<TipoMovimientoCajaEmpresa>("TipoMovimientoCajaEmpresaSet");
                }
                return this._empty_tipoMovimientoCajaEmpresaSet;
            }
        }
        /// <summary>
        /// This uses the same four-relation pattern as TipoMedioPagoEmpresaSet, with
        /// TipoMovimientoCaja in place of TipoMedioPago.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TipoMovimientoCajaEmpresa> TipoMovimientoCajaEmpresaSet {
            get {
                if ((this._tipoMovimientoCajaEmpresaSet == null)) {
                    this._tipoMovimientoCajaEmpresaSet = base.CreateObjectSet<TipoMovimientoCajaEmpresa>("TipoMovimientoCajaEmpresaSet").Include("CuentaContable").Include("Empresa").Include("Moneda").Include("TipoMovimientoCaja");
                }
                return this._tipoMovimientoCajaEmpresaSet;
            }
        }
        /// <summary>
        /// VWNotificacionesSet adds no Include paths either, so this query and that one are
        /// equivalent. They are still cached in distinct fields and returned as distinct objects.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWNotificaciones> EmptyVWNotificacionesSet {
            get {
                if ((this._empty_vWNotificacionesSet == null)) {
                    this._empty_vWNotificacionesSet = base.CreateObjectSet<VWNotificaciones>("VWNotificacionesSet");
                }
                return this._empty_vWNotificacionesSet;
            }
        }
        /// <summary>
        /// This has no Include chain, so only the set's own columns are read.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWNotificaciones> VWNotificacionesSet {
            get {
                if ((this._vWNotificacionesSet == null)) {
                    this._vWNotificacionesSet = base.CreateObjectSet<VWNotificaciones>("VWNotificacionesSet");
                }
                return this._vWNotificacionesSet;
            }
        }
        /// <summary>
        /// The Empty and plain Pais queries are equivalent, because neither adds Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<Pais> EmptyPaisSet {
            get {
                if ((this._empty_paisSet == null)) {
                    this._empty_paisSet = base.CreateObjectSet<Pais>("PaisSet");
                }
                return this._empty_paisSet;
            }
        }
        /// <summary>
        /// This is the plain Pais set, with no related entities eager-loaded.
        /// </summary>
        public System.Data.Objects.ObjectQuery<Pais> PaisSet {
            get {
                if ((this._paisSet == null)) {
                    this._paisSet = base.CreateObjectSet<Pais>("PaisSet");
                }
                return this._paisSet;
            }
        }
        /// <summary>
        /// This reads IdentificacionTarjetaBanco without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<IdentificacionTarjetaBanco> EmptyIdentificacionTarjetaBancoSet {
            get {
                if ((this._empty_identificacionTarjetaBancoSet == null)) {
                    this._empty_identificacionTarjetaBancoSet = base.CreateObjectSet<IdentificacionTarjetaBanco>("IdentificacionTarjetaBancoSet");
                }
                return this._empty_identificacionTarjetaBancoSet;
            }
        }
        /// <summary>
        /// This loads Banco, Pais and TarjetaCredito together with each row. Pais here is a
        /// navigation property, not the PaisSet query above.
        /// </summary>
        public System.Data.Objects.ObjectQuery<IdentificacionTarjetaBanco> IdentificacionTarjetaBancoSet {
            get {
                if ((this._identificacionTarjetaBancoSet == null)) {
                    this._identificacionTarjetaBancoSet = base.CreateObjectSet<IdentificacionTarjetaBanco>("IdentificacionTarjetaBancoSet").Include("Banco").Include("Pais").Include("TarjetaCredito");
                }
                return this._identificacionTarjetaBancoSet;
            }
        }
        /// <summary>
        /// This reads AnulacionFormulario without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<AnulacionFormulario> EmptyAnulacionFormularioSet {
            get {
                if ((this._empty_anulacionFormularioSet == null)) {
                    this._empty_anulacionFormularioSet = base.CreateObjectSet<AnulacionFormulario>("AnulacionFormularioSet");
                }
                return this._empty_anulacionFormularioSet;
            }
        }
        /// <summary>
        /// This eager-loads four relations of each row: MotivoReimpresionDocumento, POS,
        /// ArqueoApertura and Formulario.
        /// </summary>
        public System.Data.Objects.ObjectQuery<AnulacionFormulario> AnulacionFormularioSet {
            get {
                if ((this._anulacionFormularioSet == null)) {
                    this._anulacionFormularioSet = base.CreateObjectSet<AnulacionFormulario>("AnulacionFormularioSet").Include("MotivoReimpresionDocumento").Include("POS").Include("ArqueoApertura").Include("Formulario");
                }
                return this._anulacionFormularioSet;
            }
        }
        /// <summary>
        /// The entity set name passed here is "VWFacturas", with no Set suffix. The string must
        /// match the container's set name exactly, not the property name.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWFacturas> EmptyVWFacturas {
            get {
                if ((this._empty_vWFacturas == null)) {
                    this._empty_vWFacturas = base.CreateObjectSet<VWFacturas>("VWFacturas");
                }
                return this._empty_vWFacturas;
            }
        }
        /// <summary>
        /// This builds the same query as EmptyVWFacturas, because no Include is added. The two are
        /// kept in separate fields.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWFacturas> VWFacturas {
            get {
                if ((this._vWFacturas == null)) {
                    this._vWFacturas = base.CreateObjectSet<VWFacturas>("VWFacturas");
                }
                return this._vWFacturas;
            }
        }
        /// <summary>
        /// This reads VWControlFormulariosSet, with no Include paths in either variant.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWControlFormularios> EmptyVWControlFormulariosSet {
            get {
                if ((this._empty_vWControlFormulariosSet == null)) {
                    this._empty_vWControlFormulariosSet = base.CreateObjectSet<VWControlFormularios>("VWControlFormulariosSet");
                }
                return this._empty_vWControlFormulariosSet;
            }
        }
        /// <summary>
        /// This builds the same query as the Empty variant. Both return the view's own columns
        /// only.
        /// </summary>
        public System.Data.Objects.ObjectQuery<VWControlFormularios> VWControlFormulariosSet {
            get {
                if ((this._vWControlFormulariosSet == null)) {
                    this._vWControlFormulariosSet = base.CreateObjectSet<VWControlFormularios>("VWControlFormulariosSet");
                }
                return this._vWControlFormulariosSet;
            }
        }
        /// <summary>
        /// Unlike most Empty variants, this one is filtered: it has no Include paths but still
        /// hides rows that do not have Borrado false.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CajaFondoFijo> EmptyCajaFondoFijoSet {
            get {
                if ((this._empty_cajaFondoFijoSet == null)) {
                    this._empty_cajaFondoFijoSet = base.CreateObjectSet<CajaFondoFijo>("CajaFondoFijoSet");
                    // Where returns a new ObjectQuery instead of changing the one it is called on,
                    // so the result must be assigned back. Without the assignment the unfiltered
                    // set would be cached. "it" is the default Entity SQL alias for the element,
                    // and a row whose Borrado is true or null does not satisfy the predicate, so
                    // it is excluded.
                    this._empty_cajaFondoFijoSet = this._empty_cajaFondoFijoSet.Where("it.Borrado = false");
                }
                return this._empty_cajaFondoFijoSet;
            }
        }
        /// <summary>
        /// This is the usual CajaFondoFijo query: Caja and Moneda are eager-loaded, and rows whose
        /// Borrado is true are left out.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CajaFondoFijo> CajaFondoFijoSet {
            get {
                if ((this._cajaFondoFijoSet == null)) {
                    this._cajaFondoFijoSet = base.CreateObjectSet<CajaFondoFijo>("CajaFondoFijoSet").Include("Caja").Include("Moneda");
                    // The filter is composed after the Include calls. ObjectQuery builder methods
                    // keep the Include paths, so the filtered rows still arrive with Caja and
                    // Moneda.
                    this._cajaFondoFijoSet = this._cajaFondoFijoSet.Where("it.Borrado = false");
                }
                return this._cajaFondoFijoSet;
            }
        }
        /// <summary>
        /// This has the same Include paths as CajaFondoFijoSet but no Borrado filter, so rows with
        /// Borrado true are returned as well. A row hidden by the filtered property can still be
        /// found through this one.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CajaFondoFijo> _CajaFondoFijoSet {
            get {
                if ((this._All_cajaFondoFijoSet == null)) {
                    this._All_cajaFondoFijoSet = base.CreateObjectSet<CajaFondoFijo>("CajaFondoFijoSet").Include("Caja").Include("Moneda");
                }
                return this._All_cajaFondoFijoSet;
            }
        }
        /// <summary>
        /// This has no Include paths and no filter, so it is the widest query over the set.
        /// Together the four CajaFondoFijo properties cover both choices: eager loading or not, and
        /// Borrado filter or not.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CajaFondoFijo> _EmptyCajaFondoFijoSet {
            get {
                if ((this._EmptyAll_cajaFondoFijoSet == null)) {
                    this._EmptyAll_cajaFondoFijoSet = base.CreateObjectSet<CajaFondoFijo>("CajaFondoFijoSet");
                }
                return this._EmptyAll_cajaFondoFijoSet;
            }
        }
        /// <summary>
        /// This reads ConfiguracionContableVale without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConfiguracionContableVale> EmptyConfiguracionContableValeSet {
            get {
                if ((this._empty_configuracionContableValeSet == null)) {
                    this._empty_configuracionContableValeSet = base.CreateObjectSet<ConfiguracionContableVale>("ConfiguracionContableValeSet");
                }
                return this._empty_configuracionContableValeSet;
            }
        }
        /// <summary>
        /// This eager-loads six relations, three of them account paths (CuentaCobro, CuentaEmision,
        /// CuentaDescuentos), each loaded independently.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConfiguracionContableVale> ConfiguracionContableValeSet {
            get {
                if ((this._configuracionContableValeSet == null)) {
                    this._configuracionContableValeSet = base.CreateObjectSet<ConfiguracionContableVale>("ConfiguracionContableValeSet").Include("TipoDocumento").Include("CuentaCobro").Include("CuentaEmision").Include("Empresa").Include("Moneda").Include("CuentaDescuentos");
                }
                return this._configuracionContableValeSet;
            }
        }
        /// <summary>
        /// This reads SucursalEmpleadosVar without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<SucursalEmpleadosVar> EmptySucursalEmpleadosVarSet {
            get {
                if ((this._empty_sucursalEmpleadosVarSet == null)) {
                    this._empty_sucursalEmpleadosVarSet = base.CreateObjectSet<SucursalEmpleadosVar>("SucursalEmpleadosVarSet");
                }
                return this._empty_sucursalEmpleadosVarSet;
            }
        }
        /// <summary>
        /// This loads Empleado, Sucursal and TipoEmpleado with each row, so the employee, branch
        /// and type can be read without more queries.
        /// </summary>
        public System.Data.Objects.ObjectQuery<SucursalEmpleadosVar> SucursalEmpleadosVarSet {
            get {
                if ((this._sucursalEmpleadosVarSet == null)) {
                    this._sucursalEmpleadosVarSet = base.CreateObjectSet<SucursalEmpleadosVar>("SucursalEmpleadosVarSet").Include("Empleado").Include("Sucursal").Include("TipoEmpleado");
                }
                return this._sucursalEmpleadosVarSet;
            }
        }
        /// <summary>
        /// ConsultaSQLSet has no Include paths, so this query and that one are equivalent.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQL> EmptyConsultaSQLSet {
            get {
                if ((this._empty_consultaSQLSet == null)) {
                    this._empty_consultaSQLSet = base.CreateObjectSet<ConsultaSQL>("ConsultaSQLSet");
                }
                return this._empty_consultaSQLSet;
            }
        }
        /// <summary>
        /// This is the parent set that ConsultaSQLParamSet and ConsultaSQLViewSet reach through
        /// their ConsultaSQL navigation property.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQL> ConsultaSQLSet {
            get {
                if ((this._consultaSQLSet == null)) {
                    this._consultaSQLSet = base.CreateObjectSet<ConsultaSQL>("ConsultaSQLSet");
                }
                return this._consultaSQLSet;
            }
        }
        /// <summary>
        /// This reads ConsultaSQLParam without loading the parent ConsultaSQL.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQLParam> EmptyConsultaSQLParamSet {
            get {
                if ((this._empty_consultaSQLParamSet == null)) {
                    this._empty_consultaSQLParamSet = base.CreateObjectSet<ConsultaSQLParam>("ConsultaSQLParamSet");
                }
                return this._empty_consultaSQLParamSet;
            }
        }
        /// <summary>
        /// Including ConsultaSQL attaches the parent query to each parameter row in the same round
        /// trip.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQLParam> ConsultaSQLParamSet {
            get {
                if ((this._consultaSQLParamSet == null)) {
                    this._consultaSQLParamSet = base.CreateObjectSet<ConsultaSQLParam>("ConsultaSQLParamSet").Include("ConsultaSQL");
                }
                return this._consultaSQLParamSet;
            }
        }
        /// <summary>
        /// This reads ConsultaSQLView without its parent.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQLView> EmptyConsultaSQLViewSet {
            get {
                if ((this._empty_consultaSQLViewSet == null)) {
                    this._empty_consultaSQLViewSet = base.CreateObjectSet<ConsultaSQLView>("ConsultaSQLViewSet");
                }
                return this._empty_consultaSQLViewSet;
            }
        }
        /// <summary>
        /// This eager-loads the parent ConsultaSQL, following the same pattern as
        /// ConsultaSQLParamSet.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ConsultaSQLView> ConsultaSQLViewSet {
            get {
                if ((this._consultaSQLViewSet == null)) {
                    this._consultaSQLViewSet = base.CreateObjectSet<ConsultaSQLView>("ConsultaSQLViewSet").Include("ConsultaSQL");
                }
                return this._consultaSQLViewSet;
            }
        }
        /// <summary>
        /// This follows the same filtered-Empty pattern as EmptyCajaFondoFijoSet: no Include paths,
        /// but only rows with Borrado false.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CategoriaClienteRetailSucursal> EmptyCategoriaClienteRetailSucursalSet {
            get {
                if ((this._empty_categoriaClienteRetailSucursalSet == null)) {
                    this._empty_categoriaClienteRetailSucursalSet = base.CreateObjectSet<CategoriaClienteRetailSucursal>("CategoriaClienteRetailSucursalSet");
                    // The filtered query must be assigned back, because Where leaves the original
                    // query unchanged.
                    this._empty_categoriaClienteRetailSucursalSet = this._empty_categoriaClienteRetailSucursalSet.Where("it.Borrado = false");
                }
                return this._empty_categoriaClienteRetailSucursalSet;
            }
        }
        /// <summary>
        /// This eager-loads CategoriaClienteRetail, ListaPrecio and Sucursal, and the Borrado
        /// filter is applied to the included query.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CategoriaClienteRetailSucursal> CategoriaClienteRetailSucursalSet {
            get {
                if ((this._categoriaClienteRetailSucursalSet == null)) {
                    this._categoriaClienteRetailSucursalSet = base.CreateObjectSet<CategoriaClienteRetailSucursal>("CategoriaClienteRetailSucursalSet").Include("CategoriaClienteRetail").Include("ListaPrecio").Include("Sucursal");
                    // The Include paths survive this composition, so the filtered rows still carry
                    // their three related entities.
                    this._categoriaClienteRetailSucursalSet = this._categoriaClienteRetailSucursalSet.Where("it.Borrado = false");
                }
                return this._categoriaClienteRetailSucursalSet;
            }
        }
        /// <summary>
        /// This has the same Include paths as CategoriaClienteRetailSucursalSet but no Borrado
        /// filter, so rows with Borrado true come back too.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CategoriaClienteRetailSucursal> _CategoriaClienteRetailSucursalSet {
            get {
                if ((this._All_categoriaClienteRetailSucursalSet == null)) {
                    this._All_categoriaClienteRetailSucursalSet = base.CreateObjectSet<CategoriaClienteRetailSucursal>("CategoriaClienteRetailSucursalSet").Include("CategoriaClienteRetail").Include("ListaPrecio").Include("Sucursal");
                }
                return this._All_categoriaClienteRetailSucursalSet;
            }
        }
        /// <summary>
        /// This has no Include paths and no filter, so it returns every row of the set with none of
        /// its relations loaded.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CategoriaClienteRetailSucursal> _EmptyCategoriaClienteRetailSucursalSet {
            get {
                if ((this._EmptyAll_categoriaClienteRetailSucursalSet == null)) {
                    this._EmptyAll_categoriaClienteRetailSucursalSet = base.CreateObjectSet<CategoriaClienteRetailSucursal>("CategoriaClienteRetailSucursalSet");
                }
                return this._EmptyAll_categoriaClienteRetailSucursalSet;
            }
        }
        /// <summary>
        /// This reads PromocionSet without loading Empresa.
        /// </summary>
        public System.Data.Objects.ObjectQuery<Promocion> EmptyPromocionSet {
            get {
                if ((this._empty_promocionSet == null)) {
                    this._empty_promocionSet = base.CreateObjectSet<Promocion>("PromocionSet");
                }
                return this._empty_promocionSet;
            }
        }
        /// <summary>
        /// This adds only Empresa, so the promotion's company is available after the query with no
        /// extra load.
        /// </summary>
        public System.Data.Objects.ObjectQuery<Promocion> PromocionSet {
            get {
                if ((this._promocionSet == null)) {
                    this._promocionSet = base.CreateObjectSet<Promocion>("PromocionSet").Include("Empresa");
                }
                return this._promocionSet;
            }
        }
        /// <summary>
        /// This reads PromocionAplicada without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionAplicada> EmptyPromocionAplicadaSet {
            get {
                if ((this._empty_promocionAplicadaSet == null)) {
                    this._empty_promocionAplicadaSet = base.CreateObjectSet<PromocionAplicada>("PromocionAplicadaSet");
                }
                return this._empty_promocionAplicadaSet;
            }
        }
        /// <summary>
        /// This eager-loads five relations, covering both the whole Factura and the specific
        /// FacturaLinea along with the promotion, group and employee type. Each path widens what
        /// the single query returns.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionAplicada> PromocionAplicadaSet {
            get {
                if ((this._promocionAplicadaSet == null)) {
                    this._promocionAplicadaSet = base.CreateObjectSet<PromocionAplicada>("PromocionAplicadaSet").Include("Factura").Include("FacturaLinea").Include("Promocion").Include("PromocionesGrupo").Include("TipoEmpleado");
                }
                return this._promocionAplicadaSet;
            }
        }
        /// <summary>
        /// This reads PromocionEnGrupo without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionEnGrupo> EmptyPromocionEnGrupoSet {
            get {
                if ((this._empty_promocionEnGrupoSet == null)) {
                    this._empty_promocionEnGrupoSet = base.CreateObjectSet<PromocionEnGrupo>("PromocionEnGrupoSet");
                }
                return this._empty_promocionEnGrupoSet;
            }
        }
        /// <summary>
        /// This loads Promocion, PromocionesGrupo and TipoEmpleado, the same three promotion-side
        /// relations that PromocionAplicadaSet includes, but without the invoice paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionEnGrupo> PromocionEnGrupoSet {
            get {
                if ((this._promocionEnGrupoSet == null)) {
                    this._promocionEnGrupoSet = base.CreateObjectSet<PromocionEnGrupo>("PromocionEnGrupoSet").Include("Promocion").Include("PromocionesGrupo").Include("TipoEmpleado");
                }
                return this._promocionEnGrupoSet;
            }
        }
        /// <summary>
        /// This reads PromocionesGrupo without loading Empresa.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionesGrupo> EmptyPromocionesGrupoSet {
            get {
                if ((this._empty_promocionesGrupoSet == null)) {
                    this._empty_promocionesGrupoSet = base.CreateObjectSet<PromocionesGrupo>("PromocionesGrupoSet");
                }
                return this._empty_promocionesGrupoSet;
            }
        }
        /// <summary>
        /// This adds Empresa only, following the same pattern as PromocionSet.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PromocionesGrupo> PromocionesGrupoSet {
            get {
                if ((this._promocionesGrupoSet == null)) {
                    this._promocionesGrupoSet = base.CreateObjectSet<PromocionesGrupo>("PromocionesGrupoSet").Include("Empresa");
                }
                return this._promocionesGrupoSet;
            }
        }
        /// <summary>
        /// This reads FacturaTerminoPago without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<FacturaTerminoPago> EmptyFacturaTerminoPagoSet {
            get {
                if ((this._empty_facturaTerminoPagoSet == null)) {
                    this._empty_facturaTerminoPagoSet = base.CreateObjectSet<FacturaTerminoPago>("FacturaTerminoPagoSet");
                }
                return this._empty_facturaTerminoPagoSet;
            }
        }
        /// <summary>
        /// This loads Factura, Moneda and TerminoPago with each row.
        /// </summary>
        public System.Data.Objects.ObjectQuery<FacturaTerminoPago> FacturaTerminoPagoSet {
            get {
                if ((this._facturaTerminoPagoSet == null)) {
                    this._facturaTerminoPagoSet = base.CreateObjectSet<FacturaTerminoPago>("FacturaTerminoPagoSet").Include("Factura").Include("Moneda").Include("TerminoPago");
                }
                return this._facturaTerminoPagoSet;
            }
        }
        /// <summary>
        /// TerminoPagoSet adds no Include paths, so this query and that one are equivalent.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TerminoPago> EmptyTerminoPagoSet {
            get {
                if ((this._empty_terminoPagoSet == null)) {
                    this._empty_terminoPagoSet = base.CreateObjectSet<TerminoPago>("TerminoPagoSet");
                }
                return this._empty_terminoPagoSet;
            }
        }
        /// <summary>
        /// This is the plain TerminoPago set, which FacturaTerminoPagoSet and TerminoPagoEmpresaSet
        /// reach through their TerminoPago navigation property.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TerminoPago> TerminoPagoSet {
            get {
                if ((this._terminoPagoSet == null)) {
                    this._terminoPagoSet = base.CreateObjectSet<TerminoPago>("TerminoPagoSet");
                }
                return this._terminoPagoSet;
            }
        }
        /// <summary>
        /// This reads TerminoPagoEmpresa without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TerminoPagoEmpresa> EmptyTerminoPagoEmpresaSet {
            get {
                if ((this._empty_terminoPagoEmpresaSet == null)) {
                    this._empty_terminoPagoEmpresaSet = base.CreateObjectSet<TerminoPagoEmpresa>("TerminoPagoEmpresaSet");
                }
                return this._empty_terminoPagoEmpresaSet;
            }
        }
        /// <summary>
        /// This eager-loads Empresa and TerminoPago for each row.
        /// </summary>
        public System.Data.Objects.ObjectQuery<TerminoPagoEmpresa> TerminoPagoEmpresaSet {
            get {
                if ((this._terminoPagoEmpresaSet == null)) {
                    this._terminoPagoEmpresaSet = base.CreateObjectSet<TerminoPagoEmpresa>("TerminoPagoEmpresaSet").Include("Empresa").Include("TerminoPago");
                }
                return this._terminoPagoEmpresaSet;
            }
        }
        /// <summary>
        /// This reads CuponesConciliacion without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CuponesConciliacion> EmptyCuponesConciliacionSet {
            get {
                if ((this._empty_cuponesConciliacionSet == null)) {
                    this._empty_cuponesConciliacionSet = base.CreateObjectSet<CuponesConciliacion>("CuponesConciliacionSet");
                }
                return this._empty_cuponesConciliacionSet;
            }
        }
        /// <summary>
        /// This eager-loads five relations, including both FacturaMedioPago and ReciboMedioPago and
        /// the UsuarioConciliacion navigation property.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CuponesConciliacion> CuponesConciliacionSet {
            get {
                if ((this._cuponesConciliacionSet == null)) {
                    this._cuponesConciliacionSet = base.CreateObjectSet<CuponesConciliacion>("CuponesConciliacionSet").Include("TarjetaCredito").Include("FacturaMedioPago").Include("Moneda").Include("UsuarioConciliacion").Include("ReciboMedioPago");
                }
                return this._cuponesConciliacionSet;
            }
        }
        /// <summary>
        /// This reads CuentaCliente without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CuentaCliente> EmptyCuentaClienteSet {
            get {
                if ((this._empty_cuentaClienteSet == null)) {
                    this._empty_cuentaClienteSet = base.CreateObjectSet<CuentaCliente>("CuentaClienteSet");
                }
                return this._empty_cuentaClienteSet;
            }
        }
        /// <summary>
        /// This loads Cliente and SistemaExterno. The SistemaExterno entity loaded here does not
        /// have its own Empresa loaded, because that path is not included.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CuentaCliente> CuentaClienteSet {
            get {
                if ((this._cuentaClienteSet == null)) {
                    this._cuentaClienteSet = base.CreateObjectSet<CuentaCliente>("CuentaClienteSet").Include("Cliente").Include("SistemaExterno");
                }
                return this._cuentaClienteSet;
            }
        }
        /// <summary>
        /// This reads SistemaExterno without loading Empresa.
        /// </summary>
        public System.Data.Objects.ObjectQuery<SistemaExterno> EmptySistemaExternoSet {
            get {
                if ((this._empty_sistemaExternoSet == null)) {
                    this._empty_sistemaExternoSet = base.CreateObjectSet<SistemaExterno>("SistemaExternoSet");
                }
                return this._empty_sistemaExternoSet;
            }
        }
        /// <summary>
        /// Adding Empresa here affects only this query, not the SistemaExterno loaded through other
        /// sets' Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<SistemaExterno> SistemaExternoSet {
            get {
                if ((this._sistemaExternoSet == null)) {
                    this._sistemaExternoSet = base.CreateObjectSet<SistemaExterno>("SistemaExternoSet").Include("Empresa");
                }
                return this._sistemaExternoSet;
            }
        }
        /// <summary>
        /// This reads MapeoCodigosSistema without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<MapeoCodigosSistema> EmptyMapeoCodigosSistemaSet {
            get {
                if ((this._empty_mapeoCodigosSistemaSet == null)) {
                    this._empty_mapeoCodigosSistemaSet = base.CreateObjectSet<MapeoCodigosSistema>("MapeoCodigosSistemaSet");
                }
                return this._empty_mapeoCodigosSistemaSet;
            }
        }
        /// <summary>
        /// This loads SistemaExterno and Sucursal with each row.
        /// </summary>
        public System.Data.Objects.ObjectQuery<MapeoCodigosSistema> MapeoCodigosSistemaSet {
            get {
                if ((this._mapeoCodigosSistemaSet == null)) {
                    this._mapeoCodigosSistemaSet = base.CreateObjectSet<MapeoCodigosSistema>("MapeoCodigosSistemaSet").Include("SistemaExterno").Include("Sucursal");
                }
                return this._mapeoCodigosSistemaSet;
            }
        }
        /// <summary>
        /// CasoUsoGridViewSet adds no Include paths, so this query and that one are equivalent.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CasoUsoGridView> EmptyCasoUsoGridViewSet {
            get {
                if ((this._empty_casoUsoGridViewSet == null)) {
                    this._empty_casoUsoGridViewSet = base.CreateObjectSet<CasoUsoGridView>("CasoUsoGridViewSet");
                }
                return this._empty_casoUsoGridViewSet;
            }
        }
        /// <summary>
        /// This is the plain CasoUsoGridView set, returning only its own columns.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CasoUsoGridView> CasoUsoGridViewSet {
            get {
                if ((this._casoUsoGridViewSet == null)) {
                    this._casoUsoGridViewSet = base.CreateObjectSet<CasoUsoGridView>("CasoUsoGridViewSet");
                }
                return this._casoUsoGridViewSet;
            }
        }
        /// <summary>
        /// This reads RecalculoComision without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<RecalculoComision> EmptyRecalculoComisionSet {
            get {
                if ((this._empty_recalculoComisionSet == null)) {
                    this._empty_recalculoComisionSet = base.CreateObjectSet<RecalculoComision>("RecalculoComisionSet");
                }
                return this._empty_recalculoComisionSet;
            }
        }
        /// <summary>
        /// This eager-loads Sucursal, TipoEmpleado and Usuario.
        /// </summary>
        public System.Data.Objects.ObjectQuery<RecalculoComision> RecalculoComisionSet {
            get {
                if ((this._recalculoComisionSet == null)) {
                    this._recalculoComisionSet = base.CreateObjectSet<RecalculoComision>("RecalculoComisionSet").Include("Sucursal").Include("TipoEmpleado").Include("Usuario");
                }
                return this._recalculoComisionSet;
            }
        }
        /// <summary>
        /// This reads CambioTipoEmpleado without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CambioTipoEmpleado> EmptyCambioTipoEmpleadoSet {
            get {
                if ((this._empty_cambioTipoEmpleadoSet == null)) {
                    this._empty_cambioTipoEmpleadoSet = base.CreateObjectSet<CambioTipoEmpleado>("CambioTipoEmpleadoSet");
                }
                return this._empty_cambioTipoEmpleadoSet;
            }
        }
        /// <summary>
        /// TipoEmpleadoDesde and TipoEmpleadoHasta are two distinct navigation properties, and each
        /// is loaded in its own path alongside Sucursal.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CambioTipoEmpleado> CambioTipoEmpleadoSet {
            get {
                if ((this._cambioTipoEmpleadoSet == null)) {
                    this._cambioTipoEmpleadoSet = base.CreateObjectSet<CambioTipoEmpleado>("CambioTipoEmpleadoSet").Include("TipoEmpleadoDesde").Include("TipoEmpleadoHasta").Include("Sucursal");
                }
                return this._cambioTipoEmpleadoSet;
            }
        }
        /// <summary>
        /// The entity set name "DocumentoFormularioOtros" has no Set suffix, and this property's
        /// name is built on the same string.
        /// </summary>
        public System.Data.Objects.ObjectQuery<DocumentoFormularioOtros> EmptyDocumentoFormularioOtros {
            get {
                if ((this._empty_documentoFormularioOtros == null)) {
                    this._empty_documentoFormularioOtros = base.CreateObjectSet<DocumentoFormularioOtros>("DocumentoFormularioOtros");
                }
                return this._empty_documentoFormularioOtros;
            }
        }
        /// <summary>
        /// The property name equals the set name. This query eager-loads six relations, including
        /// ArqueoApertura, FormularioNumerador and POS.
        /// </summary>
        public System.Data.Objects.ObjectQuery<DocumentoFormularioOtros> DocumentoFormularioOtros {
            get {
                if ((this._documentoFormularioOtros == null)) {
                    this._documentoFormularioOtros = base.CreateObjectSet<DocumentoFormularioOtros>("DocumentoFormularioOtros").Include("ArqueoApertura").Include("Cliente").Include("FormularioNumerador").Include("Sucursal").Include("TipoDocumento").Include("POS");
                }
                return this._documentoFormularioOtros;
            }
        }
        /// <summary>
        /// This reads StockSucursalLimite without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<StockSucursalLimite> EmptyStockSucursalLimiteSet {
            get {
                if ((this._empty_stockSucursalLimiteSet == null)) {
                    this._empty_stockSucursalLimiteSet = base.CreateObjectSet<StockSucursalLimite>("StockSucursalLimiteSet");
                }
                return this._empty_stockSucursalLimiteSet;
            }
        }
        /// <summary>
        /// SucursalDestino and SucursalOrigen are separate navigation properties, and both are
        /// loaded with Deposito.
        /// </summary>
        public System.Data.Objects.ObjectQuery<StockSucursalLimite> StockSucursalLimiteSet {
            get {
                if ((this._stockSucursalLimiteSet == null)) {
                    this._stockSucursalLimiteSet = base.CreateObjectSet<StockSucursalLimite>("StockSucursalLimiteSet").Include("Deposito").Include("SucursalDestino").Include("SucursalOrigen");
                }
                return this._stockSucursalLimiteSet;
            }
        }
        /// <summary>
        /// This reads ReciboDocumentoPago without Include paths.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ReciboDocumentoPago> EmptyReciboDocumentoPagoSet {
            get {
                if ((this._empty_reciboDocumentoPagoSet == null)) {
                    this._empty_reciboDocumentoPagoSet = base.CreateObjectSet<ReciboDocumentoPago>("ReciboDocumentoPagoSet");
                }
                return this._empty_reciboDocumentoPagoSet;
            }
        }
        /// <summary>
        /// This eager-loads both ends of the link, DocumentoPago and Recibo.
        /// </summary>
        public System.Data.Objects.ObjectQuery<ReciboDocumentoPago> ReciboDocumentoPagoSet {
            get {
                if ((this._reciboDocumentoPagoSet == null)) {
                    this._reciboDocumentoPagoSet = base.CreateObjectSet<ReciboDocumentoPago>("ReciboDocumentoPagoSet").Include("DocumentoPago").Include("Recibo");
                }
                return this._reciboDocumentoPagoSet;
            }
        }
        /// <summary>
        /// The entity type CFEData is read from the set named "CFE_DATA", so the string follows the
        /// container's set name, not the type name.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CFEData> EmptyCFE_DATA {
            get {
                if ((this._empty_cFE_DATA == null)) {
                    this._empty_cFE_DATA = base.CreateObjectSet<CFEData>("CFE_DATA");
                }
                return this._empty_cFE_DATA;
            }
        }
        /// <summary>
        /// This adds the Documento relation, and the same "CFE_DATA" set name must be used.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CFEData> CFE_DATA {
            get {
                if ((this._cFE_DATA == null)) {
                    this._cFE_DATA = base.CreateObjectSet<CFEData>("CFE_DATA").Include("Documento");
                }
                return this._cFE_DATA;
            }
        }
        /// <summary>
        /// The set is named "CALENDARIO_COMERCIAL", while the element type is CalendarioComercial.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CalendarioComercial> EmptyCALENDARIO_COMERCIAL {
            get {
                if ((this._empty_cALENDARIO_COMERCIAL == null)) {
                    this._empty_cALENDARIO_COMERCIAL = base.CreateObjectSet<CalendarioComercial>("CALENDARIO_COMERCIAL");
                }
                return this._empty_cALENDARIO_COMERCIAL;
            }
        }
        /// <summary>
        /// This query has no Include chain, so it is equivalent to EmptyCALENDARIO_COMERCIAL.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CalendarioComercial> CALENDARIO_COMERCIAL {
            get {
                if ((this._cALENDARIO_COMERCIAL == null)) {
                    this._cALENDARIO_COMERCIAL = base.CreateObjectSet<CalendarioComercial>("CALENDARIO_COMERCIAL");
                }
                return this._cALENDARIO_COMERCIAL;
            }
        }
        /// <summary>
        /// CotizacionInterbancariaSet adds no Include paths, so this query and that one are
        /// equivalent.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CotizacionInterbancaria> EmptyCotizacionInterbancariaSet {
            get {
                if ((this._empty_cotizacionInterbancariaSet == null)) {
                    this._empty_cotizacionInterbancariaSet = base.CreateObjectSet<CotizacionInterbancaria>("CotizacionInterbancariaSet");
                }
                return this._empty_cotizacionInterbancariaSet;
            }
        }
        /// <summary>
        /// This is the plain CotizacionInterbancaria set, with no related entities loaded.
        /// </summary>
        public System.Data.Objects.ObjectQuery<CotizacionInterbancaria> CotizacionInterbancariaSet {
            get {
                if ((this._cotizacionInterbancariaSet == null)) {
                    this._cotizacionInterbancariaSet = base.CreateObjectSet<CotizacionInterbancaria>("CotizacionInterbancariaSet");
                }
                return this._cotizacionInterbancariaSet;
            }
        }
        /// <summary>
        /// This reads PlanVentaDiaria without loading Sucursal.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PlanVentaDiaria> EmptyPlanVentaDiariaSet {
            get {
                if ((this._empty_planVentaDiariaSet == null)) {
                    this._empty_planVentaDiariaSet = base.CreateObjectSet<PlanVentaDiaria>("PlanVentaDiariaSet");
                }
                return this._empty_planVentaDiariaSet;
            }
        }
        /// <summary>
        /// This adds Sucursal, so each daily plan row arrives with its branch attached.
        /// </summary>
        public System.Data.Objects.ObjectQuery<PlanVentaDiaria> PlanVentaDiariaSet {
            get {
                if ((this._planVentaDiariaSet == null)) {
                    this._planVentaDiariaSet = base.CreateObjectSet<PlanVentaDiaria>("PlanVentaDiariaSet").Include("Sucursal");
                }
                return this._planVentaDiariaSet;
            }
        }
    }
}
