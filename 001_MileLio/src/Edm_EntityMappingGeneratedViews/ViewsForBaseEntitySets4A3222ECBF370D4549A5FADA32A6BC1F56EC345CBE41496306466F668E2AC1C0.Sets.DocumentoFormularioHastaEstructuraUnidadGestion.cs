/*
 * Supplies the Entity Framework with fixed Entity SQL query texts that say how each conceptual
 * entity set is read from its store table, one text per set. Each private method returns a pair.
 * The key is the set name qualified by the IPointEntities container, and the value is a query over
 * one store table. That query renames the table's columns in an inner projection and feeds them by
 * position into the entity type's constructor. None of the queries has a WHERE clause, so every
 * row of the table becomes an entity. The methods take no input and share no state, so they return
 * the same text on every call in any order, and being private they are reached only from inside
 * this partial class.
 */
using System.Collections.Generic;
using System.Data.Mapping;

namespace Edm_EntityMappingGeneratedViews
{
    /// <summary>
    /// The type contains all the mapping views for the extent sets that appear in this context representation
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Mapping View for extent DocumentoFormularioSet
        /// </summary>
        private KeyValuePair<string, string> GetView293()
        {
            // The number is only the builder's starting capacity. If the appended text is longer
            // the builder grows, and if it is shorter the spare space is unused, so a wrong value
            // changes allocation but never the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2182);
            // The query begins with a line break, and the "--" comment runs only to the next
            // "\r\n". Dropping that line break would pull the constructor call that follows into
            // the comment. The type name is split across this Append and the next one, which is
            // harmless because Append adds text in order with nothing between pieces.
            builder.Append("\r\n    SELECT VALUE -- Constructing DocumentoFormularioSet\r\n        [IPointModel.");
            // Entity SQL constructor arguments are positional, so they must follow the property
            // order of the DocumentoFormulario type; swapping two would put values into the wrong
            // properties or fail type checks. The inner SELECT gives each store column an alias of
            // the form Entity_Property, and here the property IDFormulario is filled from store
            // column ID_Impresora. The constant _from0 column is produced but never passed to the
            // constructor.
            builder.Append("DocumentoFormulario](T1.DocumentoFormulario_IDDocumentoFormulario, T1.DocumentoF" +
                    "ormulario_IDDocumento, T1.DocumentoFormulario_NroVia, T1.DocumentoFormulario_Nro" +
                    "Hoja, T1.DocumentoFormulario_TotalMonto, T1.DocumentoFormulario_SeriePreImp, T1." +
                    "DocumentoFormulario_NumeroPreImp, T1.DocumentoFormulario_UsrCreacion, T1.Documen" +
                    "toFormulario_FechaCreacion, T1.DocumentoFormulario_UsrModificacion, T1.Documento" +
                    "Formulario_FechaModificacion, T1.DocumentoFormulario_Dato1, T1.DocumentoFormular" +
                    "io_Dato2, T1.DocumentoFormulario_Dato3, T1.DocumentoFormulario_Dato4, T1.Documen" +
                    "toFormulario_Dato5, T1.DocumentoFormulario_Dato6, T1.DocumentoFormulario_RowVers" +
                    "ion, T1.DocumentoFormulario_IDFormulario, T1.DocumentoFormulario_Renumerando)\r\n " +
                    "   FROM (\r\n        SELECT \r\n            T.ID_Documento_Formulario AS DocumentoFo" +
                    "rmulario_IDDocumentoFormulario, \r\n            T.ID_Documento AS DocumentoFormula" +
                    "rio_IDDocumento, \r\n            T.Nro_Via AS DocumentoFormulario_NroVia, \r\n      " +
                    "      T.Nro_Hoja AS DocumentoFormulario_NroHoja, \r\n            T.Total_Monto AS " +
                    "DocumentoFormulario_TotalMonto, \r\n            T.Serie_Pre_Imp AS DocumentoFormul" +
                    "ario_SeriePreImp, \r\n            T.Numero_Pre_Imp AS DocumentoFormulario_NumeroPr" +
                    "eImp, \r\n            T.Usr_Creacion AS DocumentoFormulario_UsrCreacion, \r\n       " +
                    "     T.Fecha_Creacion AS DocumentoFormulario_FechaCreacion, \r\n            T.Usr_" +
                    "Modificacion AS DocumentoFormulario_UsrModificacion, \r\n            T.Fecha_Modif" +
                    "icacion AS DocumentoFormulario_FechaModificacion, \r\n            T.Dato1 AS Docum" +
                    "entoFormulario_Dato1, \r\n            T.Dato2 AS DocumentoFormulario_Dato2, \r\n    " +
                    "        T.Dato3 AS DocumentoFormulario_Dato3, \r\n            T.Dato4 AS Documento" +
                    "Formulario_Dato4, \r\n            T.Dato5 AS DocumentoFormulario_Dato5, \r\n        " +
                    "    T.Dato6 AS DocumentoFormulario_Dato6, \r\n            T.Row_Version AS Documen" +
                    "toFormulario_RowVersion, \r\n            T.ID_Impresora AS DocumentoFormulario_IDF" +
                    "ormulario, \r\n            T.Renumerando AS DocumentoFormulario_Renumerando, \r\n   " +
                    "         True AS _from0\r\n        FROM IPointModelStoreContainer.Documento_Formul" +
                    "ario AS T\r\n    ) AS T1");
            // The key and the query built above must describe the same extent. A key naming
            // another set would attach this query to that set instead.
            return new KeyValuePair<string, string>("IPointEntities.DocumentoFormularioSet", builder.ToString());
        }
        
        /// <summary>
        /// Mapping View for extent EmpresaSet
        /// </summary>
        private KeyValuePair<string, string> GetView294()
        {
            // As with every builder here, 3049 is only a starting capacity, and the query text
            // stays correct even if it outgrows that size.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3049);
            // The leading "\r\n" and the one that ends the "--" comment keep the constructor call
            // outside the comment. The split inside the qualified type name is joined back
            // unchanged by the following Append.
            builder.Append("\r\n    SELECT VALUE -- Constructing EmpresaSet\r\n        [IPointModel.Empresa](T1.");
            // Every aliased column except _from0 is passed to the Empresa constructor in the
            // type's property order. Several property names differ from their columns:
            // Cod_Valid_TC feeds CodigoValidacionTC, ID_Tipo_Documento_Id_Default feeds
            // IDTipoDocumentoIdentidadDefault, and MARKUP_OBJETIVO feeds MarkupObjetivo. Renaming
            // a store column therefore needs an edit only on the inner SELECT side, leaving the
            // alias and the argument list as they are.
            builder.Append("Empresa_IDEmpresa, T1.Empresa_Codigo, T1.Empresa_Nombre, T1.Empresa_RazonSocial," +
                    " T1.Empresa_Descripcion, T1.Empresa_EsFranquicia, T1.Empresa_UsaPresupuestoLiqui" +
                    "dacion, T1.Empresa_tTipoCalculoCuotaVendedores, T1.Empresa_IDDireccion, T1.Empre" +
                    "sa_IDListaPrecioValSaldos, T1.Empresa_IDGrupoComercial, T1.Empresa_IDImagen, T1." +
                    "Empresa_IDMonedaLocal, T1.Empresa_IDImpuestoIVA, T1.Empresa_ImplGadgetCotizacion" +
                    "es, T1.Empresa_UsrCreacion, T1.Empresa_FechaCreacion, T1.Empresa_UsrModificacion" +
                    ", T1.Empresa_FechaModificacion, T1.Empresa_Dato1, T1.Empresa_Dato2, T1.Empresa_D" +
                    "ato3, T1.Empresa_Dato4, T1.Empresa_Dato5, T1.Empresa_Dato6, T1.Empresa_RowVersio" +
                    "n, T1.Empresa_Borrado, T1.Empresa_NroRegImpositivo, T1.Empresa_CodigoValidacionT" +
                    "C, T1.Empresa_IDPais, T1.Empresa_tTipoDocumentoRegImpositivoDefault, T1.Empresa_" +
                    "IDTipoDocumentoIdentidadDefault, T1.Empresa_IDTerminoPagoDefault, T1.Empresa_Mar" +
                    "kupObjetivo)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Empresa AS Empresa_I" +
                    "DEmpresa, \r\n            T.Codigo AS Empresa_Codigo, \r\n            T.Nombre AS Em" +
                    "presa_Nombre, \r\n            T.Razon_Social AS Empresa_RazonSocial, \r\n           " +
                    " T.Descripcion AS Empresa_Descripcion, \r\n            T.Es_Franquicia AS Empresa_" +
                    "EsFranquicia, \r\n            T.Usa_Presupuesto_Liquidacion AS Empresa_UsaPresupue" +
                    "stoLiquidacion, \r\n            T.Tipo_Calculo_Cuota_Vendedores AS Empresa_tTipoCa" +
                    "lculoCuotaVendedores, \r\n            T.ID_Direccion AS Empresa_IDDireccion, \r\n   " +
                    "         T.ID_Lista_Precio_Val_Saldos AS Empresa_IDListaPrecioValSaldos, \r\n     " +
                    "       T.ID_Grupo_Comercial AS Empresa_IDGrupoComercial, \r\n            T.ID_Imag" +
                    "en AS Empresa_IDImagen, \r\n            T.ID_Moneda_Local AS Empresa_IDMonedaLocal" +
                    ", \r\n            T.ID_ImpuestoIVA AS Empresa_IDImpuestoIVA, \r\n            T.Impl_" +
                    "Gadget_Cotizaciones AS Empresa_ImplGadgetCotizaciones, \r\n            T.Usr_Creac" +
                    "ion AS Empresa_UsrCreacion, \r\n            T.Fecha_Creacion AS Empresa_FechaCreac" +
                    "ion, \r\n            T.Usr_Modificacion AS Empresa_UsrModificacion, \r\n            " +
                    "T.Fecha_Modificacion AS Empresa_FechaModificacion, \r\n            T.Dato1 AS Empr" +
                    "esa_Dato1, \r\n            T.Dato2 AS Empresa_Dato2, \r\n            T.Dato3 AS Empr" +
                    "esa_Dato3, \r\n            T.Dato4 AS Empresa_Dato4, \r\n            T.Dato5 AS Empr" +
                    "esa_Dato5, \r\n            T.Dato6 AS Empresa_Dato6, \r\n            T.Row_Version A" +
                    "S Empresa_RowVersion, \r\n            T.Borrado AS Empresa_Borrado, \r\n            " +
                    "T.Nro_Reg_Impositivo AS Empresa_NroRegImpositivo, \r\n            T.Cod_Valid_TC A" +
                    "S Empresa_CodigoValidacionTC, \r\n            T.ID_Pais AS Empresa_IDPais, \r\n     " +
                    "       T.Tipo_Documento_Reg_Impositivo_Default AS Empresa_tTipoDocumentoRegImpos" +
                    "itivoDefault, \r\n            T.ID_Tipo_Documento_Id_Default AS Empresa_IDTipoDocu" +
                    "mentoIdentidadDefault, \r\n            T.ID_Termino_Pago_Default AS Empresa_IDTerm" +
                    "inoPagoDefault, \r\n            T.MARKUP_OBJETIVO AS Empresa_MarkupObjetivo, \r\n   " +
                    "         True AS _from0\r\n        FROM IPointModelStoreContainer.Empresa AS T\r\n  " +
                    "  ) AS T1");
            // Returns the assembled Empresa view under the key IPointEntities.EmpresaSet. The key
            // text has to match the extent name exactly, because it is the only link between the
            // query and its set.
            return new KeyValuePair<string, string>("IPointEntities.EmpresaSet", builder.ToString());
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaSet
        /// </summary>
        private KeyValuePair<string, string> GetView295()
        {
            // Shorter views skip the builder and pass one literal straight into the pair. The
            // Encuesta constructor takes ten arguments, and FechaCreacion is the last of them
            // rather than following UsrCreacion as it does in the builder-based views. The
            // argument order follows each type's own property order, not a shared pattern, so it
            // must not be copied from one view to another.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaSet", "\r\n    SELECT VALUE -- Constructing EncuestaSet\r\n        [IPointModel.Encuesta](T1.Encuesta_IDEncuesta, T1.Encuesta_PorProducto, T1.Encuesta_Nombre, T1.Encuesta_Descripcion, T1.Encuesta_Fecha, T1.Encuesta_UsrCreacion, T1.Encuesta_UsrModificacion, T1.Encuesta_FechaModificacion, T1.Encuesta_RowVersion, T1.Encuesta_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Encuesta AS Encuesta_IDEncuesta, \r\n            T.Por_Producto AS Encuesta_PorProducto, \r\n            T.Nombre AS Encuesta_Nombre, \r\n            T.Descripcion AS Encuesta_Descripcion, \r\n            T.Fecha AS Encuesta_Fecha, \r\n            T.Usr_Creacion AS Encuesta_UsrCreacion, \r\n            T.Usr_Modificacion AS Encuesta_UsrModificacion, \r\n            T.Fecha_Modificacion AS Encuesta_FechaModificacion, \r\n            T.Row_Version AS Encuesta_RowVersion, \r\n            T.Fecha_Creacion AS Encuesta_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaPregRespuestaSet
        /// </summary>
        private KeyValuePair<string, string> GetView296()
        {
            // The property IDTipoPregunta is filled from store column ID_Enc_Tipo_Pregunta. As in
            // the other Encuesta views, FechaCreacion comes last in both the argument list and the
            // inner SELECT.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaPregRespuestaSet", "\r\n    SELECT VALUE -- Constructing EncuestaPregRespuestaSet\r\n        [IPointModel.EncuestaPregRespuesta](T1.EncuestaPregRespuesta_IDEncPregRespuesta, T1.EncuestaPregRespuesta_Valor, T1.EncuestaPregRespuesta_Orden, T1.EncuestaPregRespuesta_IDTipoPregunta, T1.EncuestaPregRespuesta_UsrCreacion, T1.EncuestaPregRespuesta_UsrModificacion, T1.EncuestaPregRespuesta_FechaModificacion, T1.EncuestaPregRespuesta_RowVersion, T1.EncuestaPregRespuesta_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Enc_Preg_Respuesta AS EncuestaPregRespuesta_IDEncPregRespuesta, \r\n            T.Valor AS EncuestaPregRespuesta_Valor, \r\n            T.Orden AS EncuestaPregRespuesta_Orden, \r\n            T.ID_Enc_Tipo_Pregunta AS EncuestaPregRespuesta_IDTipoPregunta, \r\n            T.Usr_Creacion AS EncuestaPregRespuesta_UsrCreacion, \r\n            T.Usr_Modificacion AS EncuestaPregRespuesta_UsrModificacion, \r\n            T.Fecha_Modificacion AS EncuestaPregRespuesta_FechaModificacion, \r\n            T.Row_Version AS EncuestaPregRespuesta_RowVersion, \r\n            T.Fecha_Creacion AS EncuestaPregRespuesta_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta_Preg_Respuesta AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaPreguntaSet
        /// </summary>
        private KeyValuePair<string, string> GetView297()
        {
            // EncuestaPregunta carries two key columns, ID_Enc_Tipo_Pregunta and ID_Encuesta, as
            // plain scalar arguments. Any relationship between the sets is not expressed in this
            // query, which reads only the one table.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaPreguntaSet", "\r\n    SELECT VALUE -- Constructing EncuestaPreguntaSet\r\n        [IPointModel.EncuestaPregunta](T1.EncuestaPregunta_IDEncPregunta, T1.EncuestaPregunta_Pregunta, T1.EncuestaPregunta_IDTipoPregunta, T1.EncuestaPregunta_IDEncuesta, T1.EncuestaPregunta_UsrCreacion, T1.EncuestaPregunta_UsrModificacion, T1.EncuestaPregunta_FechaModificacion, T1.EncuestaPregunta_RowVersion, T1.EncuestaPregunta_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Enc_Pregunta AS EncuestaPregunta_IDEncPregunta, \r\n            T.Pregunta AS EncuestaPregunta_Pregunta, \r\n            T.ID_Enc_Tipo_Pregunta AS EncuestaPregunta_IDTipoPregunta, \r\n            T.ID_Encuesta AS EncuestaPregunta_IDEncuesta, \r\n            T.Usr_Creacion AS EncuestaPregunta_UsrCreacion, \r\n            T.Usr_Modificacion AS EncuestaPregunta_UsrModificacion, \r\n            T.Fecha_Modificacion AS EncuestaPregunta_FechaModificacion, \r\n            T.Row_Version AS EncuestaPregunta_RowVersion, \r\n            T.Fecha_Creacion AS EncuestaPregunta_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta_Pregunta AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaResultPregSet
        /// </summary>
        private KeyValuePair<string, string> GetView298()
        {
            // The store columns ID_Enc_Resultado, ID_Enc_Pregunta and ID_Enc_Preg_Respuesta become
            // the properties IDResultado, IDPregunta and IDRespuesta. Matching depends only on the
            // positions in the argument list, not on any naming rule between the two sides.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaResultPregSet", "\r\n    SELECT VALUE -- Constructing EncuestaResultPregSet\r\n        [IPointModel.EncuestaResultPreg](T1.EncuestaResultPreg_IDEncResultPreg, T1.EncuestaResultPreg_IDResultado, T1.EncuestaResultPreg_IDPregunta, T1.EncuestaResultPreg_IDRespuesta, T1.EncuestaResultPreg_IDProducto, T1.EncuestaResultPreg_Comentarios, T1.EncuestaResultPreg_UsrCreacion, T1.EncuestaResultPreg_UsrModificacion, T1.EncuestaResultPreg_FechaModificacion, T1.EncuestaResultPreg_RowVersion, T1.EncuestaResultPreg_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Enc_Result_Preg AS EncuestaResultPreg_IDEncResultPreg, \r\n            T.ID_Enc_Resultado AS EncuestaResultPreg_IDResultado, \r\n            T.ID_Enc_Pregunta AS EncuestaResultPreg_IDPregunta, \r\n            T.ID_Enc_Preg_Respuesta AS EncuestaResultPreg_IDRespuesta, \r\n            T.ID_Producto AS EncuestaResultPreg_IDProducto, \r\n            T.Comentarios AS EncuestaResultPreg_Comentarios, \r\n            T.Usr_Creacion AS EncuestaResultPreg_UsrCreacion, \r\n            T.Usr_Modificacion AS EncuestaResultPreg_UsrModificacion, \r\n            T.Fecha_Modificacion AS EncuestaResultPreg_FechaModificacion, \r\n            T.Row_Version AS EncuestaResultPreg_RowVersion, \r\n            T.Fecha_Creacion AS EncuestaResultPreg_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta_Result_Preg AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaResultadoSet
        /// </summary>
        private KeyValuePair<string, string> GetView299()
        {
            // The same two-level shape reads Encuesta_Resultado: the inner SELECT aliases its
            // eleven columns, and the outer SELECT VALUE builds one EncuestaResultado per row from
            // those aliases.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaResultadoSet", "\r\n    SELECT VALUE -- Constructing EncuestaResultadoSet\r\n        [IPointModel.EncuestaResultado](T1.EncuestaResultado_IDEncResultado, T1.EncuestaResultado_IDEncuesta, T1.EncuestaResultado_IDUsuario, T1.EncuestaResultado_IDSucursal, T1.EncuestaResultado_Fecha, T1.EncuestaResultado_Finalizada, T1.EncuestaResultado_UsrCreacion, T1.EncuestaResultado_UsrModificacion, T1.EncuestaResultado_FechaModificacion, T1.EncuestaResultado_RowVersion, T1.EncuestaResultado_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Enc_Resultado AS EncuestaResultado_IDEncResultado, \r\n            T.ID_Encuesta AS EncuestaResultado_IDEncuesta, \r\n            T.ID_Usuario AS EncuestaResultado_IDUsuario, \r\n            T.ID_Sucursal AS EncuestaResultado_IDSucursal, \r\n            T.Fecha AS EncuestaResultado_Fecha, \r\n            T.Finalizada AS EncuestaResultado_Finalizada, \r\n            T.Usr_Creacion AS EncuestaResultado_UsrCreacion, \r\n            T.Usr_Modificacion AS EncuestaResultado_UsrModificacion, \r\n            T.Fecha_Modificacion AS EncuestaResultado_FechaModificacion, \r\n            T.Row_Version AS EncuestaResultado_RowVersion, \r\n            T.Fecha_Creacion AS EncuestaResultado_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta_Resultado AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EncuestaTipoPreguntaSet
        /// </summary>
        private KeyValuePair<string, string> GetView300()
        {
            // This is the smallest view in the class: seven columns pass to the
            // EncuestaTipoPregunta constructor, with Tipo as the only field that is neither a key
            // nor an audit field.
            return new KeyValuePair<string, string>("IPointEntities.EncuestaTipoPreguntaSet", "\r\n    SELECT VALUE -- Constructing EncuestaTipoPreguntaSet\r\n        [IPointModel.EncuestaTipoPregunta](T1.EncuestaTipoPregunta_IDEncTipoPregunta, T1.EncuestaTipoPregunta_Tipo, T1.EncuestaTipoPregunta_UsrCreacion, T1.EncuestaTipoPregunta_UsrModificacion, T1.EncuestaTipoPregunta_FechaModificacion, T1.EncuestaTipoPregunta_RowVersion, T1.EncuestaTipoPregunta_FechaCreacion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Enc_Tipo_Pregunta AS EncuestaTipoPregunta_IDEncTipoPregunta, \r\n            T.Tipo AS EncuestaTipoPregunta_Tipo, \r\n            T.Usr_Creacion AS EncuestaTipoPregunta_UsrCreacion, \r\n            T.Usr_Modificacion AS EncuestaTipoPregunta_UsrModificacion, \r\n            T.Fecha_Modificacion AS EncuestaTipoPregunta_FechaModificacion, \r\n            T.Row_Version AS EncuestaTipoPregunta_RowVersion, \r\n            T.Fecha_Creacion AS EncuestaTipoPregunta_FechaCreacion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Encuesta_Tipo_Pregunta AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EntradaSalidaSet
        /// </summary>
        private KeyValuePair<string, string> GetView301()
        {
            // The starting capacity for EntradaSalida; text longer than 2064 characters would only
            // make the builder grow.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2064);
            // The entity type name is cut between "Entrad" and "aSalida" across two Append calls.
            // Appending them back to back restores it, but adding any whitespace between the
            // pieces would break the name.
            builder.Append("\r\n    SELECT VALUE -- Constructing EntradaSalidaSet\r\n        [IPointModel.Entrad");
            // All three pieces must be appended in this order, because each Append adds to the end
            // of the text so far. The constructor list ends with Entrada and Salida, and
            // ActiveForReplication is filled from store column ACTIVE_FOR_REPLICATION.
            builder.Append("aSalida](T1.EntradaSalida_IDEntradaSalida, T1.EntradaSalida_FechaHora, T1.Entrad" +
                    "aSalida_IDSucursal, T1.EntradaSalida_IDUsuario, T1.EntradaSalida_UsrCreacion, T1" +
                    ".EntradaSalida_FechaCreacion, T1.EntradaSalida_UsrModificacion, T1.EntradaSalida" +
                    "_FechaModificacion, T1.EntradaSalida_Dato1, T1.EntradaSalida_Dato2, T1.EntradaSa" +
                    "lida_Dato3, T1.EntradaSalida_Dato4, T1.EntradaSalida_Dato5, T1.EntradaSalida_Dat" +
                    "o6, T1.EntradaSalida_RowVersion, T1.EntradaSalida_ActiveForReplication, T1.Entra" +
                    "daSalida_IDTipoEmpleado, T1.EntradaSalida_ComentariosRegistro, T1.EntradaSalida_" +
                    "ComentariosAuditoria, T1.EntradaSalida_Entrada, T1.EntradaSalida_Salida)\r\n    FR" +
                    "OM (\r\n        SELECT \r\n            T.ID_Entrada_Salida AS EntradaSalida_IDEntrad" +
                    "aSalida, \r\n            T.Fecha_Hora AS EntradaSalida_FechaHora, \r\n            T.");
            // This piece starts in the middle of the inner SELECT, right after the "T." that ended
            // the previous piece, and runs to the closing "AS T1". Cutting or reordering the
            // pieces would yield an invalid query.
            builder.Append("ID_Sucursal AS EntradaSalida_IDSucursal, \r\n            T.ID_Usuario AS EntradaSa" +
                    "lida_IDUsuario, \r\n            T.Usr_Creacion AS EntradaSalida_UsrCreacion, \r\n   " +
                    "         T.Fecha_Creacion AS EntradaSalida_FechaCreacion, \r\n            T.Usr_Mo" +
                    "dificacion AS EntradaSalida_UsrModificacion, \r\n            T.Fecha_Modificacion " +
                    "AS EntradaSalida_FechaModificacion, \r\n            T.Dato1 AS EntradaSalida_Dato1" +
                    ", \r\n            T.Dato2 AS EntradaSalida_Dato2, \r\n            T.Dato3 AS Entrada" +
                    "Salida_Dato3, \r\n            T.Dato4 AS EntradaSalida_Dato4, \r\n            T.Dato" +
                    "5 AS EntradaSalida_Dato5, \r\n            T.Dato6 AS EntradaSalida_Dato6, \r\n      " +
                    "      T.Row_Version AS EntradaSalida_RowVersion, \r\n            T.ACTIVE_FOR_REPL" +
                    "ICATION AS EntradaSalida_ActiveForReplication, \r\n            T.ID_Tipo_Empleado " +
                    "AS EntradaSalida_IDTipoEmpleado, \r\n            T.Comentarios_Registro AS Entrada" +
                    "Salida_ComentariosRegistro, \r\n            T.Comentarios_Auditoria AS EntradaSali" +
                    "da_ComentariosAuditoria, \r\n            T.Entrada AS EntradaSalida_Entrada, \r\n   " +
                    "         T.Salida AS EntradaSalida_Salida, \r\n            True AS _from0\r\n       " +
                    " FROM IPointModelStoreContainer.Entrada_Salida AS T\r\n    ) AS T1");
            // Returns the three concatenated pieces as one query keyed by
            // IPointEntities.EntradaSalidaSet.
            return new KeyValuePair<string, string>("IPointEntities.EntradaSalidaSet", builder.ToString());
        }
        
        /// <summary>
        /// Mapping View for extent EnvioVentaSet
        /// </summary>
        private KeyValuePair<string, string> GetView302()
        {
            // The property tEstado is filled from store column Estado, and the two address keys
            // ID_Direccion_Envio and ID_Direccion_Facturacion map to their own properties. The
            // argument positions must keep matching the EnvioVenta type when a column is added or
            // removed.
            return new KeyValuePair<string, string>("IPointEntities.EnvioVentaSet", "\r\n    SELECT VALUE -- Constructing EnvioVentaSet\r\n        [IPointModel.EnvioVenta](T1.EnvioVenta_IDEnvio, T1.EnvioVenta_tEstado, T1.EnvioVenta_EstimadoEntrega, T1.EnvioVenta_Fecha, T1.EnvioVenta_Notas, T1.EnvioVenta_IDDireccionEnvio, T1.EnvioVenta_IDDireccionFacturacion, T1.EnvioVenta_UsrCreacion, T1.EnvioVenta_FechaCreacion, T1.EnvioVenta_UsrModificacion, T1.EnvioVenta_FechaModificacion, T1.EnvioVenta_Dato1, T1.EnvioVenta_Dato2, T1.EnvioVenta_Dato3, T1.EnvioVenta_Dato4, T1.EnvioVenta_Dato5, T1.EnvioVenta_Dato6, T1.EnvioVenta_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Envio AS EnvioVenta_IDEnvio, \r\n            T.Estado AS EnvioVenta_tEstado, \r\n            T.Estimado_Entrega AS EnvioVenta_EstimadoEntrega, \r\n            T.Fecha AS EnvioVenta_Fecha, \r\n            T.Notas AS EnvioVenta_Notas, \r\n            T.ID_Direccion_Envio AS EnvioVenta_IDDireccionEnvio, \r\n            T.ID_Direccion_Facturacion AS EnvioVenta_IDDireccionFacturacion, \r\n            T.Usr_Creacion AS EnvioVenta_UsrCreacion, \r\n            T.Fecha_Creacion AS EnvioVenta_FechaCreacion, \r\n            T.Usr_Modificacion AS EnvioVenta_UsrModificacion, \r\n            T.Fecha_Modificacion AS EnvioVenta_FechaModificacion, \r\n            T.Dato1 AS EnvioVenta_Dato1, \r\n            T.Dato2 AS EnvioVenta_Dato2, \r\n            T.Dato3 AS EnvioVenta_Dato3, \r\n            T.Dato4 AS EnvioVenta_Dato4, \r\n            T.Dato5 AS EnvioVenta_Dato5, \r\n            T.Dato6 AS EnvioVenta_Dato6, \r\n            T.Row_Version AS EnvioVenta_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Envio_Venta AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Mapping View for extent EstructuraUnidadGestionSet
        /// </summary>
        private KeyValuePair<string, string> GetView303()
        {
            // The starting capacity for the EstructuraUnidadGestion view; it sizes the buffer only
            // and has no effect on the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2327);
            // The type name [IPointModel.EstructuraUnidadGestion] is cut after "IPointMo" and
            // completed by the next Append.
            builder.Append("\r\n    SELECT VALUE -- Constructing EstructuraUnidadGestionSet\r\n        [IPointMo");
            // ID_Categoria_Producto feeds the property IDCategoria and ID_Valor_Categoria_Defecto
            // feeds IDValorDefecto. Requerido is the last argument, after RowVersion, so a new
            // property must go at its matching position in both lists.
            builder.Append("del.EstructuraUnidadGestion](T1.EstructuraUnidadGestion_IDEstructuraUnidadGestio" +
                    "n, T1.EstructuraUnidadGestion_DefineSKU, T1.EstructuraUnidadGestion_TodosValores" +
                    ", T1.EstructuraUnidadGestion_OrdenDespliegue, T1.EstructuraUnidadGestion_IDCateg" +
                    "oria, T1.EstructuraUnidadGestion_IDValorDefecto, T1.EstructuraUnidadGestion_IDUn" +
                    "idadGestion, T1.EstructuraUnidadGestion_UsrCreacion, T1.EstructuraUnidadGestion_" +
                    "FechaCreacion, T1.EstructuraUnidadGestion_UsrModificacion, T1.EstructuraUnidadGe" +
                    "stion_FechaModificacion, T1.EstructuraUnidadGestion_Dato1, T1.EstructuraUnidadGe" +
                    "stion_Dato2, T1.EstructuraUnidadGestion_Dato3, T1.EstructuraUnidadGestion_Dato4," +
                    " T1.EstructuraUnidadGestion_Dato5, T1.EstructuraUnidadGestion_Dato6, T1.Estructu" +
                    "raUnidadGestion_RowVersion, T1.EstructuraUnidadGestion_Requerido)\r\n    FROM (\r\n " +
                    "       SELECT \r\n            T.ID_Estructura_Unidad_Gestion AS EstructuraUnidadGe" +
                    "stion_IDEstructuraUnidadGestion, \r\n            T.Define_SKU AS EstructuraUnidadG" +
                    "estion_DefineSKU, \r\n            T.Todos_Valores AS EstructuraUnidadGestion_Todos" +
                    "Valores, \r\n            T.Orden_Despliegue AS EstructuraUnidadGestion_OrdenDespli" +
                    "egue, \r\n            T.ID_Categoria_Producto AS EstructuraUnidadGestion_IDCategor" +
                    "ia, \r\n            T.ID_Valor_Categoria_Defecto AS EstructuraUnidadGestion_IDValo" +
                    "rDefecto, \r\n            T.ID_Unidad_Gestion AS EstructuraUnidadGestion_IDUnidadG" +
                    "estion, \r\n            T.Usr_Creacion AS EstructuraUnidadGestion_UsrCreacion, \r\n " +
                    "           T.Fecha_Creacion AS EstructuraUnidadGestion_FechaCreacion, \r\n        " +
                    "    T.Usr_Modificacion AS EstructuraUnidadGestion_UsrModificacion, \r\n           " +
                    " T.Fecha_Modificacion AS EstructuraUnidadGestion_FechaModificacion, \r\n          " +
                    "  T.Dato1 AS EstructuraUnidadGestion_Dato1, \r\n            T.Dato2 AS EstructuraU" +
                    "nidadGestion_Dato2, \r\n            T.Dato3 AS EstructuraUnidadGestion_Dato3, \r\n  " +
                    "          T.Dato4 AS EstructuraUnidadGestion_Dato4, \r\n            T.Dato5 AS Est" +
                    "ructuraUnidadGestion_Dato5, \r\n            T.Dato6 AS EstructuraUnidadGestion_Dat" +
                    "o6, \r\n            T.Row_Version AS EstructuraUnidadGestion_RowVersion, \r\n       " +
                    "     T.Requerido AS EstructuraUnidadGestion_Requerido, \r\n            True AS _fr" +
                    "om0\r\n        FROM IPointModelStoreContainer.Estructura_Unidad_Gestion AS T\r\n    " +
                    ") AS T1");
            // Returns the assembled view for IPointEntities.EstructuraUnidadGestionSet, the last
            // extent handled by the methods in this part of the class.
            return new KeyValuePair<string, string>("IPointEntities.EstructuraUnidadGestionSet", builder.ToString());
        }
    }
}
