#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    
    /// <summary>
    /// Represents a mapping from conceptual schema to storage schema.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view that fills the Tarjeta_Fidelizacion store set from
        /// TarjetaFidelizacionSet. It is one of two methods here that assemble the text through a
        /// StringBuilder rather than returning the literal directly; the resulting pair has the
        /// same shape either way.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView149()
        {
            // The argument is only the builder's initial capacity. If the appended text is longer,
            // the builder grows, so this number affects allocation but not the query produced.
            var resultBuilder = new System.Text.StringBuilder(2050);
            // The store type constructor takes its arguments by position, so the T1 list must
            // follow the store type's property order exactly. Each inner alias must also match a
            // name used in that list. For example, renaming the TasaConversionMLPuntos alias
            // without changing the outer reference breaks the query. The constant _from0 column is
            // projected but never read by the constructor.
            resultBuilder.Append(@"
    SELECT VALUE -- Constructing Tarjeta_Fidelizacion
        [IPointModel.Store.Tarjeta_Fidelizacion](T1.[Tarjeta_Fidelizacion.ID_Tarjeta_Fidelizacion], T1.[Tarjeta_Fidelizacion.Nombre], T1.[Tarjeta_Fidelizacion.ID_Empresa], T1.[Tarjeta_Fidelizacion.Tasa_Conversion_ML_Puntos], T1.[Tarjeta_Fidelizacion.Tasa_Conversion_Puntos_ML], T1.[Tarjeta_Fidelizacion.Usr_Creacion], T1.[Tarjeta_Fidelizacion.Fecha_Creacion], T1.[Tarjeta_Fidelizacion.Usr_Modificacion], T1.[Tarjeta_Fidelizacion.Fecha_Modificacion], T1.[Tarjeta_Fidelizacion.Row_Version], T1.[Tarjeta_Fidelizacion.Dato1], T1.[Tarjeta_Fidelizacion.Dato2], T1.[Tarjeta_Fidelizacion.Dato3], T1.[Tarjeta_Fidelizacion.Dato4], T1.[Tarjeta_Fidelizacion.Dato5], T1.[Tarjeta_Fidelizacion.Dato6], T1.[Tarjeta_Fidelizacion.Borrado])
    FROM (
        SELECT 
            T.IDTarjetaFidelizacion AS [Tarjeta_Fidelizacion.ID_Tarjeta_Fidelizacion], 
            T.Nombre AS [Tarjeta_Fidelizacion.Nombre], 
            T.IDEmpresa AS [Tarjeta_Fidelizacion.ID_Empresa], 
            T.TasaConversionMLPuntos AS [Tarjeta_Fidelizacion.Tasa_Conversion_ML_Puntos], 
            T.TasaConversionPuntosML AS [Tarjeta_Fidelizacion.Tasa_Conversion_Puntos_ML], 
            T.UsrCreacion AS [Tarjeta_Fidelizacion.Usr_Creacion], 
            T.FechaCreacion AS [Tarjeta_Fidelizacion.Fecha_Creacion], 
            T.UsrModificacion AS [Tarjeta_Fidelizacion.Usr_Modificacion], 
            T.FechaModificacion AS [Tarjeta_Fidelizacion.Fecha_Modificacion], 
            T.RowVersion AS [Tarjeta_Fidelizacion.Row_Version], 
            T.Dato1 AS [Tarjeta_Fidelizacion.Dato1], 
            T.Dato2 AS [Tarjeta_Fidelizacion.Dato2], 
            T.Dato3 AS [Tarjeta_Fidelizacion.Dato3], 
            T.Dato4 AS [Tarjeta_Fidelizacion.Dato4], 
            T.Dato5 AS [Tarjeta_Fidelizacion.Dato5], 
            T.Dato6 AS [Tarjeta_Fidelizacion.Dato6], 
            T.Borrado AS [Tarjeta_Fidelizacion.Borrado], 
            True AS _from0
        FROM IPointEntities.TarjetaFidelizacionSet AS T
    ) AS T1");
            // The key must name the store entity set this view populates. The value is the single
            // appended string, materialised once by ToString.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tarjeta_Fidelizacion", resultBuilder.ToString());
        }
        /// <summary>
        /// Produces the Temporada store view from TemporadaSet, returning the query literal
        /// directly with no builder.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView150()
        {
            // Unlike the other views here, the aliases without a dot, such as Temporada_Nombre,
            // are left unbracketed, and the outer list refers to them the same way. This query has
            // no Borrado column; instead the conceptual Activo value arrives as Temporada_Activo
            // in the last constructor position. Adding a column means inserting it in both the
            // inner SELECT and the outer list at the position the store type expects.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Temporada", @"
    SELECT VALUE -- Constructing Temporada
        [IPointModel.Store.Temporada](T1.[Temporada.ID_Temporada], T1.Temporada_Nombre, T1.Temporada_Codigo, T1.[Temporada.Usr_Creacion], T1.[Temporada.Fecha_Creacion], T1.[Temporada.Usr_Modificacion], T1.[Temporada.Fecha_Modificacion], T1.[Temporada.Row_Version], T1.Temporada_Dato1, T1.Temporada_Dato2, T1.Temporada_Dato3, T1.Temporada_Dato4, T1.Temporada_Dato5, T1.Temporada_Dato6, T1.Temporada_Activo)
    FROM (
        SELECT 
            T.IDTemporada AS [Temporada.ID_Temporada], 
            T.Nombre AS Temporada_Nombre, 
            T.Codigo AS Temporada_Codigo, 
            T.UsrCreacion AS [Temporada.Usr_Creacion], 
            T.FechaCreacion AS [Temporada.Fecha_Creacion], 
            T.UsrModificacion AS [Temporada.Usr_Modificacion], 
            T.FechaModificacion AS [Temporada.Fecha_Modificacion], 
            T.RowVersion AS [Temporada.Row_Version], 
            T.Dato1 AS Temporada_Dato1, 
            T.Dato2 AS Temporada_Dato2, 
            T.Dato3 AS Temporada_Dato3, 
            T.Dato4 AS Temporada_Dato4, 
            T.Dato5 AS Temporada_Dato5, 
            T.Dato6 AS Temporada_Dato6, 
            T.Activo AS Temporada_Activo, 
            True AS _from0
        FROM IPointEntities.TemporadaSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Produces the Tipo_Asunto_Cliente store view from TipoAsuntoClienteSet, returning the
        /// literal directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView151()
        {
            // Fifteen columns flow through unchanged apart from renaming, from IDTipoAsuntoCliente
            // through Borrado. Conceptual names drop underscores, such as UsrCreacion, and the
            // store names restore them, such as Usr_Creacion. The outer argument order must stay
            // in line with the store type's property order.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Asunto_Cliente", @"
    SELECT VALUE -- Constructing Tipo_Asunto_Cliente
        [IPointModel.Store.Tipo_Asunto_Cliente](T1.[Tipo_Asunto_Cliente.ID_Tipo_Asunto_Cliente], T1.[Tipo_Asunto_Cliente.Nombre], T1.[Tipo_Asunto_Cliente.Descripcion], T1.[Tipo_Asunto_Cliente.Usr_Creacion], T1.[Tipo_Asunto_Cliente.Fecha_Creacion], T1.[Tipo_Asunto_Cliente.Usr_Modificacion], T1.[Tipo_Asunto_Cliente.Fecha_Modificacion], T1.[Tipo_Asunto_Cliente.Row_Version], T1.[Tipo_Asunto_Cliente.Dato1], T1.[Tipo_Asunto_Cliente.Dato2], T1.[Tipo_Asunto_Cliente.Dato3], T1.[Tipo_Asunto_Cliente.Dato4], T1.[Tipo_Asunto_Cliente.Dato5], T1.[Tipo_Asunto_Cliente.Dato6], T1.[Tipo_Asunto_Cliente.Borrado])
    FROM (
        SELECT 
            T.IDTipoAsuntoCliente AS [Tipo_Asunto_Cliente.ID_Tipo_Asunto_Cliente], 
            T.Nombre AS [Tipo_Asunto_Cliente.Nombre], 
            T.Descripcion AS [Tipo_Asunto_Cliente.Descripcion], 
            T.UsrCreacion AS [Tipo_Asunto_Cliente.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Asunto_Cliente.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Asunto_Cliente.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Asunto_Cliente.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Asunto_Cliente.Row_Version], 
            T.Dato1 AS [Tipo_Asunto_Cliente.Dato1], 
            T.Dato2 AS [Tipo_Asunto_Cliente.Dato2], 
            T.Dato3 AS [Tipo_Asunto_Cliente.Dato3], 
            T.Dato4 AS [Tipo_Asunto_Cliente.Dato4], 
            T.Dato5 AS [Tipo_Asunto_Cliente.Dato5], 
            T.Dato6 AS [Tipo_Asunto_Cliente.Dato6], 
            T.Borrado AS [Tipo_Asunto_Cliente.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoAsuntoClienteSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Produces the Tipo_Carton store view from TipoCartonSet, returning the literal directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView152()
        {
            // Besides the shared audit and Dato columns, this view carries the carton measurements
            // Largo, Ancho and Altura, and PesoCartonVacio renamed to Peso_Carton_Vacio. These sit
            // between Descripcion and Usr_Creacion in the constructor, so a new measurement column
            // would need to go at the matching position in both lists.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Carton", @"
    SELECT VALUE -- Constructing Tipo_Carton
        [IPointModel.Store.Tipo_Carton](T1.[Tipo_Carton.ID_Tipo_Carton], T1.[Tipo_Carton.Nombre], T1.[Tipo_Carton.Descripcion], T1.[Tipo_Carton.Largo], T1.[Tipo_Carton.Ancho], T1.[Tipo_Carton.Altura], T1.[Tipo_Carton.Peso_Carton_Vacio], T1.[Tipo_Carton.Usr_Creacion], T1.[Tipo_Carton.Fecha_Creacion], T1.[Tipo_Carton.Usr_Modificacion], T1.[Tipo_Carton.Fecha_Modificacion], T1.[Tipo_Carton.Row_Version], T1.[Tipo_Carton.Dato1], T1.[Tipo_Carton.Dato2], T1.[Tipo_Carton.Dato3], T1.[Tipo_Carton.Dato4], T1.[Tipo_Carton.Dato5], T1.[Tipo_Carton.Dato6], T1.[Tipo_Carton.Borrado])
    FROM (
        SELECT 
            T.IDTipoCarton AS [Tipo_Carton.ID_Tipo_Carton], 
            T.Nombre AS [Tipo_Carton.Nombre], 
            T.Descripcion AS [Tipo_Carton.Descripcion], 
            T.Largo AS [Tipo_Carton.Largo], 
            T.Ancho AS [Tipo_Carton.Ancho], 
            T.Altura AS [Tipo_Carton.Altura], 
            T.PesoCartonVacio AS [Tipo_Carton.Peso_Carton_Vacio], 
            T.UsrCreacion AS [Tipo_Carton.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Carton.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Carton.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Carton.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Carton.Row_Version], 
            T.Dato1 AS [Tipo_Carton.Dato1], 
            T.Dato2 AS [Tipo_Carton.Dato2], 
            T.Dato3 AS [Tipo_Carton.Dato3], 
            T.Dato4 AS [Tipo_Carton.Dato4], 
            T.Dato5 AS [Tipo_Carton.Dato5], 
            T.Dato6 AS [Tipo_Carton.Dato6], 
            T.Borrado AS [Tipo_Carton.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoCartonSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the Tipo_Documento store view from TipoDocumentoSet. This is the widest mapping
        /// here, and like the Tarjeta_Fidelizacion view it is assembled through a StringBuilder.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView153()
        {
            // Initial capacity only; a longer appended query still works, because the builder
            // reallocates as needed.
            var resultBuilder = new System.Text.StringBuilder(4525);
            // ID_IImprimible has no conceptual source and is filled with a typed null (Edm.Int64),
            // so every row built by this view has it null. The two stock-movement IDs are split by
            // direction: for example, a row with IDTipoMovimientoStockSalida = 3 and
            // IDTipoMovimientoStockEntrada = 7 yields ID_Tipo_Movimiento_Stock = 3 and
            // ID_Tipo_Movimiento_Stock1 = 7. Conceptual properties prefixed with t, such as tTipo
            // and tCondicionIVA, map to the unprefixed store names. ID_Reporte_Layout keeps the
            // same name on both sides.
            resultBuilder.Append(@"
    SELECT VALUE -- Constructing Tipo_Documento
        [IPointModel.Store.Tipo_Documento](T1.[Tipo_Documento.ID_Tipo_Documento], T1.[Tipo_Documento.Tipo], T1.[Tipo_Documento.Codigo], T1.[Tipo_Documento.Nombre], T1.[Tipo_Documento.Interno_Sistema], T1.[Tipo_Documento.Admite_Cancelacion], T1.[Tipo_Documento.Calcula_Impuestos], T1.[Tipo_Documento.Genera_Asiento], T1.[Tipo_Documento.Mueve_Stock], T1.[Tipo_Documento.Ventas], T1.[Tipo_Documento.Prefijo], T1.[Tipo_Documento.Es_Contado], T1.[Tipo_Documento.Es_Devolucion], T1.[Tipo_Documento.ID_IImprimible], T1.[Tipo_Documento.ID_Reporte_Layout], T1.[Tipo_Documento.Cant_Vias_Imprimir], T1.[Tipo_Documento.Cant_Lineas_Formulario], T1.[Tipo_Documento.PreImpreso_Correlativo], T1.[Tipo_Documento.Requiere_Factura], T1.[Tipo_Documento.Dias_Vencimiento], T1.[Tipo_Documento.ID_Tipo_Movimiento_Stock], T1.[Tipo_Documento.ID_Tipo_Movimiento_Stock1], T1.[Tipo_Documento.ID_Tipo_Movimiento_Caja], T1.[Tipo_Documento.ID_Imagen_Menu], T1.[Tipo_Documento.Condicion_IVA], T1.[Tipo_Documento.Usr_Creacion], T1.[Tipo_Documento.Fecha_Creacion], T1.[Tipo_Documento.Usr_Modificacion], T1.[Tipo_Documento.Fecha_Modificacion], T1.[Tipo_Documento.Row_Version], T1.[Tipo_Documento.Dato1], T1.[Tipo_Documento.Dato2], T1.[Tipo_Documento.Dato3], T1.[Tipo_Documento.Dato4], T1.[Tipo_Documento.Dato5], T1.[Tipo_Documento.Dato6], T1.[Tipo_Documento.Borrado], T1.[Tipo_Documento.Texto_Vias], T1.[Tipo_Documento.ID_Tipo_Doc_Contra_Doc], T1.[Tipo_Documento.ID_Tipo_Doc_Generacion_Vale], T1.[Tipo_Documento.Modo_Impresion], T1.[Tipo_Documento.Modo], T1.[Tipo_Documento.Tipo_Doc_Destino])
    FROM (
        SELECT 
            T.IDTipoDocumento AS [Tipo_Documento.ID_Tipo_Documento], 
            T.tTipo AS [Tipo_Documento.Tipo], 
            T.Codigo AS [Tipo_Documento.Codigo], 
            T.Nombre AS [Tipo_Documento.Nombre], 
            T.InternoSistema AS [Tipo_Documento.Interno_Sistema], 
            T.AdmiteCancelacion AS [Tipo_Documento.Admite_Cancelacion], 
            T.CalculaImpuestos AS [Tipo_Documento.Calcula_Impuestos], 
            T.GeneraAsiento AS [Tipo_Documento.Genera_Asiento], 
            T.MueveStock AS [Tipo_Documento.Mueve_Stock], 
            T.Ventas AS [Tipo_Documento.Ventas], 
            T.Prefijo AS [Tipo_Documento.Prefijo], 
            T.EsContado AS [Tipo_Documento.Es_Contado], 
            T.EsDevolucion AS [Tipo_Documento.Es_Devolucion], 
            CAST(NULL AS [Edm.Int64]) AS [Tipo_Documento.ID_IImprimible], 
            T.ID_Reporte_Layout AS [Tipo_Documento.ID_Reporte_Layout], 
            T.CantViasImprimir AS [Tipo_Documento.Cant_Vias_Imprimir], 
            T.CantLineasFormulario AS [Tipo_Documento.Cant_Lineas_Formulario], 
            T.PreImpresoCorrelativo AS [Tipo_Documento.PreImpreso_Correlativo], 
            T.RequiereFactura AS [Tipo_Documento.Requiere_Factura], 
            T.DiasVencimiento AS [Tipo_Documento.Dias_Vencimiento], 
            T.IDTipoMovimientoStockSalida AS [Tipo_Documento.ID_Tipo_Movimiento_Stock], 
            T.IDTipoMovimientoStockEntrada AS [Tipo_Documento.ID_Tipo_Movimiento_Stock1], 
            T.IDTipoMovimientoCaja AS [Tipo_Documento.ID_Tipo_Movimiento_Caja], 
            T.IDImagenMenu AS [Tipo_Documento.ID_Imagen_Menu], 
            T.tCondicionIVA AS [Tipo_Documento.Condicion_IVA], 
            T.UsrCreacion AS [Tipo_Documento.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Documento.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Documento.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Documento.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Documento.Row_Version], 
            T.Dato1 AS [Tipo_Documento.Dato1], 
            T.Dato2 AS [Tipo_Documento.Dato2], 
            T.Dato3 AS [Tipo_Documento.Dato3], 
            T.Dato4 AS [Tipo_Documento.Dato4], 
            T.Dato5 AS [Tipo_Documento.Dato5], 
            T.Dato6 AS [Tipo_Documento.Dato6], 
            T.Borrado AS [Tipo_Documento.Borrado], 
            T.TextoVias AS [Tipo_Documento.Texto_Vias], 
            T.IDTipoDocContraDoc AS [Tipo_Documento.ID_Tipo_Doc_Contra_Doc], 
            T.IDTipoDocGeneracionVale AS [Tipo_Documento.ID_Tipo_Doc_Generacion_Vale], 
            T.tModoImpresion AS [Tipo_Documento.Modo_Impresion], 
            T.tModo AS [Tipo_Documento.Modo], 
            T.tTipoDocDestino AS [Tipo_Documento.Tipo_Doc_Destino], 
            True AS _from0
        FROM IPointEntities.TipoDocumentoSet AS T
    ) AS T1");
            // Pairs the Tipo_Documento store set name with the finished query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Documento", resultBuilder.ToString());
        }
        /// <summary>
        /// Produces the Tipo_Documento_Identidad store view from TipoDocumentoIdentidadSet,
        /// returning the literal directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView154()
        {
            // Carries Mascara alongside Nombre, followed by the audit, RowVersion, Dato1 to Dato6
            // and Borrado columns. All are plain renames with no computed or null values, so each
            // store column matches one conceptual property.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Documento_Identidad", @"
    SELECT VALUE -- Constructing Tipo_Documento_Identidad
        [IPointModel.Store.Tipo_Documento_Identidad](T1.[Tipo_Documento_Identidad.ID_Tipo_Documento_Identidad], T1.[Tipo_Documento_Identidad.Nombre], T1.[Tipo_Documento_Identidad.Mascara], T1.[Tipo_Documento_Identidad.Usr_Creacion], T1.[Tipo_Documento_Identidad.Fecha_Creacion], T1.[Tipo_Documento_Identidad.Usr_Modificacion], T1.[Tipo_Documento_Identidad.Fecha_Modificacion], T1.[Tipo_Documento_Identidad.Row_Version], T1.[Tipo_Documento_Identidad.Dato1], T1.[Tipo_Documento_Identidad.Dato2], T1.[Tipo_Documento_Identidad.Dato3], T1.[Tipo_Documento_Identidad.Dato4], T1.[Tipo_Documento_Identidad.Dato5], T1.[Tipo_Documento_Identidad.Dato6], T1.[Tipo_Documento_Identidad.Borrado])
    FROM (
        SELECT 
            T.IDTipoDocumentoIdentidad AS [Tipo_Documento_Identidad.ID_Tipo_Documento_Identidad], 
            T.Nombre AS [Tipo_Documento_Identidad.Nombre], 
            T.Mascara AS [Tipo_Documento_Identidad.Mascara], 
            T.UsrCreacion AS [Tipo_Documento_Identidad.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Documento_Identidad.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Documento_Identidad.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Documento_Identidad.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Documento_Identidad.Row_Version], 
            T.Dato1 AS [Tipo_Documento_Identidad.Dato1], 
            T.Dato2 AS [Tipo_Documento_Identidad.Dato2], 
            T.Dato3 AS [Tipo_Documento_Identidad.Dato3], 
            T.Dato4 AS [Tipo_Documento_Identidad.Dato4], 
            T.Dato5 AS [Tipo_Documento_Identidad.Dato5], 
            T.Dato6 AS [Tipo_Documento_Identidad.Dato6], 
            T.Borrado AS [Tipo_Documento_Identidad.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoDocumentoIdentidadSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Produces the Tipo_Documento_Usuario store view. Its source is ConfiguracionMenuPOSSet
        /// rather than a set named after the store type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView155()
        {
            // The store key ID_Tipo_Documento_Usuario is fed from IDConfiguracionMenuPOS, so
            // identity comes from the menu configuration entity. Row_Version comes before the
            // creation and modification columns in this constructor, unlike the other views here.
            // Because arguments are positional, that order must be kept to match this store type.
            // There are no Dato or Borrado columns in this mapping.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Documento_Usuario", @"
    SELECT VALUE -- Constructing Tipo_Documento_Usuario
        [IPointModel.Store.Tipo_Documento_Usuario](T1.[Tipo_Documento_Usuario.ID_Tipo_Documento_Usuario], T1.[Tipo_Documento_Usuario.ID_POS], T1.[Tipo_Documento_Usuario.ID_Tipo_Documento], T1.[Tipo_Documento_Usuario.ID_Moneda], T1.[Tipo_Documento_Usuario.Orden], T1.[Tipo_Documento_Usuario.Row_Version], T1.[Tipo_Documento_Usuario.Usr_Creacion], T1.[Tipo_Documento_Usuario.Fecha_Creacion], T1.[Tipo_Documento_Usuario.Usr_Modificacion], T1.[Tipo_Documento_Usuario.Fecha_Modificacion])
    FROM (
        SELECT 
            T.IDConfiguracionMenuPOS AS [Tipo_Documento_Usuario.ID_Tipo_Documento_Usuario], 
            T.IDPOS AS [Tipo_Documento_Usuario.ID_POS], 
            T.IDTipoDocumento AS [Tipo_Documento_Usuario.ID_Tipo_Documento], 
            T.IDMoneda AS [Tipo_Documento_Usuario.ID_Moneda], 
            T.Orden AS [Tipo_Documento_Usuario.Orden], 
            T.RowVersion AS [Tipo_Documento_Usuario.Row_Version], 
            T.UsrCreacion AS [Tipo_Documento_Usuario.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Documento_Usuario.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Documento_Usuario.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Documento_Usuario.Fecha_Modificacion], 
            True AS _from0
        FROM IPointEntities.ConfiguracionMenuPOSSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Produces the Tipo_Empleado store view from TipoEmpleadoSet, returning the literal
        /// directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView156()
        {
            // The last two store columns have names unrelated to their sources:
            // HabilitadoControlHorario feeds CONTROL_HORARIO, and PuedeSerVendedorFactura feeds
            // VENDEDOR_FACTURA. Both come after Borrado in the constructor, so the inner aliases
            // and the outer argument order must be kept in step.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Empleado", @"
    SELECT VALUE -- Constructing Tipo_Empleado
        [IPointModel.Store.Tipo_Empleado](T1.[Tipo_Empleado.ID_Tipo_Empleado], T1.[Tipo_Empleado.Nombre], T1.[Tipo_Empleado.Descripcion], T1.[Tipo_Empleado.Usr_Creacion], T1.[Tipo_Empleado.Fecha_Creacion], T1.[Tipo_Empleado.Usr_Modificacion], T1.[Tipo_Empleado.Fecha_Modificacion], T1.[Tipo_Empleado.Row_Version], T1.[Tipo_Empleado.Dato1], T1.[Tipo_Empleado.Dato2], T1.[Tipo_Empleado.Dato3], T1.[Tipo_Empleado.Dato4], T1.[Tipo_Empleado.Dato5], T1.[Tipo_Empleado.Dato6], T1.[Tipo_Empleado.Borrado], T1.[Tipo_Empleado.CONTROL_HORARIO], T1.[Tipo_Empleado.VENDEDOR_FACTURA])
    FROM (
        SELECT 
            T.IDTipoEmpleado AS [Tipo_Empleado.ID_Tipo_Empleado], 
            T.Nombre AS [Tipo_Empleado.Nombre], 
            T.Descripcion AS [Tipo_Empleado.Descripcion], 
            T.UsrCreacion AS [Tipo_Empleado.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Empleado.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Empleado.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Empleado.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Empleado.Row_Version], 
            T.Dato1 AS [Tipo_Empleado.Dato1], 
            T.Dato2 AS [Tipo_Empleado.Dato2], 
            T.Dato3 AS [Tipo_Empleado.Dato3], 
            T.Dato4 AS [Tipo_Empleado.Dato4], 
            T.Dato5 AS [Tipo_Empleado.Dato5], 
            T.Dato6 AS [Tipo_Empleado.Dato6], 
            T.Borrado AS [Tipo_Empleado.Borrado], 
            T.HabilitadoControlHorario AS [Tipo_Empleado.CONTROL_HORARIO], 
            T.PuedeSerVendedorFactura AS [Tipo_Empleado.VENDEDOR_FACTURA], 
            True AS _from0
        FROM IPointEntities.TipoEmpleadoSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Produces the Tipo_Falla store view from TipoFallaSet, returning the literal directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView157()
        {
            // Same fifteen-column shape as the Tipo_Asunto_Cliente view: ID, Nombre, Descripcion,
            // the audit columns, RowVersion, Dato1 to Dato6 and Borrado, each a direct rename. The
            // constant _from0 column is again left out of the constructor arguments.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Tipo_Falla", @"
    SELECT VALUE -- Constructing Tipo_Falla
        [IPointModel.Store.Tipo_Falla](T1.[Tipo_Falla.ID_Tipo_Falla], T1.[Tipo_Falla.Nombre], T1.[Tipo_Falla.Descripcion], T1.[Tipo_Falla.Usr_Creacion], T1.[Tipo_Falla.Fecha_Creacion], T1.[Tipo_Falla.Usr_Modificacion], T1.[Tipo_Falla.Fecha_Modificacion], T1.[Tipo_Falla.Row_Version], T1.[Tipo_Falla.Dato1], T1.[Tipo_Falla.Dato2], T1.[Tipo_Falla.Dato3], T1.[Tipo_Falla.Dato4], T1.[Tipo_Falla.Dato5], T1.[Tipo_Falla.Dato6], T1.[Tipo_Falla.Borrado])
    FROM (
        SELECT 
            T.IDTipoFalla AS [Tipo_Falla.ID_Tipo_Falla], 
            T.Nombre AS [Tipo_Falla.Nombre], 
            T.Descripcion AS [Tipo_Falla.Descripcion], 
            T.UsrCreacion AS [Tipo_Falla.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Falla.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Falla.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Falla.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Falla.Row_Version], 
            T.Dato1 AS [Tipo_Falla.Dato1], 
            T.Dato2 AS [Tipo_Falla.Dato2], 
            T.Dato3 AS [Tipo_Falla.Dato3], 
            T.Dato4 AS [Tipo_Falla.Dato4], 
            T.Dato5 AS [Tipo_Falla.Dato5], 
            T.Dato6 AS [Tipo_Falla.Dato6], 
            T.Borrado AS [Tipo_Falla.Borrado], 
            True AS _from0
        FROM IPointEntities.TipoFallaSet AS T
    ) AS T1");
        }
    }
}

#pragma warning restore 1591
