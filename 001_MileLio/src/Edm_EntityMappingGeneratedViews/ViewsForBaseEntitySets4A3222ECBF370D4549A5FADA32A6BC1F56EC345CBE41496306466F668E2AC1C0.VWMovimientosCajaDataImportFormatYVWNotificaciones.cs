/*
 * Entity Framework mapping views for a few entity sets. Each method returns a pair: the key is a
 * container-qualified entity set name, and the value is an Entity SQL query that builds that set's
 * rows from the set on the other side of the mapping. Query views build conceptual IPointEntities
 * sets from IPointModelStoreContainer store sets. Update views go the other way, turning
 * conceptual entities back into store rows. Data import formats and notifications appear in both
 * directions here, while the cash movement view is only read from the store. The methods share no
 * state and each builds a fresh string, so they can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Query view for the conceptual set VW_Movimientos_Caja. The inner SELECT reads every
        /// column of the store view and gives each one a bracketed dotted alias. The outer SELECT
        /// VALUE passes those aliases to the IPointModel.VW_Movimientos_Caja constructor. There is
        /// no WHERE clause, so each store row becomes exactly one entity.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView514()
        {
            // 4312 is only the builder's starting capacity. If edited text runs longer,
            // StringBuilder grows itself, so the number needs no change for correctness. Keeping
            // it near the final length avoids reallocating.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4312);
            // The appended pieces are fixed-width slices of one query and cut through tokens. For
            // example, "[IPointModel.VW_" here and "Movimientos_Caja]" on the next line join into
            // the type name. The appends must therefore stay in this order, and an edit must keep
            // both halves of any split token.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_Movimientos_Caja\r\n        [IPointModel.VW_");
            builder.Append("Movimientos_Caja](T1.[VW_Movimientos_Caja.ID_Caja], T1.[VW_Movimientos_Caja.ID_T");
            builder.Append("ipo_Movimiento_Caja], T1.[VW_Movimientos_Caja.Descripcion], T1.[VW_Movimientos_C");
            builder.Append("aja.Fecha_Hora], T1.[VW_Movimientos_Caja.Monto], T1.[VW_Movimientos_Caja.ID_Tipo");
            builder.Append("_Medio_Pago], T1.[VW_Movimientos_Caja.ID_Moneda], T1.[VW_Movimientos_Caja.ID_Doc");
            builder.Append("umento], T1.[VW_Movimientos_Caja.Tipo_Mov_Caja_Codigo], T1.[VW_Movimientos_Caja.");
            builder.Append("Tipo_Mov_Caja_Nombre], T1.[VW_Movimientos_Caja.Tipo_Mov_Caja_Signo], T1.[VW_Movi");
            builder.Append("mientos_Caja.Documento_Serie], T1.[VW_Movimientos_Caja.Documento_Numero], T1.[VW");
            builder.Append("_Movimientos_Caja.Manual], T1.[VW_Movimientos_Caja.Tipo_Medio_Pago_Medio_Pago], ");
            builder.Append("T1.[VW_Movimientos_Caja.Tipo_Medio_Pago_Nombre], T1.[VW_Movimientos_Caja.Moneda]");
            builder.Append(", T1.[VW_Movimientos_Caja.Moneda_Simbolo], T1.[VW_Movimientos_Caja.Tipo_Document");
            builder.Append("o_Nombre], T1.[VW_Movimientos_Caja.Tipo_Documento_Prefijo], T1.[VW_Movimientos_C");
            builder.Append("aja.ID_Movimiento_Caja], T1.[VW_Movimientos_Caja.Cotizacion], T1.[VW_Movimientos");
            builder.Append("_Caja.Extornado], T1.[VW_Movimientos_Caja.Serie_Pre_Imp], T1.[VW_Movimientos_Caj");
            builder.Append("a.Numero_Pre_Imp], T1.[VW_Movimientos_Caja.Tipo_Documento_Manual], T1.[VW_Movimi");
            builder.Append("entos_Caja.ID_Arqueo_Apertura], T1.[VW_Movimientos_Caja.ID_Plan_Pagos], T1.[VW_M");
            builder.Append("ovimientos_Caja.ID_Tipo_Documento_Vale], T1.[VW_Movimientos_Caja.Plan_Pagos_Nomb");
            builder.Append("re], T1.[VW_Movimientos_Caja.Batch_ID], T1.[VW_Movimientos_Caja.Nro_Comprobante]");
            builder.Append(", T1.[VW_Movimientos_Caja.ID_Factura_Medio_Pago], T1.[VW_Movimientos_Caja.Tarjet");
            // Entity SQL type constructors take their arguments by position. The T1 values listed
            // above must follow the property order of IPointModel.VW_Movimientos_Caja, so adding
            // or moving a property means changing this list and the matching alias below together.
            builder.Append("a_Credito], T1.[VW_Movimientos_Caja.UsuarioCreacion])\r\n    FROM (\r\n        SELEC");
            builder.Append("T \r\n            T.ID_Caja AS [VW_Movimientos_Caja.ID_Caja], \r\n            T.ID_T");
            builder.Append("ipo_Movimiento_Caja AS [VW_Movimientos_Caja.ID_Tipo_Movimiento_Caja], \r\n        ");
            builder.Append("    T.Descripcion AS [VW_Movimientos_Caja.Descripcion], \r\n            T.Fecha_Ho");
            builder.Append("ra AS [VW_Movimientos_Caja.Fecha_Hora], \r\n            T.Monto AS [VW_Movimientos");
            builder.Append("_Caja.Monto], \r\n            T.ID_Tipo_Medio_Pago AS [VW_Movimientos_Caja.ID_Tipo");
            builder.Append("_Medio_Pago], \r\n            T.ID_Moneda AS [VW_Movimientos_Caja.ID_Moneda], \r\n  ");
            builder.Append("          T.ID_Documento AS [VW_Movimientos_Caja.ID_Documento], \r\n            T.");
            // The store column is spelled Timpo_Mov_Caja_Codigo, as are the _Nombre and _Signo
            // columns below, while the entity property is Tipo_Mov_Caja_Codigo. The alias bridges
            // the two spellings, so renaming either side means editing these lines.
            builder.Append("Timpo_Mov_Caja_Codigo AS [VW_Movimientos_Caja.Tipo_Mov_Caja_Codigo], \r\n         ");
            builder.Append("   T.Timpo_Mov_Caja_Nombre AS [VW_Movimientos_Caja.Tipo_Mov_Caja_Nombre], \r\n    ");
            builder.Append("        T.Timpo_Mov_Caja_Signo AS [VW_Movimientos_Caja.Tipo_Mov_Caja_Signo], \r\n ");
            builder.Append("           T.Documento_Serie AS [VW_Movimientos_Caja.Documento_Serie], \r\n       ");
            builder.Append("     T.Documento_Numero AS [VW_Movimientos_Caja.Documento_Numero], \r\n           ");
            builder.Append(" T.Manual AS [VW_Movimientos_Caja.Manual], \r\n            T.Tipo_Medio_Pago_Medio");
            builder.Append("_Pago AS [VW_Movimientos_Caja.Tipo_Medio_Pago_Medio_Pago], \r\n            T.Tipo_");
            builder.Append("Medio_Pago_Nombre AS [VW_Movimientos_Caja.Tipo_Medio_Pago_Nombre], \r\n           ");
            builder.Append(" T.Moneda AS [VW_Movimientos_Caja.Moneda], \r\n            T.Moneda_Simbolo AS [VW");
            builder.Append("_Movimientos_Caja.Moneda_Simbolo], \r\n            T.Tipo_Documento_Nombre AS [VW_");
            builder.Append("Movimientos_Caja.Tipo_Documento_Nombre], \r\n            T.Tipo_Documento_Prefijo ");
            builder.Append("AS [VW_Movimientos_Caja.Tipo_Documento_Prefijo], \r\n            T.ID_Movimiento_C");
            builder.Append("aja AS [VW_Movimientos_Caja.ID_Movimiento_Caja], \r\n            T.Cotizacion AS [");
            builder.Append("VW_Movimientos_Caja.Cotizacion], \r\n            T.Extornado AS [VW_Movimientos_Ca");
            builder.Append("ja.Extornado], \r\n            T.Serie_Pre_Imp AS [VW_Movimientos_Caja.Serie_Pre_I");
            builder.Append("mp], \r\n            T.Numero_Pre_Imp AS [VW_Movimientos_Caja.Numero_Pre_Imp], \r\n ");
            builder.Append("           T.Tipo_Documento_Manual AS [VW_Movimientos_Caja.Tipo_Documento_Manual");
            builder.Append("], \r\n            T.ID_Arqueo_Apertura AS [VW_Movimientos_Caja.ID_Arqueo_Apertura");
            builder.Append("], \r\n            T.ID_Plan_Pagos AS [VW_Movimientos_Caja.ID_Plan_Pagos], \r\n     ");
            builder.Append("       T.ID_Tipo_Documento_Vale AS [VW_Movimientos_Caja.ID_Tipo_Documento_Vale],");
            builder.Append(" \r\n            T.Plan_Pagos_Nombre AS [VW_Movimientos_Caja.Plan_Pagos_Nombre], \r");
            // Another rename: store column Bach_ID feeds the Batch_ID property, and the alias on
            // this line is the only place the two names meet.
            builder.Append("\n            T.Bach_ID AS [VW_Movimientos_Caja.Batch_ID], \r\n            T.Nro_Co");
            builder.Append("mprobante AS [VW_Movimientos_Caja.Nro_Comprobante], \r\n            T.ID_Factura_M");
            builder.Append("edio_Pago AS [VW_Movimientos_Caja.ID_Factura_Medio_Pago], \r\n            T.Tarjet");
            builder.Append("a_Credito AS [VW_Movimientos_Caja.Tarjeta_Credito], \r\n            T.UsuarioCreac");
            // _from0 is a constant True column. The outer SELECT VALUE does not read it, so
            // removing or keeping it does not change the constructed values.
            builder.Append("ion AS [VW_Movimientos_Caja.UsuarioCreacion], \r\n            True AS _from0\r\n    ");
            // Reading from the store-side view is what makes this the database-to-entity
            // direction. T1 is the subquery alias that every T1.[...] reference in the constructor
            // resolves against.
            builder.Append("    FROM IPointModelStoreContainer.VW_Movimientos_Caja AS T\r\n    ) AS T1");
            // The key names the conceptual set being built, qualified by its container. It has to
            // name the same set whose type the constructor above creates.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.VW_Movimientos_Caja", builder.ToString());
        }

        /// <summary>
        /// Update view for the store table Data_Import_Format. It reads the conceptual
        /// DataImportFormatSet and renames each property back to its column, so DataImportFormat
        /// entities can be expressed as table rows.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView515()
        {
            // Worked mapping: property IDDataImportFormat becomes column ID_Data_Import_Format,
            // and tType becomes Type. The constructor arguments follow the store type's member
            // order, where Row_Version comes before Dato1 through Dato6.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Data_Import_Format", "\r\n    SELECT VALUE -- Constructing Data_Import_Format\r\n        [IPointModel.Store.Data_Import_Format](T1.[Data_Import_Format.ID_Data_Import_Format], T1.[Data_Import_Format.Type], T1.[Data_Import_Format.Name], T1.[Data_Import_Format.Fields], T1.[Data_Import_Format.Field_Separator], T1.[Data_Import_Format.Usr_Creacion], T1.[Data_Import_Format.Fecha_Creacion], T1.[Data_Import_Format.Usr_Modificacion], T1.[Data_Import_Format.Fecha_Modificacion], T1.[Data_Import_Format.Row_Version], T1.[Data_Import_Format.Dato1], T1.[Data_Import_Format.Dato2], T1.[Data_Import_Format.Dato3], T1.[Data_Import_Format.Dato4], T1.[Data_Import_Format.Dato5], T1.[Data_Import_Format.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDDataImportFormat AS [Data_Import_Format.ID_Data_Import_Format], \r\n            T.tType AS [Data_Import_Format.Type], \r\n            T.Name AS [Data_Import_Format.Name], \r\n            T.Fields AS [Data_Import_Format.Fields], \r\n            T.FieldSeparator AS [Data_Import_Format.Field_Separator], \r\n            T.UsrCreacion AS [Data_Import_Format.Usr_Creacion], \r\n            T.FechaCreacion AS [Data_Import_Format.Fecha_Creacion], \r\n            T.UsrModificacion AS [Data_Import_Format.Usr_Modificacion], \r\n            T.FechaModificacion AS [Data_Import_Format.Fecha_Modificacion], \r\n            T.RowVersion AS [Data_Import_Format.Row_Version], \r\n            T.Dato1 AS [Data_Import_Format.Dato1], \r\n            T.Dato2 AS [Data_Import_Format.Dato2], \r\n            T.Dato3 AS [Data_Import_Format.Dato3], \r\n            T.Dato4 AS [Data_Import_Format.Dato4], \r\n            T.Dato5 AS [Data_Import_Format.Dato5], \r\n            T.Dato6 AS [Data_Import_Format.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.DataImportFormatSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Query view that reverses GetView515, reading the Data_Import_Format table into
        /// DataImportFormat entities. The two views must stay in step: a column added to only one
        /// of them would be read but not written, or written but not read.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView516()
        {
            // Here RowVersion is the last constructor argument, while in GetView515 Row_Version
            // comes before the Dato fields. Each list follows its own type's member order, so one
            // cannot be pasted over the other. Underscore aliases such as DataImportFormat_Name
            // contain no dot and so need no brackets.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.DataImportFormatSet", "\r\n    SELECT VALUE -- Constructing DataImportFormatSet\r\n        [IPointModel.DataImportFormat](T1.DataImportFormat_IDDataImportFormat, T1.DataImportFormat_tType, T1.DataImportFormat_Name, T1.DataImportFormat_Fields, T1.DataImportFormat_FieldSeparator, T1.DataImportFormat_UsrCreacion, T1.DataImportFormat_FechaCreacion, T1.DataImportFormat_UsrModificacion, T1.DataImportFormat_FechaModificacion, T1.DataImportFormat_Dato1, T1.DataImportFormat_Dato2, T1.DataImportFormat_Dato3, T1.DataImportFormat_Dato4, T1.DataImportFormat_Dato5, T1.DataImportFormat_Dato6, T1.DataImportFormat_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Data_Import_Format AS DataImportFormat_IDDataImportFormat, \r\n            T.Type AS DataImportFormat_tType, \r\n            T.Name AS DataImportFormat_Name, \r\n            T.Fields AS DataImportFormat_Fields, \r\n            T.Field_Separator AS DataImportFormat_FieldSeparator, \r\n            T.Usr_Creacion AS DataImportFormat_UsrCreacion, \r\n            T.Fecha_Creacion AS DataImportFormat_FechaCreacion, \r\n            T.Usr_Modificacion AS DataImportFormat_UsrModificacion, \r\n            T.Fecha_Modificacion AS DataImportFormat_FechaModificacion, \r\n            T.Dato1 AS DataImportFormat_Dato1, \r\n            T.Dato2 AS DataImportFormat_Dato2, \r\n            T.Dato3 AS DataImportFormat_Dato3, \r\n            T.Dato4 AS DataImportFormat_Dato4, \r\n            T.Dato5 AS DataImportFormat_Dato5, \r\n            T.Dato6 AS DataImportFormat_Dato6, \r\n            T.Row_Version AS DataImportFormat_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Data_Import_Format AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Update view for the store view VW_Notificaciones, built from the conceptual
        /// VWNotificacionesSet. It has the same rename shape as GetView515: properties such as
        /// IDNotificacion and tTipoNotificacion map to ID_Notificacion and Tipo_Notificacion.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView517()
        {
            // 2766 is again only an initial capacity, and the builder grows past it if needed.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2766);
            // As in GetView514, slices split tokens: "[IPointModel.Store" and
            // ".VW_Notificaciones]" form the store type name, so the order of the appends is
            // significant.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_Notificaciones\r\n        [IPointModel.Store");
            builder.Append(".VW_Notificaciones](T1.[VW_Notificaciones.ID_Notificacion], T1.[VW_Notificacione");
            builder.Append("s.Titulo], T1.[VW_Notificaciones.Mensaje], T1.[VW_Notificaciones.Tipo_Notificaci");
            builder.Append("on], T1.[VW_Notificaciones.Fecha_Limite], T1.[VW_Notificaciones.Fecha_Cerrado], ");
            builder.Append("T1.[VW_Notificaciones.ID_Empresa], T1.[VW_Notificaciones.ID_Sucursal_Destino], T");
            builder.Append("1.[VW_Notificaciones.ID_Sucursal_Origen], T1.[VW_Notificaciones.Entidad], T1.[VW");
            builder.Append("_Notificaciones.ID_Entidad], T1.[VW_Notificaciones.ID_Usuario_Asignado], T1.[VW_");
            builder.Append("Notificaciones.ID_Area], T1.[VW_Notificaciones.Estado], T1.[VW_Notificaciones.Fe");
            builder.Append("cha_Notificacion], T1.[VW_Notificaciones.ID_Notificacion_Relacionada], T1.[VW_No");
            builder.Append("tificaciones.Usr_Creacion], T1.[VW_Notificaciones.Usr_Modificacion], T1.[VW_Noti");
            builder.Append("ficaciones.Row_Version], T1.[VW_Notificaciones.SucursalDestinoNombre], T1.[VW_No");
            builder.Append("tificaciones.SucursalOrigenNombre], T1.[VW_Notificaciones.Empresa], T1.[VW_Notif");
            builder.Append("icaciones.Area], T1.[VW_Notificaciones.UsuarioAsignado])\r\n    FROM (\r\n        SE");
            // Here T is the conceptual entity, so the names before AS are property names and the
            // bracketed aliases are store member names, the reverse of GetView518.
            builder.Append("LECT \r\n            T.IDNotificacion AS [VW_Notificaciones.ID_Notificacion], \r\n  ");
            builder.Append("          T.Titulo AS [VW_Notificaciones.Titulo], \r\n            T.Mensaje AS [VW");
            builder.Append("_Notificaciones.Mensaje], \r\n            T.tTipoNotificacion AS [VW_Notificacione");
            builder.Append("s.Tipo_Notificacion], \r\n            T.FechaLimite AS [VW_Notificaciones.Fecha_Li");
            builder.Append("mite], \r\n            T.FechaCerrado AS [VW_Notificaciones.Fecha_Cerrado], \r\n    ");
            builder.Append("        T.IDEmpresa AS [VW_Notificaciones.ID_Empresa], \r\n            T.IDSucursa");
            builder.Append("lDestino AS [VW_Notificaciones.ID_Sucursal_Destino], \r\n            T.IDSucursalO");
            builder.Append("rigen AS [VW_Notificaciones.ID_Sucursal_Origen], \r\n            T.tEntidad AS [VW");
            builder.Append("_Notificaciones.Entidad], \r\n            T.IDEntidad AS [VW_Notificaciones.ID_Ent");
            builder.Append("idad], \r\n            T.IDUsuarioAsignado AS [VW_Notificaciones.ID_Usuario_Asigna");
            builder.Append("do], \r\n            T.IDArea AS [VW_Notificaciones.ID_Area], \r\n            T.tEst");
            builder.Append("ado AS [VW_Notificaciones.Estado], \r\n            T.FechaNotificacion AS [VW_Noti");
            builder.Append("ficaciones.Fecha_Notificacion], \r\n            T.IDNotificacionRelacionada AS [VW");
            builder.Append("_Notificaciones.ID_Notificacion_Relacionada], \r\n            T.UsrCreacion AS [VW");
            builder.Append("_Notificaciones.Usr_Creacion], \r\n            T.UsrModificacion AS [VW_Notificaci");
            builder.Append("ones.Usr_Modificacion], \r\n            T.RowVersion AS [VW_Notificaciones.Row_Ver");
            builder.Append("sion], \r\n            T.SucursalDestinoNombre AS [VW_Notificaciones.SucursalDesti");
            builder.Append("noNombre], \r\n            T.SucursalOrigenNombre AS [VW_Notificaciones.SucursalOr");
            builder.Append("igenNombre], \r\n            T.Empresa AS [VW_Notificaciones.Empresa], \r\n         ");
            builder.Append("   T.Area AS [VW_Notificaciones.Area], \r\n            T.UsuarioAsignado AS [VW_No");
            builder.Append("tificaciones.UsuarioAsignado], \r\n            True AS _from0\r\n        FROM IPoint");
            // Reading from the conceptual VWNotificacionesSet is what marks this as the
            // entity-to-store direction.
            builder.Append("Entities.VWNotificacionesSet AS T\r\n    ) AS T1");
            // The key names the store-side extent, qualified by IPointModelStoreContainer, because
            // that is the set this view builds.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.VW_Notificaciones", builder.ToString());
        }

        /// <summary>
        /// Query view that reverses GetView517, reading store VW_Notificaciones into
        /// IPointModel.VWNotificaciones entities. Unlike the data import format pair, both sides
        /// list the same 24 members in the same order, so a position in one list matches the same
        /// position in the other.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView518()
        {
            // 2610 is an initial buffer size only, and a longer query still builds correctly.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2610);
            builder.Append("\r\n    SELECT VALUE -- Constructing VWNotificacionesSet\r\n        [IPointModel.VWN");
            builder.Append("otificaciones](T1.VWNotificaciones_IDNotificacion, T1.VWNotificaciones_Titulo, T");
            builder.Append("1.VWNotificaciones_Mensaje, T1.VWNotificaciones_tTipoNotificacion, T1.VWNotifica");
            builder.Append("ciones_FechaLimite, T1.VWNotificaciones_FechaCerrado, T1.VWNotificaciones_IDEmpr");
            builder.Append("esa, T1.VWNotificaciones_IDSucursalDestino, T1.VWNotificaciones_IDSucursalOrigen");
            builder.Append(", T1.VWNotificaciones_tEntidad, T1.VWNotificaciones_IDEntidad, T1.VWNotificacion");
            builder.Append("es_IDUsuarioAsignado, T1.VWNotificaciones_IDArea, T1.VWNotificaciones_tEstado, T");
            builder.Append("1.VWNotificaciones_FechaNotificacion, T1.VWNotificaciones_IDNotificacionRelacion");
            builder.Append("ada, T1.VWNotificaciones_UsrCreacion, T1.VWNotificaciones_UsrModificacion, T1.VW");
            builder.Append("Notificaciones_RowVersion, T1.VWNotificaciones_SucursalDestinoNombre, T1.VWNotif");
            builder.Append("icaciones_SucursalOrigenNombre, T1.VWNotificaciones_Empresa, T1.VWNotificaciones");
            builder.Append("_Area, T1.VWNotificaciones_UsuarioAsignado)\r\n    FROM (\r\n        SELECT \r\n      ");
            builder.Append("      T.ID_Notificacion AS VWNotificaciones_IDNotificacion, \r\n            T.Titu");
            builder.Append("lo AS VWNotificaciones_Titulo, \r\n            T.Mensaje AS VWNotificaciones_Mensa");
            // Column Tipo_Notificacion feeds property tTipoNotificacion. Likewise Entidad feeds
            // tEntidad and Estado feeds tEstado, while SucursalDestinoNombre through
            // UsuarioAsignado keep the same name on both sides.
            builder.Append("je, \r\n            T.Tipo_Notificacion AS VWNotificaciones_tTipoNotificacion, \r\n ");
            builder.Append("           T.Fecha_Limite AS VWNotificaciones_FechaLimite, \r\n            T.Fecha");
            builder.Append("_Cerrado AS VWNotificaciones_FechaCerrado, \r\n            T.ID_Empresa AS VWNotif");
            builder.Append("icaciones_IDEmpresa, \r\n            T.ID_Sucursal_Destino AS VWNotificaciones_IDS");
            builder.Append("ucursalDestino, \r\n            T.ID_Sucursal_Origen AS VWNotificaciones_IDSucursa");
            builder.Append("lOrigen, \r\n            T.Entidad AS VWNotificaciones_tEntidad, \r\n            T.I");
            builder.Append("D_Entidad AS VWNotificaciones_IDEntidad, \r\n            T.ID_Usuario_Asignado AS ");
            builder.Append("VWNotificaciones_IDUsuarioAsignado, \r\n            T.ID_Area AS VWNotificaciones_");
            builder.Append("IDArea, \r\n            T.Estado AS VWNotificaciones_tEstado, \r\n            T.Fech");
            builder.Append("a_Notificacion AS VWNotificaciones_FechaNotificacion, \r\n            T.ID_Notific");
            builder.Append("acion_Relacionada AS VWNotificaciones_IDNotificacionRelacionada, \r\n            T");
            builder.Append(".Usr_Creacion AS VWNotificaciones_UsrCreacion, \r\n            T.Usr_Modificacion ");
            builder.Append("AS VWNotificaciones_UsrModificacion, \r\n            T.Row_Version AS VWNotificaci");
            builder.Append("ones_RowVersion, \r\n            T.SucursalDestinoNombre AS VWNotificaciones_Sucur");
            builder.Append("salDestinoNombre, \r\n            T.SucursalOrigenNombre AS VWNotificaciones_Sucur");
            builder.Append("salOrigenNombre, \r\n            T.Empresa AS VWNotificaciones_Empresa, \r\n        ");
            builder.Append("    T.Area AS VWNotificaciones_Area, \r\n            T.UsuarioAsignado AS VWNotifi");
            builder.Append("caciones_UsuarioAsignado, \r\n            True AS _from0\r\n        FROM IPointModel");
            // The source is the store view, so this is the read direction, and T1 is the alias
            // that the constructor arguments above refer to.
            builder.Append("StoreContainer.VW_Notificaciones AS T\r\n    ) AS T1");
            // The key is the conceptual set, matching the FROM of GetView517, which closes the
            // round trip between the two sides.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.VWNotificacionesSet", builder.ToString());
        }
    }
}
