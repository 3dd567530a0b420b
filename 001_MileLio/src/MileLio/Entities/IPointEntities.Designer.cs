namespace MileLio.Entities
    {
        using System.Data.Objects;
        using System.Data.Objects.DataClasses;
        using System.Linq;
        
        public partial class MileLioEntities : ObjectContext
        {
            #region Contextos extendidos
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ObjetivoSucursal> EmptyObjetivoSucursalSet
            {
                get
                {
                    if ((_empty_objetivoSucursalSet == null))
                    {
                        _empty_objetivoSucursalSet = CreateObjectSet<ObjetivoSucursal>("ObjetivoSucursalSet");
                    }
                    return _empty_objetivoSucursalSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ObjetivoSucursal> ObjetivoSucursalSet
            {
                get
                {
                    if ((_objetivoSucursalSet == null))
                    {
                        _objetivoSucursalSet = CreateObjectSet<ObjetivoSucursal>("ObjetivoSucursalSet").Include("Sucursal");
                    }
                    return _objetivoSucursalSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ObjetivoUsuario> EmptyObjetivoUsuarioSet
            {
                get
                {
                    if ((_empty_objetivoUsuarioSet == null))
                    {
                        _empty_objetivoUsuarioSet = CreateObjectSet<ObjetivoUsuario>("ObjetivoUsuarioSet");
                    }
                    return _empty_objetivoUsuarioSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ObjetivoUsuario> ObjetivoUsuarioSet
            {
                get
                {
                    if ((_objetivoUsuarioSet == null))
                    {
                        _objetivoUsuarioSet = CreateObjectSet<ObjetivoUsuario>("ObjetivoUsuarioSet").Include("Usuario");
                    }
                    return _objetivoUsuarioSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Orden> EmptyOrdenSet
            {
                get
                {
                    if ((_empty_ordenSet == null))
                    {
                        _empty_ordenSet = CreateObjectSet<Orden>("OrdenSet");
                    }
                    return _empty_ordenSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Orden> OrdenSet
            {
                get
                {
                    if ((_ordenSet == null))
                    {
                        _ordenSet = CreateObjectSet<Orden>("OrdenSet").Include("Proveedor").Include("SucursalRecepcion").Include("Cliente");
                    }
                    return _ordenSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<OrdenEntregaParcial> EmptyOrdenEntregaParcialSet
            {
                get
                {
                    if ((_empty_ordenEntregaParcialSet == null))
                    {
                        _empty_ordenEntregaParcialSet = CreateObjectSet<OrdenEntregaParcial>("OrdenEntregaParcialSet");
                    }
                    return _empty_ordenEntregaParcialSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<OrdenEntregaParcial> OrdenEntregaParcialSet
            {
                get
                {
                    if ((_ordenEntregaParcialSet == null))
                    {
                        _ordenEntregaParcialSet = CreateObjectSet<OrdenEntregaParcial>("OrdenEntregaParcialSet").Include("Orden").Include("Proveedor").Include("DepositoUbicacionIngreso").Include("FacturaCompra");
                    }
                    return _ordenEntregaParcialSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<OrdenEntregaParcialSKU> EmptyOrdenEntregaParcialSKUSet
            {
                get
                {
                    if ((_empty_ordenEntregaParcialSKUSet == null))
                    {
                        _empty_ordenEntregaParcialSKUSet = CreateObjectSet<OrdenEntregaParcialSKU>("OrdenEntregaParcialSKUSet");
                    }
                    return _empty_ordenEntregaParcialSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<OrdenEntregaParcialSKU> OrdenEntregaParcialSKUSet
            {
                get
                {
                    if ((_ordenEntregaParcialSKUSet == null))
                    {
                        _ordenEntregaParcialSKUSet = CreateObjectSet<OrdenEntregaParcialSKU>("OrdenEntregaParcialSKUSet").Include("EntregaParcial").Include("SKUEmpresa");
                    }
                    return _ordenEntregaParcialSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<OrdenInsumo> EmptyOrdenInsumoSet
            {
                get
                {
                    if ((_empty_ordenInsumoSet == null))
                    {
                        _empty_ordenInsumoSet = CreateObjectSet<OrdenInsumo>("OrdenInsumoSet");
                    }
                    return _empty_ordenInsumoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<OrdenInsumo> OrdenInsumoSet
            {
                get
                {
                    if ((_ordenInsumoSet == null))
                    {
                        _ordenInsumoSet = CreateObjectSet<OrdenInsumo>("OrdenInsumoSet").Include("Orden").Include("SKUEmpresa");
                    }
                    return _ordenInsumoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<OrdenInsumoConsumido> EmptyOrdenInsumoConsumidoSet
            {
                get
                {
                    if ((_empty_ordenInsumoConsumidoSet == null))
                    {
                        _empty_ordenInsumoConsumidoSet = CreateObjectSet<OrdenInsumoConsumido>("OrdenInsumoConsumidoSet");
                    }
                    return _empty_ordenInsumoConsumidoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<OrdenInsumoConsumido> OrdenInsumoConsumidoSet
            {
                get
                {
                    if ((_ordenInsumoConsumidoSet == null))
                    {
                        _ordenInsumoConsumidoSet = CreateObjectSet<OrdenInsumoConsumido>("OrdenInsumoConsumidoSet").Include("MovimientoStock").Include("Insumo").Include("Remito");
                    }
                    return _ordenInsumoConsumidoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<OrdenSKU> EmptyOrdenSKUSet
            {
                get
                {
                    if ((_empty_ordenSKUSet == null))
                    {
                        _empty_ordenSKUSet = CreateObjectSet<OrdenSKU>("OrdenSKUSet");
                    }
                    return _empty_ordenSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<OrdenSKU> OrdenSKUSet
            {
                get
                {
                    if ((_ordenSKUSet == null))
                    {
                        _ordenSKUSet = CreateObjectSet<OrdenSKU>("OrdenSKUSet").Include("Orden").Include("SKUEmpresa");
                    }
                    return _ordenSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PackingListLinea> EmptyPackingListLineaSet
            {
                get
                {
                    if ((_empty_packingListLineaSet == null))
                    {
                        _empty_packingListLineaSet = CreateObjectSet<PackingListLinea>("PackingListLineaSet");
                    }
                    return _empty_packingListLineaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PackingListLinea> PackingListLineaSet
            {
                get
                {
                    if ((_packingListLineaSet == null))
                    {
                        _packingListLineaSet = CreateObjectSet<PackingListLinea>("PackingListLineaSet").Include("Carton").Include("Remito").Include("Surtido");
                    }
                    return _packingListLineaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Parametro> EmptyParametroSet
            {
                get
                {
                    if ((_empty_parametroSet == null))
                    {
                        _empty_parametroSet = CreateObjectSet<Parametro>("ParametroSet");
                    }
                    return _empty_parametroSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Parametro> ParametroSet
            {
                get
                {
                    if ((_parametroSet == null))
                    {
                        _parametroSet = CreateObjectSet<Parametro>("ParametroSet");
                    }
                    return _parametroSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ParametroInst> EmptyParametroInstSet
            {
                get
                {
                    if ((_empty_parametroInstSet == null))
                    {
                        _empty_parametroInstSet = CreateObjectSet<ParametroInst>("ParametroInstSet");
                    }
                    return _empty_parametroInstSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ParametroInst> ParametroInstSet
            {
                get
                {
                    if ((_parametroInstSet == null))
                    {
                        _parametroInstSet = CreateObjectSet<ParametroInst>("ParametroInstSet").Include("Parametro").Include("Valor");
                    }
                    return _parametroInstSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ParametroValor> EmptyParametroValorSet
            {
                get
                {
                    if ((_empty_parametroValorSet == null))
                    {
                        _empty_parametroValorSet = CreateObjectSet<ParametroValor>("ParametroValorSet");
                    }
                    return _empty_parametroValorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ParametroValor> ParametroValorSet
            {
                get
                {
                    if ((_parametroValorSet == null))
                    {
                        _parametroValorSet = CreateObjectSet<ParametroValor>("ParametroValorSet").Include("Parametro");
                    }
                    return _parametroValorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PedidoSKU> EmptyPedidoSKUSet
            {
                get
                {
                    if ((_empty_pedidoSKUSet == null))
                    {
                        _empty_pedidoSKUSet = CreateObjectSet<PedidoSKU>("PedidoSKUSet");
                    }
                    return _empty_pedidoSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PedidoSKU> PedidoSKUSet
            {
                get
                {
                    if ((_pedidoSKUSet == null))
                    {
                        _pedidoSKUSet = CreateObjectSet<PedidoSKU>("PedidoSKUSet").Include("Pedido").Include("SKUEmpresa");
                    }
                    return _pedidoSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PermisoSeguridad> EmptyPermisoSeguridadSet
            {
                get
                {
                    if ((_empty_permisoSeguridadSet == null))
                    {
                        _empty_permisoSeguridadSet = CreateObjectSet<PermisoSeguridad>("PermisoSeguridadSet");
                    }
                    return _empty_permisoSeguridadSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PermisoSeguridad> PermisoSeguridadSet
            {
                get
                {
                    if ((_permisoSeguridadSet == null))
                    {
                        _permisoSeguridadSet = CreateObjectSet<PermisoSeguridad>("PermisoSeguridadSet").Include("UnidadGestion").Include("Rol").Include("Usuario");
                    }
                    return _permisoSeguridadSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PlanPagos> EmptyPlanPagosSet
            {
                get
                {
                    if ((_empty_planPagosSet == null))
                    {
                        _empty_planPagosSet = CreateObjectSet<PlanPagos>("PlanPagosSet");
                        _empty_planPagosSet = _empty_planPagosSet.Where("it.Borrado = false");
                    }
                    return _empty_planPagosSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PlanPagos> PlanPagosSet
            {
                get
                {
                    if ((_planPagosSet == null))
                    {
                        _planPagosSet = CreateObjectSet<PlanPagos>("PlanPagosSet").Include("Empresa").Include("ImpuestoIvaInteres").Include("TarjetaCredito");
                        _planPagosSet = _planPagosSet.Where("it.Borrado = false");
                    }
                    return _planPagosSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PlanPagos> _PlanPagosSet
            {
                get
                {
                    if ((_All_planPagosSet == null))
                    {
                        _All_planPagosSet = CreateObjectSet<PlanPagos>("PlanPagosSet").Include("Empresa").Include("ImpuestoIvaInteres").Include("TarjetaCredito");
                    }
                    return _All_planPagosSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PlanPagos> _EmptyPlanPagosSet
            {
                get
                {
                    if ((_EmptyAll_planPagosSet == null))
                    {
                        _EmptyAll_planPagosSet = CreateObjectSet<PlanPagos>("PlanPagosSet");
                    }
                    return _EmptyAll_planPagosSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<POS> EmptyPOSSet
            {
                get
                {
                    if ((_empty_pOSSet == null))
                    {
                        _empty_pOSSet = CreateObjectSet<POS>("POSSet");
                        _empty_pOSSet = _empty_pOSSet.Where("it.Borrado = false");
                    }
                    return _empty_pOSSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<POS> POSSet
            {
                get
                {
                    if ((_pOSSet == null))
                    {
                        _pOSSet = CreateObjectSet<POS>("POSSet").Include("CajaAcumula").Include("ImpresoraFacturas").Include("ImpresoraRemitos").Include("MonedaFacturacionDefault").Include("Sucursal").Include("TipoDocumentoFacturacionDefault");
                        _pOSSet = _pOSSet.Where("it.Borrado = false");
                    }
                    return _pOSSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<POS> _POSSet
            {
                get
                {
                    if ((_All_pOSSet == null))
                    {
                        _All_pOSSet = CreateObjectSet<POS>("POSSet").Include("CajaAcumula").Include("ImpresoraFacturas").Include("ImpresoraRemitos").Include("MonedaFacturacionDefault").Include("Sucursal").Include("TipoDocumentoFacturacionDefault").Include("ImagenFondo");
                    }
                    return _All_pOSSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<POS> _EmptyPOSSet
            {
                get
                {
                    if ((_EmptyAll_pOSSet == null))
                    {
                        _EmptyAll_pOSSet = CreateObjectSet<POS>("POSSet");
                    }
                    return _EmptyAll_pOSSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PrecioCompetencia> EmptyPrecioCompetenciaSet
            {
                get
                {
                    if ((_empty_precioCompetenciaSet == null))
                    {
                        _empty_precioCompetenciaSet = CreateObjectSet<PrecioCompetencia>("PrecioCompetenciaSet");
                    }
                    return _empty_precioCompetenciaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PrecioCompetencia> PrecioCompetenciaSet
            {
                get
                {
                    if ((_precioCompetenciaSet == null))
                    {
                        _precioCompetenciaSet = CreateObjectSet<PrecioCompetencia>("PrecioCompetenciaSet").Include("Moneda").Include("SKUEmpresa").Include("ProductoEmpresa");
                    }
                    return _precioCompetenciaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PrecioProveedor> EmptyPrecioProveedorSet
            {
                get
                {
                    if ((_empty_precioProveedorSet == null))
                    {
                        _empty_precioProveedorSet = CreateObjectSet<PrecioProveedor>("PrecioProveedorSet");
                    }
                    return _empty_precioProveedorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PrecioProveedor> PrecioProveedorSet
            {
                get
                {
                    if ((_precioProveedorSet == null))
                    {
                        _precioProveedorSet = CreateObjectSet<PrecioProveedor>("PrecioProveedorSet").Include("Moneda").Include("ProductoEmpresa").Include("Proveedor").Include("SKUEmpresa");
                    }
                    return _precioProveedorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PrecioSKU> EmptyPrecioSKUSet
            {
                get
                {
                    if ((_empty_precioSKUSet == null))
                    {
                        _empty_precioSKUSet = CreateObjectSet<PrecioSKU>("PrecioSKUSet");
                    }
                    return _empty_precioSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PrecioSKU> PrecioSKUSet
            {
                get
                {
                    if ((_precioSKUSet == null))
                    {
                        _precioSKUSet = CreateObjectSet<PrecioSKU>("PrecioSKUSet").Include("ListaPrecio").Include("SKUEmpresa");
                    }
                    return _precioSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PrestamoMercaderia> EmptyPrestamoMercaderiaSet
            {
                get
                {
                    if ((_empty_prestamoMercaderiaSet == null))
                    {
                        _empty_prestamoMercaderiaSet = CreateObjectSet<PrestamoMercaderia>("PrestamoMercaderiaSet");
                    }
                    return _empty_prestamoMercaderiaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PrestamoMercaderia> PrestamoMercaderiaSet
            {
                get
                {
                    if ((_prestamoMercaderiaSet == null))
                    {
                        _prestamoMercaderiaSet = CreateObjectSet<PrestamoMercaderia>("PrestamoMercaderiaSet").Include("Cliente").Include("DepositoOrigen").Include("UsuarioResponsable").Include("SKUEmpresa").Include("UnidadFisica").Include("Moneda");
                    }
                    return _prestamoMercaderiaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Producto> EmptyProductoSet
            {
                get
                {
                    if ((_empty_productoSet == null))
                    {
                        _empty_productoSet = CreateObjectSet<Producto>("ProductoSet");
                        _empty_productoSet = _empty_productoSet.Where("it.Borrado = false");
                    }
                    return _empty_productoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Producto> ProductoSet
            {
                get
                {
                    if ((_productoSet == null))
                    {
                        _productoSet = CreateObjectSet<Producto>("ProductoSet").Include("CurvaTalles").Include("ProductoSustituto").Include("Talleria").Include("Temporada").Include("TipoProducto").Include("UnidadMedida").Include("UnidadVtaDefecto").Include("UnidadStockDefecto").Include("UnidadGestion");
                        _productoSet = _productoSet.Where("it.Borrado = false");
                    }
                    return _productoSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Producto> _ProductoSet
            {
                get
                {
                    if ((_All_productoSet == null))
                    {
                        _All_productoSet = CreateObjectSet<Producto>("ProductoSet").Include("CurvaTalles").Include("ImagenPrincipal").Include("ProductoSustituto").Include("Talleria").Include("Temporada").Include("TipoProducto").Include("UnidadMedida").Include("UnidadVtaDefecto").Include("UnidadStockDefecto").Include("UnidadGestion");
                    }
                    return _All_productoSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Producto> _EmptyProductoSet
            {
                get
                {
                    if ((_EmptyAll_productoSet == null))
                    {
                        _EmptyAll_productoSet = CreateObjectSet<Producto>("ProductoSet");
                    }
                    return _EmptyAll_productoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ProductoEmpresa> EmptyProductoEmpresaSet
            {
                get
                {
                    if ((_empty_productoEmpresaSet == null))
                    {
                        _empty_productoEmpresaSet = CreateObjectSet<ProductoEmpresa>("ProductoEmpresaSet");
                        _empty_productoEmpresaSet = _empty_productoEmpresaSet.Where("it.Borrado = false");
                    }
                    return _empty_productoEmpresaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ProductoEmpresa> ProductoEmpresaSet
            {
                get
                {
                    if ((_productoEmpresaSet == null))
                    {
                        _productoEmpresaSet = CreateObjectSet<ProductoEmpresa>("ProductoEmpresaSet").Include("CuentaContableVentas").Include("CuentaContableStock").Include("Empresa").Include("Impuesto").Include("Producto").Include("Costo").Include("Proveedor").Include("CuentaContableDtoVentas").Include("ImpuestoInterno");
                        _productoEmpresaSet = _productoEmpresaSet.Where("it.Borrado = false");
                    }
                    return _productoEmpresaSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ProductoEmpresa> _ProductoEmpresaSet
            {
                get
                {
                    if ((_All_productoEmpresaSet == null))
                    {
                        _All_productoEmpresaSet = CreateObjectSet<ProductoEmpresa>("ProductoEmpresaSet").Include("CuentaContableVentas").Include("CuentaContableStock").Include("Empresa").Include("Impuesto").Include("Producto").Include("Costo").Include("Proveedor").Include("CuentaContableDtoVentas").Include("ImpuestoInterno");
                    }
                    return _All_productoEmpresaSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ProductoEmpresa> _EmptyProductoEmpresaSet
            {
                get
                {
                    if ((_EmptyAll_productoEmpresaSet == null))
                    {
                        _EmptyAll_productoEmpresaSet = CreateObjectSet<ProductoEmpresa>("ProductoEmpresaSet");
                    }
                    return _EmptyAll_productoEmpresaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ProductoRelacionado> EmptyProductoRelacionadoSet
            {
                get
                {
                    if ((_empty_productoRelacionadoSet == null))
                    {
                        _empty_productoRelacionadoSet = CreateObjectSet<ProductoRelacionado>("ProductoRelacionadoSet");
                    }
                    return _empty_productoRelacionadoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ProductoRelacionado> ProductoRelacionadoSet
            {
                get
                {
                    if ((_productoRelacionadoSet == null))
                    {
                        _productoRelacionadoSet = CreateObjectSet<ProductoRelacionado>("ProductoRelacionadoSet").Include("ProductoOrigen").Include("ProductoDestino");
                    }
                    return _productoRelacionadoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ProductoRestriccion> EmptyProductoRestriccionSet
            {
                get
                {
                    if ((_empty_productoRestriccionSet == null))
                    {
                        _empty_productoRestriccionSet = CreateObjectSet<ProductoRestriccion>("ProductoRestriccionSet");
                    }
                    return _empty_productoRestriccionSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ProductoRestriccion> ProductoRestriccionSet
            {
                get
                {
                    if ((_productoRestriccionSet == null))
                    {
                        _productoRestriccionSet = CreateObjectSet<ProductoRestriccion>("ProductoRestriccionSet").Include("ClienteMayorista").Include("Producto").Include("Sucursal");
                    }
                    return _productoRestriccionSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PromocionFinanciera> EmptyPromocionFinancieraSet
            {
                get
                {
                    if ((_empty_promocionFinancieraSet == null))
                    {
                        _empty_promocionFinancieraSet = CreateObjectSet<PromocionFinanciera>("PromocionFinancieraSet");
                        _empty_promocionFinancieraSet = _empty_promocionFinancieraSet.Where("it.Borrado = false");
                    }
                    return _empty_promocionFinancieraSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PromocionFinanciera> PromocionFinancieraSet
            {
                get
                {
                    if ((_promocionFinancieraSet == null))
                    {
                        _promocionFinancieraSet = CreateObjectSet<PromocionFinanciera>("PromocionFinancieraSet").Include("Banco").Include("PlanPagos");
                        _promocionFinancieraSet = _promocionFinancieraSet.Where("it.Borrado = false");
                    }
                    return _promocionFinancieraSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PromocionFinanciera> _PromocionFinancieraSet
            {
                get
                {
                    if ((_All_promocionFinancieraSet == null))
                    {
                        _All_promocionFinancieraSet = CreateObjectSet<PromocionFinanciera>("PromocionFinancieraSet").Include("Banco").Include("PlanPagos");
                    }
                    return _All_promocionFinancieraSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PromocionFinanciera> _EmptyPromocionFinancieraSet
            {
                get
                {
                    if ((_EmptyAll_promocionFinancieraSet == null))
                    {
                        _EmptyAll_promocionFinancieraSet = CreateObjectSet<PromocionFinanciera>("PromocionFinancieraSet");
                    }
                    return _EmptyAll_promocionFinancieraSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<PropiedadProducto> EmptyPropiedadProductoSet
            {
                get
                {
                    if ((_empty_propiedadProductoSet == null))
                    {
                        _empty_propiedadProductoSet = CreateObjectSet<PropiedadProducto>("PropiedadProductoSet");
                    }
                    return _empty_propiedadProductoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<PropiedadProducto> PropiedadProductoSet
            {
                get
                {
                    if ((_propiedadProductoSet == null))
                    {
                        _propiedadProductoSet = CreateObjectSet<PropiedadProducto>("PropiedadProductoSet");
                    }
                    return _propiedadProductoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Proveedor> EmptyProveedorSet
            {
                get
                {
                    if ((_empty_proveedorSet == null))
                    {
                        _empty_proveedorSet = CreateObjectSet<Proveedor>("ProveedorSet");
                        _empty_proveedorSet = _empty_proveedorSet.Where("it.Borrado = false");
                    }
                    return _empty_proveedorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Proveedor> ProveedorSet
            {
                get
                {
                    if ((_proveedorSet == null))
                    {
                        _proveedorSet = CreateObjectSet<Proveedor>("ProveedorSet").Include("DatosEmpresa").Include("Empresa");
                        _proveedorSet = _proveedorSet.Where("it.Borrado = false");
                    }
                    return _proveedorSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<Proveedor> _ProveedorSet
            {
                get
                {
                    if ((_All_proveedorSet == null))
                    {
                        _All_proveedorSet = CreateObjectSet<Proveedor>("ProveedorSet").Include("DatosEmpresa").Include("Empresa");
                    }
                    return _All_proveedorSet;
                }
            }

            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<Proveedor> _EmptyProveedorSet
            {
                get
                {
                    if ((_EmptyAll_proveedorSet == null))
                    {
                        _EmptyAll_proveedorSet = CreateObjectSet<Proveedor>("ProveedorSet");
                    }
                    return _EmptyAll_proveedorSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ReimpresionDocumento> EmptyReimpresionDocumentoSet
            {
                get
                {
                    if ((_empty_reimpresionDocumentoSet == null))
                    {
                        _empty_reimpresionDocumentoSet = CreateObjectSet<ReimpresionDocumento>("ReimpresionDocumentoSet");
                    }
                    return _empty_reimpresionDocumentoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ReimpresionDocumento> ReimpresionDocumentoSet
            {
                get
                {
                    if ((_reimpresionDocumentoSet == null))
                    {
                        _reimpresionDocumentoSet = CreateObjectSet<ReimpresionDocumento>("ReimpresionDocumentoSet").Include("Documento").Include("Motivo").Include("POS");
                    }
                    return _reimpresionDocumentoSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<RemitoLinea> EmptyRemitoLineaSet
            {
                get
                {
                    if ((_empty_remitoLineaSet == null))
                    {
                        _empty_remitoLineaSet = CreateObjectSet<RemitoLinea>("RemitoLineaSet");
                    }
                    return _empty_remitoLineaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<RemitoLinea> RemitoLineaSet
            {
                get
                {
                    if ((_remitoLineaSet == null))
                    {
                        _remitoLineaSet = CreateObjectSet<RemitoLinea>("RemitoLineaSet").Include("PedidoSKUAbastece").Include("Remito").Include("RemitoLineaUnidadFisica").Include("SKUEmpresa").Include("UsuarioConfirmacion");
                    }
                    return _remitoLineaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<RemitoLineaUF> EmptyRemitoLineaUFSet
            {
                get
                {
                    if ((_empty_remitoLineaUFSet == null))
                    {
                        _empty_remitoLineaUFSet = CreateObjectSet<RemitoLineaUF>("RemitoLineaUFSet");
                    }
                    return _empty_remitoLineaUFSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<RemitoLineaUF> RemitoLineaUFSet
            {
                get
                {
                    if ((_remitoLineaUFSet == null))
                    {
                        _remitoLineaUFSet = CreateObjectSet<RemitoLineaUF>("RemitoLineaUFSet").Include("RemitoLinea").Include("UnidadFisica");
                    }
                    return _remitoLineaUFSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ReporteLayout> EmptyReporteLayoutSet
            {
                get
                {
                    if ((_empty_reporteLayoutSet == null))
                    {
                        _empty_reporteLayoutSet = CreateObjectSet<ReporteLayout>("ReporteLayoutSet");
                    }
                    return _empty_reporteLayoutSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ReporteLayout> ReporteLayoutSet
            {
                get
                {
                    if ((_reporteLayoutSet == null))
                    {
                        _reporteLayoutSet = CreateObjectSet<ReporteLayout>("ReporteLayoutSet").Include("Usuario");
                    }
                    return _reporteLayoutSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ReservaMercaderia> EmptyReservaMercaderiaSet
            {
                get
                {
                    if ((_empty_reservaMercaderiaSet == null))
                    {
                        _empty_reservaMercaderiaSet = CreateObjectSet<ReservaMercaderia>("ReservaMercaderiaSet");
                    }
                    return _empty_reservaMercaderiaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ReservaMercaderia> ReservaMercaderiaSet
            {
                get
                {
                    if ((_reservaMercaderiaSet == null))
                    {
                        _reservaMercaderiaSet = CreateObjectSet<ReservaMercaderia>("ReservaMercaderiaSet").Include("Cliente").Include("Remito").Include("SucursalDestino").Include("SucursalOrigen");
                    }
                    return _reservaMercaderiaSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<ReservaMercaderiaSKU> EmptyReservaMercaderiaSKUSet
            {
                get
                {
                    if ((_empty_reservaMercaderiaSKUSet == null))
                    {
                        _empty_reservaMercaderiaSKUSet = CreateObjectSet<ReservaMercaderiaSKU>("ReservaMercaderiaSKUSet");
                    }
                    return _empty_reservaMercaderiaSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<ReservaMercaderiaSKU> ReservaMercaderiaSKUSet
            {
                get
                {
                    if ((_reservaMercaderiaSKUSet == null))
                    {
                        _reservaMercaderiaSKUSet = CreateObjectSet<ReservaMercaderiaSKU>("ReservaMercaderiaSKUSet").Include("RemitoLinea").Include("ReservaMercaderia").Include("SKUEmpresa").Include("UnidadFisica");
                    }
                    return _reservaMercaderiaSKUSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that does not filter associations.
            /// </summary>
            public ObjectQuery<RestriccionAccesoUsuario> EmptyRestriccionAccesoUsuarioSet
            {
                get
                {
                    if ((_empty_restriccionAccesoUsuarioSet == null))
                    {
                        _empty_restriccionAccesoUsuarioSet = CreateObjectSet<RestriccionAccesoUsuario>("RestriccionAccesoUsuarioSet");
                    }
                    return _empty_restriccionAccesoUsuarioSet;
                }
            }
    
            /// <summary>
            /// An ObjectQuery that includes all associations.
            /// </summary>
            public ObjectQuery<RestriccionAccesoUsuario> RestriccionAccesoUsuarioSet
            {
                get
                {
                    if ((_restriccionAccesoUsuarioSet == null))
                    {
                        _restriccionAccesoUsuarioSet = CreateObjectSet<RestriccionAccesoUsuario>("RestriccionAccesoUsuarioSet").Include("Usuario");
                    }
                    return _restriccionAccesoUsuarioSet;
                }
            }
            #endregion
        }
    }
