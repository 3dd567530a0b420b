/*
 * Supplies precompiled Entity Framework mapping views for nine entity sets. Each is a private
 * method that returns a pair: the key is the entity set's qualified name, and the value is an
 * Entity SQL query that builds that set's entities from one table in IPointModelStoreContainer.
 * Every query has the same two-level shape. An inner SELECT renames each column of the table to an
 * alias prefixed with the type name, and an outer SELECT VALUE passes those aliases by position to
 * the conceptual type's constructor. No view filters, joins or unions, so each table row becomes
 * exactly one entity. The methods share no state and can be called in any order; being private,
 * they are reached only from other members of this partial class.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    
    #region Views for extent 'BaseEntitySets'
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for IPointEntities.CuentaClienteSet from the Cuenta_Cliente table,
        /// aliased T inside and T1 outside. The query text is made only of constant literals, so
        /// every call returns the same key and the same query string.
        /// </summary>
        private KeyValuePair<string, string> GetView442()
        {
            // The text after -- is an Entity SQL line comment, so the \r\n right after it is what
            // ends the comment. Without that break, the constructor call and the FROM clause would
            // be read as part of the comment. The literal pieces are joined at compile time and
            // split mid-word only for layout. Entity SQL type constructors take arguments by
            // position, so the order of the 19 aliases in the outer list decides which property
            // each column fills. For example, Medio_Ingreso is aliased CuentaCliente_tMedioIngreso
            // and passed seventh, so moving it in the list would fill a different property.
            return new KeyValuePair<string, string>("IPointEntities.CuentaClienteSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing CuentaClienteSet\r\n" +
                    "        [IPointModel.CuentaCliente](T1.CuentaCliente_IDCuentaCliente, T1.CuentaClie" +
                    "nte_IDCliente, T1.CuentaCliente_IDSistemaExterno, T1.CuentaCliente_Identificador" +
                    "Externo, T1.CuentaCliente_IDImagen, T1.CuentaCliente_NombreExterno, T1.CuentaCli" +
                    "ente_tMedioIngreso, T1.CuentaCliente_ConexionDatos, T1.CuentaCliente_UsrCreacion" +
                    ", T1.CuentaCliente_FechaCreacion, T1.CuentaCliente_UsrModificacion, T1.CuentaCli" +
                    "ente_FechaModificacion, T1.CuentaCliente_Dato1, T1.CuentaCliente_Dato2, T1.Cuent" +
                    "aCliente_Dato3, T1.CuentaCliente_Dato4, T1.CuentaCliente_Dato5, T1.CuentaCliente" +
                    "_Dato6, T1.CuentaCliente_RowVersion)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_Cuenta_Cliente AS CuentaCliente_IDCuentaCliente, \r\n" +
                    "            T.ID_Cliente AS CuentaCliente_IDCliente, \r\n" +
                    "            T.ID_Sistema_Externo AS CuentaCliente_IDSistemaExterno, \r\n" +
                    "            T.Identificador_Externo AS CuentaCliente_IdentificadorExterno, \r\n" +
                    "            T.ID_Imagen AS CuentaCliente_IDImagen, \r\n" +
                    "            T.Nombre_Externo AS CuentaCliente_NombreExterno, \r\n" +
                    "            T.Medio_Ingreso AS CuentaCliente_tMedioIngreso, \r\n" +
                    "            T.Conexion_Datos AS CuentaCliente_ConexionDatos, \r\n" +
                    "            T.Usr_Creacion AS CuentaCliente_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS CuentaCliente_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS CuentaCliente_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS CuentaCliente_FechaModificacion, \r\n" +
                    "            T.Dato1 AS CuentaCliente_Dato1, \r\n" +
                    "            T.Dato2 AS CuentaCliente_Dato2, \r\n" +
                    "            T.Dato3 AS CuentaCliente_Dato3, \r\n" +
                    "            T.Dato4 AS CuentaCliente_Dato4, \r\n" +
                    "            T.Dato5 AS CuentaCliente_Dato5, \r\n" +
                    "            T.Dato6 AS CuentaCliente_Dato6, \r\n" +
                    "            T.Row_Version AS CuentaCliente_RowVersion, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.Cuenta_Cliente AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.SistemaExternoSet from the Sistema_Externo table, in
        /// the same two-level shape as GetView442. The outer constructor takes 19 arguments, the
        /// same count as the CuentaCliente view, but in this type's own order.
        /// </summary>
        private KeyValuePair<string, string> GetView443()
        {
            // The first of the 19 arguments comes from ID_Sistema_Externo. GetView442 maps the
            // same column name to CuentaCliente_IDSistemaExterno, and GetView444 maps it to
            // MapeoCodigosSistema_IDSistemaExterno. Each view reads that column from its own
            // table, and no query here joins them, so any link between these sets comes from the
            // model rather than from these views. Conexion and Conexion_Datos are separate columns
            // passed fifth and sixth.
            return new KeyValuePair<string, string>("IPointEntities.SistemaExternoSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing SistemaExternoSet\r\n" +
                    "        [IPointModel.SistemaExterno](T1.SistemaExterno_IDSistemaExterno, T1.SistemaEx" +
                    "terno_Nombre, T1.SistemaExterno_IDEmpresa, T1.SistemaExterno_IDImagen, T1.SistemaExter" +
                    "no_Conexion, T1.SistemaExterno_ConexionDatos, T1.SistemaExterno_Implementacion, " +
                    "T1.SistemaExterno_IDGrupo, T1.SistemaExterno_UsrCreacion, T1.SistemaExterno_Fecha" +
                    "Creacion, T1.SistemaExterno_UsrModificacion, T1.SistemaExterno_FechaModificacion" +
                    ", T1.SistemaExterno_Dato1, T1.SistemaExterno_Dato2, T1.SistemaExterno_Dato3, T1.S" +
                    "istemaExterno_Dato4, T1.SistemaExterno_Dato5, T1.SistemaExterno_Dato6, T1.SistemaE" +
                    "xterno_RowVersion)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_Sistema_Externo AS SistemaExterno_IDSistemaExterno, \r\n" +
                    "            T.Nombre AS SistemaExterno_Nombre, \r\n" +
                    "            T.ID_EMPRESA AS SistemaExterno_IDEmpresa, \r\n" +
                    "            T.ID_Imagen AS SistemaExterno_IDImagen, \r\n" +
                    "            T.Conexion AS SistemaExterno_Conexion, \r\n" +
                    "            T.Conexion_Datos AS SistemaExterno_ConexionDatos, \r\n" +
                    "            T.Implementacion AS SistemaExterno_Implementacion, \r\n" +
                    "            T.ID_Grupo AS SistemaExterno_IDGrupo, \r\n" +
                    "            T.Usr_Creacion AS SistemaExterno_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS SistemaExterno_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS SistemaExterno_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS SistemaExterno_FechaModificacion, \r\n" +
                    "            T.Dato1 AS SistemaExterno_Dato1, \r\n" +
                    "            T.Dato2 AS SistemaExterno_Dato2, \r\n" +
                    "            T.Dato3 AS SistemaExterno_Dato3, \r\n" +
                    "            T.Dato4 AS SistemaExterno_Dato4, \r\n" +
                    "            T.Dato5 AS SistemaExterno_Dato5, \r\n" +
                    "            T.Dato6 AS SistemaExterno_Dato6, \r\n" +
                    "            T.Row_Version AS SistemaExterno_RowVersion, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.Sistema_Externo AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.MapeoCodigosSistemaSet from the MAPEO_CODIGOS_SISTEMA
        /// table, again with 19 positional constructor arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView444()
        {
            // Several pieces here end in \r while the next piece starts with \n. After
            // compile-time concatenation these still form one CRLF, so the split changes nothing
            // in the query. The table name in FROM is also split across two pieces, MAPEO_COD and
            // IGOS_SISTEMA, and only the joined text counts when editing. Renames to watch:
            // CODIGO_IPOINT becomes CodigoIPoint (sixth argument), and Entidad becomes tEntidad
            // (seventh argument).
            return new KeyValuePair<string, string>("IPointEntities.MapeoCodigosSistemaSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing MapeoCodigosSistemaSet\r\n" +
                    "        [IPointModel." +
                    "MapeoCodigosSistema](T1.MapeoCodigosSistema_IDMapeo, T1.MapeoCodigosSistema_IDSi" +
                    "stemaExterno, T1.MapeoCodigosSistema_CodigoExterno, T1.MapeoCodigosSistema_Descr" +
                    "ipcionExterna, T1.MapeoCodigosSistema_DatosAdicionales, T1.MapeoCodigosSistema_C" +
                    "odigoIPoint, T1.MapeoCodigosSistema_tEntidad, T1.MapeoCodigosSistema_IDSucursal," +
                    " T1.MapeoCodigosSistema_UsrCreacion, T1.MapeoCodigosSistema_FechaCreacion, T1.Ma" +
                    "peoCodigosSistema_UsrModificacion, T1.MapeoCodigosSistema_FechaModificacion, T1." +
                    "MapeoCodigosSistema_Dato1, T1.MapeoCodigosSistema_Dato2, T1.MapeoCodigosSistema_" +
                    "Dato3, T1.MapeoCodigosSistema_Dato4, T1.MapeoCodigosSistema_Dato5, T1.MapeoCodig" +
                    "osSistema_Dato6, T1.MapeoCodigosSistema_RowVersion)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_MAPEO AS MapeoCodigosSistema_IDMapeo, \r\n" +
                    "            T.ID_Sistema_Externo AS MapeoCodigosSistema_IDSistemaExterno, \r\n" +
                    "            T.CODIGO_Exte" +
                    "rno AS MapeoCodigosSistema_CodigoExterno, \r\n" +
                    "            T.Descripcion_Externa AS" +
                    " MapeoCodigosSistema_DescripcionExterna, \r\n" +
                    "            T.Datos_Adicionales AS Ma" +
                    "peoCodigosSistema_DatosAdicionales, \r\n" +
                    "            T.CODIGO_IPOINT AS MapeoCodigo" +
                    "sSistema_CodigoIPoint, \r\n" +
                    "            T.Entidad AS MapeoCodigosSistema_tEntidad, \r\n" +
                    "            T.ID_SUCURSAL AS MapeoCodigosSistema_IDSucursal, \r\n" +
                    "            T.U" +
                    "sr_Creacion AS MapeoCodigosSistema_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion A" +
                    "S MapeoCodigosSistema_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS MapeoCo" +
                    "digosSistema_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS MapeoCodigos" +
                    "Sistema_FechaModificacion, \r\n" +
                    "            T.Dato1 AS MapeoCodigosSistema_Dato1, \r" +
                    "\n" +
                    "            T.Dato2 AS MapeoCodigosSistema_Dato2, \r\n" +
                    "            T.Dato3 AS Mape" +
                    "oCodigosSistema_Dato3, \r\n" +
                    "            T.Dato4 AS MapeoCodigosSistema_Dato4, \r\n" +
                    "   " +
                    "         T.Dato5 AS MapeoCodigosSistema_Dato5, \r\n" +
                    "            T.Dato6 AS MapeoCod" +
                    "igosSistema_Dato6, \r\n" +
                    "            T.Row_Version AS MapeoCodigosSistema_RowVersion" +
                    ", \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.MAPEO_COD" +
                    "IGOS_SISTEMA AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.RecalculoComisionSet from the Recalculo_Comision
        /// table. Its constructor takes 17 arguments, two fewer than the views above it.
        /// </summary>
        private KeyValuePair<string, string> GetView445()
        {
            // Here RowVersion is the eleventh of the 17 arguments, placed before Dato1 to Dato6,
            // while GetView442 to GetView444 pass it last. Because arguments are positional, each
            // view follows its own type's order, and one view's argument layout cannot be copied
            // onto another. ID_VENDEDOR is the source of the third argument, IDUsuarioVendedor.
            // Fecha_Desde and Fecha_Hasta fill the fifth and sixth places.
            return new KeyValuePair<string, string>("IPointEntities.RecalculoComisionSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing RecalculoComisionSet\r\n" +
                    "        [IPointModel.RecalculoComision](T1.RecalculoComision_IDRecalculoComision, T1.Re" +
                    "calculoComision_IDSucursal, T1.RecalculoComision_IDUsuarioVendedor, T1.Recalculo" +
                    "Comision_IDTipoEmpleado, T1.RecalculoComision_FechaDesde, T1.RecalculoComision_Fe" +
                    "chaHasta, T1.RecalculoComision_UsrCreacion, T1.RecalculoComision_FechaCreacion, T" +
                    "1.RecalculoComision_UsrModificacion, T1.RecalculoComision_FechaModificacion, T1.R" +
                    "ecalculoComision_RowVersion, T1.RecalculoComision_Dato1, T1.RecalculoComision_Dat" +
                    "o2, T1.RecalculoComision_Dato3, T1.RecalculoComision_Dato4, T1.RecalculoComision_" +
                    "Dato5, T1.RecalculoComision_Dato6)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_Recalculo_Comision AS RecalculoComision_IDRecalculoComision, \r\n" +
                    "            T.ID_SUCURSAL AS RecalculoComision_IDSucursal, \r\n" +
                    "            T.ID_VENDEDOR AS RecalculoComision_IDUsuarioVendedor, \r\n" +
                    "            T.ID_TIPO_EMPLEADO AS RecalculoComision_IDTipoEmpleado, \r\n" +
                    "            T.Fecha_Desde AS RecalculoComision_FechaDesde, \r\n" +
                    "            T.Fecha_Hasta AS RecalculoComision_FechaHasta, \r\n" +
                    "            T.Usr_Creacion AS RecalculoComision_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS RecalculoComision_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS RecalculoComision_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS RecalculoComision_FechaModificacion, \r\n" +
                    "            T.Row_Version AS RecalculoComision_RowVersion, \r\n" +
                    "            T.Dato1 AS RecalculoComision_Dato1, \r\n" +
                    "            T.Dato2 AS RecalculoComision_Dato2, \r\n" +
                    "            T.Dato3 AS RecalculoComision_Dato3, \r\n" +
                    "            T.Dato4 AS RecalculoComision_Dato4, \r\n" +
                    "            T.Dato5 AS RecalculoComision_Dato5, \r\n" +
                    "            T.Dato6 AS RecalculoComision_Dato6, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.Recalculo_Comision AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.CambioTipoEmpleadoSet from the CAMBIO_TIPO_EMPLEADO
        /// table, with 17 positional constructor arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView446()
        {
            // ID_TIPO_EMPLEADO_DESDE and ID_TIPO_EMPLEADO_HASTA fill the second and third
            // positions, and DIAS_CAMBIO fills the fourth. TIPO_POR_SUCURSAL becomes TipoSucursal
            // in sixth place, so the property names here do not always repeat the column names. As
            // in every view of this class, there is no WHERE clause. An empty table gives an empty
            // entity set, and every row becomes one entity.
            return new KeyValuePair<string, string>("IPointEntities.CambioTipoEmpleadoSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing CambioTipoEmpleadoSet\r\n" +
                    "        [IPointModel.CambioTipo" +
                    "Empleado](T1.CambioTipoEmpleado_IDCambioTipoEmpleado, T1.CambioTipoEmpleado_IDTi" +
                    "poEmpleadoDesde, T1.CambioTipoEmpleado_IDTipoEmpleadoHasta, T1.CambioTipoEmpleado_" +
                    "DiasCambio, T1.CambioTipoEmpleado_IDSucursal, T1.CambioTipoEmpleado_TipoSucursal," +
                    " T1.CambioTipoEmpleado_UsrCreacion, T1.CambioTipoEmpleado_FechaCreacion, T1.Cambi" +
                    "oTipoEmpleado_UsrModificacion, T1.CambioTipoEmpleado_FechaModificacion, T1.Cambio" +
                    "TipoEmpleado_RowVersion, T1.CambioTipoEmpleado_Dato1, T1.CambioTipoEmpleado_Dato2" +
                    ", T1.CambioTipoEmpleado_Dato3, T1.CambioTipoEmpleado_Dato4, T1.CambioTipoEmpleado" +
                    "_Dato5, T1.CambioTipoEmpleado_Dato6)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_CAMBIO_" +
                    "TIPO_EMPLEADO AS CambioTipoEmpleado_IDCambioTipoEmpleado, \r\n" +
                    "            T.ID_TIPO_EMPLEADO_DES" +
                    "DE AS CambioTipoEmpleado_IDTipoEmpleadoDesde, \r\n" +
                    "            T.ID_TIPO_EMPLEADO_HASTA AS Cambio" +
                    "TipoEmpleado_IDTipoEmpleadoHasta, \r\n" +
                    "            T.DIAS_CAMBIO AS CambioTipoEmpleado_DiasCambio, \r" +
                    "\n" +
                    "            T.ID_SUCURSAL AS CambioTipoEmpleado_IDSucursal, \r\n" +
                    "            T.TIPO_POR_SUCURS" +
                    "AL AS CambioTipoEmpleado_TipoSucursal, \r\n" +
                    "            T.Usr_Creacion AS CambioTipoEmpleado_UsrC" +
                    "reacion, \r\n" +
                    "            T.Fecha_Creacion AS CambioTipoEmpleado_FechaCreacion, \r\n" +
                    "            T.Usr_Mod" +
                    "ificacion AS CambioTipoEmpleado_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion AS CambioT" +
                    "ipoEmpleado_FechaModificacion, \r\n" +
                    "            T.Row_Version AS CambioTipoEmpleado_RowVersion, \r\n" +
                    "  " +
                    "          T.Dato1 AS CambioTipoEmpleado_Dato1, \r\n" +
                    "            T.Dato2 AS CambioTipoEmpleado_Dato2," +
                    " \r\n" +
                    "            T.Dato3 AS CambioTipoEmpleado_Dato3, \r\n" +
                    "            T.Dato4 AS CambioTipoEmplea" +
                    "do_Dato4, \r\n" +
                    "            T.Dato5 AS CambioTipoEmpleado_Dato5, \r\n" +
                    "            T.Dato6 AS CambioTipoEmpleado_Dato6, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.CAMBIO_TIPO_EMPLEADO AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.DocumentoFormularioOtros from the
        /// DOCUMENTO_FORMULARIO_OTROS table. Unlike most keys in this class, this entity set name
        /// has no Set suffix. The key is the set name exactly as written, and the query constructs
        /// the type of the same name.
        /// </summary>
        private KeyValuePair<string, string> GetView447()
        {
            // With 25 arguments, this is the second widest view here, after GetView450's 26.
            // ID_IMPRESORA feeds IDFormularioNumerador, the seventh argument. ID_ARQUEO_APERTURA
            // sits fourteenth, between UsrCreacion and FechaCreacion, and ID_POS comes last, after
            // Dato6. So the audit columns are not grouped as in the other views, and an edit must
            // follow this list's own positions. The constant _from0 column is True on every row
            // because the inner query reads a single table.
            return new KeyValuePair<string, string>("IPointEntities.DocumentoFormularioOtros",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing DocumentoFormularioOtros\r\n" +
                    "        [IPointModel.DocumentoFormularioOtros](T1.DocumentoFormularioOtros_IDDocumentoFormularioOtros, T1.Docum" +
                    "entoFormularioOtros_IDTipoDocumento, T1.DocumentoFormularioOtros_Cantidad, T1.Doc" +
                    "umentoFormularioOtros_IDCliente, T1.DocumentoFormularioOtros_Detalle, T1.Document" +
                    "oFormularioOtros_IDSucursal, T1.DocumentoFormularioOtros_IDFormularioNumerador, T" +
                    "1.DocumentoFormularioOtros_FormularioSerie, T1.DocumentoFormularioOtros_Formulari" +
                    "oNumero, T1.DocumentoFormularioOtros_DocumentoSerie, T1.DocumentoFormularioOtros_" +
                    "DocumentoNumero, T1.DocumentoFormularioOtros_ActiveForReplication, T1.DocumentoFo" +
                    "rmularioOtros_UsrCreacion, T1.DocumentoFormularioOtros_IDArqueoApertura, T1.Docum" +
                    "entoFormularioOtros_FechaCreacion, T1.DocumentoFormularioOtros_UsrModificacion, T" +
                    "1.DocumentoFormularioOtros_FechaModificacion, T1.DocumentoFormularioOtros_RowVers" +
                    "ion, T1.DocumentoFormularioOtros_Dato1, T1.DocumentoFormularioOtros_Dato2, T1.Doc" +
                    "umentoFormularioOtros_Dato3, T1.DocumentoFormularioOtros_Dato4, T1.DocumentoFormu" +
                    "larioOtros_Dato5, T1.DocumentoFormularioOtros_Dato6, T1.DocumentoFormularioOtros_" +
                    "IDPos)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_DOCUMENTO_FO" +
                    "RMULARIO_OTROS AS DocumentoFormularioOtros_IDDocumentoFormularioOtros, \r\n" +
                    "            T.ID_TIPO_DOCU" +
                    "MENTO AS DocumentoFormularioOtros_IDTipoDocumento, \r\n" +
                    "            T.CANTIDAD AS DocumentoF" +
                    "ormularioOtros_Cantidad, \r\n" +
                    "            T.ID_CLIENTE AS DocumentoFormularioOtros_IDCliente, \r\n" +
                    "            T.DETALLE AS DocumentoF" +
                    "ormularioOtros_Detalle, \r\n" +
                    "            T.ID_SUCURSAL AS DocumentoFormularioOtros_IDSucursal, \r\n" +
                    "            T.ID_IMPRESO" +
                    "RA AS DocumentoFormularioOtros_IDFormularioNumerador, \r\n" +
                    "            T.FORMULARIO_Serie AS DocumentoFo" +
                    "rmularioOtros_FormularioSerie, \r\n" +
                    "            T.FORMULARIO_Numero AS DocumentoFormularioOtros_FormularioNumero, \r\n" +
                    "          " +
                    "  T.DOCUMENTO_SERIE AS DocumentoFormularioOtros_DocumentoSerie, \r\n" +
                    "            T.DOCUMENTO_NUMERO AS D" +
                    "ocumentoFormularioOtros_DocumentoNumero, \r\n" +
                    "            T.ACTIVE_FOR_REPLICATION AS DocumentoF" +
                    "ormularioOtros_ActiveForReplication, \r\n" +
                    "            T.Usr_Creacion AS DocumentoFormularioOtros_UsrCreacion," +
                    " \r\n" +
                    "            T.ID_ARQUEO_APERTURA AS DocumentoFormularioOtros_IDArqueoApertura, \r\n" +
                    "  " +
                    "          T.Fecha_Creacion AS DocumentoFormularioOtros_FechaCreacion, \r\n" +
                    "            T.Usr_M" +
                    "odificacion AS DocumentoFormularioOtros_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacion A" +
                    "S DocumentoFormularioOtros_FechaModificacion, \r\n" +
                    "            T.Row_Version AS DocumentoFormular" +
                    "ioOtros_RowVersion, \r\n" +
                    "            T.Dato1 AS DocumentoFormularioOtros_Dato1, \r\n" +
                    "            T.Dato2 AS " +
                    "DocumentoFormularioOtros_Dato2, \r\n" +
                    "            T.Dato3 AS DocumentoFormularioOtros_Dato3, \r\n" +
                    "  " +
                    "          T.Dato4 AS DocumentoFormularioOtros_Dato4, \r\n" +
                    "            T.Dato5 AS DocumentoFormularioOt" +
                    "ros_Dato5, \r\n" +
                    "            T.Dato6 AS DocumentoFormularioOtros_Dato6, \r\n" +
                    "            T.ID_POS AS DocumentoFo" +
                    "rmularioOtros_IDPos, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.DOCUMENTO_FORMULARIO_OTROS AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.StockSucursalLimiteSet from the STOCK_SUCURSAL_LIMITE
        /// table, with 17 positional constructor arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView448()
        {
            // ID_DEPOSITO_DESTINO is aliased StockSucursalLimite_IDDepositoDetino, the fourth
            // argument. The outer list refers to each alias by name, so an alias must be spelled
            // identically in the inner SELECT and in the constructor call. LIMITE_CANTIDAD and
            // LIMITE_PTAJE fill the fifth and sixth positions. ID_SUCURSAL_ORIGEN and
            // ID_SUCURSAL_DESTINO fill the second and third.
            return new KeyValuePair<string, string>("IPointEntities.StockSucursalLimiteSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing StockSucursalLimiteSet\r\n" +
                    "        [IPointModel.Stoc" +
                    "kSucursalLimite](T1.StockSucursalLimite_IDStockSucursalLimite, T1.StockSucursalLimite_IDSu" +
                    "cursalOrigen, T1.StockSucursalLimite_IDSucursalDestino, T1.StockSucursalLimite_IDD" +
                    "epositoDetino, T1.StockSucursalLimite_LimiteCantidad, T1.StockSucursalLimite_Limit" +
                    "ePtaje, T1.StockSucursalLimite_UsrCreacion, T1.StockSucursalLimite_FechaCreacion, " +
                    "T1.StockSucursalLimite_UsrModificacion, T1.StockSucursalLimite_FechaModificacion, " +
                    "T1.StockSucursalLimite_RowVersion, T1.StockSucursalLimite_Dato1, T1.StockSucursalL" +
                    "imite_Dato2, T1.StockSucursalLimite_Dato3, T1.StockSucursalLimite_Dato4, T1.StockS" +
                    "ucursalLimite_Dato5, T1.StockSucursalLimite_Dato6)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.I" +
                    "D_STOCK_SUCURSAL_LIMITE AS StockSucursalLimite_IDStockSucursalLimite, \r\n" +
                    "            T.ID_SUCURSAL_OR" +
                    "IGEN AS StockSucursalLimite_IDSucursalOrigen, \r\n" +
                    "            T.ID_SUCURSAL_DESTINO AS StockS" +
                    "ucursalLimite_IDSucursalDestino, \r\n" +
                    "            T.ID_DEPOSITO_DESTINO AS StockSucursalLimite_IDD" +
                    "epositoDetino, \r\n" +
                    "            T.LIMITE_CANTIDAD AS StockSucursalLimite_LimiteCantidad, \r\n" +
                    "         " +
                    "   T.LIMITE_PTAJE AS StockSucursalLimite_LimitePtaje, \r\n" +
                    "            T.Usr_Creacion AS Stoc" +
                    "kSucursalLimite_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS StockSucursalLimite_FechaCreacion, \r\n" +
                    "     " +
                    "       T.Usr_Modificacion AS StockSucursalLimite_UsrModificacion, \r\n" +
                    "            T.Fecha_Modificacio" +
                    "n AS StockSucursalLimite_FechaModificacion, \r\n" +
                    "            T.Row_Version AS StockSucursalLimite" +
                    "_RowVersion, \r\n" +
                    "            T.Dato1 AS StockSucursalLimite_Dato1, \r\n" +
                    "            T.Dato2 AS StockSucu" +
                    "rsalLimite_Dato2, \r\n" +
                    "            T.Dato3 AS StockSucursalLimite_Dato3, \r\n" +
                    "            T.Dato4 AS StockSuc" +
                    "ursalLimite_Dato4, \r\n" +
                    "            T.Dato5 AS StockSucursalLimite_Dato5, \r\n" +
                    "            T.Dato6 AS StockSucur" +
                    "salLimite_Dato6, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.STOCK_SUCURSAL_LIMITE AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for IPointEntities.ReciboDocumentoPagoSet from the RECIBO_DOCUMENTO_PAGO
        /// table, with 17 positional constructor arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView449()
        {
            // ID_RECIBO_DOCUMENTO feeds IDReciboDocumentoPago, the first argument, followed by
            // ID_RECIBO and ID_DOCUMENTO_PAGO. Monto_Pago, Importe_Descuento and Valor_Cotizacion
            // pass through in fourth to sixth place. The query applies no conversion or
            // arithmetic, so each value reaches the entity exactly as the store column holds it
            // and as the model maps its type.
            return new KeyValuePair<string, string>("IPointEntities.ReciboDocumentoPagoSet",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing ReciboDocumentoPagoSet\r\n" +
                    "        [IPointMode" +
                    "l.ReciboDocumentoPago](T1.ReciboDocumentoPago_IDReciboDocumentoPago, T1.ReciboDocument" +
                    "oPago_IDRecibo, T1.ReciboDocumentoPago_IDDocumentoPago, T1.ReciboDocumentoPago_Mon" +
                    "toPago, T1.ReciboDocumentoPago_ImporteDescuento, T1.ReciboDocumentoPago_ValorCotiz" +
                    "acion, T1.ReciboDocumentoPago_UsrCreacion, T1.ReciboDocumentoPago_FechaCreacion, " +
                    "T1.ReciboDocumentoPago_UsrModificacion, T1.ReciboDocumentoPago_FechaModificacion," +
                    " T1.ReciboDocumentoPago_RowVersion, T1.ReciboDocumentoPago_Dato1, T1.ReciboDocume" +
                    "ntoPago_Dato2, T1.ReciboDocumentoPago_Dato3, T1.ReciboDocumentoPago_Dato4, T1.Reci" +
                    "boDocumentoPago_Dato5, T1.ReciboDocumentoPago_Dato6)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_R" +
                    "ECIBO_DOCUMENTO AS ReciboDocumentoPago_IDReciboDocumentoPago, \r\n" +
                    "            T.ID_RECIBO AS Reci" +
                    "boDocumentoPago_IDRecibo, \r\n" +
                    "            T.ID_DOCUMENTO_PAGO AS ReciboDocumentoPago_IDDocumentoPago, \r\n" +
                    "        " +
                    "    T.Monto_Pago AS ReciboDocumentoPago_MontoPago, \r\n" +
                    "            T.Importe_Descuento AS Recibo" +
                    "DocumentoPago_ImporteDescuento, \r\n" +
                    "            T.Valor_Cotizacion AS ReciboDocumentoPago_ValorCotizacion, \r\n" +
                    "" +
                    "            T.Usr_Creacion AS ReciboDocumentoPago_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS " +
                    "ReciboDocumentoPago_FechaCreacion, \r\n" +
                    "            T.Usr_Modificacion AS ReciboDocumentoPago_UsrModificacion, \r\n" +
                    "   " +
                    "         T.Fecha_Modificacion AS ReciboDocumentoPago_FechaModificacion, \r\n" +
                    "            T.Row_Version AS Re" +
                    "ciboDocumentoPago_RowVersion, \r\n" +
                    "            T.Dato1 AS ReciboDocumentoPago_Dato1, \r\n" +
                    "            T.Dato2 A" +
                    "S ReciboDocumentoPago_Dato2, \r\n" +
                    "            T.Dato3 AS ReciboDocumentoPago_Dato3, \r\n" +
                    "            T.Dato4 AS Recibo" +
                    "DocumentoPago_Dato4, \r\n" +
                    "            T.Dato5 AS ReciboDocumentoPago_Dato5, \r\n" +
                    "            T.Dato6 AS Recib" +
                    "oDocumentoPago_Dato6, \r\n" +
                    "            True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.RECIBO_DOCUMENTO_PAGO AS T\r\n" +
                    "    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for the CFE_DATA entity set from the table of the same name. The set
        /// name differs from the conceptual type it constructs, IPointModel.CFEData.
        /// </summary>
        private KeyValuePair<string, string> GetView450()
        {
            // At 26 arguments, this is the widest view in the class. ID_DOCUMENTO feeds
            // IDDocumento first. The CAE, signing-time, URL and XML_GENERADO columns come next,
            // then the audit columns and RowVersion in fifteenth place, then Dato1 to Dato6. Last
            // come XML_ADENDA, TIPO_CFE, Estado (aliased tEstado), ACTIVE_FOR_REPLICATION and
            // ID_SUCURSAL. Adding a column means adding an alias to the inner SELECT and the same
            // alias at the matching position in the constructor call.
            return new KeyValuePair<string, string>("IPointEntities.CFE_DATA",
                    "\r\n" +
                    "    SELECT VALUE -- Constructing CFE_DATA\r\n" +
                    "        [IPointModel." +
                    "CFEData](T1.CFEData_IDDocumento, T1.CFEData_CodSeguridad, T1.CFEData_AutorizacionC" +
                    "AE, T1.CFEData_VencimientoCAE, T1.CFEData_InicioCAE, T1.CFEData_FinCAE, T1.CFEData" +
                    "_HoraFirmado, T1.CFEData_URLVerifTexto, T1.CFEData_URLQR, T1.CFEData_XMLGenerado," +
                    " T1.CFEData_UsrCreacion, T1.CFEData_FechaCreacion, T1.CFEData_UsrModificacion, T1" +
                    ".CFEData_FechaModificacion, T1.CFEData_RowVersion, T1.CFEData_Dato1, T1.CFEData_D" +
                    "ato2, T1.CFEData_Dato3, T1.CFEData_Dato4, T1.CFEData_Dato5, T1.CFEData_Dato6, T1." +
                    "CFEData_XmlAdenda, T1.CFEData_TipoCFE, T1.CFEData_tEstado, T1.CFEData_ActiveForRep" +
                    "lication, T1.CFEData_IDSucursal)\r\n" +
                    "    FROM (\r\n" +
                    "        SELECT \r\n" +
                    "            T.ID_DOCUMENTO" +
                    " AS CFEData_IDDocumento, \r\n" +
                    "            T.Cod_Seguridad AS CFEData_CodSeguridad, \r\n" +
                    "            T.Autoriz" +
                    "acion_CAE AS CFEData_AutorizacionCAE, \r\n" +
                    "            T.Vencimiento_CAE AS CFEData_Venc" +
                    "imientoCAE, \r\n" +
                    "            T.Inicio_CAE AS CFEData_InicioCAE, \r\n" +
                    "            T.Fin_CAE AS CFEData_Fin" +
                    "CAE, \r\n" +
                    "            T.Hora_Firmado AS CFEData_HoraFirmado, \r\n" +
                    "            T.URL_Verif_Texto AS CFEData_URLVerif" +
                    "Texto, \r\n" +
                    "            T.URL_QR AS CFEData_URLQR, \r\n" +
                    "            T.XML_GENERADO AS CFEData_XMLGenerado, \r\n" +
                    "  " +
                    "          T.Usr_Creacion AS CFEData_UsrCreacion, \r\n" +
                    "            T.Fecha_Creacion AS CFEData_FechaCreacio" +
                    "n, \r\n" +
                    "            T.Usr_Modificacion AS CFEData_UsrModificacion, \r\n" +
                    "            T.Fecha_Modific" +
                    "acion AS CFEData_FechaModificacion, \r\n" +
                    "            T.Row_Version AS CFEData_RowVersion, \r\n" +
                    "           " +
                    " T.Dato1 AS CFEData_Dato1, \r\n" +
                    "            T.Dato2 AS CFEData_Dato2, \r\n" +
                    "            T.Dato3 AS CFEData_Dato3" +
                    ", \r\n" +
                    "            T.Dato4 AS CFEData_Dato4, \r\n" +
                    "            T.Dato5 AS CFEData_Dato5, \r\n" +
                    "            T.Dato6 AS CFEData_Dato" +
                    "6, \r\n" +
                    "            T.XML_ADENDA AS CFEData_XmlAdenda, \r\n" +
                    "            T.TIPO_CFE AS CFEData_TipoCFE" +
                    ", \r\n" +
                    "            T.Estado AS CFEData_tEstado, \r\n" +
                    "            T.ACTIVE_FOR_REPLICATION AS CFEData_" +
                    "ActiveForReplication, \r\n" +
                    "            T.ID_SUCURSAL AS CFEData_IDSucursal, \r\n" +
                    "           " +
                    " True AS _from0\r\n" +
                    "        FROM IPointModelStoreContainer.CFE_DATA AS T\r\n" +
                    "    ) AS T1");
        }
    }
    #endregion
}
