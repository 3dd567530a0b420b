/*
 * Gives Entity Framework ready-made query mapping views for seven entity sets of the
 * IPointEntities container. Each view comes back as a pair of the set's qualified name and an
 * Entity SQL query. Every query reads one store table from IPointModelStoreContainer, renames each
 * column to an alias made from the entity type and property name, and passes those aliases to the
 * conceptual type's constructor. The methods share no state and can run in any order, and each
 * call builds a new string. Shorter views return a verbatim literal directly, while longer ones
 * pass it through a StringBuilder; both give the same kind of pair.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    using System.Text;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps PrecioProveedorSet onto the Precio_Proveedor_SKU table. The table name differs from
        /// the set name, and the key column ID_Precio_Proveedor_SKU becomes the IDPrecioProveedor
        /// property. Renaming either the table or the property means editing this text by hand,
        /// because no part of it is derived from the other.
        /// </summary>
        private KeyValuePair<string, string> GetView356()
        {
            // The key is qualified by the container: IPointEntities, a dot, then the set name. The
            // value is the whole view. The inner SELECT gives each store column an alias. The
            // outer SELECT VALUE passes those aliases, in the type's property order, to the
            // IPointModel.PrecioProveedor constructor. A new column therefore has to be added in
            // both lists, at matching positions.
            return new KeyValuePair<string, string>(
                "IPointEntities.PrecioProveedorSet", @"
    SELECT VALUE -- Constructing PrecioProveedorSet
        [IPointModel.PrecioProveedor](T1.PrecioProveedor_IDPrecioProveedor, T1.PrecioProveedor_Costo, T1.PrecioProveedor_Fecha, T1.PrecioProveedor_IDProductoEmpresa, T1.PrecioProveedor_IDProveedor, T1.PrecioProveedor_IDSKUEmpresa, T1.PrecioProveedor_IDMoneda, T1.PrecioProveedor_UsrCreacion, T1.PrecioProveedor_FechaCreacion, T1.PrecioProveedor_UsrModificacion, T1.PrecioProveedor_FechaModificacion, T1.PrecioProveedor_Dato1, T1.PrecioProveedor_Dato2, T1.PrecioProveedor_Dato3, T1.PrecioProveedor_Dato4, T1.PrecioProveedor_Dato5, T1.PrecioProveedor_Dato6, T1.PrecioProveedor_RowVersion)
    FROM (
        SELECT 
            T.ID_Precio_Proveedor_SKU AS PrecioProveedor_IDPrecioProveedor, 
            T.Costo AS PrecioProveedor_Costo, 
            T.Fecha AS PrecioProveedor_Fecha, 
            T.ID_Producto_Empresa AS PrecioProveedor_IDProductoEmpresa, 
            T.ID_Proveedor AS PrecioProveedor_IDProveedor, 
            T.ID_SKU_Empresa AS PrecioProveedor_IDSKUEmpresa, 
            T.ID_Moneda AS PrecioProveedor_IDMoneda, 
            T.Usr_Creacion AS PrecioProveedor_UsrCreacion, 
            T.Fecha_Creacion AS PrecioProveedor_FechaCreacion, 
            T.Usr_Modificacion AS PrecioProveedor_UsrModificacion, 
            T.Fecha_Modificacion AS PrecioProveedor_FechaModificacion, 
            T.Dato1 AS PrecioProveedor_Dato1, 
            T.Dato2 AS PrecioProveedor_Dato2, 
            T.Dato3 AS PrecioProveedor_Dato3, 
            T.Dato4 AS PrecioProveedor_Dato4, 
            T.Dato5 AS PrecioProveedor_Dato5, 
            T.Dato6 AS PrecioProveedor_Dato6, 
            T.Row_Version AS PrecioProveedor_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Precio_Proveedor_SKU AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds PrecioSKU entities from the Precio_SKU table with sixteen constructor arguments.
        /// They cover the ID, Porcentaje, Precio, the list and SKU IDs, four audit fields, Dato1 to
        /// Dato6 and Row_Version, in that order.
        /// </summary>
        private KeyValuePair<string, string> GetView357()
        {
            // Entity SQL named-type constructors bind arguments by position, not by alias. If two
            // arguments of the same type were swapped in the outer list, each value would silently
            // land in the other property, for example Precio in Porcentaje.
            return new KeyValuePair<string, string>(
                "IPointEntities.PrecioSKUSet", @"
    SELECT VALUE -- Constructing PrecioSKUSet
        [IPointModel.PrecioSKU](T1.PrecioSKU_IDPrecioSKU, T1.PrecioSKU_Porcentaje, T1.PrecioSKU_Precio, T1.PrecioSKU_IDListaPrecio, T1.PrecioSKU_IDSKUEmpresa, T1.PrecioSKU_UsrCreacion, T1.PrecioSKU_FechaCreacion, T1.PrecioSKU_UsrModificacion, T1.PrecioSKU_FechaModificacion, T1.PrecioSKU_Dato1, T1.PrecioSKU_Dato2, T1.PrecioSKU_Dato3, T1.PrecioSKU_Dato4, T1.PrecioSKU_Dato5, T1.PrecioSKU_Dato6, T1.PrecioSKU_RowVersion)
    FROM (
        SELECT 
            T.ID_Precio_SKU AS PrecioSKU_IDPrecioSKU, 
            T.Porcentaje AS PrecioSKU_Porcentaje, 
            T.Precio AS PrecioSKU_Precio, 
            T.ID_Lista_Precio AS PrecioSKU_IDListaPrecio, 
            T.ID_SKU_Empresa AS PrecioSKU_IDSKUEmpresa, 
            T.Usr_Creacion AS PrecioSKU_UsrCreacion, 
            T.Fecha_Creacion AS PrecioSKU_FechaCreacion, 
            T.Usr_Modificacion AS PrecioSKU_UsrModificacion, 
            T.Fecha_Modificacion AS PrecioSKU_FechaModificacion, 
            T.Dato1 AS PrecioSKU_Dato1, 
            T.Dato2 AS PrecioSKU_Dato2, 
            T.Dato3 AS PrecioSKU_Dato3, 
            T.Dato4 AS PrecioSKU_Dato4, 
            T.Dato5 AS PrecioSKU_Dato5, 
            T.Dato6 AS PrecioSKU_Dato6, 
            T.Row_Version AS PrecioSKU_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Precio_SKU AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps PrestamoMercaderiaSet onto Prestamo_Mercaderia. Several names here break the usual
        /// underscore-dropping pattern: Estado becomes tEstado, ID_DOC_PRESTAMO becomes
        /// IDDocumentoPrestamo, ID_DOC_RESOLUCION becomes IDDocumentoResolucion and ID_MONEDA
        /// becomes IDMoneda. These pairs must be kept exactly when the table or the model changes.
        /// </summary>
        private KeyValuePair<string, string> GetView358()
        {
            // The initial capacity only reserves buffer space. If the literal were longer, the
            // builder would grow and the text would still be complete, so this number affects
            // allocation but never the view's content.
            StringBuilder builder = new StringBuilder(2729);
            // A single Append of the whole literal. The resulting string matches what returning
            // the literal directly would give, as the shorter PrecioProveedor and PrecioSKU views
            // do.
            builder.Append(@"
    SELECT VALUE -- Constructing PrestamoMercaderiaSet
        [IPointModel.PrestamoMercaderia](T1.PrestamoMercaderia_IDPrestamoMercaderia, T1.PrestamoMercaderia_Comentarios, T1.PrestamoMercaderia_Fecha, T1.PrestamoMercaderia_FechaDevolucion, T1.PrestamoMercaderia_IDCliente, T1.PrestamoMercaderia_IDDepositoOrigen, T1.PrestamoMercaderia_IDUsuarioResponsable, T1.PrestamoMercaderia_tEstado, T1.PrestamoMercaderia_UsrCreacion, T1.PrestamoMercaderia_FechaCreacion, T1.PrestamoMercaderia_UsrModificacion, T1.PrestamoMercaderia_FechaModificacion, T1.PrestamoMercaderia_Dato1, T1.PrestamoMercaderia_Dato2, T1.PrestamoMercaderia_Dato3, T1.PrestamoMercaderia_Dato4, T1.PrestamoMercaderia_Dato5, T1.PrestamoMercaderia_Dato6, T1.PrestamoMercaderia_RowVersion, T1.PrestamoMercaderia_IDSKUEmpresa, T1.PrestamoMercaderia_IDUnidadFisica, T1.PrestamoMercaderia_IDDocumentoPrestamo, T1.PrestamoMercaderia_IDDocumentoResolucion, T1.PrestamoMercaderia_PrecioUnitario, T1.PrestamoMercaderia_IDMoneda)
    FROM (
        SELECT 
            T.ID_Prestamo_Mercaderia AS PrestamoMercaderia_IDPrestamoMercaderia, 
            T.Comentarios AS PrestamoMercaderia_Comentarios, 
            T.Fecha AS PrestamoMercaderia_Fecha, 
            T.Fecha_Devolucion AS PrestamoMercaderia_FechaDevolucion, 
            T.ID_Cliente AS PrestamoMercaderia_IDCliente, 
            T.ID_Deposito_Origen AS PrestamoMercaderia_IDDepositoOrigen, 
            T.ID_Usuario_Responsable AS PrestamoMercaderia_IDUsuarioResponsable, 
            T.Estado AS PrestamoMercaderia_tEstado, 
            T.Usr_Creacion AS PrestamoMercaderia_UsrCreacion, 
            T.Fecha_Creacion AS PrestamoMercaderia_FechaCreacion, 
            T.Usr_Modificacion AS PrestamoMercaderia_UsrModificacion, 
            T.Fecha_Modificacion AS PrestamoMercaderia_FechaModificacion, 
            T.Dato1 AS PrestamoMercaderia_Dato1, 
            T.Dato2 AS PrestamoMercaderia_Dato2, 
            T.Dato3 AS PrestamoMercaderia_Dato3, 
            T.Dato4 AS PrestamoMercaderia_Dato4, 
            T.Dato5 AS PrestamoMercaderia_Dato5, 
            T.Dato6 AS PrestamoMercaderia_Dato6, 
            T.Row_Version AS PrestamoMercaderia_RowVersion, 
            T.ID_SKU_Empresa AS PrestamoMercaderia_IDSKUEmpresa, 
            T.ID_Unidad_Fisica AS PrestamoMercaderia_IDUnidadFisica, 
            T.ID_DOC_PRESTAMO AS PrestamoMercaderia_IDDocumentoPrestamo, 
            T.ID_DOC_RESOLUCION AS PrestamoMercaderia_IDDocumentoResolucion, 
            T.Precio_Unitario AS PrestamoMercaderia_PrecioUnitario, 
            T.ID_MONEDA AS PrestamoMercaderia_IDMoneda, 
            True AS _from0
        FROM IPointModelStoreContainer.Prestamo_Mercaderia AS T
    ) AS T1");
            // The key is paired with the finished text. ToString produces a new string, so the
            // builder is not needed after this call.
            return new KeyValuePair<string, string>("IPointEntities.PrestamoMercaderiaSet", builder.ToString());
        }
        /// <summary>
        /// Builds Producto entities from the Producto table with forty-five properties. Irregular
        /// renames include ID_Talleria_Producto to IDTalleria, Cambiar_Desc to CambiarDescripcion,
        /// Temporalidad to tTemporalidad and Codigo_GTIN_EFACTURA to CodigoGTINEFactura.
        /// </summary>
        private KeyValuePair<string, string> GetView359()
        {
            // Same single-append pattern as the PrestamoMercaderia view, with a larger reserved
            // size for the longer column list.
            StringBuilder builder = new StringBuilder(4062);
            // The inner SELECT lists the aliases in the same order as the outer constructor
            // arguments. Comparing the two lists line by line is the quickest way to find a
            // missing, extra or misplaced column after an edit.
            builder.Append(@"
    SELECT VALUE -- Constructing ProductoSet
        [IPointModel.Producto](T1.Producto_IDProducto, T1.Producto_CodigoOrigen, T1.Producto_CodigoInterno, T1.Producto_DatosTecnicos, T1.Producto_Descripcion, T1.Producto_DescripcionOrigen, T1.Producto_DescripcionCompleta, T1.Producto_Nombre, T1.Producto_Peso, T1.Producto_RequiereTalle, T1.Producto_UsaLote, T1.Producto_StockANivelProducto, T1.Producto_IDProductoSustituto, T1.Producto_IDTalleria, T1.Producto_IDTemporada, T1.Producto_IDTipoProducto, T1.Producto_IDUnidadGestion, T1.Producto_IDUnidadMedida, T1.Producto_IDUnidadVtaDefecto, T1.Producto_IDUnidadStockDefecto, T1.Producto_IDImagenPrincipal, T1.Producto_IDCurvaTalles, T1.Producto_UsrCreacion, T1.Producto_FechaCreacion, T1.Producto_UsrModificacion, T1.Producto_FechaModificacion, T1.Producto_Dato1, T1.Producto_Dato2, T1.Producto_Dato3, T1.Producto_Dato4, T1.Producto_Dato5, T1.Producto_Dato6, T1.Producto_RowVersion, T1.Producto_Borrado, T1.Producto_CambiarDescripcion, T1.Producto_CambiarPrecio, T1.Producto_tTemporalidad, T1.Producto_TemporadaANivelProducto, T1.Producto_DescripcionAbreviada, T1.Producto_ContabilizaStockDefecto, T1.Producto_CodigoGTINEFactura, T1.Producto_HabilitadoCanalesWeb, T1.Producto_URLVideo, T1.Producto_RubroInterfazShopping, T1.Producto_EstadisticaReportes)
    FROM (
        SELECT 
            T.ID_Producto AS Producto_IDProducto, 
            T.Codigo_Origen AS Producto_CodigoOrigen, 
            T.Codigo_Interno AS Producto_CodigoInterno, 
            T.Datos_Tecnicos AS Producto_DatosTecnicos, 
            T.Descripcion AS Producto_Descripcion, 
            T.Descripcion_Origen AS Producto_DescripcionOrigen, 
            T.Descripcion_Completa AS Producto_DescripcionCompleta, 
            T.Nombre AS Producto_Nombre, 
            T.Peso AS Producto_Peso, 
            T.Requiere_Talle AS Producto_RequiereTalle, 
            T.Usa_Lote AS Producto_UsaLote, 
            T.Stock_A_Nivel_Producto AS Producto_StockANivelProducto, 
            T.ID_Producto_Sustituto AS Producto_IDProductoSustituto, 
            T.ID_Talleria_Producto AS Producto_IDTalleria, 
            T.ID_Temporada AS Producto_IDTemporada, 
            T.ID_Tipo_Producto AS Producto_IDTipoProducto, 
            T.ID_Unidad_Gestion AS Producto_IDUnidadGestion, 
            T.ID_Unidad_Medida AS Producto_IDUnidadMedida, 
            T.ID_Unidad_Vta_Defecto AS Producto_IDUnidadVtaDefecto, 
            T.ID_Unidad_Stock_Defecto AS Producto_IDUnidadStockDefecto, 
            T.ID_Imagen_Principal AS Producto_IDImagenPrincipal, 
            T.ID_Curva_Talles AS Producto_IDCurvaTalles, 
            T.Usr_Creacion AS Producto_UsrCreacion, 
            T.Fecha_Creacion AS Producto_FechaCreacion, 
            T.Usr_Modificacion AS Producto_UsrModificacion, 
            T.Fecha_Modificacion AS Producto_FechaModificacion, 
            T.Dato1 AS Producto_Dato1, 
            T.Dato2 AS Producto_Dato2, 
            T.Dato3 AS Producto_Dato3, 
            T.Dato4 AS Producto_Dato4, 
            T.Dato5 AS Producto_Dato5, 
            T.Dato6 AS Producto_Dato6, 
            T.Row_Version AS Producto_RowVersion, 
            T.Borrado AS Producto_Borrado, 
            T.Cambiar_Desc AS Producto_CambiarDescripcion, 
            T.Cambiar_Precio AS Producto_CambiarPrecio, 
            T.Temporalidad AS Producto_tTemporalidad, 
            T.Temporada_A_Nivel_Producto AS Producto_TemporadaANivelProducto, 
            T.Descripcion_Abreviada AS Producto_DescripcionAbreviada, 
            T.Contabiliza_Stock_Defecto AS Producto_ContabilizaStockDefecto, 
            T.Codigo_GTIN_EFACTURA AS Producto_CodigoGTINEFactura, 
            T.Habilitado_Canales_Web AS Producto_HabilitadoCanalesWeb, 
            T.URL_VIDEO AS Producto_URLVideo, 
            T.Rubro_Interfaz_Shopping AS Producto_RubroInterfazShopping, 
            T.Estadistica_Reportes AS Producto_EstadisticaReportes, 
            True AS _from0
        FROM IPointModelStoreContainer.Producto AS T
    ) AS T1");
            // Only this key decides which set the view belongs to. The text after the double dash
            // in the query is an Entity SQL comment, and the parser ignores it.
            return new KeyValuePair<string, string>("IPointEntities.ProductoSet", builder.ToString());
        }
        /// <summary>
        /// Builds ProductoEmpresa entities from Producto_Empresa. The view reads ID columns for the
        /// product, company, accounting accounts, taxes, cost and supplier. The abbreviated store
        /// names Precio_Comp_Nivel_Prod and Precio_Prov_Nivel_Prod become the spelled-out
        /// PrecioCompetenciaNivelProducto and PrecioProveedorNivelProducto.
        /// </summary>
        private KeyValuePair<string, string> GetView360()
        {
            // This is the largest reserved size among the builders, matching the longest view,
            // which has forty-two constructor arguments.
            StringBuilder builder = new StringBuilder(4372);
            // Store names such as ACTIVE_FOR_REPLICATION, TAG_ON, MARKUP_OBJETIVO and ID_PROVEEDOR
            // are upper case while the others are mixed case. They are referenced exactly as the
            // store schema spells them, and the aliases give them the property names the
            // constructor expects.
            builder.Append(@"
    SELECT VALUE -- Constructing ProductoEmpresaSet
        [IPointModel.ProductoEmpresa](T1.ProductoEmpresa_IDProductoEmpresa, T1.ProductoEmpresa_ALiquidar, T1.ProductoEmpresa_EdadRequeridaVTA, T1.ProductoEmpresa_SaldoNivelProducto, T1.ProductoEmpresa_HabilitadoVenta, T1.ProductoEmpresa_Importado, T1.ProductoEmpresa_NotaVendedor, T1.ProductoEmpresa_NotaCliente, T1.ProductoEmpresa_CostoNivelProducto, T1.ProductoEmpresa_PrecioCompetenciaNivelProducto, T1.ProductoEmpresa_PrecioProveedorNivelProducto, T1.ProductoEmpresa_GarantiaDias, T1.ProductoEmpresa_IDProducto, T1.ProductoEmpresa_IDCuentaContableStock, T1.ProductoEmpresa_IDCuentaContableVentas, T1.ProductoEmpresa_IDEmpresa, T1.ProductoEmpresa_IDImpuesto, T1.ProductoEmpresa_FechaInicialPedidos, T1.ProductoEmpresa_FechaFinalPedidos, T1.ProductoEmpresa_UsrCreacion, T1.ProductoEmpresa_FechaCreacion, T1.ProductoEmpresa_UsrModificacion, T1.ProductoEmpresa_FechaModificacion, T1.ProductoEmpresa_Dato1, T1.ProductoEmpresa_Dato2, T1.ProductoEmpresa_Dato3, T1.ProductoEmpresa_Dato4, T1.ProductoEmpresa_Dato5, T1.ProductoEmpresa_Dato6, T1.ProductoEmpresa_RowVersion, T1.ProductoEmpresa_Borrado, T1.ProductoEmpresa_IDCosto, T1.ProductoEmpresa_Activo, T1.ProductoEmpresa_ActiveForReplication, T1.ProductoEmpresa_TagOn, T1.ProductoEmpresa_MarkupObjetivo, T1.ProductoEmpresa_EsSaldo, T1.ProductoEmpresa_IDProveedor, T1.ProductoEmpresa_FechaInicioVenta, T1.ProductoEmpresa_IDCuentaContableDtoVentas, T1.ProductoEmpresa_StockMinimo, T1.ProductoEmpresa_IDImpuestoInterno)
    FROM (
        SELECT 
            T.ID_Producto_Empresa AS ProductoEmpresa_IDProductoEmpresa, 
            T.A_Liquidar AS ProductoEmpresa_ALiquidar, 
            T.Edad_Requerida_VTA AS ProductoEmpresa_EdadRequeridaVTA, 
            T.Saldo_Nivel_Producto AS ProductoEmpresa_SaldoNivelProducto, 
            T.Habilitado_Venta AS ProductoEmpresa_HabilitadoVenta, 
            T.Importado AS ProductoEmpresa_Importado, 
            T.Nota_Vendedor AS ProductoEmpresa_NotaVendedor, 
            T.Nota_Cliente AS ProductoEmpresa_NotaCliente, 
            T.Costo_A_Nivel_Producto AS ProductoEmpresa_CostoNivelProducto, 
            T.Precio_Comp_Nivel_Prod AS ProductoEmpresa_PrecioCompetenciaNivelProducto, 
            T.Precio_Prov_Nivel_Prod AS ProductoEmpresa_PrecioProveedorNivelProducto, 
            T.Garantia_Dias AS ProductoEmpresa_GarantiaDias, 
            T.ID_Producto AS ProductoEmpresa_IDProducto, 
            T.ID_Cuenta_Contable_Stock AS ProductoEmpresa_IDCuentaContableStock, 
            T.ID_Cuenta_Contable_Ventas AS ProductoEmpresa_IDCuentaContableVentas, 
            T.ID_Empresa AS ProductoEmpresa_IDEmpresa, 
            T.ID_Impuesto AS ProductoEmpresa_IDImpuesto, 
            T.Fecha_Inicial_Pedidos AS ProductoEmpresa_FechaInicialPedidos, 
            T.Fecha_Final_Pedidos AS ProductoEmpresa_FechaFinalPedidos, 
            T.Usr_Creacion AS ProductoEmpresa_UsrCreacion, 
            T.Fecha_Creacion AS ProductoEmpresa_FechaCreacion, 
            T.Usr_Modificacion AS ProductoEmpresa_UsrModificacion, 
            T.Fecha_Modificacion AS ProductoEmpresa_FechaModificacion, 
            T.Dato1 AS ProductoEmpresa_Dato1, 
            T.Dato2 AS ProductoEmpresa_Dato2, 
            T.Dato3 AS ProductoEmpresa_Dato3, 
            T.Dato4 AS ProductoEmpresa_Dato4, 
            T.Dato5 AS ProductoEmpresa_Dato5, 
            T.Dato6 AS ProductoEmpresa_Dato6, 
            T.Row_Version AS ProductoEmpresa_RowVersion, 
            T.Borrado AS ProductoEmpresa_Borrado, 
            T.ID_Costo AS ProductoEmpresa_IDCosto, 
            T.Activo AS ProductoEmpresa_Activo, 
            T.ACTIVE_FOR_REPLICATION AS ProductoEmpresa_ActiveForReplication, 
            T.TAG_ON AS ProductoEmpresa_TagOn, 
            T.MARKUP_OBJETIVO AS ProductoEmpresa_MarkupObjetivo, 
            T.Es_Saldo AS ProductoEmpresa_EsSaldo, 
            T.ID_PROVEEDOR AS ProductoEmpresa_IDProveedor, 
            T.Fecha_Inicio_Venta AS ProductoEmpresa_FechaInicioVenta, 
            T.ID_Cuenta_Contable_Dto_Ventas AS ProductoEmpresa_IDCuentaContableDtoVentas, 
            T.Stock_Minimo AS ProductoEmpresa_StockMinimo, 
            T.ID_Impuesto_Interno AS ProductoEmpresa_IDImpuestoInterno, 
            True AS _from0
        FROM IPointModelStoreContainer.Producto_Empresa AS T
    ) AS T1");
            // Pairs ProductoEmpresaSet with the finished view. As with the other sets, every row
            // of the source table becomes an entity because the query has no WHERE clause.
            return new KeyValuePair<string, string>("IPointEntities.ProductoEmpresaSet", builder.ToString());
        }
        /// <summary>
        /// Builds ProductoRelacionado entities from Producto_Relacionado. The two numbered columns
        /// get a direction: ID_Producto_1 becomes IDProductoOrigen and ID_Producto_2 becomes
        /// IDProductoDestino. This mapping is the only place in the shown code that fixes which end
        /// is which.
        /// </summary>
        private KeyValuePair<string, string> GetView361()
        {
            // Unlike most views here, this one has no Dato1 to Dato6 columns. Its constructor
            // takes eight arguments: the two product IDs, Descripcion, four audit fields and
            // Row_Version.
            return new KeyValuePair<string, string>(
                "IPointEntities.ProductoRelacionadoSet", @"
    SELECT VALUE -- Constructing ProductoRelacionadoSet
        [IPointModel.ProductoRelacionado](T1.ProductoRelacionado_IDProductoOrigen, T1.ProductoRelacionado_IDProductoDestino, T1.ProductoRelacionado_Descripcion, T1.ProductoRelacionado_UsrCreacion, T1.ProductoRelacionado_FechaCreacion, T1.ProductoRelacionado_UsrModificacion, T1.ProductoRelacionado_FechaModificacion, T1.ProductoRelacionado_RowVersion)
    FROM (
        SELECT 
            T.ID_Producto_1 AS ProductoRelacionado_IDProductoOrigen, 
            T.ID_Producto_2 AS ProductoRelacionado_IDProductoDestino, 
            T.Descripcion AS ProductoRelacionado_Descripcion, 
            T.Usr_Creacion AS ProductoRelacionado_UsrCreacion, 
            T.Fecha_Creacion AS ProductoRelacionado_FechaCreacion, 
            T.Usr_Modificacion AS ProductoRelacionado_UsrModificacion, 
            T.Fecha_Modificacion AS ProductoRelacionado_FechaModificacion, 
            T.Row_Version AS ProductoRelacionado_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Producto_Relacionado AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds ProductoRestriccion entities from Producto_Restriccion. Each row links a product
        /// ID with a branch ID and a client ID, all read unchanged. With no WHERE clause, every
        /// table row appears in the set, whatever those columns hold.
        /// </summary>
        private KeyValuePair<string, string> GetView362()
        {
            // Nine positional arguments, starting with ID_Prod_Restriccion renamed to
            // IDProdRestriccion and ending with Row_Version. Adding a property to the
            // ProductoRestriccion type requires a matching alias in the inner SELECT and an
            // argument at the same position here.
            return new KeyValuePair<string, string>(
                "IPointEntities.ProductoRestriccionSet", @"
    SELECT VALUE -- Constructing ProductoRestriccionSet
        [IPointModel.ProductoRestriccion](T1.ProductoRestriccion_IDProdRestriccion, T1.ProductoRestriccion_IDProducto, T1.ProductoRestriccion_IDSucursal, T1.ProductoRestriccion_IDCliente, T1.ProductoRestriccion_UsrCreacion, T1.ProductoRestriccion_FechaCreacion, T1.ProductoRestriccion_UsrModificacion, T1.ProductoRestriccion_FechaModificacion, T1.ProductoRestriccion_RowVersion)
    FROM (
        SELECT 
            T.ID_Prod_Restriccion AS ProductoRestriccion_IDProdRestriccion, 
            T.ID_Producto AS ProductoRestriccion_IDProducto, 
            T.ID_Sucursal AS ProductoRestriccion_IDSucursal, 
            T.ID_Cliente AS ProductoRestriccion_IDCliente, 
            T.Usr_Creacion AS ProductoRestriccion_UsrCreacion, 
            T.Fecha_Creacion AS ProductoRestriccion_FechaCreacion, 
            T.Usr_Modificacion AS ProductoRestriccion_UsrModificacion, 
            T.Fecha_Modificacion AS ProductoRestriccion_FechaModificacion, 
            T.Row_Version AS ProductoRestriccion_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Producto_Restriccion AS T
    ) AS T1");
        }
    }
}
