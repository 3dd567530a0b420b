/*
 * Supplies Entity Framework mapping views for nine entity sets. Each is a key-value pair of the
 * qualified entity set name and an Entity SQL query that builds that set's entities from one store
 * table. Every method has the same two-stage shape: an inner SELECT reads table T and renames each
 * column to an alias prefixed with the entity name. An outer SELECT VALUE then passes those
 * aliases, in order, to the entity type's constructor. The methods take no arguments and share no
 * state, so call order does not matter, and each call returns a pair built from constant strings
 * in the shape the EntityViewContainer base class works with.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps the Temporada table to TemporadaSet, the one set here that carries an Activo column
        /// in place of Borrado. The query has no WHERE clause, so inactive rows still become
        /// entities.
        /// </summary>
        private KeyValuePair<string, string> GetView395()
        {
            // The constructor takes its 15 arguments by position, so their order must match the
            // property order of IPointModel.Temporada. For example, T.Nombre is renamed
            // Temporada_Nombre in the inner query and, passed second, fills the second property.
            // Reordering, adding or dropping a column here without the same change in the model
            // misassigns values or breaks the view.
            return new KeyValuePair<string, string>("IPointEntities.TemporadaSet", @"
    SELECT VALUE -- Constructing TemporadaSet
        [IPointModel.Temporada](T1.Temporada_IDTemporada, T1.Temporada_Nombre, T1.Temporada_Codigo, T1.Temporada_UsrCreacion, T1.Temporada_FechaCreacion, T1.Temporada_UsrModificacion, T1.Temporada_FechaModificacion, T1.Temporada_Dato1, T1.Temporada_Dato2, T1.Temporada_Dato3, T1.Temporada_Dato4, T1.Temporada_Dato5, T1.Temporada_Dato6, T1.Temporada_RowVersion, T1.Temporada_Activo)
    FROM (
        SELECT 
            T.ID_Temporada AS Temporada_IDTemporada, 
            T.Nombre AS Temporada_Nombre, 
            T.Codigo AS Temporada_Codigo, 
            T.Usr_Creacion AS Temporada_UsrCreacion, 
            T.Fecha_Creacion AS Temporada_FechaCreacion, 
            T.Usr_Modificacion AS Temporada_UsrModificacion, 
            T.Fecha_Modificacion AS Temporada_FechaModificacion, 
            T.Dato1 AS Temporada_Dato1, 
            T.Dato2 AS Temporada_Dato2, 
            T.Dato3 AS Temporada_Dato3, 
            T.Dato4 AS Temporada_Dato4, 
            T.Dato5 AS Temporada_Dato5, 
            T.Dato6 AS Temporada_Dato6, 
            T.Row_Version AS Temporada_RowVersion, 
            T.Activo AS Temporada_Activo, 
            True AS _from0
        FROM IPointModelStoreContainer.Temporada AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoAsuntoClienteSet from Tipo_Asunto_Cliente with 15 positional arguments. The
        /// store columns keep their underscores (ID_Tipo_Asunto_Cliente) while the aliases drop
        /// them, and only the aliases reach the constructor.
        /// </summary>
        private KeyValuePair<string, string> GetView396()
        {
            // The set name in the key and the table name in the inner FROM are spelled
            // differently, so renaming the entity set or the table is done in its own place.
            // Borrado is read as an ordinary column, and rows are not filtered by it.
            return new KeyValuePair<string, string>("IPointEntities.TipoAsuntoClienteSet", @"
    SELECT VALUE -- Constructing TipoAsuntoClienteSet
        [IPointModel.TipoAsuntoCliente](T1.TipoAsuntoCliente_IDTipoAsuntoCliente, T1.TipoAsuntoCliente_Nombre, T1.TipoAsuntoCliente_Descripcion, T1.TipoAsuntoCliente_UsrCreacion, T1.TipoAsuntoCliente_FechaCreacion, T1.TipoAsuntoCliente_UsrModificacion, T1.TipoAsuntoCliente_FechaModificacion, T1.TipoAsuntoCliente_Dato1, T1.TipoAsuntoCliente_Dato2, T1.TipoAsuntoCliente_Dato3, T1.TipoAsuntoCliente_Dato4, T1.TipoAsuntoCliente_Dato5, T1.TipoAsuntoCliente_Dato6, T1.TipoAsuntoCliente_RowVersion, T1.TipoAsuntoCliente_Borrado)
    FROM (
        SELECT 
            T.ID_Tipo_Asunto_Cliente AS TipoAsuntoCliente_IDTipoAsuntoCliente, 
            T.Nombre AS TipoAsuntoCliente_Nombre, 
            T.Descripcion AS TipoAsuntoCliente_Descripcion, 
            T.Usr_Creacion AS TipoAsuntoCliente_UsrCreacion, 
            T.Fecha_Creacion AS TipoAsuntoCliente_FechaCreacion, 
            T.Usr_Modificacion AS TipoAsuntoCliente_UsrModificacion, 
            T.Fecha_Modificacion AS TipoAsuntoCliente_FechaModificacion, 
            T.Dato1 AS TipoAsuntoCliente_Dato1, 
            T.Dato2 AS TipoAsuntoCliente_Dato2, 
            T.Dato3 AS TipoAsuntoCliente_Dato3, 
            T.Dato4 AS TipoAsuntoCliente_Dato4, 
            T.Dato5 AS TipoAsuntoCliente_Dato5, 
            T.Dato6 AS TipoAsuntoCliente_Dato6, 
            T.Row_Version AS TipoAsuntoCliente_RowVersion, 
            T.Borrado AS TipoAsuntoCliente_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Asunto_Cliente AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoCartonSet from Tipo_Carton. The four measurement columns (Largo, Ancho,
        /// Altura, Peso_Carton_Vacio) sit between Descripcion and the audit columns, and that
        /// position is what ties them to the matching model properties.
        /// </summary>
        private KeyValuePair<string, string> GetView397()
        {
            // Takes 19 constructor arguments: seven descriptive ones, four creation and
            // modification columns, Dato1 to Dato6, RowVersion and Borrado. A new column needs
            // both an inner alias and an outer argument at the matching position.
            return new KeyValuePair<string, string>("IPointEntities.TipoCartonSet", @"
    SELECT VALUE -- Constructing TipoCartonSet
        [IPointModel.TipoCarton](T1.TipoCarton_IDTipoCarton, T1.TipoCarton_Nombre, T1.TipoCarton_Descripcion, T1.TipoCarton_Largo, T1.TipoCarton_Ancho, T1.TipoCarton_Altura, T1.TipoCarton_PesoCartonVacio, T1.TipoCarton_UsrCreacion, T1.TipoCarton_FechaCreacion, T1.TipoCarton_UsrModificacion, T1.TipoCarton_FechaModificacion, T1.TipoCarton_Dato1, T1.TipoCarton_Dato2, T1.TipoCarton_Dato3, T1.TipoCarton_Dato4, T1.TipoCarton_Dato5, T1.TipoCarton_Dato6, T1.TipoCarton_RowVersion, T1.TipoCarton_Borrado)
    FROM (
        SELECT 
            T.ID_Tipo_Carton AS TipoCarton_IDTipoCarton, 
            T.Nombre AS TipoCarton_Nombre, 
            T.Descripcion AS TipoCarton_Descripcion, 
            T.Largo AS TipoCarton_Largo, 
            T.Ancho AS TipoCarton_Ancho, 
            T.Altura AS TipoCarton_Altura, 
            T.Peso_Carton_Vacio AS TipoCarton_PesoCartonVacio, 
            T.Usr_Creacion AS TipoCarton_UsrCreacion, 
            T.Fecha_Creacion AS TipoCarton_FechaCreacion, 
            T.Usr_Modificacion AS TipoCarton_UsrModificacion, 
            T.Fecha_Modificacion AS TipoCarton_FechaModificacion, 
            T.Dato1 AS TipoCarton_Dato1, 
            T.Dato2 AS TipoCarton_Dato2, 
            T.Dato3 AS TipoCarton_Dato3, 
            T.Dato4 AS TipoCarton_Dato4, 
            T.Dato5 AS TipoCarton_Dato5, 
            T.Dato6 AS TipoCarton_Dato6, 
            T.Row_Version AS TipoCarton_RowVersion, 
            T.Borrado AS TipoCarton_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Carton AS T
    ) AS T1");
        }
        /// <summary>
        /// The widest view here, with 42 constructor arguments for TipoDocumento, all read from
        /// Tipo_Documento.
        /// </summary>
        private KeyValuePair<string, string> GetView398()
        {
            // Several properties do not follow their column names. Tipo, Modo, Modo_Impresion,
            // Condicion_IVA and Tipo_Doc_Destino map to t-prefixed properties.
            // ID_Tipo_Movimiento_Stock feeds IDTipoMovimientoStockSalida while
            // ID_Tipo_Movimiento_Stock1 feeds IDTipoMovimientoStockEntrada, so swapping those two
            // lines swaps the outgoing and incoming stock movement types. ID_Reporte_Layout gets a
            // dotted alias, which must stay bracket-quoted both where it is defined and where T1
            // reads it, since an unquoted dot would be parsed as member access.
            return new KeyValuePair<string, string>("IPointEntities.TipoDocumentoSet", @"
    SELECT VALUE -- Constructing TipoDocumentoSet
        [IPointModel.TipoDocumento](T1.TipoDocumento_IDTipoDocumento, T1.TipoDocumento_tTipo, T1.TipoDocumento_Codigo, T1.TipoDocumento_Nombre, T1.TipoDocumento_InternoSistema, T1.TipoDocumento_AdmiteCancelacion, T1.TipoDocumento_CalculaImpuestos, T1.TipoDocumento_GeneraAsiento, T1.TipoDocumento_MueveStock, T1.TipoDocumento_Ventas, T1.TipoDocumento_Prefijo, T1.TipoDocumento_EsContado, T1.TipoDocumento_CantViasImprimir, T1.TipoDocumento_CantLineasFormulario, T1.TipoDocumento_DiasVencimiento, T1.TipoDocumento_IDTipoMovimientoStockSalida, T1.TipoDocumento_IDTipoMovimientoStockEntrada, T1.TipoDocumento_IDTipoMovimientoCaja, T1.TipoDocumento_IDImagenMenu, T1.TipoDocumento_UsrCreacion, T1.TipoDocumento_FechaCreacion, T1.TipoDocumento_UsrModificacion, T1.TipoDocumento_FechaModificacion, T1.TipoDocumento_Dato1, T1.TipoDocumento_Dato2, T1.TipoDocumento_Dato3, T1.TipoDocumento_Dato4, T1.TipoDocumento_Dato5, T1.TipoDocumento_Dato6, T1.TipoDocumento_RowVersion, T1.TipoDocumento_Borrado, T1.TipoDocumento_PreImpresoCorrelativo, T1.TipoDocumento_RequiereFactura, T1.TipoDocumento_EsDevolucion, T1.TipoDocumento_IDTipoDocContraDoc, T1.TipoDocumento_IDTipoDocGeneracionVale, T1.TipoDocumento_TextoVias, T1.TipoDocumento_tModoImpresion, T1.TipoDocumento_tModo, T1.TipoDocumento_tCondicionIVA, T1.[TipoDocumento.ID_Reporte_Layout], T1.TipoDocumento_tTipoDocDestino)
    FROM (
        SELECT 
            T.ID_Tipo_Documento AS TipoDocumento_IDTipoDocumento, 
            T.Tipo AS TipoDocumento_tTipo, 
            T.Codigo AS TipoDocumento_Codigo, 
            T.Nombre AS TipoDocumento_Nombre, 
            T.Interno_Sistema AS TipoDocumento_InternoSistema, 
            T.Admite_Cancelacion AS TipoDocumento_AdmiteCancelacion, 
            T.Calcula_Impuestos AS TipoDocumento_CalculaImpuestos, 
            T.Genera_Asiento AS TipoDocumento_GeneraAsiento, 
            T.Mueve_Stock AS TipoDocumento_MueveStock, 
            T.Ventas AS TipoDocumento_Ventas, 
            T.Prefijo AS TipoDocumento_Prefijo, 
            T.Es_Contado AS TipoDocumento_EsContado, 
            T.Cant_Vias_Imprimir AS TipoDocumento_CantViasImprimir, 
            T.Cant_Lineas_Formulario AS TipoDocumento_CantLineasFormulario, 
            T.Dias_Vencimiento AS TipoDocumento_DiasVencimiento, 
            T.ID_Tipo_Movimiento_Stock AS TipoDocumento_IDTipoMovimientoStockSalida, 
            T.ID_Tipo_Movimiento_Stock1 AS TipoDocumento_IDTipoMovimientoStockEntrada, 
            T.ID_Tipo_Movimiento_Caja AS TipoDocumento_IDTipoMovimientoCaja, 
            T.ID_Imagen_Menu AS TipoDocumento_IDImagenMenu, 
            T.Usr_Creacion AS TipoDocumento_UsrCreacion, 
            T.Fecha_Creacion AS TipoDocumento_FechaCreacion, 
            T.Usr_Modificacion AS TipoDocumento_UsrModificacion, 
            T.Fecha_Modificacion AS TipoDocumento_FechaModificacion, 
            T.Dato1 AS TipoDocumento_Dato1, 
            T.Dato2 AS TipoDocumento_Dato2, 
            T.Dato3 AS TipoDocumento_Dato3, 
            T.Dato4 AS TipoDocumento_Dato4, 
            T.Dato5 AS TipoDocumento_Dato5, 
            T.Dato6 AS TipoDocumento_Dato6, 
            T.Row_Version AS TipoDocumento_RowVersion, 
            T.Borrado AS TipoDocumento_Borrado, 
            T.PreImpreso_Correlativo AS TipoDocumento_PreImpresoCorrelativo, 
            T.Requiere_Factura AS TipoDocumento_RequiereFactura, 
            T.Es_Devolucion AS TipoDocumento_EsDevolucion, 
            T.ID_Tipo_Doc_Contra_Doc AS TipoDocumento_IDTipoDocContraDoc, 
            T.ID_Tipo_Doc_Generacion_Vale AS TipoDocumento_IDTipoDocGeneracionVale, 
            T.Texto_Vias AS TipoDocumento_TextoVias, 
            T.Modo_Impresion AS TipoDocumento_tModoImpresion, 
            T.Modo AS TipoDocumento_tModo, 
            T.Condicion_IVA AS TipoDocumento_tCondicionIVA, 
            T.ID_Reporte_Layout AS [TipoDocumento.ID_Reporte_Layout], 
            T.Tipo_Doc_Destino AS TipoDocumento_tTipoDocDestino, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Documento AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoDocumentoIdentidadSet from Tipo_Documento_Identidad with 15 positional
        /// arguments, with Mascara as the third.
        /// </summary>
        private KeyValuePair<string, string> GetView399()
        {
            // Follows the common catalog layout: identifier, name, one descriptive column, the
            // four audit columns, Dato1 to Dato6, RowVersion and Borrado, with no row filter.
            return new KeyValuePair<string, string>("IPointEntities.TipoDocumentoIdentidadSet", @"
    SELECT VALUE -- Constructing TipoDocumentoIdentidadSet
        [IPointModel.TipoDocumentoIdentidad](T1.TipoDocumentoIdentidad_IDTipoDocumentoIdentidad, T1.TipoDocumentoIdentidad_Nombre, T1.TipoDocumentoIdentidad_Mascara, T1.TipoDocumentoIdentidad_UsrCreacion, T1.TipoDocumentoIdentidad_FechaCreacion, T1.TipoDocumentoIdentidad_UsrModificacion, T1.TipoDocumentoIdentidad_FechaModificacion, T1.TipoDocumentoIdentidad_Dato1, T1.TipoDocumentoIdentidad_Dato2, T1.TipoDocumentoIdentidad_Dato3, T1.TipoDocumentoIdentidad_Dato4, T1.TipoDocumentoIdentidad_Dato5, T1.TipoDocumentoIdentidad_Dato6, T1.TipoDocumentoIdentidad_RowVersion, T1.TipoDocumentoIdentidad_Borrado)
    FROM (
        SELECT 
            T.ID_Tipo_Documento_Identidad AS TipoDocumentoIdentidad_IDTipoDocumentoIdentidad, 
            T.Nombre AS TipoDocumentoIdentidad_Nombre, 
            T.Mascara AS TipoDocumentoIdentidad_Mascara, 
            T.Usr_Creacion AS TipoDocumentoIdentidad_UsrCreacion, 
            T.Fecha_Creacion AS TipoDocumentoIdentidad_FechaCreacion, 
            T.Usr_Modificacion AS TipoDocumentoIdentidad_UsrModificacion, 
            T.Fecha_Modificacion AS TipoDocumentoIdentidad_FechaModificacion, 
            T.Dato1 AS TipoDocumentoIdentidad_Dato1, 
            T.Dato2 AS TipoDocumentoIdentidad_Dato2, 
            T.Dato3 AS TipoDocumentoIdentidad_Dato3, 
            T.Dato4 AS TipoDocumentoIdentidad_Dato4, 
            T.Dato5 AS TipoDocumentoIdentidad_Dato5, 
            T.Dato6 AS TipoDocumentoIdentidad_Dato6, 
            T.Row_Version AS TipoDocumentoIdentidad_RowVersion, 
            T.Borrado AS TipoDocumentoIdentidad_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Documento_Identidad AS T
    ) AS T1");
        }
        /// <summary>
        /// The entity set name does not match its table. ConfiguracionMenuPOSSet is read from
        /// Tipo_Documento_Usuario, and that table's key column ID_Tipo_Documento_Usuario becomes
        /// IDConfiguracionMenuPOS.
        /// </summary>
        private KeyValuePair<string, string> GetView400()
        {
            // Takes only 10 arguments, because this type has no Dato1 to Dato6 and no Borrado.
            // ID_POS, ID_Tipo_Documento and ID_Moneda fill positions two to four, and Orden comes
            // last after RowVersion.
            return new KeyValuePair<string, string>("IPointEntities.ConfiguracionMenuPOSSet", @"
    SELECT VALUE -- Constructing ConfiguracionMenuPOSSet
        [IPointModel.ConfiguracionMenuPOS](T1.ConfiguracionMenuPOS_IDConfiguracionMenuPOS, T1.ConfiguracionMenuPOS_IDPOS, T1.ConfiguracionMenuPOS_IDTipoDocumento, T1.ConfiguracionMenuPOS_IDMoneda, T1.ConfiguracionMenuPOS_UsrCreacion, T1.ConfiguracionMenuPOS_FechaCreacion, T1.ConfiguracionMenuPOS_UsrModificacion, T1.ConfiguracionMenuPOS_FechaModificacion, T1.ConfiguracionMenuPOS_RowVersion, T1.ConfiguracionMenuPOS_Orden)
    FROM (
        SELECT 
            T.ID_Tipo_Documento_Usuario AS ConfiguracionMenuPOS_IDConfiguracionMenuPOS, 
            T.ID_POS AS ConfiguracionMenuPOS_IDPOS, 
            T.ID_Tipo_Documento AS ConfiguracionMenuPOS_IDTipoDocumento, 
            T.ID_Moneda AS ConfiguracionMenuPOS_IDMoneda, 
            T.Usr_Creacion AS ConfiguracionMenuPOS_UsrCreacion, 
            T.Fecha_Creacion AS ConfiguracionMenuPOS_FechaCreacion, 
            T.Usr_Modificacion AS ConfiguracionMenuPOS_UsrModificacion, 
            T.Fecha_Modificacion AS ConfiguracionMenuPOS_FechaModificacion, 
            T.Row_Version AS ConfiguracionMenuPOS_RowVersion, 
            T.Orden AS ConfiguracionMenuPOS_Orden, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Documento_Usuario AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoEmpleadoSet from Tipo_Empleado with 17 arguments. The last two come from the
        /// upper-case columns CONTROL_HORARIO and VENDEDOR_FACTURA, which feed
        /// HabilitadoControlHorario and PuedeSerVendedorFactura.
        /// </summary>
        private KeyValuePair<string, string> GetView401()
        {
            // The inner aliases are the only link between store column names and model property
            // names. Renaming a property in the model means changing both the alias and the T1
            // reference that passes it to the constructor.
            return new KeyValuePair<string, string>("IPointEntities.TipoEmpleadoSet", @"
    SELECT VALUE -- Constructing TipoEmpleadoSet
        [IPointModel.TipoEmpleado](T1.TipoEmpleado_IDTipoEmpleado, T1.TipoEmpleado_Nombre, T1.TipoEmpleado_Descripcion, T1.TipoEmpleado_UsrCreacion, T1.TipoEmpleado_FechaCreacion, T1.TipoEmpleado_UsrModificacion, T1.TipoEmpleado_FechaModificacion, T1.TipoEmpleado_Dato1, T1.TipoEmpleado_Dato2, T1.TipoEmpleado_Dato3, T1.TipoEmpleado_Dato4, T1.TipoEmpleado_Dato5, T1.TipoEmpleado_Dato6, T1.TipoEmpleado_RowVersion, T1.TipoEmpleado_Borrado, T1.TipoEmpleado_HabilitadoControlHorario, T1.TipoEmpleado_PuedeSerVendedorFactura)
    FROM (
        SELECT 
            T.ID_Tipo_Empleado AS TipoEmpleado_IDTipoEmpleado, 
            T.Nombre AS TipoEmpleado_Nombre, 
            T.Descripcion AS TipoEmpleado_Descripcion, 
            T.Usr_Creacion AS TipoEmpleado_UsrCreacion, 
            T.Fecha_Creacion AS TipoEmpleado_FechaCreacion, 
            T.Usr_Modificacion AS TipoEmpleado_UsrModificacion, 
            T.Fecha_Modificacion AS TipoEmpleado_FechaModificacion, 
            T.Dato1 AS TipoEmpleado_Dato1, 
            T.Dato2 AS TipoEmpleado_Dato2, 
            T.Dato3 AS TipoEmpleado_Dato3, 
            T.Dato4 AS TipoEmpleado_Dato4, 
            T.Dato5 AS TipoEmpleado_Dato5, 
            T.Dato6 AS TipoEmpleado_Dato6, 
            T.Row_Version AS TipoEmpleado_RowVersion, 
            T.Borrado AS TipoEmpleado_Borrado, 
            T.CONTROL_HORARIO AS TipoEmpleado_HabilitadoControlHorario, 
            T.VENDEDOR_FACTURA AS TipoEmpleado_PuedeSerVendedorFactura, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Empleado AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoFallaSet from Tipo_Falla with the same 15-argument layout as
        /// TipoAsuntoCliente: identifier, Nombre, Descripcion, audit columns, Dato1 to Dato6,
        /// RowVersion and Borrado.
        /// </summary>
        private KeyValuePair<string, string> GetView402()
        {
            // The outer query sees only the names defined under alias T1, so each constructor
            // argument must name an alias from the inner SELECT list. A typo in either place fails
            // when the view is parsed, not when it is written here.
            return new KeyValuePair<string, string>("IPointEntities.TipoFallaSet", @"
    SELECT VALUE -- Constructing TipoFallaSet
        [IPointModel.TipoFalla](T1.TipoFalla_IDTipoFalla, T1.TipoFalla_Nombre, T1.TipoFalla_Descripcion, T1.TipoFalla_UsrCreacion, T1.TipoFalla_FechaCreacion, T1.TipoFalla_UsrModificacion, T1.TipoFalla_FechaModificacion, T1.TipoFalla_Dato1, T1.TipoFalla_Dato2, T1.TipoFalla_Dato3, T1.TipoFalla_Dato4, T1.TipoFalla_Dato5, T1.TipoFalla_Dato6, T1.TipoFalla_RowVersion, T1.TipoFalla_Borrado)
    FROM (
        SELECT 
            T.ID_Tipo_Falla AS TipoFalla_IDTipoFalla, 
            T.Nombre AS TipoFalla_Nombre, 
            T.Descripcion AS TipoFalla_Descripcion, 
            T.Usr_Creacion AS TipoFalla_UsrCreacion, 
            T.Fecha_Creacion AS TipoFalla_FechaCreacion, 
            T.Usr_Modificacion AS TipoFalla_UsrModificacion, 
            T.Fecha_Modificacion AS TipoFalla_FechaModificacion, 
            T.Dato1 AS TipoFalla_Dato1, 
            T.Dato2 AS TipoFalla_Dato2, 
            T.Dato3 AS TipoFalla_Dato3, 
            T.Dato4 AS TipoFalla_Dato4, 
            T.Dato5 AS TipoFalla_Dato5, 
            T.Dato6 AS TipoFalla_Dato6, 
            T.Row_Version AS TipoFalla_RowVersion, 
            T.Borrado AS TipoFalla_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Falla AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds TipoMedioPagoSet from Tipo_Medio_Pago with 24 arguments. Medio_Pago becomes
        /// tMedioPago at position three, ahead of Codigo and Descripcion.
        /// </summary>
        private KeyValuePair<string, string> GetView403()
        {
            // Seven further columns follow Borrado, ending with Dias_Para_Cobro at position 24.
            // ID_TIPO_MEDIO_PAGO_REMESA is read into IDTipoMedioDePagoRemesa. A property added to
            // TipoMedioPago needs a matching column and alias added here at the same position in
            // both SELECT lists.
            return new KeyValuePair<string, string>("IPointEntities.TipoMedioPagoSet", @"
    SELECT VALUE -- Constructing TipoMedioPagoSet
        [IPointModel.TipoMedioPago](T1.TipoMedioPago_IDTipoMedioPago, T1.TipoMedioPago_Nombre, T1.TipoMedioPago_tMedioPago, T1.TipoMedioPago_Codigo, T1.TipoMedioPago_Descripcion, T1.TipoMedioPago_UsrCreacion, T1.TipoMedioPago_FechaCreacion, T1.TipoMedioPago_UsrModificacion, T1.TipoMedioPago_FechaModificacion, T1.TipoMedioPago_Dato1, T1.TipoMedioPago_Dato2, T1.TipoMedioPago_Dato3, T1.TipoMedioPago_Dato4, T1.TipoMedioPago_Dato5, T1.TipoMedioPago_Dato6, T1.TipoMedioPago_RowVersion, T1.TipoMedioPago_Borrado, T1.TipoMedioPago_HabilitadoCobranza, T1.TipoMedioPago_EsDepositable, T1.TipoMedioPago_CierreCajaNegativo, T1.TipoMedioPago_SolicitarEnArqueo, T1.TipoMedioPago_IDTipoMedioDePagoRemesa, T1.TipoMedioPago_ModificarCobranzaCajaCerrada, T1.TipoMedioPago_DiasParaCobro)
    FROM (
        SELECT 
            T.ID_Tipo_Medio_Pago AS TipoMedioPago_IDTipoMedioPago, 
            T.Nombre AS TipoMedioPago_Nombre, 
            T.Medio_Pago AS TipoMedioPago_tMedioPago, 
            T.Codigo AS TipoMedioPago_Codigo, 
            T.Descripcion AS TipoMedioPago_Descripcion, 
            T.Usr_Creacion AS TipoMedioPago_UsrCreacion, 
            T.Fecha_Creacion AS TipoMedioPago_FechaCreacion, 
            T.Usr_Modificacion AS TipoMedioPago_UsrModificacion, 
            T.Fecha_Modificacion AS TipoMedioPago_FechaModificacion, 
            T.Dato1 AS TipoMedioPago_Dato1, 
            T.Dato2 AS TipoMedioPago_Dato2, 
            T.Dato3 AS TipoMedioPago_Dato3, 
            T.Dato4 AS TipoMedioPago_Dato4, 
            T.Dato5 AS TipoMedioPago_Dato5, 
            T.Dato6 AS TipoMedioPago_Dato6, 
            T.Row_Version AS TipoMedioPago_RowVersion, 
            T.Borrado AS TipoMedioPago_Borrado, 
            T.Habilitado_Cobranza AS TipoMedioPago_HabilitadoCobranza, 
            T.Es_Depositable AS TipoMedioPago_EsDepositable, 
            T.Cierre_Caja_Negativo AS TipoMedioPago_CierreCajaNegativo, 
            T.Solicitar_En_Arqueo AS TipoMedioPago_SolicitarEnArqueo, 
            T.ID_TIPO_MEDIO_PAGO_REMESA AS TipoMedioPago_IDTipoMedioDePagoRemesa, 
            T.Modificar_Cobranza_Caja_Cerrada AS TipoMedioPago_ModificarCobranzaCajaCerrada, 
            T.Dias_Para_Cobro AS TipoMedioPago_DiasParaCobro, 
            True AS _from0
        FROM IPointModelStoreContainer.Tipo_Medio_Pago AS T
    ) AS T1");
        }
    }
}
