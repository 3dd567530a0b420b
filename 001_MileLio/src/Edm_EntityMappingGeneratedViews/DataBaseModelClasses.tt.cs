/*
 * Supplies Entity Framework mapping views, each a pair of an extent name and an Entity SQL query
 * that rebuilds that extent from the other side of the mapping. Keys that start with
 * IPointModelStoreContainer describe store link tables, built from the keys of conceptual
 * association ends. Keys that start with IPointEntities describe conceptual entity sets, built by
 * renaming the columns of one store table. Every method is stateless and returns a new pair made
 * of constant strings, so the methods can be called in any order. The key text and every
 * identifier in the queries must match the conceptual and store models exactly.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the store-side view for the Promocion_En_Grupo_Promo_Financiera_Deshabilita link
        /// table, filling each of its two columns from the key of one association end.
        /// </summary>
        private KeyValuePair<string, string> GetView251()
        {
            // The key literal is joined at compile time: "...Promo_Financiera_Deshabili" + "ta"
            // gives one name ending in "Deshabilita". After any edit, the joined text must still
            // equal the store extent name. The outer constructor takes its arguments by position,
            // so Key(T.Promocion_En_Grupo) fills ID_Promocion_En_Grupo and
            // Key(T.PromocionFinanciera) fills ID_Promocion_Financiera.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Promocion_En_Grupo_Promo_Financiera_Deshabili" +
                    "ta", @"
    SELECT VALUE -- Constructing Promocion_En_Grupo_Promo_Financiera_Deshabilita
        [IPointModel.Store.Promocion_En_Grupo_Promo_Financiera_Deshabilita](T1.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.ID_Promocion_En_Grupo], T1.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.ID_Promocion_Financiera])
    FROM (
        SELECT 
            Key(T.Promocion_En_Grupo).IDPromocionEnGrupo AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.ID_Promocion_En_Grupo], 
            Key(T.PromocionFinanciera).IDPromocionFinanciera AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.ID_Promocion_Financiera], 
            True AS _from0
        FROM IPointEntities.Promocion_En_Grupo_Promo_Financiera_Deshabilita AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store view for a self-referencing link, where both association ends hold
        /// Promocion_En_Grupo entities and only the end names tell them apart.
        /// </summary>
        private KeyValuePair<string, string> GetView252()
        {
            // End Promocion_En_Grupo1 feeds ID_Promocion_En_Grupo, and end Promocion_En_Grupo
            // feeds ID_Promocion_En_Grupo_Deshabilita. If end 1 holds group 7 and the other end
            // holds group 9, the stored row is (7, 9). Swapping the two Key expressions would
            // store (9, 7) and reverse the direction of every link.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Promocion_En_Grupo_Promocion_Deshabilita", @"
    SELECT VALUE -- Constructing Promocion_En_Grupo_Promocion_Deshabilita
        [IPointModel.Store.Promocion_En_Grupo_Promocion_Deshabilita](T1.[Promocion_En_Grupo_Promocion_Deshabilita.ID_Promocion_En_Grupo], T1.[Promocion_En_Grupo_Promocion_Deshabilita.ID_Promocion_En_Grupo_Deshabilita])
    FROM (
        SELECT 
            Key(T.Promocion_En_Grupo1).IDPromocionEnGrupo AS [Promocion_En_Grupo_Promocion_Deshabilita.ID_Promocion_En_Grupo], 
            Key(T.Promocion_En_Grupo).IDPromocionEnGrupo AS [Promocion_En_Grupo_Promocion_Deshabilita.ID_Promocion_En_Grupo_Deshabilita], 
            True AS _from0
        FROM IPointEntities.Promocion_En_Grupo_Promocion_Deshabilita AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store view for the Promociones_Grupo_Sucursal link table from the
        /// Promociones_Grupo and Sucursal association ends.
        /// </summary>
        private KeyValuePair<string, string> GetView253()
        {
            // Each association instance T yields exactly one row,
            // (Key(T.Promociones_Grupo).IDPromocionesGrupo, Key(T.Sucursal).IDSucursal). The two
            // values are matched to the store type by position, so the constructor arguments must
            // follow the store type's column order.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Promociones_Grupo_Sucursal", @"
    SELECT VALUE -- Constructing Promociones_Grupo_Sucursal
        [IPointModel.Store.Promociones_Grupo_Sucursal](T1.[Promociones_Grupo_Sucursal.ID_Promociones_Grupo], T1.[Promociones_Grupo_Sucursal.ID_Sucursal])
    FROM (
        SELECT 
            Key(T.Promociones_Grupo).IDPromocionesGrupo AS [Promociones_Grupo_Sucursal.ID_Promociones_Grupo], 
            Key(T.Sucursal).IDSucursal AS [Promociones_Grupo_Sucursal.ID_Sucursal], 
            True AS _from0
        FROM IPointEntities.Promociones_Grupo_Sucursal AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store view for the Consulta_SQL_Permiso link table from the ConsultaSQL and
        /// Rol association ends.
        /// </summary>
        private KeyValuePair<string, string> GetView254()
        {
            // The aliases contain a dot, as in [Consulta_SQL_Permiso.ID_ROL], so they must stay in
            // brackets both where they are defined in the inner query and where T1 reads them. The
            // alias keeps the store spelling ID_ROL, while the conceptual key property is IDRol.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Consulta_SQL_Permiso", @"
    SELECT VALUE -- Constructing Consulta_SQL_Permiso
        [IPointModel.Store.Consulta_SQL_Permiso](T1.[Consulta_SQL_Permiso.ID_Consulta_SQL], T1.[Consulta_SQL_Permiso.ID_ROL])
    FROM (
        SELECT 
            Key(T.ConsultaSQL).IDConsultaSQL AS [Consulta_SQL_Permiso.ID_Consulta_SQL], 
            Key(T.Rol).IDRol AS [Consulta_SQL_Permiso.ID_ROL], 
            True AS _from0
        FROM IPointEntities.Consulta_SQL_Permiso AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store view for the Tipo_Documento_Permiso link table from the TipoDocumento
        /// and Rol association ends.
        /// </summary>
        private KeyValuePair<string, string> GetView255()
        {
            // Same two-column shape as the Consulta_SQL_Permiso view, with the TipoDocumento key
            // in place of the ConsultaSQL key. Both views read the Rol key through the same IDRol
            // property.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Documento_Permiso", @"
    SELECT VALUE -- Constructing Tipo_Documento_Permiso
        [IPointModel.Store.Tipo_Documento_Permiso](T1.[Tipo_Documento_Permiso.ID_Tipo_Documento], T1.[Tipo_Documento_Permiso.ID_ROL])
    FROM (
        SELECT 
            Key(T.TipoDocumento).IDTipoDocumento AS [Tipo_Documento_Permiso.ID_Tipo_Documento], 
            Key(T.Rol).IDRol AS [Tipo_Documento_Permiso.ID_ROL], 
            True AS _from0
        FROM IPointEntities.Tipo_Documento_Permiso AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds each AdelantoSueldo entity from one
        /// Adelanto_Sueldo store row, one to one, with no filter.
        /// </summary>
        private KeyValuePair<string, string> GetView256()
        {
            // The inner query gives every store column an AdelantoSueldo_ alias, and the outer
            // query passes the 18 aliases to the IPointModel.AdelantoSueldo constructor in the
            // type's property order. Adding a property therefore needs both a new inner alias and
            // an outer argument at the matching position. Most renames only drop underscores, as
            // in ID_Sucursal_Emision to IDSucursalEmision.
            return new KeyValuePair<string, string>("IPointEntities.AdelantoSueldoSet", @"
    SELECT VALUE -- Constructing AdelantoSueldoSet
        [IPointModel.AdelantoSueldo](T1.AdelantoSueldo_IDAdelantoSueldo, T1.AdelantoSueldo_Descripcion, T1.AdelantoSueldo_Fecha, T1.AdelantoSueldo_Monto, T1.AdelantoSueldo_Pago, T1.AdelantoSueldo_IDUsuario, T1.AdelantoSueldo_IDSucursalEmision, T1.AdelantoSueldo_UsrCreacion, T1.AdelantoSueldo_FechaCreacion, T1.AdelantoSueldo_UsrModificacion, T1.AdelantoSueldo_FechaModificacion, T1.AdelantoSueldo_Dato1, T1.AdelantoSueldo_Dato2, T1.AdelantoSueldo_Dato3, T1.AdelantoSueldo_Dato4, T1.AdelantoSueldo_Dato5, T1.AdelantoSueldo_Dato6, T1.AdelantoSueldo_RowVersion)
    FROM (
        SELECT 
            T.ID_Adelanto_Sueldo AS AdelantoSueldo_IDAdelantoSueldo, 
            T.Descripcion AS AdelantoSueldo_Descripcion, 
            T.Fecha AS AdelantoSueldo_Fecha, 
            T.Monto AS AdelantoSueldo_Monto, 
            T.Pago AS AdelantoSueldo_Pago, 
            T.ID_Usuario AS AdelantoSueldo_IDUsuario, 
            T.ID_Sucursal_Emision AS AdelantoSueldo_IDSucursalEmision, 
            T.Usr_Creacion AS AdelantoSueldo_UsrCreacion, 
            T.Fecha_Creacion AS AdelantoSueldo_FechaCreacion, 
            T.Usr_Modificacion AS AdelantoSueldo_UsrModificacion, 
            T.Fecha_Modificacion AS AdelantoSueldo_FechaModificacion, 
            T.Dato1 AS AdelantoSueldo_Dato1, 
            T.Dato2 AS AdelantoSueldo_Dato2, 
            T.Dato3 AS AdelantoSueldo_Dato3, 
            T.Dato4 AS AdelantoSueldo_Dato4, 
            T.Dato5 AS AdelantoSueldo_Dato5, 
            T.Dato6 AS AdelantoSueldo_Dato6, 
            T.Row_Version AS AdelantoSueldo_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Adelanto_Sueldo AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds Area entities from the Area store table.
        /// </summary>
        private KeyValuePair<string, string> GetView257()
        {
            // The constructor receives 15 arguments. Borrado is the fifteenth, after RowVersion.
            // Argument positions follow the conceptual type's property order, not the order of the
            // store columns, so a column reordered in the table does not move its argument here.
            return new KeyValuePair<string, string>("IPointEntities.AreaSet", @"
    SELECT VALUE -- Constructing AreaSet
        [IPointModel.Area](T1.Area_IDArea, T1.Area_Nombre, T1.Area_Codigo, T1.Area_UsrCreacion, T1.Area_FechaCreacion, T1.Area_UsrModificacion, T1.Area_FechaModificacion, T1.Area_Dato1, T1.Area_Dato2, T1.Area_Dato3, T1.Area_Dato4, T1.Area_Dato5, T1.Area_Dato6, T1.Area_RowVersion, T1.Area_Borrado)
    FROM (
        SELECT 
            T.ID_Area AS Area_IDArea, 
            T.Nombre AS Area_Nombre, 
            T.Codigo AS Area_Codigo, 
            T.Usr_Creacion AS Area_UsrCreacion, 
            T.Fecha_Creacion AS Area_FechaCreacion, 
            T.Usr_Modificacion AS Area_UsrModificacion, 
            T.Fecha_Modificacion AS Area_FechaModificacion, 
            T.Dato1 AS Area_Dato1, 
            T.Dato2 AS Area_Dato2, 
            T.Dato3 AS Area_Dato3, 
            T.Dato4 AS Area_Dato4, 
            T.Dato5 AS Area_Dato5, 
            T.Dato6 AS Area_Dato6, 
            T.Row_Version AS Area_RowVersion, 
            T.Borrado AS Area_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Area AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds ArqueoCaja entities from the Arqueo_Caja store
        /// table. At 29 properties, it is the widest mapping in this set.
        /// </summary>
        private KeyValuePair<string, string> GetView258()
        {
            // Several renames cannot be derived by dropping underscores: ID_USR_RESPONSABLE
            // becomes IDUsuarioResponsable, Fecha_Pasaje_Cont becomes FechaPasajeContabilidad, and
            // Tipo_Arqueo and Estado_Auditoria take a leading t. The accented
            // Comentarios_Auditoría column and its alias are written in brackets, and the
            // bracketed spelling must stay identical, accent included, in the inner alias and in
            // the T1 reference.
            return new KeyValuePair<string, string>("IPointEntities.ArqueoCajaSet", @"
    SELECT VALUE -- Constructing ArqueoCajaSet
        [IPointModel.ArqueoCaja](T1.ArqueoCaja_IDArqueoCaja, T1.ArqueoCaja_Fecha, T1.ArqueoCaja_MontoDiferencia, T1.ArqueoCaja_tTipoArqueo, T1.ArqueoCaja_IDCaja, T1.ArqueoCaja_Comentarios, T1.ArqueoCaja_IDUsuarioResponsable, T1.ArqueoCaja_UsrCreacion, T1.ArqueoCaja_FechaCreacion, T1.ArqueoCaja_UsrModificacion, T1.ArqueoCaja_FechaModificacion, T1.ArqueoCaja_Dato1, T1.ArqueoCaja_Dato2, T1.ArqueoCaja_Dato3, T1.ArqueoCaja_Dato4, T1.ArqueoCaja_Dato5, T1.ArqueoCaja_Dato6, T1.ArqueoCaja_RowVersion, T1.ArqueoCaja_FechaPasajeContabilidad, T1.ArqueoCaja_IDAperturaCaja, T1.ArqueoCaja_FechaEntrega, T1.ArqueoCaja_ComentariosEntrega, T1.ArqueoCaja_tEstadoAuditoria, T1.[ArqueoCaja_ComentariosAuditoría], T1.ArqueoCaja_IDUsuarioAuditoria, T1.ArqueoCaja_TotalVentasML, T1.ArqueoCaja_ActiveForReplication, T1.ArqueoCaja_SerieInterna, T1.ArqueoCaja_NumeroInterno)
    FROM (
        SELECT 
            T.ID_Arqueo_Caja AS ArqueoCaja_IDArqueoCaja, 
            T.Fecha AS ArqueoCaja_Fecha, 
            T.Monto_Diferencia AS ArqueoCaja_MontoDiferencia, 
            T.Tipo_Arqueo AS ArqueoCaja_tTipoArqueo, 
            T.ID_Caja AS ArqueoCaja_IDCaja, 
            T.Comentarios AS ArqueoCaja_Comentarios, 
            T.ID_USR_RESPONSABLE AS ArqueoCaja_IDUsuarioResponsable, 
            T.Usr_Creacion AS ArqueoCaja_UsrCreacion, 
            T.Fecha_Creacion AS ArqueoCaja_FechaCreacion, 
            T.Usr_Modificacion AS ArqueoCaja_UsrModificacion, 
            T.Fecha_Modificacion AS ArqueoCaja_FechaModificacion, 
            T.Dato1 AS ArqueoCaja_Dato1, 
            T.Dato2 AS ArqueoCaja_Dato2, 
            T.Dato3 AS ArqueoCaja_Dato3, 
            T.Dato4 AS ArqueoCaja_Dato4, 
            T.Dato5 AS ArqueoCaja_Dato5, 
            T.Dato6 AS ArqueoCaja_Dato6, 
            T.Row_Version AS ArqueoCaja_RowVersion, 
            T.Fecha_Pasaje_Cont AS ArqueoCaja_FechaPasajeContabilidad, 
            T.ID_Apertura_Caja AS ArqueoCaja_IDAperturaCaja, 
            T.Fecha_Entrega AS ArqueoCaja_FechaEntrega, 
            T.Comentarios_Entrega AS ArqueoCaja_ComentariosEntrega, 
            T.Estado_Auditoria AS ArqueoCaja_tEstadoAuditoria, 
            T.[Comentarios_Auditoría] AS [ArqueoCaja_ComentariosAuditoría], 
            T.ID_Usuario_Auditoria AS ArqueoCaja_IDUsuarioAuditoria, 
            T.Total_Ventas_ML AS ArqueoCaja_TotalVentasML, 
            T.ACTIVE_FOR_REPLICATION AS ArqueoCaja_ActiveForReplication, 
            T.Serie_Interna AS ArqueoCaja_SerieInterna, 
            T.Numero_Interno AS ArqueoCaja_NumeroInterno, 
            True AS _from0
        FROM IPointModelStoreContainer.Arqueo_Caja AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds ArqueoValorCaja entities from the
        /// Arqueo_Valor_Caja store table. ID_Valor_Caja fills the IDValorCaja key.
        /// </summary>
        private KeyValuePair<string, string> GetView259()
        {
            // The 24 constructor arguments follow property order, so MontoRealML comes 22nd and
            // MontoTeoricoML 24th, with IDTipoDocVale between them, even though they would look
            // paired. TipoValorArqueo becomes tTipoValorArqueo, and the upper-case columns
            // ID_PLAN_PAGOS and ID_TIPO_MOV_CAJA_MANUAL become IDPlanPagos and
            // IDTipoMovCajaManual.
            return new KeyValuePair<string, string>("IPointEntities.ArqueoValorCajaSet", @"
    SELECT VALUE -- Constructing ArqueoValorCajaSet
        [IPointModel.ArqueoValorCaja](T1.ArqueoValorCaja_IDValorCaja, T1.ArqueoValorCaja_MontoReal, T1.ArqueoValorCaja_MontoTeorico, T1.ArqueoValorCaja_IDArqueoCaja, T1.ArqueoValorCaja_IDMoneda, T1.ArqueoValorCaja_IDTipoMedioPago, T1.ArqueoValorCaja_tTipoValorArqueo, T1.ArqueoValorCaja_UsrCreacion, T1.ArqueoValorCaja_FechaCreacion, T1.ArqueoValorCaja_UsrModificacion, T1.ArqueoValorCaja_FechaModificacion, T1.ArqueoValorCaja_Dato1, T1.ArqueoValorCaja_Dato2, T1.ArqueoValorCaja_Dato3, T1.ArqueoValorCaja_Dato4, T1.ArqueoValorCaja_Dato5, T1.ArqueoValorCaja_Dato6, T1.ArqueoValorCaja_RowVersion, T1.ArqueoValorCaja_Nombre, T1.ArqueoValorCaja_IDPlanPagos, T1.ArqueoValorCaja_IDTipoMovCajaManual, T1.ArqueoValorCaja_MontoRealML, T1.ArqueoValorCaja_IDTipoDocVale, T1.ArqueoValorCaja_MontoTeoricoML)
    FROM (
        SELECT 
            T.ID_Valor_Caja AS ArqueoValorCaja_IDValorCaja, 
            T.Monto_Real AS ArqueoValorCaja_MontoReal, 
            T.Monto_Teorico AS ArqueoValorCaja_MontoTeorico, 
            T.ID_Arqueo_Caja AS ArqueoValorCaja_IDArqueoCaja, 
            T.ID_Moneda AS ArqueoValorCaja_IDMoneda, 
            T.ID_Tipo_Medio_Pago AS ArqueoValorCaja_IDTipoMedioPago, 
            T.TipoValorArqueo AS ArqueoValorCaja_tTipoValorArqueo, 
            T.Usr_Creacion AS ArqueoValorCaja_UsrCreacion, 
            T.Fecha_Creacion AS ArqueoValorCaja_FechaCreacion, 
            T.Usr_Modificacion AS ArqueoValorCaja_UsrModificacion, 
            T.Fecha_Modificacion AS ArqueoValorCaja_FechaModificacion, 
            T.Dato1 AS ArqueoValorCaja_Dato1, 
            T.Dato2 AS ArqueoValorCaja_Dato2, 
            T.Dato3 AS ArqueoValorCaja_Dato3, 
            T.Dato4 AS ArqueoValorCaja_Dato4, 
            T.Dato5 AS ArqueoValorCaja_Dato5, 
            T.Dato6 AS ArqueoValorCaja_Dato6, 
            T.Row_Version AS ArqueoValorCaja_RowVersion, 
            T.Nombre AS ArqueoValorCaja_Nombre, 
            T.ID_PLAN_PAGOS AS ArqueoValorCaja_IDPlanPagos, 
            T.ID_TIPO_MOV_CAJA_MANUAL AS ArqueoValorCaja_IDTipoMovCajaManual, 
            T.Monto_Real_ML AS ArqueoValorCaja_MontoRealML, 
            T.ID_Tipo_Doc_Vale AS ArqueoValorCaja_IDTipoDocVale, 
            T.Monto_Teorico_ML AS ArqueoValorCaja_MontoTeoricoML, 
            True AS _from0
        FROM IPointModelStoreContainer.Arqueo_Valor_Caja AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds AsuntoCliente entities from the Asunto_Cliente
        /// store table.
        /// </summary>
        private KeyValuePair<string, string> GetView260()
        {
            // The store column ID_Documento fills the property IDFactura, so renaming either side
            // means editing both the inner alias line and this mapping. Estado becomes tEstado.
            // The other 22 columns map by dropping underscores, and all 24 aliases are passed in
            // property order.
            return new KeyValuePair<string, string>("IPointEntities.AsuntoClienteSet", @"
    SELECT VALUE -- Constructing AsuntoClienteSet
        [IPointModel.AsuntoCliente](T1.AsuntoCliente_IDAsuntoCliente, T1.AsuntoCliente_Comentarios, T1.AsuntoCliente_Descripcion, T1.AsuntoCliente_tEstado, T1.AsuntoCliente_Vigencia, T1.AsuntoCliente_IDUsuarioResponsable, T1.AsuntoCliente_IDTipoAsuntoCliente, T1.AsuntoCliente_IDCliente, T1.AsuntoCliente_IDArea, T1.AsuntoCliente_IDSucursal, T1.AsuntoCliente_IDUnidadFisica, T1.AsuntoCliente_IDFactura, T1.AsuntoCliente_IDSKUEmpresa, T1.AsuntoCliente_UsrCreacion, T1.AsuntoCliente_FechaCreacion, T1.AsuntoCliente_UsrModificacion, T1.AsuntoCliente_FechaModificacion, T1.AsuntoCliente_Dato1, T1.AsuntoCliente_Dato2, T1.AsuntoCliente_Dato3, T1.AsuntoCliente_Dato4, T1.AsuntoCliente_Dato5, T1.AsuntoCliente_Dato6, T1.AsuntoCliente_RowVersion)
    FROM (
        SELECT 
            T.ID_Asunto_Cliente AS AsuntoCliente_IDAsuntoCliente, 
            T.Comentarios AS AsuntoCliente_Comentarios, 
            T.Descripcion AS AsuntoCliente_Descripcion, 
            T.Estado AS AsuntoCliente_tEstado, 
            T.Vigencia AS AsuntoCliente_Vigencia, 
            T.ID_Usuario_Responsable AS AsuntoCliente_IDUsuarioResponsable, 
            T.ID_Tipo_Asunto_Cliente AS AsuntoCliente_IDTipoAsuntoCliente, 
            T.ID_Cliente AS AsuntoCliente_IDCliente, 
            T.ID_Area AS AsuntoCliente_IDArea, 
            T.ID_Sucursal AS AsuntoCliente_IDSucursal, 
            T.ID_Unidad_Fisica AS AsuntoCliente_IDUnidadFisica, 
            T.ID_Documento AS AsuntoCliente_IDFactura, 
            T.ID_SKU_Empresa AS AsuntoCliente_IDSKUEmpresa, 
            T.Usr_Creacion AS AsuntoCliente_UsrCreacion, 
            T.Fecha_Creacion AS AsuntoCliente_FechaCreacion, 
            T.Usr_Modificacion AS AsuntoCliente_UsrModificacion, 
            T.Fecha_Modificacion AS AsuntoCliente_FechaModificacion, 
            T.Dato1 AS AsuntoCliente_Dato1, 
            T.Dato2 AS AsuntoCliente_Dato2, 
            T.Dato3 AS AsuntoCliente_Dato3, 
            T.Dato4 AS AsuntoCliente_Dato4, 
            T.Dato5 AS AsuntoCliente_Dato5, 
            T.Dato6 AS AsuntoCliente_Dato6, 
            T.Row_Version AS AsuntoCliente_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Asunto_Cliente AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds AsuntoClienteEvento entities from the
        /// Asunto_Cliente_Evento store table.
        /// </summary>
        private KeyValuePair<string, string> GetView261()
        {
            // The key property IDAsuntoClienteEvento reads the column
            // ID_Resupuesta_Asunto_Cliente, whose name differs from the property. That column name
            // must match the store schema exactly as written, or the key of every event is lost.
            // ID_Asunto_Cliente carries the link back to the parent AsuntoCliente row.
            return new KeyValuePair<string, string>("IPointEntities.AsuntoClienteEventoSet", @"
    SELECT VALUE -- Constructing AsuntoClienteEventoSet
        [IPointModel.AsuntoClienteEvento](T1.AsuntoClienteEvento_IDAsuntoClienteEvento, T1.AsuntoClienteEvento_tEstado, T1.AsuntoClienteEvento_Fecha, T1.AsuntoClienteEvento_Respuesta, T1.AsuntoClienteEvento_IDUsuario, T1.AsuntoClienteEvento_IDAsuntoCliente, T1.AsuntoClienteEvento_CerrarAsunto, T1.AsuntoClienteEvento_UsrCreacion, T1.AsuntoClienteEvento_FechaCreacion, T1.AsuntoClienteEvento_UsrModificacion, T1.AsuntoClienteEvento_FechaModificacion, T1.AsuntoClienteEvento_Dato1, T1.AsuntoClienteEvento_Dato2, T1.AsuntoClienteEvento_Dato3, T1.AsuntoClienteEvento_Dato4, T1.AsuntoClienteEvento_Dato5, T1.AsuntoClienteEvento_Dato6, T1.AsuntoClienteEvento_RowVersion)
    FROM (
        SELECT 
            T.ID_Resupuesta_Asunto_Cliente AS AsuntoClienteEvento_IDAsuntoClienteEvento, 
            T.Estado AS AsuntoClienteEvento_tEstado, 
            T.Fecha AS AsuntoClienteEvento_Fecha, 
            T.Respuesta AS AsuntoClienteEvento_Respuesta, 
            T.ID_Usuario AS AsuntoClienteEvento_IDUsuario, 
            T.ID_Asunto_Cliente AS AsuntoClienteEvento_IDAsuntoCliente, 
            T.Cerrar_Asunto AS AsuntoClienteEvento_CerrarAsunto, 
            T.Usr_Creacion AS AsuntoClienteEvento_UsrCreacion, 
            T.Fecha_Creacion AS AsuntoClienteEvento_FechaCreacion, 
            T.Usr_Modificacion AS AsuntoClienteEvento_UsrModificacion, 
            T.Fecha_Modificacion AS AsuntoClienteEvento_FechaModificacion, 
            T.Dato1 AS AsuntoClienteEvento_Dato1, 
            T.Dato2 AS AsuntoClienteEvento_Dato2, 
            T.Dato3 AS AsuntoClienteEvento_Dato3, 
            T.Dato4 AS AsuntoClienteEvento_Dato4, 
            T.Dato5 AS AsuntoClienteEvento_Dato5, 
            T.Dato6 AS AsuntoClienteEvento_Dato6, 
            T.Row_Version AS AsuntoClienteEvento_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Asunto_Cliente_Evento AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds Banco entities from the Banco store table.
        /// </summary>
        private KeyValuePair<string, string> GetView262()
        {
            // The constructor takes 16 arguments. The first 15 have the same audit, Dato and
            // Borrado layout as Area, and ID_Pais is appended last as IDPais.
            return new KeyValuePair<string, string>("IPointEntities.BancoSet", @"
    SELECT VALUE -- Constructing BancoSet
        [IPointModel.Banco](T1.Banco_IDBanco, T1.Banco_Nombre, T1.Banco_Codigo, T1.Banco_UsrCreacion, T1.Banco_FechaCreacion, T1.Banco_UsrModificacion, T1.Banco_FechaModificacion, T1.Banco_Dato1, T1.Banco_Dato2, T1.Banco_Dato3, T1.Banco_Dato4, T1.Banco_Dato5, T1.Banco_Dato6, T1.Banco_RowVersion, T1.Banco_Borrado, T1.Banco_IDPais)
    FROM (
        SELECT 
            T.ID_Banco AS Banco_IDBanco, 
            T.Nombre AS Banco_Nombre, 
            T.Codigo AS Banco_Codigo, 
            T.Usr_Creacion AS Banco_UsrCreacion, 
            T.Fecha_Creacion AS Banco_FechaCreacion, 
            T.Usr_Modificacion AS Banco_UsrModificacion, 
            T.Fecha_Modificacion AS Banco_FechaModificacion, 
            T.Dato1 AS Banco_Dato1, 
            T.Dato2 AS Banco_Dato2, 
            T.Dato3 AS Banco_Dato3, 
            T.Dato4 AS Banco_Dato4, 
            T.Dato5 AS Banco_Dato5, 
            T.Dato6 AS Banco_Dato6, 
            T.Row_Version AS Banco_RowVersion, 
            T.Borrado AS Banco_Borrado, 
            T.ID_Pais AS Banco_IDPais, 
            True AS _from0
        FROM IPointModelStoreContainer.Banco AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the conceptual view that rebuilds Caja entities from the Caja store table.
        /// </summary>
        private KeyValuePair<string, string> GetView263()
        {
            // The 18 arguments include two renames with unusual casing: Nombre_caja becomes
            // NombreCaja and ID_CAJA_REMESA becomes IDCajaRemesa. The inner aliases absorb the
            // store spelling, so the outer constructor sees only Caja_ names, and a change to a
            // store column name touches only its alias line.
            return new KeyValuePair<string, string>("IPointEntities.CajaSet", @"
    SELECT VALUE -- Constructing CajaSet
        [IPointModel.Caja](T1.Caja_IDCaja, T1.Caja_NombreCaja, T1.Caja_IDSucursal, T1.Caja_MontoTotal, T1.Caja_UsrCreacion, T1.Caja_FechaCreacion, T1.Caja_UsrModificacion, T1.Caja_FechaModificacion, T1.Caja_Dato1, T1.Caja_Dato2, T1.Caja_Dato3, T1.Caja_Dato4, T1.Caja_Dato5, T1.Caja_Dato6, T1.Caja_RowVersion, T1.Caja_Borrado, T1.Caja_GenerarAsientoResumido, T1.Caja_IDCajaRemesa)
    FROM (
        SELECT 
            T.ID_Caja AS Caja_IDCaja, 
            T.Nombre_caja AS Caja_NombreCaja, 
            T.ID_Sucursal AS Caja_IDSucursal, 
            T.Monto_Total AS Caja_MontoTotal, 
            T.Usr_Creacion AS Caja_UsrCreacion, 
            T.Fecha_Creacion AS Caja_FechaCreacion, 
            T.Usr_Modificacion AS Caja_UsrModificacion, 
            T.Fecha_Modificacion AS Caja_FechaModificacion, 
            T.Dato1 AS Caja_Dato1, 
            T.Dato2 AS Caja_Dato2, 
            T.Dato3 AS Caja_Dato3, 
            T.Dato4 AS Caja_Dato4, 
            T.Dato5 AS Caja_Dato5, 
            T.Dato6 AS Caja_Dato6, 
            T.Row_Version AS Caja_RowVersion, 
            T.Borrado AS Caja_Borrado, 
            T.Generar_Asiento_Resumido AS Caja_GenerarAsientoResumido, 
            T.ID_CAJA_REMESA AS Caja_IDCajaRemesa, 
            True AS _from0
        FROM IPointModelStoreContainer.Caja AS T
    ) AS T1");
        }
    }
}
