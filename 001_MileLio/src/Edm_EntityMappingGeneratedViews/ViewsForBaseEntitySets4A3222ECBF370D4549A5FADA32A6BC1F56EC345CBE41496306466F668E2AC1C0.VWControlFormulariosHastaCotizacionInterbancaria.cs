/*
 * Supplies Entity Framework mapping views as Entity SQL text, one view per extent, keyed by the
 * extent's qualified container name. Each method returns a KeyValuePair: the key names the extent
 * the view defines, and the value is a query that builds that extent's instances from the other
 * side of the mapping. Views come in pairs. GetView521, 523, 525 and 527 build store-side rows
 * (IPointModelStoreContainer) from conceptual entity sets (IPointEntities), and GetView522, 524,
 * 526 and 528 build conceptual entities back from those store extents. The methods share no state,
 * so they can be called in any order, and each call returns a newly built string. Renaming a
 * column, property or extent means editing both views of its pair, since each one reads the names
 * the other defines.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    
    #pragma warning disable 219, 162
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Returns the view for the store extent VW_CONTROL_FORMULARIOS. It turns each entity of
        /// VWControlFormulariosSet into one store row of 23 columns, from ID through
        /// Impresora_Nombre, so every store column gets a value from some conceptual property.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView521()
        {
            // The constructor argument is only a starting capacity. If the appended pieces are
            // longer, the builder grows, so the number never cuts off the query text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2896);
            // The query is cut into fixed-size pieces that split identifiers mid-word, as
            // "[IPointMode" followed by "l.Store", so the pieces must stay in this order and be
            // edited as one joined string. The \r\n after the "--" comment ends that Entity SQL
            // comment; dropping it would comment out the type constructor.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_CONTROL_FORMULARIOS\r\n        [IPointMode");
            // The Entity SQL type constructor takes its arguments by position, so this list
            // follows the member order of IPointModel.Store.VW_CONTROL_FORMULARIOS, with ID first.
            // It does not follow the order of the inner SELECT, and swapping two entries would put
            // values into the wrong columns.
            builder.Append("l.Store.VW_CONTROL_FORMULARIOS](T1.[VW_CONTROL_FORMULARIOS.ID], T1.[VW_CONTR");
            builder.Append("OL_FORMULARIOS.ID_Sucursal], T1.[VW_CONTROL_FORMULARIOS.Sucursal_Nombre], T1");
            builder.Append(".[VW_CONTROL_FORMULARIOS.ID_POS], T1.[VW_CONTROL_FORMULARIOS.POS_Numero], T1");
            builder.Append(".[VW_CONTROL_FORMULARIOS.POS_Descripcion], T1.[VW_CONTROL_FORMULARIOS.id_Tipo");
            builder.Append("_Documento], T1.[VW_CONTROL_FORMULARIOS.Tipo_Documento_Nombre], T1.[VW_CONTROL");
            builder.Append("_FORMULARIOS.Serie_Interna], T1.[VW_CONTROL_FORMULARIOS.Numero_Interno], T1.[");
            builder.Append("VW_CONTROL_FORMULARIOS.Serie_Pre_Imp], T1.[VW_CONTROL_FORMULARIOS.Numero_Pre_I");
            builder.Append("mp], T1.[VW_CONTROL_FORMULARIOS.Nro_Via], T1.[VW_CONTROL_FORMULARIOS.Fecha_Im");
            builder.Append("presion], T1.[VW_CONTROL_FORMULARIOS.Fecha_Documento], T1.[VW_CONTROL_FORMULAR");
            builder.Append("IOS.ID_motivo_Reimp_Doc], T1.[VW_CONTROL_FORMULARIOS.Motivo], T1.[VW_CONTROL_F");
            builder.Append("ORMULARIOS.Comentario], T1.[VW_CONTROL_FORMULARIOS.Tipo_Registro], T1.[VW_CONT");
            builder.Append("ROL_FORMULARIOS.ID_Documento], T1.[VW_CONTROL_FORMULARIOS.ID_Apertura_Caja], T");
            builder.Append("1.[VW_CONTROL_FORMULARIOS.ID_Impresora], T1.[VW_CONTROL_FORMULARIOS.Impresora_");
            // The inner query reads each entity T and renames its properties to aliases such as
            // [VW_CONTROL_FORMULARIOS.ID]. The brackets are what let a dot sit inside an alias
            // instead of being read as member access.
            builder.Append("Nombre])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocFormulario");
            // The conceptual key property IDDocFormularioOAnulacion becomes the store column ID;
            // GetView522 maps T.ID back to the same property.
            builder.Append("OAnulacion AS [VW_CONTROL_FORMULARIOS.ID], \r\n            T.IDSucursal AS [VW");
            builder.Append("_CONTROL_FORMULARIOS.ID_Sucursal], \r\n            T.SucursalNombre AS [VW_CO");
            builder.Append("NTROL_FORMULARIOS.Sucursal_Nombre], \r\n            T.IDPOS AS [VW_CONTROL_FOR");
            builder.Append("MULARIOS.ID_POS], \r\n            T.POSNumero AS [VW_CONTROL_FORMULARIOS.POS_");
            builder.Append("Numero], \r\n            T.POSDescripcion AS [VW_CONTROL_FORMULARIOS.POS_Desc");
            builder.Append("ripcion], \r\n            T.IDTipoDocumento AS [VW_CONTROL_FORMULARIOS.id_T");
            builder.Append("ipo_Documento], \r\n            T.TipoDocumentoNombre AS [VW_CONTROL_FORMULAR");
            builder.Append("IOS.Tipo_Documento_Nombre], \r\n            T.SerieInterna AS [VW_CONTROL_FO");
            builder.Append("RMULARIOS.Serie_Interna], \r\n            T.NumeroInterno AS [VW_CONTROL_FORM");
            builder.Append("ULARIOS.Numero_Interno], \r\n            T.SeriePreImpresa AS [VW_CONTROL_FOR");
            builder.Append("MULARIOS.Serie_Pre_Imp], \r\n            T.NumeroPreImpreso AS [VW_CONTROL_FORMU");
            builder.Append("LARIOS.Numero_Pre_Imp], \r\n            T.NumeroVia AS [VW_CONTROL_FORMULARIOS.Nr");
            builder.Append("o_Via], \r\n            T.FechaImpresion AS [VW_CONTROL_FORMULARIOS.Fecha_Im");
            builder.Append("presion], \r\n            T.FechaDocumento AS [VW_CONTROL_FORMULARIOS.Fecha_Doc");
            builder.Append("umento], \r\n            T.IDMotivoReimpDoc AS [VW_CONTROL_FORMULARIOS.ID_motivo");
            builder.Append("_Reimp_Doc], \r\n            T.Motivo AS [VW_CONTROL_FORMULARIOS.Motivo], \r\n    ");
            builder.Append("        T.Comentario AS [VW_CONTROL_FORMULARIOS.Comentario], \r\n            T.tT");
            // tTipoRegistro, with its leading lowercase letter, is the conceptual property name as
            // written and feeds the store column Tipo_Registro.
            builder.Append("ipoRegistro AS [VW_CONTROL_FORMULARIOS.Tipo_Registro], \r\n            T.IDDocumen");
            // ID_Apertura_Caja keeps the same underscore name on both sides of the mapping, unlike
            // its neighbours, which drop underscores in the conceptual model.
            builder.Append("to AS [VW_CONTROL_FORMULARIOS.ID_Documento], \r\n            T.ID_Apertura_Caja AS [VW_CONTR");
            // The names do not line up here: the conceptual IDFormulario fills the store column
            // ID_Impresora, and on the next line FormularioNombre fills Impresora_Nombre. Renaming
            // either side means changing the alias text, not only the property.
            builder.Append("OL_FORMULARIOS.ID_Apertura_Caja], \r\n            T.IDFormulario AS [VW_CONTROL_FORMULAR");
            builder.Append("IOS.ID_Impresora], \r\n            T.FormularioNombre AS [VW_CONTROL_FORMULARIO");
            builder.Append("S.Impresora_Nombre], \r\n            True AS _from0\r\n        FROM IPointEntitie");
            builder.Append("s.VWControlFormulariosSet AS T\r\n    ) AS T1");
            // The key is the store extent qualified by its container name. ToString builds a new
            // string on every call.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointModelStoreContainer.VW_CONTROL_FORMULARIOS", builder.ToString());
        }
        /// <summary>
        /// Returns the view for the conceptual entity set VWControlFormulariosSet, the reverse of
        /// GetView521. It reads each row of the store extent VW_CONTROL_FORMULARIOS and constructs
        /// one IPointModel.VWControlFormularios entity from its 23 columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView522()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2731);
            // The arguments follow the member order of the conceptual type, where
            // IDDocFormularioOAnulacion comes last. In the store type, its column ID comes first.
            // For example, the store row's first column, ID, ends up as the entity's last
            // constructor argument.
            builder.Append("\r\n    SELECT VALUE -- Constructing VWControlFormulariosSet\r\n        [IPoint");
            builder.Append("Model.VWControlFormularios](T1.VWControlFormularios_IDSucursal, T1.VWControl");
            builder.Append("Formularios_SucursalNombre, T1.VWControlFormularios_IDPOS, T1.VWControlFormu");
            builder.Append("larios_POSNumero, T1.VWControlFormularios_POSDescripcion, T1.VWControlFormul");
            builder.Append("arios_IDTipoDocumento, T1.VWControlFormularios_TipoDocumentoNombre, T1.VWCont");
            builder.Append("rolFormularios_SerieInterna, T1.VWControlFormularios_NumeroInterno, T1.VWCont");
            builder.Append("rolFormularios_SeriePreImpresa, T1.VWControlFormularios_NumeroPreImpreso, T1.");
            builder.Append("VWControlFormularios_NumeroVia, T1.VWControlFormularios_FechaImpresion, T1.VW");
            builder.Append("ControlFormularios_FechaDocumento, T1.VWControlFormularios_IDMotivoReimpDoc, ");
            builder.Append("T1.VWControlFormularios_Motivo, T1.VWControlFormularios_Comentario, T1.VWContr");
            // Unlike the other properties, ID_Apertura_Caja is referenced through the bracketed
            // dotted alias [VWControlFormularios.ID_Apertura_Caja]. This reference must match the
            // alias defined on the inner SELECT exactly, or the query will not resolve.
            builder.Append("olFormularios_tTipoRegistro, T1.VWControlFormularios_IDDocumento, T1.[VWContro");
            builder.Append("lFormularios.ID_Apertura_Caja], T1.VWControlFormularios_IDFormulario, T1.VWCon");
            builder.Append("trolFormularios_FormularioNombre, T1.VWControlFormularios_IDDocFormularioOAnul");
            // Each store column is renamed to an alias formed from the type name, an underscore
            // and the property name, and the outer constructor reads those aliases back.
            builder.Append("acion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Sucursal AS VWControlFo");
            builder.Append("rmularios_IDSucursal, \r\n            T.Sucursal_Nombre AS VWControlFormularios_");
            builder.Append("SucursalNombre, \r\n            T.ID_POS AS VWControlFormularios_IDPOS, \r\n   ");
            builder.Append("         T.POS_Numero AS VWControlFormularios_POSNumero, \r\n            T.POS_D");
            builder.Append("escripcion AS VWControlFormularios_POSDescripcion, \r\n            T.id_Tipo_Doc");
            builder.Append("umento AS VWControlFormularios_IDTipoDocumento, \r\n            T.Tipo_Documento");
            builder.Append("_Nombre AS VWControlFormularios_TipoDocumentoNombre, \r\n            T.Serie_Interna");
            builder.Append(" AS VWControlFormularios_SerieInterna, \r\n            T.Numero_Interno AS VWCo");
            builder.Append("ntrolFormularios_NumeroInterno, \r\n            T.Serie_Pre_Imp AS VWControlFormula");
            builder.Append("rios_SeriePreImpresa, \r\n            T.Numero_Pre_Imp AS VWControlFormularios_Num");
            builder.Append("eroPreImpreso, \r\n            T.Nro_Via AS VWControlFormularios_NumeroVia, \r\n  ");
            builder.Append("          T.Fecha_Impresion AS VWControlFormularios_FechaImpresion, \r\n        ");
            builder.Append("    T.Fecha_Documento AS VWControlFormularios_FechaDocumento, \r\n            T.I");
            builder.Append("D_motivo_Reimp_Doc AS VWControlFormularios_IDMotivoReimpDoc, \r\n            T.Mot");
            builder.Append("ivo AS VWControlFormularios_Motivo, \r\n            T.Comentario AS VWControlFormu");
            // The store column Tipo_Registro becomes the property tTipoRegistro; GetView521 maps
            // it the other way.
            builder.Append("larios_Comentario, \r\n            T.Tipo_Registro AS VWControlFormularios_tTipoR");
            builder.Append("egistro, \r\n            T.ID_Documento AS VWControlFormularios_IDDocumento, \r\n  ");
            builder.Append("          T.ID_Apertura_Caja AS [VWControlFormularios.ID_Apertura_Caja], \r\n     ");
            // ID_Impresora maps to IDFormulario, and the next line maps Impresora_Nombre to
            // FormularioNombre, mirroring the crossed names in GetView521.
            builder.Append("       T.ID_Impresora AS VWControlFormularios_IDFormulario, \r\n            T.Impre");
            builder.Append("sora_Nombre AS VWControlFormularios_FormularioNombre, \r\n            T.ID AS VWCont");
            // The store key column ID feeds IDDocFormularioOAnulacion. It sits last in the inner
            // SELECT to match its last place in the constructor above.
            builder.Append("rolFormularios_IDDocFormularioOAnulacion, \r\n            True AS _from0\r\n        FROM IP");
            builder.Append("ointModelStoreContainer.VW_CONTROL_FORMULARIOS AS T\r\n    ) AS T1");
            // The key names the conceptual entity set in the IPointEntities container, which is
            // the set GetView521 reads from.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointEntities.VWControlFormulariosSet", builder.ToString());
        }
        /// <summary>
        /// Returns the store view for CasoUsoGrid_View. It builds each row from an entity of
        /// CasoUsoGridViewSet by mapping 16 properties, from IDCasoUsoGridView through Dato6, to
        /// the underscored store columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView523()
        {
            // The text is one verbatim string, so its line breaks and indentation are part of the
            // query. Entity SQL ignores that whitespace, but the line break after the "--" comment
            // is still what ends the comment. Here the constructor arguments and the inner SELECT
            // list the columns in the same order.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointModelStoreContainer.CasoUsoGrid_View", @"
    SELECT VALUE -- Constructing CasoUsoGrid_View
        [IPointModel.Store.CasoUsoGrid_View](T1.[CasoUsoGrid_View.ID_CasoUsoGrid_View], T1.[CasoUsoGrid_View.Nombre_Pantalla_Grilla], T1.[CasoUsoGrid_View.Nombre_Vista], T1.[CasoUsoGrid_View.Publica], T1.[CasoUsoGrid_View.Layout], T1.[CasoUsoGrid_View.Usr_Creacion], T1.[CasoUsoGrid_View.Fecha_Creacion], T1.[CasoUsoGrid_View.Usr_Modificacion], T1.[CasoUsoGrid_View.Fecha_Modificacion], T1.[CasoUsoGrid_View.Row_Version], T1.[CasoUsoGrid_View.Dato1], T1.[CasoUsoGrid_View.Dato2], T1.[CasoUsoGrid_View.Dato3], T1.[CasoUsoGrid_View.Dato4], T1.[CasoUsoGrid_View.Dato5], T1.[CasoUsoGrid_View.Dato6])
    FROM (
        SELECT 
            T.IDCasoUsoGridView AS [CasoUsoGrid_View.ID_CasoUsoGrid_View], 
            T.NombrePantallaGrilla AS [CasoUsoGrid_View.Nombre_Pantalla_Grilla], 
            T.NombreVista AS [CasoUsoGrid_View.Nombre_Vista], 
            T.Publica AS [CasoUsoGrid_View.Publica], 
            T.Layout AS [CasoUsoGrid_View.Layout], 
            T.UsrCreacion AS [CasoUsoGrid_View.Usr_Creacion], 
            T.FechaCreacion AS [CasoUsoGrid_View.Fecha_Creacion], 
            T.UsrModificacion AS [CasoUsoGrid_View.Usr_Modificacion], 
            T.FechaModificacion AS [CasoUsoGrid_View.Fecha_Modificacion], 
            T.RowVersion AS [CasoUsoGrid_View.Row_Version], 
            T.Dato1 AS [CasoUsoGrid_View.Dato1], 
            T.Dato2 AS [CasoUsoGrid_View.Dato2], 
            T.Dato3 AS [CasoUsoGrid_View.Dato3], 
            T.Dato4 AS [CasoUsoGrid_View.Dato4], 
            T.Dato5 AS [CasoUsoGrid_View.Dato5], 
            T.Dato6 AS [CasoUsoGrid_View.Dato6], 
            True AS _from0
        FROM IPointEntities.CasoUsoGridViewSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the conceptual view for CasoUsoGridViewSet, the reverse of GetView523. It reads
        /// each CasoUsoGrid_View store row and constructs an IPointModel.CasoUsoGridView from the
        /// same 16 values.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView524()
        {
            // Each underscored store column, such as Nombre_Pantalla_Grilla, is renamed to the
            // matching conceptual property, such as NombrePantallaGrilla. The constructor then
            // takes them in the conceptual type's member order.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointEntities.CasoUsoGridViewSet", @"
    SELECT VALUE -- Constructing CasoUsoGridViewSet
        [IPointModel.CasoUsoGridView](T1.CasoUsoGridView_IDCasoUsoGridView, T1.CasoUsoGridView_NombrePantallaGrilla, T1.CasoUsoGridView_NombreVista, T1.CasoUsoGridView_Publica, T1.CasoUsoGridView_Layout, T1.CasoUsoGridView_UsrCreacion, T1.CasoUsoGridView_FechaCreacion, T1.CasoUsoGridView_UsrModificacion, T1.CasoUsoGridView_FechaModificacion, T1.CasoUsoGridView_RowVersion, T1.CasoUsoGridView_Dato1, T1.CasoUsoGridView_Dato2, T1.CasoUsoGridView_Dato3, T1.CasoUsoGridView_Dato4, T1.CasoUsoGridView_Dato5, T1.CasoUsoGridView_Dato6)
    FROM (
        SELECT 
            T.ID_CasoUsoGrid_View AS CasoUsoGridView_IDCasoUsoGridView, 
            T.Nombre_Pantalla_Grilla AS CasoUsoGridView_NombrePantallaGrilla, 
            T.Nombre_Vista AS CasoUsoGridView_NombreVista, 
            T.Publica AS CasoUsoGridView_Publica, 
            T.Layout AS CasoUsoGridView_Layout, 
            T.Usr_Creacion AS CasoUsoGridView_UsrCreacion, 
            T.Fecha_Creacion AS CasoUsoGridView_FechaCreacion, 
            T.Usr_Modificacion AS CasoUsoGridView_UsrModificacion, 
            T.Fecha_Modificacion AS CasoUsoGridView_FechaModificacion, 
            T.Row_Version AS CasoUsoGridView_RowVersion, 
            T.Dato1 AS CasoUsoGridView_Dato1, 
            T.Dato2 AS CasoUsoGridView_Dato2, 
            T.Dato3 AS CasoUsoGridView_Dato3, 
            T.Dato4 AS CasoUsoGridView_Dato4, 
            T.Dato5 AS CasoUsoGridView_Dato5, 
            T.Dato6 AS CasoUsoGridView_Dato6, 
            True AS _from0
        FROM IPointModelStoreContainer.CasoUsoGrid_View AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the store view for CALENDARIO_COMERCIAL, building each row from an entity of the
        /// conceptual set. That set has the same short name, CALENDARIO_COMERCIAL, and only the
        /// container prefix in the FROM clause tells the two apart.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView525()
        {
            // Fecha_Primer_Lunes_Mes is the last of the 15 store arguments and is fed from the
            // conceptual property PrimerLunesMes. The conceptual type holds that property in
            // fourth place, so the two member orders differ.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointModelStoreContainer.CALENDARIO_COMERCIAL", @"
    SELECT VALUE -- Constructing CALENDARIO_COMERCIAL
        [IPointModel.Store.CALENDARIO_COMERCIAL](T1.[CALENDARIO_COMERCIAL.ID_CALENDARIO_COMERCIAL], T1.[CALENDARIO_COMERCIAL.ANO], T1.[CALENDARIO_COMERCIAL.MES], T1.[CALENDARIO_COMERCIAL.Usr_Creacion], T1.[CALENDARIO_COMERCIAL.Fecha_Creacion], T1.[CALENDARIO_COMERCIAL.Usr_Modificacion], T1.[CALENDARIO_COMERCIAL.Fecha_Modificacion], T1.[CALENDARIO_COMERCIAL.Row_Version], T1.[CALENDARIO_COMERCIAL.Dato1], T1.[CALENDARIO_COMERCIAL.Dato2], T1.[CALENDARIO_COMERCIAL.Dato3], T1.[CALENDARIO_COMERCIAL.Dato4], T1.[CALENDARIO_COMERCIAL.Dato5], T1.[CALENDARIO_COMERCIAL.Dato6], T1.[CALENDARIO_COMERCIAL.Fecha_Primer_Lunes_Mes])
    FROM (
        SELECT 
            T.IDCalendarioComercial AS [CALENDARIO_COMERCIAL.ID_CALENDARIO_COMERCIAL], 
            T.Ano AS [CALENDARIO_COMERCIAL.ANO], 
            T.Mes AS [CALENDARIO_COMERCIAL.MES], 
            T.UsrCreacion AS [CALENDARIO_COMERCIAL.Usr_Creacion], 
            T.FechaCreacion AS [CALENDARIO_COMERCIAL.Fecha_Creacion], 
            T.UsrModificacion AS [CALENDARIO_COMERCIAL.Usr_Modificacion], 
            T.FechaModificacion AS [CALENDARIO_COMERCIAL.Fecha_Modificacion], 
            T.RowVersion AS [CALENDARIO_COMERCIAL.Row_Version], 
            T.Dato1 AS [CALENDARIO_COMERCIAL.Dato1], 
            T.Dato2 AS [CALENDARIO_COMERCIAL.Dato2], 
            T.Dato3 AS [CALENDARIO_COMERCIAL.Dato3], 
            T.Dato4 AS [CALENDARIO_COMERCIAL.Dato4], 
            T.Dato5 AS [CALENDARIO_COMERCIAL.Dato5], 
            T.Dato6 AS [CALENDARIO_COMERCIAL.Dato6], 
            T.PrimerLunesMes AS [CALENDARIO_COMERCIAL.Fecha_Primer_Lunes_Mes], 
            True AS _from0
        FROM IPointEntities.CALENDARIO_COMERCIAL AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the conceptual view for the set IPointEntities.CALENDARIO_COMERCIAL, the reverse
        /// of GetView525. It reads each store row and constructs an
        /// IPointModel.CalendarioComercial.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView526()
        {
            // PrimerLunesMes is the fourth constructor argument here, after Mes, while in
            // GetView525 its store column comes last. Moving either list to match the other's
            // order would put the date into the wrong member.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointEntities.CALENDARIO_COMERCIAL", @"
    SELECT VALUE -- Constructing CALENDARIO_COMERCIAL
        [IPointModel.CalendarioComercial](T1.CalendarioComercial_IDCalendarioComercial, T1.CalendarioComercial_Ano, T1.CalendarioComercial_Mes, T1.CalendarioComercial_PrimerLunesMes, T1.CalendarioComercial_UsrCreacion, T1.CalendarioComercial_FechaCreacion, T1.CalendarioComercial_UsrModificacion, T1.CalendarioComercial_FechaModificacion, T1.CalendarioComercial_RowVersion, T1.CalendarioComercial_Dato1, T1.CalendarioComercial_Dato2, T1.CalendarioComercial_Dato3, T1.CalendarioComercial_Dato4, T1.CalendarioComercial_Dato5, T1.CalendarioComercial_Dato6)
    FROM (
        SELECT 
            T.ID_CALENDARIO_COMERCIAL AS CalendarioComercial_IDCalendarioComercial, 
            T.ANO AS CalendarioComercial_Ano, 
            T.MES AS CalendarioComercial_Mes, 
            T.Fecha_Primer_Lunes_Mes AS CalendarioComercial_PrimerLunesMes, 
            T.Usr_Creacion AS CalendarioComercial_UsrCreacion, 
            T.Fecha_Creacion AS CalendarioComercial_FechaCreacion, 
            T.Usr_Modificacion AS CalendarioComercial_UsrModificacion, 
            T.Fecha_Modificacion AS CalendarioComercial_FechaModificacion, 
            T.Row_Version AS CalendarioComercial_RowVersion, 
            T.Dato1 AS CalendarioComercial_Dato1, 
            T.Dato2 AS CalendarioComercial_Dato2, 
            T.Dato3 AS CalendarioComercial_Dato3, 
            T.Dato4 AS CalendarioComercial_Dato4, 
            T.Dato5 AS CalendarioComercial_Dato5, 
            T.Dato6 AS CalendarioComercial_Dato6, 
            True AS _from0
        FROM IPointModelStoreContainer.CALENDARIO_COMERCIAL AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the store view for Cotizacion_Interbancaria. It builds each row from an entity
        /// of CotizacionInterbancariaSet, mapping IDPais, IDMoneda, Fecha and Valor to the store
        /// columns ID_PAIS, ID_MONEDA, FECHA and VALOR, plus the shared audit and Dato columns, for
        /// 16 in all.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView527()
        {
            // Store column names differ from property names only in case or underscores, for
            // example Fecha to FECHA. Entity SQL aliases and member references must still be
            // spelled exactly as each type defines them.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointModelStoreContainer.Cotizacion_Interbancaria", @"
    SELECT VALUE -- Constructing Cotizacion_Interbancaria
        [IPointModel.Store.Cotizacion_Interbancaria](T1.[Cotizacion_Interbancaria.ID_Cotizacion_Interbancaria], T1.[Cotizacion_Interbancaria.ID_PAIS], T1.[Cotizacion_Interbancaria.ID_MONEDA], T1.[Cotizacion_Interbancaria.FECHA], T1.[Cotizacion_Interbancaria.VALOR], T1.[Cotizacion_Interbancaria.Usr_Creacion], T1.[Cotizacion_Interbancaria.Fecha_Creacion], T1.[Cotizacion_Interbancaria.Usr_Modificacion], T1.[Cotizacion_Interbancaria.Fecha_Modificacion], T1.[Cotizacion_Interbancaria.Row_Version], T1.[Cotizacion_Interbancaria.Dato1], T1.[Cotizacion_Interbancaria.Dato2], T1.[Cotizacion_Interbancaria.Dato3], T1.[Cotizacion_Interbancaria.Dato4], T1.[Cotizacion_Interbancaria.Dato5], T1.[Cotizacion_Interbancaria.Dato6])
    FROM (
        SELECT 
            T.IDCotizacionInterbancaria AS [Cotizacion_Interbancaria.ID_Cotizacion_Interbancaria], 
            T.IDPais AS [Cotizacion_Interbancaria.ID_PAIS], 
            T.IDMoneda AS [Cotizacion_Interbancaria.ID_MONEDA], 
            T.Fecha AS [Cotizacion_Interbancaria.FECHA], 
            T.Valor AS [Cotizacion_Interbancaria.VALOR], 
            T.UsrCreacion AS [Cotizacion_Interbancaria.Usr_Creacion], 
            T.FechaCreacion AS [Cotizacion_Interbancaria.Fecha_Creacion], 
            T.UsrModificacion AS [Cotizacion_Interbancaria.Usr_Modificacion], 
            T.FechaModificacion AS [Cotizacion_Interbancaria.Fecha_Modificacion], 
            T.RowVersion AS [Cotizacion_Interbancaria.Row_Version], 
            T.Dato1 AS [Cotizacion_Interbancaria.Dato1], 
            T.Dato2 AS [Cotizacion_Interbancaria.Dato2], 
            T.Dato3 AS [Cotizacion_Interbancaria.Dato3], 
            T.Dato4 AS [Cotizacion_Interbancaria.Dato4], 
            T.Dato5 AS [Cotizacion_Interbancaria.Dato5], 
            T.Dato6 AS [Cotizacion_Interbancaria.Dato6], 
            True AS _from0
        FROM IPointEntities.CotizacionInterbancariaSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the conceptual view for CotizacionInterbancariaSet, the reverse of GetView527.
        /// It reads each Cotizacion_Interbancaria store row and constructs an
        /// IPointModel.CotizacionInterbancaria.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string,string> GetView528()
        {
            // The constructor order matches the inner SELECT and the store view's column order. A
            // new property has to be added to the store view in GetView527 as well as here, so
            // that both directions carry it.
            return new System.Collections.Generic.KeyValuePair<string,string>("IPointEntities.CotizacionInterbancariaSet", @"
    SELECT VALUE -- Constructing CotizacionInterbancariaSet
        [IPointModel.CotizacionInterbancaria](T1.CotizacionInterbancaria_IDCotizacionInterbancaria, T1.CotizacionInterbancaria_IDPais, T1.CotizacionInterbancaria_IDMoneda, T1.CotizacionInterbancaria_Fecha, T1.CotizacionInterbancaria_Valor, T1.CotizacionInterbancaria_UsrCreacion, T1.CotizacionInterbancaria_FechaCreacion, T1.CotizacionInterbancaria_UsrModificacion, T1.CotizacionInterbancaria_FechaModificacion, T1.CotizacionInterbancaria_RowVersion, T1.CotizacionInterbancaria_Dato1, T1.CotizacionInterbancaria_Dato2, T1.CotizacionInterbancaria_Dato3, T1.CotizacionInterbancaria_Dato4, T1.CotizacionInterbancaria_Dato5, T1.CotizacionInterbancaria_Dato6)
    FROM (
        SELECT 
            T.ID_Cotizacion_Interbancaria AS CotizacionInterbancaria_IDCotizacionInterbancaria, 
            T.ID_PAIS AS CotizacionInterbancaria_IDPais, 
            T.ID_MONEDA AS CotizacionInterbancaria_IDMoneda, 
            T.FECHA AS CotizacionInterbancaria_Fecha, 
            T.VALOR AS CotizacionInterbancaria_Valor, 
            T.Usr_Creacion AS CotizacionInterbancaria_UsrCreacion, 
            T.Fecha_Creacion AS CotizacionInterbancaria_FechaCreacion, 
            T.Usr_Modificacion AS CotizacionInterbancaria_UsrModificacion, 
            T.Fecha_Modificacion AS CotizacionInterbancaria_FechaModificacion, 
            T.Row_Version AS CotizacionInterbancaria_RowVersion, 
            T.Dato1 AS CotizacionInterbancaria_Dato1, 
            T.Dato2 AS CotizacionInterbancaria_Dato2, 
            T.Dato3 AS CotizacionInterbancaria_Dato3, 
            T.Dato4 AS CotizacionInterbancaria_Dato4, 
            T.Dato5 AS CotizacionInterbancaria_Dato5, 
            T.Dato6 AS CotizacionInterbancaria_Dato6, 
            True AS _from0
        FROM IPointModelStoreContainer.Cotizacion_Interbancaria AS T
    ) AS T1");
        }
    }
}
