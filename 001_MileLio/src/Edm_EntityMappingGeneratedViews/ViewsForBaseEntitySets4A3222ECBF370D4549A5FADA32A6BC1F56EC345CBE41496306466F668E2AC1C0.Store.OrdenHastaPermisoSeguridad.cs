/*
 * Supplies Entity SQL view definitions for nine store entity sets, one private method per set.
 * Each method returns a pair: the key is the store entity-set name qualified by
 * IPointModelStoreContainer, and the value is a query that rebuilds that set's rows from a
 * conceptual entity set in IPointEntities. Every query has the same two layers. An inner SELECT
 * reads the conceptual properties and renames them to aliases, and an outer SELECT VALUE passes
 * those aliases by position to the store type's constructor. The methods share no state and can be
 * called in any order; three of them build their text with a StringBuilder and the rest pass a
 * verbatim literal straight into the pair.
 */
using System;
using System.Collections.Generic;
using System.Data.Mapping;
using System.Text;

namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0  : EntityViewContainer
    { 
        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden
    /// Edm.EntityType: IPointModel.Store.Orden
    /// Table: [dbo].[Orden]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView99()
        {
            // The key names the store set and the value holds the view text. The inner query reads
            // IPointEntities.OrdenSet and the outer one builds IPointModel.Store.Orden, so each
            // store row is expressed in terms of a conceptual entity. Aliases that contain a dot,
            // such as Orden.ID_Orden, need square brackets, or Entity SQL would read the dot as
            // member access; Orden_Fecha needs none. Entity SQL type constructors bind arguments
            // by position, so T.Fecha lands as the second argument only because Orden_Fecha is
            // second in the list. T.tTipoOrden is renamed to Orden.Tipo_Orden here.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden", @"
    SELECT VALUE -- Constructing Orden
        [IPointModel.Store.Orden](T1.[Orden.ID_Orden], T1.Orden_Fecha, T1.[Orden.Entrega_completa_est], T1.[Orden.Tipo_Orden], T1.[Orden.ID_Proveedor], T1.Orden_Finalizada, T1.[Orden.Usr_Creacion], T1.[Orden.Fecha_Creacion], T1.[Orden.Usr_Modificacion], T1.[Orden.Fecha_Modificacion], T1.[Orden.Row_Version], T1.Orden_Dato1, T1.Orden_Dato2, T1.Orden_Dato3, T1.Orden_Dato4, T1.Orden_Dato5, T1.Orden_Dato6, T1.[Orden.Nro_Orden_Proveedor], T1.[Orden.ID_Sucursal_Recepcion], T1.[Orden.ID_CLIENTE], T1.Orden_Comentarios)
    FROM (
        SELECT 
            T.IDOrden AS [Orden.ID_Orden], 
            T.Fecha AS Orden_Fecha, 
            T.Entregacompletaest AS [Orden.Entrega_completa_est], 
            T.tTipoOrden AS [Orden.Tipo_Orden], 
            T.IDProveedor AS [Orden.ID_Proveedor], 
            T.Finalizada AS Orden_Finalizada, 
            T.UsrCreacion AS [Orden.Usr_Creacion], 
            T.FechaCreacion AS [Orden.Fecha_Creacion], 
            T.UsrModificacion AS [Orden.Usr_Modificacion], 
            T.FechaModificacion AS [Orden.Fecha_Modificacion], 
            T.RowVersion AS [Orden.Row_Version], 
            T.Dato1 AS Orden_Dato1, 
            T.Dato2 AS Orden_Dato2, 
            T.Dato3 AS Orden_Dato3, 
            T.Dato4 AS Orden_Dato4, 
            T.Dato5 AS Orden_Dato5, 
            T.Dato6 AS Orden_Dato6, 
            T.NroOrdenProveedor AS [Orden.Nro_Orden_Proveedor], 
            T.IDSucursalRecepcion AS [Orden.ID_Sucursal_Recepcion], 
            T.IDCliente AS [Orden.ID_CLIENTE], 
            T.Comentarios AS Orden_Comentarios, 
            True AS _from0
        FROM IPointEntities.OrdenSet AS T
    ) AS T1");
            // The method keeps no state, so repeated calls return the same key and equal view
            // text.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden_Entrega_Parcial
    /// Edm.EntityType: IPointModel.Store.Orden_Entrega_Parcial
    /// Table: [dbo].[Orden_Entrega_Parcial]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView100()
        {
            // The constructor argument is only the initial buffer capacity. If the appended text
            // is longer, the builder grows on its own, so this number affects allocation and never
            // the resulting query.
            StringBuilder queryStringBuilder = new StringBuilder(2768);
            // A single Append of the whole view gives the same string a plain literal would, as in
            // GetView99. T.IDFacturaCompraTerceros feeds the alias
            // Orden_Entrega_Parcial.ID_Factura_Terceros, so the conceptual property name and the
            // store-side name differ and each must be edited on its own side. The outer
            // constructor takes 22 arguments, in the order the store type declares its properties.
            queryStringBuilder.Append(@"
    SELECT VALUE -- Constructing Orden_Entrega_Parcial
        [IPointModel.Store.Orden_Entrega_Parcial](T1.[Orden_Entrega_Parcial.ID_Orden_Entrega_Parcial], T1.[Orden_Entrega_Parcial.Fecha_Estimada_Entrega], T1.[Orden_Entrega_Parcial.ID_Orden], T1.[Orden_Entrega_Parcial.ID_Proveedor], T1.[Orden_Entrega_Parcial.ID_Factura_Terceros], T1.[Orden_Entrega_Parcial.Comentarios], T1.[Orden_Entrega_Parcial.Nro_Despacho_Aduana], T1.[Orden_Entrega_Parcial.Usr_Creacion], T1.[Orden_Entrega_Parcial.Fecha_Creacion], T1.[Orden_Entrega_Parcial.Usr_Modificacion], T1.[Orden_Entrega_Parcial.Fecha_Modificacion], T1.[Orden_Entrega_Parcial.Row_Version], T1.[Orden_Entrega_Parcial.Dato1], T1.[Orden_Entrega_Parcial.Dato2], T1.[Orden_Entrega_Parcial.Dato3], T1.[Orden_Entrega_Parcial.Dato4], T1.[Orden_Entrega_Parcial.Dato5], T1.[Orden_Entrega_Parcial.Dato6], T1.[Orden_Entrega_Parcial.Nro_Doc_Proveedor], T1.[Orden_Entrega_Parcial.Fecha_Recepcion_Real], T1.[Orden_Entrega_Parcial.ID_Deposito_Ubicacion_Ingreso], T1.[Orden_Entrega_Parcial.Fecha_Doc_Proveedor])
    FROM (
        SELECT 
            T.IDOrdenEntregaParcial AS [Orden_Entrega_Parcial.ID_Orden_Entrega_Parcial], 
            T.FechaEstimadaEntrega AS [Orden_Entrega_Parcial.Fecha_Estimada_Entrega], 
            T.IDOrden AS [Orden_Entrega_Parcial.ID_Orden], 
            T.IDProveedor AS [Orden_Entrega_Parcial.ID_Proveedor], 
            T.IDFacturaCompraTerceros AS [Orden_Entrega_Parcial.ID_Factura_Terceros], 
            T.Comentarios AS [Orden_Entrega_Parcial.Comentarios], 
            T.NroDespachoAduana AS [Orden_Entrega_Parcial.Nro_Despacho_Aduana], 
            T.UsrCreacion AS [Orden_Entrega_Parcial.Usr_Creacion], 
            T.FechaCreacion AS [Orden_Entrega_Parcial.Fecha_Creacion], 
            T.UsrModificacion AS [Orden_Entrega_Parcial.Usr_Modificacion], 
            T.FechaModificacion AS [Orden_Entrega_Parcial.Fecha_Modificacion], 
            T.RowVersion AS [Orden_Entrega_Parcial.Row_Version], 
            T.Dato1 AS [Orden_Entrega_Parcial.Dato1], 
            T.Dato2 AS [Orden_Entrega_Parcial.Dato2], 
            T.Dato3 AS [Orden_Entrega_Parcial.Dato3], 
            T.Dato4 AS [Orden_Entrega_Parcial.Dato4], 
            T.Dato5 AS [Orden_Entrega_Parcial.Dato5], 
            T.Dato6 AS [Orden_Entrega_Parcial.Dato6], 
            T.NroDocProveedor AS [Orden_Entrega_Parcial.Nro_Doc_Proveedor], 
            T.FechaRecepcionReal AS [Orden_Entrega_Parcial.Fecha_Recepcion_Real], 
            T.IDDepositoUbicacionIngreso AS [Orden_Entrega_Parcial.ID_Deposito_Ubicacion_Ingreso], 
            T.FechaDocProveedor AS [Orden_Entrega_Parcial.Fecha_Doc_Proveedor], 
            True AS _from0
        FROM IPointEntities.OrdenEntregaParcialSet AS T
    ) AS T1");
            // ToString turns the buffered text into the pair's value. The key must spell the store
            // set name exactly as IPointModelStoreContainer.Orden_Entrega_Parcial, because the key
            // is what ties this view to that set.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden_Entrega_Parcial", queryStringBuilder.ToString());
            // The pair is returned as built, and nothing is cached between calls.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden_Entrega_Parcial_SKU
    /// Edm.EntityType: IPointModel.Store.Orden_Entrega_Parcial_SKU
    /// Table: [dbo].[Orden_Entrega_Parcial_SKU]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView101()
        {
            // The capacity rule from GetView100 applies here too: 2289 only presizes the buffer,
            // and a longer query still builds correctly.
            StringBuilder queryStringBuilder = new StringBuilder(2289);
            // T.IDEntregaParcial feeds the alias
            // Orden_Entrega_Parcial_SKU.ID_Orden_Entrega_Parcial, which is the fifth constructor
            // argument. T.CantEstimada and T.CantEntregada come second and third.
            // T.IDFacturaTercerosLinea is sixth, before the five audit columns and Dato1 through
            // Dato6, for 17 arguments in all. Inserting a column means adding it to the inner
            // SELECT and at the matching position in the constructor list.
            queryStringBuilder.Append(@"
    SELECT VALUE -- Constructing Orden_Entrega_Parcial_SKU
        [IPointModel.Store.Orden_Entrega_Parcial_SKU](T1.[Orden_Entrega_Parcial_SKU.ID_Orden_Entrega_Parcial_SKU], T1.[Orden_Entrega_Parcial_SKU.Cant_Estimada], T1.[Orden_Entrega_Parcial_SKU.Cant_Entregada], T1.[Orden_Entrega_Parcial_SKU.ID_SKU_Empresa], T1.[Orden_Entrega_Parcial_SKU.ID_Orden_Entrega_Parcial], T1.[Orden_Entrega_Parcial_SKU.ID_Factura_Terceros_Linea], T1.[Orden_Entrega_Parcial_SKU.Usr_Creacion], T1.[Orden_Entrega_Parcial_SKU.Fecha_Creacion], T1.[Orden_Entrega_Parcial_SKU.Usr_Modificacion], T1.[Orden_Entrega_Parcial_SKU.Fecha_Modificacion], T1.[Orden_Entrega_Parcial_SKU.Row_Version], T1.[Orden_Entrega_Parcial_SKU.Dato1], T1.[Orden_Entrega_Parcial_SKU.Dato2], T1.[Orden_Entrega_Parcial_SKU.Dato3], T1.[Orden_Entrega_Parcial_SKU.Dato4], T1.[Orden_Entrega_Parcial_SKU.Dato5], T1.[Orden_Entrega_Parcial_SKU.Dato6])
    FROM (
        SELECT 
            T.IDOrdenEntregaParcialSKU AS [Orden_Entrega_Parcial_SKU.ID_Orden_Entrega_Parcial_SKU], 
            T.CantEstimada AS [Orden_Entrega_Parcial_SKU.Cant_Estimada], 
            T.CantEntregada AS [Orden_Entrega_Parcial_SKU.Cant_Entregada], 
            T.IDSKUEmpresa AS [Orden_Entrega_Parcial_SKU.ID_SKU_Empresa], 
            T.IDEntregaParcial AS [Orden_Entrega_Parcial_SKU.ID_Orden_Entrega_Parcial], 
            T.IDFacturaTercerosLinea AS [Orden_Entrega_Parcial_SKU.ID_Factura_Terceros_Linea], 
            T.UsrCreacion AS [Orden_Entrega_Parcial_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Orden_Entrega_Parcial_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Orden_Entrega_Parcial_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Orden_Entrega_Parcial_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Orden_Entrega_Parcial_SKU.Row_Version], 
            T.Dato1 AS [Orden_Entrega_Parcial_SKU.Dato1], 
            T.Dato2 AS [Orden_Entrega_Parcial_SKU.Dato2], 
            T.Dato3 AS [Orden_Entrega_Parcial_SKU.Dato3], 
            T.Dato4 AS [Orden_Entrega_Parcial_SKU.Dato4], 
            T.Dato5 AS [Orden_Entrega_Parcial_SKU.Dato5], 
            T.Dato6 AS [Orden_Entrega_Parcial_SKU.Dato6], 
            True AS _from0
        FROM IPointEntities.OrdenEntregaParcialSKUSet AS T
    ) AS T1");
            // The key names the Orden_Entrega_Parcial_SKU store set and the value is the buffered
            // view text.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden_Entrega_Parcial_SKU", queryStringBuilder.ToString());
            // The pair is returned unchanged; the method reads no fields, so its result does not
            // depend on call order.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden_Insumo
    /// Edm.EntityType: IPointModel.Store.Orden_Insumo
    /// Table: [dbo].[Orden_Insumo]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView102()
        {
            // The constructor takes exactly nine arguments: the key, Cantidad, ID_Orden,
            // ID_SKU_Empresa and the five audit columns from Usr_Creacion to Row_Version. Unlike
            // Orden_SKU, this view has no Dato1 to Dato6 columns. Each inner property is copied
            // one to one under a bracketed dotted alias, with no computed values.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden_Insumo", @"
    SELECT VALUE -- Constructing Orden_Insumo
        [IPointModel.Store.Orden_Insumo](T1.[Orden_Insumo.ID_Orden_Insumo], T1.[Orden_Insumo.Cantidad], T1.[Orden_Insumo.ID_Orden], T1.[Orden_Insumo.ID_SKU_Empresa], T1.[Orden_Insumo.Usr_Creacion], T1.[Orden_Insumo.Fecha_Creacion], T1.[Orden_Insumo.Usr_Modificacion], T1.[Orden_Insumo.Fecha_Modificacion], T1.[Orden_Insumo.Row_Version])
    FROM (
        SELECT 
            T.IDOrdenInsumo AS [Orden_Insumo.ID_Orden_Insumo], 
            T.Cantidad AS [Orden_Insumo.Cantidad], 
            T.IDOrden AS [Orden_Insumo.ID_Orden], 
            T.IDSKUEmpresa AS [Orden_Insumo.ID_SKU_Empresa], 
            T.UsrCreacion AS [Orden_Insumo.Usr_Creacion], 
            T.FechaCreacion AS [Orden_Insumo.Fecha_Creacion], 
            T.UsrModificacion AS [Orden_Insumo.Usr_Modificacion], 
            T.FechaModificacion AS [Orden_Insumo.Fecha_Modificacion], 
            T.RowVersion AS [Orden_Insumo.Row_Version], 
            True AS _from0
        FROM IPointEntities.OrdenInsumoSet AS T
    ) AS T1");
            // The pair is returned as built; no other member of this class is touched.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden_Insumo_Consumido
    /// Edm.EntityType: IPointModel.Store.Orden_Insumo_Consumido
    /// Table: [dbo].[Orden_Insumo_Consumido]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView103()
        {
            // T.IDInsumo is read from the conceptual side but surfaces under the alias
            // Orden_Insumo_Consumido.ID_Orden_Insumo, the second of nine constructor arguments.
            // T.IDRemito and T.IDMovimientoStock follow as the third and fourth. The audit columns
            // close the list in the same order every other view here uses.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden_Insumo_Consumido", @"
    SELECT VALUE -- Constructing Orden_Insumo_Consumido
        [IPointModel.Store.Orden_Insumo_Consumido](T1.[Orden_Insumo_Consumido.ID_Orden_Insumo_Consumido], T1.[Orden_Insumo_Consumido.ID_Orden_Insumo], T1.[Orden_Insumo_Consumido.ID_Remito], T1.[Orden_Insumo_Consumido.ID_Movimiento_Stock], T1.[Orden_Insumo_Consumido.Usr_Creacion], T1.[Orden_Insumo_Consumido.Fecha_Creacion], T1.[Orden_Insumo_Consumido.Usr_Modificacion], T1.[Orden_Insumo_Consumido.Fecha_Modificacion], T1.[Orden_Insumo_Consumido.Row_Version])
    FROM (
        SELECT 
            T.IDOrdenInsumoConsumido AS [Orden_Insumo_Consumido.ID_Orden_Insumo_Consumido], 
            T.IDInsumo AS [Orden_Insumo_Consumido.ID_Orden_Insumo], 
            T.IDRemito AS [Orden_Insumo_Consumido.ID_Remito], 
            T.IDMovimientoStock AS [Orden_Insumo_Consumido.ID_Movimiento_Stock], 
            T.UsrCreacion AS [Orden_Insumo_Consumido.Usr_Creacion], 
            T.FechaCreacion AS [Orden_Insumo_Consumido.Fecha_Creacion], 
            T.UsrModificacion AS [Orden_Insumo_Consumido.Usr_Modificacion], 
            T.FechaModificacion AS [Orden_Insumo_Consumido.Fecha_Modificacion], 
            T.RowVersion AS [Orden_Insumo_Consumido.Row_Version], 
            True AS _from0
        FROM IPointEntities.OrdenInsumoConsumidoSet AS T
    ) AS T1");
            // The key and view text are fixed, so every call returns equal content.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Orden_SKU
    /// Edm.EntityType: IPointModel.Store.Orden_SKU
    /// Table: [dbo].[Orden_SKU]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView104()
        {
            // The constructor takes 16 arguments. The nine key, quantity, reference and audit
            // columns come first, then Dato1 through Dato6, and PrecioUnitario comes last as
            // Orden_SKU.Precio_Unitario. Because binding is positional, moving Precio_Unitario in
            // the inner SELECT alone would not change which constructor slot receives it; only the
            // outer list decides that.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Orden_SKU", @"
    SELECT VALUE -- Constructing Orden_SKU
        [IPointModel.Store.Orden_SKU](T1.[Orden_SKU.ID_Orden_SKU], T1.[Orden_SKU.Cantidad], T1.[Orden_SKU.ID_Orden], T1.[Orden_SKU.ID_SKU_Empresa], T1.[Orden_SKU.Usr_Creacion], T1.[Orden_SKU.Fecha_Creacion], T1.[Orden_SKU.Usr_Modificacion], T1.[Orden_SKU.Fecha_Modificacion], T1.[Orden_SKU.Row_Version], T1.[Orden_SKU.Dato1], T1.[Orden_SKU.Dato2], T1.[Orden_SKU.Dato3], T1.[Orden_SKU.Dato4], T1.[Orden_SKU.Dato5], T1.[Orden_SKU.Dato6], T1.[Orden_SKU.Precio_Unitario])
    FROM (
        SELECT 
            T.IDOrdenSKU AS [Orden_SKU.ID_Orden_SKU], 
            T.Cantidad AS [Orden_SKU.Cantidad], 
            T.IDOrden AS [Orden_SKU.ID_Orden], 
            T.IDSKUEmpresa AS [Orden_SKU.ID_SKU_Empresa], 
            T.UsrCreacion AS [Orden_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Orden_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Orden_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Orden_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Orden_SKU.Row_Version], 
            T.Dato1 AS [Orden_SKU.Dato1], 
            T.Dato2 AS [Orden_SKU.Dato2], 
            T.Dato3 AS [Orden_SKU.Dato3], 
            T.Dato4 AS [Orden_SKU.Dato4], 
            T.Dato5 AS [Orden_SKU.Dato5], 
            T.Dato6 AS [Orden_SKU.Dato6], 
            T.PrecioUnitario AS [Orden_SKU.Precio_Unitario], 
            True AS _from0
        FROM IPointEntities.OrdenSKUSet AS T
    ) AS T1");
            // The pair is returned unchanged.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Packing_List_Linea
    /// Edm.EntityType: IPointModel.Store.Packing_List_Linea
    /// Table: [dbo].[Packing_List_Linea]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView105()
        {
            // This view builds Packing_List_Linea from PackingListLineaSet with 15 arguments. The
            // four identifiers are the line key, ID_Surtido, ID_Carton and ID_Remito. They are
            // followed by the five audit columns and then Dato1 through Dato6, each copied
            // unchanged under a bracketed alias.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Packing_List_Linea", @"
    SELECT VALUE -- Constructing Packing_List_Linea
        [IPointModel.Store.Packing_List_Linea](T1.[Packing_List_Linea.ID_Packing_List_Linea], T1.[Packing_List_Linea.ID_Surtido], T1.[Packing_List_Linea.ID_Carton], T1.[Packing_List_Linea.ID_Remito], T1.[Packing_List_Linea.Usr_Creacion], T1.[Packing_List_Linea.Fecha_Creacion], T1.[Packing_List_Linea.Usr_Modificacion], T1.[Packing_List_Linea.Fecha_Modificacion], T1.[Packing_List_Linea.Row_Version], T1.[Packing_List_Linea.Dato1], T1.[Packing_List_Linea.Dato2], T1.[Packing_List_Linea.Dato3], T1.[Packing_List_Linea.Dato4], T1.[Packing_List_Linea.Dato5], T1.[Packing_List_Linea.Dato6])
    FROM (
        SELECT 
            T.IDPackingListLinea AS [Packing_List_Linea.ID_Packing_List_Linea], 
            T.IDSurtido AS [Packing_List_Linea.ID_Surtido], 
            T.IDCarton AS [Packing_List_Linea.ID_Carton], 
            T.IDRemito AS [Packing_List_Linea.ID_Remito], 
            T.UsrCreacion AS [Packing_List_Linea.Usr_Creacion], 
            T.FechaCreacion AS [Packing_List_Linea.Fecha_Creacion], 
            T.UsrModificacion AS [Packing_List_Linea.Usr_Modificacion], 
            T.FechaModificacion AS [Packing_List_Linea.Fecha_Modificacion], 
            T.RowVersion AS [Packing_List_Linea.Row_Version], 
            T.Dato1 AS [Packing_List_Linea.Dato1], 
            T.Dato2 AS [Packing_List_Linea.Dato2], 
            T.Dato3 AS [Packing_List_Linea.Dato3], 
            T.Dato4 AS [Packing_List_Linea.Dato4], 
            T.Dato5 AS [Packing_List_Linea.Dato5], 
            T.Dato6 AS [Packing_List_Linea.Dato6], 
            True AS _from0
        FROM IPointEntities.PackingListLineaSet AS T
    ) AS T1");
            // The method keeps no state between calls.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Pedido_SKU
    /// Edm.EntityType: IPointModel.Store.Pedido_SKU
    /// Table: [dbo].[Pedido_SKU]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView106()
        {
            // As in GetView100, 2378 is only a starting capacity; the appended query is never
            // truncated to it.
            StringBuilder queryStringBuilder = new StringBuilder(2378);
            // This is the widest view here, with 25 constructor arguments. T.CantidadReservadaDB
            // is renamed to Pedido_SKU.Cantidad_Reservada, while the other quantities keep their
            // stems. T.Total_Linea is read with an underscore but T.ImporteLinea is not; both must
            // match the conceptual property names exactly, or the query will not resolve. The
            // price and discount columns follow Dato6 in the order Precio_Unitario, Descuento1,
            // Descuento2, Importe_Linea and Total_Linea.
            queryStringBuilder.Append(@"
    SELECT VALUE -- Constructing Pedido_SKU
        [IPointModel.Store.Pedido_SKU](T1.[Pedido_SKU.ID_Pedido_Producto], T1.[Pedido_SKU.Cantidad_Pedida], T1.[Pedido_SKU.Cantidad_Reservada], T1.[Pedido_SKU.Cantidad_Abastecida], T1.[Pedido_SKU.Cantidad_No_Abastecer], T1.[Pedido_SKU.ID_SKU_Empresa], T1.[Pedido_SKU.ID_Pedido], T1.[Pedido_SKU.Vigente], T1.[Pedido_SKU.Es_Saldo], T1.[Pedido_SKU.Usr_Creacion], T1.[Pedido_SKU.Fecha_Creacion], T1.[Pedido_SKU.Usr_Modificacion], T1.[Pedido_SKU.Fecha_Modificacion], T1.[Pedido_SKU.Row_Version], T1.[Pedido_SKU.Dato1], T1.[Pedido_SKU.Dato2], T1.[Pedido_SKU.Dato3], T1.[Pedido_SKU.Dato4], T1.[Pedido_SKU.Dato5], T1.[Pedido_SKU.Dato6], T1.[Pedido_SKU.Precio_Unitario], T1.[Pedido_SKU.Descuento1], T1.[Pedido_SKU.Descuento2], T1.[Pedido_SKU.Importe_Linea], T1.[Pedido_SKU.Total_Linea])
    FROM (
        SELECT 
            T.IDPedidoProducto AS [Pedido_SKU.ID_Pedido_Producto], 
            T.CantidadPedida AS [Pedido_SKU.Cantidad_Pedida], 
            T.CantidadReservadaDB AS [Pedido_SKU.Cantidad_Reservada], 
            T.CantidadAbastecida AS [Pedido_SKU.Cantidad_Abastecida], 
            T.CantidadNoAbastecer AS [Pedido_SKU.Cantidad_No_Abastecer], 
            T.IDSKUEmpresa AS [Pedido_SKU.ID_SKU_Empresa], 
            T.IDPedido AS [Pedido_SKU.ID_Pedido], 
            T.Vigente AS [Pedido_SKU.Vigente], 
            T.EsSaldo AS [Pedido_SKU.Es_Saldo], 
            T.UsrCreacion AS [Pedido_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Pedido_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Pedido_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Pedido_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Pedido_SKU.Row_Version], 
            T.Dato1 AS [Pedido_SKU.Dato1], 
            T.Dato2 AS [Pedido_SKU.Dato2], 
            T.Dato3 AS [Pedido_SKU.Dato3], 
            T.Dato4 AS [Pedido_SKU.Dato4], 
            T.Dato5 AS [Pedido_SKU.Dato5], 
            T.Dato6 AS [Pedido_SKU.Dato6], 
            T.PrecioUnitario AS [Pedido_SKU.Precio_Unitario], 
            T.Descuento1 AS [Pedido_SKU.Descuento1], 
            T.Descuento2 AS [Pedido_SKU.Descuento2], 
            T.ImporteLinea AS [Pedido_SKU.Importe_Linea], 
            T.Total_Linea AS [Pedido_SKU.Total_Linea], 
            True AS _from0
        FROM IPointEntities.PedidoSKUSet AS T
    ) AS T1");
            // The buffered text becomes the value, and the key names the Pedido_SKU store set.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Pedido_SKU", queryStringBuilder.ToString());
            // The pair is returned unchanged.
            return keyValuePairResult;
        }

        /// <summary>
        /// 
    /// IPointModelStoreContainer.Permiso_Seguridad
    /// Edm.EntityType: IPointModel.Store.Permiso_Seguridad
    /// Table: [dbo].[Permiso_Seguridad]
    /// 
        /// </summary>
        private KeyValuePair<String, String> GetView107()
        {
            // The constructor takes 11 arguments. T.IDEntidad is renamed to
            // Permiso_Seguridad.ID_Entidad_Sistema, and T.tEntidad to Permiso_Seguridad.Entidad,
            // so the conceptual and store names differ for these two columns. ID_Unidad_Gestion,
            // ID_Usuario and ID_Rol keep their stems, and the five audit columns come last.
            KeyValuePair<String, String> keyValuePairResult = new KeyValuePair<String, String>("IPointModelStoreContainer.Permiso_Seguridad", @"
    SELECT VALUE -- Constructing Permiso_Seguridad
        [IPointModel.Store.Permiso_Seguridad](T1.[Permiso_Seguridad.ID_Permiso_Seguridad], T1.[Permiso_Seguridad.ID_Unidad_Gestion], T1.[Permiso_Seguridad.ID_Entidad_Sistema], T1.[Permiso_Seguridad.ID_Usuario], T1.[Permiso_Seguridad.ID_Rol], T1.[Permiso_Seguridad.Entidad], T1.[Permiso_Seguridad.Usr_Creacion], T1.[Permiso_Seguridad.Fecha_Creacion], T1.[Permiso_Seguridad.Usr_Modificacion], T1.[Permiso_Seguridad.Fecha_Modificacion], T1.[Permiso_Seguridad.Row_Version])
    FROM (
        SELECT 
            T.IDPermisoSeguridad AS [Permiso_Seguridad.ID_Permiso_Seguridad], 
            T.IDUnidadGestion AS [Permiso_Seguridad.ID_Unidad_Gestion], 
            T.IDEntidad AS [Permiso_Seguridad.ID_Entidad_Sistema], 
            T.IDUsuario AS [Permiso_Seguridad.ID_Usuario], 
            T.IDRol AS [Permiso_Seguridad.ID_Rol], 
            T.tEntidad AS [Permiso_Seguridad.Entidad], 
            T.UsrCreacion AS [Permiso_Seguridad.Usr_Creacion], 
            T.FechaCreacion AS [Permiso_Seguridad.Fecha_Creacion], 
            T.UsrModificacion AS [Permiso_Seguridad.Usr_Modificacion], 
            T.FechaModificacion AS [Permiso_Seguridad.Fecha_Modificacion], 
            T.RowVersion AS [Permiso_Seguridad.Row_Version], 
            True AS _from0
        FROM IPointEntities.PermisoSeguridadSet AS T
    ) AS T1");
            // The method shares nothing with the other views and can be called on its own.
            return keyValuePairResult;
        }
    }
}
