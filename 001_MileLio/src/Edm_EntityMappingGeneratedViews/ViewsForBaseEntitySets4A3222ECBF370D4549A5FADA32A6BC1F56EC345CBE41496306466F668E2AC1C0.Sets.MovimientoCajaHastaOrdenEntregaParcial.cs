/*
 * Supplies the Entity SQL view text for nine entity sets in the IPointEntities container, one
 * private GetView method per set. Each method returns a pair whose key is the qualified set name
 * and whose value is a query that reads every row of one IPointModelStoreContainer table. The
 * query's inner SELECT renames each store column to an alias, and the outer SELECT VALUE passes
 * those aliases to an IPointModel type constructor. The methods share no state and do not depend
 * on each other, so they can be called in any order. Being private, they are reachable only from
 * within this partial class.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// The view for IPointEntities.MovimientoCajaSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView337()
        {
            // The argument sets the builder's starting capacity in characters. The one Append that
            // follows writes the whole query, and the builder grows by itself if the text is
            // longer, so this value affects allocation only, never the returned text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2805);
            // The inner SELECT has no WHERE clause, so every Movimiento_Caja row becomes one
            // MovimientoCaja entity. In Entity SQL a type constructor takes its arguments by
            // position in the type's property order. The list after [IPointModel.MovimientoCaja]
            // must therefore keep that order, and a new column needs both an alias in the inner
            // SELECT and a slot in the constructor. Most aliases follow the store column name with
            // the underscores removed. Bach_ID is the exception: it feeds MovimientoCaja_BatchID,
            // so a change on either side must update only that one alias line.
            builder.Append("\r\n    SELECT VALUE -- Constructing MovimientoCajaSet\r\n        [IPointModel.Movim" +
                    "ientoCaja](T1.MovimientoCaja_IDMovimientoCaja, T1.MovimientoCaja_Descripcion, T1" +
                    ".MovimientoCaja_FechaHora, T1.MovimientoCaja_Monto, T1.MovimientoCaja_IDCaja, T1" +
                    ".MovimientoCaja_IDTipoMovimientoCaja, T1.MovimientoCaja_IDTipoMedioPago, T1.Movi" +
                    "mientoCaja_IDMoneda, T1.MovimientoCaja_IDDocumento, T1.MovimientoCaja_UsrCreacio" +
                    "n, T1.MovimientoCaja_FechaCreacion, T1.MovimientoCaja_UsrModificacion, T1.Movimi" +
                    "entoCaja_FechaModificacion, T1.MovimientoCaja_Dato1, T1.MovimientoCaja_Dato2, T1" +
                    ".MovimientoCaja_Dato3, T1.MovimientoCaja_Dato4, T1.MovimientoCaja_Dato5, T1.Movi" +
                    "mientoCaja_Dato6, T1.MovimientoCaja_RowVersion, T1.MovimientoCaja_Manual, T1.Mov" +
                    "imientoCaja_Extornado, T1.MovimientoCaja_Cotizacion, T1.MovimientoCaja_IDArqueoA" +
                    "pertura, T1.MovimientoCaja_IDPlanPagos, T1.MovimientoCaja_IDTipoDocVale, T1.Movi" +
                    "mientoCaja_BatchID, T1.MovimientoCaja_IDFacturaMedioPago, T1.MovimientoCaja_NroC" +
                    "omprobante)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Movimiento_Caja AS Mo" +
                    "vimientoCaja_IDMovimientoCaja, \r\n            T.Descripcion AS MovimientoCaja_Des" +
                    "cripcion, \r\n            T.Fecha_Hora AS MovimientoCaja_FechaHora, \r\n            " +
                    "T.Monto AS MovimientoCaja_Monto, \r\n            T.ID_Caja AS MovimientoCaja_IDCaj" +
                    "a, \r\n            T.ID_Tipo_Movimiento_Caja AS MovimientoCaja_IDTipoMovimientoCaj" +
                    "a, \r\n            T.ID_Tipo_Medio_Pago AS MovimientoCaja_IDTipoMedioPago, \r\n     " +
                    "       T.ID_Moneda AS MovimientoCaja_IDMoneda, \r\n            T.ID_Documento AS M" +
                    "ovimientoCaja_IDDocumento, \r\n            T.Usr_Creacion AS MovimientoCaja_UsrCre" +
                    "acion, \r\n            T.Fecha_Creacion AS MovimientoCaja_FechaCreacion, \r\n       " +
                    "     T.Usr_Modificacion AS MovimientoCaja_UsrModificacion, \r\n            T.Fecha" +
                    "_Modificacion AS MovimientoCaja_FechaModificacion, \r\n            T.Dato1 AS Movi" +
                    "mientoCaja_Dato1, \r\n            T.Dato2 AS MovimientoCaja_Dato2, \r\n            T" +
                    ".Dato3 AS MovimientoCaja_Dato3, \r\n            T.Dato4 AS MovimientoCaja_Dato4, \r" +
                    "\n            T.Dato5 AS MovimientoCaja_Dato5, \r\n            T.Dato6 AS Movimient" +
                    "oCaja_Dato6, \r\n            T.Row_Version AS MovimientoCaja_RowVersion, \r\n       " +
                    "     T.Manual AS MovimientoCaja_Manual, \r\n            T.Extornado AS MovimientoC" +
                    "aja_Extornado, \r\n            T.Cotizacion AS MovimientoCaja_Cotizacion, \r\n      " +
                    "      T.ID_Arqueo_Apertura AS MovimientoCaja_IDArqueoApertura, \r\n            T.I" +
                    "D_Plan_Pagos AS MovimientoCaja_IDPlanPagos, \r\n            T.ID_Tipo_Doc_Vale AS " +
                    "MovimientoCaja_IDTipoDocVale, \r\n            T.Bach_ID AS MovimientoCaja_BatchID," +
                    " \r\n            T.ID_Factura_Medio_Pago AS MovimientoCaja_IDFacturaMedioPago, \r\n " +
                    "           T.Nro_Comprobante AS MovimientoCaja_NroComprobante, \r\n            Tru" +
                    "e AS _from0\r\n        FROM IPointModelStoreContainer.Movimiento_Caja AS T\r\n    ) " +
                    "AS T1");
            // The key must equal the set's container-qualified name exactly, since it is the only
            // thing tying this text to MovimientoCajaSet. ToString copies the accumulated query
            // out of the builder at this point.
            return new KeyValuePair<string, string>("IPointEntities.MovimientoCajaSet", builder.ToString());
        }
        /// <summary>
        /// The view for IPointEntities.MovimientoStockSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView338()
        {
            // The capacity here covers the combined length of both Append calls below. If the
            // query outgrows it, the only cost is a reallocation, with no truncation.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2515);
            // The first piece stops right after "T1." and the next Append starts with
            // "MovimientoStock_IDSKUEmpresa". The builder joins them with no separator into the
            // single identifier T1.MovimientoStock_IDSKUEmpresa. Adding whitespace at either end
            // of the break, or swapping the two calls, would split that name and make the query
            // fail to parse.
            builder.Append("\r\n    SELECT VALUE -- Constructing MovimientoStockSet\r\n        [IPointModel.Movi" +
                    "mientoStock](T1.MovimientoStock_IDMovimientoStock, T1.MovimientoStock_Fecha, T1.");
            // The second piece finishes the constructor's argument list and holds the whole inner
            // SELECT. The store column ID_Deposito_Ubicacion is exposed as
            // MovimientoStock_IDUbicacion, and the uppercase column ID_SUCURSAL as
            // MovimientoStock_IDSucursal. The two pieces must keep
            // MovimientoStock_IDEntregaParcial and MovimientoStock_IDSucursal in the same
            // positions in both lists, because the constructor reads its arguments by position.
            builder.Append("MovimientoStock_IDSKUEmpresa, T1.MovimientoStock_Cantidad, T1.MovimientoStock_ID" +
                    "Ubicacion, T1.MovimientoStock_IDTipoMovimiento, T1.MovimientoStock_IDUsrResponsa" +
                    "ble, T1.MovimientoStock_IDRemitoLinea, T1.MovimientoStock_IDDocumento, T1.Movimi" +
                    "entoStock_IDCarton, T1.MovimientoStock_Observaciones, T1.MovimientoStock_Auditad" +
                    "o, T1.MovimientoStock_UsrCreacion, T1.MovimientoStock_FechaCreacion, T1.Movimien" +
                    "toStock_UsrModificacion, T1.MovimientoStock_FechaModificacion, T1.MovimientoStoc" +
                    "k_Dato1, T1.MovimientoStock_Dato2, T1.MovimientoStock_Dato3, T1.MovimientoStock_" +
                    "Dato4, T1.MovimientoStock_Dato5, T1.MovimientoStock_Dato6, T1.MovimientoStock_Ro" +
                    "wVersion, T1.MovimientoStock_IDEntregaParcial, T1.MovimientoStock_IDSucursal)\r\n " +
                    "   FROM (\r\n        SELECT \r\n            T.ID_Movimiento_Stock AS MovimientoStock" +
                    "_IDMovimientoStock, \r\n            T.Fecha AS MovimientoStock_Fecha, \r\n          " +
                    "  T.ID_SKU_Empresa AS MovimientoStock_IDSKUEmpresa, \r\n            T.Cantidad AS " +
                    "MovimientoStock_Cantidad, \r\n            T.ID_Deposito_Ubicacion AS MovimientoSto" +
                    "ck_IDUbicacion, \r\n            T.ID_Tipo_Movimiento_Stock AS MovimientoStock_IDTi" +
                    "poMovimiento, \r\n            T.ID_Usr_Responsable AS MovimientoStock_IDUsrRespons" +
                    "able, \r\n            T.ID_Remito_Linea AS MovimientoStock_IDRemitoLinea, \r\n      " +
                    "      T.ID_Documento AS MovimientoStock_IDDocumento, \r\n            T.ID_Carton A" +
                    "S MovimientoStock_IDCarton, \r\n            T.Observaciones AS MovimientoStock_Obs" +
                    "ervaciones, \r\n            T.Auditado AS MovimientoStock_Auditado, \r\n            " +
                    "T.Usr_Creacion AS MovimientoStock_UsrCreacion, \r\n            T.Fecha_Creacion AS" +
                    " MovimientoStock_FechaCreacion, \r\n            T.Usr_Modificacion AS MovimientoSt" +
                    "ock_UsrModificacion, \r\n            T.Fecha_Modificacion AS MovimientoStock_Fecha" +
                    "Modificacion, \r\n            T.Dato1 AS MovimientoStock_Dato1, \r\n            T.Da" +
                    "to2 AS MovimientoStock_Dato2, \r\n            T.Dato3 AS MovimientoStock_Dato3, \r\n" +
                    "            T.Dato4 AS MovimientoStock_Dato4, \r\n            T.Dato5 AS Movimient" +
                    "oStock_Dato5, \r\n            T.Dato6 AS MovimientoStock_Dato6, \r\n            T.Ro" +
                    "w_Version AS MovimientoStock_RowVersion, \r\n            T.ID_Entrega_Parcial AS M" +
                    "ovimientoStock_IDEntregaParcial, \r\n            T.ID_SUCURSAL AS MovimientoStock_" +
                    "IDSucursal, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer" +
                    ".Movimiento_Stock AS T\r\n    ) AS T1");
            // This pairs the MovimientoStockSet key with the text from both Append calls
            // concatenated in call order.
            return new KeyValuePair<string, string>("IPointEntities.MovimientoStockSet", builder.ToString());
        }
        /// <summary>
        /// The view for IPointEntities.MoviminetoStockUFSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView339()
        {
            // Only string literals are joined here, so C# folds them into one constant string and
            // no builder is needed. The set name, the type name and the table Movimineto_Stock_UF
            // all use the spelling Movimineto, and the query refers to each of them by exact text.
            // ID_Movimiento_Stock has the same column name as in the Movimiento_Stock view, but it
            // is read here from a different table. The constructor receives eight arguments, and
            // their order must match the inner aliases one for one.
            return new KeyValuePair<string, string>("IPointEntities.MoviminetoStockUFSet", "\r\n    SELECT VALUE -- Constructing MoviminetoStockUFSet\r\n        [IPointM" +
                    "odel.MoviminetoStockUF](T1.MoviminetoStockUF_IDMovimientoStock, T1.MoviminetoSto" +
                    "ckUF_IDUnidadFisica, T1.MoviminetoStockUF_CantidadUF, T1.MoviminetoStockUF_UsrCre" +
                    "acion, T1.MoviminetoStockUF_FechaCreacion, T1.MoviminetoStockUF_UsrModificacion, " +
                    "T1.MoviminetoStockUF_FechaModificacion, T1.MoviminetoStockUF_RowVersion)\r\n    FR" +
                    "OM (\r\n        SELECT \r\n            T.ID_Movimiento_Stock AS MoviminetoStockUF_I" +
                    "DMovimientoStock, \r\n            T.ID_Unidad_Fisica AS MoviminetoStockUF_IDUnidadF" +
                    "isica, \r\n            T.Cantidad_UF AS MoviminetoStockUF_CantidadUF, \r\n          " +
                    "  T.Usr_Creacion AS MoviminetoStockUF_UsrCreacion, \r\n            T.Fecha_Creacion A" +
                    "S MoviminetoStockUF_FechaCreacion, \r\n            T.Usr_Modificacion AS MoviminetoS" +
                    "tockUF_UsrModificacion, \r\n            T.Fecha_Modificacion AS MoviminetoStockUF_Fe" +
                    "chaModificacion, \r\n            T.Row_Version AS MoviminetoStockUF_RowVersion, \r\n  " +
                    "          True AS _from0\r\n        FROM IPointModelStoreContainer.Movimineto_Stock" +
                    "_UF AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// The view for IPointEntities.NotificacionSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView340()
        {
            // The starting capacity spans the two Append calls below. It changes only when the
            // buffer grows, never what ToString returns.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2545);
            // As in the stock view, this piece ends on "T1." and the next Append supplies the rest
            // of that argument name, so the break must stay unpadded. Three properties carry a
            // leading t: Tipo_Notificacion becomes Notificacion_tTipoNotificacion, Estado becomes
            // Notificacion_tEstado, and Entidad becomes Notificacion_tEntidad. Any reference to
            // these aliases has to use the t-prefixed names.
            builder.Append("\r\n    SELECT VALUE -- Constructing NotificacionSet\r\n        [IPointModel.Notific" +
                    "acion](T1.Notificacion_IDNotificacion, T1.Notificacion_Titulo, T1.Notificacion_M" +
                    "ensaje, T1.Notificacion_tTipoNotificacion, T1.Notificacion_tEstado, T1.Notificac" +
                    "ion_FechaNotificacion, T1.Notificacion_FechaLimite, T1.Notificacion_FechaCerrado" +
                    ", T1.Notificacion_IDUsuarioAsignado, T1.Notificacion_IDEmpresa, T1.Notificacion_" +
                    "IDSucursalOrigen, T1.Notificacion_IDSucursalDestino, T1.Notificacion_IDArea, T1.");
            // The inner SELECT here maps ID_Notificacion_Relacionada to
            // Notificacion_IDNotificacionRelacionada, and ID_Area to Notificacion_IDArea. The rows
            // are read unfiltered from the Notificacion table.
            builder.Append("Notificacion_tEntidad, T1.Notificacion_IDEntidad, T1.Notificacion_IDNotificacion" +
                    "Relacionada, T1.Notificacion_UsrCreacion, T1.Notificacion_FechaCreacion, T1.Noti" +
                    "ficacion_UsrModificacion, T1.Notificacion_FechaModificacion, T1.Notificacion_Dat" +
                    "o1, T1.Notificacion_Dato2, T1.Notificacion_Dato3, T1.Notificacion_Dato4, T1.Noti" +
                    "ficacion_Dato5, T1.Notificacion_Dato6, T1.Notificacion_RowVersion)\r\n    FROM (\r\n" +
                    "        SELECT \r\n            T.ID_Notificacion AS Notificacion_IDNotificacion, \r" +
                    "\n            T.Titulo AS Notificacion_Titulo, \r\n            T.Mensaje AS Notific" +
                    "acion_Mensaje, \r\n            T.Tipo_Notificacion AS Notificacion_tTipoNotificaci" +
                    "on, \r\n            T.Estado AS Notificacion_tEstado, \r\n            T.Fecha_Notifi" +
                    "cacion AS Notificacion_FechaNotificacion, \r\n            T.Fecha_Limite AS Notifi" +
                    "cacion_FechaLimite, \r\n            T.Fecha_Cerrado AS Notificacion_FechaCerrado, " +
                    "\r\n            T.ID_Usuario_Asignado AS Notificacion_IDUsuarioAsignado, \r\n       " +
                    "     T.ID_Empresa AS Notificacion_IDEmpresa, \r\n            T.ID_Sucursal_Origen " +
                    "AS Notificacion_IDSucursalOrigen, \r\n            T.ID_Sucursal_Destino AS Notific" +
                    "acion_IDSucursalDestino, \r\n            T.ID_Area AS Notificacion_IDArea, \r\n     " +
                    "       T.Entidad AS Notificacion_tEntidad, \r\n            T.ID_Entidad AS Notific" +
                    "acion_IDEntidad, \r\n            T.ID_Notificacion_Relacionada AS Notificacion_IDN" +
                    "otificacionRelacionada, \r\n            T.Usr_Creacion AS Notificacion_UsrCreacion" +
                    ", \r\n            T.Fecha_Creacion AS Notificacion_FechaCreacion, \r\n            T." +
                    "Usr_Modificacion AS Notificacion_UsrModificacion, \r\n            T.Fecha_Modifica" +
                    "cion AS Notificacion_FechaModificacion, \r\n            T.Dato1 AS Notificacion_Da" +
                    "to1, \r\n            T.Dato2 AS Notificacion_Dato2, \r\n            T.Dato3 AS Notif" +
                    "icacion_Dato3, \r\n            T.Dato4 AS Notificacion_Dato4, \r\n            T.Dato" +
                    "5 AS Notificacion_Dato5, \r\n            T.Dato6 AS Notificacion_Dato6, \r\n        " +
                    "    T.Row_Version AS Notificacion_RowVersion, \r\n            True AS _from0\r\n    " +
                    "    FROM IPointModelStoreContainer.Notificacion AS T\r\n    ) AS T1");
            // The returned value is the full text of both Appends, keyed by the NotificacionSet
            // name.
            return new KeyValuePair<string, string>("IPointEntities.NotificacionSet", builder.ToString());
        }
        /// <summary>
        /// The view for IPointEntities.NotificacionAccionSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView341()
        {
            // The whole query is built as a single constant expression. Tipo_Accion maps to
            // NotificacionAccion_tTipoAccion, and Cerrar_Notificacion maps to
            // NotificacionAccion_CerrarNotificacion. ID_Notificacion is carried through as
            // NotificacionAccion_IDNotificacion, the value that links an action row to a
            // Notificacion row. As elsewhere, the constructor arguments follow the inner aliases
            // in order, so inserting a column means touching both lists at the same position.
            return new KeyValuePair<string, string>("IPointEntities.NotificacionAccionSet", "\r\n    SELECT VALUE -- Constructing NotificacionAccionSet\r\n        [IPointM" +
                    "odel.NotificacionAccion](T1.NotificacionAccion_IDNotificacionAccion, T1.Notifica" +
                    "cionAccion_tTipoAccion, T1.NotificacionAccion_IDNotificacion, T1.NotificacionAcc" +
                    "ion_IDUsuario, T1.NotificacionAccion_Comentarios, T1.NotificacionAccion_CerrarNo" +
                    "tificacion, T1.NotificacionAccion_UsrCreacion, T1.NotificacionAccion_FechaCreaci" +
                    "on, T1.NotificacionAccion_UsrModificacion, T1.NotificacionAccion_FechaModificaci" +
                    "on, T1.NotificacionAccion_Dato1, T1.NotificacionAccion_Dato2, T1.NotificacionAcci" +
                    "on_Dato3, T1.NotificacionAccion_Dato4, T1.NotificacionAccion_Dato5, T1.Notificaci" +
                    "onAccion_Dato6, T1.NotificacionAccion_RowVersion)\r\n    FROM (\r\n        SELECT \r" +
                    "\n            T.ID_Notificacion_Accion AS NotificacionAccion_IDNotificacionAccion, " +
                    "\r\n            T.Tipo_Accion AS NotificacionAccion_tTipoAccion, \r\n            T.ID" +
                    "_Notificacion AS NotificacionAccion_IDNotificacion, \r\n            T.ID_Usuario AS" +
                    " NotificacionAccion_IDUsuario, \r\n            T.Comentarios AS NotificacionAccion_Co" +
                    "mentarios, \r\n            T.Cerrar_Notificacion AS NotificacionAccion_CerrarNotific" +
                    "acion, \r\n            T.Usr_Creacion AS NotificacionAccion_UsrCreacion, \r\n        " +
                    "    T.Fecha_Creacion AS NotificacionAccion_FechaCreacion, \r\n            T.Usr_Mo" +
                    "dificacion AS NotificacionAccion_UsrModificacion, \r\n            T.Fecha_Modificac" +
                    "ion AS NotificacionAccion_FechaModificacion, \r\n            T.Dato1 AS Notificacio" +
                    "nAccion_Dato1, \r\n            T.Dato2 AS NotificacionAccion_Dato2, \r\n            T.Da" +
                    "to3 AS NotificacionAccion_Dato3, \r\n            T.Dato4 AS NotificacionAccion_Dato4," +
                    " \r\n            T.Dato5 AS NotificacionAccion_Dato5, \r\n            T.Dato6 AS Noti" +
                    "ficacionAccion_Dato6, \r\n            T.Row_Version AS NotificacionAccion_RowVersion, " +
                    "\r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Notificacio" +
                    "n_Accion AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// The view for IPointEntities.ObjetivoSucursalSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView342()
        {
            // The builder is presized for the single Append that follows. Text longer than the
            // capacity only makes the builder expand.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2170);
            // Tipo maps to ObjetivoSucursal_tTipo, and the abbreviated store column Can_Dias_Venta
            // maps to ObjetivoSucursal_CantidadDiasVenta. Both come last in the inner SELECT and
            // last in the constructor, so their relative order must be kept together.
            // Vigencia_Desde and Vigencia_Hasta are passed through unchanged, and no range check
            // between them takes place in this query.
            builder.Append("\r\n    SELECT VALUE -- Constructing ObjetivoSucursalSet\r\n        [IPointModel.Obj" +
                    "etivoSucursal](T1.ObjetivoSucursal_IDObjetivoSucursal, T1.ObjetivoSucursal_Descr" +
                    "ipcion, T1.ObjetivoSucursal_ObjetivoMonto, T1.ObjetivoSucursal_ObjetivoUnidades," +
                    " T1.ObjetivoSucursal_VigenciaDesde, T1.ObjetivoSucursal_VigenciaHasta, T1.Objeti" +
                    "voSucursal_IDSucursal, T1.ObjetivoSucursal_Codigo, T1.ObjetivoSucursal_UsrCreaci" +
                    "on, T1.ObjetivoSucursal_FechaCreacion, T1.ObjetivoSucursal_UsrModificacion, T1.O" +
                    "bjetivoSucursal_FechaModificacion, T1.ObjetivoSucursal_Dato1, T1.ObjetivoSucursa" +
                    "l_Dato2, T1.ObjetivoSucursal_Dato3, T1.ObjetivoSucursal_Dato4, T1.ObjetivoSucurs" +
                    "al_Dato5, T1.ObjetivoSucursal_Dato6, T1.ObjetivoSucursal_RowVersion, T1.Objetivo" +
                    "Sucursal_tTipo, T1.ObjetivoSucursal_CantidadDiasVenta)\r\n    FROM (\r\n        SELE" +
                    "CT \r\n            T.ID_Objetivo_Sucursal AS ObjetivoSucursal_IDObjetivoSucursal, " +
                    "\r\n            T.Descripcion AS ObjetivoSucursal_Descripcion, \r\n            T.Obj" +
                    "etivo_Monto AS ObjetivoSucursal_ObjetivoMonto, \r\n            T.Objetivo_Unidades" +
                    " AS ObjetivoSucursal_ObjetivoUnidades, \r\n            T.Vigencia_Desde AS Objetiv" +
                    "oSucursal_VigenciaDesde, \r\n            T.Vigencia_Hasta AS ObjetivoSucursal_Vige" +
                    "nciaHasta, \r\n            T.ID_Sucursal AS ObjetivoSucursal_IDSucursal, \r\n       " +
                    "     T.Codigo AS ObjetivoSucursal_Codigo, \r\n            T.Usr_Creacion AS Objeti" +
                    "voSucursal_UsrCreacion, \r\n            T.Fecha_Creacion AS ObjetivoSucursal_Fecha" +
                    "Creacion, \r\n            T.Usr_Modificacion AS ObjetivoSucursal_UsrModificacion, " +
                    "\r\n            T.Fecha_Modificacion AS ObjetivoSucursal_FechaModificacion, \r\n    " +
                    "        T.Dato1 AS ObjetivoSucursal_Dato1, \r\n            T.Dato2 AS ObjetivoSucu" +
                    "rsal_Dato2, \r\n            T.Dato3 AS ObjetivoSucursal_Dato3, \r\n            T.Dat" +
                    "o4 AS ObjetivoSucursal_Dato4, \r\n            T.Dato5 AS ObjetivoSucursal_Dato5, \r" +
                    "\n            T.Dato6 AS ObjetivoSucursal_Dato6, \r\n            T.Row_Version AS O" +
                    "bjetivoSucursal_RowVersion, \r\n            T.Tipo AS ObjetivoSucursal_tTipo, \r\n  " +
                    "          T.Can_Dias_Venta AS ObjetivoSucursal_CantidadDiasVenta, \r\n            " +
                    "True AS _from0\r\n        FROM IPointModelStoreContainer.Objetivo_Sucursal AS T\r\n " +
                    "   ) AS T1");
            // This returns the ObjetivoSucursalSet key with the builder's full text.
            return new KeyValuePair<string, string>("IPointEntities.ObjetivoSucursalSet", builder.ToString());
        }
        /// <summary>
        /// The view for IPointEntities.ObjetivoUsuarioSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView343()
        {
            // The ObjetivoUsuario view is one constant string. Periodo_Desde and Periodo_Hasta
            // pass straight into ObjetivoUsuario_PeriodoDesde and ObjetivoUsuario_PeriodoHasta.
            // Objetivo_Cantidad and Objetivo_Monto keep their names minus the underscore. Every
            // Objetivo_Usuario row is returned, since the query has no filter.
            return new KeyValuePair<string, string>("IPointEntities.ObjetivoUsuarioSet", "\r\n    SELECT VALUE -- Constructing ObjetivoUsuarioSet\r\n        [IPointMod" +
                    "el.ObjetivoUsuario](T1.ObjetivoUsuario_IDObjetivoUsuario, T1.ObjetivoUsuario_Obj" +
                    "etivoCantidad, T1.ObjetivoUsuario_ObjetivoMonto, T1.ObjetivoUsuario_PeriodoDesde" +
                    ", T1.ObjetivoUsuario_PeriodoHasta, T1.ObjetivoUsuario_IDUsuario, T1.ObjetivoUsuar" +
                    "io_UsrCreacion, T1.ObjetivoUsuario_FechaCreacion, T1.ObjetivoUsuario_UsrModificac" +
                    "ion, T1.ObjetivoUsuario_FechaModificacion, T1.ObjetivoUsuario_Dato1, T1.Objetivo" +
                    "Usuario_Dato2, T1.ObjetivoUsuario_Dato3, T1.ObjetivoUsuario_Dato4, T1.ObjetivoUs" +
                    "uario_Dato5, T1.ObjetivoUsuario_Dato6, T1.ObjetivoUsuario_RowVersion)\r\n    FROM (" +
                    "\r\n        SELECT \r\n            T.ID_Objetivo_Usuario AS ObjetivoUsuario_IDObjeti" +
                    "voUsuario, \r\n            T.Objetivo_Cantidad AS ObjetivoUsuario_ObjetivoCantidad, " +
                    "\r\n            T.Objetivo_Monto AS ObjetivoUsuario_ObjetivoMonto, \r\n            T.Pe" +
                    "riodo_Desde AS ObjetivoUsuario_PeriodoDesde, \r\n            T.Periodo_Hasta AS Ob" +
                    "jetivoUsuario_PeriodoHasta, \r\n            T.ID_Usuario AS ObjetivoUsuario_IDUsuario" +
                    ", \r\n            T.Usr_Creacion AS ObjetivoUsuario_UsrCreacion, \r\n            T.Fech" +
                    "a_Creacion AS ObjetivoUsuario_FechaCreacion, \r\n            T.Usr_Modificacion AS O" +
                    "bjetivoUsuario_UsrModificacion, \r\n            T.Fecha_Modificacion AS ObjetivoUsuario" +
                    "_FechaModificacion, \r\n            T.Dato1 AS ObjetivoUsuario_Dato1, \r\n            T.Dato2" +
                    " AS ObjetivoUsuario_Dato2, \r\n            T.Dato3 AS ObjetivoUsuario_Dato3, \r\n        " +
                    "    T.Dato4 AS ObjetivoUsuario_Dato4, \r\n            T.Dato5 AS ObjetivoUsuario_Dat" +
                    "o5, \r\n            T.Dato6 AS ObjetivoUsuario_Dato6, \r\n            T.Row_Version AS " +
                    "ObjetivoUsuario_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelS" +
                    "toreContainer.Objetivo_Usuario AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// The view for IPointEntities.OrdenSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView344()
        {
            // The Orden query is also a single constant. Entrega_completa_est becomes
            // Orden_Entregacompletaest, Tipo_Orden becomes Orden_tTipoOrden, and the uppercase
            // store column ID_CLIENTE becomes Orden_IDCliente. The last four constructor arguments
            // (NroOrdenProveedor, IDSucursalRecepcion, IDCliente, Comentarios) follow RowVersion
            // in the same order as their inner aliases.
            return new KeyValuePair<string, string>("IPointEntities.OrdenSet", "\r\n    SELECT VALUE -- Constructing OrdenSet\r\n        [IPointModel.Orden](T1" +
                    ".Orden_IDOrden, T1.Orden_Fecha, T1.Orden_Entregacompletaest, T1.Orden_tTipoOrden" +
                    ", T1.Orden_IDProveedor, T1.Orden_Finalizada, T1.Orden_UsrCreacion, T1.Orden_Fecha" +
                    "Creacion, T1.Orden_UsrModificacion, T1.Orden_FechaModificacion, T1.Orden_Dato1, T" +
                    "1.Orden_Dato2, T1.Orden_Dato3, T1.Orden_Dato4, T1.Orden_Dato5, T1.Orden_Dato6, T1" +
                    ".Orden_RowVersion, T1.Orden_NroOrdenProveedor, T1.Orden_IDSucursalRecepcion, T1.Or" +
                    "den_IDCliente, T1.Orden_Comentarios)\r\n    FROM (\r\n        SELECT \r\n            T" +
                    ".ID_Orden AS Orden_IDOrden, \r\n            T.Fecha AS Orden_Fecha, \r\n            T.E" +
                    "ntrega_completa_est AS Orden_Entregacompletaest, \r\n            T.Tipo_Orden AS Orden" +
                    "_tTipoOrden, \r\n            T.ID_Proveedor AS Orden_IDProveedor, \r\n            T.F" +
                    "inalizada AS Orden_Finalizada, \r\n            T.Usr_Creacion AS Orden_UsrCreacion, \r\n   " +
                    "         T.Fecha_Creacion AS Orden_FechaCreacion, \r\n            T.Usr_Modificacion AS O" +
                    "rden_UsrModificacion, \r\n            T.Fecha_Modificacion AS Orden_FechaModificacion," +
                    " \r\n            T.Dato1 AS Orden_Dato1, \r\n            T.Dato2 AS Orden_Dato2, \r\n   " +
                    "         T.Dato3 AS Orden_Dato3, \r\n            T.Dato4 AS Orden_Dato4, \r\n            T" +
                    ".Dato5 AS Orden_Dato5, \r\n            T.Dato6 AS Orden_Dato6, \r\n            T.Row_Versi" +
                    "on AS Orden_RowVersion, \r\n            T.Nro_Orden_Proveedor AS Orden_NroOrdenProvee" +
                    "dor, \r\n            T.ID_Sucursal_Recepcion AS Orden_IDSucursalRecepcion, \r\n        " +
                    "    T.ID_CLIENTE AS Orden_IDCliente, \r\n            T.Comentarios AS Orden_Coment" +
                    "arios, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Orden " +
                    "AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// The view for IPointEntities.OrdenEntregaParcialSet
        /// </summary>
        /// <returns>The view</returns>
        private KeyValuePair<string, string> GetView345()
        {
            // The capacity is sized for both Append calls below, and a wrong value never changes
            // the output.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2576);
            // This piece ends on "T1." right before OrdenEntregaParcial_FechaRecepcionReal, which
            // the next Append completes with no separator. In the inner SELECT, the store column
            // ID_Factura_Terceros surfaces as OrdenEntregaParcial_IDFacturaCompraTerceros. That
            // alias is the one to edit if either name changes.
            builder.Append("\r\n    SELECT VALUE -- Constructing OrdenEntregaParcialSet\r\n        [IPointModel." +
                    "OrdenEntregaParcial](T1.OrdenEntregaParcial_IDOrdenEntregaParcial, T1.OrdenEntre" +
                    "gaParcial_FechaEstimadaEntrega, T1.OrdenEntregaParcial_IDOrden, T1.OrdenEntregaP" +
                    "arcial_IDProveedor, T1.OrdenEntregaParcial_IDFacturaCompraTerceros, T1.OrdenEntr" +
                    "egaParcial_Comentarios, T1.OrdenEntregaParcial_NroDespachoAduana, T1.OrdenEntreg" +
                    "aParcial_UsrCreacion, T1.OrdenEntregaParcial_FechaCreacion, T1.OrdenEntregaParci" +
                    "al_UsrModificacion, T1.OrdenEntregaParcial_FechaModificacion, T1.OrdenEntregaPar" +
                    "cial_Dato1, T1.OrdenEntregaParcial_Dato2, T1.OrdenEntregaParcial_Dato3, T1.Orden" +
                    "EntregaParcial_Dato4, T1.OrdenEntregaParcial_Dato5, T1.OrdenEntregaParcial_Dato6" +
                    ", T1.OrdenEntregaParcial_RowVersion, T1.OrdenEntregaParcial_NroDocProveedor, T1.");
            // The constructor list ends with FechaRecepcionReal, IDDepositoUbicacionIngreso and
            // FechaDocProveedor, matching the last three aliases of the inner SELECT in order.
            // ID_Deposito_Ubicacion_Ingreso is read from Orden_Entrega_Parcial here, while the
            // stock view reads a similarly named column from Movimiento_Stock.
            builder.Append("OrdenEntregaParcial_FechaRecepcionReal, T1.OrdenEntregaParcial_IDDepositoUbicaci" +
                    "onIngreso, T1.OrdenEntregaParcial_FechaDocProveedor)\r\n    FROM (\r\n        SELECT" +
                    " \r\n            T.ID_Orden_Entrega_Parcial AS OrdenEntregaParcial_IDOrdenEntregaP" +
                    "arcial, \r\n            T.Fecha_Estimada_Entrega AS OrdenEntregaParcial_FechaEstim" +
                    "adaEntrega, \r\n            T.ID_Orden AS OrdenEntregaParcial_IDOrden, \r\n         " +
                    "   T.ID_Proveedor AS OrdenEntregaParcial_IDProveedor, \r\n            T.ID_Factura" +
                    "_Terceros AS OrdenEntregaParcial_IDFacturaCompraTerceros, \r\n            T.Coment" +
                    "arios AS OrdenEntregaParcial_Comentarios, \r\n            T.Nro_Despacho_Aduana AS" +
                    " OrdenEntregaParcial_NroDespachoAduana, \r\n            T.Usr_Creacion AS OrdenEnt" +
                    "regaParcial_UsrCreacion, \r\n            T.Fecha_Creacion AS OrdenEntregaParcial_F" +
                    "echaCreacion, \r\n            T.Usr_Modificacion AS OrdenEntregaParcial_UsrModific" +
                    "acion, \r\n            T.Fecha_Modificacion AS OrdenEntregaParcial_FechaModificaci" +
                    "on, \r\n            T.Dato1 AS OrdenEntregaParcial_Dato1, \r\n            T.Dato2 AS" +
                    " OrdenEntregaParcial_Dato2, \r\n            T.Dato3 AS OrdenEntregaParcial_Dato3, " +
                    "\r\n            T.Dato4 AS OrdenEntregaParcial_Dato4, \r\n            T.Dato5 AS Ord" +
                    "enEntregaParcial_Dato5, \r\n            T.Dato6 AS OrdenEntregaParcial_Dato6, \r\n  " +
                    "          T.Row_Version AS OrdenEntregaParcial_RowVersion, \r\n            T.Nro_D" +
                    "oc_Proveedor AS OrdenEntregaParcial_NroDocProveedor, \r\n            T.Fecha_Recep" +
                    "cion_Real AS OrdenEntregaParcial_FechaRecepcionReal, \r\n            T.ID_Deposito" +
                    "_Ubicacion_Ingreso AS OrdenEntregaParcial_IDDepositoUbicacionIngreso, \r\n        " +
                    "    T.Fecha_Doc_Proveedor AS OrdenEntregaParcial_FechaDocProveedor, \r\n          " +
                    "  True AS _from0\r\n        FROM IPointModelStoreContainer.Orden_Entrega_Parcial A" +
                    "S T\r\n    ) AS T1");
            // The OrdenEntregaParcialSet key is paired with the text of both Appends in call
            // order.
            return new KeyValuePair<string, string>("IPointEntities.OrdenEntregaParcialSet", builder.ToString());
        }
    }
}
