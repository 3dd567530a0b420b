/*
 * Builds Entity Framework queries over named entity sets and caches them on the context, so
 * callers reach each set through a property instead of calling CreateObjectSet themselves. Every
 * getter follows one pattern. On first read it creates the set, may add Include paths for eager
 * loading and may add an Entity SQL Borrado filter. It then stores the result in a backing field
 * and returns that same object on every later read of this context. Several entities have four
 * variants side by side: filtered with related data, filtered bare, unfiltered with related data
 * (underscore prefix) and unfiltered bare (_Empty prefix). Callers choose a variant by whether
 * soft-deleted rows must appear and whether related entities should come back in the same round
 * trip.
 */
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace MileLio.Entities
{
    public partial class MileLioEntities : ObjectContext
    {
        #region FallaMercaderiaSet 
        /// <summary>
        /// Busco las fallas de mercadería
        /// </summary>
        public ObjectQuery<FallaMercaderia> _FallaMercaderiaSet
        {
            // The query is built on first read and kept for the lifetime of this context instance.
            // Later reads return the cached object, which is sent to the database again each time
            // it is enumerated, so results are never stale in themselves.
            get
            {
                // The null test is the only guard on construction, so the Include runs once per
                // context. A new context starts with a null field and builds its own query.
                if (_All_fallaMercaderiaSet == null)
                {
                    // Include("TipoFalla") returns each FallaMercaderia with its TipoFalla loaded
                    // by the same query. No Borrado predicate is added, so every row of the set
                    // comes back. The path string is checked only when the query executes, so a
                    // misnamed navigation fails on enumeration, not here.
                    _All_fallaMercaderiaSet = CreateObjectSet<FallaMercaderia>("FallaMercaderiaSet").Include("TipoFalla")
                                                                     ;
                }
                return _All_fallaMercaderiaSet;
            }
        }
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<FallaMercaderia> _EmptyFallaMercaderiaSet
        {
            // Bare counterpart of _FallaMercaderiaSet: same entity set, no Include, so TipoFalla
            // is not loaded with the rows. It caches into its own field, so the two properties
            // never hand out the same instance.
            get
            {
                if (_EmptyAll_fallaMercaderiaSet == null)
                {
                    // Nothing is chained here, so the stored object is the ObjectSet itself.
                    // Composing LINQ or builder methods on the returned value produces new queries
                    // and leaves this cached one unchanged for the next caller.
                    _EmptyAll_fallaMercaderiaSet = CreateObjectSet<FallaMercaderia>("FallaMercaderiaSet");
                }

                return _EmptyAll_fallaMercaderiaSet;
            }
        }
        #endregion

        #region FidelizacionClienteSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<FidelizacionCliente> EmptyFidelizacionClienteSet
        {
            // Filtered but without related data: rows with Borrado true are excluded, and
            // ClienteRetail and TarjetaFidelizacion are not eagerly loaded.
            get
            {
                if (_empty_fidelizacionClienteSet == null)
                {
                    _empty_fidelizacionClienteSet = CreateObjectSet<FidelizacionCliente>("FidelizacionClienteSet");
                    // Where with a string takes an Entity SQL predicate in which "it" names the
                    // current row. It returns a new ObjectQuery that replaces the ObjectSet in the
                    // field, so only the filtered query is ever returned. Borrado must be a
                    // Boolean property of FidelizacionCliente for this text to parse.
                    _empty_fidelizacionClienteSet = _empty_fidelizacionClienteSet.Where("it.Borrado = false");

                }
                return _empty_fidelizacionClienteSet;
            }
        }

        /// <summary>
        /// Busco las fidelizacionClientes 
        /// </summary>
        public ObjectQuery<FidelizacionCliente> FidelizacionClienteSet
        {
            // Default variant for fidelization records: soft-deleted rows excluded, client and
            // card loaded with each record.
            get
            {
                if (_fidelizacionClienteSet == null)
                {
                    // The two Include paths are attached before the filter. Query builder methods
                    // such as Where keep the Include paths already set, so the filtered query
                    // still loads ClienteRetail and TarjetaFidelizacion.
                    _fidelizacionClienteSet = CreateObjectSet<FidelizacionCliente>("FidelizacionClienteSet")
                                                                     .Include("ClienteRetail")
                                                                     .Include("TarjetaFidelizacion");


                    // Example: if the set holds three records and one has Borrado = true, this
                    // property yields two rows, each with its client and card attached.
                    // _FidelizacionClienteSet yields all three.
                    _fidelizacionClienteSet = _fidelizacionClienteSet.Where("it.Borrado = false");
                }
                return _fidelizacionClienteSet;
            }
        }

        /// <summary>
        /// Busco las fidelizacionClientes (incluso las borradas)
        /// </summary>
        public ObjectQuery<FidelizacionCliente> _FidelizacionClienteSet
        {
            // Same Include paths as FidelizacionClienteSet but with no Borrado predicate, for code
            // that must also see records marked as deleted.
            get
            {
                if (_All_fidelizacionClienteSet == null)
                {
                    // The result of the Include chain is what gets cached, so callers always
                    // receive a plain ObjectQuery here, never the ObjectSet.
                    _All_fidelizacionClienteSet = CreateObjectSet<FidelizacionCliente>("FidelizacionClienteSet")
                        .Include("ClienteRetail")
                        .Include("TarjetaFidelizacion");
                  ;
                }
                return _All_fidelizacionClienteSet;
            }
        }
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<FidelizacionCliente> _EmptyFidelizacionClienteSet
        {
            // Widest and lightest variant: no filter, so deleted rows appear, and no Include, so
            // related entities load only if the caller asks for them.
            get
            {
                if (_EmptyAll_fidelizacionClienteSet == null)
                {
                    _EmptyAll_fidelizacionClienteSet = CreateObjectSet<FidelizacionCliente>("FidelizacionClienteSet");
                }

                return _EmptyAll_fidelizacionClienteSet;
            }
        }
        #endregion

        #region FinancieraSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Financiera> EmptyFinancieraSet
        {
            // For Financiera both properties build the identical query, a plain set with no
            // Include or filter. They cache it in separate fields, so each returns its own
            // instance.
            get
            {
                if (_empty_financieraSet == null)
                {
                    _empty_financieraSet = CreateObjectSet<Financiera>("FinancieraSet");

                }
                return _empty_financieraSet;
            }
        }
        /// <summary>
        /// Busco las financieras 
        /// </summary>
        public ObjectQuery<Financiera> FinancieraSet
        {
            get
            {
                if (_financieraSet == null)
                {
                    // Nothing is chained, so the value returned at run time is the ObjectSet
                    // itself. A cast to ObjectSet<Financiera> to add or attach objects works here.
                    // The same cast fails on variants that call Include or Where, which return
                    // plain ObjectQuery objects.
                    _financieraSet = CreateObjectSet<Financiera>("FinancieraSet");


                }
                return _financieraSet;
            }
        }

        #endregion
        #region FuncionSet
        /// <summary>
        /// Busco las funciones
        /// </summary>
        public ObjectQuery<Funcion> EmptyFuncionSet
        {
            // Plain Funcion set with nothing added; each Funcion's FuncionAgrupador is left
            // unloaded unless the caller includes it.
            get
            {
                if (_empty_funcionSet == null)
                {
                    _empty_funcionSet = CreateObjectSet<Funcion>("FuncionSet");
                }
                return _empty_funcionSet;
            }
        }
        /// <summary>
        /// Busco las funciones incluyendo sus relaciones 
        /// </summary>

        public ObjectQuery<Funcion> FuncionSet
        {
            get
            {
                if (_funcionSet == null)
                {
                    // A single-level Include of FuncionAgrupador, so each Funcion arrives with its
                    // grouping. There is no Borrado filter on either Funcion variant.
                    _funcionSet = CreateObjectSet<Funcion>("FuncionSet")

                     .Include("FuncionAgrupador")
                    ;
                }
                return _funcionSet;
            }
        }

        #endregion
        #region FuncionAgrupadorSet
        /// <summary>
        /// Busco los FuncionAgrupador sin sus relaciones
        /// </summary>
        public ObjectQuery<FuncionAgrupador> EmptyFuncionAgrupadorSet
        {
            // FuncionAgrupador rows without their parent loaded.
            get
            {
                if (_empty_funcionAgrupadorSet == null)
                {
                    _empty_funcionAgrupadorSet = CreateObjectSet<FuncionAgrupador>("FuncionAgrupadorSet");
                    
                }
                return _empty_funcionAgrupadorSet;
            }
        }
        /// <summary>
        /// Busco los FuncionAgrupador incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<FuncionAgrupador> FuncionAgrupadorSet
        {
            get
            {
                if (_funcionAgrupadorSet == null)
                {
                    // Include("FuncionAgrupadorPadre") loads only the direct parent of each row.
                    // Grandparents and above are not pulled in by this one-level path.
                    _funcionAgrupadorSet = CreateObjectSet<FuncionAgrupador>("FuncionAgrupadorSet")
                        .Include("FuncionAgrupadorPadre")
                    ;


                }
                return _funcionAgrupadorSet;
            }
        }
        #endregion

        #region GadgetUsuarioSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<GadgetUsuario> EmptyGadgetUsuarioSet
        {
            // GadgetUsuario set with no related data and no filter.
            get
            {
                if (_empty_gadgetUsuarioSet == null)
                {
                    _empty_gadgetUsuarioSet = CreateObjectSet<GadgetUsuario>("GadgetUsuarioSet");
                }
                return _empty_gadgetUsuarioSet;
            }
        }

        /// <summary>
        /// Busco los GadgetUsuario 
        /// </summary>
        public ObjectQuery<GadgetUsuario> GadgetUsuarioSet
        {
            get
            {
                if (_gadgetUsuarioSet == null)
                {
                    // Loads two navigations, GadgetWindow and Usuario, in one query, so reading
                    // either reference on a returned row needs no further round trip.
                    _gadgetUsuarioSet = CreateObjectSet<GadgetUsuario>("GadgetUsuarioSet")
                                                                     .Include("GadgetWindow")
                                                                     .Include("Usuario");
                }
                return _gadgetUsuarioSet;
            }
        }



        #endregion
        #region GadgetWindowUsuarioSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<GadgetWindowUsuario> EmptyGadgetWindowUsuarioSet
        {
            // GadgetWindowUsuario set with no related data and no filter.
            get
            {
                if (_empty_gadgetWindowUsuarioSet == null)
                {
                    _empty_gadgetWindowUsuarioSet = CreateObjectSet<GadgetWindowUsuario>("GadgetWindowUsuarioSet");
                }
                return _empty_gadgetWindowUsuarioSet;
            }
        }

        /// <summary>
        /// Busco los GadgetWindowUsuario
        /// </summary>
        public ObjectQuery<GadgetWindowUsuario> GadgetWindowUsuarioSet
        {
            get
            {
                if (_gadgetWindowUsuarioSet == null)
                {
                    // Only Usuario is included here, unlike GadgetUsuarioSet, which also loads
                    // GadgetWindow.
                    _gadgetWindowUsuarioSet = CreateObjectSet<GadgetWindowUsuario>("GadgetWindowUsuarioSet")
                                                                     .Include("Usuario");
                }
                return _gadgetWindowUsuarioSet;
            }
        }



        #endregion
        
        #region GrupoComercialSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<GrupoComercial> EmptyGrupoComercialSet
        {
            // GrupoComercial has no Include and no filter in either property, so
            // EmptyGrupoComercialSet and GrupoComercialSet differ only in which field caches them.
            get
            {
                if (_empty_grupoComercialSet == null)
                {
                    _empty_grupoComercialSet = CreateObjectSet<GrupoComercial>("GrupoComercialSet");

                }
                return _empty_grupoComercialSet;
            }
        }
        /// <summary>
        /// Busco las grupoComercials 
        /// </summary>
        public ObjectQuery<GrupoComercial> GrupoComercialSet
        {
            get
            {
                if (_grupoComercialSet == null)
                {
                    // Returned as the ObjectSet itself, since nothing is chained onto
                    // CreateObjectSet.
                    _grupoComercialSet = CreateObjectSet<GrupoComercial>("GrupoComercialSet");


                }
                return _grupoComercialSet;
            }
        }

        #endregion

        #region GrupoSucursalesSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<GrupoSucursales> EmptyGrupoSucursalesSet
        {
            // GrupoSucursales bare set, identical in content to GrupoSucursalesSet but cached
            // separately.
            get
            {
                if (_empty_grupoSucursalesSet == null)
                {
                    _empty_grupoSucursalesSet = CreateObjectSet<GrupoSucursales>("GrupoSucursalesSet");
                    
                }
                return _empty_grupoSucursalesSet;
            }
        }
        /// <summary>
        /// Busco las grupo sucursales
        /// </summary>
        public ObjectQuery<GrupoSucursales> GrupoSucursalesSet
        {
            get
            {
                if (_grupoSucursalesSet == null)
                {
                    // No filter on GrupoSucursales, so any soft-delete flag the entity may carry
                    // is ignored by this query.
                    _grupoSucursalesSet = CreateObjectSet<GrupoSucursales>("GrupoSucursalesSet");


                }
                return _grupoSucursalesSet;
            }
        }
        #endregion 

        #region ImagenSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Imagen> EmptyImagenSet
        {
            // Imagen bare set; both Imagen properties yield the same rows.
            get
            {
                if (_empty_imagenSet == null)
                {
                    _empty_imagenSet = CreateObjectSet<Imagen>("ImagenSet");

                }
                return _empty_imagenSet;
            }
        }

        /// <summary>
        /// Busco los Imagenes 
        /// </summary>
        public ObjectQuery<Imagen> ImagenSet
        {
            get
            {
                if (_imagenSet == null)
                {
                    // Built the same way as EmptyImagenSet. Neither adds Include paths, so any
                    // related data must be loaded by the caller.
                    _imagenSet = CreateObjectSet<Imagen>("ImagenSet");
                }
                return _imagenSet;
            }
        }

        #endregion

        #region FormularioNumeradorSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<FormularioNumerador> EmptyFormularioNumeradorSet
        {
            // FormularioNumerador without its Sucursal.
            get
            {
                if (_empty_formularioNumeradorSet == null)
                {
                    _empty_formularioNumeradorSet = CreateObjectSet<FormularioNumerador>("FormularioNumeradorSet");
                    
                }
                return _empty_formularioNumeradorSet;
            }
        }
        /// <summary>
        /// Busco las FormularioNumeradors incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<FormularioNumerador> FormularioNumeradorSet
        {
            get
            {
                if (_formularioNumeradorSet == null)
                {
                    // Include("Sucursal") attaches the branch of each numerator row in the same
                    // query.
                    _formularioNumeradorSet = CreateObjectSet<FormularioNumerador>("FormularioNumeradorSet")
                                                                      .Include("Sucursal");


                }
                return _formularioNumeradorSet;
            }
        }

        #endregion

        #region ImpuestoSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Impuesto> EmptyImpuestoSet
        {
            // Unlike most Empty properties, this one filters: Impuesto rows with Borrado true are
            // excluded even in the bare variant.
            get
            {
                if (_empty_impuestoSet == null)
                {
                    _empty_impuestoSet = CreateObjectSet<Impuesto>("ImpuestoSet");
                    // Replaces the cached ObjectSet with the filtered query. EmptyImpuestoSet and
                    // ImpuestoSet therefore build the same query text but hold separate instances.
                    _empty_impuestoSet = _empty_impuestoSet.Where("it.Borrado = false");
                }
                return _empty_impuestoSet;
            }
        }

        /// <summary>
        /// Busco los Impuestos 
        /// </summary>
        public ObjectQuery<Impuesto> ImpuestoSet
        {
            // Filtered Impuesto query with no Include; the only difference from EmptyImpuestoSet
            // is the field it caches into.
            get
            {
                if (_impuestoSet == null)
                {
                    _impuestoSet = CreateObjectSet<Impuesto>("ImpuestoSet");
                    // Example: for taxes A (Borrado false) and B (Borrado true), this property
                    // returns only A, while _ImpuestoSet and _EmptyImpuestoSet both return A and
                    // B.
                    _impuestoSet = _impuestoSet.Where("it.Borrado = false");
                }
                return _impuestoSet;
            }
        }

        /// <summary>
        /// Busco los impuestos (incluso lo borrados)
        /// </summary>
        public ObjectQuery<Impuesto> _ImpuestoSet
        {
            // Unfiltered Impuesto set, including rows marked as deleted.
            get
            {
                if (_All_impuestoSet == null)
                {
                    _All_impuestoSet = CreateObjectSet<Impuesto>("ImpuestoSet");
                        
                }
                return _All_impuestoSet;
            }
        }


        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Impuesto> _EmptyImpuestoSet
        {
            // Same unfiltered set as _ImpuestoSet, with its own cache field.
            get
            {
                if (_EmptyAll_impuestoSet == null)
                {
                    _EmptyAll_impuestoSet = CreateObjectSet<Impuesto>("ImpuestoSet");
                }

                return _EmptyAll_impuestoSet;
            }
        }
        #endregion

        #region IndiceSet
            /// <summary>
            /// Limpio el query
            /// </summary>
        public ObjectQuery<Indice> EmptyIndiceSet
        {
            // Indice bare set, no filter and no related data.
            get
            {
                if (_empty_indiceSet == null)
                {
                    _empty_indiceSet = CreateObjectSet<Indice>("IndiceSet");

                }
                return _empty_indiceSet;
            }
        }

        /// <summary>
        /// Busco los Indices 
        /// </summary>
        public ObjectQuery<Indice> IndiceSet
        {
            get
            {
                if (_indiceSet == null)
                {
                    // Built identically to EmptyIndiceSet; the two return distinct but equivalent
                    // queries.
                    _indiceSet = CreateObjectSet<Indice>("IndiceSet");
                }
                return _indiceSet;
            }
        }

        #endregion

        #region IndiceValorSet
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<IndiceValor> EmptyIndiceValorSet
        {
            // IndiceValor rows without Empresa or Indice loaded.
            get
            {
                if (_empty_indiceValorSet == null)
                {
                    _empty_indiceValorSet = CreateObjectSet<IndiceValor>("IndiceValorSet");

                }
                return _empty_indiceValorSet;
            }
        }

        /// <summary>
        /// Busco los IndiceValors 
        /// </summary>
        public ObjectQuery<IndiceValor> IndiceValorSet
        {
            get
            {
                if (_indiceValorSet == null)
                {
                    // Loads the owning Empresa and the parent Indice of each value row together
                    // with it.
                    _indiceValorSet = CreateObjectSet<IndiceValor>("IndiceValorSet")
                                                                     .Include("Empresa")
                                                                    .Include("Indice");
                }
                return _indiceValorSet;
            }
        }

        #endregion
        
        #region InventarioSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Inventario> EmptyInventarioSet
        {
            // Inventario without any of its four related entities.
            get
            {
                if (_empty_inventarioSet == null)
                {
                    _empty_inventarioSet = CreateObjectSet<Inventario>("InventarioSet");
                    
                }
                return _empty_inventarioSet;
            }
        }
        /// <summary>
        /// Busco las InventarioSets incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<Inventario> InventarioSet
        {
            get
            {
                if (_inventarioSet == null)
                {
                    // Four single-level Include paths are added, Deposito, DepositoUbicacion,
                    // UnidadGestion and UsuarioResponsable, so one query returns each inventory
                    // with all four references filled.
                    _inventarioSet = CreateObjectSet<Inventario>("InventarioSet")
                                                                      .Include("Deposito")
                                                                     .Include("DepositoUbicacion")
                                                                     .Include("UnidadGestion")
                                                                        .Include("UsuarioResponsable");


                }
                return _inventarioSet;
            }
        }

        #endregion
        #region InventarioSKUSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<InventarioSKU> EmptyInventarioSKUSet
        {
            // InventarioSKU rows with no parent inventory or SKU loaded.
            get
            {
                if (_empty_inventarioSKUSet == null)
                {
                    _empty_inventarioSKUSet = CreateObjectSet<InventarioSKU>("InventarioSKUSet");

                }
                return _empty_inventarioSKUSet;
            }
        }

        /// <summary>
        /// Busco los InventarioSKUs incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<InventarioSKU> InventarioSKUSet
        {
            get
            {
                if (_inventarioSKUSet == null)
                {
                    // Loads the parent Inventario and the SKUEmpresa of each row. Inventario's own
                    // related entities are not included, since the path stops at one level.
                    _inventarioSKUSet = CreateObjectSet<InventarioSKU>("InventarioSKUSet")
                                                                      .Include("Inventario")
                                                                     .Include("SKUEmpresa");


                }
                return _inventarioSKUSet;
            }
        }

        #endregion
        #region InventarioSKUUnidadFisicaSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<InventarioSKUUnidadFisica> EmptyInventarioSKUUnidadFisicaSet
        {
            // InventarioSKUUnidadFisica rows alone.
            get
            {
                if (_empty_inventarioSKUUnidadFisicaSet == null)
                {
                    _empty_inventarioSKUUnidadFisicaSet = CreateObjectSet<InventarioSKUUnidadFisica>("InventarioSKUUnidadFisicaSet");

                }
                return _empty_inventarioSKUUnidadFisicaSet;
            }
        }
        /// <summary>
        /// Busco los InventarioSKUUnidadFisica incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<InventarioSKUUnidadFisica> InventarioSKUUnidadFisicaSet
        {
            get
            {
                if (_inventarioSKUUnidadFisicaSet == null)
                {
                    // Loads InventarioSKU and UnidadFisica for each row; the InventarioSKU's own
                    // Inventario and SKUEmpresa are not part of this path.
                    _inventarioSKUUnidadFisicaSet = CreateObjectSet<InventarioSKUUnidadFisica>("InventarioSKUUnidadFisicaSet")
                                                                      .Include("InventarioSKU")
                                                                     .Include("UnidadFisica");
                }
                return _inventarioSKUUnidadFisicaSet;
            }
        }

        #endregion

        #region LiquidacionSet
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Liquidacion> EmptyLiquidacionSet
        {
            // Liquidacion rows without related data.
            get
            {
                if (_empty_liquidacionSet == null)
                {
                    _empty_liquidacionSet = CreateObjectSet<Liquidacion>("LiquidacionSet");

                }
                return _empty_liquidacionSet;
            }
        }

        /// <summary>
        /// Busco las liquidaciones con sus referencias 
        /// </summary>
        public ObjectQuery<Liquidacion> LiquidacionSet
        {
            get
            {
                if (_liquidacionSet == null)
                {
                    // Include("LiquidacionAnterior") loads only the immediately preceding
                    // liquidation, not the chain before it; Empresa is loaded as well.
                    _liquidacionSet = CreateObjectSet<Liquidacion>("LiquidacionSet")
                                                                     .Include("Empresa")
                                                                     .Include("LiquidacionAnterior");


                }
                return _liquidacionSet;
            }
        }

        #endregion
        #region LiquidacionProductoSet
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<LiquidacionProducto> EmptyLiquidacionProductoSet
        {
            // LiquidacionProducto rows alone.
            get
            {
                if (_empty_liquidacionProductoSet == null)
                {
                    _empty_liquidacionProductoSet = CreateObjectSet<LiquidacionProducto>("LiquidacionProductoSet");

                }
                return _empty_liquidacionProductoSet;
            }
        }

        /// <summary>
        /// Busco las lyps con sus referencias 
        /// </summary>
        public ObjectQuery<LiquidacionProducto> LiquidacionProductoSet
        {
            get
            {
                if (_liquidacionProductoSet == null)
                {
                    // Loads the parent Liquidacion and the Producto of each row.
                    _liquidacionProductoSet = CreateObjectSet<LiquidacionProducto>("LiquidacionProductoSet")
                                                                     .Include("Liquidacion")
                                                                     .Include("Producto");


                }
                return _liquidacionProductoSet;
            }
        }
        #endregion
        #region LiquidacionSKUSet
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<LiquidacionSKU> EmptyLiquidacionSKUSet
        {
            // LiquidacionSKU rows alone.
            get
            {
                if (_empty_liquidacionSKUSet == null)
                {
                    _empty_liquidacionSKUSet = CreateObjectSet<LiquidacionSKU>("LiquidacionSKUSet");

                }
                return _empty_liquidacionSKUSet;
            }
        }

        /// <summary>
        /// Busco las lys
        /// </summary>
        public ObjectQuery<LiquidacionSKU> LiquidacionSKUSet
        {
            get
            {
                if (_liquidacionSKUSet == null)
                {
                    // Loads LiquidacionProducto and SKUEmpresa. The LiquidacionProducto's own
                    // Liquidacion is not reached by this one-level path.
                    _liquidacionSKUSet = CreateObjectSet<LiquidacionSKU>("LiquidacionSKUSet")
                                                                     .Include("LiquidacionProducto")
                                                                     .Include("SKUEmpresa");


                }
                return _liquidacionSKUSet;
            }
        }
        #endregion
        #region ListaPrecioSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ListaPrecio> EmptyListaPrecioSet
        {
            // Bare ListaPrecio query that still excludes rows with Borrado true, unlike
            // _EmptyListaPrecioSet.
            get
            {
                if (_empty_listaPrecioSet == null)
                {
                    _empty_listaPrecioSet = CreateObjectSet<ListaPrecio>("ListaPrecioSet");
                    // The filter is applied to the ObjectSet and the filtered query is what gets
                    // cached, so no caller of this property sees deleted price lists.
                    _empty_listaPrecioSet = _empty_listaPrecioSet.Where("it.Borrado = false");
                }
                return _empty_listaPrecioSet;
            }
        }

        /// <summary>
        /// Busco los ListaPrecios 
        /// </summary>
        public ObjectQuery<ListaPrecio> ListaPrecioSet
        {
            // Default price-list query: filtered, with four related entities loaded.
            get
            {
                if (_listaPrecioSet == null)
                {
                    // Empresa, ListaBase, Moneda and Temporada are each loaded one level deep with
                    // every list.
                    _listaPrecioSet = CreateObjectSet<ListaPrecio>("ListaPrecioSet")
                                                                     .Include("Empresa")
                                                                     .Include("ListaBase")
                                                                     .Include("Moneda")
                                                                     .Include("Temporada");
                    // Added after the Include chain. Where keeps those paths, so the filtered
                    // query still returns each list with its company, base list, currency and
                    // season.
                    _listaPrecioSet = _listaPrecioSet.Where("it.Borrado = false");
                }
                return _listaPrecioSet;
            }
        }

        /// <summary>
        /// Busco las listas de precios (incluso lo borradas)
        /// </summary>
        public ObjectQuery<ListaPrecio> _ListaPrecioSet
        {
            // Same four Include paths as ListaPrecioSet without the Borrado predicate. A price
            // list marked deleted is still returned here with its related data.
            get
            {
                if (_All_listaPrecioSet == null)
                {
                    _All_listaPrecioSet = CreateObjectSet<ListaPrecio>("ListaPrecioSet")
                                                                     .Include("Empresa")
                                                                     .Include("ListaBase")
                                                                     .Include("Moneda")
                                                                     .Include("Temporada");
                }
                return _All_listaPrecioSet;
            }
        }


        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ListaPrecio> _EmptyListaPrecioSet
        {
            // Unfiltered and without Include: the whole ListaPrecio set with references unloaded.
            get
            {
                if (_EmptyAll_listaPrecioSet == null)
                {
                    _EmptyAll_listaPrecioSet = CreateObjectSet<ListaPrecio>("ListaPrecioSet");
                }

                return _EmptyAll_listaPrecioSet;
            }
        }


        #endregion
        
        #region ListaPrecioBaseSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ListaPrecioBase> EmptyListaPrecioBaseSet
        {
            // ListaPrecioBase rows alone.
            get
            {
                if (_empty_listaPrecioBaseSet == null)
                {
                    _empty_listaPrecioBaseSet = CreateObjectSet<ListaPrecioBase>("ListaPrecioBaseSet");

                }
                return _empty_listaPrecioBaseSet;
            }
        }
        /// <summary>
        /// Busco las ListaPrecioBases incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<ListaPrecioBase> ListaPrecioBaseSet
        {
            get
            {
                if (_listaPrecioBaseSet == null)
                {
                    // Loads only the ListaPrecio of each row. The Empresa, Moneda and other
                    // references of that list are not loaded by this path.
                    _listaPrecioBaseSet = CreateObjectSet<ListaPrecioBase>("ListaPrecioBaseSet")
                                                                      .Include("ListaPrecio")
                                                                     ;


                }
                return _listaPrecioBaseSet;
            }
        }

        #endregion
        #region ListaPrecioSucursalSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ListaPrecioSucursal> EmptyListaPrecioSucursalSet
        {
            // ListaPrecioSucursal rows alone.
            get
            {
                if (_empty_listaPrecioSucursalSet == null)
                {
                    _empty_listaPrecioSucursalSet = CreateObjectSet<ListaPrecioSucursal>("ListaPrecioSucursalSet");

                }
                return _empty_listaPrecioSucursalSet;
            }
        }

        /// <summary>
        /// Busco las ListaPrecioSucursal incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<ListaPrecioSucursal> ListaPrecioSucursalSet
        {
            get
            {
                if (_listaPrecioSucursalSet == null)
                {
                    // Loads ListaPrecio and Sucursal for each row. No Borrado filter is applied to
                    // the related ListaPrecio, so a deleted list can still appear through this
                    // link.
                    _listaPrecioSucursalSet = CreateObjectSet<ListaPrecioSucursal>("ListaPrecioSucursalSet")
                                                                      .Include("ListaPrecio")
                                                                     .Include("Sucursal");


                }
                return _listaPrecioSucursalSet;
            }
        }
        #endregion
        #region ListaPrecioUsrsAutSet
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ListaPrecioUsrsAut> EmptyListaPrecioUsrsAutSet
        {
            // ListaPrecioUsrsAut rows alone.
            get
            {
                if (_empty_listaPrecioUsrsAutSet == null)
                {
                    _empty_listaPrecioUsrsAutSet = CreateObjectSet<ListaPrecioUsrsAut>("ListaPrecioUsrsAutSet");

                }
                return _empty_listaPrecioUsrsAutSet;
            }
        }

        /// <summary>
        /// Busco las ListaPrecioUsrsAut incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<ListaPrecioUsrsAut> ListaPrecioUsrsAutSet
        {
            get
            {
                if (_listaPrecioUsrsAutSet == null)
                {
                    // Loads ListaPrecio and Usuario for each row, with no filter on either.
                    _listaPrecioUsrsAutSet = CreateObjectSet<ListaPrecioUsrsAut>("ListaPrecioUsrsAutSet")
                                                                      .Include("ListaPrecio")
                                                                     .Include("Usuario");


                }
                return _listaPrecioUsrsAutSet;
            }
        }
        #endregion

        #region LoteSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Lote> EmptyLoteSet
        {
            // Lote bare set with no filter.
            get
            {
                if (_empty_loteSet == null)
                {
                    _empty_loteSet = CreateObjectSet<Lote>("LoteSet");

                }
                return _empty_loteSet;
            }
        }

        /// <summary>
        /// Busco los Lotes 
        /// </summary>
        public ObjectQuery<Lote> LoteSet
        {
            get
            {
                if (_loteSet == null)
                {
                    // Built identically to EmptyLoteSet, including the lack of Include paths.
                    _loteSet = CreateObjectSet<Lote>("LoteSet");
                }
                return _loteSet;
            }
        }

        #endregion

        #region LugarExhibicionSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<LugarExhibicion> EmptyLugarExhibicionSet
        {
            // The bare LugarExhibicion variant still filters out rows with Borrado true.
            get
            {
                if (_empty_lugarExhibicionSet == null)
                {
                    _empty_lugarExhibicionSet = CreateObjectSet<LugarExhibicion>("LugarExhibicionSet");
                    // Wraps the ObjectSet in the Entity SQL filter before caching, so this
                    // property never returns the ObjectSet itself.
                    _empty_lugarExhibicionSet = _empty_lugarExhibicionSet.Where("it.Borrado = false");
                }
                return _empty_lugarExhibicionSet;
            }
        }

        /// <summary>
        /// Busco los LugarExhibicions 
        /// </summary>
        public ObjectQuery<LugarExhibicion> LugarExhibicionSet
        {
            // Same filtered query as EmptyLugarExhibicionSet, cached in a different field.
            get
            {
                if (_lugarExhibicionSet == null)
                {
                    _lugarExhibicionSet = CreateObjectSet<LugarExhibicion>("LugarExhibicionSet");
                    // LugarExhibicion has no Include in any variant, so Empty and non-Empty differ
                    // only in instance, not in rows or loaded data.
                    _lugarExhibicionSet = _lugarExhibicionSet.Where("it.Borrado = false");
                }
                return _lugarExhibicionSet;
            }
        }

        /// <summary>
        /// Busco los lugares de exhibicion (incluso los borrados)
        /// </summary>
        public ObjectQuery<LugarExhibicion> _LugarExhibicionSet
        {
            // All exhibition places, including those marked deleted.
            get
            {
                if (_All_lugarExhibicionSet == null)
                {
                    _All_lugarExhibicionSet = CreateObjectSet<LugarExhibicion>("LugarExhibicionSet");

                }
                return _All_lugarExhibicionSet;
            }
        }


        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<LugarExhibicion> _EmptyLugarExhibicionSet
        {
            // Identical to _LugarExhibicionSet in content: unfiltered, no related data.
            get
            {
                if (_EmptyAll_lugarExhibicionSet == null)
                {
                    _EmptyAll_lugarExhibicionSet = CreateObjectSet<LugarExhibicion>("LugarExhibicionSet");
                }

                return _EmptyAll_lugarExhibicionSet;
            }
        }
        #endregion

       
        #region MailingSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Mailing> EmptyMailingSet
        {
            // Mailing rows alone.
            get
            {
                if (_empty_mailingSet == null)
                {
                    _empty_mailingSet = CreateObjectSet<Mailing>("MailingSet");

                }
                return _empty_mailingSet;
            }
        }
        /// <summary>
        /// Busco las MailingSets incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<Mailing> MailingSet
        {
            get
            {
                if (_mailingSet == null)
                {
                    // Loads CampanaPublicitaria and Empresa with each mailing; there is no Borrado
                    // filter on either Mailing variant.
                    _mailingSet = CreateObjectSet<Mailing>("MailingSet")
                                                                      .Include("CampanaPublicitaria")
                                                                      .Include("Empresa")
                                                                     ;


                }
                return _mailingSet;
            }
        }

        #endregion

        #region ModificacionPrecioSKUSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<ModificacionPrecioSKU> EmptyModificacionPrecioSKUSet
        {
            // ModificacionPrecioSKU rows alone.
            get
            {
                if (_empty_modificacionPrecioSKUSet == null)
                {
                    _empty_modificacionPrecioSKUSet = CreateObjectSet<ModificacionPrecioSKU>("ModificacionPrecioSKUSet");

                }
                return _empty_modificacionPrecioSKUSet;
            }
        }

        /// <summary>
        /// Busco los ModificacionPrecioSKUs incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<ModificacionPrecioSKU> ModificacionPrecioSKUSet
        {
            get
            {
                if (_modificacionPrecioSKUSet == null)
                {
                    // Loads the ListaPrecio and SKUEmpresa each price change applies to. The
                    // Borrado filter used by ListaPrecioSet is not applied to the included list.
                    _modificacionPrecioSKUSet = CreateObjectSet<ModificacionPrecioSKU>("ModificacionPrecioSKUSet")
                                                                     .Include("ListaPrecio")
                                                                    .Include("SKUEmpresa");
                }
                return _modificacionPrecioSKUSet;
            }
        }

        #endregion

        #region MonedaSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Moneda> EmptyMonedaSet
        {
            // Filtered bare Moneda query: currencies with Borrado true are excluded.
            get
            {
                if (_empty_monedaSet == null)
                {
                    _empty_monedaSet = CreateObjectSet<Moneda>("MonedaSet");
                    // Example: with currencies X (Borrado false) and Y (Borrado true),
                    // EmptyMonedaSet and MonedaSet return X only, while _MonedaSet and
                    // _EmptyMonedaSet return both.
                    _empty_monedaSet = _empty_monedaSet.Where("it.Borrado = false");
                }
                return _empty_monedaSet;
            }
        }

        /// <summary>
        /// Busco los Monedas 
        /// </summary>
        public ObjectQuery<Moneda> MonedaSet
        {
            // Same filtered query as EmptyMonedaSet; Moneda has no Include in any of its four
            // variants.
            get
            {
                if (_monedaSet == null)
                {
                    _monedaSet = CreateObjectSet<Moneda>("MonedaSet");
                    _monedaSet = _monedaSet.Where("it.Borrado = false");
                }
                return _monedaSet;
            }
        }

        /// <summary>
        /// Busco las monedas (incluso las borradas)
        /// </summary>
        public ObjectQuery<Moneda> _MonedaSet
        {
            // Unfiltered Moneda set for code that must resolve currencies already marked deleted.
            get
            {
                if (_All_monedaSet == null)
                {
                    _All_monedaSet = CreateObjectSet<Moneda>("MonedaSet");
                }
                return _All_monedaSet;
            }
        }


        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Moneda> _EmptyMonedaSet
        {
            // Same content as _MonedaSet, cached separately.
            get
            {
                if (_EmptyAll_monedaSet == null)
                {
                    _EmptyAll_monedaSet = CreateObjectSet<Moneda>("MonedaSet");
                }

                return _EmptyAll_monedaSet;
            }
        }
        #endregion
        #region MonedaCotizacionSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MonedaCotizacion> EmptyMonedaCotizacionSet
        {
            // MonedaCotizacion rows alone.
            get
            {
                if (_empty_monedaCotizacionSet == null)
                {
                    _empty_monedaCotizacionSet = CreateObjectSet<MonedaCotizacion>("MonedaCotizacionSet");

                }
                return _empty_monedaCotizacionSet;
            }
        }

        /// <summary>
        /// Busco las MonedaCotizacions incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<MonedaCotizacion> MonedaCotizacionSet
        {
            get
            {
                if (_monedaCotizacionSet == null)
                {
                    // Loads Moneda and Sucursal with each rate. The included Moneda is not
                    // filtered on Borrado, so rates for deleted currencies still bring their
                    // currency along.
                    _monedaCotizacionSet = CreateObjectSet<MonedaCotizacion>("MonedaCotizacionSet")
                                                                      .Include("Moneda")
                                                                      .Include("Sucursal");
                }
                return _monedaCotizacionSet;
            }
        }

        #endregion

        #region MotivoReimpresionDocumentoSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MotivoReimpresionDocumento> EmptyMotivoReimpresionDocumentoSet
        {
            // Filtered bare variant: reprint reasons marked deleted are excluded.
            get
            {
                if (_empty_motivoReimpresionDocumentoSet == null)
                {
                    _empty_motivoReimpresionDocumentoSet = CreateObjectSet<MotivoReimpresionDocumento>("MotivoReimpresionDocumentoSet");
                    // The filtered query replaces the ObjectSet in the field before it is
                    // returned.
                    _empty_motivoReimpresionDocumentoSet = _empty_motivoReimpresionDocumentoSet.Where("it.Borrado = false");
                }
                return _empty_motivoReimpresionDocumentoSet;
            }
        }

        /// <summary>
        /// Busco los MotivoReimpresionDocumentos 
        /// </summary>
        public ObjectQuery<MotivoReimpresionDocumento> MotivoReimpresionDocumentoSet
        {
            // Built the same way as EmptyMotivoReimpresionDocumentoSet; the entity has no Include
            // in any variant.
            get
            {
                if (_motivoReimpresionDocumentoSet == null)
                {
                    _motivoReimpresionDocumentoSet = CreateObjectSet<MotivoReimpresionDocumento>("MotivoReimpresionDocumentoSet");
                    // Entity SQL predicate on the row alias "it"; Borrado must be a Boolean
                    // property of the entity for the query to compile when executed.
                    _motivoReimpresionDocumentoSet = _motivoReimpresionDocumentoSet.Where("it.Borrado = false");

                }
                return _motivoReimpresionDocumentoSet;
            }
        }

        /// <summary>
        /// Busco los motivos de reimpresion de documento (incluso los borrados)
        /// </summary>
        public ObjectQuery<MotivoReimpresionDocumento> _MotivoReimpresionDocumentoSet
        {
            // All reprint reasons, including deleted ones.
            get
            {
                if (_All_motivoReimpresionDocumentoSet == null)
                {
                    _All_motivoReimpresionDocumentoSet = CreateObjectSet<MotivoReimpresionDocumento>("MotivoReimpresionDocumentoSet");

                }
                return _All_motivoReimpresionDocumentoSet;
            }
        }


        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MotivoReimpresionDocumento> _EmptyMotivoReimpresionDocumentoSet
        {
            // Same unfiltered query as _MotivoReimpresionDocumentoSet, held in its own field.
            get
            {
                if (_EmptyAll_motivoReimpresionDocumentoSet == null)
                {
                    _EmptyAll_motivoReimpresionDocumentoSet = CreateObjectSet<MotivoReimpresionDocumento>("MotivoReimpresionDocumentoSet");
                }

                return _EmptyAll_motivoReimpresionDocumentoSet;
            }
        }

        #endregion

        #region MovimientoCajaSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MovimientoCaja> EmptyMovimientoCajaSet
        {
            // MovimientoCaja rows with none of the nine related entities loaded; the lightest way
            // to read cash movements.
            get
            {
                if (_empty_movimientoCajaSet == null)
                {
                    _empty_movimientoCajaSet = CreateObjectSet<MovimientoCaja>("MovimientoCajaSet");

                }
                return _empty_movimientoCajaSet;
            }
        }
        /// <summary>
        /// Busco las MovimientoCajaSets incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<MovimientoCaja> MovimientoCajaSet
        {
            get
            {
                if (_movimientoCajaSet == null)
                {
                    // Nine single-level Include paths are added, from Caja to FacturaMedioPago.
                    // Each one widens the single statement sent to the database, so this query
                    // costs far more per read than EmptyMovimientoCajaSet. The unused ones can be
                    // avoided by starting from the bare variant.
                    _movimientoCajaSet = CreateObjectSet<MovimientoCaja>("MovimientoCajaSet")
                                                                      .Include("Caja")
                                                                     .Include("Documento")
                                                                     .Include("Moneda")
                                                                      .Include("TipoMovimientoCaja")
                                                                     .Include("TipoMedioPago")

                                                                      .Include("ArqueoApertura")
                                                                      .Include("PlanPagos")
                                                                      .Include("TipoDocVale")
                                                                      .Include("FacturaMedioPago");




                }
                return _movimientoCajaSet;
            }
        }
        #endregion

        #region MovimientoStockSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MovimientoStock> EmptyMovimientoStockSet
        {
            // MovimientoStock rows alone.
            get
            {
                if (_empty_movimientoStockSet == null)
                {
                    _empty_movimientoStockSet = CreateObjectSet<MovimientoStock>("MovimientoStockSet");

                }
                return _empty_movimientoStockSet;
            }
        }
        /// <summary>
        /// Busco las MovimientoStockSets incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<MovimientoStock> MovimientoStockSet
        {
            get
            {
                if (_movimientoStockSet == null)
                {
                    // Eight navigations are loaded with each stock movement, including RemitoLinea
                    // and OrdenEntregaParcial. They are all one level deep, so none of their own
                    // references come along.
                    _movimientoStockSet = CreateObjectSet<MovimientoStock>("MovimientoStockSet")
                                                                      .Include("Carton")
                                                                     .Include("Ubicacion")
                                                                     .Include("Documento")
                                                                     .Include("RemitoLinea")
                                                                     .Include("SKUEmpresa")
                                                                     .Include("TipoMovimiento")
                                                                     .Include("Usuario")
                                                                     .Include("OrdenEntregaParcial");


                }
                return _movimientoStockSet;
            }
        }
        #endregion
        #region MoviminetoStockUFSet
        
        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<MoviminetoStockUF> EmptyMoviminetoStockUFSet
        {
            // MoviminetoStockUF rows alone; the entity and set names are used exactly as spelled
            // in the model.
            get
            {
                if (_empty_moviminetoStockUFSet == null)
                {
                    _empty_moviminetoStockUFSet = CreateObjectSet<MoviminetoStockUF>("MoviminetoStockUFSet");

                }
                return _empty_moviminetoStockUFSet;
            }
        }

        /// <summary>
        /// Busco las MoviminetoStockUFSets incluyendo sus relaciones 
        /// </summary>
        public ObjectQuery<MoviminetoStockUF> MoviminetoStockUFSet
        {
            get
            {
                if (_moviminetoStockUFSet == null)
                {
                    // Loads the parent MovimientoStock and the UnidadFisica of each row. The
                    // movement's own eight references from MovimientoStockSet are not included
                    // here.
                    _moviminetoStockUFSet = CreateObjectSet<MoviminetoStockUF>("MoviminetoStockUFSet")
                                                                      .Include("MovimientoStock")
                                                                     .Include("UnidadFisica");
                }
                return _moviminetoStockUFSet;
            }
        }
        #endregion
        
        #region NotificacionSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<Notificacion> EmptyNotificacionSet
        {
            // Notificacion rows alone.
            get
            {
                if (_empty_notificacionSet == null)
                {
                    _empty_notificacionSet = CreateObjectSet<Notificacion>("NotificacionSet");

                }
                return _empty_notificacionSet;
            }
        }

        /// <summary>
        /// Busco las notificaciones con sus referencias 
        /// </summary>
        public ObjectQuery<Notificacion> NotificacionSet
        {
            get
            {
                if (_notificacionSet == null)
                {
                    // Six navigations are loaded, including both SucursalOrigen and
                    // SucursalDestino. These are separate paths, so both branch references are
                    // filled even when they point at the same branch.
                    _notificacionSet = CreateObjectSet<Notificacion>("NotificacionSet")
                                                                     .Include("Area")
                                                                     .Include("Empresa")
                                                                     .Include("NotificacionRelacionada")
                                                                     .Include("SucursalOrigen")
                                                                     .Include("SucursalDestino")
                                                                     .Include("UsuarioAsignado");


                }
                return _notificacionSet;
            }
        }
        #endregion
        #region NotificacionAccionSet

        /// <summary>
        /// Limpio el query
        /// </summary>
        public ObjectQuery<NotificacionAccion> EmptyNotificacionAccionSet
        {
            // NotificacionAccion rows alone.
            get
            {
                if (_empty_notificacionAccionSet == null)
                {
                    _empty_notificacionAccionSet = CreateObjectSet<NotificacionAccion>("NotificacionAccionSet");

                }
                return _empty_notificacionAccionSet;
            }
        }

        /// <summary>
        /// Busco las acciones de notificacion con sus referencias 
        /// </summary>
        public ObjectQuery<NotificacionAccion> NotificacionAccionSet
        {
            get
            {
                if (_notificacionAccionSet == null)
                {
                    // Loads the Notificacion and Usuario of each action. The notification's six
                    // references from NotificacionSet are not included by this path.
                    _notificacionAccionSet = CreateObjectSet<NotificacionAccion>("NotificacionAccionSet")
                                                                     .Include("Notificacion")
                                                                     .Include("Usuario");


                }
                // Returns the cached query. Like every property here, it is created at most once
                // per context while the field stays non-null.
                return _notificacionAccionSet;
            }
        }

        #endregion


    }
}
