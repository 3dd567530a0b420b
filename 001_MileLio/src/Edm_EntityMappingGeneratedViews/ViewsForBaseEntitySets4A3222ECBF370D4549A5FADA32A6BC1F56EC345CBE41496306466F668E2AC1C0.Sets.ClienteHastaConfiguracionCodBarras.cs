/*
 * Supplies query views that map database tables to entity sets. Each GetView method returns a pair
 * whose key is an entity set name under IPointEntities and whose value is Entity SQL text that
 * builds that set's entities from IPointModelStoreContainer tables. The class derives from
 * System.Data.Mapping.EntityViewContainer and is partial, so these four views sit beside others.
 * The ClienteSet view joins five tables and uses boolean marker columns to choose which client
 * type each row becomes. The other three views are single-table projections that pass every column
 * through under a renamed alias.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the ClienteSet view, which reads Cliente and its extension tables in one query
        /// and yields one typed client per Cliente row. The text is built piece by piece in a
        /// StringBuilder. The WHEN branches near the top read the marker columns (_from1 to _from4)
        /// that the joins further down produce. Renaming a marker or a column alias means changing
        /// every Append line that uses it.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView271()
        {
            // The number only sets the builder's starting capacity. If the appended text grows
            // past it, StringBuilder grows its buffer, so the value never cuts the query short.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(13547);
            builder.Append("\r\n");
            // SELECT VALUE yields the constructed entities themselves rather than rows wrapping
            // them. The CASE below produces exactly one entity for each row of the derived table
            // T7.
            builder.Append("    SELECT VALUE -- Constructing ClienteSet\r\n");
            builder.Append("        CASE\r\n");
            // Base Cliente is chosen when no Cliente_Mayorista row matched (_from1 false) and no
            // Cliente_Retail row matched (_from3 false). Its constructor takes only the thirty
            // Cliente_ columns. Arguments are positional, so their order must stay the same as the
            // entity type's property order.
            builder.Append("            WHEN (NOT(T7._from1) AND NOT(T7._from3)) THEN [IPointModel.Cliente](T7.Cliente_IDCliente, T7.Cliente_Nombre, T7.Cliente_Email, T7.Cliente_Notas, T7.Cliente_NumeroRegistroImpositivo, T7.Cliente_EmpresaCliente, T7.Cliente_Suspendido, T7.Cliente_Telefono1, T7.Cliente_Telefono2, T7.Cliente_Fax, T7.Cliente_IDEmpresa, T7.Cliente_UsrCreacion, T7.Cliente_FechaCreacion, T7.Cliente_UsrModificacion, T7.Cliente_FechaModificacion, T7.Cliente_Dato1, T7.Cliente_Dato2, T7.Cliente_Dato3, T7.Cliente_Dato4, T7.Cliente_Dato5, T7.Cliente_Dato6, T7.Cliente_RowVersion, T7.Cliente_Borrado, T7.Cliente_IDCategoriaCliente, T7.Cliente_tCondicionIVA, T7.Cliente_IDSucursalCreacion, T7.Cliente_DatosEnvio, T7.Cliente_CondicionesFacturacion, T7.Cliente_tEstadoAvisos, T7.Cliente_LLamarCadaXDias)\r\n");
            // This test runs before any retail test, so a client with both a Cliente_Mayorista row
            // and a Cliente_Retail row becomes a ClienteMayorista. Its retail and Empleado columns
            // are then ignored. The fifteen extra arguments come from T2.
            builder.Append("            WHEN T7._from1 THEN [IPointModel.ClienteMayorista](T7.Cliente_IDCliente, T7.Cliente_Nombre, T7.Cliente_Email, T7.Cliente_Notas, T7.Cliente_NumeroRegistroImpositivo, T7.Cliente_EmpresaCliente, T7.Cliente_Suspendido, T7.Cliente_Telefono1, T7.Cliente_Telefono2, T7.Cliente_Fax, T7.Cliente_IDEmpresa, T7.Cliente_UsrCreacion, T7.Cliente_FechaCreacion, T7.Cliente_UsrModificacion, T7.Cliente_FechaModificacion, T7.Cliente_Dato1, T7.Cliente_Dato2, T7.Cliente_Dato3, T7.Cliente_Dato4, T7.Cliente_Dato5, T7.Cliente_Dato6, T7.Cliente_RowVersion, T7.Cliente_Borrado, T7.Cliente_IDCategoriaCliente, T7.Cliente_tCondicionIVA, T7.Cliente_IDSucursalCreacion, T7.Cliente_DatosEnvio, T7.Cliente_CondicionesFacturacion, T7.Cliente_tEstadoAvisos, T7.Cliente_LLamarCadaXDias, T7.ClienteMayorista_NroClienteContabilidad, T7.ClienteMayorista_Codigo, T7.ClienteMayorista_CantMaxMostrarStock, T7.ClienteMayorista_NombreUsuario, T7.ClienteMayorista_Password, T7.ClienteMayorista_IDDatosEmpresa, T7.ClienteMayorista_PrioridadEntrega, T7.ClienteMayorista_IDVendedor, T7.ClienteMayorista_IDTerminoPagoDefault, T7.ClienteMayorista_CreditoIDMoneda, T7.ClienteMayorista_CreditoValor, T7.ClienteMayorista_IDTipoDocDefault, T7.ClienteMayorista_IDMonedaFacturacionDefault, T7.ClienteMayorista_IDListaPrecio, T7.[ClienteMayorista.IDTipoDoc_RemitoDefault])\r\n");
            // ClienteRetail needs a Cliente_Retail row and neither an Empleado nor a
            // Cliente_Final_Retail row. For example, if _from1 is false, _from3 true, _from2 false
            // and _from4 false, this is the first WHEN that holds.
            builder.Append("            WHEN (T7._from3 AND NOT(T7._from2) AND NOT(T7._from4)) THEN [IPointModel.ClienteRetail](T7.Cliente_IDCliente, T7.Cliente_Nombre, T7.Cliente_Email, T7.Cliente_Notas, T7.Cliente_NumeroRegistroImpositivo, T7.Cliente_EmpresaCliente, T7.Cliente_Suspendido, T7.Cliente_Telefono1, T7.Cliente_Telefono2, T7.Cliente_Fax, T7.Cliente_IDEmpresa, T7.Cliente_UsrCreacion, T7.Cliente_FechaCreacion, T7.Cliente_UsrModificacion, T7.Cliente_FechaModificacion, T7.Cliente_Dato1, T7.Cliente_Dato2, T7.Cliente_Dato3, T7.Cliente_Dato4, T7.Cliente_Dato5, T7.Cliente_Dato6, T7.Cliente_RowVersion, T7.Cliente_Borrado, T7.Cliente_IDCategoriaCliente, T7.Cliente_tCondicionIVA, T7.Cliente_IDSucursalCreacion, T7.Cliente_DatosEnvio, T7.Cliente_CondicionesFacturacion, T7.Cliente_tEstadoAvisos, T7.Cliente_LLamarCadaXDias, T7.ClienteRetail_Apellido, T7.ClienteRetail_Celular, T7.ClienteRetail_Credito, T7.ClienteRetail_IDTipoDocIdentidad, T7.ClienteRetail_DocumentoIdentidad, T7.ClienteRetail_tEstadoCivil, T7.ClienteRetail_FechaNacimiento, T7.ClienteRetail_tSexo)\r\n");
            // Empleado is reached only once the retail test above has failed. Because Empleado
            // rows are joined through the Cliente_Retail rows, _from2 can be true only when _from3
            // is too. Its constructor takes the Cliente columns, then the ClienteRetail columns,
            // then its own nine.
            builder.Append("            WHEN T7._from2 THEN [IPointModel.Empleado](T7.Cliente_IDCliente, T7.Cliente_Nombre, T7.Cliente_Email, T7.Cliente_Notas, T7.Cliente_NumeroRegistroImpositivo, T7.Cliente_EmpresaCliente, T7.Cliente_Suspendido, T7.Cliente_Telefono1, T7.Cliente_Telefono2, T7.Cliente_Fax, T7.Cliente_IDEmpresa, T7.Cliente_UsrCreacion, T7.Cliente_FechaCreacion, T7.Cliente_UsrModificacion, T7.Cliente_FechaModificacion, T7.Cliente_Dato1, T7.Cliente_Dato2, T7.Cliente_Dato3, T7.Cliente_Dato4, T7.Cliente_Dato5, T7.Cliente_Dato6, T7.Cliente_RowVersion, T7.Cliente_Borrado, T7.Cliente_IDCategoriaCliente, T7.Cliente_tCondicionIVA, T7.Cliente_IDSucursalCreacion, T7.Cliente_DatosEnvio, T7.Cliente_CondicionesFacturacion, T7.Cliente_tEstadoAvisos, T7.Cliente_LLamarCadaXDias, T7.ClienteRetail_Apellido, T7.ClienteRetail_Celular, T7.ClienteRetail_Credito, T7.ClienteRetail_IDTipoDocIdentidad, T7.ClienteRetail_DocumentoIdentidad, T7.ClienteRetail_tEstadoCivil, T7.ClienteRetail_FechaNacimiento, T7.ClienteRetail_tSexo, T7.Empleado_NumeroEmpleado, T7.Empleado_EmpleadoHabilitado, T7.Empleado_LimiteMesMonto, T7.Empleado_LimiteMesUnidades, T7.Empleado_MontoRestanteMes, T7.Empleado_UnidadesRestantesMes, T7.Empleado_IDTipoEmpleado, T7.Empleado_FechaInicioTrabajo, T7.Empleado_FechaUltimoCambioPuesto)\r\n");
            // The ELSE covers the remaining case: _from1 false, _from3 true, _from2 false and
            // _from4 true. For example, client 5 with rows in Cliente, Cliente_Retail and
            // Cliente_Final_Retail only fails all four WHEN tests and becomes ClienteFinalRetail
            // with the retail column set.
            builder.Append("            ELSE [IPointModel.ClienteFinalRetail](T7.Cliente_IDCliente, T7.Cliente_Nombre, T7.Cliente_Email, T7.Cliente_Notas, T7.Cliente_NumeroRegistroImpositivo, T7.Cliente_EmpresaCliente, T7.Cliente_Suspendido, T7.Cliente_Telefono1, T7.Cliente_Telefono2, T7.Cliente_Fax, T7.Cliente_IDEmpresa, T7.Cliente_UsrCreacion, T7.Cliente_FechaCreacion, T7.Cliente_UsrModificacion, T7.Cliente_FechaModificacion, T7.Cliente_Dato1, T7.Cliente_Dato2, T7.Cliente_Dato3, T7.Cliente_Dato4, T7.Cliente_Dato5, T7.Cliente_Dato6, T7.Cliente_RowVersion, T7.Cliente_Borrado, T7.Cliente_IDCategoriaCliente, T7.Cliente_tCondicionIVA, T7.Cliente_IDSucursalCreacion, T7.Cliente_DatosEnvio, T7.Cliente_CondicionesFacturacion, T7.Cliente_tEstadoAvisos, T7.Cliente_LLamarCadaXDias, T7.ClienteRetail_Apellido, T7.ClienteRetail_Celular, T7.ClienteRetail_Credito, T7.ClienteRetail_IDTipoDocIdentidad, T7.ClienteRetail_DocumentoIdentidad, T7.ClienteRetail_tEstadoCivil, T7.ClienteRetail_FechaNacimiento, T7.ClienteRetail_tSexo)\r\n");
            builder.Append("        END\r\n");
            builder.Append("    FROM (\r\n");
            // Combines T1, T2 and T6 into the single row that the CASE reads. Each joined marker
            // is rewritten as "flag AND flag IS NOT NULL" because an unmatched left join leaves
            // the flag NULL. Then NULL AND (NULL IS NOT NULL) is NULL AND FALSE, which is FALSE,
            // so every marker the CASE tests is a plain true or false.
            builder.Append("        SELECT T1.Cliente_IDCliente, T1.Cliente_Nombre, T1.Cliente_Email, T1.Cliente_Notas, T1.Cliente_NumeroRegistroImpositivo, T1.Cliente_EmpresaCliente, T1.Cliente_Suspendido, T1.Cliente_Telefono1, T1.Cliente_Telefono2, T1.Cliente_Fax, T1.Cliente_IDEmpresa, T1.Cliente_UsrCreacion, T1.Cliente_FechaCreacion, T1.Cliente_UsrModificacion, T1.Cliente_FechaModificacion, T1.Cliente_Dato1, T1.Cliente_Dato2, T1.Cliente_Dato3, T1.Cliente_Dato4, T1.Cliente_Dato5, T1.Cliente_Dato6, T1.Cliente_RowVersion, T1.Cliente_Borrado, T1.Cliente_IDCategoriaCliente, T1.Cliente_tCondicionIVA, T1.Cliente_IDSucursalCreacion, T1.Cliente_DatosEnvio, T1.Cliente_CondicionesFacturacion, T1.Cliente_tEstadoAvisos, T1.Cliente_LLamarCadaXDias, T2.ClienteMayorista_NroClienteContabilidad, T2.ClienteMayorista_Codigo, T2.ClienteMayorista_CantMaxMostrarStock, T2.ClienteMayorista_NombreUsuario, T2.ClienteMayorista_Password, T2.ClienteMayorista_IDDatosEmpresa, T2.ClienteMayorista_PrioridadEntrega, T2.ClienteMayorista_IDVendedor, T2.ClienteMayorista_IDTerminoPagoDefault, T2.ClienteMayorista_CreditoIDMoneda, T2.ClienteMayorista_CreditoValor, T2.ClienteMayorista_IDTipoDocDefault, T2.ClienteMayorista_IDMonedaFacturacionDefault, T2.ClienteMayorista_IDListaPrecio, T2.[ClienteMayorista.IDTipoDoc_RemitoDefault], T6.ClienteRetail_Apellido, T6.ClienteRetail_Celular, T6.ClienteRetail_Credito, T6.ClienteRetail_IDTipoDocIdentidad, T6.ClienteRetail_DocumentoIdentidad, T6.ClienteRetail_tEstadoCivil, T6.ClienteRetail_FechaNacimiento, T6.ClienteRetail_tSexo, T6.Empleado_NumeroEmpleado, T6.Empleado_EmpleadoHabilitado, T6.Empleado_LimiteMesMonto, T6.Empleado_LimiteMesUnidades, T6.Empleado_MontoRestanteMes, T6.Empleado_UnidadesRestantesMes, T6.Empleado_IDTipoEmpleado, T6.Empleado_FechaInicioTrabajo, T6.Empleado_FechaUltimoCambioPuesto, T1._from0, (T2._from1 AND T2._from1 IS NOT NULL) AS _from1, (T6._from2 AND T6._from2 IS NOT NULL) AS _from2, (T6._from3 AND T6._from3 IS NOT NULL) AS _from3, (T6._from4 AND T6._from4 IS NOT NULL) AS _from4\r\n");
            builder.Append("        FROM  (\r\n");
            // T1 reads every Cliente row and renames each store column to a Cliente_-prefixed
            // alias. The WHEN constructors and the outer select refer to these aliases.
            builder.Append("            SELECT \r\n");
            builder.Append("                T.ID_Cliente AS Cliente_IDCliente, \r\n");
            builder.Append("                T.Nombre AS Cliente_Nombre, \r\n");
            builder.Append("                T.Email AS Cliente_Email, \r\n");
            builder.Append("                T.Notas AS Cliente_Notas, \r\n");
            builder.Append("                T.Numero_Registro_Impositivo AS Cliente_NumeroRegistroImpositivo, \r\n");
            builder.Append("                T.Cliente_Empresa AS Cliente_EmpresaCliente, \r\n");
            builder.Append("                T.Suspendido AS Cliente_Suspendido, \r\n");
            builder.Append("                T.Telefono1 AS Cliente_Telefono1, \r\n");
            builder.Append("                T.Telefono2 AS Cliente_Telefono2, \r\n");
            builder.Append("                T.Fax AS Cliente_Fax, \r\n");
            builder.Append("                T.ID_Empresa AS Cliente_IDEmpresa, \r\n");
            builder.Append("                T.Usr_Creacion AS Cliente_UsrCreacion, \r\n");
            builder.Append("                T.Fecha_Creacion AS Cliente_FechaCreacion, \r\n");
            builder.Append("                T.Usr_Modificacion AS Cliente_UsrModificacion, \r\n");
            builder.Append("                T.Fecha_Modificacion AS Cliente_FechaModificacion, \r\n");
            builder.Append("                T.Dato1 AS Cliente_Dato1, \r\n");
            builder.Append("                T.Dato2 AS Cliente_Dato2, \r\n");
            builder.Append("                T.Dato3 AS Cliente_Dato3, \r\n");
            builder.Append("                T.Dato4 AS Cliente_Dato4, \r\n");
            builder.Append("                T.Dato5 AS Cliente_Dato5, \r\n");
            builder.Append("                T.Dato6 AS Cliente_Dato6, \r\n");
            builder.Append("                T.Row_Version AS Cliente_RowVersion, \r\n");
            builder.Append("                T.Borrado AS Cliente_Borrado, \r\n");
            builder.Append("                T.ID_Categoria_Cliente AS Cliente_IDCategoriaCliente, \r\n");
            builder.Append("                T.Condicion_IVA AS Cliente_tCondicionIVA, \r\n");
            builder.Append("                T.ID_Sucursal_Creacion AS Cliente_IDSucursalCreacion, \r\n");
            builder.Append("                T.Datos_Envio AS Cliente_DatosEnvio, \r\n");
            builder.Append("                T.Condiciones_Facturacion AS Cliente_CondicionesFacturacion, \r\n");
            builder.Append("                T.Estado_Avisos AS Cliente_tEstadoAvisos, \r\n");
            builder.Append("                T.LLamarCadaXDias AS Cliente_LLamarCadaXDias, \r\n");
            // _from0 is the constant True for every Cliente row and is carried to T7 as it is.
            builder.Append("                True AS _from0\r\n");
            builder.Append("            FROM IPointModelStoreContainer.Cliente AS T) AS T1\r\n");
            // A left outer join keeps every Cliente row even with no Cliente_Mayorista row. The
            // missing side's columns, _from1 included, come back NULL. Each join returns one row
            // per match, so a repeated ID_Cliente in a joined table would repeat that client in
            // the result.
            builder.Append("            LEFT OUTER JOIN (\r\n");
            builder.Append("            SELECT \r\n");
            builder.Append("                T.ID_Cliente AS Cliente_IDCliente, \r\n");
            builder.Append("                T.Nro_Cliente_Contabilidad AS ClienteMayorista_NroClienteContabilidad, \r\n");
            builder.Append("                T.Codigo AS ClienteMayorista_Codigo, \r\n");
            builder.Append("                T.Cant_Max_Mostrar_Stock AS ClienteMayorista_CantMaxMostrarStock, \r\n");
            builder.Append("                T.Nombre_Usuario AS ClienteMayorista_NombreUsuario, \r\n");
            builder.Append("                T.Password AS ClienteMayorista_Password, \r\n");
            builder.Append("                T.ID_Datos_Empresa AS ClienteMayorista_IDDatosEmpresa, \r\n");
            builder.Append("                T.Prioridad_Entrega AS ClienteMayorista_PrioridadEntrega, \r\n");
            builder.Append("                T.ID_Vendedor AS ClienteMayorista_IDVendedor, \r\n");
            builder.Append("                T.ID_Termino_Pago_Default AS ClienteMayorista_IDTerminoPagoDefault, \r\n");
            builder.Append("                T.Credito_Moneda AS ClienteMayorista_CreditoIDMoneda, \r\n");
            builder.Append("                T.Credito_Valor AS ClienteMayorista_CreditoValor, \r\n");
            builder.Append("                T.ID_Tipo_Doc_Default AS ClienteMayorista_IDTipoDocDefault, \r\n");
            builder.Append("                T.ID_Moneda_Facturacion_Default AS ClienteMayorista_IDMonedaFacturacionDefault, \r\n");
            builder.Append("                T.ID_LISTA_PRECIO AS ClienteMayorista_IDListaPrecio, \r\n");
            // This alias contains a dot, so it is bracketed. The same bracketed name appears in
            // the outer select and in the ClienteMayorista constructor, and all three must match.
            builder.Append("                T.ID_TipoDoc_Remito_Default AS [ClienteMayorista.IDTipoDoc_RemitoDefault], \r\n");
            // _from1 is True on every Cliente_Mayorista row and NULL after the join when none
            // matched. That gap is what the outer select turns into false.
            builder.Append("                True AS _from1\r\n");
            builder.Append("            FROM IPointModelStoreContainer.Cliente_Mayorista AS T) AS T2\r\n");
            builder.Append("            ON T1.Cliente_IDCliente = T2.Cliente_IDCliente\r\n");
            // The retail branch is joined as one nested query, T6, before it meets T1.
            // Cliente_Final_Retail and Empleado are matched against Cliente_Retail IDs rather than
            // directly against Cliente.
            builder.Append("            LEFT OUTER JOIN (\r\n");
            // T3 is the left side inside T6, so T3._from3 is passed through without a null check,
            // since it is True on every T6 row. It can still become NULL once T6 is outer-joined
            // to T1, which is why the outer select checks it there.
            builder.Append("            SELECT T3.Cliente_IDCliente, T3.ClienteRetail_Apellido, T3.ClienteRetail_Celular, T3.ClienteRetail_Credito, T3.ClienteRetail_IDTipoDocIdentidad, T3.ClienteRetail_DocumentoIdentidad, T3.ClienteRetail_tEstadoCivil, T3.ClienteRetail_FechaNacimiento, T3.ClienteRetail_tSexo, T5.Empleado_NumeroEmpleado, T5.Empleado_EmpleadoHabilitado, T5.Empleado_LimiteMesMonto, T5.Empleado_LimiteMesUnidades, T5.Empleado_MontoRestanteMes, T5.Empleado_UnidadesRestantesMes, T5.Empleado_IDTipoEmpleado, T5.Empleado_FechaInicioTrabajo, T5.Empleado_FechaUltimoCambioPuesto, (T5._from2 AND T5._from2 IS NOT NULL) AS _from2, T3._from3, (T4._from4 AND T4._from4 IS NOT NULL) AS _from4\r\n");
            builder.Append("            FROM  (\r\n");
            builder.Append("                SELECT \r\n");
            builder.Append("                    T.ID_Cliente AS Cliente_IDCliente, \r\n");
            builder.Append("                    T.Apellido AS ClienteRetail_Apellido, \r\n");
            builder.Append("                    T.Celular AS ClienteRetail_Celular, \r\n");
            builder.Append("                    T.Credito AS ClienteRetail_Credito, \r\n");
            builder.Append("                    T.ID_Tipo_Doc_Identidad AS ClienteRetail_IDTipoDocIdentidad, \r\n");
            builder.Append("                    T.Documento_Identidad AS ClienteRetail_DocumentoIdentidad, \r\n");
            builder.Append("                    T.Estado_Civil AS ClienteRetail_tEstadoCivil, \r\n");
            builder.Append("                    T.Fecha_Nacimiento AS ClienteRetail_FechaNacimiento, \r\n");
            builder.Append("                    T.Sexo AS ClienteRetail_tSexo, \r\n");
            // _from3 marks that the client has a Cliente_Retail row.
            builder.Append("                    True AS _from3\r\n");
            builder.Append("                FROM IPointModelStoreContainer.Cliente_Retail AS T) AS T3\r\n");
            // T4 reads only the key and a marker from Cliente_Final_Retail. It serves purely as an
            // existence test that sets _from4, and it carries no data columns into the entity.
            builder.Append("                LEFT OUTER JOIN (\r\n");
            builder.Append("                SELECT \r\n");
            builder.Append("                    T.ID_Cliente AS Cliente_IDCliente, \r\n");
            builder.Append("                    True AS _from4\r\n");
            builder.Append("                FROM IPointModelStoreContainer.Cliente_Final_Retail AS T) AS T4\r\n");
            builder.Append("                ON T3.Cliente_IDCliente = T4.Cliente_IDCliente\r\n");
            // Empleado rows join on the Cliente_Retail ID (T3), not on Cliente. An Empleado row
            // whose client has no Cliente_Retail row therefore never reaches T7 and cannot set
            // _from2.
            builder.Append("                LEFT OUTER JOIN (\r\n");
            builder.Append("                SELECT \r\n");
            builder.Append("                    T.ID_Cliente AS Cliente_IDCliente, \r\n");
            builder.Append("                    T.Numero_Empleado AS Empleado_NumeroEmpleado, \r\n");
            builder.Append("                    T.Empleado_Habilitado AS Empleado_EmpleadoHabilitado, \r\n");
            builder.Append("                    T.Limite_Mes_Monto AS Empleado_LimiteMesMonto, \r\n");
            builder.Append("                    T.Limite_Mes_Unidades AS Empleado_LimiteMesUnidades, \r\n");
            builder.Append("                    T.Monto_Restante_Mes AS Empleado_MontoRestanteMes, \r\n");
            builder.Append("                    T.Unidades_Restantes_Mes AS Empleado_UnidadesRestantesMes, \r\n");
            builder.Append("                    T.ID_Tipo_Empleado AS Empleado_IDTipoEmpleado, \r\n");
            builder.Append("                    T.Fecha_Inicio_Trabajo AS Empleado_FechaInicioTrabajo, \r\n");
            builder.Append("                    T.Fecha_Ultimo_Cambio_Puesto AS Empleado_FechaUltimoCambioPuesto, \r\n");
            builder.Append("                    True AS _from2\r\n");
            builder.Append("                FROM IPointModelStoreContainer.Empleado AS T) AS T5\r\n");
            // After this join, T6 holds one row per Cliente_Retail row, with Empleado columns and
            // _from2 filled in where a match exists.
            builder.Append("                ON T3.Cliente_IDCliente = T5.Cliente_IDCliente) AS T6\r\n");
            // Attaches the retail branch to every Cliente row by ID. Clients without a
            // Cliente_Retail row get NULL for all T6 columns.
            builder.Append("            ON T1.Cliente_IDCliente = T6.Cliente_IDCliente\r\n");
            // The whole derived table is named T7, the alias the CASE branches read from. The text
            // ends without a line break.
            builder.Append("    ) AS T7");
            // The key must name the same entity set that the query's constructors build. The value
            // is the finished query text.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ClienteSet", builder.ToString());
        }

        /// <summary>
        /// Builds the ClienteSuspencionesSet view from the single table Cliente_Suspenciones, with
        /// no joins and no type choice.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView272()
        {
            // The inner select renames each store column to a ClienteSuspenciones_-prefixed alias.
            // The outer constructor then takes those aliases positionally, in the entity's
            // property order. Every row becomes exactly one ClienteSuspenciones entity. The _from0
            // column is computed in the inner select but not passed to the constructor.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ClienteSuspencionesSet", "\r\n    SELECT VALUE -- Constructing ClienteSuspencionesSet\r\n        [IPointModel.ClienteSuspenciones](T1.ClienteSuspenciones_IDClienteSuspenciones, T1.ClienteSuspenciones_Suspendido, T1.ClienteSuspenciones_Motivo, T1.ClienteSuspenciones_Responsable, T1.ClienteSuspenciones_IDCliente, T1.ClienteSuspenciones_VigenciaHasta, T1.ClienteSuspenciones_UsrCreacion, T1.ClienteSuspenciones_FechaCreacion, T1.ClienteSuspenciones_UsrModificacion, T1.ClienteSuspenciones_FechaModificacion, T1.ClienteSuspenciones_Dato1, T1.ClienteSuspenciones_Dato2, T1.ClienteSuspenciones_Dato3, T1.ClienteSuspenciones_Dato4, T1.ClienteSuspenciones_Dato5, T1.ClienteSuspenciones_Dato6, T1.ClienteSuspenciones_RowVersion, T1.ClienteSuspenciones_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Cliente_Suspenciones AS ClienteSuspenciones_IDClienteSuspenciones, \r\n            T.Suspendido AS ClienteSuspenciones_Suspendido, \r\n            T.Motivo AS ClienteSuspenciones_Motivo, \r\n            T.Responsable AS ClienteSuspenciones_Responsable, \r\n            T.ID_Cliente AS ClienteSuspenciones_IDCliente, \r\n            T.Vigencia_Hasta AS ClienteSuspenciones_VigenciaHasta, \r\n            T.Usr_Creacion AS ClienteSuspenciones_UsrCreacion, \r\n            T.Fecha_Creacion AS ClienteSuspenciones_FechaCreacion, \r\n            T.Usr_Modificacion AS ClienteSuspenciones_UsrModificacion, \r\n            T.Fecha_Modificacion AS ClienteSuspenciones_FechaModificacion, \r\n            T.Dato1 AS ClienteSuspenciones_Dato1, \r\n            T.Dato2 AS ClienteSuspenciones_Dato2, \r\n            T.Dato3 AS ClienteSuspenciones_Dato3, \r\n            T.Dato4 AS ClienteSuspenciones_Dato4, \r\n            T.Dato5 AS ClienteSuspenciones_Dato5, \r\n            T.Dato6 AS ClienteSuspenciones_Dato6, \r\n            T.Row_Version AS ClienteSuspenciones_RowVersion, \r\n            T.Borrado AS ClienteSuspenciones_Borrado, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Cliente_Suspenciones AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the CodigoBarraSet view from the single table Codigo_Barra, in the same
        /// projection pattern as the suspension view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView273()
        {
            // The sixteen columns are renamed with a CodigoBarra_ prefix and passed positionally
            // to the CodigoBarra constructor. Adding a column to the entity means adding it both
            // to the inner select and at the matching position in the constructor list.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.CodigoBarraSet", "\r\n    SELECT VALUE -- Constructing CodigoBarraSet\r\n        [IPointModel.CodigoBarra](T1.CodigoBarra_IDCodigoBarra, T1.CodigoBarra_CodigoBarras, T1.CodigoBarra_EsInterno, T1.CodigoBarra_IDSKUEmpresa, T1.CodigoBarra_IDProveedor, T1.CodigoBarra_UsrCreacion, T1.CodigoBarra_FechaCreacion, T1.CodigoBarra_UsrModificacion, T1.CodigoBarra_FechaModificacion, T1.CodigoBarra_Dato1, T1.CodigoBarra_Dato2, T1.CodigoBarra_Dato3, T1.CodigoBarra_Dato4, T1.CodigoBarra_Dato5, T1.CodigoBarra_Dato6, T1.CodigoBarra_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Codigo_Barra AS CodigoBarra_IDCodigoBarra, \r\n            T.Codigo_Barras AS CodigoBarra_CodigoBarras, \r\n            T.Es_Interno AS CodigoBarra_EsInterno, \r\n            T.ID_SKU_Empresa AS CodigoBarra_IDSKUEmpresa, \r\n            T.ID_Proveedor AS CodigoBarra_IDProveedor, \r\n            T.Usr_Creacion AS CodigoBarra_UsrCreacion, \r\n            T.Fecha_Creacion AS CodigoBarra_FechaCreacion, \r\n            T.Usr_Modificacion AS CodigoBarra_UsrModificacion, \r\n            T.Fecha_Modificacion AS CodigoBarra_FechaModificacion, \r\n            T.Dato1 AS CodigoBarra_Dato1, \r\n            T.Dato2 AS CodigoBarra_Dato2, \r\n            T.Dato3 AS CodigoBarra_Dato3, \r\n            T.Dato4 AS CodigoBarra_Dato4, \r\n            T.Dato5 AS CodigoBarra_Dato5, \r\n            T.Dato6 AS CodigoBarra_Dato6, \r\n            T.Row_Version AS CodigoBarra_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Codigo_Barra AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Builds the ConfiguracionCodBarrasSet view from the single table Config_Cod_Barras, one
        /// entity per row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView274()
        {
            // The store column IGNORAR_COD_CALIDAD_INICIAL is aliased to
            // ConfiguracionCodBarras_IgnorarCodCalidadInicial and passed as the constructor's last
            // argument. The other columns keep the same select-then-construct order, so both lists
            // must change together.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.ConfiguracionCodBarrasSet", "\r\n    SELECT VALUE -- Constructing ConfiguracionCodBarrasSet\r\n        [IPointModel.ConfiguracionCodBarras](T1.ConfiguracionCodBarras_IDConfigCodBarras, T1.ConfiguracionCodBarras_IDUnidadGestion, T1.ConfiguracionCodBarras_IDEmpresa, T1.ConfiguracionCodBarras_UsrCreacion, T1.ConfiguracionCodBarras_FechaCreacion, T1.ConfiguracionCodBarras_UsrModificacion, T1.ConfiguracionCodBarras_FechaModificacion, T1.ConfiguracionCodBarras_Dato1, T1.ConfiguracionCodBarras_Dato2, T1.ConfiguracionCodBarras_Dato3, T1.ConfiguracionCodBarras_Dato4, T1.ConfiguracionCodBarras_Dato5, T1.ConfiguracionCodBarras_Dato6, T1.ConfiguracionCodBarras_RowVersion, T1.ConfiguracionCodBarras_IgnorarCodCalidadInicial)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Config_Cod_Barras AS ConfiguracionCodBarras_IDConfigCodBarras, \r\n            T.ID_Unidad_Gestion AS ConfiguracionCodBarras_IDUnidadGestion, \r\n            T.ID_Empresa AS ConfiguracionCodBarras_IDEmpresa, \r\n            T.Usr_Creacion AS ConfiguracionCodBarras_UsrCreacion, \r\n            T.Fecha_Creacion AS ConfiguracionCodBarras_FechaCreacion, \r\n            T.Usr_Modificacion AS ConfiguracionCodBarras_UsrModificacion, \r\n            T.Fecha_Modificacion AS ConfiguracionCodBarras_FechaModificacion, \r\n            T.Dato1 AS ConfiguracionCodBarras_Dato1, \r\n            T.Dato2 AS ConfiguracionCodBarras_Dato2, \r\n            T.Dato3 AS ConfiguracionCodBarras_Dato3, \r\n            T.Dato4 AS ConfiguracionCodBarras_Dato4, \r\n            T.Dato5 AS ConfiguracionCodBarras_Dato5, \r\n            T.Dato6 AS ConfiguracionCodBarras_Dato6, \r\n            T.Row_Version AS ConfiguracionCodBarras_RowVersion, \r\n            T.IGNORAR_COD_CALIDAD_INICIAL AS ConfiguracionCodBarras_IgnorarCodCalidadInicial, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Config_Cod_Barras AS T\r\n    ) AS T1");
        }
    }
}
