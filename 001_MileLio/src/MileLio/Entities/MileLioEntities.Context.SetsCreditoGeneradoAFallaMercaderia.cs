/*
 * Builds and caches Entity Framework queries over the context's entity sets, creating each one on
 * its first read and reusing it on later reads. Each property calls CreateObjectSet with an entity
 * set name, may chain Include paths so related entities load in the same query, and for some types
 * appends an Entity SQL filter on Borrado so rows where it is true are left out. Several types
 * come in up to four variants: filtered with includes, unfiltered with includes (leading
 * underscore), unfiltered without includes (_Empty prefix), and Empty without includes, which is
 * filtered for some types and not for others. Each variant has its own cache field, so a query
 * stored for one variant never takes the place of another.
 */
namespace MileLio.Entities
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class MileLioEntities : ObjectContext
    {
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CreditoGenerado> CreditoGeneradoSet
        {
            // Returns CreditoGenerado rows with ClienteRetail loaded, leaving out rows whose
            // Borrado is true; the query is built on the first read and reused on every later read
            // from the same context instance.
            get
            {
                // A null field means no query has been built yet on this context; once set it
                // stays non-null, so the build below runs once per context instance.
                if ((_creditoGeneradoSet == null))
                {
                    // The string must match an entity set name in the model's container, which the
                    // C# compiler does not check; Include("ClienteRetail") makes a run of this
                    // query also fetch the related ClienteRetail entity instead of leaving it to a
                    // later load.
                    _creditoGeneradoSet = base.CreateObjectSet<CreditoGenerado>("CreditoGeneradoSet").Include("ClienteRetail");                    
                    // Where returns a new query rather than changing the existing one, so the
                    // result is stored back into the same field. For example, a CreditoGenerado
                    // row with Borrado = true is dropped here but is still returned by
                    // _CreditoGeneradoSet.
                    _creditoGeneradoSet = _creditoGeneradoSet.Where("it.Borrado = false");
                }
                // The cached object is a query, not a list of results: each enumeration runs it
                // against the store again, and calling Where or Include on it yields a new query
                // without altering this cached one.
                return _creditoGeneradoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CreditoGenerado> _CreditoGeneradoSet
        {
            // Same entity set and Include as CreditoGeneradoSet but with no Borrado filter, for
            // callers that must see rows whose Borrado is true as well as the rest.
            get
            {
                // Uses its own field, separate from the filtered variant's, so reading one
                // property first never gives the other property the wrong query.
                if ((_All_creditoGeneradoSet == null))
                {
                    // No Where is chained here, so the query returns every CreditoGenerado row
                    // whatever its Borrado value, each with ClienteRetail included.
                    _All_creditoGeneradoSet = base.CreateObjectSet<CreditoGenerado>("CreditoGeneradoSet").Include("ClienteRetail");
                }
                return _All_creditoGeneradoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CreditoGenerado> _EmptyCreditoGeneradoSet
        {
            get
            {
                // Third variant for the same entity set: no Include and no filter.
                if ((_EmptyAll_creditoGeneradoSet == null))
                {
                    // Without Include, ClienteRetail is not fetched by this query; code reading
                    // that navigation property on the results finds it unloaded unless it loads it
                    // some other way.
                    _EmptyAll_creditoGeneradoSet = base.CreateObjectSet<CreditoGenerado>("CreditoGeneradoSet");
                }
                return _EmptyAll_creditoGeneradoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuentaContable> EmptyCuentaContableSet
        {
            // Unlike the _Empty variant, this Empty variant keeps the Borrado filter but still
            // chains no Include, giving filtered CuentaContable rows without the Empresa reference
            // loaded.
            get
            {
                if ((_empty_cuentaContableSet == null))
                {
                    // Created without Include("Empresa"), so the results carry only the
                    // CuentaContable columns.
                    _empty_cuentaContableSet = base.CreateObjectSet<CuentaContable>("CuentaContableSet");                    
                    // Example: with three CuentaContable rows whose Borrado is false, true and
                    // false, this query yields the first and third; _EmptyCuentaContableSet yields
                    // all three.
                    _empty_cuentaContableSet = _empty_cuentaContableSet.Where("it.Borrado = false");
                }
                return _empty_cuentaContableSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuentaContable> CuentaContableSet
        {
            get
            {
                // Lazily builds the main CuentaContable query: Empresa included and Borrado
                // filtered, cached in its own field.
                if ((_cuentaContableSet == null))
                {
                    // Include("Empresa") asks for the related Empresa entity to be fetched in the
                    // same query as each CuentaContable.
                    _cuentaContableSet = base.CreateObjectSet<CuentaContable>("CuentaContableSet").Include("Empresa");                    
                    // Reassigning keeps both the Include and the filter on the one cached query.
                    _cuentaContableSet = _cuentaContableSet.Where("it.Borrado = false");
                }
                return _cuentaContableSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuentaContable> _CuentaContableSet
        {
            get
            {
                if ((_All_cuentaContableSet == null))
                {
                    // Same Include as CuentaContableSet but unfiltered, so rows with Borrado =
                    // true come back too.
                    _All_cuentaContableSet = base.CreateObjectSet<CuentaContable>("CuentaContableSet").Include("Empresa");
                }
                return _All_cuentaContableSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuentaContable> _EmptyCuentaContableSet
        {
            get
            {
                if ((_EmptyAll_cuentaContableSet == null))
                {
                    // Plain set query: neither Include nor Borrado filter, the widest and lightest
                    // of the CuentaContable variants.
                    _EmptyAll_cuentaContableSet = base.CreateObjectSet<CuentaContable>("CuentaContableSet");
                }
                return _EmptyAll_cuentaContableSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuotaVendedorMayorista> EmptyCuotaVendedorMayoristaSet
        {
            // For CuotaVendedorMayorista no variant applies a Borrado filter, so the Empty and
            // main properties differ only in the includes.
            get
            {
                if ((_empty_cuotaVendedorMayoristaSet == null))
                {
                    // No Include and no Where: every CuotaVendedorMayorista row, with no related
                    // entity fetched by this query.
                    _empty_cuotaVendedorMayoristaSet = base.CreateObjectSet<CuotaVendedorMayorista>("CuotaVendedorMayoristaSet");
                }
                return _empty_cuotaVendedorMayoristaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CuotaVendedorMayorista> CuotaVendedorMayoristaSet
        {
            get
            {
                if ((_cuotaVendedorMayoristaSet == null))
                {
                    // Two chained Include calls fetch both SKUEmpresa and VendedorMayorista in the
                    // same query; there is no Where, so no rows are filtered out.
                    _cuotaVendedorMayoristaSet = base.CreateObjectSet<CuotaVendedorMayorista>("CuotaVendedorMayoristaSet").Include("SKUEmpresa").Include("VendedorMayorista");
                }
                return _cuotaVendedorMayoristaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CurvaTalles> EmptyCurvaTallesSet
        {
            get
            {
                if ((_empty_curvaTallesSet == null))
                {
                    // Built exactly as CurvaTallesSet below, but cached in a separate field, so
                    // the two properties hand out two distinct query instances.
                    _empty_curvaTallesSet = base.CreateObjectSet<CurvaTalles>("CurvaTallesSet");
                }
                return _empty_curvaTallesSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CurvaTalles> CurvaTallesSet
        {
            get
            {
                if ((_curvaTallesSet == null))
                {
                    // No Include and no filter: this main property runs the same query as its
                    // Empty counterpart.
                    _curvaTallesSet = base.CreateObjectSet<CurvaTalles>("CurvaTallesSet");
                }
                return _curvaTallesSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CurvaTallesItem> EmptyCurvaTallesItemSet
        {
            get
            {
                if ((_empty_curvaTallesItemSet == null))
                {
                    // Only the entity set itself; CurvaTalles and Talle stay unloaded here.
                    _empty_curvaTallesItemSet = base.CreateObjectSet<CurvaTallesItem>("CurvaTallesItemSet");
                }
                return _empty_curvaTallesItemSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<CurvaTallesItem> CurvaTallesItemSet
        {
            get
            {
                if ((_curvaTallesItemSet == null))
                {
                    // Includes both the parent CurvaTalles and the Talle reference so each item
                    // arrives with both related entities fetched.
                    _curvaTallesItemSet = base.CreateObjectSet<CurvaTallesItem>("CurvaTallesItemSet").Include("CurvaTalles").Include("Talle");
                }
                return _curvaTallesItemSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresa> EmptyDatosEmpresaSet
        {
            get
            {
                if ((_empty_datosEmpresaSet == null))
                {
                    // No Include, so the Contacto reference that DatosEmpresaSet fetches is left
                    // out here.
                    _empty_datosEmpresaSet = base.CreateObjectSet<DatosEmpresa>("DatosEmpresaSet");
                }
                return _empty_datosEmpresaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresa> DatosEmpresaSet
        {
            get
            {
                if ((_datosEmpresaSet == null))
                {
                    // Include("Contacto") fetches the related contact with each DatosEmpresa row;
                    // no Borrado filter is applied to this type.
                    _datosEmpresaSet = base.CreateObjectSet<DatosEmpresa>("DatosEmpresaSet").Include("Contacto");
                }
                return _datosEmpresaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresaContacto> EmptyDatosEmpresaContactoSet
        {
            get
            {
                if ((_empty_datosEmpresaContactoSet == null))
                {
                    // Same query shape as DatosEmpresaContactoSet; the two properties differ only
                    // in which field caches the instance.
                    _empty_datosEmpresaContactoSet = base.CreateObjectSet<DatosEmpresaContacto>("DatosEmpresaContactoSet");
                }
                return _empty_datosEmpresaContactoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresaContacto> DatosEmpresaContactoSet
        {
            get
            {
                if ((_datosEmpresaContactoSet == null))
                {
                    // No Include and no filter for this type, so every row is returned with scalar
                    // values only.
                    _datosEmpresaContactoSet = base.CreateObjectSet<DatosEmpresaContacto>("DatosEmpresaContactoSet");
                }
                return _datosEmpresaContactoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresaDireccion> EmptyDatosEmpresaDireccionSet
        {
            get
            {
                if ((_empty_datosEmpresaDireccionSet == null))
                {
                    // Plain set without the DatosEmpresa and Direccion includes.
                    _empty_datosEmpresaDireccionSet = base.CreateObjectSet<DatosEmpresaDireccion>("DatosEmpresaDireccionSet");
                }
                return _empty_datosEmpresaDireccionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DatosEmpresaDireccion> DatosEmpresaDireccionSet
        {
            get
            {
                if ((_datosEmpresaDireccionSet == null))
                {
                    // Fetches both ends of the link, the DatosEmpresa and the Direccion, with
                    // every DatosEmpresaDireccion row.
                    _datosEmpresaDireccionSet = base.CreateObjectSet<DatosEmpresaDireccion>("DatosEmpresaDireccionSet").Include("DatosEmpresa").Include("Direccion");
                }
                return _datosEmpresaDireccionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Deposito> EmptyDepositoSet
        {
            get
            {
                if ((_empty_depositoSet == null))
                {
                    // Deposito is one of the types whose Empty variant keeps the Borrado filter,
                    // so it differs from _EmptyDepositoSet.
                    _empty_depositoSet = base.CreateObjectSet<Deposito>("DepositoSet");
                    // Drops Deposito rows with Borrado = true but fetches none of the three
                    // references that DepositoSet includes.
                    _empty_depositoSet = _empty_depositoSet.Where("it.Borrado = false");
                }
                return _empty_depositoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Deposito> DepositoSet
        {
            get
            {
                if ((_depositoSet == null))
                {
                    // Three Include calls fetch Direccion, Sucursal and UbicacionDefault in the
                    // same query as each Deposito.
                    _depositoSet = base.CreateObjectSet<Deposito>("DepositoSet").Include("Direccion").Include("Sucursal").Include("UbicacionDefault");                    
                    // The filter is applied after the includes and the result is stored back into
                    // the field, so the cached query carries both.
                    _depositoSet = _depositoSet.Where("it.Borrado = false");
                }
                return _depositoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Deposito> _DepositoSet
        {
            get
            {
                if ((_All_depositoSet == null))
                {
                    // Same three includes as DepositoSet with no Where, so Deposito rows with
                    // Borrado = true are returned too.
                    _All_depositoSet = base.CreateObjectSet<Deposito>("DepositoSet").Include("Direccion").Include("Sucursal").Include("UbicacionDefault");
                }
                return _All_depositoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Deposito> _EmptyDepositoSet
        {
            get
            {
                if ((_EmptyAll_depositoSet == null))
                {
                    // Neither includes nor filter: all Deposito rows, scalar values only.
                    _EmptyAll_depositoSet = base.CreateObjectSet<Deposito>("DepositoSet");
                }
                return _EmptyAll_depositoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstante> EmptyDepositoEstanteSet
        {
            get
            {
                if ((_empty_depositoEstanteSet == null))
                {
                    // Plain DepositoEstante set; the filter below is the only step added.
                    _empty_depositoEstanteSet = base.CreateObjectSet<DepositoEstante>("DepositoEstanteSet");                    
                    // Keeps only rows whose Borrado is false, without fetching Estanteria.
                    _empty_depositoEstanteSet = _empty_depositoEstanteSet.Where("it.Borrado = false");
                }
                return _empty_depositoEstanteSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstante> DepositoEstanteSet
        {
            get
            {
                if ((_depositoEstanteSet == null))
                {
                    // Include("Estanteria") fetches the related DepositoEstanteria reference, as
                    // the main query for this type.
                    _depositoEstanteSet = base.CreateObjectSet<DepositoEstante>("DepositoEstanteSet").Include("Estanteria");                    
                    // Reassigned so the cached query keeps both the Include and the Borrado
                    // filter.
                    _depositoEstanteSet = _depositoEstanteSet.Where("it.Borrado = false");
                }
                return _depositoEstanteSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstante> _DepositoEstanteSet
        {
            get
            {
                if ((_All_depositoEstanteSet == null))
                {
                    // Unfiltered counterpart of DepositoEstanteSet, still fetching Estanteria.
                    _All_depositoEstanteSet = base.CreateObjectSet<DepositoEstante>("DepositoEstanteSet").Include("Estanteria");
                }
                return _All_depositoEstanteSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstante> _EmptyDepositoEstanteSet
        {
            get
            {
                if ((_EmptyAll_depositoEstanteSet == null))
                {
                    // No includes, no filter: every DepositoEstante row.
                    _EmptyAll_depositoEstanteSet = base.CreateObjectSet<DepositoEstante>("DepositoEstanteSet");
                }
                return _EmptyAll_depositoEstanteSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstanteria> EmptyDepositoEstanteriaSet
        {
            get
            {
                if ((_empty_depositoEstanteriaSet == null))
                {
                    _empty_depositoEstanteriaSet = base.CreateObjectSet<DepositoEstanteria>("DepositoEstanteriaSet");                    
                    // Filtered on Borrado, with no Pasillo include.
                    _empty_depositoEstanteriaSet = _empty_depositoEstanteriaSet.Where("it.Borrado = false");
                }
                return _empty_depositoEstanteriaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstanteria> DepositoEstanteriaSet
        {
            get
            {
                if ((_depositoEstanteriaSet == null))
                {
                    // Include("Pasillo") fetches the related DepositoPasillo reference with each
                    // DepositoEstanteria.
                    _depositoEstanteriaSet = base.CreateObjectSet<DepositoEstanteria>("DepositoEstanteriaSet").Include("Pasillo");                    
                    _depositoEstanteriaSet = _depositoEstanteriaSet.Where("it.Borrado = false");
                }
                return _depositoEstanteriaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstanteria> _DepositoEstanteriaSet
        {
            get
            {
                if ((_All_depositoEstanteriaSet == null))
                {
                    // Same include as DepositoEstanteriaSet but keeps rows with Borrado = true.
                    _All_depositoEstanteriaSet = base.CreateObjectSet<DepositoEstanteria>("DepositoEstanteriaSet").Include("Pasillo");
                }
                return _All_depositoEstanteriaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoEstanteria> _EmptyDepositoEstanteriaSet
        {
            get
            {
                if ((_EmptyAll_depositoEstanteriaSet == null))
                {
                    // The widest DepositoEstanteria variant: no includes and no Borrado filter.
                    _EmptyAll_depositoEstanteriaSet = base.CreateObjectSet<DepositoEstanteria>("DepositoEstanteriaSet");
                }
                return _EmptyAll_depositoEstanteriaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoPasillo> EmptyDepositoPasilloSet
        {
            get
            {
                if ((_empty_depositoPasilloSet == null))
                {
                    _empty_depositoPasilloSet = base.CreateObjectSet<DepositoPasillo>("DepositoPasilloSet");                    
                    // Filtered on Borrado; the Deposito reference is not fetched here.
                    _empty_depositoPasilloSet = _empty_depositoPasilloSet.Where("it.Borrado = false");
                }
                return _empty_depositoPasilloSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoPasillo> DepositoPasilloSet
        {
            get
            {
                if ((_depositoPasilloSet == null))
                {
                    // Include("Deposito") fetches the parent Deposito with each DepositoPasillo
                    // row.
                    _depositoPasilloSet = base.CreateObjectSet<DepositoPasillo>("DepositoPasilloSet").Include("Deposito");                    
                    _depositoPasilloSet = _depositoPasilloSet.Where("it.Borrado = false");
                }
                return _depositoPasilloSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoPasillo> _DepositoPasilloSet
        {
            get
            {
                if ((_All_depositoPasilloSet == null))
                {
                    // Unfiltered variant, still fetching Deposito.
                    _All_depositoPasilloSet = base.CreateObjectSet<DepositoPasillo>("DepositoPasilloSet").Include("Deposito");
                }
                return _All_depositoPasilloSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoPasillo> _EmptyDepositoPasilloSet
        {
            get
            {
                if ((_EmptyAll_depositoPasilloSet == null))
                {
                    // All DepositoPasillo rows with no related entities fetched.
                    _EmptyAll_depositoPasilloSet = base.CreateObjectSet<DepositoPasillo>("DepositoPasilloSet");
                }
                return _EmptyAll_depositoPasilloSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoUbicacion> EmptyDepositoUbicacionSet
        {
            get
            {
                if ((_empty_depositoUbicacionSet == null))
                {
                    _empty_depositoUbicacionSet = base.CreateObjectSet<DepositoUbicacion>("DepositoUbicacionSet");                    
                    // Filtered DepositoUbicacion rows with none of the four references fetched.
                    _empty_depositoUbicacionSet = _empty_depositoUbicacionSet.Where("it.Borrado = false");
                }
                return _empty_depositoUbicacionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoUbicacion> DepositoUbicacionSet
        {
            get
            {
                if ((_depositoUbicacionSet == null))
                {
                    // Four Include calls fetch Deposito, Estante, Estanteria and Pasillo in the
                    // same query as each DepositoUbicacion.
                    _depositoUbicacionSet = base.CreateObjectSet<DepositoUbicacion>("DepositoUbicacionSet").Include("Deposito").Include("Estante").Include("Estanteria").Include("Pasillo");                    
                    // Filter applied on top of the includes; the stored query carries both.
                    _depositoUbicacionSet = _depositoUbicacionSet.Where("it.Borrado = false");
                }
                return _depositoUbicacionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoUbicacion> _DepositoUbicacionSet
        {
            get
            {
                if ((_All_depositoUbicacionSet == null))
                {
                    // Same four includes with no Where, so rows whose Borrado is true are also
                    // returned.
                    _All_depositoUbicacionSet = base.CreateObjectSet<DepositoUbicacion>("DepositoUbicacionSet").Include("Deposito").Include("Estante").Include("Estanteria").Include("Pasillo");
                }
                return _All_depositoUbicacionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DepositoUbicacion> _EmptyDepositoUbicacionSet
        {
            get
            {
                if ((_EmptyAll_depositoUbicacionSet == null))
                {
                    // No includes and no filter on DepositoUbicacion.
                    _EmptyAll_depositoUbicacionSet = base.CreateObjectSet<DepositoUbicacion>("DepositoUbicacionSet");
                }
                return _EmptyAll_depositoUbicacionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Direccion> EmptyDireccionSet
        {
            get
            {
                if ((_empty_direccionSet == null))
                {
                    // Direccion has no includes in any variant, so this Empty property builds the
                    // same query as DireccionSet.
                    _empty_direccionSet = base.CreateObjectSet<Direccion>("DireccionSet");                    
                    _empty_direccionSet = _empty_direccionSet.Where("it.Borrado = false");
                }
                return _empty_direccionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Direccion> DireccionSet
        {
            get
            {
                if ((_direccionSet == null))
                {
                    // Created without Include; only the Borrado filter below sets it apart from
                    // _DireccionSet.
                    _direccionSet = base.CreateObjectSet<Direccion>("DireccionSet");                    
                    // Example: a Direccion row with Borrado = true is left out here and by
                    // EmptyDireccionSet, but returned by _DireccionSet and _EmptyDireccionSet.
                    _direccionSet = _direccionSet.Where("it.Borrado = false");
                }
                return _direccionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Direccion> _DireccionSet
        {
            get
            {
                if ((_All_direccionSet == null))
                {
                    // No Include and no Where, so this builds the same query as
                    // _EmptyDireccionSet, in a separate field.
                    _All_direccionSet = base.CreateObjectSet<Direccion>("DireccionSet");
                }
                return _All_direccionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Direccion> _EmptyDireccionSet
        {
            get
            {
                if ((_EmptyAll_direccionSet == null))
                {
                    // Identical in shape to _DireccionSet; each property still holds its own
                    // instance.
                    _EmptyAll_direccionSet = base.CreateObjectSet<Direccion>("DireccionSet");
                }
                return _EmptyAll_direccionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Documento> EmptyDocumentoSet
        {
            get
            {
                if ((_empty_documentoSet == null))
                {
                    // Filtered Documento rows without any of the nine references that DocumentoSet
                    // fetches.
                    _empty_documentoSet = base.CreateObjectSet<Documento>("DocumentoSet");                    
                    _empty_documentoSet = _empty_documentoSet.Where("it.Borrado = false");
                }
                return _empty_documentoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Documento> DocumentoSet
        {
            get
            {
                if ((_documentoSet == null))
                {
                    // Nine Include paths make each run of this query also fetch Empresa,
                    // ImpuestoIVA, Moneda, POS, ProximaHoja, Sucursal, TipoDocumento, CFEData and
                    // DatosSecundarios, so the generated store query joins all of them.
                    _documentoSet = base.CreateObjectSet<Documento>("DocumentoSet").Include("Empresa").Include("ImpuestoIVA").Include("Moneda").Include("POS").Include("ProximaHoja").Include("Sucursal").Include("TipoDocumento").Include("CFEData").Include("DatosSecundarios");                    
                    // The Borrado filter is added after the includes and the combined query is
                    // stored.
                    _documentoSet = _documentoSet.Where("it.Borrado = false");
                }
                return _documentoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Documento> _DocumentoSet
        {
            get
            {
                if ((_All_documentoSet == null))
                {
                    // Same nine includes as DocumentoSet with no Where, so Documento rows with
                    // Borrado = true come back too.
                    _All_documentoSet = base.CreateObjectSet<Documento>("DocumentoSet").Include("Empresa").Include("ImpuestoIVA").Include("Moneda").Include("POS").Include("ProximaHoja").Include("Sucursal").Include("TipoDocumento").Include("CFEData").Include("DatosSecundarios");
                }
                return _All_documentoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Documento> _EmptyDocumentoSet
        {
            get
            {
                if ((_EmptyAll_documentoSet == null))
                {
                    // Lightest Documento query: no joins from includes and no filter.
                    _EmptyAll_documentoSet = base.CreateObjectSet<Documento>("DocumentoSet");
                }
                return _EmptyAll_documentoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DocumentoFormulario> EmptyDocumentoFormularioSet
        {
            get
            {
                if ((_empty_documentoFormularioSet == null))
                {
                    // No includes and no filter for this type.
                    _empty_documentoFormularioSet = base.CreateObjectSet<DocumentoFormulario>("DocumentoFormularioSet");
                }
                return _empty_documentoFormularioSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<DocumentoFormulario> DocumentoFormularioSet
        {
            get
            {
                if ((_documentoFormularioSet == null))
                {
                    // Fetches both the Documento and the Formulario for each DocumentoFormulario;
                    // no Borrado filter applies.
                    _documentoFormularioSet = base.CreateObjectSet<DocumentoFormulario>("DocumentoFormularioSet").Include("Documento").Include("Formulario");
                }
                return _documentoFormularioSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Empresa> EmptyEmpresaSet
        {
            get
            {
                if ((_empty_empresaSet == null))
                {
                    // Empresa without any of its related references, still filtered on Borrado
                    // below.
                    _empty_empresaSet = base.CreateObjectSet<Empresa>("EmpresaSet");                    
                    // Rows with Borrado = true are dropped; nothing else about the query changes.
                    _empty_empresaSet = _empty_empresaSet.Where("it.Borrado = false");
                }
                return _empty_empresaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Empresa> EmpresaSet
        {
            get
            {
                if ((_empresaSet == null))
                {
                    // Nine includes fetch the references of each Empresa; the list has no "Imagen"
                    // path.
                    _empresaSet = base.CreateObjectSet<Empresa>("EmpresaSet").Include("Direccion").Include("GrupoComercial").Include("ImpuestoIVA").Include("ListaPrecioValuacionSaldos").Include("Moneda").Include("ConfiguracionContable").Include("Pais").Include("TipoDocumentoIdentidadDefault").Include("TerminoPagoDefault");                    
                    // Filter applied on top of the nine includes and stored back into the cache
                    // field.
                    _empresaSet = _empresaSet.Where("it.Borrado = false");
                }
                return _empresaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Empresa> _EmpresaSet
        {
            get
            {
                if ((_All_empresaSet == null))
                {
                    // Includes the same nine paths as EmpresaSet plus "Imagen", ten in all, and
                    // applies no Borrado filter, so it is the only Empresa variant here that
                    // fetches Imagen.
                    _All_empresaSet = base.CreateObjectSet<Empresa>("EmpresaSet").Include("Direccion").Include("GrupoComercial").Include("Imagen").Include("ImpuestoIVA").Include("ListaPrecioValuacionSaldos").Include("Moneda").Include("ConfiguracionContable").Include("Pais").Include("TipoDocumentoIdentidadDefault").Include("TerminoPagoDefault");
                }
                return _All_empresaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Empresa> _EmptyEmpresaSet
        {
            get
            {
                if ((_EmptyAll_empresaSet == null))
                {
                    // No includes and no filter on Empresa.
                    _EmptyAll_empresaSet = base.CreateObjectSet<Empresa>("EmpresaSet");
                }
                return _EmptyAll_empresaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Encuesta> EmptyEncuestaSet
        {
            get
            {
                if ((_empty_encuestaSet == null))
                {
                    // No includes and no filter: same query shape as EncuestaSet.
                    _empty_encuestaSet = base.CreateObjectSet<Encuesta>("EncuestaSet");
                }
                return _empty_encuestaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<Encuesta> EncuestaSet
        {
            get
            {
                if ((_encuestaSet == null))
                {
                    // Encuesta has no includes in either variant; the two properties cache
                    // separate but equal queries.
                    _encuestaSet = base.CreateObjectSet<Encuesta>("EncuestaSet");
                }
                return _encuestaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaPregRespuesta> EmptyEncuestaPregRespuestaSet
        {
            get
            {
                if ((_empty_encuestaPregRespuestaSet == null))
                {
                    // Plain set without the TipoPregunta include.
                    _empty_encuestaPregRespuestaSet = base.CreateObjectSet<EncuestaPregRespuesta>("EncuestaPregRespuestaSet");
                }
                return _empty_encuestaPregRespuestaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaPregRespuesta> EncuestaPregRespuestaSet
        {
            get
            {
                if ((_encuestaPregRespuestaSet == null))
                {
                    // Include("TipoPregunta") fetches the related question type with each
                    // EncuestaPregRespuesta row.
                    _encuestaPregRespuestaSet = base.CreateObjectSet<EncuestaPregRespuesta>("EncuestaPregRespuestaSet").Include("TipoPregunta");
                }
                return _encuestaPregRespuestaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaPregunta> EmptyEncuestaPreguntaSet
        {
            get
            {
                if ((_empty_encuestaPreguntaSet == null))
                {
                    // No includes, so Encuesta and TipoPregunta are not fetched by this query.
                    _empty_encuestaPreguntaSet = base.CreateObjectSet<EncuestaPregunta>("EncuestaPreguntaSet");
                }
                return _empty_encuestaPreguntaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaPregunta> EncuestaPreguntaSet
        {
            get
            {
                if ((_encuestaPreguntaSet == null))
                {
                    // Fetches the parent Encuesta and the TipoPregunta with each question.
                    _encuestaPreguntaSet = base.CreateObjectSet<EncuestaPregunta>("EncuestaPreguntaSet").Include("Encuesta").Include("TipoPregunta");
                }
                return _encuestaPreguntaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaResultPreg> EmptyEncuestaResultPregSet
        {
            get
            {
                if ((_empty_encuestaResultPregSet == null))
                {
                    // Plain EncuestaResultPreg set without its four references.
                    _empty_encuestaResultPregSet = base.CreateObjectSet<EncuestaResultPreg>("EncuestaResultPregSet");
                }
                return _empty_encuestaResultPregSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaResultPreg> EncuestaResultPregSet
        {
            get
            {
                if ((_encuestaResultPregSet == null))
                {
                    // Four includes fetch Respuesta, Pregunta, Resultado and Producto with each
                    // result row; no Borrado filter applies.
                    _encuestaResultPregSet = base.CreateObjectSet<EncuestaResultPreg>("EncuestaResultPregSet").Include("Respuesta").Include("Pregunta").Include("Resultado").Include("Producto");
                }
                return _encuestaResultPregSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaResultado> EmptyEncuestaResultadoSet
        {
            get
            {
                if ((_empty_encuestaResultadoSet == null))
                {
                    // No includes and no filter.
                    _empty_encuestaResultadoSet = base.CreateObjectSet<EncuestaResultado>("EncuestaResultadoSet");
                }
                return _empty_encuestaResultadoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaResultado> EncuestaResultadoSet
        {
            get
            {
                if ((_encuestaResultadoSet == null))
                {
                    // Fetches Encuesta, Sucursal and Usuario with each EncuestaResultado.
                    _encuestaResultadoSet = base.CreateObjectSet<EncuestaResultado>("EncuestaResultadoSet").Include("Encuesta").Include("Sucursal").Include("Usuario");
                }
                return _encuestaResultadoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaTipoPregunta> EmptyEncuestaTipoPreguntaSet
        {
            get
            {
                if ((_empty_encuestaTipoPreguntaSet == null))
                {
                    // Same query shape as EncuestaTipoPreguntaSet, in its own field.
                    _empty_encuestaTipoPreguntaSet = base.CreateObjectSet<EncuestaTipoPregunta>("EncuestaTipoPreguntaSet");
                }
                return _empty_encuestaTipoPreguntaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EncuestaTipoPregunta> EncuestaTipoPreguntaSet
        {
            get
            {
                if ((_encuestaTipoPreguntaSet == null))
                {
                    // No includes and no filter: every EncuestaTipoPregunta row with scalar values
                    // only.
                    _encuestaTipoPreguntaSet = base.CreateObjectSet<EncuestaTipoPregunta>("EncuestaTipoPreguntaSet");
                }
                return _encuestaTipoPreguntaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EntradaSalida> EmptyEntradaSalidaSet
        {
            get
            {
                if ((_empty_entradaSalidaSet == null))
                {
                    // Plain EntradaSalida set without the three references.
                    _empty_entradaSalidaSet = base.CreateObjectSet<EntradaSalida>("EntradaSalidaSet");
                }
                return _empty_entradaSalidaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EntradaSalida> EntradaSalidaSet
        {
            get
            {
                if ((_entradaSalidaSet == null))
                {
                    // Fetches Sucursal, Usuario and TipoEmpleado with each EntradaSalida row; rows
                    // are not filtered on Borrado.
                    _entradaSalidaSet = base.CreateObjectSet<EntradaSalida>("EntradaSalidaSet").Include("Sucursal").Include("Usuario").Include("TipoEmpleado");
                }
                return _entradaSalidaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EnvioVenta> EmptyEnvioVentaSet
        {
            get
            {
                if ((_empty_envioVentaSet == null))
                {
                    // No includes: neither address reference is fetched.
                    _empty_envioVentaSet = base.CreateObjectSet<EnvioVenta>("EnvioVentaSet");
                }
                return _empty_envioVentaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EnvioVenta> EnvioVentaSet
        {
            get
            {
                if ((_envioVentaSet == null))
                {
                    // Includes both the DireccionFacturacion and the DireccionEnvio references of
                    // each EnvioVenta.
                    _envioVentaSet = base.CreateObjectSet<EnvioVenta>("EnvioVentaSet").Include("DireccionFacturacion").Include("DireccionEnvio");
                }
                return _envioVentaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EstructuraUnidadGestion> EmptyEstructuraUnidadGestionSet
        {
            get
            {
                if ((_empty_estructuraUnidadGestionSet == null))
                {
                    // No includes and no filter.
                    _empty_estructuraUnidadGestionSet = base.CreateObjectSet<EstructuraUnidadGestion>("EstructuraUnidadGestionSet");
                }
                return _empty_estructuraUnidadGestionSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<EstructuraUnidadGestion> EstructuraUnidadGestionSet
        {
            get
            {
                if ((_estructuraUnidadGestionSet == null))
                {
                    // Fetches Categoria, UnidadGestion and ValorDefecto with each
                    // EstructuraUnidadGestion row.
                    _estructuraUnidadGestionSet = base.CreateObjectSet<EstructuraUnidadGestion>("EstructuraUnidadGestionSet").Include("Categoria").Include("UnidadGestion").Include("ValorDefecto");
                }
                return _estructuraUnidadGestionSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FacturaLinea> EmptyFacturaLineaSet
        {
            get
            {
                if ((_empty_facturaLineaSet == null))
                {
                    // Plain FacturaLinea set; none of the four references below are fetched.
                    _empty_facturaLineaSet = base.CreateObjectSet<FacturaLinea>("FacturaLineaSet");
                }
                return _empty_facturaLineaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FacturaLinea> FacturaLineaSet
        {
            get
            {
                if ((_facturaLineaSet == null))
                {
                    // Fetches the parent Factura plus SKUEmpresa, UnidadVenta and ImpuestoIVA with
                    // each line; there is no Borrado filter.
                    _facturaLineaSet = base.CreateObjectSet<FacturaLinea>("FacturaLineaSet").Include("Factura").Include("SKUEmpresa").Include("UnidadVenta").Include("ImpuestoIVA");
                }
                return _facturaLineaSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FacturaMedioPago> EmptyFacturaMedioPagoSet
        {
            get
            {
                if ((_empty_facturaMedioPagoSet == null))
                {
                    // No includes: only the FacturaMedioPago columns.
                    _empty_facturaMedioPagoSet = base.CreateObjectSet<FacturaMedioPago>("FacturaMedioPagoSet");
                }
                return _empty_facturaMedioPagoSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FacturaMedioPago> FacturaMedioPagoSet
        {
            get
            {
                if ((_facturaMedioPagoSet == null))
                {
                    // Eleven Include paths fetch every listed reference of a payment row in one
                    // query, so the store query grows with each added path; no Borrado filter
                    // applies.
                    _facturaMedioPagoSet = base.CreateObjectSet<FacturaMedioPago>("FacturaMedioPagoSet").Include("Factura").Include("Cotizacion").Include("Moneda").Include("ChequeBanco").Include("TarjetaCreditoBanco").Include("TarjetaFidFidelizacionCliente").Include("TarjetaCreditoPlanPagos").Include("TarjetaCreditoPromocionFinanciera").Include("TipoMedioPago").Include("Vale").Include("DocDevolucionIVAPromo");
                }
                return _facturaMedioPagoSet;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FallaMercaderia> EmptyFallaMercaderiaSet
        {
            get
            {
                if ((_empty_fallaMercaderiaSet == null))
                {
                    // FallaMercaderia keeps the Borrado filter in its Empty variant, unlike the
                    // FacturaMedioPago and FacturaLinea variants above.
                    _empty_fallaMercaderiaSet = base.CreateObjectSet<FallaMercaderia>("FallaMercaderiaSet");
                    // Drops rows with Borrado = true but fetches no TipoFalla.
                    _empty_fallaMercaderiaSet = _empty_fallaMercaderiaSet.Where("it.Borrado = false");
                }
                return _empty_fallaMercaderiaSet;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectQuery<FallaMercaderia> FallaMercaderiaSet
        {
            get
            {
                if ((_fallaMercaderiaSet == null))
                {
                    // Include("TipoFalla") fetches the related failure type with each
                    // FallaMercaderia row.
                    _fallaMercaderiaSet = base.CreateObjectSet<FallaMercaderia>("FallaMercaderiaSet").Include("TipoFalla");                    
                    // Reassigned so the single cached query carries both the TipoFalla include and
                    // the Borrado filter.
                    _fallaMercaderiaSet = _fallaMercaderiaSet.Where("it.Borrado = false");
                }
                // Later reads return this same query instance; each enumeration still runs against
                // the store again.
                return _fallaMercaderiaSet;
            }
        }
    }
}
