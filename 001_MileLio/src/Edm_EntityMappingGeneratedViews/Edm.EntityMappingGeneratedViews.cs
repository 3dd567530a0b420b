/*
 * Supplies Entity Framework with precomputed mapping views. Each GetViewN method returns a pair:
 * the key names a store entity set in IPointModelStoreContainer, and the value is the Entity SQL
 * query that rebuilds that table's rows from the conceptual IPointEntities.DocumentoSet. The
 * Documento view reads every entity in the set and projects the columns that all documents share.
 * The Hoja_Ruta, Vale, Pedido and Factura views each filter the same set to one exact entity type
 * and read that type's own properties through TREAT. The methods share no state and each returns a
 * newly built string, so they can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Documento table. It has no WHERE clause, so every entity in
        /// DocumentoSet yields one Documento row, whatever its derived type; this is why a Factura
        /// or Vale also gets its common columns here. The inner SELECT exposes conceptual
        /// properties under store column aliases, and the outer SELECT VALUE passes those aliases
        /// to the store type constructor.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView40()
        {
            // The capacity given here only sets the buffer's starting size. The builder expands if
            // the text outgrows it, so editing the query never requires changing this number for
            // correctness.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2665);
            // The literal pieces are cut at arbitrary characters, even inside identifiers
            // (T1.[Documento.U followed by ltima_Reimpresion]). Make any edit on the joined text
            // and keep the pieces adjacent. The \r\n sequences and spaces are only whitespace
            // inside the query.
            builder.Append("\r\n    SELECT VALUE -- Constructing Documento\r\n        [IPointModel.Store.Documento](T");
            builder.Append("1.[Documento.ID_Documento], T1.[Documento.Fecha_Documento], T1.[Documento.U");
            builder.Append("ltima_Reimpresion], T1.[Documento.ID_Tipo_Documento], T1.[Documento.ID_Empr");
            builder.Append("esa], T1.[Documento.ID_Moneda], T1.[Documento.ID_Sucursal_Emision], T1.[Doc");
            builder.Append("umento.ID_Doc_Prox_Hoja], T1.[Documento.ID_ImpuestoIVA], T1.[Documento.ID_P");
            builder.Append("OS], T1.[Documento.Serie_Interna], T1.[Documento.Numero_Interno], T1.[Docume");
            builder.Append("nto.Fecha_Impresion], T1.[Documento.Usr_Creacion], T1.[Documento.Fecha_Creac");
            builder.Append("ion], T1.[Documento.Usr_Modificacion], T1.[Documento.Fecha_Modificacion], T1");
            // Aliases without a dot, such as Documento_Dato1, appear bare, while dotted aliases
            // such as [Documento.Row_Version] stay bracketed, because a bare dot would be read as
            // member access on T1.
            builder.Append(".[Documento.Row_Version], T1.Documento_Dato1, T1.Documento_Dato2, T1.Documen");
            builder.Append("to_Dato3, T1.Documento_Dato4, T1.Documento_Dato5, T1.Documento_Dato6, T1.Docum");
            builder.Append("ento_Borrado, T1.[Documento.Version_App], T1.Documento_Renumerando, T1.[Docum");
            // The constructor call closes here. Entity SQL matches type constructor arguments to
            // the type's properties by position, so inserting or reordering one argument shifts
            // every later column onto the wrong property.
            builder.Append("ento.Orden_Compra_Cliente], T1.[Documento.ACTIVE_FOR_REPLICATION])\r\n    FROM (\r\n ");
            // The inner query does the renaming: each property of T is published under the alias
            // the outer constructor reads. Renaming a property on either side means changing both
            // the alias here and its T1 reference above.
            builder.Append("       SELECT \r\n            T.IDDocumento AS [Documento.ID_Documento], \r\n       ");
            builder.Append("     T.FechaDocumento AS [Documento.Fecha_Documento], \r\n            T.Ultima");
            builder.Append("Reimpresion AS [Documento.Ultima_Reimpresion], \r\n            T.IDTipoDocumento AS");
            builder.Append(" [Documento.ID_Tipo_Documento], \r\n            T.IDEmpresa AS [Documento.ID_Empresa");
            builder.Append("], \r\n            T.IDMoneda AS [Documento.ID_Moneda], \r\n            T.IDSucursal");
            // Not every store column mirrors its property name. IDSucursal feeds
            // ID_Sucursal_Emision and IDProximaHoja feeds ID_Doc_Prox_Hoja, so the mapping cannot
            // be derived by inserting underscores.
            builder.Append(" AS [Documento.ID_Sucursal_Emision], \r\n            T.IDProximaHoja AS [Documento.");
            builder.Append("ID_Doc_Prox_Hoja], \r\n            T.IDImpuestoIVA AS [Documento.ID_ImpuestoIVA]");
            builder.Append(", \r\n            T.IDPOS AS [Documento.ID_POS], \r\n            T.SerieInterna AS ");
            builder.Append("[Documento.Serie_Interna], \r\n            T.NumeroInterno AS [Documento.Numero_Inte");
            builder.Append("rno], \r\n            T.FechaImpresion AS [Documento.Fecha_Impresion], \r\n   ");
            builder.Append("         T.UsrCreacion AS [Documento.Usr_Creacion], \r\n            T.FechaCre");
            builder.Append("acion AS [Documento.Fecha_Creacion], \r\n            T.UsrModificacion AS [Docum");
            builder.Append("ento.Usr_Modificacion], \r\n            T.FechaModificacion AS [Documento.Fech");
            builder.Append("a_Modificacion], \r\n            T.RowVersion AS [Documento.Row_Version], \r\n  ");
            builder.Append("          T.Dato1 AS Documento_Dato1, \r\n            T.Dato2 AS Documento_Dato");
            builder.Append("2, \r\n            T.Dato3 AS Documento_Dato3, \r\n            T.Dato4 AS Documento");
            builder.Append("_Dato4, \r\n            T.Dato5 AS Documento_Dato5, \r\n            T.Dato6 AS Doc");
            builder.Append("umento_Dato6, \r\n            T.Borrado AS Documento_Borrado, \r\n            T.Ver");
            builder.Append("sionApp AS [Documento.Version_App], \r\n            T.Renumerando AS Documento_Ren");
            builder.Append("umerando, \r\n            T.OrdenCompraCliente AS [Documento.Orden_Compra_Cliente]");
            builder.Append(", \r\n            T.ACTIVE_FOR_REPLICATION AS [Documento.ACTIVE_FOR_REPLICATION]");
            // The source is the whole conceptual set with no type test. The derived-table views
            // below narrow the same source with IS OF (ONLY ...).
            builder.Append(", \r\n            True AS _from0\r\n        FROM IPointEntities.DocumentoSet AS T");
            builder.Append("\r\n    ) AS T1");
            // The key is the store extent name this view is registered under. It has to match the
            // Documento entity set's name exactly for the view to apply to that table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Documento", builder.ToString());
        }
        /// <summary>
        /// Builds the Hoja_Ruta view as one literal because the text is short. Only entities whose
        /// exact type is HojaRuta contribute rows, since ONLY excludes types derived further from
        /// it. TREAT reinterprets T as HojaRuta so that its own properties can be read. IDDocumento
        /// is carried over as ID_Documento, the same key value the Documento view emits, and that
        /// shared value ties the two rows together.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView41()
        {
            // For example, a HojaRuta entity with IDDocumento 7 yields Documento row 7 from the
            // previous view and Hoja_Ruta row 7 here. A Vale entity fails the WHERE test and
            // yields no Hoja_Ruta row at all.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Hoja_Ruta", "\r\n    SELECT VALUE -- Constructing Hoja_Ruta\r\n        [IPointModel.Store.Hoja_Ruta](T1.[Hoja_Ruta.ID_Documento], T1.[Hoja_Ruta.Monto], T1.[Hoja_Ruta.Unidades], T1.[Hoja_Ruta.Observaciones], T1.[Hoja_Ruta.Cant_Cajas], T1.[Hoja_Ruta.ID_Transporte])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS [Hoja_Ruta.ID_Documento], \r\n            TREAT(T AS [IPointModel.HojaRuta]).Monto AS [Hoja_Ruta.Monto], \r\n            TREAT(T AS [IPointModel.HojaRuta]).Unidades AS [Hoja_Ruta.Unidades], \r\n            TREAT(T AS [IPointModel.HojaRuta]).Observaciones AS [Hoja_Ruta.Observaciones], \r\n            TREAT(T AS [IPointModel.HojaRuta]).CantCajas AS [Hoja_Ruta.Cant_Cajas], \r\n            TREAT(T AS [IPointModel.HojaRuta]).IDTransporte AS [Hoja_Ruta.ID_Transporte], \r\n            True AS _from0\r\n        FROM IPointEntities.DocumentoSet AS T\r\n        WHERE T IS OF (ONLY [IPointModel.HojaRuta])\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds the Vale view the same way, restricted to exact type Vale. MontoIVAInc is read
        /// into Vale_Monto, the second constructor argument, while MontoSinIVA feeds the separate
        /// [Vale.Monto_Sin_IVA] column. Keep the two amounts distinct when editing.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView42()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Vale", "\r\n    SELECT VALUE -- Constructing Vale\r\n        [IPointModel.Store.Vale](T1.[Vale.ID_Documento], T1.Vale_Monto, T1.Vale_Vencimiento, T1.Vale_Comentarios, T1.[Vale.Fecha_Uso], T1.[Vale.ID_Cliente], T1.[Vale.ID_Usuario_Cancelacion], T1.[Vale.Fecha_Cancelacion], T1.[Vale.Comentarios_Cancelacion], T1.[Vale.Monto_Sin_IVA], T1.[Vale.ID_Factura_Medio_Pago_Uso], T1.[Vale.Codigo_GiftCard])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS [Vale.ID_Documento], \r\n            TREAT(T AS [IPointModel.Vale]).MontoIVAInc AS Vale_Monto, \r\n            TREAT(T AS [IPointModel.Vale]).Vencimiento AS Vale_Vencimiento, \r\n            TREAT(T AS [IPointModel.Vale]).Comentarios AS Vale_Comentarios, \r\n            TREAT(T AS [IPointModel.Vale]).FechaUso AS [Vale.Fecha_Uso], \r\n            TREAT(T AS [IPointModel.Vale]).IDCliente AS [Vale.ID_Cliente], \r\n            TREAT(T AS [IPointModel.Vale]).IDUsuarioCancelacion AS [Vale.ID_Usuario_Cancelacion], \r\n            TREAT(T AS [IPointModel.Vale]).FechaCancelacion AS [Vale.Fecha_Cancelacion], \r\n            TREAT(T AS [IPointModel.Vale]).ComentariosCancelacion AS [Vale.Comentarios_Cancelacion], \r\n            TREAT(T AS [IPointModel.Vale]).MontoSinIVA AS [Vale.Monto_Sin_IVA], \r\n            TREAT(T AS [IPointModel.Vale]).IDFacturaMedioPagoUso AS [Vale.ID_Factura_Medio_Pago_Uso], \r\n            TREAT(T AS [IPointModel.Vale]).CodigoGiftCard AS [Vale.Codigo_GiftCard], \r\n            True AS _from0\r\n        FROM IPointEntities.DocumentoSet AS T\r\n        WHERE T IS OF (ONLY [IPointModel.Vale])\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds the Pedido view, restricted to exact type Pedido. Here the key alias is
        /// [Pedido.ID_Pedido], yet it still comes from IDDocumento, so a Pedido row shares its id
        /// with the matching Documento row even though the store key column has a different name.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView43()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2435);
            // The constructor argument list runs from ID_Pedido to ID_Usuario_Picking. Each T1
            // reference needs a same-named alias in the inner SELECT, or the query refers to a
            // column that does not exist.
            builder.Append("\r\n    SELECT VALUE -- Constructing Pedido\r\n        [IPointModel.Store.Pedido](T1.");
            builder.Append("[Pedido.ID_Pedido], T1.Pedido_Descripcion, T1.Pedido_Estado, T1.[Pedido.Fec");
            builder.Append("ha_Pedido], T1.[Pedido.ID_Sucursal_Origen], T1.[Pedido.ID_Sucursal_Destino],");
            builder.Append(" T1.[Pedido.Fecha_limite], T1.Pedido_Prioridad, T1.[Pedido.ID_Cliente], T1.");
            builder.Append("[Pedido.ID_Vendedor], T1.[Pedido.ID_Direccion_Envio], T1.[Pedido.ID_Proveedo");
            builder.Append("r], T1.[Pedido.Mail_Notificaciones], T1.[Pedido.Creado_En_Destino], T1.[Pedid");
            builder.Append("o.ID_Temporada], T1.[Pedido.Nro_Pedido_Externo], T1.[Pedido.ID_Deposito_Orig");
            builder.Append("en], T1.[Pedido.ID_Deposito_Destino], T1.[Pedido.ID_Usuario_Picking])\r\n    FRO");
            builder.Append("M (\r\n        SELECT \r\n            T.IDDocumento AS [Pedido.ID_Pedido], \r\n     ");
            builder.Append("       TREAT(T AS [IPointModel.Pedido]).Descripcion AS Pedido_Descripcion, ");
            // The properties tEstado and tPrioridad feed Pedido_Estado and Pedido_Prioridad. The
            // leading t appears only in the conceptual property names, not in the aliases.
            builder.Append("\r\n            TREAT(T AS [IPointModel.Pedido]).tEstado AS Pedido_Estado, \r\n ");
            builder.Append("           TREAT(T AS [IPointModel.Pedido]).FechaPedido AS [Pedido.Fecha_Ped");
            builder.Append("ido], \r\n            TREAT(T AS [IPointModel.Pedido]).IDSucursalOrigen AS [P");
            builder.Append("edido.ID_Sucursal_Origen], \r\n            TREAT(T AS [IPointModel.Pedido]).IDS");
            builder.Append("ucursalDestino AS [Pedido.ID_Sucursal_Destino], \r\n            TREAT(T AS [IPo");
            builder.Append("intModel.Pedido]).Fechalimite AS [Pedido.Fecha_limite], \r\n            TREAT");
            builder.Append("(T AS [IPointModel.Pedido]).tPrioridad AS Pedido_Prioridad, \r\n            TRE");
            builder.Append("AT(T AS [IPointModel.Pedido]).IDCliente AS [Pedido.ID_Cliente], \r\n            ");
            // IDVendedorMayorista is stored as ID_Vendedor and IDDireccion as ID_Direccion_Envio.
            // These renamings are recorded only in this text, so searching by store column name
            // will not find the property.
            builder.Append("TREAT(T AS [IPointModel.Pedido]).IDVendedorMayorista AS [Pedido.ID_Vendedor],");
            builder.Append(" \r\n            TREAT(T AS [IPointModel.Pedido]).IDDireccion AS [Pedido.ID_Di");
            builder.Append("reccion_Envio], \r\n            TREAT(T AS [IPointModel.Pedido]).IDProveedor AS");
            builder.Append(" [Pedido.ID_Proveedor], \r\n            TREAT(T AS [IPointModel.Pedido]).MailN");
            builder.Append("otificaciones AS [Pedido.Mail_Notificaciones], \r\n            TREAT(T AS [IPoi");
            builder.Append("ntModel.Pedido]).CreadoEnDestino AS [Pedido.Creado_En_Destino], \r\n            ");
            builder.Append("TREAT(T AS [IPointModel.Pedido]).IDTemporada AS [Pedido.ID_Temporada], \r\n      ");
            builder.Append("      TREAT(T AS [IPointModel.Pedido]).NroPedidoExterno AS [Pedido.Nro_Pedido_E");
            builder.Append("xterno], \r\n            TREAT(T AS [IPointModel.Pedido]).IDDepositoOrigen AS");
            builder.Append(" [Pedido.ID_Deposito_Origen], \r\n            TREAT(T AS [IPointModel.Pedido]).ID");
            builder.Append("DepositoDestino AS [Pedido.ID_Deposito_Destino], \r\n            TREAT(T AS [I");
            builder.Append("PointModel.Pedido]).IDUsuarioPicking AS [Pedido.ID_Usuario_Picking], \r\n       ");
            // The type test closes the inner query, so each TREAT above reads only rows already
            // known to be Pedido rather than producing nulls for other document types.
            builder.Append("     True AS _from0\r\n        FROM IPointEntities.DocumentoSet AS T\r\n        WH");
            builder.Append("ERE T IS OF (ONLY [IPointModel.Pedido])\r\n    ) AS T1");
            // The key is the store extent name for the Pedido table and must match that entity
            // set's name exactly.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Pedido", builder.ToString());
        }
        /// <summary>
        /// Builds the largest view, for Factura, restricted to exact type Factura. It has the same
        /// shape as the other derived views. IDDocumento becomes the shared key, and each Factura
        /// property is read through TREAT under the alias the constructor expects, in the
        /// constructor's argument order.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView44()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(8186);
            // The argument list spans many Append calls. Adding or removing a Factura column means
            // changing both this list and the inner SELECT at matching positions, because the
            // constructor binds by position and the outer query binds by alias.
            builder.Append("\r\n    SELECT VALUE -- Constructing Factura\r\n        [IPointModel.Store.Factura](T");
            builder.Append("1.[Factura.ID_Documento], T1.[Factura.ID_Sucursal_Factura], T1.Factura_Mont");
            builder.Append("o, T1.[Factura.Total_Impuestos], T1.[Factura.Total_Descuentos], T1.[Factura");
            builder.Append(".Total_Descuentos_Sin_Iva], T1.[Factura.Total_Final_Iva_Incl], T1.Factura_Re");
            builder.Append("dondeo, T1.Factura_Recargo, T1.Factura_Descuento, T1.[Factura.Dto_Promo_Reg");
            builder.Append("las], T1.[Factura.Ptaje_Dto_Total], T1.Factura_Extornada, T1.[Factura.Ingres");
            builder.Append("o_Manual], T1.[Factura.Num_Reg_Impositivo], T1.[Factura.Empresa_Cliente], T1");
            builder.Append(".Factura_Mensaje, T1.Factura_Observaciones, T1.Factura_Suspendida, T1.[Factur");
            // Aliases such as [Factura.Cometarios_Pendiente] and [Factura.Teimpo_Operativo] are
            // spelled identically here and in the inner SELECT, so edit each pair together to keep
            // them in step.
            builder.Append("a.Cometarios_Pendiente], T1.[Factura.Teimpo_Operativo], T1.Factura_Tipo, T1.[");
            builder.Append("Factura.Fecha_Vencimiento], T1.[Factura.ID_Usuario_Cajero], T1.[Factura.ID_Usua");
            builder.Append("rio_Vendedor], T1.[Factura.ID_Envio_Venta], T1.[Factura.ID_Cliente], T1.[Fact");
            builder.Append("ura.ID_Pedido], T1.[Factura.ID_Lista_Precio], T1.[Factura.ID_Vale], T1.[Factura");
            builder.Append(".ID_Vale_AutoGen], T1.[Factura.ID_Fidelizacion_Cliente], T1.[Factura.ID_Factura");
            builder.Append("_Anulacion], T1.[Factura.Valor_Cotizacion], T1.[Factura.ID_ARQUEO_APERTURA], T");
            builder.Append("1.[Factura.Total_Neto_Sin_IVA], T1.Factura_Direccion, T1.[Factura.Serie_Factur");
            builder.Append("a_Anulacion], T1.[Factura.Numero_Factura_Anulacion], T1.[Factura.Total_Dto_Usua");
            builder.Append("rio_SIN_IVA], T1.[Factura.Total_Dto_Promo_Financieras_IVA_INC], T1.[Factura.To");
            builder.Append("tal_Dto_Promo_Reglas_SIN_IVA], T1.[Factura.Total_Dto_Promo_Reglas_IVA_inc], T1");
            builder.Append(".[Factura.Factor_Puntos_Generados], T1.[Factura.Comision_Vendedor], T1.[Factur");
            builder.Append("a.Comision_Vendedor_Color], T1.[Factura.ID_Usr_Dto_Auditado], T1.[Factura.Codi");
            builder.Append("go_Descuento], T1.[Factura.ACTIVE_FOR_REPLICATION], T1.[Factura.ID_Tipo_Emplead");
            builder.Append("o_Vendedor], T1.[Factura.ID_Recalculo_Comision], T1.[Factura.Importe_Pendiente]");
            builder.Append(", T1.[Factura.MOTIVO_NO_REGISTRO_CLIENTE], T1.[Factura.EXPO_MOD_VTA], T1.[Factur");
            builder.Append("a.EXPO_VIA_TRANSPORTE], T1.[Factura.EXPO_CLAUSULA_VTA], T1.[Factura.Cotizacion_");
            builder.Append("USD], T1.[Factura.Total_Dto_Puntos_IVA_INC], T1.[Factura.ID_Sucursal_Venta], T");
            builder.Append("1.[Factura.ID_CANAL_VENTA], T1.[Factura.Intervencion_Interfaz], T1.[Factura.PERIO");
            builder.Append("DO_FACTURACION])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS ");
            builder.Append("[Factura.ID_Documento], \r\n            TREAT(T AS [IPointModel.Factura]).IDSucurs");
            builder.Append("alFactura AS [Factura.ID_Sucursal_Factura], \r\n            TREAT(T AS [IPointModel.Fa");
            builder.Append("ctura]).Monto AS Factura_Monto, \r\n            TREAT(T AS [IPointModel.Factura]).");
            builder.Append("TotalImpuestos AS [Factura.Total_Impuestos], \r\n            TREAT(T AS [IPointMo");
            builder.Append("del.Factura]).TotalDescuentos AS [Factura.Total_Descuentos], \r\n            TREA");
            builder.Append("T(T AS [IPointModel.Factura]).TotalDescuentosSinIVA AS [Factura.Total_Descuentos_");
            builder.Append("Sin_Iva], \r\n            TREAT(T AS [IPointModel.Factura]).TotalFinalIVAIncl AS ");
            builder.Append("[Factura.Total_Final_Iva_Incl], \r\n            TREAT(T AS [IPointModel.Factura]).Red");
            builder.Append("ondeo AS Factura_Redondeo, \r\n            TREAT(T AS [IPointModel.Factura]).Recargo");
            builder.Append(" AS Factura_Recargo, \r\n            TREAT(T AS [IPointModel.Factura]).Descuento");
            builder.Append(" AS Factura_Descuento, \r\n            TREAT(T AS [IPointModel.Factura]).Descuento");
            builder.Append("PromoReglas AS [Factura.Dto_Promo_Reglas], \r\n            TREAT(T AS [IPointModel");
            builder.Append(".Factura]).DescuentoTotalPorcentaje AS [Factura.Ptaje_Dto_Total], \r\n            TR");
            builder.Append("EAT(T AS [IPointModel.Factura]).Extornada AS Factura_Extornada, \r\n            TRE");
            builder.Append("AT(T AS [IPointModel.Factura]).IngresoManual AS [Factura.Ingreso_Manual], \r\n    ");
            builder.Append("        TREAT(T AS [IPointModel.Factura]).NumRegImpositivo AS [Factura.Num_Reg");
            builder.Append("_Impositivo], \r\n            TREAT(T AS [IPointModel.Factura]).EmpresaCliente AS ");
            builder.Append("[Factura.Empresa_Cliente], \r\n            TREAT(T AS [IPointModel.Factura]).Mensaje");
            builder.Append(" AS Factura_Mensaje, \r\n            TREAT(T AS [IPointModel.Factura]).Observacione");
            builder.Append("s AS Factura_Observaciones, \r\n            TREAT(T AS [IPointModel.Factura]).Suspendi");
            builder.Append("da AS Factura_Suspendida, \r\n            TREAT(T AS [IPointModel.Factura]).Cometario");
            builder.Append("sPendiente AS [Factura.Cometarios_Pendiente], \r\n            TREAT(T AS [IPointModel.");
            builder.Append("Factura]).TeimpoOperativo AS [Factura.Teimpo_Operativo], \r\n            TREAT(T AS ");
            builder.Append("[IPointModel.Factura]).tTipo AS Factura_Tipo, \r\n            TREAT(T AS [IPointModel.");
            builder.Append("Factura]).FechaVencimiento AS [Factura.Fecha_Vencimiento], \r\n            TREAT(T AS ");
            // IDCajero and IDVendedor become ID_Usuario_Cajero and ID_Usuario_Vendedor, so the
            // store names carry a qualifier that the conceptual properties lack.
            builder.Append("[IPointModel.Factura]).IDCajero AS [Factura.ID_Usuario_Cajero], \r\n            TREAT(T ");
            builder.Append("AS [IPointModel.Factura]).IDVendedor AS [Factura.ID_Usuario_Vendedor], \r\n            TR");
            builder.Append("EAT(T AS [IPointModel.Factura]).IDEnvioVenta AS [Factura.ID_Envio_Venta], \r\n            ");
            builder.Append("TREAT(T AS [IPointModel.Factura]).IDCliente AS [Factura.ID_Cliente], \r\n            TREAT(T");
            builder.Append(" AS [IPointModel.Factura]).IDPedido AS [Factura.ID_Pedido], \r\n            TREAT(T AS [IPo");
            builder.Append("intModel.Factura]).IDListaPrecio AS [Factura.ID_Lista_Precio], \r\n            TREAT(T A");
            // IDValeVendido feeds ID_Vale and IDValeAutoGenerado feeds ID_Vale_AutoGen, so a
            // Factura's two vale references land in separate store columns.
            builder.Append("S [IPointModel.Factura]).IDValeVendido AS [Factura.ID_Vale], \r\n            TREAT(T AS ");
            builder.Append("[IPointModel.Factura]).IDValeAutoGenerado AS [Factura.ID_Vale_AutoGen], \r\n            TREAT");
            builder.Append("(T AS [IPointModel.Factura]).IDFidelizacionCliente AS [Factura.ID_Fidelizacion_Cliente");
            builder.Append("], \r\n            TREAT(T AS [IPointModel.Factura]).IDFacturaAnulacion AS [Factura.");
            builder.Append("ID_Factura_Anulacion], \r\n            TREAT(T AS [IPointModel.Factura]).ValorCotizacion");
            builder.Append(" AS [Factura.Valor_Cotizacion], \r\n            TREAT(T AS [IPointModel.Factura]).IDAr");
            builder.Append("queoApertura AS [Factura.ID_ARQUEO_APERTURA], \r\n            TREAT(T AS [IPointModel.");
            // TotalNeto is written to Total_Neto_Sin_IVA. The added qualifier exists only in the
            // store name, the same pattern as several discount totals below.
            builder.Append("Factura]).TotalNeto AS [Factura.Total_Neto_Sin_IVA], \r\n            TREAT(T AS [IP");
            builder.Append("ointModel.Factura]).Direccion AS Factura_Direccion, \r\n            TREAT(T AS [IPoin");
            builder.Append("tModel.Factura]).SerieFacturaAnulacion AS [Factura.Serie_Factura_Anulacion], \r\n   ");
            builder.Append("         TREAT(T AS [IPointModel.Factura]).NumeroFacturaAnulacion AS [Factura.Num");
            builder.Append("ero_Factura_Anulacion], \r\n            TREAT(T AS [IPointModel.Factura]).DescuentoT");
            builder.Append("otalUsuarioSinIVA AS [Factura.Total_Dto_Usuario_SIN_IVA], \r\n            TREAT(T AS [IP");
            builder.Append("ointModel.Factura]).DescuentoTotalPromoFinancierasIVAInc AS [Factura.Total_Dto_Prom");
            builder.Append("o_Financieras_IVA_INC], \r\n            TREAT(T AS [IPointModel.Factura]).Descuen");
            builder.Append("toTotalPromoReglasSinIVA AS [Factura.Total_Dto_Promo_Reglas_SIN_IVA], \r\n            T");
            builder.Append("REAT(T AS [IPointModel.Factura]).DescuentoTotalPromoReglasIVAInc AS [Factura.Total_D");
            builder.Append("to_Promo_Reglas_IVA_inc], \r\n            TREAT(T AS [IPointModel.Factura]).FactorPunt");
            builder.Append("osGeneradosPromociones AS [Factura.Factor_Puntos_Generados], \r\n            TREAT(T AS");
            builder.Append(" [IPointModel.Factura]).ComisionVendedor AS [Factura.Comision_Vendedor], \r\n            T");
            builder.Append("REAT(T AS [IPointModel.Factura]).ComisionVendedorColor AS [Factura.Comision_Vendedor_C");
            builder.Append("olor], \r\n            TREAT(T AS [IPointModel.Factura]).IDUsuarioDtoAuditado AS [Fac");
            builder.Append("tura.ID_Usr_Dto_Auditado], \r\n            TREAT(T AS [IPointModel.Factura]).Codigo");
            builder.Append("Descuento AS [Factura.Codigo_Descuento], \r\n            TREAT(T AS [IPointModel.Fac");
            builder.Append("tura]).ActiveForReplication AS [Factura.ACTIVE_FOR_REPLICATION], \r\n            TREAT");
            builder.Append("(T AS [IPointModel.Factura]).IDTipoEmpleadoVendedor AS [Factura.ID_Tipo_Empleado_Ven");
            builder.Append("dedor], \r\n            TREAT(T AS [IPointModel.Factura]).IDRecalculoComision A");
            builder.Append("S [Factura.ID_Recalculo_Comision], \r\n            TREAT(T AS [IPointModel.Factura]).");
            builder.Append("ImportePendiente AS [Factura.Importe_Pendiente], \r\n            TREAT(T AS [IPointMo");
            builder.Append("del.Factura]).tMotivoNoRegistroCliente AS [Factura.MOTIVO_NO_REGISTRO_CLIENTE], ");
            builder.Append("\r\n            TREAT(T AS [IPointModel.Factura]).ExpoModoVenta AS [Factura.EXPO_MOD");
            builder.Append("_VTA], \r\n            TREAT(T AS [IPointModel.Factura]).ExpoViaTransporte AS [Factura.");
            builder.Append("EXPO_VIA_TRANSPORTE], \r\n            TREAT(T AS [IPointModel.Factura]).ExpoClausulaVen");
            builder.Append("ta AS [Factura.EXPO_CLAUSULA_VTA], \r\n            TREAT(T AS [IPointModel.Factura]).Cotiza");
            builder.Append("cionUSD AS [Factura.Cotizacion_USD], \r\n            TREAT(T AS [IPointModel.Factura]).De");
            builder.Append("scuentoTotalPuntosIVAInc AS [Factura.Total_Dto_Puntos_IVA_INC], \r\n            TREAT(T AS");
            builder.Append(" [IPointModel.Factura]).IDSucursalVenta AS [Factura.ID_Sucursal_Venta], \r\n            TR");
            builder.Append("EAT(T AS [IPointModel.Factura]).IDCanalVenta AS [Factura.ID_CANAL_VENTA], \r\n            TREAT");
            builder.Append("(T AS [IPointModel.Factura]).IntervencionInterfaz AS [Factura.Intervencion_Interfaz], \r\n         ");
            builder.Append("   TREAT(T AS [IPointModel.Factura]).PeriodoFacturacion AS [Factura.PERIODO_FACTURACION], \r\n   ");
            // As in the other derived views, ONLY means an entity whose type derives from Factura
            // would not produce a row through this view.
            builder.Append("         True AS _from0\r\n        FROM IPointEntities.DocumentoSet AS T\r\n        WHERE T IS OF (ONL");
            builder.Append("Y [IPointModel.Factura])\r\n    ) AS T1");
            // The key is the store extent name for the Factura table and must match that entity
            // set's name exactly.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Factura", builder.ToString());
        }
    }
}
