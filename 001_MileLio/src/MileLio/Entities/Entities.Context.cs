/*
 * Extends the MileLioEntities object context, an Entity Framework ObjectContext, with per-instance
 * storage for typed queries and with shared string constants. Most non-empty regions declare a
 * pair of private ObjectQuery<T> fields for one entity or view type. The pairs follow a few naming
 * schemes: an _empty_ prefix beside an unprefixed field, _All_ beside _EmptyAll_, or _Borrados
 * beside _EmptyBorrados. The fields have no initializers, so each holds null until code in some
 * part of this partial class assigns it; being private, they cannot be reached by name from
 * outside the class. The public constants at the end are key strings that callers pass around
 * instead of literals.
 */
namespace MileLio.Entities
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using System.Xml.Serialization;
    
    public partial class MileLioEntities : ObjectContext
    {
        /// <summary>
        /// The "name=" form tells EntityConnection to find the real connection string under the
        /// entry MileLioEntities in the application configuration's connectionStrings section,
        /// rather than parsing provider and metadata details here. A context built with this value
        /// therefore depends on that configuration entry being deployed with the program; if no
        /// entry by that name exists, resolution fails with an exception instead of falling back to
        /// any default.
        /// </summary>
        public const string ConnectionString = "name=MileLioEntities";
        /// <summary>
        /// This must equal the entity container name declared in the model. Entity set names
        /// qualified with a container, as in "MileLioEntities.X", resolve only when the two match.
        /// It also happens to equal the class name and the connection string name. Like the other
        /// public constants, its value is compiled into referencing assemblies.
        /// </summary>
        public const string ContainerName = "MileLioEntities";
    
    #region ObjectQuery(AdelantoSueldo) Partial
    #endregion
    
    #region ObjectQuery(Area) Partial
    #endregion
    
    #region ObjectQuery(Area) - All
    #endregion
    
    #region ObjectQuery(ArqueoCaja) Partial
    #endregion
    
    #region ObjectQuery(ArqueoValorCaja) Partial
    #endregion
    
    #region ObjectQuery(AsuntoCliente) Partial
    #endregion
    
    #region ObjectQuery(AsuntoClienteEvento) Partial
    #endregion
    
    #region ObjectQuery(Banco) Partial
    #endregion
    
    #region ObjectQuery(Banco) - All
    #endregion
    
    #region ObjectQuery(Caja) Partial
    #endregion
    
    #region ObjectQuery(Caja) - All
    #endregion
    
    #region ObjectQuery(Calidad) Partial
    #endregion
    
    #region ObjectQuery(Calidad) - All
    #endregion
    
    #region ObjectQuery(CampanaPublicitaria) Partial
    #endregion
    
    #region ObjectQuery(CampanaPublicitaria) - All
    #endregion
    
    #region ObjectQuery(Carton) Partial
    #endregion
    
    #region ObjectQuery(CartonSKU) Partial
    #endregion
    
    #region ObjectQuery(CartonSKUUF) Partial
    #endregion
    
    #region ObjectQuery(CategoriaClienteRetail) Partial
    #endregion
    
    #region ObjectQuery(CategoriaClienteRetail) - All
    #endregion
    
    #region ObjectQuery(CategoriaProducto) Partial
    #endregion
    
    #region ObjectQuery(CategoriaProducto) - All
    #endregion
    
    #region ObjectQuery(Cliente) Partial
    #endregion
    
    #region ObjectQuery(Cliente) - All
    #endregion
    
    #region ObjectQuery(ClienteSuspenciones) Partial
    #endregion
    
    #region ObjectQuery(ClienteSuspenciones) - All
    #endregion
    
    #region ObjectQuery(CodigoBarra) Partial
    #endregion
    
    #region ObjectQuery(ConfiguracionCodBarras) Partial
    #endregion
    
    #region ObjectQuery(ConfiguracionCodBarrasItem) Partial
    #endregion
    
    #region ObjectQuery(ConversionUnidad) Partial
    #endregion
    
    #region ObjectQuery(Costo) Partial
    #endregion
    
    #region ObjectQuery(CreditoGenerado) Partial
        /// <summary>
        /// Private instance field, so every MileLioEntities context has its own copy, and any part
        /// of the partial class can read or replace it. An ObjectQuery runs nothing when it is
        /// created or stored; it runs against the database only when enumerated or executed.
        /// Keeping one in a field therefore caches the query definition, not its rows.
        /// </summary>
        private ObjectQuery<CreditoGenerado> _creditoGeneradoSet;
    #endregion
    
    #region ObjectQuery(CreditoGenerado) - All
        /// <summary>
        /// Second naming scheme: an _All_ field and an _EmptyAll_ field, both of the same generic
        /// type as the partial-region field above. The three are separate members that start
        /// independently; assigning one leaves the other two as they were.
        /// </summary>
        private ObjectQuery<CreditoGenerado> _All_creditoGeneradoSet;
        /// <summary>
        /// C# member names are case-sensitive, so _EmptyAll_ and _empty_ prefixes name different
        /// fields even for the same entity type. Code that picks a field for a given type must use
        /// the prefix exactly as declared.
        /// </summary>
        private ObjectQuery<CreditoGenerado> _EmptyAll_creditoGeneradoSet;
    #endregion
    
    #region ObjectQuery(CuentaContable) Partial
        /// <summary>
        /// First pair in the _empty_ plus unprefixed scheme. Both fields are typed
        /// ObjectQuery&lt;CuentaContable&gt;, and generic classes in C# are invariant, so the
        /// compiler rejects storing a query over any other entity type, a base type or a projection
        /// in either field.
        /// </summary>
        private ObjectQuery<CuentaContable> _empty_cuentaContableSet;
        /// <summary>
        /// Each enumeration of an ObjectQuery sends its command to the store again. Reading this
        /// field twice and enumerating both times costs two round trips and can return different
        /// rows if the data changed in between.
        /// </summary>
        private ObjectQuery<CuentaContable> _cuentaContableSet;
    #endregion
    
    #region ObjectQuery(CuentaContable) - All
        /// <summary>
        /// CuentaContable is one of the types with both a partial region and an All region, giving
        /// it four separate fields on each context instance; none of them is derived from another
        /// by the shown code.
        /// </summary>
        private ObjectQuery<CuentaContable> _All_cuentaContableSet;
        private ObjectQuery<CuentaContable> _EmptyAll_cuentaContableSet;
    #endregion
    
    #region ObjectQuery(CuotaVendedorMayorista) Partial
        /// <summary>
        /// Query builder methods on ObjectQuery such as Where, OrderBy and Include return a new
        /// ObjectQuery and leave the one they were called on unchanged. Refining the query held
        /// here does not alter the stored field unless the result is assigned back.
        /// </summary>
        private ObjectQuery<CuotaVendedorMayorista> _empty_cuotaVendedorMayoristaSet;
        private ObjectQuery<CuotaVendedorMayorista> _cuotaVendedorMayoristaSet;
    #endregion
    
    #region ObjectQuery(CurvaTalles) Partial
        /// <summary>
        /// Each ObjectQuery carries its own MergeOption setting, which decides how rows it returns
        /// are merged with entities the context already tracks. Changing it on the query in this
        /// field does not affect the query in its paired field or in any other field.
        /// </summary>
        private ObjectQuery<CurvaTalles> _empty_curvaTallesSet;
        private ObjectQuery<CurvaTalles> _curvaTallesSet;
    #endregion
    
    #region ObjectQuery(CurvaTallesItem) Partial
        /// <summary>
        /// An ObjectContext is not safe for use from several threads at once, and a query held here
        /// belongs to this context instance. Enumerating it from two threads together shares the
        /// context and its change tracking between them.
        /// </summary>
        private ObjectQuery<CurvaTallesItem> _empty_curvaTallesItemSet;
        private ObjectQuery<CurvaTallesItem> _curvaTallesItemSet;
    #endregion
    
    #region ObjectQuery(DatosEmpresa) Partial
        /// <summary>
        /// Once the owning context is disposed, enumerating a query stored here throws rather than
        /// returning rows. A reference kept outside the context does not extend its lifetime.
        /// </summary>
        private ObjectQuery<DatosEmpresa> _empty_datosEmpresaSet;
        private ObjectQuery<DatosEmpresa> _datosEmpresaSet;
    #endregion
    
    #region ObjectQuery(DatosEmpresaContacto) Partial
        /// <summary>
        /// Same two-field pattern as the surrounding regions; the _empty_ field is listed first,
        /// and declaration order inside a class has no effect on behaviour.
        /// </summary>
        private ObjectQuery<DatosEmpresaContacto> _empty_datosEmpresaContactoSet;
        private ObjectQuery<DatosEmpresaContacto> _datosEmpresaContactoSet;
    #endregion
    
    #region ObjectQuery(DatosEmpresaDireccion) Partial
        /// <summary>
        /// Regions are editor folding markers only and compile to nothing, so moving a field out of
        /// its region changes nothing at run time; only its name and type matter.
        /// </summary>
        private ObjectQuery<DatosEmpresaDireccion> _empty_datosEmpresaDireccionSet;
        private ObjectQuery<DatosEmpresaDireccion> _datosEmpresaDireccionSet;
    #endregion
    
    #region ObjectQuery(Deposito) Partial
        /// <summary>
        /// Deposito has fields in both a partial and an All region. The four fields start
        /// independently, and filling one region's fields leaves the other region's fields
        /// untouched.
        /// </summary>
        private ObjectQuery<Deposito> _empty_depositoSet;
        private ObjectQuery<Deposito> _depositoSet;
    #endregion
    
    #region ObjectQuery(Deposito) - All
        /// <summary>
        /// The All pair for Deposito uses the same _All_ and _EmptyAll_ prefixes as every other All
        /// region shown, so code that builds field names from a type name can rely on that shape
        /// here.
        /// </summary>
        private ObjectQuery<Deposito> _All_depositoSet;
        private ObjectQuery<Deposito> _EmptyAll_depositoSet;
    #endregion
    
    #region ObjectQuery(DepositoEstante) Partial
        /// <summary>
        /// DepositoEstante also has both region kinds, giving it four fields of type
        /// ObjectQuery&lt;DepositoEstante&gt; per context.
        /// </summary>
        private ObjectQuery<DepositoEstante> _empty_depositoEstanteSet;
        private ObjectQuery<DepositoEstante> _depositoEstanteSet;
    #endregion
    
    #region ObjectQuery(DepositoEstante) - All
        private ObjectQuery<DepositoEstante> _All_depositoEstanteSet;
        private ObjectQuery<DepositoEstante> _EmptyAll_depositoEstanteSet;
    #endregion
    
    #region ObjectQuery(DepositoEstanteria) Partial
        /// <summary>
        /// DepositoEstanteria follows the same four-field layout as the other Deposito-prefixed
        /// types around it.
        /// </summary>
        private ObjectQuery<DepositoEstanteria> _empty_depositoEstanteriaSet;
        private ObjectQuery<DepositoEstanteria> _depositoEstanteriaSet;
    #endregion
    
    #region ObjectQuery(DepositoEstanteria) - All
        private ObjectQuery<DepositoEstanteria> _All_depositoEstanteriaSet;
        private ObjectQuery<DepositoEstanteria> _EmptyAll_depositoEstanteriaSet;
    #endregion
    
    #region ObjectQuery(DepositoPasillo) Partial
        /// <summary>
        /// DepositoPasillo likewise has a partial pair here and an All pair just below.
        /// </summary>
        private ObjectQuery<DepositoPasillo> _empty_depositoPasilloSet;
        private ObjectQuery<DepositoPasillo> _depositoPasilloSet;
    #endregion
    
    #region ObjectQuery(DepositoPasillo) - All
        private ObjectQuery<DepositoPasillo> _All_depositoPasilloSet;
        private ObjectQuery<DepositoPasillo> _EmptyAll_depositoPasilloSet;
    #endregion
    
    #region ObjectQuery(DepositoUbicacion) Partial
        /// <summary>
        /// DepositoUbicacion completes the run of Deposito-prefixed types, each of which has both
        /// region kinds and so four independent fields per context.
        /// </summary>
        private ObjectQuery<DepositoUbicacion> _empty_depositoUbicacionSet;
        private ObjectQuery<DepositoUbicacion> _depositoUbicacionSet;
    #endregion
    
    #region ObjectQuery(DepositoUbicacion) - All
        private ObjectQuery<DepositoUbicacion> _All_depositoUbicacionSet;
        private ObjectQuery<DepositoUbicacion> _EmptyAll_depositoUbicacionSet;
    #endregion
    
    #region ObjectQuery(Direccion) Partial
        /// <summary>
        /// Direccion has both region kinds; its fields are typed to Direccion alone, so no query
        /// over another type can be stored in them.
        /// </summary>
        private ObjectQuery<Direccion> _empty_direccionSet;
        private ObjectQuery<Direccion> _direccionSet;
    #endregion
    
    #region ObjectQuery(Direccion) - All
        private ObjectQuery<Direccion> _All_direccionSet;
        private ObjectQuery<Direccion> _EmptyAll_direccionSet;
    #endregion
    
    #region ObjectQuery(Documento) Partial
        /// <summary>
        /// Documento has both region kinds. DocumentoFormulario, DocumentoFormularioOtros and
        /// DocumentoDatosSecundarios have their own fields elsewhere in this class, none shared
        /// with Documento.
        /// </summary>
        private ObjectQuery<Documento> _empty_documentoSet;
        private ObjectQuery<Documento> _documentoSet;
    #endregion
    
    #region ObjectQuery(Documento) - All
        private ObjectQuery<Documento> _All_documentoSet;
        private ObjectQuery<Documento> _EmptyAll_documentoSet;
    #endregion
    
    #region ObjectQuery(DocumentoFormulario) Partial
        /// <summary>
        /// DocumentoFormulario has only a partial pair; no _All_ fields are declared for it
        /// anywhere in this class.
        /// </summary>
        private ObjectQuery<DocumentoFormulario> _empty_documentoFormularioSet;
        private ObjectQuery<DocumentoFormulario> _documentoFormularioSet;
    #endregion
    
    #region ObjectQuery(Empresa) Partial
        /// <summary>
        /// Empresa has four fields. Types whose names end in Empresa, such as ProductoEmpresa,
        /// SKUEmpresa or ImpuestoEmpresa, are separate generic arguments with their own fields.
        /// </summary>
        private ObjectQuery<Empresa> _empty_empresaSet;
        private ObjectQuery<Empresa> _empresaSet;
    #endregion
    
    #region ObjectQuery(Empresa) - All
        private ObjectQuery<Empresa> _All_empresaSet;
        private ObjectQuery<Empresa> _EmptyAll_empresaSet;
    #endregion
    
    #region ObjectQuery(Encuesta) Partial
        /// <summary>
        /// The Encuesta-prefixed types that follow each get one partial pair and no All pair.
        /// </summary>
        private ObjectQuery<Encuesta> _empty_encuestaSet;
        private ObjectQuery<Encuesta> _encuestaSet;
    #endregion
    
    #region ObjectQuery(EncuestaPregRespuesta) Partial
        private ObjectQuery<EncuestaPregRespuesta> _empty_encuestaPregRespuestaSet;
        private ObjectQuery<EncuestaPregRespuesta> _encuestaPregRespuestaSet;
    #endregion
    
    #region ObjectQuery(EncuestaPregunta) Partial
        private ObjectQuery<EncuestaPregunta> _empty_encuestaPreguntaSet;
        private ObjectQuery<EncuestaPregunta> _encuestaPreguntaSet;
    #endregion
    
    #region ObjectQuery(EncuestaResultPreg) Partial
        private ObjectQuery<EncuestaResultPreg> _empty_encuestaResultPregSet;
        private ObjectQuery<EncuestaResultPreg> _encuestaResultPregSet;
    #endregion
    
    #region ObjectQuery(EncuestaResultado) Partial
        private ObjectQuery<EncuestaResultado> _empty_encuestaResultadoSet;
        private ObjectQuery<EncuestaResultado> _encuestaResultadoSet;
    #endregion
    
    #region ObjectQuery(EncuestaTipoPregunta) Partial
        private ObjectQuery<EncuestaTipoPregunta> _empty_encuestaTipoPreguntaSet;
        private ObjectQuery<EncuestaTipoPregunta> _encuestaTipoPreguntaSet;
    #endregion
    
    #region ObjectQuery(EntradaSalida) Partial
        /// <summary>
        /// Like the neighbouring regions, EntradaSalida gets one _empty_ field and one unprefixed
        /// field, both null until assigned.
        /// </summary>
        private ObjectQuery<EntradaSalida> _empty_entradaSalidaSet;
        private ObjectQuery<EntradaSalida> _entradaSalidaSet;
    #endregion
    
    #region ObjectQuery(EnvioVenta) Partial
        private ObjectQuery<EnvioVenta> _empty_envioVentaSet;
        private ObjectQuery<EnvioVenta> _envioVentaSet;
    #endregion
    
    #region ObjectQuery(EstructuraUnidadGestion) Partial
        private ObjectQuery<EstructuraUnidadGestion> _empty_estructuraUnidadGestionSet;
        private ObjectQuery<EstructuraUnidadGestion> _estructuraUnidadGestionSet;
    #endregion
    
    #region ObjectQuery(FacturaLinea) Partial
        /// <summary>
        /// FacturaLinea is a separate entity type from Factura; its fields are declared here, while
        /// Factura's are near the end of the class under the _Borrados scheme.
        /// </summary>
        private ObjectQuery<FacturaLinea> _empty_facturaLineaSet;
        private ObjectQuery<FacturaLinea> _facturaLineaSet;
    #endregion
    
    #region ObjectQuery(FacturaMedioPago) Partial
        /// <summary>
        /// FacturaMedioPago has its own pair, distinct from FacturaCompraMedioPago further down;
        /// the two generic types cannot share a field.
        /// </summary>
        private ObjectQuery<FacturaMedioPago> _empty_facturaMedioPagoSet;
        private ObjectQuery<FacturaMedioPago> _facturaMedioPagoSet;
    #endregion
    
    #region ObjectQuery(FallaMercaderia) Partial
        /// <summary>
        /// FallaMercaderia has both region kinds, while TipoFalla and SKUEmpresaFalla have separate
        /// fields of their own types.
        /// </summary>
        private ObjectQuery<FallaMercaderia> _empty_fallaMercaderiaSet;
        private ObjectQuery<FallaMercaderia> _fallaMercaderiaSet;
    #endregion
    
    #region ObjectQuery(FallaMercaderia) - All
        private ObjectQuery<FallaMercaderia> _All_fallaMercaderiaSet;
        private ObjectQuery<FallaMercaderia> _EmptyAll_fallaMercaderiaSet;
    #endregion
    
    #region ObjectQuery(FidelizacionCliente) Partial
        /// <summary>
        /// FidelizacionCliente has both region kinds; MovimientoFidelizacion and
        /// TarjetaFidelizacion have separate fields further down.
        /// </summary>
        private ObjectQuery<FidelizacionCliente> _empty_fidelizacionClienteSet;
        private ObjectQuery<FidelizacionCliente> _fidelizacionClienteSet;
    #endregion
    
    #region ObjectQuery(FidelizacionCliente) - All
        private ObjectQuery<FidelizacionCliente> _All_fidelizacionClienteSet;
        private ObjectQuery<FidelizacionCliente> _EmptyAll_fidelizacionClienteSet;
    #endregion
    
    #region ObjectQuery(Financiera) Partial
        private ObjectQuery<Financiera> _empty_financieraSet;
        private ObjectQuery<Financiera> _financieraSet;
    #endregion
    
    #region ObjectQuery(Funcion) Partial
        /// <summary>
        /// Funcion and FuncionAgrupador, just below, each get one partial pair.
        /// </summary>
        private ObjectQuery<Funcion> _empty_funcionSet;
        private ObjectQuery<Funcion> _funcionSet;
    #endregion
    
    #region ObjectQuery(FuncionAgrupador) Partial
        private ObjectQuery<FuncionAgrupador> _empty_funcionAgrupadorSet;
        private ObjectQuery<FuncionAgrupador> _funcionAgrupadorSet;
    #endregion
    
    #region ObjectQuery(GadgetUsuario) Partial
        private ObjectQuery<GadgetUsuario> _empty_gadgetUsuarioSet;
        private ObjectQuery<GadgetUsuario> _gadgetUsuarioSet;
    #endregion
    
    #region ObjectQuery(GadgetWindowUsuario) Partial
        private ObjectQuery<GadgetWindowUsuario> _empty_gadgetWindowUsuarioSet;
        private ObjectQuery<GadgetWindowUsuario> _gadgetWindowUsuarioSet;
    #endregion
    
    #region ObjectQuery(GrupoComercial) Partial
        private ObjectQuery<GrupoComercial> _empty_grupoComercialSet;
        private ObjectQuery<GrupoComercial> _grupoComercialSet;
    #endregion
    
    #region ObjectQuery(GrupoSucursales) Partial
        private ObjectQuery<GrupoSucursales> _empty_grupoSucursalesSet;
        private ObjectQuery<GrupoSucursales> _grupoSucursalesSet;
    #endregion
    
    #region ObjectQuery(Imagen) Partial
        /// <summary>
        /// Imagen has its own pair; ProductoImagen, declared much later, uses a field name that
        /// does not follow the type name directly.
        /// </summary>
        private ObjectQuery<Imagen> _empty_imagenSet;
        private ObjectQuery<Imagen> _imagenSet;
    #endregion
    
    #region ObjectQuery(FormularioNumerador) Partial
        /// <summary>
        /// This region sits between Imagen and Impuesto rather than in name order. Declaration
        /// order has no effect on the members the class exposes, so the position carries no meaning
        /// for callers.
        /// </summary>
        private ObjectQuery<FormularioNumerador> _empty_formularioNumeradorSet;
        private ObjectQuery<FormularioNumerador> _formularioNumeradorSet;
    #endregion
    
    #region ObjectQuery(Impuesto) Partial
        /// <summary>
        /// Impuesto has both region kinds; ImpuestoEmpresa has a separate pair near the end of the
        /// class.
        /// </summary>
        private ObjectQuery<Impuesto> _empty_impuestoSet;
        private ObjectQuery<Impuesto> _impuestoSet;
    #endregion
    
    #region ObjectQuery(Impuesto) - All
        private ObjectQuery<Impuesto> _All_impuestoSet;
        private ObjectQuery<Impuesto> _EmptyAll_impuestoSet;
    #endregion
    
    #region ObjectQuery(Indice) Partial
        private ObjectQuery<Indice> _empty_indiceSet;
        private ObjectQuery<Indice> _indiceSet;
    #endregion
    
    #region ObjectQuery(IndiceValor) Partial
        private ObjectQuery<IndiceValor> _empty_indiceValorSet;
        private ObjectQuery<IndiceValor> _indiceValorSet;
    #endregion
    
    #region ObjectQuery(Inventario) Partial
        /// <summary>
        /// Inventario, InventarioSKU and InventarioSKUUnidadFisica are three distinct generic
        /// arguments, each with its own pair of fields.
        /// </summary>
        private ObjectQuery<Inventario> _empty_inventarioSet;
        private ObjectQuery<Inventario> _inventarioSet;
    #endregion
    
    #region ObjectQuery(InventarioSKU) Partial
        private ObjectQuery<InventarioSKU> _empty_inventarioSKUSet;
        private ObjectQuery<InventarioSKU> _inventarioSKUSet;
    #endregion
    
    #region ObjectQuery(InventarioSKUUnidadFisica) Partial
        private ObjectQuery<InventarioSKUUnidadFisica> _empty_inventarioSKUUnidadFisicaSet;
        private ObjectQuery<InventarioSKUUnidadFisica> _inventarioSKUUnidadFisicaSet;
    #endregion
    
    #region ObjectQuery(Liquidacion) Partial
        /// <summary>
        /// The three Liquidacion-prefixed types each get one partial pair and no All pair.
        /// </summary>
        private ObjectQuery<Liquidacion> _empty_liquidacionSet;
        private ObjectQuery<Liquidacion> _liquidacionSet;
    #endregion
    
    #region ObjectQuery(LiquidacionProducto) Partial
        private ObjectQuery<LiquidacionProducto> _empty_liquidacionProductoSet;
        private ObjectQuery<LiquidacionProducto> _liquidacionProductoSet;
    #endregion
    
    #region ObjectQuery(LiquidacionSKU) Partial
        private ObjectQuery<LiquidacionSKU> _empty_liquidacionSKUSet;
        private ObjectQuery<LiquidacionSKU> _liquidacionSKUSet;
    #endregion
    
    #region ObjectQuery(ListaPrecio) Partial
        /// <summary>
        /// ListaPrecio has both region kinds; ListaPrecioBase, ListaPrecioSucursal and
        /// ListaPrecioUsrsAut below have partial pairs only.
        /// </summary>
        private ObjectQuery<ListaPrecio> _empty_listaPrecioSet;
        private ObjectQuery<ListaPrecio> _listaPrecioSet;
    #endregion
    
    #region ObjectQuery(ListaPrecio) - All
        private ObjectQuery<ListaPrecio> _All_listaPrecioSet;
        private ObjectQuery<ListaPrecio> _EmptyAll_listaPrecioSet;
    #endregion
    
    #region ObjectQuery(ListaPrecioBase) Partial
        private ObjectQuery<ListaPrecioBase> _empty_listaPrecioBaseSet;
        private ObjectQuery<ListaPrecioBase> _listaPrecioBaseSet;
    #endregion
    
    #region ObjectQuery(ListaPrecioSucursal) Partial
        private ObjectQuery<ListaPrecioSucursal> _empty_listaPrecioSucursalSet;
        private ObjectQuery<ListaPrecioSucursal> _listaPrecioSucursalSet;
    #endregion
    
    #region ObjectQuery(ListaPrecioUsrsAut) Partial
        private ObjectQuery<ListaPrecioUsrsAut> _empty_listaPrecioUsrsAutSet;
        private ObjectQuery<ListaPrecioUsrsAut> _listaPrecioUsrsAutSet;
    #endregion
    
    #region ObjectQuery(Lote) Partial
        private ObjectQuery<Lote> _empty_loteSet;
        private ObjectQuery<Lote> _loteSet;
    #endregion
    
    #region ObjectQuery(LugarExhibicion) Partial
        private ObjectQuery<LugarExhibicion> _empty_lugarExhibicionSet;
        private ObjectQuery<LugarExhibicion> _lugarExhibicionSet;
    #endregion
    
    #region ObjectQuery(LugarExhibicion) - All
        private ObjectQuery<LugarExhibicion> _All_lugarExhibicionSet;
        private ObjectQuery<LugarExhibicion> _EmptyAll_lugarExhibicionSet;
    #endregion
    
    #region ObjectQuery(Mailing) Partial
        private ObjectQuery<Mailing> _empty_mailingSet;
        private ObjectQuery<Mailing> _mailingSet;
    #endregion
    
    #region ObjectQuery(ModificacionPrecioSKU) Partial
        private ObjectQuery<ModificacionPrecioSKU> _empty_modificacionPrecioSKUSet;
        private ObjectQuery<ModificacionPrecioSKU> _modificacionPrecioSKUSet;
    #endregion
    
    #region ObjectQuery(Moneda) Partial
        /// <summary>
        /// Moneda has four fields across both region kinds, and MonedaCotizacion has its own
        /// partial pair just below.
        /// </summary>
        private ObjectQuery<Moneda> _empty_monedaSet;
        private ObjectQuery<Moneda> _monedaSet;
    #endregion
    
    #region ObjectQuery(Moneda) - All
        private ObjectQuery<Moneda> _All_monedaSet;
        private ObjectQuery<Moneda> _EmptyAll_monedaSet;
    #endregion
    
    #region ObjectQuery(MonedaCotizacion) Partial
        private ObjectQuery<MonedaCotizacion> _empty_monedaCotizacionSet;
        private ObjectQuery<MonedaCotizacion> _monedaCotizacionSet;
    #endregion
    
    #region ObjectQuery(MotivoReimpresionDocumento) Partial
        private ObjectQuery<MotivoReimpresionDocumento> _empty_motivoReimpresionDocumentoSet;
        private ObjectQuery<MotivoReimpresionDocumento> _motivoReimpresionDocumentoSet;
    #endregion
    
    #region ObjectQuery(MotivoReimpresionDocumento) - All
        private ObjectQuery<MotivoReimpresionDocumento> _All_motivoReimpresionDocumentoSet;
        private ObjectQuery<MotivoReimpresionDocumento> _EmptyAll_motivoReimpresionDocumentoSet;
    #endregion
    
    #region ObjectQuery(MovimientoCaja) Partial
        private ObjectQuery<MovimientoCaja> _empty_movimientoCajaSet;
        private ObjectQuery<MovimientoCaja> _movimientoCajaSet;
    #endregion
    
    #region ObjectQuery(MovimientoStock) Partial
        private ObjectQuery<MovimientoStock> _empty_movimientoStockSet;
        private ObjectQuery<MovimientoStock> _movimientoStockSet;
    #endregion
    
    #region ObjectQuery(MoviminetoStockUF) Partial
        /// <summary>
        /// The field names repeat the type name MoviminetoStockUF exactly as declared, so searches
        /// for these members must use that spelling.
        /// </summary>
        private ObjectQuery<MoviminetoStockUF> _empty_moviminetoStockUFSet;
        private ObjectQuery<MoviminetoStockUF> _moviminetoStockUFSet;
    #endregion
    
    #region ObjectQuery(Notificacion) Partial
        private ObjectQuery<Notificacion> _empty_notificacionSet;
        private ObjectQuery<Notificacion> _notificacionSet;
    #endregion
    
    #region ObjectQuery(NotificacionAccion) Partial
        private ObjectQuery<NotificacionAccion> _empty_notificacionAccionSet;
        private ObjectQuery<NotificacionAccion> _notificacionAccionSet;
    #endregion
    
    #region ObjectQuery(ObjetivoSucursal) Partial
        private ObjectQuery<ObjetivoSucursal> _empty_objetivoSucursalSet;
        private ObjectQuery<ObjetivoSucursal> _objetivoSucursalSet;
    #endregion
    
    #region ObjectQuery(ObjetivoUsuario) Partial
        private ObjectQuery<ObjetivoUsuario> _empty_objetivoUsuarioSet;
        private ObjectQuery<ObjetivoUsuario> _objetivoUsuarioSet;
    #endregion
    
    #region ObjectQuery(Orden) Partial
        /// <summary>
        /// Orden and the Orden-prefixed types below each have one partial pair. OrdenWeb and
        /// OrdenWebLinea are declared separately near the end of the class.
        /// </summary>
        private ObjectQuery<Orden> _empty_ordenSet;
        private ObjectQuery<Orden> _ordenSet;
    #endregion
    
    #region ObjectQuery(OrdenEntregaParcial) Partial
        private ObjectQuery<OrdenEntregaParcial> _empty_ordenEntregaParcialSet;
        private ObjectQuery<OrdenEntregaParcial> _ordenEntregaParcialSet;
    #endregion
    
    #region ObjectQuery(OrdenEntregaParcialSKU) Partial
        private ObjectQuery<OrdenEntregaParcialSKU> _empty_ordenEntregaParcialSKUSet;
        private ObjectQuery<OrdenEntregaParcialSKU> _ordenEntregaParcialSKUSet;
    #endregion
    
    #region ObjectQuery(OrdenInsumo) Partial
        private ObjectQuery<OrdenInsumo> _empty_ordenInsumoSet;
        private ObjectQuery<OrdenInsumo> _ordenInsumoSet;
    #endregion
    
    #region ObjectQuery(OrdenInsumoConsumido) Partial
        private ObjectQuery<OrdenInsumoConsumido> _empty_ordenInsumoConsumidoSet;
        private ObjectQuery<OrdenInsumoConsumido> _ordenInsumoConsumidoSet;
    #endregion
    
    #region ObjectQuery(OrdenSKU) Partial
        private ObjectQuery<OrdenSKU> _empty_ordenSKUSet;
        private ObjectQuery<OrdenSKU> _ordenSKUSet;
    #endregion
    
    #region ObjectQuery(PackingListLinea) Partial
        private ObjectQuery<PackingListLinea> _empty_packingListLineaSet;
        private ObjectQuery<PackingListLinea> _packingListLineaSet;
    #endregion
    
    #region ObjectQuery(Parametro) Partial
        /// <summary>
        /// Parametro, ParametroInst and ParametroValor each get their own partial pair and no All
        /// pair.
        /// </summary>
        private ObjectQuery<Parametro> _empty_parametroSet;
        private ObjectQuery<Parametro> _parametroSet;
    #endregion
    
    #region ObjectQuery(ParametroInst) Partial
        private ObjectQuery<ParametroInst> _empty_parametroInstSet;
        private ObjectQuery<ParametroInst> _parametroInstSet;
    #endregion
    
    #region ObjectQuery(ParametroValor) Partial
        private ObjectQuery<ParametroValor> _empty_parametroValorSet;
        private ObjectQuery<ParametroValor> _parametroValorSet;
    #endregion
    
    #region ObjectQuery(PedidoSKU) Partial
        private ObjectQuery<PedidoSKU> _empty_pedidoSKUSet;
        private ObjectQuery<PedidoSKU> _pedidoSKUSet;
    #endregion
    
    #region ObjectQuery(PermisoSeguridad) Partial
        private ObjectQuery<PermisoSeguridad> _empty_permisoSeguridadSet;
        private ObjectQuery<PermisoSeguridad> _permisoSeguridadSet;
    #endregion
    
    #region ObjectQuery(PlanPagos) Partial
        private ObjectQuery<PlanPagos> _empty_planPagosSet;
        private ObjectQuery<PlanPagos> _planPagosSet;
    #endregion
    
    #region ObjectQuery(PlanPagos) - All
        private ObjectQuery<PlanPagos> _All_planPagosSet;
        private ObjectQuery<PlanPagos> _EmptyAll_planPagosSet;
    #endregion
    
    #region ObjectQuery(POS) Partial
        /// <summary>
        /// For the upper-case type POS, only the first letter is lowered, giving _pOSSet rather
        /// than _posSet. Any code naming this field must spell it that way.
        /// </summary>
        private ObjectQuery<POS> _empty_pOSSet;
        private ObjectQuery<POS> _pOSSet;
    #endregion
    
    #region ObjectQuery(POS) - All
        /// <summary>
        /// POS has an All pair as well, named _All_pOSSet and _EmptyAll_pOSSet with the same partly
        /// upper-case stem.
        /// </summary>
        private ObjectQuery<POS> _All_pOSSet;
        private ObjectQuery<POS> _EmptyAll_pOSSet;
    #endregion
    
    #region ObjectQuery(PrecioCompetencia) Partial
        private ObjectQuery<PrecioCompetencia> _empty_precioCompetenciaSet;
        private ObjectQuery<PrecioCompetencia> _precioCompetenciaSet;
    #endregion
    
    #region ObjectQuery(PrecioProveedor) Partial
        private ObjectQuery<PrecioProveedor> _empty_precioProveedorSet;
        private ObjectQuery<PrecioProveedor> _precioProveedorSet;
    #endregion
    
    #region ObjectQuery(PrecioSKU) Partial
        private ObjectQuery<PrecioSKU> _empty_precioSKUSet;
        private ObjectQuery<PrecioSKU> _precioSKUSet;
    #endregion
    
    #region ObjectQuery(PrestamoMercaderia) Partial
        private ObjectQuery<PrestamoMercaderia> _empty_prestamoMercaderiaSet;
        private ObjectQuery<PrestamoMercaderia> _prestamoMercaderiaSet;
    #endregion
    
    #region ObjectQuery(Producto) Partial
        /// <summary>
        /// Producto has both region kinds; ProductoEmpresa just below has both kinds too, while
        /// ProductoRelacionado and ProductoRestriccion have partial pairs only.
        /// </summary>
        private ObjectQuery<Producto> _empty_productoSet;
        private ObjectQuery<Producto> _productoSet;
    #endregion
    
    #region ObjectQuery(Producto) - All
        private ObjectQuery<Producto> _All_productoSet;
        private ObjectQuery<Producto> _EmptyAll_productoSet;
    #endregion
    
    #region ObjectQuery(ProductoEmpresa) Partial
        private ObjectQuery<ProductoEmpresa> _empty_productoEmpresaSet;
        private ObjectQuery<ProductoEmpresa> _productoEmpresaSet;
    #endregion
    
    #region ObjectQuery(ProductoEmpresa) - All
        private ObjectQuery<ProductoEmpresa> _All_productoEmpresaSet;
        private ObjectQuery<ProductoEmpresa> _EmptyAll_productoEmpresaSet;
    #endregion
    
    #region ObjectQuery(ProductoRelacionado) Partial
        private ObjectQuery<ProductoRelacionado> _empty_productoRelacionadoSet;
        private ObjectQuery<ProductoRelacionado> _productoRelacionadoSet;
    #endregion
    
    #region ObjectQuery(ProductoRestriccion) Partial
        private ObjectQuery<ProductoRestriccion> _empty_productoRestriccionSet;
        private ObjectQuery<ProductoRestriccion> _productoRestriccionSet;
    #endregion
    
    #region ObjectQuery(PromocionFinanciera) Partial
        private ObjectQuery<PromocionFinanciera> _empty_promocionFinancieraSet;
        private ObjectQuery<PromocionFinanciera> _promocionFinancieraSet;
    #endregion
    
    #region ObjectQuery(PromocionFinanciera) - All
        private ObjectQuery<PromocionFinanciera> _All_promocionFinancieraSet;
        private ObjectQuery<PromocionFinanciera> _EmptyAll_promocionFinancieraSet;
    #endregion
    
    #region ObjectQuery(PropiedadProducto) Partial
        private ObjectQuery<PropiedadProducto> _empty_propiedadProductoSet;
        private ObjectQuery<PropiedadProducto> _propiedadProductoSet;
    #endregion
    
    #region ObjectQuery(Proveedor) Partial
        private ObjectQuery<Proveedor> _empty_proveedorSet;
        private ObjectQuery<Proveedor> _proveedorSet;
    #endregion
    
    #region ObjectQuery(Proveedor) - All
        private ObjectQuery<Proveedor> _All_proveedorSet;
        private ObjectQuery<Proveedor> _EmptyAll_proveedorSet;
    #endregion
    
    #region ObjectQuery(ReimpresionDocumento) Partial
        private ObjectQuery<ReimpresionDocumento> _empty_reimpresionDocumentoSet;
        private ObjectQuery<ReimpresionDocumento> _reimpresionDocumentoSet;
    #endregion
    
    #region ObjectQuery(RemitoLinea) Partial
        private ObjectQuery<RemitoLinea> _empty_remitoLineaSet;
        private ObjectQuery<RemitoLinea> _remitoLineaSet;
    #endregion
    
    #region ObjectQuery(RemitoLineaUF) Partial
        private ObjectQuery<RemitoLineaUF> _empty_remitoLineaUFSet;
        private ObjectQuery<RemitoLineaUF> _remitoLineaUFSet;
    #endregion
    
    #region ObjectQuery(ReporteLayout) Partial
        private ObjectQuery<ReporteLayout> _empty_reporteLayoutSet;
        private ObjectQuery<ReporteLayout> _reporteLayoutSet;
    #endregion
    
    #region ObjectQuery(ReservaMercaderia) Partial
        private ObjectQuery<ReservaMercaderia> _empty_reservaMercaderiaSet;
        private ObjectQuery<ReservaMercaderia> _reservaMercaderiaSet;
    #endregion
    
    #region ObjectQuery(ReservaMercaderiaSKU) Partial
        private ObjectQuery<ReservaMercaderiaSKU> _empty_reservaMercaderiaSKUSet;
        private ObjectQuery<ReservaMercaderiaSKU> _reservaMercaderiaSKUSet;
    #endregion
    
    #region ObjectQuery(RestriccionAccesoUsuario) Partial
        private ObjectQuery<RestriccionAccesoUsuario> _empty_restriccionAccesoUsuarioSet;
        private ObjectQuery<RestriccionAccesoUsuario> _restriccionAccesoUsuarioSet;
    #endregion
    
    #region ObjectQuery(ResumenStockActual) Partial
        private ObjectQuery<ResumenStockActual> _empty_resumenStockActualSet;
        private ObjectQuery<ResumenStockActual> _resumenStockActualSet;
    #endregion
    
    #region ObjectQuery(Rol) Partial
        private ObjectQuery<Rol> _empty_rolSet;
        private ObjectQuery<Rol> _rolSet;
    #endregion
    
    #region ObjectQuery(SKU) Partial
        /// <summary>
        /// As with POS, the type SKU becomes the stem sKU in _empty_sKUSet and _sKUSet, and the
        /// same stem is used for every SKU-prefixed type that follows.
        /// </summary>
        private ObjectQuery<SKU> _empty_sKUSet;
        private ObjectQuery<SKU> _sKUSet;
    #endregion
    
    #region ObjectQuery(SKU) - All
        /// <summary>
        /// SKU has an All pair; SKUEmpresa and SKUSucursal below also have both region kinds.
        /// </summary>
        private ObjectQuery<SKU> _All_sKUSet;
        private ObjectQuery<SKU> _EmptyAll_sKUSet;
    #endregion
    
    #region ObjectQuery(SKUComponente) Partial
        private ObjectQuery<SKUComponente> _empty_sKUComponenteSet;
        private ObjectQuery<SKUComponente> _sKUComponenteSet;
    #endregion
    
    #region ObjectQuery(SKUEmpresa) Partial
        private ObjectQuery<SKUEmpresa> _empty_sKUEmpresaSet;
        private ObjectQuery<SKUEmpresa> _sKUEmpresaSet;
    #endregion
    
    #region ObjectQuery(SKUEmpresa) - All
        private ObjectQuery<SKUEmpresa> _All_sKUEmpresaSet;
        private ObjectQuery<SKUEmpresa> _EmptyAll_sKUEmpresaSet;
    #endregion
    
    #region ObjectQuery(SKUEmpresaFalla) Partial
        private ObjectQuery<SKUEmpresaFalla> _empty_sKUEmpresaFallaSet;
        private ObjectQuery<SKUEmpresaFalla> _sKUEmpresaFallaSet;
    #endregion
    
    #region ObjectQuery(SKUEmpresaUbicacion) Partial
        private ObjectQuery<SKUEmpresaUbicacion> _empty_sKUEmpresaUbicacionSet;
        private ObjectQuery<SKUEmpresaUbicacion> _sKUEmpresaUbicacionSet;
    #endregion
    
    #region ObjectQuery(SKUSucLugarExhib) Partial
        private ObjectQuery<SKUSucLugarExhib> _empty_sKUSucLugarExhibSet;
        private ObjectQuery<SKUSucLugarExhib> _sKUSucLugarExhibSet;
    #endregion
    
    #region ObjectQuery(SKUSucursal) Partial
        private ObjectQuery<SKUSucursal> _empty_sKUSucursalSet;
        private ObjectQuery<SKUSucursal> _sKUSucursalSet;
    #endregion
    
    #region ObjectQuery(SKUSucursal) - All
        private ObjectQuery<SKUSucursal> _All_sKUSucursalSet;
        private ObjectQuery<SKUSucursal> _EmptyAll_sKUSucursalSet;
    #endregion
    
    #region ObjectQuery(StockCierre) Partial
        /// <summary>
        /// StockCierre and StockCierreSKU have separate partial pairs; StockSucursalLimite and
        /// ResumenStockActual are other generic arguments with their own fields.
        /// </summary>
        private ObjectQuery<StockCierre> _empty_stockCierreSet;
        private ObjectQuery<StockCierre> _stockCierreSet;
    #endregion
    
    #region ObjectQuery(StockCierreSKU) Partial
        private ObjectQuery<StockCierreSKU> _empty_stockCierreSKUSet;
        private ObjectQuery<StockCierreSKU> _stockCierreSKUSet;
    #endregion
    
    #region ObjectQuery(SucursalCostoFijo) Partial
        private ObjectQuery<SucursalCostoFijo> _empty_sucursalCostoFijoSet;
        private ObjectQuery<SucursalCostoFijo> _sucursalCostoFijoSet;
    #endregion
    
    #region ObjectQuery(Sucursal) Partial
        /// <summary>
        /// Sucursal has both region kinds, and each Sucursal-prefixed type around it has its own
        /// partial pair.
        /// </summary>
        private ObjectQuery<Sucursal> _empty_sucursalSet;
        private ObjectQuery<Sucursal> _sucursalSet;
    #endregion
    
    #region ObjectQuery(Sucursal) - All
        private ObjectQuery<Sucursal> _All_sucursalSet;
        private ObjectQuery<Sucursal> _EmptyAll_sucursalSet;
    #endregion
    
    #region ObjectQuery(SucursalDatos) Partial
        private ObjectQuery<SucursalDatos> _empty_sucursalDatosSet;
        private ObjectQuery<SucursalDatos> _sucursalDatosSet;
    #endregion
    
    #region ObjectQuery(SucursalEmpleadosFijos) Partial
        private ObjectQuery<SucursalEmpleadosFijos> _empty_sucursalEmpleadosFijosSet;
        private ObjectQuery<SucursalEmpleadosFijos> _sucursalEmpleadosFijosSet;
    #endregion
    
    #region ObjectQuery(SucursalNumeradorDoc) Partial
        private ObjectQuery<SucursalNumeradorDoc> _empty_sucursalNumeradorDocSet;
        private ObjectQuery<SucursalNumeradorDoc> _sucursalNumeradorDocSet;
    #endregion
    
    #region ObjectQuery(Surtido) Partial
        private ObjectQuery<Surtido> _empty_surtidoSet;
        private ObjectQuery<Surtido> _surtidoSet;
    #endregion
    
    #region ObjectQuery(SurtidoLinea) Partial
        private ObjectQuery<SurtidoLinea> _empty_surtidoLineaSet;
        private ObjectQuery<SurtidoLinea> _surtidoLineaSet;
    #endregion
    
    #region ObjectQuery(Talle) Partial
        private ObjectQuery<Talle> _empty_talleSet;
        private ObjectQuery<Talle> _talleSet;
    #endregion
    
    #region ObjectQuery(Talle) - All
        private ObjectQuery<Talle> _All_talleSet;
        private ObjectQuery<Talle> _EmptyAll_talleSet;
    #endregion
    
    #region ObjectQuery(TalleriaProducto) Partial
        private ObjectQuery<TalleriaProducto> _empty_talleriaProductoSet;
        private ObjectQuery<TalleriaProducto> _talleriaProductoSet;
    #endregion
    
    #region ObjectQuery(TarjetaCredito) Partial
        private ObjectQuery<TarjetaCredito> _empty_tarjetaCreditoSet;
        private ObjectQuery<TarjetaCredito> _tarjetaCreditoSet;
    #endregion
    
    #region ObjectQuery(TarjetaCredito) - All
        private ObjectQuery<TarjetaCredito> _All_tarjetaCreditoSet;
        private ObjectQuery<TarjetaCredito> _EmptyAll_tarjetaCreditoSet;
    #endregion
    
    #region ObjectQuery(TarjetaFidelizacion) Partial
        private ObjectQuery<TarjetaFidelizacion> _empty_tarjetaFidelizacionSet;
        private ObjectQuery<TarjetaFidelizacion> _tarjetaFidelizacionSet;
    #endregion
    
    #region ObjectQuery(TarjetaFidelizacion) - All
        private ObjectQuery<TarjetaFidelizacion> _All_tarjetaFidelizacionSet;
        private ObjectQuery<TarjetaFidelizacion> _EmptyAll_tarjetaFidelizacionSet;
    #endregion
    
    #region ObjectQuery(Temporada) Partial
        private ObjectQuery<Temporada> _empty_temporadaSet;
        private ObjectQuery<Temporada> _temporadaSet;
    #endregion
    
    #region ObjectQuery(TipoAsuntoCliente) Partial
        private ObjectQuery<TipoAsuntoCliente> _empty_tipoAsuntoClienteSet;
        private ObjectQuery<TipoAsuntoCliente> _tipoAsuntoClienteSet;
    #endregion
    
    #region ObjectQuery(TipoAsuntoCliente) - All
        private ObjectQuery<TipoAsuntoCliente> _All_tipoAsuntoClienteSet;
        private ObjectQuery<TipoAsuntoCliente> _EmptyAll_tipoAsuntoClienteSet;
    #endregion
    
    #region ObjectQuery(TipoCarton) Partial
        private ObjectQuery<TipoCarton> _empty_tipoCartonSet;
        private ObjectQuery<TipoCarton> _tipoCartonSet;
    #endregion
    
    #region ObjectQuery(TipoCarton) - All
        private ObjectQuery<TipoCarton> _All_tipoCartonSet;
        private ObjectQuery<TipoCarton> _EmptyAll_tipoCartonSet;
    #endregion
    
    #region ObjectQuery(TipoDocumento) Partial
        private ObjectQuery<TipoDocumento> _empty_tipoDocumentoSet;
        private ObjectQuery<TipoDocumento> _tipoDocumentoSet;
    #endregion
    
    #region ObjectQuery(TipoDocumento) - All
        private ObjectQuery<TipoDocumento> _All_tipoDocumentoSet;
        private ObjectQuery<TipoDocumento> _EmptyAll_tipoDocumentoSet;
    #endregion
    
    #region ObjectQuery(TipoDocumentoIdentidad) Partial
        private ObjectQuery<TipoDocumentoIdentidad> _empty_tipoDocumentoIdentidadSet;
        private ObjectQuery<TipoDocumentoIdentidad> _tipoDocumentoIdentidadSet;
    #endregion
    
    #region ObjectQuery(TipoDocumentoIdentidad) - All
        private ObjectQuery<TipoDocumentoIdentidad> _All_tipoDocumentoIdentidadSet;
        private ObjectQuery<TipoDocumentoIdentidad> _EmptyAll_tipoDocumentoIdentidadSet;
    #endregion
    
    #region ObjectQuery(ConfiguracionMenuPOS) Partial
        /// <summary>
        /// ConfiguracionMenuPOS sits among the Tipo-prefixed regions instead of in name order; as
        /// with the other out-of-order regions, placement has no run-time effect.
        /// </summary>
        private ObjectQuery<ConfiguracionMenuPOS> _empty_configuracionMenuPOSSet;
        private ObjectQuery<ConfiguracionMenuPOS> _configuracionMenuPOSSet;
    #endregion
    
    #region ObjectQuery(TipoEmpleado) Partial
        private ObjectQuery<TipoEmpleado> _empty_tipoEmpleadoSet;
        private ObjectQuery<TipoEmpleado> _tipoEmpleadoSet;
    #endregion
    
    #region ObjectQuery(TipoEmpleado) - All
        private ObjectQuery<TipoEmpleado> _All_tipoEmpleadoSet;
        private ObjectQuery<TipoEmpleado> _EmptyAll_tipoEmpleadoSet;
    #endregion
    
    #region ObjectQuery(TipoFalla) Partial
        private ObjectQuery<TipoFalla> _empty_tipoFallaSet;
        private ObjectQuery<TipoFalla> _tipoFallaSet;
    #endregion
    
    #region ObjectQuery(TipoFalla) - All
        private ObjectQuery<TipoFalla> _All_tipoFallaSet;
        private ObjectQuery<TipoFalla> _EmptyAll_tipoFallaSet;
    #endregion
    
    #region ObjectQuery(TipoMedioPago) Partial
        private ObjectQuery<TipoMedioPago> _empty_tipoMedioPagoSet;
        private ObjectQuery<TipoMedioPago> _tipoMedioPagoSet;
    #endregion
    
    #region ObjectQuery(TipoMedioPago) - All
        private ObjectQuery<TipoMedioPago> _All_tipoMedioPagoSet;
        private ObjectQuery<TipoMedioPago> _EmptyAll_tipoMedioPagoSet;
    #endregion
    
    #region ObjectQuery(TipoMovimientoCaja) Partial
        private ObjectQuery<TipoMovimientoCaja> _empty_tipoMovimientoCajaSet;
        private ObjectQuery<TipoMovimientoCaja> _tipoMovimientoCajaSet;
    #endregion
    
    #region ObjectQuery(TipoMovimientoCaja) - All
        private ObjectQuery<TipoMovimientoCaja> _All_tipoMovimientoCajaSet;
        private ObjectQuery<TipoMovimientoCaja> _EmptyAll_tipoMovimientoCajaSet;
    #endregion
    
    #region ObjectQuery(TipoMovimientoStock) Partial
        private ObjectQuery<TipoMovimientoStock> _empty_tipoMovimientoStockSet;
        private ObjectQuery<TipoMovimientoStock> _tipoMovimientoStockSet;
    #endregion
    
    #region ObjectQuery(TipoMovimientoStock) - All
        private ObjectQuery<TipoMovimientoStock> _All_tipoMovimientoStockSet;
        private ObjectQuery<TipoMovimientoStock> _EmptyAll_tipoMovimientoStockSet;
    #endregion
    
    #region ObjectQuery(TipoProducto) Partial
        private ObjectQuery<TipoProducto> _empty_tipoProductoSet;
        private ObjectQuery<TipoProducto> _tipoProductoSet;
    #endregion
    
    #region ObjectQuery(TipoProducto) - All
        private ObjectQuery<TipoProducto> _All_tipoProductoSet;
        private ObjectQuery<TipoProducto> _EmptyAll_tipoProductoSet;
    #endregion
    
    #region ObjectQuery(Transporte) Partial
        private ObjectQuery<Transporte> _empty_transporteSet;
        private ObjectQuery<Transporte> _transporteSet;
    #endregion
    
    #region ObjectQuery(Transporte) - All
        private ObjectQuery<Transporte> _All_transporteSet;
        private ObjectQuery<Transporte> _EmptyAll_transporteSet;
    #endregion
    
    #region ObjectQuery(Unidad) Partial
        private ObjectQuery<Unidad> _empty_unidadSet;
        private ObjectQuery<Unidad> _unidadSet;
    #endregion
    
    #region ObjectQuery(UnidadFisica) Partial
        private ObjectQuery<UnidadFisica> _empty_unidadFisicaSet;
        private ObjectQuery<UnidadFisica> _unidadFisicaSet;
    #endregion
    
    #region ObjectQuery(UnidadFisica) - All
        private ObjectQuery<UnidadFisica> _All_unidadFisicaSet;
        private ObjectQuery<UnidadFisica> _EmptyAll_unidadFisicaSet;
    #endregion
    
    #region ObjectQuery(UnidadGestion) Partial
        private ObjectQuery<UnidadGestion> _empty_unidadGestionSet;
        private ObjectQuery<UnidadGestion> _unidadGestionSet;
    #endregion
    
    #region ObjectQuery(Usuario) Partial
        /// <summary>
        /// Usuario has four fields; UsuarioMinutiae, GadgetUsuario, ObjetivoUsuario and
        /// RestriccionAccesoUsuario are separate types with their own pairs.
        /// </summary>
        private ObjectQuery<Usuario> _empty_usuarioSet;
        private ObjectQuery<Usuario> _usuarioSet;
    #endregion
    
    #region ObjectQuery(Usuario) - All
        private ObjectQuery<Usuario> _All_usuarioSet;
        private ObjectQuery<Usuario> _EmptyAll_usuarioSet;
    #endregion
    
    #region ObjectQuery(UsuarioMinutiae) Partial
        private ObjectQuery<UsuarioMinutiae> _empty_usuarioMinutiaeSet;
        private ObjectQuery<UsuarioMinutiae> _usuarioMinutiaeSet;
    #endregion
    
    #region ObjectQuery(ValorCategoria) Partial
        private ObjectQuery<ValorCategoria> _empty_valorCategoriaSet;
        private ObjectQuery<ValorCategoria> _valorCategoriaSet;
    #endregion
    
    #region ObjectQuery(ValorCategoria) - All
        private ObjectQuery<ValorCategoria> _All_valorCategoriaSet;
        private ObjectQuery<ValorCategoria> _EmptyAll_valorCategoriaSet;
    #endregion
    
    #region ObjectQuery(VariableNegocio) Partial
        private ObjectQuery<VariableNegocio> _empty_variableNegocioSet;
        private ObjectQuery<VariableNegocio> _variableNegocioSet;
    #endregion
    
    #region ObjectQuery(VariableNegocio) - All
        private ObjectQuery<VariableNegocio> _All_variableNegocioSet;
        private ObjectQuery<VariableNegocio> _EmptyAll_variableNegocioSet;
    #endregion
    
    #region ObjectQuery(VendedorMayorista) Partial
        private ObjectQuery<VendedorMayorista> _empty_vendedorMayoristaSet;
        private ObjectQuery<VendedorMayorista> _vendedorMayoristaSet;
    #endregion
    
    #region ObjectQuery(VendedorMayorista) - All
        private ObjectQuery<VendedorMayorista> _All_vendedorMayoristaSet;
        private ObjectQuery<VendedorMayorista> _EmptyAll_vendedorMayoristaSet;
    #endregion
    
    #region ObjectQuery(Zona) Partial
        private ObjectQuery<Zona> _empty_zonaSet;
        private ObjectQuery<Zona> _zonaSet;
    #endregion
    
    #region ObjectQuery(Zona) - All
        private ObjectQuery<Zona> _All_zonaSet;
        private ObjectQuery<Zona> _EmptyAll_zonaSet;
    #endregion
    
    #region ObjectQuery(ALL_SKU_INFO) Partial
        /// <summary>
        /// From here on some field names drop the Set suffix and repeat the type name with only its
        /// first letter lowered, as in _aLL_SKU_INFO. Code locating these fields by name must use
        /// them exactly as written.
        /// </summary>
        private ObjectQuery<ALL_SKU_INFO> _empty_aLL_SKU_INFO;
        private ObjectQuery<ALL_SKU_INFO> _aLL_SKU_INFO;
    #endregion
    
    #region ObjectQuery(ALL_SKU_INFO_CON_CATEGORIAS) Partial
        /// <summary>
        /// Same suffix-less pattern as the field pair above, keeping the underscores of the type
        /// name ALL_SKU_INFO_CON_CATEGORIAS.
        /// </summary>
        private ObjectQuery<ALL_SKU_INFO_CON_CATEGORIAS> _empty_aLL_SKU_INFO_CON_CATEGORIAS;
        private ObjectQuery<ALL_SKU_INFO_CON_CATEGORIAS> _aLL_SKU_INFO_CON_CATEGORIAS;
    #endregion
    
    #region ObjectQuery(VW_Movimientos_Caja) Partial
        /// <summary>
        /// The type name VW_Movimientos_Caja is kept with its underscores and a lowered first
        /// letter, and again without a Set suffix.
        /// </summary>
        private ObjectQuery<VW_Movimientos_Caja> _empty_vW_Movimientos_Caja;
        private ObjectQuery<VW_Movimientos_Caja> _vW_Movimientos_Caja;
    #endregion
    
    #region ObjectQuery(Autorizacion) Partial
        /// <summary>
        /// The Autorizacion pair also has no Set suffix, unlike most entity types in this class.
        /// </summary>
        private ObjectQuery<Autorizacion> _empty_autorizacion;
        private ObjectQuery<Autorizacion> _autorizacion;
    #endregion
    
    #region ObjectQuery(DataImportFormat) Partial
        private ObjectQuery<DataImportFormat> _empty_dataImportFormatSet;
        private ObjectQuery<DataImportFormat> _dataImportFormatSet;
    #endregion
    
    #region ObjectQuery(ConfiguracionContableEmpresa) Partial
        private ObjectQuery<ConfiguracionContableEmpresa> _empty_configuracionContableEmpresaSet;
        private ObjectQuery<ConfiguracionContableEmpresa> _configuracionContableEmpresaSet;
    #endregion
    
    #region ObjectQuery(ConfiguracionContableTarjetaCredito) Partial
        private ObjectQuery<ConfiguracionContableTarjetaCredito> _empty_configuracionContableTarjetaCreditoSet;
        private ObjectQuery<ConfiguracionContableTarjetaCredito> _configuracionContableTarjetaCreditoSet;
    #endregion
    
    #region ObjectQuery(ConfiguracionContableUnidadGestion) Partial
        private ObjectQuery<ConfiguracionContableUnidadGestion> _empty_configuracionContableUnidadGestionSet;
        private ObjectQuery<ConfiguracionContableUnidadGestion> _configuracionContableUnidadGestionSet;
    #endregion
    
    #region ObjectQuery(ImpuestoEmpresa) Partial
        private ObjectQuery<ImpuestoEmpresa> _empty_impuestoEmpresaSet;
        private ObjectQuery<ImpuestoEmpresa> _impuestoEmpresaSet;
    #endregion
    
    #region TipoMedioPagoEmpresa
        /// <summary>
        /// This region's label omits the ObjectQuery(...) Partial wording of its neighbours; labels
        /// do not compile, and the fields inside follow the usual _empty_ plus Set pattern.
        /// </summary>
        private ObjectQuery<TipoMedioPagoEmpresa> _empty_tipoMedioPagoEmpresaSet;
        private ObjectQuery<TipoMedioPagoEmpresa> _tipoMedioPagoEmpresaSet;
    #endregion
    
    #region ObjectQuery(TipoMovimientoCajaEmpresa) Partial
        private ObjectQuery<TipoMovimientoCajaEmpresa> _empty_tipoMovimientoCajaEmpresaSet;
        private ObjectQuery<TipoMovimientoCajaEmpresa> _tipoMovimientoCajaEmpresaSet;
    #endregion
    
    #region ObjectQuery(VWNotificaciones) Partial
        /// <summary>
        /// The view type VWNotificaciones keeps the Set suffix, unlike _vWFacturas and
        /// _vWFacturasCompra further down, so view-type fields do not share one naming rule.
        /// </summary>
        private ObjectQuery<VWNotificaciones> _empty_vWNotificacionesSet;
        private ObjectQuery<VWNotificaciones> _vWNotificacionesSet;
    #endregion
    
    #region ObjectQuery(Pais) Partial
        private ObjectQuery<Pais> _empty_paisSet;
        private ObjectQuery<Pais> _paisSet;
    #endregion
    
    #region ObjectQuery(IdentificacionTarjetaBanco) Partial
        private ObjectQuery<IdentificacionTarjetaBanco> _empty_identificacionTarjetaBancoSet;
        private ObjectQuery<IdentificacionTarjetaBanco> _identificacionTarjetaBancoSet;
    #endregion
    
    #region ObjectQuery(AnulacionFormulario) Partial
        private ObjectQuery<AnulacionFormulario> _empty_anulacionFormularioSet;
        private ObjectQuery<AnulacionFormulario> _anulacionFormularioSet;
    #endregion
    
    #region ObjectQuery(VWFacturas) Partial
        /// <summary>
        /// No Set suffix here; the paired fields are _empty_vWFacturas and _vWFacturas.
        /// </summary>
        private ObjectQuery<VWFacturas> _empty_vWFacturas;
        private ObjectQuery<VWFacturas> _vWFacturas;
    #endregion
    
    #region ObjectQuery(VWControlFormularios) Partial
        private ObjectQuery<VWControlFormularios> _empty_vWControlFormulariosSet;
        private ObjectQuery<VWControlFormularios> _vWControlFormulariosSet;
    #endregion
    
    #region ObjectQuery(CajaFondoFijo) Partial
        /// <summary>
        /// CajaFondoFijo has both region kinds, while Caja's own regions hold no fields.
        /// </summary>
        private ObjectQuery<CajaFondoFijo> _empty_cajaFondoFijoSet;
        private ObjectQuery<CajaFondoFijo> _cajaFondoFijoSet;
    #endregion
    
    #region ObjectQuery(CajaFondoFijo) - All
        private ObjectQuery<CajaFondoFijo> _All_cajaFondoFijoSet;
        private ObjectQuery<CajaFondoFijo> _EmptyAll_cajaFondoFijoSet;
    #endregion
    
    #region ObjectQuery(ConfiguracionContableVale) Partial
        private ObjectQuery<ConfiguracionContableVale> _empty_configuracionContableValeSet;
        private ObjectQuery<ConfiguracionContableVale> _configuracionContableValeSet;
    #endregion
    
    #region ObjectQuery(SucursalEmpleadosVar) Partial
        private ObjectQuery<SucursalEmpleadosVar> _empty_sucursalEmpleadosVarSet;
        private ObjectQuery<SucursalEmpleadosVar> _sucursalEmpleadosVarSet;
    #endregion
    
    #region ObjectQuery(ConsultaSQL) Partial
        /// <summary>
        /// ConsultaSQL, ConsultaSQLParam and ConsultaSQLView each get their own partial pair.
        /// </summary>
        private ObjectQuery<ConsultaSQL> _empty_consultaSQLSet;
        private ObjectQuery<ConsultaSQL> _consultaSQLSet;
    #endregion
    
    #region ObjectQuery(ConsultaSQLParam) Partial
        private ObjectQuery<ConsultaSQLParam> _empty_consultaSQLParamSet;
        private ObjectQuery<ConsultaSQLParam> _consultaSQLParamSet;
    #endregion
    
    #region ObjectQuery(ConsultaSQLView) Partial
        private ObjectQuery<ConsultaSQLView> _empty_consultaSQLViewSet;
        private ObjectQuery<ConsultaSQLView> _consultaSQLViewSet;
    #endregion
    
    #region ObjectQuery(CategoriaClienteRetailSucursal) Partial
        /// <summary>
        /// CategoriaClienteRetailSucursal has both region kinds, giving four fields per context.
        /// </summary>
        private ObjectQuery<CategoriaClienteRetailSucursal> _empty_categoriaClienteRetailSucursalSet;
        private ObjectQuery<CategoriaClienteRetailSucursal> _categoriaClienteRetailSucursalSet;
    #endregion
    
    #region ObjectQuery(CategoriaClienteRetailSucursal) - All
        private ObjectQuery<CategoriaClienteRetailSucursal> _All_categoriaClienteRetailSucursalSet;
        private ObjectQuery<CategoriaClienteRetailSucursal> _EmptyAll_categoriaClienteRetailSucursalSet;
    #endregion
    
    #region ObjectQuery(Promocion) Partial
        /// <summary>
        /// The four Promocion-prefixed types below each have a single partial pair;
        /// PromocionFinanciera, declared earlier, also has an All pair.
        /// </summary>
        private ObjectQuery<Promocion> _empty_promocionSet;
        private ObjectQuery<Promocion> _promocionSet;
    #endregion
    
    #region ObjectQuery(PromocionAplicada) Partial
        private ObjectQuery<PromocionAplicada> _empty_promocionAplicadaSet;
        private ObjectQuery<PromocionAplicada> _promocionAplicadaSet;
    #endregion
    
    #region ObjectQuery(PromocionEnGrupo) Partial
        private ObjectQuery<PromocionEnGrupo> _empty_promocionEnGrupoSet;
        private ObjectQuery<PromocionEnGrupo> _promocionEnGrupoSet;
    #endregion
    
    #region ObjectQuery(PromocionesGrupo) Partial
        private ObjectQuery<PromocionesGrupo> _empty_promocionesGrupoSet;
        private ObjectQuery<PromocionesGrupo> _promocionesGrupoSet;
    #endregion
    
    #region ObjectQuery(FacturaTerminoPago) Partial
        private ObjectQuery<FacturaTerminoPago> _empty_facturaTerminoPagoSet;
        private ObjectQuery<FacturaTerminoPago> _facturaTerminoPagoSet;
    #endregion
    
    #region ObjectQuery(TerminoPago) Partial
        private ObjectQuery<TerminoPago> _empty_terminoPagoSet;
        private ObjectQuery<TerminoPago> _terminoPagoSet;
    #endregion
    
    #region ObjectQuery(TerminoPagoEmpresa) Partial
        private ObjectQuery<TerminoPagoEmpresa> _empty_terminoPagoEmpresaSet;
        private ObjectQuery<TerminoPagoEmpresa> _terminoPagoEmpresaSet;
    #endregion
    
    #region ObjectQuery(CuponesConciliacion) Partial
        private ObjectQuery<CuponesConciliacion> _empty_cuponesConciliacionSet;
        private ObjectQuery<CuponesConciliacion> _cuponesConciliacionSet;
    #endregion
    
    #region ObjectQuery(CuentaCliente) Partial
        private ObjectQuery<CuentaCliente> _empty_cuentaClienteSet;
        private ObjectQuery<CuentaCliente> _cuentaClienteSet;
    #endregion
    
    #region ObjectQuery(SistemaExterno) Partial
        private ObjectQuery<SistemaExterno> _empty_sistemaExternoSet;
        private ObjectQuery<SistemaExterno> _sistemaExternoSet;
    #endregion
    
    #region ObjectQuery(MapeoCodigosSistema) Partial
        private ObjectQuery<MapeoCodigosSistema> _empty_mapeoCodigosSistemaSet;
        private ObjectQuery<MapeoCodigosSistema> _mapeoCodigosSistemaSet;
    #endregion
    
    #region ObjectQuery(CasoUsoGridView) Partial
        private ObjectQuery<CasoUsoGridView> _empty_casoUsoGridViewSet;
        private ObjectQuery<CasoUsoGridView> _casoUsoGridViewSet;
    #endregion
    
    #region ObjectQuery(RecalculoComision) Partial
        private ObjectQuery<RecalculoComision> _empty_recalculoComisionSet;
        private ObjectQuery<RecalculoComision> _recalculoComisionSet;
    #endregion
    
    #region ObjectQuery(CambioTipoEmpleado) Partial
        private ObjectQuery<CambioTipoEmpleado> _empty_cambioTipoEmpleadoSet;
        private ObjectQuery<CambioTipoEmpleado> _cambioTipoEmpleadoSet;
    #endregion
    
    #region ObjectQuery(DocumentoFormularioOtros) Partial
        /// <summary>
        /// The DocumentoFormularioOtros pair has no Set suffix, unlike the DocumentoFormulario pair
        /// declared earlier.
        /// </summary>
        private ObjectQuery<DocumentoFormularioOtros> _empty_documentoFormularioOtros;
        private ObjectQuery<DocumentoFormularioOtros> _documentoFormularioOtros;
    #endregion
    
    #region ObjectQuery(StockSucursalLimite) Partial
        private ObjectQuery<StockSucursalLimite> _empty_stockSucursalLimiteSet;
        private ObjectQuery<StockSucursalLimite> _stockSucursalLimiteSet;
    #endregion
    
    #region ObjectQuery(ReciboDocumentoPago) Partial
        private ObjectQuery<ReciboDocumentoPago> _empty_reciboDocumentoPagoSet;
        private ObjectQuery<ReciboDocumentoPago> _reciboDocumentoPagoSet;
    #endregion
    
    #region ObjectQuery(CFEData) Partial
        /// <summary>
        /// The field names use the stem cFE_DATA although the generic argument is CFEData, so the
        /// field name cannot be built mechanically from the type name.
        /// </summary>
        private ObjectQuery<CFEData> _empty_cFE_DATA;
        private ObjectQuery<CFEData> _cFE_DATA;
    #endregion
    
    #region ObjectQuery(CalendarioComercial) Partial
        /// <summary>
        /// Same case: the stem cALENDARIO_COMERCIAL is used for the generic argument
        /// CalendarioComercial.
        /// </summary>
        private ObjectQuery<CalendarioComercial> _empty_cALENDARIO_COMERCIAL;
        private ObjectQuery<CalendarioComercial> _cALENDARIO_COMERCIAL;
    #endregion
    
    #region ObjectQuery(CotizacionInterbancaria) Partial
        private ObjectQuery<CotizacionInterbancaria> _empty_cotizacionInterbancariaSet;
        private ObjectQuery<CotizacionInterbancaria> _cotizacionInterbancariaSet;
    #endregion
    
    #region ObjectQuery(PlanVentaDiaria) Partial
        private ObjectQuery<PlanVentaDiaria> _empty_planVentaDiariaSet;
        private ObjectQuery<PlanVentaDiaria> _planVentaDiariaSet;
    #endregion
    
    #region ObjectQuery(PlanVentaDiariaConfig) Partial
        private ObjectQuery<PlanVentaDiariaConfig> _empty_planVentaDiariaConfigSet;
        private ObjectQuery<PlanVentaDiariaConfig> _planVentaDiariaConfigSet;
    #endregion
    
    #region ObjectQuery(ChequeEmitido) Partial
        private ObjectQuery<ChequeEmitido> _empty_chequeEmitidoSet;
        private ObjectQuery<ChequeEmitido> _chequeEmitidoSet;
    #endregion
    
    #region ObjectQuery(ConfContableEmpresaGen) Partial
        private ObjectQuery<ConfContableEmpresaGen> _empty_confContableEmpresaGenSet;
        private ObjectQuery<ConfContableEmpresaGen> _confContableEmpresaGenSet;
    #endregion
    
    #region ObjectQuery(ReciboMedioPago) Partial
        private ObjectQuery<ReciboMedioPago> _empty_reciboMedioPagoSet;
        private ObjectQuery<ReciboMedioPago> _reciboMedioPagoSet;
    #endregion
    
    #region ObjectQuery(FacturaVencimiento) Partial
        private ObjectQuery<FacturaVencimiento> _empty_facturaVencimientoSet;
        private ObjectQuery<FacturaVencimiento> _facturaVencimientoSet;
    #endregion
    
    #region ObjectQuery(ReciboVencimientoPago) Partial
        private ObjectQuery<ReciboVencimientoPago> _empty_reciboVencimientoPagoSet;
        private ObjectQuery<ReciboVencimientoPago> _reciboVencimientoPagoSet;
    #endregion
    
    #region ObjectQuery(CuponPromo) Partial
        /// <summary>
        /// The stem cUPON_PROMO is used for the generic argument CuponPromo, again without a Set
        /// suffix.
        /// </summary>
        private ObjectQuery<CuponPromo> _empty_cUPON_PROMO;
        private ObjectQuery<CuponPromo> _cUPON_PROMO;
    #endregion
    
    #region ObjectQuery(FacturaCompraLinea) Partial
        private ObjectQuery<FacturaCompraLinea> _empty_facturaCompraLineaSet;
        private ObjectQuery<FacturaCompraLinea> _facturaCompraLineaSet;
    #endregion
    
    #region ObjectQuery(FacturaCompraMedioPago) Partial
        private ObjectQuery<FacturaCompraMedioPago> _empty_facturaCompraMedioPagoSet;
        private ObjectQuery<FacturaCompraMedioPago> _facturaCompraMedioPagoSet;
    #endregion
    
    #region ObjectQuery(FacturaCompraVencimiento) Partial
        private ObjectQuery<FacturaCompraVencimiento> _empty_facturaCompraVencimientoSet;
        private ObjectQuery<FacturaCompraVencimiento> _facturaCompraVencimientoSet;
    #endregion
    
    #region ObjectQuery(VWFacturasCompra) Partial
        /// <summary>
        /// FacturaCompra line, payment and due-date types each have their own pair, and this view
        /// type follows the suffix-less naming of _vWFacturas.
        /// </summary>
        private ObjectQuery<VWFacturasCompra> _empty_vWFacturasCompra;
        private ObjectQuery<VWFacturasCompra> _vWFacturasCompra;
    #endregion
    
    #region ObjectQuery(DocumentoDatosSecundarios) Partial
        private ObjectQuery<DocumentoDatosSecundarios> _empty_documentoDatosSecundariosSet;
        private ObjectQuery<DocumentoDatosSecundarios> _documentoDatosSecundariosSet;
    #endregion
    
    #region ObjectQuery(VWDescripcionMovimientosStock) Partial
        private ObjectQuery<VWDescripcionMovimientosStock> _empty_vWDescripcionMovimientosStockSet;
        private ObjectQuery<VWDescripcionMovimientosStock> _vWDescripcionMovimientosStockSet;
    #endregion
    
    #region ObjectQuery(SaldosCalculado) Partial
        /// <summary>
        /// The stem is plural, saldosCalculados, while the generic argument is the singular
        /// SaldosCalculado.
        /// </summary>
        private ObjectQuery<SaldosCalculado> _empty_saldosCalculadosSet;
        private ObjectQuery<SaldosCalculado> _saldosCalculadosSet;
    #endregion
    
    #region ObjectQuery(MovimientoFidelizacion) Partial
        private ObjectQuery<MovimientoFidelizacion> _empty_movimientoFidelizacionSet;
        private ObjectQuery<MovimientoFidelizacion> _movimientoFidelizacionSet;
    #endregion
    
    #region ObjectQuery(ProductoImagen) Partial
        /// <summary>
        /// The stem is productoImagenes for the singular type ProductoImagen.
        /// </summary>
        private ObjectQuery<ProductoImagen> _empty_productoImagenesSet;
        private ObjectQuery<ProductoImagen> _productoImagenesSet;
    #endregion
    
    #region ObjectQuery(CanalVenta) Partial
        /// <summary>
        /// The stem is canalesVenta for the type CanalVenta.
        /// </summary>
        private ObjectQuery<CanalVenta> _empty_canalesVentaSet;
        private ObjectQuery<CanalVenta> _canalesVentaSet;
    #endregion
    
    #region ObjectQuery(ChequeRecibido) Partial
        /// <summary>
        /// The stem is chequesRecibidos for the type ChequeRecibido, while ChequeEmitido above uses
        /// chequeEmitido unchanged.
        /// </summary>
        private ObjectQuery<ChequeRecibido> _empty_chequesRecibidosSet;
        private ObjectQuery<ChequeRecibido> _chequesRecibidosSet;
    #endregion
    
    #region ObjectQuery(VW_VENTAS_POR_DOCUMENTO) Partial
        /// <summary>
        /// This view type keeps its upper-case name with a lowered first letter and no Set suffix.
        /// </summary>
        private ObjectQuery<VW_VENTAS_POR_DOCUMENTO> _empty_vW_VENTAS_POR_DOCUMENTO;
        private ObjectQuery<VW_VENTAS_POR_DOCUMENTO> _vW_VENTAS_POR_DOCUMENTO;
    #endregion
    
    #region ObjectQuery(Archivo) Partial
        /// <summary>
        /// Archivo has both region kinds; EntidadArchivoAdjunto and TipoEntidad below have partial
        /// pairs only.
        /// </summary>
        private ObjectQuery<Archivo> _empty_archivoSet;
        private ObjectQuery<Archivo> _archivoSet;
    #endregion
    
    #region ObjectQuery(Archivo) - All
        private ObjectQuery<Archivo> _All_archivoSet;
        private ObjectQuery<Archivo> _EmptyAll_archivoSet;
    #endregion
    
    #region ObjectQuery(EntidadArchivoAdjunto) Partial
        private ObjectQuery<EntidadArchivoAdjunto> _empty_entidadArchivoAdjuntoSet;
        private ObjectQuery<EntidadArchivoAdjunto> _entidadArchivoAdjuntoSet;
    #endregion
    
    #region ObjectQuery(TipoEntidad) Partial
        private ObjectQuery<TipoEntidad> _empty_tipoEntidadSet;
        private ObjectQuery<TipoEntidad> _tipoEntidadSet;
    #endregion
    
    #region ObjectQuery(EmpleadoLimitesUG) Partial
        private ObjectQuery<EmpleadoLimitesUG> _empty_empleadoLimitesUGSet;
        private ObjectQuery<EmpleadoLimitesUG> _empleadoLimitesUGSet;
    #endregion
    
    #region ObjectQuery(OrdenWeb) Partial
        /// <summary>
        /// OrdenWeb and OrdenWebLinea each have one partial pair, separate from the Orden pairs
        /// declared earlier.
        /// </summary>
        private ObjectQuery<OrdenWeb> _empty_ordenWebSet;
        private ObjectQuery<OrdenWeb> _ordenWebSet;
    #endregion
    
    #region ObjectQuery(OrdenWebLinea) Partial
        private ObjectQuery<OrdenWebLinea> _empty_ordenWebLineaSet;
        private ObjectQuery<OrdenWebLinea> _ordenWebLineaSet;
    #endregion
    
    #region ObjectQuery(ClienteFinalRetail) Partial
        /// <summary>
        /// A new scheme starts here: the empty field is named _empty followed by the type name with
        /// no separating underscore and the first letter kept upper case, as in
        /// _emptyClienteFinalRetail.
        /// </summary>
        private ObjectQuery<ClienteFinalRetail> _emptyClienteFinalRetail;
        /// <summary>
        /// The populated field keeps the type name's capital letter, _ClienteFinalRetailSet, unlike
        /// the lower-case stems used by the earlier regions.
        /// </summary>
        private ObjectQuery<ClienteFinalRetail> _ClienteFinalRetailSet;
    #endregion
    
    #region ObjectQuery(ClienteFinalRetail) - All Borrados
        /// <summary>
        /// The Borrados region uses _Borrados and _EmptyBorrados prefixes in place of _All_ and
        /// _EmptyAll_. The populated field is listed before the empty one here, though order has no
        /// effect.
        /// </summary>
        private ObjectQuery<ClienteFinalRetail> _BorradosClienteFinalRetail;
        /// <summary>
        /// Together with the two fields above, this gives ClienteFinalRetail four independent
        /// fields per context, matching the four-field shape of the All regions under different
        /// names.
        /// </summary>
        private ObjectQuery<ClienteFinalRetail> _EmptyBorradosClienteFinalRetail;
    #endregion
    
    #region ObjectQuery(ClienteMayorista) Partial
        /// <summary>
        /// ClienteMayorista follows the same four-field Borrados scheme as ClienteFinalRetail.
        /// </summary>
        private ObjectQuery<ClienteMayorista> _emptyClienteMayorista;
        private ObjectQuery<ClienteMayorista> _ClienteMayoristaSet;
    #endregion
    
    #region ObjectQuery(ClienteMayorista) - All Borrados
        private ObjectQuery<ClienteMayorista> _BorradosClienteMayorista;
        private ObjectQuery<ClienteMayorista> _EmptyBorradosClienteMayorista;
    #endregion
    
    #region ObjectQuery(ClienteRetail) Partial
        /// <summary>
        /// ClienteRetail follows the same scheme; ClienteMayorista, ClienteRetail and
        /// ClienteFinalRetail are distinct generic arguments with no shared field.
        /// </summary>
        private ObjectQuery<ClienteRetail> _emptyClienteRetail;
        private ObjectQuery<ClienteRetail> _ClienteRetailSet;
    #endregion
    
    #region ObjectQuery(ClienteRetail) - All Borrados
        private ObjectQuery<ClienteRetail> _BorradosClienteRetail;
        private ObjectQuery<ClienteRetail> _EmptyBorradosClienteRetail;
    #endregion
    
    #region ObjectQuery(Empleado) Partial
        /// <summary>
        /// _EmpleadoSet, with an upper-case E, is a different member from _empleadoLimitesUGSet
        /// above, and C# will not treat the two names as related.
        /// </summary>
        private ObjectQuery<Empleado> _emptyEmpleado;
        private ObjectQuery<Empleado> _EmpleadoSet;
    #endregion
    
    #region ObjectQuery(Empleado) - All Borrados
        /// <summary>
        /// Empleado's Borrados pair follows the same prefixes as the other types in this group.
        /// </summary>
        private ObjectQuery<Empleado> _BorradosEmpleado;
        private ObjectQuery<Empleado> _EmptyBorradosEmpleado;
    #endregion
    
    #region ObjectQuery(Factura) Partial
        /// <summary>
        /// Factura and FacturaCompra, below, each have their own four fields; a query over one
        /// cannot be stored in the other's fields.
        /// </summary>
        private ObjectQuery<Factura> _emptyFactura;
        private ObjectQuery<Factura> _FacturaSet;
    #endregion
    
    #region ObjectQuery(Factura) - All Borrados
        private ObjectQuery<Factura> _BorradosFactura;
        private ObjectQuery<Factura> _EmptyBorradosFactura;
    #endregion
    
    #region ObjectQuery(FacturaCompra) Partial
        /// <summary>
        /// FacturaCompra uses the same four-field Borrados scheme as Factura.
        /// </summary>
        private ObjectQuery<FacturaCompra> _emptyFacturaCompra;
        private ObjectQuery<FacturaCompra> _FacturaCompraSet;
    #endregion
    
    #region ObjectQuery(FacturaCompra) - All Borrados
        private ObjectQuery<FacturaCompra> _BorradosFacturaCompra;
        private ObjectQuery<FacturaCompra> _EmptyBorradosFacturaCompra;
    #endregion
    
    #region ObjectQuery(HojaRuta) Partial
        /// <summary>
        /// HojaRuta has the same four-field layout under the Borrados scheme.
        /// </summary>
        private ObjectQuery<HojaRuta> _emptyHojaRuta;
        private ObjectQuery<HojaRuta> _HojaRutaSet;
    #endregion
    
    #region ObjectQuery(HojaRuta) - All Borrados
        private ObjectQuery<HojaRuta> _BorradosHojaRuta;
        private ObjectQuery<HojaRuta> _EmptyBorradosHojaRuta;
    #endregion
    
    #region ObjectQuery(Pedido) Partial
        /// <summary>
        /// Pedido's fields are separate from PedidoSKU's pair, declared much earlier.
        /// </summary>
        private ObjectQuery<Pedido> _emptyPedido;
        private ObjectQuery<Pedido> _PedidoSet;
    #endregion
    
    #region ObjectQuery(Pedido) - All Borrados
        private ObjectQuery<Pedido> _BorradosPedido;
        private ObjectQuery<Pedido> _EmptyBorradosPedido;
    #endregion
    
    #region ObjectQuery(Recibo) Partial
        /// <summary>
        /// Recibo's four fields are separate from the pairs for ReciboDocumentoPago,
        /// ReciboMedioPago and ReciboVencimientoPago.
        /// </summary>
        private ObjectQuery<Recibo> _emptyRecibo;
        private ObjectQuery<Recibo> _ReciboSet;
    #endregion
    
    #region ObjectQuery(Recibo) - All Borrados
        private ObjectQuery<Recibo> _BorradosRecibo;
        private ObjectQuery<Recibo> _EmptyBorradosRecibo;
    #endregion
    
    #region ObjectQuery(Remito) Partial
        /// <summary>
        /// Remito's fields are separate from the RemitoLinea and RemitoLineaUF pairs.
        /// </summary>
        private ObjectQuery<Remito> _emptyRemito;
        private ObjectQuery<Remito> _RemitoSet;
    #endregion
    
    #region ObjectQuery(Remito) - All Borrados
        private ObjectQuery<Remito> _BorradosRemito;
        private ObjectQuery<Remito> _EmptyBorradosRemito;
    #endregion
    
    #region ObjectQuery(Vale) Partial
        private ObjectQuery<Vale> _emptyVale;
        private ObjectQuery<Vale> _ValeSet;
    #endregion
    
    #region ObjectQuery(Vale) - All Borrados
        /// <summary>
        /// Last of the Borrados pairs; Vale, like the other types in this group, ends up with four
        /// independent fields per context.
        /// </summary>
        private ObjectQuery<Vale> _BorradosVale;
        private ObjectQuery<Vale> _EmptyBorradosVale;
    #endregion
    
    ///////////////////////////////////////////////////////////////////////////////////
    //////////////////////// Database Config Params ///////////////////////////////////
    ///////////////////////////////////////////////////////////////////////////////////
    
    public const string CONFIG_DB_PARAM_ES_SUCURSAL = "ES_SUCURSAL";
    /// <summary>
    /// Constants in C# are implicitly static, so callers use
    /// MileLioEntities.CONFIG_DB_PARAM_SUCURSAL without a context instance. Their values also work
    /// as switch case labels and attribute arguments. This value, "ID_SUCURSAL", does not repeat
    /// the constant's name, so searching by value and by name finds different text.
    /// </summary>
    public const string CONFIG_DB_PARAM_SUCURSAL = "ID_SUCURSAL";
    /// <summary>
    /// The value equals the part of the constant name after CONFIG_DB_PARAM_.
    /// </summary>
    public const string CONFIG_DB_PARAM_PUBLICATION_NAME = "PUBLICATION_NAME";
    /// <summary>
    /// As with the publication name above, the value is the suffix of the constant name.
    /// </summary>
    public const string CONFIG_DB_PARAM_PUBLISHER_SERVER_NAME = "PUBLISHER_SERVER_NAME";
    /// <summary>
    /// The value again matches the constant name's suffix, PUBLISHER_DB.
    /// </summary>
    public const string CONFIG_DB_PARAM_PUBLISHER_DB = "PUBLISHER_DB";
    /// <summary>
    /// The value "RESET_EMPLEADOS_LIMIT" shares no wording with the constant name, so the two must
    /// be looked up separately when tracing where the key is read or written.
    /// </summary>
    public const string CONFIG_DB_PARAM_FECHA_REESTABLECER_LIMITES_EMPLEADOS = "RESET_EMPLEADOS_LIMIT";
    /// <summary>
    /// The value "MEMORIA_FISCAL_ENVIO_MAIL" keeps only part of the constant name; the MINIMO part
    /// appears in the name alone.
    /// </summary>
    public const string CONFIG_DB_PARAM_MINIMO_MEMORIA_FISCAL_ENVIO_MAIL = "MEMORIA_FISCAL_ENVIO_MAIL";
    /// <summary>
    /// The value drops the SCRIPT part of the constant name.
    /// </summary>
    public const string CONFIG_DB_PARAM_POSTSNAPSHOT_SCRIPT_EJECUTADO = "POSTSNAPSHOT_EJECUTADO";
    /// <summary>
    /// The value "CATEGORIAS_TABLES_LAST_EXEC" reorders and renames the parts of the constant name.
    /// </summary>
    public const string CONFIG_DB_PARAM_ULTIMA_REGENERACION_CATEGORIAS_TABLES = "CATEGORIAS_TABLES_LAST_EXEC";
    /// <summary>
    /// The value "INDEXES_LAST_REBUILD" is in English while the constant name is in Spanish, so the
    /// two do not share a common substring.
    /// </summary>
    public const string CONFIG_DB_PARAM_ULTIMA_REGENERACION_INDICES = "INDEXES_LAST_REBUILD";
    /// <summary>
    /// This constant has no PARAM segment in its name, unlike the rest of this group, though it is
    /// declared with them.
    /// </summary>
    public const string CONFIG_DB_ULTIMO_MOV_EN_SERVER = "ULTIMO_MOV_EN_SERVER ";
    
    
    ///////////////////////////////////////////////////////////////////////////////////
    //////////////////////// Propiedad Sucursal Params ////////////////////////////////
    ///////////////////////////////////////////////////////////////////////////////////
    
    public const string PROPIEDAD_SUCURSAL_MAPEO_IMPRESORAS = "PROPIEDAD_SUCURSAL_MAPEO_IMPRESORAS";
    /// <summary>
    /// In this group each value repeats its constant name character for character, so a key found
    /// in stored data leads straight back to the constant of the same name.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_APP_VERSION = "PROPIEDAD_SUCURSAL_APP_VERSION";
    /// <summary>
    /// Same rule as the other branch property keys: value and name are identical.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_APP_SALES_HABILITADA = "PROPIEDAD_SUCURSAL_APP_SALES_HABILITADA";
    /// <summary>
    /// Identical value and name, like its neighbours.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_APP_MANAGER_HABILITADA = "PROPIEDAD_SUCURSAL_APP_MANAGER_HABILITADA";
    /// <summary>
    /// Value and name are identical, as in the rest of this group.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_CAN_UPDATE_SALES = "PROPIEDAD_SUCURSAL_CAN_UPDATE_SALES";
    /// <summary>
    /// Value and name are identical, matching the sales key above.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_CAN_UPDATE_MANAGER = "PROPIEDAD_SUCURSAL_CAN_UPDATE_MANAGER";
    /// <summary>
    /// The value repeats the constant name exactly, so any stored property keyed under it must use
    /// this exact spelling to match.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_DESCUENTO_FACTURA_DEAFULT = "PROPIEDAD_SUCURSAL_DESCUENTO_FACTURA_DEAFULT";
    /// <summary>
    /// Value and name are identical, as in the rest of this group.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_MODULO_COMPRAS_HABILITADO = "PROPIEDAD_SUCURSAL_MODULO_COMPRAS_HABILITADO";
    /// <summary>
    /// Last branch property key; its value is identical to its name, like the rest of this group.
    /// </summary>
    public const string PROPIEDAD_SUCURSAL_MODULO_OMS_HABILITADO = "PROPIEDAD_SUCURSAL_MODULO_OMS_HABILITADO";
    }
}
