/*
 * Supplies Entity SQL view definitions to the Entity Framework mapping layer through a
 * System.Data.Mapping.EntityViewContainer subclass. Each private GetViewN method returns one pair.
 * The key names a store entity set in IPointModelStoreContainer. The value is an Entity SQL query
 * that rebuilds rows of that store set from the matching IPointEntities conceptual set, renaming
 * each conceptual property to its store column. The methods share no state and take no input, so
 * they can be called in any order and return equal text on every call. Some build the text with a
 * presized StringBuilder and others with a single chain of literals; both yield one query string.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Arqueo_Caja store set in two layers. An inner SELECT reads each
        /// entity from IPointEntities.ArqueoCajaSet and aliases its properties. The outer SELECT
        /// VALUE passes those aliases, in order, to the IPointModel.Store.Arqueo_Caja type
        /// constructor, giving one store row per entity.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView2()
        {
            // The capacity only presizes the buffer so the appends below need not reallocate. If
            // the text grows past it, the builder expands and the returned string is the same, so
            // editing the query never requires changing this number for correctness.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2895);
            // Fragments are cut at fixed widths, even inside identifiers, and joined with no
            // separator. For example, "[IPointModel.Store.Arque" here plus "o_Caja]" on the next
            // line gives "[IPointModel.Store.Arqueo_Caja]". Edits must keep the pieces in order
            // and must not add spaces at the cut points.
            builder.Append("\r\n    SELECT VALUE -- Constructing Arqueo_Caja\r\n        [IPointModel.Store.Arque");
            // Type constructor arguments are positional, so their order has to follow the property
            // order of the Arqueo_Caja store type. Reordering, adding or dropping one either
            // shifts values into the wrong columns or makes the query invalid.
            builder.Append("o_Caja](T1.[Arqueo_Caja.ID_Arqueo_Caja], T1.[Arqueo_Caja.Fecha], T1.[Arqueo_Caja");
            builder.Append(".Monto_Diferencia], T1.[Arqueo_Caja.Tipo_Arqueo], T1.[Arqueo_Caja.ID_Caja], T1.[");
            builder.Append("Arqueo_Caja.Comentarios], T1.[Arqueo_Caja.ID_USR_RESPONSABLE], T1.[Arqueo_Caja.I");
            builder.Append("D_Apertura_Caja], T1.[Arqueo_Caja.Fecha_Pasaje_Cont], T1.[Arqueo_Caja.ACTIVE_FOR");
            builder.Append("_REPLICATION], T1.[Arqueo_Caja.Usr_Creacion], T1.[Arqueo_Caja.Fecha_Creacion], T");
            builder.Append("1.[Arqueo_Caja.Usr_Modificacion], T1.[Arqueo_Caja.Fecha_Modificacion], T1.[Arque");
            builder.Append("o_Caja.Row_Version], T1.[Arqueo_Caja.Dato1], T1.[Arqueo_Caja.Dato2], T1.[Arqueo_");
            builder.Append("Caja.Dato3], T1.[Arqueo_Caja.Dato4], T1.[Arqueo_Caja.Dato5], T1.[Arqueo_Caja.Dat");
            builder.Append("o6], T1.[Arqueo_Caja.Fecha_Entrega], T1.[Arqueo_Caja.Comentarios_Entrega], T1.[A");
            builder.Append("rqueo_Caja.Estado_Auditoria], T1.[Arqueo_Caja.Comentarios_Auditoría], T1.[Arqueo");
            builder.Append("_Caja.ID_Usuario_Auditoria], T1.[Arqueo_Caja.Total_Ventas_ML], T1.[Arqueo_Caja.S");
            // Here the outer argument list closes and the row source T1 opens. Each column the
            // inner SELECT names is read back above through its exact alias text, brackets and
            // dots included, so an alias and its reference must always change together.
            builder.Append("erie_Interna], T1.[Arqueo_Caja.Numero_Interno])\r\n    FROM (\r\n        SELECT \r\n");
            builder.Append("            T.IDArqueoCaja AS [Arqueo_Caja.ID_Arqueo_Caja], \r\n            T.Fecha ");
            builder.Append("AS [Arqueo_Caja.Fecha], \r\n            T.MontoDiferencia AS [Arqueo_Caja.Monto_Di");
            // Conceptual property names and store columns differ in form. For example, tTipoArqueo
            // feeds Tipo_Arqueo and IDUsuarioResponsable feeds ID_USR_RESPONSABLE. The mapping
            // cannot be derived from the names, so each line states one pairing explicitly.
            builder.Append("ferencia], \r\n            T.tTipoArqueo AS [Arqueo_Caja.Tipo_Arqueo], \r\n        ");
            builder.Append("    T.IDCaja AS [Arqueo_Caja.ID_Caja], \r\n            T.Comentarios AS [Arqueo_Caj");
            builder.Append("a.Comentarios], \r\n            T.IDUsuarioResponsable AS [Arqueo_Caja.ID_USR_RESP");
            builder.Append("ONSABLE], \r\n            T.IDAperturaCaja AS [Arqueo_Caja.ID_Apertura_Caja], \r\n     ");
            builder.Append("       T.FechaPasajeContabilidad AS [Arqueo_Caja.Fecha_Pasaje_Cont], \r\n         ");
            builder.Append("   T.ActiveForReplication AS [Arqueo_Caja.ACTIVE_FOR_REPLICATION], \r\n           ");
            builder.Append(" T.UsrCreacion AS [Arqueo_Caja.Usr_Creacion], \r\n            T.FechaCreacion AS");
            builder.Append(" [Arqueo_Caja.Fecha_Creacion], \r\n            T.UsrModificacion AS [Arqueo_Caja.");
            builder.Append("Usr_Modificacion], \r\n            T.FechaModificacion AS [Arqueo_Caja.Fecha_Modif");
            builder.Append("icacion], \r\n            T.RowVersion AS [Arqueo_Caja.Row_Version], \r\n           ");
            builder.Append(" T.Dato1 AS [Arqueo_Caja.Dato1], \r\n            T.Dato2 AS [Arqueo_Caja.Dato2], \r");
            builder.Append("\n            T.Dato3 AS [Arqueo_Caja.Dato3], \r\n            T.Dato4 AS [Arqueo_Ca");
            builder.Append("ja.Dato4], \r\n            T.Dato5 AS [Arqueo_Caja.Dato5], \r\n            T.Dato6 A");
            builder.Append("S [Arqueo_Caja.Dato6], \r\n            T.FechaEntrega AS [Arqueo_Caja.Fecha_Entreg");
            builder.Append("a], \r\n            T.ComentariosEntrega AS [Arqueo_Caja.Comentarios_Entrega], \r\n ");
            builder.Append("           T.tEstadoAuditoria AS [Arqueo_Caja.Estado_Auditoria], \r\n            T");
            // The property ComentariosAuditoría is written as a bracketed identifier, and its
            // store alias keeps the accented letter. Both spellings must stay character for
            // character as declared, or the property or alias will not resolve.
            builder.Append(".[ComentariosAuditoría] AS [Arqueo_Caja.Comentarios_Auditoría], \r\n            T.");
            builder.Append("IDUsuarioAuditoria AS [Arqueo_Caja.ID_Usuario_Auditoria], \r\n            T.TotalV");
            builder.Append("entasML AS [Arqueo_Caja.Total_Ventas_ML], \r\n            T.SerieInterna AS [Arque");
            builder.Append("o_Caja.Serie_Interna], \r\n            T.NumeroInterno AS [Arqueo_Caja.Numero_Inte");
            // The query has no WHERE clause, so every entity in ArqueoCajaSet yields one
            // Arqueo_Caja store row and none is filtered out.
            builder.Append("rno], \r\n            True AS _from0\r\n        FROM IPointEntities.ArqueoCajaSet AS");
            builder.Append(" T\r\n    ) AS T1");
            // The key is the container-qualified name of the store set this query defines. It and
            // the type named after SELECT VALUE both refer to Arqueo_Caja, so they must be renamed
            // together.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Arqueo_Caja", builder.ToString());
        }
        
        /// <summary>
        /// Follows the same two-layer pattern for Arqueo_Valor_Caja, reading
        /// IPointEntities.ArqueoValorCajaSet. Besides the audit and Dato1 to Dato6 columns, it
        /// carries the real and theoretical amounts twice: as Monto_Real and Monto_Teorico, and as
        /// their _ML counterparts.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView3()
        {
            // 2643 is only a starting size; a shorter or longer query still produces the same
            // string.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2643);
            builder.Append("\r\n    SELECT VALUE -- Constructing Arqueo_Valor_Caja\r\n        [IPointModel.Store");
            builder.Append(".Arqueo_Valor_Caja](T1.[Arqueo_Valor_Caja.ID_Valor_Caja], T1.[Arqueo_Valor_Caja.");
            builder.Append("Monto_Real], T1.[Arqueo_Valor_Caja.Monto_Teorico], T1.[Arqueo_Valor_Caja.ID_Arqu");
            builder.Append("eo_Caja], T1.[Arqueo_Valor_Caja.ID_Moneda], T1.[Arqueo_Valor_Caja.ID_Tipo_Medio_");
            builder.Append("Pago], T1.[Arqueo_Valor_Caja.TipoValorArqueo], T1.[Arqueo_Valor_Caja.Usr_Creacio");
            builder.Append("n], T1.[Arqueo_Valor_Caja.Fecha_Creacion], T1.[Arqueo_Valor_Caja.Usr_Modificacio");
            builder.Append("n], T1.[Arqueo_Valor_Caja.Fecha_Modificacion], T1.[Arqueo_Valor_Caja.Row_Version");
            builder.Append("], T1.[Arqueo_Valor_Caja.Dato1], T1.[Arqueo_Valor_Caja.Dato2], T1.[Arqueo_Valor_");
            builder.Append("Caja.Dato3], T1.[Arqueo_Valor_Caja.Dato4], T1.[Arqueo_Valor_Caja.Dato5], T1.[Arq");
            builder.Append("ueo_Valor_Caja.Dato6], T1.[Arqueo_Valor_Caja.Nombre], T1.[Arqueo_Valor_Caja.ID_P");
            builder.Append("LAN_PAGOS], T1.[Arqueo_Valor_Caja.ID_TIPO_MOV_CAJA_MANUAL], T1.[Arqueo_Valor_Caj");
            builder.Append("a.Monto_Real_ML], T1.[Arqueo_Valor_Caja.ID_Tipo_Doc_Vale], T1.[Arqueo_Valor_Caja");
            // The outer argument list ends here with Monto_Teorico_ML. The inner SELECT that
            // follows has to project one matching alias for each of the 24 arguments above.
            builder.Append(".Monto_Teorico_ML])\r\n    FROM (\r\n        SELECT \r\n            T.IDValorCaja AS [");
            builder.Append("Arqueo_Valor_Caja.ID_Valor_Caja], \r\n            T.MontoReal AS [Arqueo_Valor_Caj");
            builder.Append("a.Monto_Real], \r\n            T.MontoTeorico AS [Arqueo_Valor_Caja.Monto_Teorico]");
            builder.Append(", \r\n            T.IDArqueoCaja AS [Arqueo_Valor_Caja.ID_Arqueo_Caja], \r\n        ");
            builder.Append("    T.IDMoneda AS [Arqueo_Valor_Caja.ID_Moneda], \r\n            T.IDTipoMedioPago");
            // tTipoValorArqueo feeds a store column spelled TipoValorArqueo, without the
            // underscores its neighbours use. The alias must reproduce that spelling rather than
            // the usual pattern.
            builder.Append(" AS [Arqueo_Valor_Caja.ID_Tipo_Medio_Pago], \r\n            T.tTipoValorArqueo AS ");
            builder.Append("[Arqueo_Valor_Caja.TipoValorArqueo], \r\n            T.UsrCreacion AS [Arqueo_Valo");
            builder.Append("r_Caja.Usr_Creacion], \r\n            T.FechaCreacion AS [Arqueo_Valor_Caja.Fecha_");
            builder.Append("Creacion], \r\n            T.UsrModificacion AS [Arqueo_Valor_Caja.Usr_Modificacio");
            builder.Append("n], \r\n            T.FechaModificacion AS [Arqueo_Valor_Caja.Fecha_Modificacion],");
            builder.Append(" \r\n            T.RowVersion AS [Arqueo_Valor_Caja.Row_Version], \r\n            T.");
            builder.Append("Dato1 AS [Arqueo_Valor_Caja.Dato1], \r\n            T.Dato2 AS [Arqueo_Valor_Caja.");
            builder.Append("Dato2], \r\n            T.Dato3 AS [Arqueo_Valor_Caja.Dato3], \r\n            T.Dato");
            builder.Append("4 AS [Arqueo_Valor_Caja.Dato4], \r\n            T.Dato5 AS [Arqueo_Valor_Caja.Dato");
            builder.Append("5], \r\n            T.Dato6 AS [Arqueo_Valor_Caja.Dato6], \r\n            T.Nombre A");
            builder.Append("S [Arqueo_Valor_Caja.Nombre], \r\n            T.IDPlanPagos AS [Arqueo_Valor_Caja.");
            builder.Append("ID_PLAN_PAGOS], \r\n            T.IDTipoMovCajaManual AS [Arqueo_Valor_Caja.ID_TIP");
            builder.Append("O_MOV_CAJA_MANUAL], \r\n            T.MontoRealML AS [Arqueo_Valor_Caja.Monto_Real");
            builder.Append("_ML], \r\n            T.IDTipoDocVale AS [Arqueo_Valor_Caja.ID_Tipo_Doc_Vale], \r\n ");
            builder.Append("           T.MontoTeoricoML AS [Arqueo_Valor_Caja.Monto_Teorico_ML], \r\n         ");
            // The closing text is split between "AS" and " T1". The next append rejoins them into
            // the alias T1 that every outer argument references.
            builder.Append("   True AS _from0\r\n        FROM IPointEntities.ArqueoValorCajaSet AS T\r\n    ) AS");
            builder.Append(" T1");
            // The key names the Arqueo_Valor_Caja store set, matching the type constructed in the
            // query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Arqueo_Valor_Caja", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Asunto_Cliente view from IPointEntities.AsuntoClienteSet. Its status column
        /// Estado is filled from the property tEstado, and one foreign key is stored under a
        /// different name, as noted below.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView4()
        {
            // The capacity affects only how often the buffer grows, never the returned text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2461);
            builder.Append("\r\n    SELECT VALUE -- Constructing Asunto_Cliente\r\n        [IPointModel.Store.As");
            builder.Append("unto_Cliente](T1.[Asunto_Cliente.ID_Asunto_Cliente], T1.[Asunto_Cliente.Comentar");
            builder.Append("ios], T1.[Asunto_Cliente.Descripcion], T1.[Asunto_Cliente.Estado], T1.[Asunto_Cl");
            builder.Append("iente.Vigencia], T1.[Asunto_Cliente.ID_Usuario_Responsable], T1.[Asunto_Cliente.");
            builder.Append("ID_Tipo_Asunto_Cliente], T1.[Asunto_Cliente.ID_Cliente], T1.[Asunto_Cliente.ID_A");
            builder.Append("rea], T1.[Asunto_Cliente.ID_Sucursal], T1.[Asunto_Cliente.ID_Unidad_Fisica], T1.");
            builder.Append("[Asunto_Cliente.ID_Documento], T1.[Asunto_Cliente.ID_SKU_Empresa], T1.[Asunto_Cl");
            builder.Append("iente.Usr_Creacion], T1.[Asunto_Cliente.Fecha_Creacion], T1.[Asunto_Cliente.Usr_");
            builder.Append("Modificacion], T1.[Asunto_Cliente.Fecha_Modificacion], T1.[Asunto_Cliente.Row_Ve");
            builder.Append("rsion], T1.[Asunto_Cliente.Dato1], T1.[Asunto_Cliente.Dato2], T1.[Asunto_Cliente");
            builder.Append(".Dato3], T1.[Asunto_Cliente.Dato4], T1.[Asunto_Cliente.Dato5], T1.[Asunto_Client");
            builder.Append("e.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDAsuntoCliente AS [Asunto");
            builder.Append("_Cliente.ID_Asunto_Cliente], \r\n            T.Comentarios AS [Asunto_Cliente.Come");
            builder.Append("ntarios], \r\n            T.Descripcion AS [Asunto_Cliente.Descripcion], \r\n       ");
            builder.Append("     T.tEstado AS [Asunto_Cliente.Estado], \r\n            T.Vigencia AS [Asunto_C");
            builder.Append("liente.Vigencia], \r\n            T.IDUsuarioResponsable AS [Asunto_Cliente.ID_Usu");
            builder.Append("ario_Responsable], \r\n            T.IDTipoAsuntoCliente AS [Asunto_Cliente.ID_Tip");
            builder.Append("o_Asunto_Cliente], \r\n            T.IDCliente AS [Asunto_Cliente.ID_Cliente], \r\n ");
            builder.Append("           T.IDArea AS [Asunto_Cliente.ID_Area], \r\n            T.IDSucursal AS [");
            builder.Append("Asunto_Cliente.ID_Sucursal], \r\n            T.IDUnidadFisica AS [Asunto_Cliente.I");
            // The conceptual property IDFactura is stored in the column ID_Documento. Renaming
            // either side means updating this line, and the outer argument that reads the alias,
            // together.
            builder.Append("D_Unidad_Fisica], \r\n            T.IDFactura AS [Asunto_Cliente.ID_Documento], \r\n");
            builder.Append("            T.IDSKUEmpresa AS [Asunto_Cliente.ID_SKU_Empresa], \r\n            T.U");
            builder.Append("srCreacion AS [Asunto_Cliente.Usr_Creacion], \r\n            T.FechaCreacion AS [A");
            builder.Append("sunto_Cliente.Fecha_Creacion], \r\n            T.UsrModificacion AS [Asunto_Client");
            builder.Append("e.Usr_Modificacion], \r\n            T.FechaModificacion AS [Asunto_Cliente.Fecha_");
            builder.Append("Modificacion], \r\n            T.RowVersion AS [Asunto_Cliente.Row_Version], \r\n   ");
            builder.Append("         T.Dato1 AS [Asunto_Cliente.Dato1], \r\n            T.Dato2 AS [Asunto_Cli");
            builder.Append("ente.Dato2], \r\n            T.Dato3 AS [Asunto_Cliente.Dato3], \r\n            T.Da");
            builder.Append("to4 AS [Asunto_Cliente.Dato4], \r\n            T.Dato5 AS [Asunto_Cliente.Dato5], ");
            builder.Append("\r\n            T.Dato6 AS [Asunto_Cliente.Dato6], \r\n            True AS _from0\r\n ");
            // The aliases T and T1 are local to this query string, so every view can reuse them
            // without clashing with the others.
            builder.Append("       FROM IPointEntities.AsuntoClienteSet AS T\r\n    ) AS T1");
            // The key pairs this text with the Asunto_Cliente store set in
            // IPointModelStoreContainer.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Asunto_Cliente", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Asunto_Cliente_Evento view from IPointEntities.AsuntoClienteEventoSet with
        /// the same layout as the other StringBuilder views. It links back to Asunto_Cliente
        /// through ID_Asunto_Cliente.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView5()
        {
            // As with the other views, this number only presizes the buffer.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2136);
            builder.Append("\r\n    SELECT VALUE -- Constructing Asunto_Cliente_Evento\r\n        [IPointModel.S");
            builder.Append("tore.Asunto_Cliente_Evento](T1.[Asunto_Cliente_Evento.ID_Resupuesta_Asunto_Clien");
            builder.Append("te], T1.[Asunto_Cliente_Evento.Estado], T1.[Asunto_Cliente_Evento.Fecha], T1.[As");
            builder.Append("unto_Cliente_Evento.Respuesta], T1.[Asunto_Cliente_Evento.ID_Usuario], T1.[Asunt");
            builder.Append("o_Cliente_Evento.ID_Asunto_Cliente], T1.[Asunto_Cliente_Evento.Cerrar_Asunto], T");
            builder.Append("1.[Asunto_Cliente_Evento.Usr_Creacion], T1.[Asunto_Cliente_Evento.Fecha_Creacion");
            builder.Append("], T1.[Asunto_Cliente_Evento.Usr_Modificacion], T1.[Asunto_Cliente_Evento.Fecha_");
            builder.Append("Modificacion], T1.[Asunto_Cliente_Evento.Row_Version], T1.[Asunto_Cliente_Evento");
            builder.Append(".Dato1], T1.[Asunto_Cliente_Evento.Dato2], T1.[Asunto_Cliente_Evento.Dato3], T1.");
            builder.Append("[Asunto_Cliente_Evento.Dato4], T1.[Asunto_Cliente_Evento.Dato5], T1.[Asunto_Clie");
            // The key property IDAsuntoClienteEvento, split across this and the next append, fills
            // the store column ID_Resupuesta_Asunto_Cliente. That column name is used exactly as
            // spelled, in both the inner alias and the first outer argument.
            builder.Append("nte_Evento.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDAsuntoClienteEv");
            builder.Append("ento AS [Asunto_Cliente_Evento.ID_Resupuesta_Asunto_Cliente], \r\n            T.tE");
            builder.Append("stado AS [Asunto_Cliente_Evento.Estado], \r\n            T.Fecha AS [Asunto_Client");
            builder.Append("e_Evento.Fecha], \r\n            T.Respuesta AS [Asunto_Cliente_Evento.Respuesta],");
            builder.Append(" \r\n            T.IDUsuario AS [Asunto_Cliente_Evento.ID_Usuario], \r\n            ");
            builder.Append("T.IDAsuntoCliente AS [Asunto_Cliente_Evento.ID_Asunto_Cliente], \r\n            T.");
            // CerrarAsunto passes unchanged into Cerrar_Asunto; the view adds no logic around
            // closing a matter, it only copies the value.
            builder.Append("CerrarAsunto AS [Asunto_Cliente_Evento.Cerrar_Asunto], \r\n            T.UsrCreaci");
            builder.Append("on AS [Asunto_Cliente_Evento.Usr_Creacion], \r\n            T.FechaCreacion AS [As");
            builder.Append("unto_Cliente_Evento.Fecha_Creacion], \r\n            T.UsrModificacion AS [Asunto_");
            builder.Append("Cliente_Evento.Usr_Modificacion], \r\n            T.FechaModificacion AS [Asunto_C");
            builder.Append("liente_Evento.Fecha_Modificacion], \r\n            T.RowVersion AS [Asunto_Cliente");
            builder.Append("_Evento.Row_Version], \r\n            T.Dato1 AS [Asunto_Cliente_Evento.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Asunto_Cliente_Evento.Dato2], \r\n            T.Dato3 AS [");
            builder.Append("Asunto_Cliente_Evento.Dato3], \r\n            T.Dato4 AS [Asunto_Cliente_Evento.Da");
            builder.Append("to4], \r\n            T.Dato5 AS [Asunto_Cliente_Evento.Dato5], \r\n            T.Da");
            builder.Append("to6 AS [Asunto_Cliente_Evento.Dato6], \r\n            True AS _from0\r\n        FROM");
            builder.Append(" IPointEntities.AsuntoClienteEventoSet AS T\r\n    ) AS T1");
            // The key names the Asunto_Cliente_Evento store set that this query defines.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Asunto_Cliente_Evento", builder.ToString());
        }
        
        /// <summary>
        /// Builds the Banco view as one chain of string literals instead of a StringBuilder.
        /// Because every operand is a literal, C# treats the whole expression as a single constant
        /// string.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView6()
        {
            // Columns use two alias styles: bracketed dotted names such as [Banco.ID_Banco] and
            // plain names such as Banco_Nombre. Either style works as long as the outer
            // constructor repeats the inner alias exactly. Banco_Borrado, read from Borrado, is
            // the last argument and must stay in the position the store type expects.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Banco", "\r\n    SELECT VALUE -- Constructing Banco\r\n        [IPointModel.Store.Banco](T1.[Banc" +
                    "o.ID_Banco], T1.Banco_Nombre, T1.Banco_Codigo, T1.[Banco.ID_Pais], T1.[Banco.Usr" +
                    "_Creacion], T1.[Banco.Fecha_Creacion], T1.[Banco.Usr_Modificacion], T1.[Banco.Fe" +
                    "cha_Modificacion], T1.[Banco.Row_Version], T1.Banco_Dato1, T1.Banco_Dato2, T1.Ba" +
                    "nco_Dato3, T1.Banco_Dato4, T1.Banco_Dato5, T1.Banco_Dato6, T1.Banco_Borrado)\r\n  " +
                    "  FROM (\r\n        SELECT \r\n            T.IDBanco AS [Banco.ID_Banco], \r\n        " +
                    "    T.Nombre AS Banco_Nombre, \r\n            T.Codigo AS Banco_Codigo, \r\n         " +
                    "   T.IDPais AS [Banco.ID_Pais], \r\n            T.UsrCreacion AS [Banco.Usr_Creacio" +
                    "n], \r\n            T.FechaCreacion AS [Banco.Fecha_Creacion], \r\n            T.UsrM" +
                    "odificacion AS [Banco.Usr_Modificacion], \r\n            T.FechaModificacion AS [Ba" +
                    "nco.Fecha_Modificacion], \r\n            T.RowVersion AS [Banco.Row_Version], \r\n     " +
                    "       T.Dato1 AS Banco_Dato1, \r\n            T.Dato2 AS Banco_Dato2, \r\n            " +
                    "T.Dato3 AS Banco_Dato3, \r\n            T.Dato4 AS Banco_Dato4, \r\n            T.Dato" +
                    "5 AS Banco_Dato5, \r\n            T.Dato6 AS Banco_Dato6, \r\n            T.Borrado AS " +
                    "Banco_Borrado, \r\n            True AS _from0\r\n        FROM IPointEntities.BancoSe" +
                    "t AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Caja view from IPointEntities.CajaSet. Its last two arguments,
        /// Generar_Asiento_Resumido and ID_CAJA_REMESA, come after Borrado, so argument order
        /// follows the store type rather than a fixed audit-columns-last layout.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView7()
        {
            // Monto_Total is copied straight from MontoTotal. The view performs no arithmetic, so
            // the stored total is exactly the value held on the entity.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Caja", "\r\n    SELECT VALUE -- Constructing Caja\r\n        [IPointModel.Store.Caja](T1.[Caja.I" +
                    "D_Caja], T1.[Caja.Nombre_caja], T1.[Caja.ID_Sucursal], T1.[Caja.Monto_Total], T1." +
                    "[Caja.Usr_Creacion], T1.[Caja.Fecha_Creacion], T1.[Caja.Usr_Modificacion], T1.[Ca" +
                    "ja.Fecha_Modificacion], T1.[Caja.Row_Version], T1.Caja_Dato1, T1.Caja_Dato2, T1.C" +
                    "aja_Dato3, T1.Caja_Dato4, T1.Caja_Dato5, T1.Caja_Dato6, T1.Caja_Borrado, T1.[Caja" +
                    ".Generar_Asiento_Resumido], T1.[Caja.ID_CAJA_REMESA])\r\n    FROM (\r\n        SELECT " +
                    "\r\n            T.IDCaja AS [Caja.ID_Caja], \r\n            T.NombreCaja AS [Caja.Nom" +
                    "bre_caja], \r\n            T.IDSucursal AS [Caja.ID_Sucursal], \r\n            T.Mont" +
                    "oTotal AS [Caja.Monto_Total], \r\n            T.UsrCreacion AS [Caja.Usr_Creacion], \r" +
                    "\n            T.FechaCreacion AS [Caja.Fecha_Creacion], \r\n            T.UsrModificac" +
                    "ion AS [Caja.Usr_Modificacion], \r\n            T.FechaModificacion AS [Caja.Fecha_Mod" +
                    "ificacion], \r\n            T.RowVersion AS [Caja.Row_Version], \r\n            T.Dato" +
                    "1 AS Caja_Dato1, \r\n            T.Dato2 AS Caja_Dato2, \r\n            T.Dato3 AS Caja_Da" +
                    "to3, \r\n            T.Dato4 AS Caja_Dato4, \r\n            T.Dato5 AS Caja_Dato5, \r\n  " +
                    "          T.Dato6 AS Caja_Dato6, \r\n            T.Borrado AS Caja_Borrado, \r\n        " +
                    "    T.GenerarAsientoResumido AS [Caja.Generar_Asiento_Resumido], \r\n            T.IDCaja" +
                    "Remesa AS [Caja.ID_CAJA_REMESA], \r\n            True AS _from0\r\n        FROM IPointEntitie" +
                    "s.CajaSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the Calidad view from IPointEntities.CalidadSet. The view mixes plain aliases for
        /// Codigo, Nombre, Orden, Descuento, Descripcion, Borrado and the Dato columns with
        /// bracketed ones for the rest.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView8()
        {
            // Orden and Descuento pass through unchanged as Calidad_Orden and Calidad_Descuento.
            // The view applies no rounding, ordering or range rule to them.
            // Solicitar_Precio_Al_Facturar is the final argument, after Borrado.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Calidad", "\r\n    SELECT VALUE -- Constructing Calidad\r\n        [IPointModel.Store.Calidad](T1.[Cali" +
                    "dad.ID_Calidad], T1.Calidad_Codigo, T1.Calidad_Nombre, T1.Calidad_Orden, T1.Calid" +
                    "ad_Descuento, T1.Calidad_Descripcion, T1.[Calidad.Es_Vendible], T1.[Calidad.Usr_C" +
                    "reacion], T1.[Calidad.Fecha_Creacion], T1.[Calidad.Usr_Modificacion], T1.[Calidad" +
                    ".Fecha_Modificacion], T1.[Calidad.Row_Version], T1.Calidad_Dato1, T1.Calidad_Dato" +
                    "2, T1.Calidad_Dato3, T1.Calidad_Dato4, T1.Calidad_Dato5, T1.Calidad_Dato6, T1.Cal" +
                    "idad_Borrado, T1.[Calidad.Solicitar_Precio_Al_Facturar])\r\n    FROM (\r\n        SELE" +
                    "CT \r\n            T.IDCalidad AS [Calidad.ID_Calidad], \r\n            T.Codigo AS" +
                    " Calidad_Codigo, \r\n            T.Nombre AS Calidad_Nombre, \r\n            T.Orden" +
                    " AS Calidad_Orden, \r\n            T.Descuento AS Calidad_Descuento, \r\n            T" +
                    ".Descripcion AS Calidad_Descripcion, \r\n            T.EsVendible AS [Calidad.Es_Ven" +
                    "dible], \r\n            T.UsrCreacion AS [Calidad.Usr_Creacion], \r\n            T.Fe" +
                    "chaCreacion AS [Calidad.Fecha_Creacion], \r\n            T.UsrModificacion AS [Calid" +
                    "ad.Usr_Modificacion], \r\n            T.FechaModificacion AS [Calidad.Fecha_Modificacio" +
                    "n], \r\n            T.RowVersion AS [Calidad.Row_Version], \r\n            T.Dato1 A" +
                    "S Calidad_Dato1, \r\n            T.Dato2 AS Calidad_Dato2, \r\n            T.Dato3 AS C" +
                    "alidad_Dato3, \r\n            T.Dato4 AS Calidad_Dato4, \r\n            T.Dato5 AS Calida" +
                    "d_Dato5, \r\n            T.Dato6 AS Calidad_Dato6, \r\n            T.Borrado AS Calidad_Bo" +
                    "rrado, \r\n            T.SolicitarPrecioAlFacturar AS [Calidad.Solicitar_Precio_Al_Fac" +
                    "turar], \r\n            True AS _from0\r\n        FROM IPointEntities.CalidadSet AS T\r\n  " +
                    "  ) AS T1");
        }
        
        /// <summary>
        /// Builds the Campana_Publicitaria view from IPointEntities.CampanaPublicitariaSet, with
        /// Borrado as its final column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView9()
        {
            // Unlike Banco, Caja and Calidad, which give Borrado and the Dato columns plain
            // underscore aliases, this view brackets every alias, including
            // [Campana_Publicitaria.Borrado]. The style only has to agree between each inner alias
            // and its outer reference.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Campana_Publicitaria", "\r\n    SELECT VALUE -- Constructing Campana_Publicitaria\r\n        [IPointModel.Store.Campana_Public" +
                    "itaria](T1.[Campana_Publicitaria.ID_Campana_Publicitaria], T1.[Campana_Publicita" +
                    "ria.Nombre], T1.[Campana_Publicitaria.Descripcion], T1.[Campana_Publicitaria.Fech" +
                    "a], T1.[Campana_Publicitaria.Usr_Creacion], T1.[Campana_Publicitaria.Fecha_Creaci" +
                    "on], T1.[Campana_Publicitaria.Usr_Modificacion], T1.[Campana_Publicitaria.Fecha_Mo" +
                    "dificacion], T1.[Campana_Publicitaria.Row_Version], T1.[Campana_Publicitaria.Dato" +
                    "1], T1.[Campana_Publicitaria.Dato2], T1.[Campana_Publicitaria.Dato3], T1.[Campana" +
                    "_Publicitaria.Dato4], T1.[Campana_Publicitaria.Dato5], T1.[Campana_Publicitaria.Da" +
                    "to6], T1.[Campana_Publicitaria.Borrado])\r\n    FROM (\r\n        SELECT \r\n            " +
                    "T.IDCampanaPublicitaria AS [Campana_Publicitaria.ID_Campana_Publicitaria], \r\n     " +
                    "       T.Nombre AS [Campana_Publicitaria.Nombre], \r\n            T.Descripcion AS [" +
                    "Campana_Publicitaria.Descripcion], \r\n            T.Fecha AS [Campana_Publicitaria.Fec" +
                    "ha], \r\n            T.UsrCreacion AS [Campana_Publicitaria.Usr_Creacion], \r\n         " +
                    "   T.FechaCreacion AS [Campana_Publicitaria.Fecha_Creacion], \r\n            T.UsrModif" +
                    "icacion AS [Campana_Publicitaria.Usr_Modificacion], \r\n            T.FechaModificacion" +
                    " AS [Campana_Publicitaria.Fecha_Modificacion], \r\n            T.RowVersion AS [Campana" +
                    "_Publicitaria.Row_Version], \r\n            T.Dato1 AS [Campana_Publicitaria.Dato1], \r\n" +
                    "            T.Dato2 AS [Campana_Publicitaria.Dato2], \r\n            T.Dato3 AS [Campan" +
                    "a_Publicitaria.Dato3], \r\n            T.Dato4 AS [Campana_Publicitaria.Dato4], \r\n       " +
                    "     T.Dato5 AS [Campana_Publicitaria.Dato5], \r\n            T.Dato6 AS [Campana_Publ" +
                    "icitaria.Dato6], \r\n            T.Borrado AS [Campana_Publicitaria.Borrado], \r\n      " +
                    "      True AS _from0\r\n        FROM IPointEntities.CampanaPublicitariaSet AS T\r\n    ) A" +
                    "S T1");
        }
        
        /// <summary>
        /// Builds the Carton view from IPointEntities.CartonSet, covering number, barcode, weight,
        /// open flag and location references alongside the audit and Dato columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView10()
        {
            // T.IDRemito fills [Carton.ID_Documento], the same store column name that
            // Asunto_Cliente fills from IDFactura. The store column name is therefore not a
            // reliable guide to which conceptual key supplies it; only the alias line shows the
            // source.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Carton", "\r\n    SELECT VALUE -- Constructing Carton\r\n        [IPointModel.Store.Carton](T1.[Cart" +
                    "on.ID_Carton], T1.Carton_Numero, T1.[Carton.Codigo_Barras], T1.Carton_Peso, T1.Ca" +
                    "rton_Abierta, T1.[Carton.ID_Documento], T1.[Carton.ID_Deposito_Ubicacion], T1.[Ca" +
                    "rton.ID_Tipo_Carton], T1.[Carton.Usr_Creacion], T1.[Carton.Fecha_Creacion], T1.[C" +
                    "arton.Usr_Modificacion], T1.[Carton.Fecha_Modificacion], T1.[Carton.Row_Version], " +
                    "T1.Carton_Dato1, T1.Carton_Dato2, T1.Carton_Dato3, T1.Carton_Dato4, T1.Carton_Dato" +
                    "5, T1.Carton_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDCarton AS [Car" +
                    "ton.ID_Carton], \r\n            T.Numero AS Carton_Numero, \r\n            T.CodigoBarras " +
                    "AS [Carton.Codigo_Barras], \r\n            T.Peso AS Carton_Peso, \r\n            T.Abier" +
                    "ta AS Carton_Abierta, \r\n            T.IDRemito AS [Carton.ID_Documento], \r\n        " +
                    "    T.IDDepositoUbicacion AS [Carton.ID_Deposito_Ubicacion], \r\n            T.IDTipo" +
                    "Carton AS [Carton.ID_Tipo_Carton], \r\n            T.UsrCreacion AS [Carton.Usr_Creac" +
                    "ion], \r\n            T.FechaCreacion AS [Carton.Fecha_Creacion], \r\n            T.Us" +
                    "rModificacion AS [Carton.Usr_Modificacion], \r\n            T.FechaModificacion AS [" +
                    "Carton.Fecha_Modificacion], \r\n            T.RowVersion AS [Carton.Row_Version], \r\n   " +
                    "         T.Dato1 AS Carton_Dato1, \r\n            T.Dato2 AS Carton_Dato2, \r\n            " +
                    "T.Dato3 AS Carton_Dato3, \r\n            T.Dato4 AS Carton_Dato4, \r\n            T.Dato" +
                    "5 AS Carton_Dato5, \r\n            T.Dato6 AS Carton_Dato6, \r\n            True AS _fro" +
                    "m0\r\n        FROM IPointEntities.CartonSet AS T\r\n    ) AS T1");
        }
    }
}
