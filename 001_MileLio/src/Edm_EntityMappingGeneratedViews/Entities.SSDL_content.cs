/*
 * Supplies Entity Framework with fixed Entity SQL mapping views for the VW_VENTAS_POR_DOCUMENTO
 * sets, as one slice of a partial EntityViewContainer class. Each method builds one query text in
 * a StringBuilder and returns it paired with the full name of the entity set it defines, so each
 * pair is a lookup entry from set name to view. The two methods form a round trip: one describes
 * the store-side set in terms of the conceptual set, and the other describes the conceptual set in
 * terms of the store-side set. Neither method reads or writes shared state, so they can be called
 * in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Returns the view keyed by IPointModelStoreContainer.VW_VENTAS_POR_DOCUMENTO, which
        /// rebuilds each store row of type IPointModel.Store.VW_VENTAS_POR_DOCUMENTO from rows of
        /// the conceptual set IPointEntities.VW_VENTAS_POR_DOCUMENTO. The inner SELECT renames
        /// every source column to a qualified alias, and the outer SELECT VALUE passes those
        /// aliases to the type constructor. Entity SQL binds constructor arguments by position, so
        /// their order must follow the property order of the store type; here Canal_Venta sits
        /// fourth, right after id_sucursal. Adding, removing or reordering a column means changing
        /// the alias list and the argument list together. The capacity only presizes the builder,
        /// and longer text still fits.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView533()
        {
            // constructing string builder with the right capacity
            System.Text.StringBuilder
                queryBuilder =
                    new System.Text.StringBuilder(7559);

            // <DefiningQuery>
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing VW_VENTAS_POR_DOCUMENTO
        [IPointModel.Store.VW_VENTAS_POR_DOCUMENTO](T1.[VW_VENTAS_POR_DOCUMENTO.ID_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.id_Empresa], T1.[VW_VENTAS_POR_DOCUMENTO.id_sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Canal_Venta], T1.[VW_VENTAS_POR_DOCUMENTO.Sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Sucursal_Codigo], T1.[VW_VENTAS_POR_DOCUMENTO.id_POS], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Cliente], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_Sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Fecha_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.Serie_Interna], T1.[VW_VENTAS_POR_DOCUMENTO.Fecha_Apertura_caja], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.CONTADO_CREDITO], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_CFE], T1.[VW_VENTAS_POR_DOCUMENTO.RUT_CLIENTE], T1.[VW_VENTAS_POR_DOCUMENTO.Empresa_Cliente], T1.[VW_VENTAS_POR_DOCUMENTO.Moneda], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Moneda], T1.[VW_VENTAS_POR_DOCUMENTO.Moneda_Nombre], T1.[VW_VENTAS_POR_DOCUMENTO.Transacciones], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Empleado_Vendedor], T1.[VW_VENTAS_POR_DOCUMENTO.Numero_Interno], T1.[VW_VENTAS_POR_DOCUMENTO.Unidades], T1.[VW_VENTAS_POR_DOCUMENTO.Cotizacion_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Orden_Web], T1.[VW_VENTAS_POR_DOCUMENTO.Observaciones], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl], T1.[VW_VENTAS_POR_DOCUMENTO.IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Costo_Venta], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Dto_Puntos_IVA_INC], T1.[VW_VENTAS_POR_DOCUMENTO.Redondeo], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Resumen_Vales_ML])
    FROM (
        SELECT 
            T.ID_Documento AS [VW_VENTAS_POR_DOCUMENTO.ID_Documento], 
            T.id_Empresa AS [VW_VENTAS_POR_DOCUMENTO.id_Empresa], 
            T.id_sucursal AS [VW_VENTAS_POR_DOCUMENTO.id_sucursal], 
            T.Canal_Venta AS [VW_VENTAS_POR_DOCUMENTO.Canal_Venta], 
            T.Sucursal AS [VW_VENTAS_POR_DOCUMENTO.Sucursal], 
            T.Sucursal_Codigo AS [VW_VENTAS_POR_DOCUMENTO.Sucursal_Codigo], 
            T.id_POS AS [VW_VENTAS_POR_DOCUMENTO.id_POS], 
            T.ID_Cliente AS [VW_VENTAS_POR_DOCUMENTO.ID_Cliente], 
            T.Tipo_Sucursal AS [VW_VENTAS_POR_DOCUMENTO.Tipo_Sucursal], 
            T.Fecha_Documento AS [VW_VENTAS_POR_DOCUMENTO.Fecha_Documento], 
            T.Serie_Interna AS [VW_VENTAS_POR_DOCUMENTO.Serie_Interna], 
            T.Fecha_Apertura_caja AS [VW_VENTAS_POR_DOCUMENTO.Fecha_Apertura_caja], 
            T.Tipo_Documento AS [VW_VENTAS_POR_DOCUMENTO.Tipo_Documento], 
            T.CONTADO_CREDITO AS [VW_VENTAS_POR_DOCUMENTO.CONTADO_CREDITO], 
            T.Tipo_CFE AS [VW_VENTAS_POR_DOCUMENTO.Tipo_CFE], 
            T.RUT_CLIENTE AS [VW_VENTAS_POR_DOCUMENTO.RUT_CLIENTE], 
            T.Empresa_Cliente AS [VW_VENTAS_POR_DOCUMENTO.Empresa_Cliente], 
            T.Moneda AS [VW_VENTAS_POR_DOCUMENTO.Moneda], 
            T.ID_Moneda AS [VW_VENTAS_POR_DOCUMENTO.ID_Moneda], 
            T.Moneda_Nombre AS [VW_VENTAS_POR_DOCUMENTO.Moneda_Nombre], 
            T.Transacciones AS [VW_VENTAS_POR_DOCUMENTO.Transacciones], 
            T.ID_Empleado_Vendedor AS [VW_VENTAS_POR_DOCUMENTO.ID_Empleado_Vendedor], 
            T.Numero_Interno AS [VW_VENTAS_POR_DOCUMENTO.Numero_Interno], 
            T.Unidades AS [VW_VENTAS_POR_DOCUMENTO.Unidades], 
            T.Cotizacion_USD AS [VW_VENTAS_POR_DOCUMENTO.Cotizacion_USD], 
            T.Orden_Web AS [VW_VENTAS_POR_DOCUMENTO.Orden_Web], 
            T.Observaciones AS [VW_VENTAS_POR_DOCUMENTO.Observaciones], 
            T.Total_Final_Iva_Incl AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl], 
            T.IVA AS [VW_VENTAS_POR_DOCUMENTO.IVA], 
            T.Venta_Full_Price AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price], 
            T.Venta_Full_Price_Sin_IVA AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA], 
            T.Costo_Venta AS [VW_VENTAS_POR_DOCUMENTO.Costo_Venta], 
            T.Descuento AS [VW_VENTAS_POR_DOCUMENTO.Descuento], 
            T.Total_Dto_Puntos_IVA_INC AS [VW_VENTAS_POR_DOCUMENTO.Total_Dto_Puntos_IVA_INC], 
            T.Redondeo AS [VW_VENTAS_POR_DOCUMENTO.Redondeo], 
            T.Total_Sin_IVA AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA], 
            T.Vales_Generados AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados], 
            T.Senias_Generadas AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas], 
            T.Vales_Usados_ML AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados_ML], 
            T.Total_Final_Iva_Incl_ML AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_ML], 
            T.Total_Final_Iva_Incl_USD AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_USD], 
            T.Total_Sin_IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_ML], 
            T.Total_Sin_IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_USD], 
            T.IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.IVA_ML], 
            T.IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.IVA_USD], 
            T.Venta_Full_Price_ML AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_ML], 
            T.Venta_Full_Price_USD AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_USD], 
            T.Venta_Full_Price_Sin_IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_ML], 
            T.Venta_Full_Price_Sin_IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_USD], 
            T.COSTO_VENTA_ML AS [VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_ML], 
            T.COSTO_VENTA_USD AS [VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_USD], 
            T.Descuento_ML AS [VW_VENTAS_POR_DOCUMENTO.Descuento_ML], 
            T.Descuento_USD AS [VW_VENTAS_POR_DOCUMENTO.Descuento_USD], 
            T.Vales_Generados_ML AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados_ML], 
            T.Vales_Generados_USD AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados_USD], 
            T.Senias_Generadas_ML AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_ML], 
            T.Senias_Generadas_USD AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_USD], 
            T.Vales_Usados AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados], 
            T.Vales_Usados_USD AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados_USD], 
            T.Resumen_Vales_ML AS [VW_VENTAS_POR_DOCUMENTO.Resumen_Vales_ML], 
            True AS _from0
        FROM IPointEntities.VW_VENTAS_POR_DOCUMENTO AS T
    ) AS T1");

            // </DefiningQuery>
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.VW_VENTAS_POR_DOCUMENTO",
            queryBuilder.ToString());
        }
        /// <summary>
        /// Returns the view keyed by IPointEntities.VW_VENTAS_POR_DOCUMENTO, the reverse of
        /// GetView533. It reads the store set IPointModelStoreContainer.VW_VENTAS_POR_DOCUMENTO and
        /// constructs conceptual IPointModel.VW_VENTAS_POR_DOCUMENTO instances. It uses the same
        /// column names as GetView533, but the positional argument order differs because it must
        /// match the conceptual type. Orden_Web, Observaciones, Total_Dto_Puntos_IVA_INC and
        /// Canal_Venta move to the end, after Resumen_Vales_ML, instead of being spread through the
        /// list. Copying the argument list from one method to the other would pass values to the
        /// wrong properties. A property change in either model needs the matching edit in both
        /// views, so that the two directions keep mapping the same columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView534()
        {
            // constructing string builder with the right capacity
            System.Text.StringBuilder
                queryBuilder =
                    new System.Text.StringBuilder(7564);

            // <DefiningQuery>
            queryBuilder.Append(@"
    SELECT VALUE -- Constructing VW_VENTAS_POR_DOCUMENTO
        [IPointModel.VW_VENTAS_POR_DOCUMENTO](T1.[VW_VENTAS_POR_DOCUMENTO.ID_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.id_Empresa], T1.[VW_VENTAS_POR_DOCUMENTO.id_sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Sucursal_Codigo], T1.[VW_VENTAS_POR_DOCUMENTO.id_POS], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Cliente], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_Sucursal], T1.[VW_VENTAS_POR_DOCUMENTO.Fecha_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.Serie_Interna], T1.[VW_VENTAS_POR_DOCUMENTO.Fecha_Apertura_caja], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_Documento], T1.[VW_VENTAS_POR_DOCUMENTO.CONTADO_CREDITO], T1.[VW_VENTAS_POR_DOCUMENTO.Tipo_CFE], T1.[VW_VENTAS_POR_DOCUMENTO.RUT_CLIENTE], T1.[VW_VENTAS_POR_DOCUMENTO.Empresa_Cliente], T1.[VW_VENTAS_POR_DOCUMENTO.Moneda], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Moneda], T1.[VW_VENTAS_POR_DOCUMENTO.Moneda_Nombre], T1.[VW_VENTAS_POR_DOCUMENTO.Transacciones], T1.[VW_VENTAS_POR_DOCUMENTO.ID_Empleado_Vendedor], T1.[VW_VENTAS_POR_DOCUMENTO.Numero_Interno], T1.[VW_VENTAS_POR_DOCUMENTO.Unidades], T1.[VW_VENTAS_POR_DOCUMENTO.Cotizacion_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl], T1.[VW_VENTAS_POR_DOCUMENTO.IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Costo_Venta], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento], T1.[VW_VENTAS_POR_DOCUMENTO.Redondeo], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_ML], T1.[VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Descuento_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Generados_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados], T1.[VW_VENTAS_POR_DOCUMENTO.Vales_Usados_USD], T1.[VW_VENTAS_POR_DOCUMENTO.Resumen_Vales_ML], T1.[VW_VENTAS_POR_DOCUMENTO.Orden_Web], T1.[VW_VENTAS_POR_DOCUMENTO.Observaciones], T1.[VW_VENTAS_POR_DOCUMENTO.Total_Dto_Puntos_IVA_INC], T1.[VW_VENTAS_POR_DOCUMENTO.Canal_Venta])
    FROM (
        SELECT 
            T.ID_Documento AS [VW_VENTAS_POR_DOCUMENTO.ID_Documento], 
            T.id_Empresa AS [VW_VENTAS_POR_DOCUMENTO.id_Empresa], 
            T.id_sucursal AS [VW_VENTAS_POR_DOCUMENTO.id_sucursal], 
            T.Sucursal AS [VW_VENTAS_POR_DOCUMENTO.Sucursal], 
            T.Sucursal_Codigo AS [VW_VENTAS_POR_DOCUMENTO.Sucursal_Codigo], 
            T.id_POS AS [VW_VENTAS_POR_DOCUMENTO.id_POS], 
            T.ID_Cliente AS [VW_VENTAS_POR_DOCUMENTO.ID_Cliente], 
            T.Tipo_Sucursal AS [VW_VENTAS_POR_DOCUMENTO.Tipo_Sucursal], 
            T.Fecha_Documento AS [VW_VENTAS_POR_DOCUMENTO.Fecha_Documento], 
            T.Serie_Interna AS [VW_VENTAS_POR_DOCUMENTO.Serie_Interna], 
            T.Fecha_Apertura_caja AS [VW_VENTAS_POR_DOCUMENTO.Fecha_Apertura_caja], 
            T.Tipo_Documento AS [VW_VENTAS_POR_DOCUMENTO.Tipo_Documento], 
            T.CONTADO_CREDITO AS [VW_VENTAS_POR_DOCUMENTO.CONTADO_CREDITO], 
            T.Tipo_CFE AS [VW_VENTAS_POR_DOCUMENTO.Tipo_CFE], 
            T.RUT_CLIENTE AS [VW_VENTAS_POR_DOCUMENTO.RUT_CLIENTE], 
            T.Empresa_Cliente AS [VW_VENTAS_POR_DOCUMENTO.Empresa_Cliente], 
            T.Moneda AS [VW_VENTAS_POR_DOCUMENTO.Moneda], 
            T.ID_Moneda AS [VW_VENTAS_POR_DOCUMENTO.ID_Moneda], 
            T.Moneda_Nombre AS [VW_VENTAS_POR_DOCUMENTO.Moneda_Nombre], 
            T.Transacciones AS [VW_VENTAS_POR_DOCUMENTO.Transacciones], 
            T.ID_Empleado_Vendedor AS [VW_VENTAS_POR_DOCUMENTO.ID_Empleado_Vendedor], 
            T.Numero_Interno AS [VW_VENTAS_POR_DOCUMENTO.Numero_Interno], 
            T.Unidades AS [VW_VENTAS_POR_DOCUMENTO.Unidades], 
            T.Cotizacion_USD AS [VW_VENTAS_POR_DOCUMENTO.Cotizacion_USD], 
            T.Total_Final_Iva_Incl AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl], 
            T.IVA AS [VW_VENTAS_POR_DOCUMENTO.IVA], 
            T.Venta_Full_Price AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price], 
            T.Venta_Full_Price_Sin_IVA AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA], 
            T.Costo_Venta AS [VW_VENTAS_POR_DOCUMENTO.Costo_Venta], 
            T.Descuento AS [VW_VENTAS_POR_DOCUMENTO.Descuento], 
            T.Redondeo AS [VW_VENTAS_POR_DOCUMENTO.Redondeo], 
            T.Total_Sin_IVA AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA], 
            T.Vales_Generados AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados], 
            T.Senias_Generadas AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas], 
            T.Vales_Usados_ML AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados_ML], 
            T.Total_Final_Iva_Incl_ML AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_ML], 
            T.Total_Final_Iva_Incl_USD AS [VW_VENTAS_POR_DOCUMENTO.Total_Final_Iva_Incl_USD], 
            T.Total_Sin_IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_ML], 
            T.Total_Sin_IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.Total_Sin_IVA_USD], 
            T.IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.IVA_ML], 
            T.IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.IVA_USD], 
            T.Venta_Full_Price_ML AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_ML], 
            T.Venta_Full_Price_USD AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_USD], 
            T.Venta_Full_Price_Sin_IVA_ML AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_ML], 
            T.Venta_Full_Price_Sin_IVA_USD AS [VW_VENTAS_POR_DOCUMENTO.Venta_Full_Price_Sin_IVA_USD], 
            T.COSTO_VENTA_ML AS [VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_ML], 
            T.COSTO_VENTA_USD AS [VW_VENTAS_POR_DOCUMENTO.COSTO_VENTA_USD], 
            T.Descuento_ML AS [VW_VENTAS_POR_DOCUMENTO.Descuento_ML], 
            T.Descuento_USD AS [VW_VENTAS_POR_DOCUMENTO.Descuento_USD], 
            T.Vales_Generados_ML AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados_ML], 
            T.Vales_Generados_USD AS [VW_VENTAS_POR_DOCUMENTO.Vales_Generados_USD], 
            T.Senias_Generadas_ML AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_ML], 
            T.Senias_Generadas_USD AS [VW_VENTAS_POR_DOCUMENTO.Senias_Generadas_USD], 
            T.Vales_Usados AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados], 
            T.Vales_Usados_USD AS [VW_VENTAS_POR_DOCUMENTO.Vales_Usados_USD], 
            T.Resumen_Vales_ML AS [VW_VENTAS_POR_DOCUMENTO.Resumen_Vales_ML], 
            T.Orden_Web AS [VW_VENTAS_POR_DOCUMENTO.Orden_Web], 
            T.Observaciones AS [VW_VENTAS_POR_DOCUMENTO.Observaciones], 
            T.Total_Dto_Puntos_IVA_INC AS [VW_VENTAS_POR_DOCUMENTO.Total_Dto_Puntos_IVA_INC], 
            T.Canal_Venta AS [VW_VENTAS_POR_DOCUMENTO.Canal_Venta], 
            True AS _from0
        FROM IPointModelStoreContainer.VW_VENTAS_POR_DOCUMENTO AS T
    ) AS T1");

            // </DefiningQuery>
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.VW_VENTAS_POR_DOCUMENTO",
            queryBuilder.ToString());
        }
    }
}
