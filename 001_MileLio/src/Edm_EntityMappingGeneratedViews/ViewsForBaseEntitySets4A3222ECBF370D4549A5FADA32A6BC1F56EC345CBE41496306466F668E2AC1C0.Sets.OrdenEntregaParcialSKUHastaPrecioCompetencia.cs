/*
 * Supplies Entity Framework's EntityViewContainer with fixed Entity SQL views as KeyValuePair
 * values. In each pair, the key names an entity set in the IPointEntities container and the value
 * is the query text for that set. Each method's query reads one IPointModelStoreContainer table
 * with no join and no WHERE clause. An inner SELECT renames every store column to an
 * Entity_Property alias, and the outer SELECT VALUE passes those aliases to an IPointModel type
 * constructor. Longer queries are built from StringBuilder chunks and shorter ones are single
 * literals, but all the texts have the same shape. The methods share no state, so call order does
 * not matter, and every call builds a fresh pair.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.Mapping;
using System.Linq;
using System.Runtime.CompilerServices;
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    /// <summary>
    /// Entity Framework entity container that contains entity set mapping views.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Maps the Orden_Entrega_Parcial_SKU table to OrdenEntregaParcialSKU entities. There is no
        /// WHERE clause, so each table row yields exactly one entity.
        /// </summary>
        private KeyValuePair<string, string> GetView346()
        {
            // 2097 is only the starting buffer size. If the appended text runs longer,
            // StringBuilder enlarges the buffer, so this number changes allocation but never the
            // returned string.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2097);
            // The text opens with a line break. The "-- Constructing" note is an Entity SQL line
            // comment that ends at the next \r\n, so removing that \r\n would pull the type
            // constructor onto the comment line and out of the query.
            builder.Append("\r\n    SELECT VALUE -- Constructing OrdenEntregaParcialSKUSet\r\n        [IPointMod");
            // Chunks are cut at fixed character counts, not at token boundaries: "[IPointMod" on
            // the line above joins "el.OrdenEntregaParcialSKU]" here to form
            // IPointModel.OrdenEntregaParcialSKU. An edit inside any chunk has to keep its
            // neighbours lining up.
            builder.Append("el.OrdenEntregaParcialSKU](T1.OrdenEntregaParcialSKU_IDOrdenEntregaParcialSKU, T");
            builder.Append("1.OrdenEntregaParcialSKU_CantEstimada, T1.OrdenEntregaParcialSKU_CantEntregada, ");
            // The constructor's arguments are positional and must follow the property order of the
            // OrdenEntregaParcialSKU type. These 17 T1 columns are matched by position, so
            // inserting or swapping one shifts every later value into the wrong property.
            builder.Append("T1.OrdenEntregaParcialSKU_IDSKUEmpresa, T1.OrdenEntregaParcialSKU_IDEntregaParci");
            builder.Append("al, T1.OrdenEntregaParcialSKU_IDFacturaTercerosLinea, T1.OrdenEntregaParcialSKU_");
            builder.Append("UsrCreacion, T1.OrdenEntregaParcialSKU_FechaCreacion, T1.OrdenEntregaParcialSKU_");
            builder.Append("UsrModificacion, T1.OrdenEntregaParcialSKU_FechaModificacion, T1.OrdenEntregaPar");
            builder.Append("cialSKU_Dato1, T1.OrdenEntregaParcialSKU_Dato2, T1.OrdenEntregaParcialSKU_Dato3,");
            builder.Append(" T1.OrdenEntregaParcialSKU_Dato4, T1.OrdenEntregaParcialSKU_Dato5, T1.OrdenEntre");
            // "FROM (" opens the inner query. Its aliases are the only names the outer T1
            // references can reach, so renaming an alias means changing it in both the inner
            // SELECT and the constructor list.
            builder.Append("gaParcialSKU_Dato6, T1.OrdenEntregaParcialSKU_RowVersion)\r\n    FROM (\r\n        S");
            builder.Append("ELECT \r\n            T.ID_Orden_Entrega_Parcial_SKU AS OrdenEntregaParcialSKU_IDO");
            builder.Append("rdenEntregaParcialSKU, \r\n            T.Cant_Estimada AS OrdenEntregaParcialSKU_C");
            builder.Append("antEstimada, \r\n            T.Cant_Entregada AS OrdenEntregaParcialSKU_CantEntreg");
            builder.Append("ada, \r\n            T.ID_SKU_Empresa AS OrdenEntregaParcialSKU_IDSKUEmpresa, \r\n  ");
            // The store column ID_Orden_Entrega_Parcial fills the property IDEntregaParcial, which
            // drops the word Orden. Column and property names therefore do not match word for word
            // here.
            builder.Append("          T.ID_Orden_Entrega_Parcial AS OrdenEntregaParcialSKU_IDEntregaParcial,");
            builder.Append(" \r\n            T.ID_Factura_Terceros_Linea AS OrdenEntregaParcialSKU_IDFacturaTe");
            builder.Append("rcerosLinea, \r\n            T.Usr_Creacion AS OrdenEntregaParcialSKU_UsrCreacion,");
            builder.Append(" \r\n            T.Fecha_Creacion AS OrdenEntregaParcialSKU_FechaCreacion, \r\n     ");
            builder.Append("       T.Usr_Modificacion AS OrdenEntregaParcialSKU_UsrModificacion, \r\n         ");
            builder.Append("   T.Fecha_Modificacion AS OrdenEntregaParcialSKU_FechaModificacion, \r\n         ");
            builder.Append("   T.Dato1 AS OrdenEntregaParcialSKU_Dato1, \r\n            T.Dato2 AS OrdenEntreg");
            builder.Append("aParcialSKU_Dato2, \r\n            T.Dato3 AS OrdenEntregaParcialSKU_Dato3, \r\n    ");
            builder.Append("        T.Dato4 AS OrdenEntregaParcialSKU_Dato4, \r\n            T.Dato5 AS OrdenE");
            builder.Append("ntregaParcialSKU_Dato5, \r\n            T.Dato6 AS OrdenEntregaParcialSKU_Dato6, \r");
            builder.Append("\n            T.Row_Version AS OrdenEntregaParcialSKU_RowVersion, \r\n            T");
            // A constant true column is added to every row next to the mapped columns. The outer
            // constructor takes only the Entity_Property aliases.
            builder.Append("rue AS _from0\r\n        FROM IPointModelStoreContainer.Orden_Entrega_Parcial_SKU ");
            // T1 names the inner result so the outer SELECT VALUE can refer to its columns as
            // T1.alias.
            builder.Append("AS T\r\n    ) AS T1");
            // The key string identifies the container and entity set this view text belongs to. It
            // has to name the set exactly as the set is declared.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.OrdenEntregaParcialSKUSet", builder.ToString());
        }
        /// <summary>
        /// Maps Orden_Insumo to OrdenInsumo with nine properties and none of the Dato1 to Dato6
        /// fields that most other sets in this class carry.
        /// </summary>
        private KeyValuePair<string, string> GetView347()
        {
            // The whole query is one literal, so each property's store column, its alias and its
            // constructor argument all sit on this line. A renamed alias has to be changed in both
            // the inner SELECT and the T1 list.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.OrdenInsumoSet", "\r\n    SELECT VALUE -- Constructing OrdenInsumoSet\r\n        [IPointModel.OrdenInsumo](T1.OrdenInsumo_IDOrdenInsumo, T1.OrdenInsumo_Cantidad, T1.OrdenInsumo_IDOrden, T1.OrdenInsumo_IDSKUEmpresa, T1.OrdenInsumo_UsrCreacion, T1.OrdenInsumo_FechaCreacion, T1.OrdenInsumo_UsrModificacion, T1.OrdenInsumo_FechaModificacion, T1.OrdenInsumo_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Orden_Insumo AS OrdenInsumo_IDOrdenInsumo, \r\n            T.Cantidad AS OrdenInsumo_Cantidad, \r\n            T.ID_Orden AS OrdenInsumo_IDOrden, \r\n            T.ID_SKU_Empresa AS OrdenInsumo_IDSKUEmpresa, \r\n            T.Usr_Creacion AS OrdenInsumo_UsrCreacion, \r\n            T.Fecha_Creacion AS OrdenInsumo_FechaCreacion, \r\n            T.Usr_Modificacion AS OrdenInsumo_UsrModificacion, \r\n            T.Fecha_Modificacion AS OrdenInsumo_FechaModificacion, \r\n            T.Row_Version AS OrdenInsumo_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Orden_Insumo AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps Orden_Insumo_Consumido to OrdenInsumoConsumido. The remito and stock-movement
        /// references are read as plain column values, not as joined rows.
        /// </summary>
        private KeyValuePair<string, string> GetView348()
        {
            // The store column ID_Orden_Insumo feeds the property IDInsumo here, while in
            // GetView347 the same column name fills OrdenInsumo_IDOrdenInsumo. That is how a
            // consumed-input row carries the id of an OrdenInsumo row.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.OrdenInsumoConsumidoSet", "\r\n    SELECT VALUE -- Constructing OrdenInsumoConsumidoSet\r\n        [IPointModel.OrdenInsumoConsumido](T1.OrdenInsumoConsumido_IDOrdenInsumoConsumido, T1.OrdenInsumoConsumido_IDInsumo, T1.OrdenInsumoConsumido_IDRemito, T1.OrdenInsumoConsumido_IDMovimientoStock, T1.OrdenInsumoConsumido_UsrCreacion, T1.OrdenInsumoConsumido_FechaCreacion, T1.OrdenInsumoConsumido_UsrModificacion, T1.OrdenInsumoConsumido_FechaModificacion, T1.OrdenInsumoConsumido_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Orden_Insumo_Consumido AS OrdenInsumoConsumido_IDOrdenInsumoConsumido, \r\n            T.ID_Orden_Insumo AS OrdenInsumoConsumido_IDInsumo, \r\n            T.ID_Remito AS OrdenInsumoConsumido_IDRemito, \r\n            T.ID_Movimiento_Stock AS OrdenInsumoConsumido_IDMovimientoStock, \r\n            T.Usr_Creacion AS OrdenInsumoConsumido_UsrCreacion, \r\n            T.Fecha_Creacion AS OrdenInsumoConsumido_FechaCreacion, \r\n            T.Usr_Modificacion AS OrdenInsumoConsumido_UsrModificacion, \r\n            T.Fecha_Modificacion AS OrdenInsumoConsumido_FechaModificacion, \r\n            T.Row_Version AS OrdenInsumoConsumido_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Orden_Insumo_Consumido AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps Orden_SKU to OrdenSKU with 16 properties. Precio_Unitario comes last in both the
        /// inner SELECT and the constructor list, after RowVersion.
        /// </summary>
        private KeyValuePair<string, string> GetView349()
        {
            // The argument order, not the store column order, must match the OrdenSKU property
            // order. PrecioUnitario therefore has to stay the sixteenth argument unless the type
            // changes with it.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.OrdenSKUSet", "\r\n    SELECT VALUE -- Constructing OrdenSKUSet\r\n        [IPointModel.OrdenSKU](T1.OrdenSKU_IDOrdenSKU, T1.OrdenSKU_Cantidad, T1.OrdenSKU_IDOrden, T1.OrdenSKU_IDSKUEmpresa, T1.OrdenSKU_UsrCreacion, T1.OrdenSKU_FechaCreacion, T1.OrdenSKU_UsrModificacion, T1.OrdenSKU_FechaModificacion, T1.OrdenSKU_Dato1, T1.OrdenSKU_Dato2, T1.OrdenSKU_Dato3, T1.OrdenSKU_Dato4, T1.OrdenSKU_Dato5, T1.OrdenSKU_Dato6, T1.OrdenSKU_RowVersion, T1.OrdenSKU_PrecioUnitario)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Orden_SKU AS OrdenSKU_IDOrdenSKU, \r\n            T.Cantidad AS OrdenSKU_Cantidad, \r\n            T.ID_Orden AS OrdenSKU_IDOrden, \r\n            T.ID_SKU_Empresa AS OrdenSKU_IDSKUEmpresa, \r\n            T.Usr_Creacion AS OrdenSKU_UsrCreacion, \r\n            T.Fecha_Creacion AS OrdenSKU_FechaCreacion, \r\n            T.Usr_Modificacion AS OrdenSKU_UsrModificacion, \r\n            T.Fecha_Modificacion AS OrdenSKU_FechaModificacion, \r\n            T.Dato1 AS OrdenSKU_Dato1, \r\n            T.Dato2 AS OrdenSKU_Dato2, \r\n            T.Dato3 AS OrdenSKU_Dato3, \r\n            T.Dato4 AS OrdenSKU_Dato4, \r\n            T.Dato5 AS OrdenSKU_Dato5, \r\n            T.Dato6 AS OrdenSKU_Dato6, \r\n            T.Row_Version AS OrdenSKU_RowVersion, \r\n            T.Precio_Unitario AS OrdenSKU_PrecioUnitario, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Orden_SKU AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps Packing_List_Linea to PackingListLinea with 15 properties, including the Dato1 to
        /// Dato6 fields.
        /// </summary>
        private KeyValuePair<string, string> GetView350()
        {
            // ID_Surtido, ID_Carton and ID_Remito are copied as plain values. The query joins
            // nothing, so the rows they point to are not read by this view.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PackingListLineaSet", "\r\n    SELECT VALUE -- Constructing PackingListLineaSet\r\n        [IPointModel.PackingListLinea](T1.PackingListLinea_IDPackingListLinea, T1.PackingListLinea_IDSurtido, T1.PackingListLinea_IDCarton, T1.PackingListLinea_IDRemito, T1.PackingListLinea_UsrCreacion, T1.PackingListLinea_FechaCreacion, T1.PackingListLinea_UsrModificacion, T1.PackingListLinea_FechaModificacion, T1.PackingListLinea_Dato1, T1.PackingListLinea_Dato2, T1.PackingListLinea_Dato3, T1.PackingListLinea_Dato4, T1.PackingListLinea_Dato5, T1.PackingListLinea_Dato6, T1.PackingListLinea_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Packing_List_Linea AS PackingListLinea_IDPackingListLinea, \r\n            T.ID_Surtido AS PackingListLinea_IDSurtido, \r\n            T.ID_Carton AS PackingListLinea_IDCarton, \r\n            T.ID_Remito AS PackingListLinea_IDRemito, \r\n            T.Usr_Creacion AS PackingListLinea_UsrCreacion, \r\n            T.Fecha_Creacion AS PackingListLinea_FechaCreacion, \r\n            T.Usr_Modificacion AS PackingListLinea_UsrModificacion, \r\n            T.Fecha_Modificacion AS PackingListLinea_FechaModificacion, \r\n            T.Dato1 AS PackingListLinea_Dato1, \r\n            T.Dato2 AS PackingListLinea_Dato2, \r\n            T.Dato3 AS PackingListLinea_Dato3, \r\n            T.Dato4 AS PackingListLinea_Dato4, \r\n            T.Dato5 AS PackingListLinea_Dato5, \r\n            T.Dato6 AS PackingListLinea_Dato6, \r\n            T.Row_Version AS PackingListLinea_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Packing_List_Linea AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps Pedido_SKU to PedidoSKU. At 25 constructor arguments it is one of the wider views
        /// here.
        /// </summary>
        private KeyValuePair<string, string> GetView351()
        {
            // 2220 sets only the initial capacity. If the text outgrows it, the buffer expands and
            // the result is the same.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2220);
            builder.Append("\r\n    SELECT VALUE -- Constructing PedidoSKUSet\r\n        [IPointModel.PedidoSKU]");
            builder.Append("(T1.PedidoSKU_IDPedidoProducto, T1.PedidoSKU_CantidadPedida, T1.PedidoSKU_Cantid");
            builder.Append("adReservadaDB, T1.PedidoSKU_CantidadAbastecida, T1.PedidoSKU_CantidadNoAbastecer");
            builder.Append(", T1.PedidoSKU_IDSKUEmpresa, T1.PedidoSKU_IDPedido, T1.PedidoSKU_Vigente, T1.Ped");
            builder.Append("idoSKU_UsrCreacion, T1.PedidoSKU_FechaCreacion, T1.PedidoSKU_UsrModificacion, T1");
            builder.Append(".PedidoSKU_FechaModificacion, T1.PedidoSKU_Dato1, T1.PedidoSKU_Dato2, T1.PedidoS");
            builder.Append("KU_Dato3, T1.PedidoSKU_Dato4, T1.PedidoSKU_Dato5, T1.PedidoSKU_Dato6, T1.PedidoS");
            builder.Append("KU_RowVersion, T1.PedidoSKU_EsSaldo, T1.PedidoSKU_PrecioUnitario, T1.PedidoSKU_D");
            // The alias [PedidoSKU.Total_Linea] is bracket-escaped because it contains a dot.
            // Without the brackets, Entity SQL would read PedidoSKU as a name and Total_Linea as a
            // member of it.
            builder.Append("escuento1, T1.PedidoSKU_Descuento2, T1.PedidoSKU_ImporteLinea, T1.[PedidoSKU.Tot");
            // The 25 arguments end here. Total_Linea is the only alias that breaks the
            // PedidoSKU_Property pattern, and it must be spelled with the same brackets as in the
            // inner SELECT.
            builder.Append("al_Linea])\r\n    FROM (\r\n        SELECT \r\n            T.ID_Pedido_Producto AS Ped");
            builder.Append("idoSKU_IDPedidoProducto, \r\n            T.Cantidad_Pedida AS PedidoSKU_CantidadPe");
            // Cantidad_Reservada is exposed as the property CantidadReservadaDB, which carries a
            // DB suffix the store column lacks. Cantidad_Abastecida and Cantidad_No_Abastecer
            // follow the usual pattern.
            builder.Append("dida, \r\n            T.Cantidad_Reservada AS PedidoSKU_CantidadReservadaDB, \r\n   ");
            builder.Append("         T.Cantidad_Abastecida AS PedidoSKU_CantidadAbastecida, \r\n            T.");
            builder.Append("Cantidad_No_Abastecer AS PedidoSKU_CantidadNoAbastecer, \r\n            T.ID_SKU_E");
            builder.Append("mpresa AS PedidoSKU_IDSKUEmpresa, \r\n            T.ID_Pedido AS PedidoSKU_IDPedid");
            builder.Append("o, \r\n            T.Vigente AS PedidoSKU_Vigente, \r\n            T.Usr_Creacion AS");
            builder.Append(" PedidoSKU_UsrCreacion, \r\n            T.Fecha_Creacion AS PedidoSKU_FechaCreacio");
            builder.Append("n, \r\n            T.Usr_Modificacion AS PedidoSKU_UsrModificacion, \r\n            ");
            builder.Append("T.Fecha_Modificacion AS PedidoSKU_FechaModificacion, \r\n            T.Dato1 AS Pe");
            builder.Append("didoSKU_Dato1, \r\n            T.Dato2 AS PedidoSKU_Dato2, \r\n            T.Dato3 A");
            builder.Append("S PedidoSKU_Dato3, \r\n            T.Dato4 AS PedidoSKU_Dato4, \r\n            T.Dat");
            builder.Append("o5 AS PedidoSKU_Dato5, \r\n            T.Dato6 AS PedidoSKU_Dato6, \r\n            T");
            builder.Append(".Row_Version AS PedidoSKU_RowVersion, \r\n            T.Es_Saldo AS PedidoSKU_EsSa");
            builder.Append("ldo, \r\n            T.Precio_Unitario AS PedidoSKU_PrecioUnitario, \r\n            ");
            builder.Append("T.Descuento1 AS PedidoSKU_Descuento1, \r\n            T.Descuento2 AS PedidoSKU_De");
            builder.Append("scuento2, \r\n            T.Importe_Linea AS PedidoSKU_ImporteLinea, \r\n           ");
            // T.Total_Linea is read like any other column. The view computes nothing from
            // Importe_Linea, Descuento1 or Descuento2, so the property gets whatever the table
            // stores.
            builder.Append(" T.Total_Linea AS [PedidoSKU.Total_Linea], \r\n            True AS _from0\r\n       ");
            builder.Append(" FROM IPointModelStoreContainer.Pedido_SKU AS T\r\n    ) AS T1");
            // The returned value is the concatenation of every chunk above, in order. Reordering
            // the Append calls would scramble the query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PedidoSKUSet", builder.ToString());
        }
        /// <summary>
        /// Maps Permiso_Seguridad to PermisoSeguridad with 11 properties and no Dato fields.
        /// </summary>
        private KeyValuePair<string, string> GetView352()
        {
            // ID_Entidad_Sistema feeds IDEntidad, while the separate Entidad column feeds
            // tEntidad, so the two similar property names come from different columns.
            // ID_Unidad_Gestion, ID_Usuario and ID_Rol pass through unchanged, and any rule on
            // which of them is set lies outside this query.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PermisoSeguridadSet", "\r\n    SELECT VALUE -- Constructing PermisoSeguridadSet\r\n        [IPointModel.PermisoSeguridad](T1.PermisoSeguridad_IDPermisoSeguridad, T1.PermisoSeguridad_IDUnidadGestion, T1.PermisoSeguridad_IDEntidad, T1.PermisoSeguridad_IDUsuario, T1.PermisoSeguridad_IDRol, T1.PermisoSeguridad_tEntidad, T1.PermisoSeguridad_UsrCreacion, T1.PermisoSeguridad_FechaCreacion, T1.PermisoSeguridad_UsrModificacion, T1.PermisoSeguridad_FechaModificacion, T1.PermisoSeguridad_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Permiso_Seguridad AS PermisoSeguridad_IDPermisoSeguridad, \r\n            T.ID_Unidad_Gestion AS PermisoSeguridad_IDUnidadGestion, \r\n            T.ID_Entidad_Sistema AS PermisoSeguridad_IDEntidad, \r\n            T.ID_Usuario AS PermisoSeguridad_IDUsuario, \r\n            T.ID_Rol AS PermisoSeguridad_IDRol, \r\n            T.Entidad AS PermisoSeguridad_tEntidad, \r\n            T.Usr_Creacion AS PermisoSeguridad_UsrCreacion, \r\n            T.Fecha_Creacion AS PermisoSeguridad_FechaCreacion, \r\n            T.Usr_Modificacion AS PermisoSeguridad_UsrModificacion, \r\n            T.Fecha_Modificacion AS PermisoSeguridad_FechaModificacion, \r\n            T.Row_Version AS PermisoSeguridad_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Permiso_Seguridad AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps Plan_Pagos to PlanPagos with 26 constructor arguments, ending with Nombre.
        /// </summary>
        private KeyValuePair<string, string> GetView353()
        {
            // 2328 is the starting buffer size only. If the text is longer, the StringBuilder
            // grows and the returned string is unaffected.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2328);
            builder.Append("\r\n    SELECT VALUE -- Constructing PlanPagosSet\r\n        [IPointModel.PlanPagos]");
            builder.Append("(T1.PlanPagos_IDPlanPagos, T1.PlanPagos_Cuotas, T1.PlanPagos_ImporteDesde, T1.Pl");
            builder.Append("anPagos_ImporteHasta, T1.PlanPagos_Interes, T1.PlanPagos_IDTarjetaCredito, T1.Pl");
            builder.Append("anPagos_IDEmpresa, T1.PlanPagos_IDImpuestoIvaInteres, T1.PlanPagos_UsrCreacion, ");
            builder.Append("T1.PlanPagos_FechaCreacion, T1.PlanPagos_UsrModificacion, T1.PlanPagos_FechaModi");
            builder.Append("ficacion, T1.PlanPagos_Dato1, T1.PlanPagos_Dato2, T1.PlanPagos_Dato3, T1.PlanPag");
            builder.Append("os_Dato4, T1.PlanPagos_Dato5, T1.PlanPagos_Dato6, T1.PlanPagos_RowVersion, T1.Pl");
            // The constructor list continues across chunks with Borrado, MostrarComoPromo and the
            // two interest-absorption percentages. Their positions must match the PlanPagos
            // property order.
            builder.Append("anPagos_Borrado, T1.PlanPagos_MostrarComoPromo, T1.PlanPagos_PorcentajeInteresAb");
            builder.Append("sorcionBanco, T1.PlanPagos_PorcentajeInteresAbsorcionEmpresa, T1.PlanPagos_DiasP");
            // Nombre is the twenty-sixth and last argument, matching its place as the last aliased
            // column before the constant in the inner SELECT.
            builder.Append("araCobro, T1.PlanPagos_Arancel, T1.PlanPagos_Nombre)\r\n    FROM (\r\n        SELECT");
            builder.Append(" \r\n            T.ID_Plan_Pagos AS PlanPagos_IDPlanPagos, \r\n            T.Cuotas ");
            builder.Append("AS PlanPagos_Cuotas, \r\n            T.Importe_Desde AS PlanPagos_ImporteDesde, \r\n");
            builder.Append("            T.Importe_Hasta AS PlanPagos_ImporteHasta, \r\n            T.Interes A");
            builder.Append("S PlanPagos_Interes, \r\n            T.ID_Tarjeta_Credito AS PlanPagos_IDTarjetaCr");
            builder.Append("edito, \r\n            T.ID_Empresa AS PlanPagos_IDEmpresa, \r\n            T.ID_IVA");
            // The upper-case store column ID_IVA_INTERES is aliased to IDImpuestoIvaInteres.
            // Column names in this table do not all share one casing, so they must be copied
            // exactly.
            builder.Append("_INTERES AS PlanPagos_IDImpuestoIvaInteres, \r\n            T.Usr_Creacion AS Plan");
            builder.Append("Pagos_UsrCreacion, \r\n            T.Fecha_Creacion AS PlanPagos_FechaCreacion, \r\n");
            builder.Append("            T.Usr_Modificacion AS PlanPagos_UsrModificacion, \r\n            T.Fec");
            builder.Append("ha_Modificacion AS PlanPagos_FechaModificacion, \r\n            T.Dato1 AS PlanPag");
            builder.Append("os_Dato1, \r\n            T.Dato2 AS PlanPagos_Dato2, \r\n            T.Dato3 AS Pla");
            builder.Append("nPagos_Dato3, \r\n            T.Dato4 AS PlanPagos_Dato4, \r\n            T.Dato5 AS");
            builder.Append(" PlanPagos_Dato5, \r\n            T.Dato6 AS PlanPagos_Dato6, \r\n            T.Row_");
            // Borrado is read as an ordinary value. With no WHERE clause, rows are returned
            // whatever this flag holds, so any filtering on it has to happen in queries over
            // PlanPagosSet.
            builder.Append("Version AS PlanPagos_RowVersion, \r\n            T.Borrado AS PlanPagos_Borrado, \r");
            builder.Append("\n            T.Mostrar_Como_Promo AS PlanPagos_MostrarComoPromo, \r\n            T");
            // The store column names abbreviate the percentage as Ptaje. The full word Porcentaje
            // appears only in the property aliases.
            builder.Append(".Ptaje_Interes_Abs_Banco AS PlanPagos_PorcentajeInteresAbsorcionBanco, \r\n       ");
            builder.Append("     T.Ptaje_Interes_Abs_Empresa AS PlanPagos_PorcentajeInteresAbsorcionEmpresa,");
            builder.Append(" \r\n            T.Dias_Para_Cobro AS PlanPagos_DiasParaCobro, \r\n            T.Ara");
            builder.Append("ncel AS PlanPagos_Arancel, \r\n            T.Nombre AS PlanPagos_Nombre, \r\n       ");
            builder.Append("     True AS _from0\r\n        FROM IPointModelStoreContainer.Plan_Pagos AS T\r\n   ");
            builder.Append(" ) AS T1");
            // The returned value is the key IPointEntities.PlanPagosSet paired with the joined
            // text of every chunk appended above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PlanPagosSet", builder.ToString());
        }
        /// <summary>
        /// Maps the POS table to POS entities. It has the widest constructor in this class, with 32
        /// arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView354()
        {
            // 2527 sizes the initial buffer only. Exceeding it makes StringBuilder reallocate and
            // does not change the text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2527);
            builder.Append("\r\n    SELECT VALUE -- Constructing POSSet\r\n        [IPointModel.POS](T1.POS_IDPO");
            builder.Append("S, T1.POS_Numero, T1.POS_Descripcion, T1.POS_EsFijo, T1.POS_IDSucursal, T1.POS_I");
            builder.Append("DCajaAcumula, T1.POS_IDImpresoraFacturas, T1.POS_IDImpresoraRemitos, T1.POS_Pued");
            builder.Append("eCerrarVta, T1.POS_IDMonedaFacturacionDefault, T1.POS_IDTipoDocumentoFacturacion");
            builder.Append("Default, T1.POS_UsrCreacion, T1.POS_FechaCreacion, T1.POS_UsrModificacion, T1.PO");
            builder.Append("S_FechaModificacion, T1.POS_Dato1, T1.POS_Dato2, T1.POS_Dato3, T1.POS_Dato4, T1.");
            builder.Append("POS_Dato5, T1.POS_Dato6, T1.POS_RowVersion, T1.POS_Borrado, T1.POS_CodigoValidac");
            // Argument order from here on is RowVersion, Borrado, CodigoValidacionTC,
            // IDImagenFondo, IntervaloSync, AdmiteFacturarEmpleados, then NumeroFiscal. A property
            // added to the type needs its argument at the matching position.
            builder.Append("ionTC, T1.POS_IDImagenFondo, T1.POS_IntervaloSync, T1.POS_AdmiteFacturarEmpleado");
            builder.Append("s, T1.POS_NumeroFiscal, T1.POS_MemoriaFiscalDisponible, T1.POS_CajaTipoSupermerc");
            // CAEPosID and CAEAPosID close the list as arguments 31 and 32, in the same order as
            // their aliases at the end of the inner SELECT.
            builder.Append("ado, T1.POS_CAEPosID, T1.POS_CAEAPosID)\r\n    FROM (\r\n        SELECT \r\n          ");
            builder.Append("  T.ID_POS AS POS_IDPOS, \r\n            T.Numero AS POS_Numero, \r\n            T.D");
            builder.Append("escripcion AS POS_Descripcion, \r\n            T.Es_Fijo AS POS_EsFijo, \r\n        ");
            builder.Append("    T.ID_Sucursal AS POS_IDSucursal, \r\n            T.ID_Caja_Acumula AS POS_IDCa");
            builder.Append("jaAcumula, \r\n            T.ID_Impresora_facturas AS POS_IDImpresoraFacturas, \r\n ");
            builder.Append("           T.ID_Impresora_remitos AS POS_IDImpresoraRemitos, \r\n            T.Pue");
            // ID_Moneda_Fact_Default and ID_Tipo_Documento_Fact_Default have abbreviated store
            // names. They are expanded to ...FacturacionDefault only in the aliases.
            builder.Append("de_Cerrar_Vta AS POS_PuedeCerrarVta, \r\n            T.ID_Moneda_Fact_Default AS P");
            builder.Append("OS_IDMonedaFacturacionDefault, \r\n            T.ID_Tipo_Documento_Fact_Default AS");
            builder.Append(" POS_IDTipoDocumentoFacturacionDefault, \r\n            T.Usr_Creacion AS POS_UsrC");
            builder.Append("reacion, \r\n            T.Fecha_Creacion AS POS_FechaCreacion, \r\n            T.Us");
            builder.Append("r_Modificacion AS POS_UsrModificacion, \r\n            T.Fecha_Modificacion AS POS");
            builder.Append("_FechaModificacion, \r\n            T.Dato1 AS POS_Dato1, \r\n            T.Dato2 AS");
            builder.Append(" POS_Dato2, \r\n            T.Dato3 AS POS_Dato3, \r\n            T.Dato4 AS POS_Dat");
            builder.Append("o4, \r\n            T.Dato5 AS POS_Dato5, \r\n            T.Dato6 AS POS_Dato6, \r\n  ");
            builder.Append("          T.Row_Version AS POS_RowVersion, \r\n            T.Borrado AS POS_Borrad");
            // Cod_Valid_TC becomes CodigoValidacionTC, so a search by property name will not find
            // the store column.
            builder.Append("o, \r\n            T.Cod_Valid_TC AS POS_CodigoValidacionTC, \r\n            T.ID_Im");
            builder.Append("agen_Fondo AS POS_IDImagenFondo, \r\n            T.Intervalo_Sync AS POS_Intervalo");
            builder.Append("Sync, \r\n            T.Admite_Facturar_Empleados AS POS_AdmiteFacturarEmpleados, ");
            // MEMORIA_FISCAL_DISP is upper case while its neighbours are mixed case. The store
            // name must keep that spelling for the column to be found.
            builder.Append("\r\n            T.Numero_Fiscal AS POS_NumeroFiscal, \r\n            T.MEMORIA_FISCA");
            builder.Append("L_DISP AS POS_MemoriaFiscalDisponible, \r\n            T.Caja_Tipo_Supermercado AS");
            builder.Append(" POS_CajaTipoSupermercado, \r\n            T.CAE_POS_ID AS POS_CAEPosID, \r\n       ");
            builder.Append("     T.CAEA_POS_ID AS POS_CAEAPosID, \r\n            True AS _from0\r\n        FROM ");
            builder.Append("IPointModelStoreContainer.POS AS T\r\n    ) AS T1");
            // The returned value is the key IPointEntities.POSSet paired with the joined text of
            // every chunk above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.POSSet", builder.ToString());
        }
        /// <summary>
        /// Maps Precio_Competencia_SKU to PrecioCompetencia with 18 properties. The entity name
        /// leaves out the SKU suffix that the store table and key column carry.
        /// </summary>
        private KeyValuePair<string, string> GetView355()
        {
            // The key column ID_Precio_Competencia_SKU fills IDPrecioCompetencia. Empresa is a
            // column of its own, separate from the ID_SKU_Empresa and ID_Producto_Empresa
            // references, and IDProductoEmpresa is the last argument, after RowVersion.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.PrecioCompetenciaSet", "\r\n    SELECT VALUE -- Constructing PrecioCompetenciaSet\r\n        [IPointModel.PrecioCompetencia](T1.PrecioCompetencia_IDPrecioCompetencia, T1.PrecioCompetencia_Empresa, T1.PrecioCompetencia_Precio, T1.PrecioCompetencia_IDSKUEmpresa, T1.PrecioCompetencia_FechaRelevado, T1.PrecioCompetencia_IDMoneda, T1.PrecioCompetencia_UsrCreacion, T1.PrecioCompetencia_FechaCreacion, T1.PrecioCompetencia_UsrModificacion, T1.PrecioCompetencia_FechaModificacion, T1.PrecioCompetencia_Dato1, T1.PrecioCompetencia_Dato2, T1.PrecioCompetencia_Dato3, T1.PrecioCompetencia_Dato4, T1.PrecioCompetencia_Dato5, T1.PrecioCompetencia_Dato6, T1.PrecioCompetencia_RowVersion, T1.PrecioCompetencia_IDProductoEmpresa)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Precio_Competencia_SKU AS PrecioCompetencia_IDPrecioCompetencia, \r\n            T.Empresa AS PrecioCompetencia_Empresa, \r\n            T.Precio AS PrecioCompetencia_Precio, \r\n            T.ID_SKU_Empresa AS PrecioCompetencia_IDSKUEmpresa, \r\n            T.Fecha_Relevado AS PrecioCompetencia_FechaRelevado, \r\n            T.ID_Moneda AS PrecioCompetencia_IDMoneda, \r\n            T.Usr_Creacion AS PrecioCompetencia_UsrCreacion, \r\n            T.Fecha_Creacion AS PrecioCompetencia_FechaCreacion, \r\n            T.Usr_Modificacion AS PrecioCompetencia_UsrModificacion, \r\n            T.Fecha_Modificacion AS PrecioCompetencia_FechaModificacion, \r\n            T.Dato1 AS PrecioCompetencia_Dato1, \r\n            T.Dato2 AS PrecioCompetencia_Dato2, \r\n            T.Dato3 AS PrecioCompetencia_Dato3, \r\n            T.Dato4 AS PrecioCompetencia_Dato4, \r\n            T.Dato5 AS PrecioCompetencia_Dato5, \r\n            T.Dato6 AS PrecioCompetencia_Dato6, \r\n            T.Row_Version AS PrecioCompetencia_RowVersion, \r\n            T.ID_Producto_Empresa AS PrecioCompetencia_IDProductoEmpresa, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Precio_Competencia_SKU AS T\r\n    ) AS T1");
        }
    }
}
