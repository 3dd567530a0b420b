/*
 * Supplies Entity Framework mapping views for seven store-side entity sets, Producto through
 * Proveedor, as Entity SQL text. Each private GetViewN method returns a pair. The key names a set
 * in IPointModelStoreContainer, and the value is a query that reads one set of IPointEntities,
 * renames every conceptual property to a store-side alias, and builds the matching
 * IPointModel.Store type from those aliases. The methods share no state and need no call order,
 * and each one builds its string again on every call. Longer queries go through a StringBuilder
 * given a starting capacity, while shorter ones return the verbatim literal directly; the pair has
 * the same shape either way.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Collections.Generic;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
    	/// <summary>
    	/// Builds the view that turns every entity in ProductoSet into a store-level Producto row.
    	/// There is no WHERE or join, so each conceptual product becomes exactly one store row.
    	/// </summary>
    	private KeyValuePair<string, string> GetView114()
    	{
    		// The number passed in is only the builder's initial capacity. If the query text is
    		// edited to be longer, the builder grows on its own, so this value affects allocation
    		// and never correctness.
    		System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(4246);
    		// The inner SELECT renames each conceptual property, such as CodigoOrigen, to a
    		// store-side alias. The outer constructor then takes those aliases by position, so the
    		// argument order must match the property order of IPointModel.Store.Producto. For
    		// example, T.Nombre becomes Producto_Nombre and is passed as the ninth of the 45
    		// constructor arguments. Aliases that contain a dot are wrapped in brackets because a
    		// bare dot would be read as member access. Aliases without a dot, such as
    		// Producto_Peso, can appear unescaped.
    		queryBuilder.Append(@"
    SELECT VALUE -- Constructing Producto
        [IPointModel.Store.Producto](T1.[Producto.ID_Producto], T1.[Producto.Codigo_Origen], T1.[Producto.Codigo_Interno], T1.[Producto.Datos_Tecnicos], T1.Producto_Descripcion, T1.[Producto.Descripcion_Abreviada], T1.[Producto.Descripcion_Origen], T1.[Producto.Descripcion_Completa], T1.Producto_Nombre, T1.Producto_Peso, T1.[Producto.Requiere_Talle], T1.[Producto.Cambiar_Desc], T1.[Producto.Cambiar_Precio], T1.[Producto.Usa_Lote], T1.[Producto.Stock_A_Nivel_Producto], T1.[Producto.Contabiliza_Stock_Defecto], T1.Producto_Temporalidad, T1.[Producto.ID_Producto_Sustituto], T1.[Producto.ID_Talleria_Producto], T1.[Producto.ID_Temporada], T1.[Producto.ID_Tipo_Producto], T1.[Producto.ID_Unidad_Gestion], T1.[Producto.ID_Unidad_Medida], T1.[Producto.ID_Unidad_Vta_Defecto], T1.[Producto.ID_Unidad_Stock_Defecto], T1.[Producto.ID_Imagen_Principal], T1.[Producto.ID_Curva_Talles], T1.[Producto.Temporada_A_Nivel_Producto], T1.[Producto.Usr_Creacion], T1.[Producto.Fecha_Creacion], T1.[Producto.Usr_Modificacion], T1.[Producto.Fecha_Modificacion], T1.[Producto.Row_Version], T1.Producto_Dato1, T1.Producto_Dato2, T1.Producto_Dato3, T1.Producto_Dato4, T1.Producto_Dato5, T1.Producto_Dato6, T1.Producto_Borrado, T1.[Producto.Codigo_GTIN_EFACTURA], T1.[Producto.Habilitado_Canales_Web], T1.[Producto.URL_VIDEO], T1.[Producto.Rubro_Interfaz_Shopping], T1.[Producto.Estadistica_Reportes])
    FROM (
        SELECT 
            T.IDProducto AS [Producto.ID_Producto], 
            T.CodigoOrigen AS [Producto.Codigo_Origen], 
            T.CodigoInterno AS [Producto.Codigo_Interno], 
            T.DatosTecnicos AS [Producto.Datos_Tecnicos], 
            T.Descripcion AS Producto_Descripcion, 
            T.DescripcionAbreviada AS [Producto.Descripcion_Abreviada], 
            T.DescripcionOrigen AS [Producto.Descripcion_Origen], 
            T.DescripcionCompleta AS [Producto.Descripcion_Completa], 
            T.Nombre AS Producto_Nombre, 
            T.Peso AS Producto_Peso, 
            T.RequiereTalle AS [Producto.Requiere_Talle], 
            T.CambiarDescripcion AS [Producto.Cambiar_Desc], 
            T.CambiarPrecio AS [Producto.Cambiar_Precio], 
            T.UsaLote AS [Producto.Usa_Lote], 
            T.StockANivelProducto AS [Producto.Stock_A_Nivel_Producto], 
            T.ContabilizaStockDefecto AS [Producto.Contabiliza_Stock_Defecto], 
            T.tTemporalidad AS Producto_Temporalidad, 
            T.IDProductoSustituto AS [Producto.ID_Producto_Sustituto], 
            T.IDTalleria AS [Producto.ID_Talleria_Producto], 
            T.IDTemporada AS [Producto.ID_Temporada], 
            T.IDTipoProducto AS [Producto.ID_Tipo_Producto], 
            T.IDUnidadGestion AS [Producto.ID_Unidad_Gestion], 
            T.IDUnidadMedida AS [Producto.ID_Unidad_Medida], 
            T.IDUnidadVtaDefecto AS [Producto.ID_Unidad_Vta_Defecto], 
            T.IDUnidadStockDefecto AS [Producto.ID_Unidad_Stock_Defecto], 
            T.IDImagenPrincipal AS [Producto.ID_Imagen_Principal], 
            T.IDCurvaTalles AS [Producto.ID_Curva_Talles], 
            T.TemporadaANivelProducto AS [Producto.Temporada_A_Nivel_Producto], 
            T.UsrCreacion AS [Producto.Usr_Creacion], 
            T.FechaCreacion AS [Producto.Fecha_Creacion], 
            T.UsrModificacion AS [Producto.Usr_Modificacion], 
            T.FechaModificacion AS [Producto.Fecha_Modificacion], 
            T.RowVersion AS [Producto.Row_Version], 
            T.Dato1 AS Producto_Dato1, 
            T.Dato2 AS Producto_Dato2, 
            T.Dato3 AS Producto_Dato3, 
            T.Dato4 AS Producto_Dato4, 
            T.Dato5 AS Producto_Dato5, 
            T.Dato6 AS Producto_Dato6, 
            T.Borrado AS Producto_Borrado, 
            T.CodigoGTINEFactura AS [Producto.Codigo_GTIN_EFACTURA], 
            T.HabilitadoCanalesWeb AS [Producto.Habilitado_Canales_Web], 
            T.URLVideo AS [Producto.URL_VIDEO], 
            T.RubroInterfazShopping AS [Producto.Rubro_Interfaz_Shopping], 
            T.EstadisticaReportes AS [Producto.Estadistica_Reportes], 
            True AS _from0
        FROM IPointEntities.ProductoSet AS T
    ) AS T1");
    		// The key must be the container-qualified store set name exactly as written, since the
    		// pair ties this query text to that set. ToString turns the single appended literal
    		// into the query string.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Producto", queryBuilder.ToString());
    	}
    	
    	/// <summary>
    	/// Produces the view for the Producto_Empresa store set, reading ProductoEmpresaSet with no
    	/// filter. Its row links a product to a company, and it also carries supplier, tax, cost
    	/// and ledger-account identifiers.
    	/// </summary>
    	private KeyValuePair<string, string> GetView115()
    	{
    		// The initial capacity only presizes the builder for the single Append below; text
    		// longer than this still works because the builder expands.
    		System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(4655);
    		// Several conceptual names differ from their store aliases by more than underscores,
    		// so a rename has to be made in the inner SELECT. For example, TagOn maps to TAG_ON,
    		// CostoNivelProducto maps to Costo_A_Nivel_Producto, and
    		// PrecioCompetenciaNivelProducto maps to Precio_Comp_Nivel_Prod. The outer list passes
    		// 42 values positionally, so an alias added inside must also be added outside at the
    		// right position, or the constructor receives the wrong column.
    		queryBuilder.Append(@"
    SELECT VALUE -- Constructing Producto_Empresa
        [IPointModel.Store.Producto_Empresa](T1.[Producto_Empresa.ID_Producto_Empresa], T1.[Producto_Empresa.A_Liquidar], T1.[Producto_Empresa.Es_Saldo], T1.[Producto_Empresa.Edad_Requerida_VTA], T1.[Producto_Empresa.Saldo_Nivel_Producto], T1.[Producto_Empresa.Habilitado_Venta], T1.[Producto_Empresa.Importado], T1.[Producto_Empresa.TAG_ON], T1.[Producto_Empresa.Nota_Vendedor], T1.[Producto_Empresa.Nota_Cliente], T1.[Producto_Empresa.Costo_A_Nivel_Producto], T1.[Producto_Empresa.Precio_Comp_Nivel_Prod], T1.[Producto_Empresa.Precio_Prov_Nivel_Prod], T1.[Producto_Empresa.Garantia_Dias], T1.[Producto_Empresa.ID_Producto], T1.[Producto_Empresa.ID_Cuenta_Contable_Stock], T1.[Producto_Empresa.ID_Cuenta_Contable_Ventas], T1.[Producto_Empresa.ID_Empresa], T1.[Producto_Empresa.ID_Impuesto], T1.[Producto_Empresa.ID_Costo], T1.[Producto_Empresa.MARKUP_OBJETIVO], T1.[Producto_Empresa.Fecha_Inicial_Pedidos], T1.[Producto_Empresa.Fecha_Final_Pedidos], T1.[Producto_Empresa.Activo], T1.[Producto_Empresa.ACTIVE_FOR_REPLICATION], T1.[Producto_Empresa.Usr_Creacion], T1.[Producto_Empresa.Fecha_Creacion], T1.[Producto_Empresa.Usr_Modificacion], T1.[Producto_Empresa.Fecha_Modificacion], T1.[Producto_Empresa.Row_Version], T1.[Producto_Empresa.Dato1], T1.[Producto_Empresa.Dato2], T1.[Producto_Empresa.Dato3], T1.[Producto_Empresa.Dato4], T1.[Producto_Empresa.Dato5], T1.[Producto_Empresa.Dato6], T1.[Producto_Empresa.Borrado], T1.[Producto_Empresa.ID_PROVEEDOR], T1.[Producto_Empresa.Fecha_Inicio_Venta], T1.[Producto_Empresa.ID_Cuenta_Contable_Dto_Ventas], T1.[Producto_Empresa.Stock_Minimo], T1.[Producto_Empresa.ID_Impuesto_Interno])
    FROM (
        SELECT 
            T.IDProductoEmpresa AS [Producto_Empresa.ID_Producto_Empresa], 
            T.ALiquidar AS [Producto_Empresa.A_Liquidar], 
            T.EsSaldo AS [Producto_Empresa.Es_Saldo], 
            T.EdadRequeridaVTA AS [Producto_Empresa.Edad_Requerida_VTA], 
            T.SaldoNivelProducto AS [Producto_Empresa.Saldo_Nivel_Producto], 
            T.HabilitadoVenta AS [Producto_Empresa.Habilitado_Venta], 
            T.Importado AS [Producto_Empresa.Importado], 
            T.TagOn AS [Producto_Empresa.TAG_ON], 
            T.NotaVendedor AS [Producto_Empresa.Nota_Vendedor], 
            T.NotaCliente AS [Producto_Empresa.Nota_Cliente], 
            T.CostoNivelProducto AS [Producto_Empresa.Costo_A_Nivel_Producto], 
            T.PrecioCompetenciaNivelProducto AS [Producto_Empresa.Precio_Comp_Nivel_Prod], 
            T.PrecioProveedorNivelProducto AS [Producto_Empresa.Precio_Prov_Nivel_Prod], 
            T.GarantiaDias AS [Producto_Empresa.Garantia_Dias], 
            T.IDProducto AS [Producto_Empresa.ID_Producto], 
            T.IDCuentaContableStock AS [Producto_Empresa.ID_Cuenta_Contable_Stock], 
            T.IDCuentaContableVentas AS [Producto_Empresa.ID_Cuenta_Contable_Ventas], 
            T.IDEmpresa AS [Producto_Empresa.ID_Empresa], 
            T.IDImpuesto AS [Producto_Empresa.ID_Impuesto], 
            T.IDCosto AS [Producto_Empresa.ID_Costo], 
            T.MarkupObjetivo AS [Producto_Empresa.MARKUP_OBJETIVO], 
            T.FechaInicialPedidos AS [Producto_Empresa.Fecha_Inicial_Pedidos], 
            T.FechaFinalPedidos AS [Producto_Empresa.Fecha_Final_Pedidos], 
            T.Activo AS [Producto_Empresa.Activo], 
            T.ActiveForReplication AS [Producto_Empresa.ACTIVE_FOR_REPLICATION], 
            T.UsrCreacion AS [Producto_Empresa.Usr_Creacion], 
            T.FechaCreacion AS [Producto_Empresa.Fecha_Creacion], 
            T.UsrModificacion AS [Producto_Empresa.Usr_Modificacion], 
            T.FechaModificacion AS [Producto_Empresa.Fecha_Modificacion], 
            T.RowVersion AS [Producto_Empresa.Row_Version], 
            T.Dato1 AS [Producto_Empresa.Dato1], 
            T.Dato2 AS [Producto_Empresa.Dato2], 
            T.Dato3 AS [Producto_Empresa.Dato3], 
            T.Dato4 AS [Producto_Empresa.Dato4], 
            T.Dato5 AS [Producto_Empresa.Dato5], 
            T.Dato6 AS [Producto_Empresa.Dato6], 
            T.Borrado AS [Producto_Empresa.Borrado], 
            T.IDProveedor AS [Producto_Empresa.ID_PROVEEDOR], 
            T.FechaInicioVenta AS [Producto_Empresa.Fecha_Inicio_Venta], 
            T.IDCuentaContableDtoVentas AS [Producto_Empresa.ID_Cuenta_Contable_Dto_Ventas], 
            T.StockMinimo AS [Producto_Empresa.Stock_Minimo], 
            T.IDImpuestoInterno AS [Producto_Empresa.ID_Impuesto_Interno], 
            True AS _from0
        FROM IPointEntities.ProductoEmpresaSet AS T
    ) AS T1");
    		// Pairs the Producto_Empresa store set name with the finished query; the key spells
    		// the set with an underscore while the conceptual source is ProductoEmpresaSet.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Empresa", queryBuilder.ToString());
    	}
    	
    	/// <summary>
    	/// Produces the view for Producto_Relacionado from ProductoRelacionadoSet, one store row
    	/// per related-product entity. The query is short, so the literal is returned without a
    	/// builder.
    	/// </summary>
    	private KeyValuePair<string, string> GetView116()
    	{
    		// The conceptual pair IDProductoOrigen and IDProductoDestino becomes the store columns
    		// ID_Producto_1 and ID_Producto_2 in that order. Swapping the two inner lines without
    		// swapping the constructor arguments would reverse every relation's direction. The
    		// constructor takes eight values, all bracket-escaped because every alias here carries
    		// the set-name prefix and a dot.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Relacionado", @"
    SELECT VALUE -- Constructing Producto_Relacionado
        [IPointModel.Store.Producto_Relacionado](T1.[Producto_Relacionado.ID_Producto_1], T1.[Producto_Relacionado.ID_Producto_2], T1.[Producto_Relacionado.Descripcion], T1.[Producto_Relacionado.Usr_Creacion], T1.[Producto_Relacionado.Fecha_Creacion], T1.[Producto_Relacionado.Usr_Modificacion], T1.[Producto_Relacionado.Fecha_Modificacion], T1.[Producto_Relacionado.Row_Version])
    FROM (
        SELECT 
            T.IDProductoOrigen AS [Producto_Relacionado.ID_Producto_1], 
            T.IDProductoDestino AS [Producto_Relacionado.ID_Producto_2], 
            T.Descripcion AS [Producto_Relacionado.Descripcion], 
            T.UsrCreacion AS [Producto_Relacionado.Usr_Creacion], 
            T.FechaCreacion AS [Producto_Relacionado.Fecha_Creacion], 
            T.UsrModificacion AS [Producto_Relacionado.Usr_Modificacion], 
            T.FechaModificacion AS [Producto_Relacionado.Fecha_Modificacion], 
            T.RowVersion AS [Producto_Relacionado.Row_Version], 
            True AS _from0
        FROM IPointEntities.ProductoRelacionadoSet AS T
    ) AS T1");
    	}
    	
    	/// <summary>
    	/// Produces the view for Producto_Restriccion from ProductoRestriccionSet, returning the
    	/// query literal directly because no concatenation is needed.
    	/// </summary>
    	private KeyValuePair<string, string> GetView117()
    	{
    		// Each restriction row carries its own identifier plus a product, branch and client
    		// identifier, followed by the usual audit columns. The nine inner aliases and the nine
    		// constructor arguments line up one to one, so IDSucursal, the third column read, is
    		// the third value passed.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Producto_Restriccion", @"
    SELECT VALUE -- Constructing Producto_Restriccion
        [IPointModel.Store.Producto_Restriccion](T1.[Producto_Restriccion.ID_Prod_Restriccion], T1.[Producto_Restriccion.ID_Producto], T1.[Producto_Restriccion.ID_Sucursal], T1.[Producto_Restriccion.ID_Cliente], T1.[Producto_Restriccion.Usr_Creacion], T1.[Producto_Restriccion.Fecha_Creacion], T1.[Producto_Restriccion.Usr_Modificacion], T1.[Producto_Restriccion.Fecha_Modificacion], T1.[Producto_Restriccion.Row_Version])
    FROM (
        SELECT 
            T.IDProdRestriccion AS [Producto_Restriccion.ID_Prod_Restriccion], 
            T.IDProducto AS [Producto_Restriccion.ID_Producto], 
            T.IDSucursal AS [Producto_Restriccion.ID_Sucursal], 
            T.IDCliente AS [Producto_Restriccion.ID_Cliente], 
            T.UsrCreacion AS [Producto_Restriccion.Usr_Creacion], 
            T.FechaCreacion AS [Producto_Restriccion.Fecha_Creacion], 
            T.UsrModificacion AS [Producto_Restriccion.Usr_Modificacion], 
            T.FechaModificacion AS [Producto_Restriccion.Fecha_Modificacion], 
            T.RowVersion AS [Producto_Restriccion.Row_Version], 
            True AS _from0
        FROM IPointEntities.ProductoRestriccionSet AS T
    ) AS T1");
    	}
    	
    	/// <summary>
    	/// Produces the view for Promocion_Financiera, one store row for each entity in
    	/// PromocionFinancieraSet. The query is long enough to go through a presized StringBuilder.
    	/// </summary>
    	private KeyValuePair<string, string> GetView118()
    	{
    		// Capacity hint for the one Append below; it sets no limit on the query length.
    		System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(4113);
    		// The seven Disponible flags, from Domingo to Sabado, are passed as seven consecutive
    		// arguments starting at the twelfth position. They are followed by ImporteDesde and
    		// ImporteHasta as the nineteenth and twentieth. Percentage names are shortened on the
    		// store side, so PorcentajeInteresAbsorcionBanco becomes Ptaje_Interes_Abs_Banco. The
    		// misspelt PorcentajeAbosrcionPromo appears the same way on both sides and must be
    		// kept as is, or the property or column lookup fails. The constructor receives 34
    		// values, ending with Nombre and Tope_Reintegro.
    		queryBuilder.Append(@"
    SELECT VALUE -- Constructing Promocion_Financiera
        [IPointModel.Store.Promocion_Financiera](T1.[Promocion_Financiera.ID_Promocion_Financiera], T1.[Promocion_Financiera.ID_Plan_Pagos], T1.[Promocion_Financiera.ID_Banco], T1.[Promocion_Financiera.Dias_Para_Cobro], T1.[Promocion_Financiera.Ptaje_Interes_Abs_Banco], T1.[Promocion_Financiera.Ptaje_Interes_Abs_Empresa], T1.[Promocion_Financiera.Vigencia_Desde], T1.[Promocion_Financiera.Vigencia_Hasta], T1.[Promocion_Financiera.Dcto_En_Factura], T1.[Promocion_Financiera.Dcto_Estado_Cuenta], T1.[Promocion_Financiera.Ptaje_Abosrcion_Promo], T1.[Promocion_Financiera.Disponible_Domingo], T1.[Promocion_Financiera.Disponible_Lunes], T1.[Promocion_Financiera.Disponible_Martes], T1.[Promocion_Financiera.Disponible_Miercoles], T1.[Promocion_Financiera.Disponible_Jueves], T1.[Promocion_Financiera.Disponible_Viernes], T1.[Promocion_Financiera.Disponible_Sabado], T1.[Promocion_Financiera.Importe_Desde], T1.[Promocion_Financiera.Importe_Hasta], T1.[Promocion_Financiera.Usr_Creacion], T1.[Promocion_Financiera.Fecha_Creacion], T1.[Promocion_Financiera.Usr_Modificacion], T1.[Promocion_Financiera.Fecha_Modificacion], T1.[Promocion_Financiera.Row_Version], T1.[Promocion_Financiera.Dato1], T1.[Promocion_Financiera.Dato2], T1.[Promocion_Financiera.Dato3], T1.[Promocion_Financiera.Dato4], T1.[Promocion_Financiera.Dato5], T1.[Promocion_Financiera.Dato6], T1.[Promocion_Financiera.Borrado], T1.[Promocion_Financiera.Nombre], T1.[Promocion_Financiera.Tope_Reintegro])
    FROM (
        SELECT 
            T.IDPromocionFinanciera AS [Promocion_Financiera.ID_Promocion_Financiera], 
            T.IDPlanPagos AS [Promocion_Financiera.ID_Plan_Pagos], 
            T.IDBanco AS [Promocion_Financiera.ID_Banco], 
            T.DiasParaCobro AS [Promocion_Financiera.Dias_Para_Cobro], 
            T.PorcentajeInteresAbsorcionBanco AS [Promocion_Financiera.Ptaje_Interes_Abs_Banco], 
            T.PorcentajeInteresAbsorcionEmpresa AS [Promocion_Financiera.Ptaje_Interes_Abs_Empresa], 
            T.VigenciaDesde AS [Promocion_Financiera.Vigencia_Desde], 
            T.VigenciaHasta AS [Promocion_Financiera.Vigencia_Hasta], 
            T.DescuentoEnFactura AS [Promocion_Financiera.Dcto_En_Factura], 
            T.DescuentoEstadoCuenta AS [Promocion_Financiera.Dcto_Estado_Cuenta], 
            T.PorcentajeAbosrcionPromo AS [Promocion_Financiera.Ptaje_Abosrcion_Promo], 
            T.DisponibleDomingo AS [Promocion_Financiera.Disponible_Domingo], 
            T.DisponibleLunes AS [Promocion_Financiera.Disponible_Lunes], 
            T.DisponibleMartes AS [Promocion_Financiera.Disponible_Martes], 
            T.DisponibleMiercoles AS [Promocion_Financiera.Disponible_Miercoles], 
            T.DisponibleJueves AS [Promocion_Financiera.Disponible_Jueves], 
            T.DisponibleViernes AS [Promocion_Financiera.Disponible_Viernes], 
            T.DisponibleSabado AS [Promocion_Financiera.Disponible_Sabado], 
            T.ImporteDesde AS [Promocion_Financiera.Importe_Desde], 
            T.ImporteHasta AS [Promocion_Financiera.Importe_Hasta], 
            T.UsrCreacion AS [Promocion_Financiera.Usr_Creacion], 
            T.FechaCreacion AS [Promocion_Financiera.Fecha_Creacion], 
            T.UsrModificacion AS [Promocion_Financiera.Usr_Modificacion], 
            T.FechaModificacion AS [Promocion_Financiera.Fecha_Modificacion], 
            T.RowVersion AS [Promocion_Financiera.Row_Version], 
            T.Dato1 AS [Promocion_Financiera.Dato1], 
            T.Dato2 AS [Promocion_Financiera.Dato2], 
            T.Dato3 AS [Promocion_Financiera.Dato3], 
            T.Dato4 AS [Promocion_Financiera.Dato4], 
            T.Dato5 AS [Promocion_Financiera.Dato5], 
            T.Dato6 AS [Promocion_Financiera.Dato6], 
            T.Borrado AS [Promocion_Financiera.Borrado], 
            T.Nombre AS [Promocion_Financiera.Nombre], 
            T.TopeReintegro AS [Promocion_Financiera.Tope_Reintegro], 
            True AS _from0
        FROM IPointEntities.PromocionFinancieraSet AS T
    ) AS T1");
    		// Returns the store set name for financial promotions together with the assembled
    		// query text.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Promocion_Financiera", queryBuilder.ToString());
    	}
    	
    	/// <summary>
    	/// Produces the view for Propiedad_Producto from PropiedadProductoSet, returning the
    	/// literal directly.
    	/// </summary>
    	private KeyValuePair<string, string> GetView119()
    	{
    		// Unlike the neighbouring views, this one has no Borrado column. It maps fourteen
    		// properties: identifier, Nombre, Valor, the five audit fields and Dato1 through
    		// Dato6. Adding a column means touching both the inner alias list and the outer
    		// positional argument list.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Propiedad_Producto", @"
    SELECT VALUE -- Constructing Propiedad_Producto
        [IPointModel.Store.Propiedad_Producto](T1.[Propiedad_Producto.ID_Propiedad_Producto], T1.[Propiedad_Producto.Nombre], T1.[Propiedad_Producto.Valor], T1.[Propiedad_Producto.Usr_Creacion], T1.[Propiedad_Producto.Fecha_Creacion], T1.[Propiedad_Producto.Usr_Modificacion], T1.[Propiedad_Producto.Fecha_Modificacion], T1.[Propiedad_Producto.Row_Version], T1.[Propiedad_Producto.Dato1], T1.[Propiedad_Producto.Dato2], T1.[Propiedad_Producto.Dato3], T1.[Propiedad_Producto.Dato4], T1.[Propiedad_Producto.Dato5], T1.[Propiedad_Producto.Dato6])
    FROM (
        SELECT 
            T.IDPropiedadProducto AS [Propiedad_Producto.ID_Propiedad_Producto], 
            T.Nombre AS [Propiedad_Producto.Nombre], 
            T.Valor AS [Propiedad_Producto.Valor], 
            T.UsrCreacion AS [Propiedad_Producto.Usr_Creacion], 
            T.FechaCreacion AS [Propiedad_Producto.Fecha_Creacion], 
            T.UsrModificacion AS [Propiedad_Producto.Usr_Modificacion], 
            T.FechaModificacion AS [Propiedad_Producto.Fecha_Modificacion], 
            T.RowVersion AS [Propiedad_Producto.Row_Version], 
            T.Dato1 AS [Propiedad_Producto.Dato1], 
            T.Dato2 AS [Propiedad_Producto.Dato2], 
            T.Dato3 AS [Propiedad_Producto.Dato3], 
            T.Dato4 AS [Propiedad_Producto.Dato4], 
            T.Dato5 AS [Propiedad_Producto.Dato5], 
            T.Dato6 AS [Propiedad_Producto.Dato6], 
            True AS _from0
        FROM IPointEntities.PropiedadProductoSet AS T
    ) AS T1");
    	}
    	
    	/// <summary>
    	/// Produces the view for the Proveedor store set, mapping each ProveedorSet entity to one
    	/// store row through a presized builder.
    	/// </summary>
    	private KeyValuePair<string, string> GetView120()
    	{
    		// Initial capacity for the builder; exceeding it only causes a reallocation.
    		System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder(2214);
    		// Proveedor mixes two alias styles. Names that collide with common column names get an
    		// underscore prefix, as in Proveedor_Nombre and Proveedor_Email, while the rest use
    		// bracketed dotted names such as [Proveedor.Razon_Social]. Whichever spelling the
    		// inner SELECT uses, the outer argument list must repeat it exactly. The constructor
    		// takes 26 values, from ID_Proveedor first to ID_Empresa last.
    		queryBuilder.Append(@"
    SELECT VALUE -- Constructing Proveedor
        [IPointModel.Store.Proveedor](T1.[Proveedor.ID_Proveedor], T1.Proveedor_Nombre, T1.Proveedor_Codigo, T1.[Proveedor.Num_Reg_Impositivo], T1.[Proveedor.ID_Datos_Empresa], T1.[Proveedor.Usr_Creacion], T1.[Proveedor.Fecha_Creacion], T1.[Proveedor.Usr_Modificacion], T1.[Proveedor.Fecha_Modificacion], T1.[Proveedor.Row_Version], T1.Proveedor_Dato1, T1.Proveedor_Dato2, T1.Proveedor_Dato3, T1.Proveedor_Dato4, T1.Proveedor_Dato5, T1.Proveedor_Dato6, T1.Proveedor_Borrado, T1.Proveedor_Email, T1.Proveedor_Notas, T1.[Proveedor.Razon_Social], T1.Proveedor_Telefono1, T1.Proveedor_Telefono2, T1.Proveedor_Fax, T1.[Proveedor.Nro_Contabilidad], T1.[Proveedor.Es_Proveedor_Plaza], T1.[Proveedor.ID_Empresa])
    FROM (
        SELECT 
            T.IDProveedor AS [Proveedor.ID_Proveedor], 
            T.Nombre AS Proveedor_Nombre, 
            T.Codigo AS Proveedor_Codigo, 
            T.NumRegImpositivo AS [Proveedor.Num_Reg_Impositivo], 
            T.IDDatosEmpresa AS [Proveedor.ID_Datos_Empresa], 
            T.UsrCreacion AS [Proveedor.Usr_Creacion], 
            T.FechaCreacion AS [Proveedor.Fecha_Creacion], 
            T.UsrModificacion AS [Proveedor.Usr_Modificacion], 
            T.FechaModificacion AS [Proveedor.Fecha_Modificacion], 
            T.RowVersion AS [Proveedor.Row_Version], 
            T.Dato1 AS Proveedor_Dato1, 
            T.Dato2 AS Proveedor_Dato2, 
            T.Dato3 AS Proveedor_Dato3, 
            T.Dato4 AS Proveedor_Dato4, 
            T.Dato5 AS Proveedor_Dato5, 
            T.Dato6 AS Proveedor_Dato6, 
            T.Borrado AS Proveedor_Borrado, 
            T.Email AS Proveedor_Email, 
            T.Notas AS Proveedor_Notas, 
            T.RazonSocial AS [Proveedor.Razon_Social], 
            T.Telefono1 AS Proveedor_Telefono1, 
            T.Telefono2 AS Proveedor_Telefono2, 
            T.Fax AS Proveedor_Fax, 
            T.NroContabilidad AS [Proveedor.Nro_Contabilidad], 
            T.EsProveedorPlaza AS [Proveedor.Es_Proveedor_Plaza], 
            T.IDEmpresa AS [Proveedor.ID_Empresa], 
            True AS _from0
        FROM IPointEntities.ProveedorSet AS T
    ) AS T1");
    		// Pairs the Proveedor store set name with the built query; as with the other views,
    		// the key must match the store container's set name.
    		return new KeyValuePair<string, string>("IPointModelStoreContainer.Proveedor", queryBuilder.ToString());
    	}
    }
}
