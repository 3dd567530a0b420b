/*
 * Maps eight entity sets of the IPointEntities container, from FacturaLineaSet to
 * GadgetUsuarioSet, to tables of IPointModelStoreContainer as Entity SQL view text, for a partial
 * class deriving from System.Data.Mapping.EntityViewContainer. Each private GetViewNNN method
 * takes no input and shares no state with the others. Each returns a pair whose key is the
 * qualified entity set name and whose value is a query with the same two-level shape. The inner
 * SELECT reads one table with no filter and gives each column an alias of the form
 * Entity_Property. The outer SELECT VALUE passes those aliases in order to the IPointModel entity
 * type constructor, so each table row yields one entity. None of the methods calls another, so
 * call order does not matter, and each call returns the full pair anew.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        #region ESQL View Cache
        /// <summary>
        /// Builds the view for FacturaLineaSet from the Factura_Linea table. Because the query has
        /// no WHERE clause, every row of that table becomes one IPointModel.FacturaLinea entity.
        /// The text is assembled piece by piece in a StringBuilder, and the pair is returned only
        /// after the last piece is appended.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView304()
        {
            // The capacity of 3219 only sizes the first buffer. If the appended text turns out
            // longer the builder grows, and if shorter the spare room is left unused, so ToString
            // returns the same query either way.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3219);
            // In Entity SQL a "--" comment runs to the end of the line. The \r\n right after
            // "Constructing FacturaLineaSet" is what ends it; without that break the type
            // constructor and the rest of the query would become part of the comment.
            builder.Append("\r\n    SELECT VALUE -- Constructing FacturaLineaSet\r\n        [IPointModel.Factura");
            // The pieces are cut at fixed widths, not at token boundaries. For example,
            // "IPointModel.Factura" from the previous piece and "Linea](" here join into
            // "IPointModel.FacturaLinea](". Only the joined text matters, so an edit must keep
            // that result intact, wherever the cut falls.
            builder.Append("Linea](T1.FacturaLinea_IDFacturaLinea, T1.FacturaLinea_IDFacura, T1.FacturaLinea");
            builder.Append("_IDFacturaOrigenVenta, T1.FacturaLinea_IDSKUEmpresa, T1.FacturaLinea_Cantidad, T");
            builder.Append("1.FacturaLinea_Descuento, T1.FacturaLinea_PrecioUnitario, T1.FacturaLinea_Impues");
            builder.Append("to, T1.FacturaLinea_Comentario, T1.FacturaLinea_TextoLinea, T1.FacturaLinea_Tota");
            builder.Append("lLinea, T1.FacturaLinea_IDUnidadVenta, T1.FacturaLinea_PrecioManual, T1.FacturaL");
            builder.Append("inea_UsrCreacion, T1.FacturaLinea_FechaCreacion, T1.FacturaLinea_UsrModificacion");
            builder.Append(", T1.FacturaLinea_FechaModificacion, T1.FacturaLinea_Dato1, T1.FacturaLinea_Dato");
            builder.Append("2, T1.FacturaLinea_Dato3, T1.FacturaLinea_Dato4, T1.FacturaLinea_Dato5, T1.Factu");
            builder.Append("raLinea_Dato6, T1.FacturaLinea_RowVersion, T1.FacturaLinea_EsSaldo, T1.FacturaLi");
            builder.Append("nea_CostoSKU, T1.FacturaLinea_PrecioUnitarioLista, T1.FacturaLinea_IDImpuestoIVA");
            builder.Append(", T1.FacturaLinea_DescuentoPromoReglas, T1.FacturaLinea_FactorPuntosGeneradosPro");
            builder.Append("mociones, T1.FacturaLinea_ProductoPropiedades, T1.FacturaLinea_StockActual, T1.F");
            // The ")" before FROM closes the constructor argument list. The "(" after FROM opens
            // the inner SELECT, which ends at ") AS T1" and is the source of every T1 column named
            // above.
            builder.Append("acturaLinea_TextoLote, T1.FacturaLinea_CodigoEscaneado)\r\n    FROM (\r\n        SEL");
            // Each line of the inner SELECT pairs a store column on the left with an alias on the
            // right, and the outer list reads only the aliases. Here T.ID_Factura_Linea becomes
            // FacturaLinea_IDFacturaLinea, the first constructor argument.
            builder.Append("ECT \r\n            T.ID_Factura_Linea AS FacturaLinea_IDFacturaLinea, \r\n         ");
            // The store column ID_Facura and the alias FacturaLinea_IDFacura are spelled as they
            // are. The alias is the only thing tying the column to its constructor slot, so
            // renaming one side requires the matching change on the other.
            builder.Append("   T.ID_Facura AS FacturaLinea_IDFacura, \r\n            T.ID_Factura_Vta_Org AS F");
            builder.Append("acturaLinea_IDFacturaOrigenVenta, \r\n            T.ID_SKU_Empresa AS FacturaLinea");
            builder.Append("_IDSKUEmpresa, \r\n            T.Cantidad AS FacturaLinea_Cantidad, \r\n            ");
            builder.Append("T.Descuento AS FacturaLinea_Descuento, \r\n            T.Precio_Unitario AS Factur");
            builder.Append("aLinea_PrecioUnitario, \r\n            T.Impuesto AS FacturaLinea_Impuesto, \r\n    ");
            builder.Append("        T.Comentario AS FacturaLinea_Comentario, \r\n            T.Texto_Linea AS ");
            builder.Append("FacturaLinea_TextoLinea, \r\n            T.Total_Linea AS FacturaLinea_TotalLinea,");
            builder.Append(" \r\n            T.ID_Unidad_Venta AS FacturaLinea_IDUnidadVenta, \r\n            T.");
            builder.Append("Precio_Manual AS FacturaLinea_PrecioManual, \r\n            T.Usr_Creacion AS Fact");
            builder.Append("uraLinea_UsrCreacion, \r\n            T.Fecha_Creacion AS FacturaLinea_FechaCreaci");
            builder.Append("on, \r\n            T.Usr_Modificacion AS FacturaLinea_UsrModificacion, \r\n        ");
            builder.Append("    T.Fecha_Modificacion AS FacturaLinea_FechaModificacion, \r\n            T.Dato");
            builder.Append("1 AS FacturaLinea_Dato1, \r\n            T.Dato2 AS FacturaLinea_Dato2, \r\n        ");
            builder.Append("    T.Dato3 AS FacturaLinea_Dato3, \r\n            T.Dato4 AS FacturaLinea_Dato4, ");
            builder.Append("\r\n            T.Dato5 AS FacturaLinea_Dato5, \r\n            T.Dato6 AS FacturaLin");
            builder.Append("ea_Dato6, \r\n            T.Row_Version AS FacturaLinea_RowVersion, \r\n            ");
            builder.Append("T.Es_Saldo AS FacturaLinea_EsSaldo, \r\n            T.Costo_SKU AS FacturaLinea_Co");
            builder.Append("stoSKU, \r\n            T.Precio_Unitario_Lista AS FacturaLinea_PrecioUnitarioList");
            builder.Append("a, \r\n            T.ID_IMPUESTO_IVA AS FacturaLinea_IDImpuestoIVA, \r\n            ");
            // Store and model names do not have to match. Dto_Promo_Reglas feeds
            // DescuentoPromoReglas, and on the next line Factor_Puntos_Generados feeds
            // FactorPuntosGeneradosPromociones.
            builder.Append("T.Dto_Promo_Reglas AS FacturaLinea_DescuentoPromoReglas, \r\n            T.Factor_");
            builder.Append("Puntos_Generados AS FacturaLinea_FactorPuntosGeneradosPromociones, \r\n           ");
            builder.Append(" T.Producto_Propiedades AS FacturaLinea_ProductoPropiedades, \r\n            T.Sto");
            builder.Append("ck_Actual AS FacturaLinea_StockActual, \r\n            T.Texto_Lote AS FacturaLine");
            builder.Append("a_TextoLote, \r\n            T.Codigo_Escaneado AS FacturaLinea_CodigoEscaneado, \r");
            // The FROM names the table through the store container IPointModelStoreContainer.
            // Factura_Linea must therefore exist under exactly that name for the view to resolve.
            builder.Append("\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Factura_Line");
            builder.Append("a AS T\r\n    ) AS T1");
            // The key names the entity set the query constructs, and it pairs with the text
            // assembled above. A key for one set with the query of another would map the wrong
            // table.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FacturaLineaSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for FacturaMedioPagoSet from the Factura_Medio_Pago table, with the same
        /// shape as the FacturaLinea view. Groups of columns share prefixes such as Cheque_,
        /// Efectivo_, Externo_, Vale_ and Tarjeta_Credito_, and the mapping keeps each one in its
        /// group.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView305()
        {
            // 7882 is again only the starting buffer size. It does not limit the query, which can
            // grow past it.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(7882);
            // As in the FacturaLinea view, the \r\n after "Constructing FacturaMedioPagoSet" ends
            // the Entity SQL line comment before the constructor begins.
            builder.Append("\r\n    SELECT VALUE -- Constructing FacturaMedioPagoSet\r\n        [IPointModel.Fac");
            // Constructor arguments are matched to the properties of IPointModel.FacturaMedioPago
            // by position, not by alias name. Moving one alias in this list would shift every
            // value after it into the wrong property.
            builder.Append("turaMedioPago](T1.FacturaMedioPago_IDFacturaMediopago, T1.FacturaMedioPago_Monto");
            builder.Append(", T1.FacturaMedioPago_IDFactura, T1.FacturaMedioPago_IDCotizacion, T1.FacturaMed");
            builder.Append("ioPago_IDMoneda, T1.FacturaMedioPago_UsrCreacion, T1.FacturaMedioPago_FechaCreac");
            builder.Append("ion, T1.FacturaMedioPago_UsrModificacion, T1.FacturaMedioPago_FechaModificacion,");
            builder.Append(" T1.FacturaMedioPago_Dato1, T1.FacturaMedioPago_Dato2, T1.FacturaMedioPago_Dato3");
            builder.Append(", T1.FacturaMedioPago_Dato4, T1.FacturaMedioPago_Dato5, T1.FacturaMedioPago_Dato");
            builder.Append("6, T1.FacturaMedioPago_RowVersion, T1.FacturaMedioPago_ValorCotizacion, T1.Factu");
            builder.Append("raMedioPago_IDTipoMedioPago, T1.FacturaMedioPago_Descripcion, T1.FacturaMedioPag");
            builder.Append("o_ChequeNumero, T1.FacturaMedioPago_ChequeSerie, T1.FacturaMedioPago_IDChequeBan");
            builder.Append("co, T1.FacturaMedioPago_ChequeFecha, T1.FacturaMedioPago_ChequeCodigoAutorizacio");
            builder.Append("n, T1.FacturaMedioPago_EfectivoComentarios, T1.FacturaMedioPago_ExternoNumero, T");
            builder.Append("1.FacturaMedioPago_ExternoVencimiento, T1.FacturaMedioPago_ExternoComentarios, T");
            builder.Append("1.FacturaMedioPago_IDTarjetaCreditoPlanPagos, T1.FacturaMedioPago_IDTarjetaCredi");
            builder.Append("toBanco, T1.FacturaMedioPago_TarjetaCreditoFechaCobro, T1.FacturaMedioPago_Tarje");
            builder.Append("taCreditoNumero, T1.FacturaMedioPago_IDTarjetaCreditoPromocion, T1.FacturaMedioP");
            builder.Append("ago_TarjetaCreditoMontoInteres, T1.FacturaMedioPago_TarjetaCreditoLote, T1.Factu");
            builder.Append("raMedioPago_TarjetaCreditoTitular, T1.FacturaMedioPago_TarjetaCreditoDocIdentida");
            builder.Append("d, T1.FacturaMedioPago_TarjetaCreditoNroTicket, T1.FacturaMedioPago_TarjetaCredi");
            // The property name FacturaMedioPago_tTarjetaCreditoTipoTarjeta keeps its leading "t"
            // here and in the inner SELECT. The two spellings must stay identical for the
            // reference to resolve.
            builder.Append("toFechaDevuelto, T1.FacturaMedioPago_tTarjetaCreditoTipoTarjeta, T1.FacturaMedio");
            builder.Append("Pago_TarjetaCreditoAutorizacionManual, T1.FacturaMedioPago_TarjetaCreditoLectura");
            builder.Append("Manual, T1.FacturaMedioPago_TarjetaCreditoVencimiento, T1.FacturaMedioPago_Tarje");
            builder.Append("taCreditoIDTerminal, T1.FacturaMedioPago_TarjetaCreditoEsDevolucion, T1.FacturaM");
            builder.Append("edioPago_TarjetaFidIDFidelizacionCliente, T1.FacturaMedioPago_ValeIDDocumento, T");
            builder.Append("1.FacturaMedioPago_TarjetaCreditoAutorizacionExterna, T1.FacturaMedioPago_Tarjet");
            builder.Append("aCreditoMontoAbsInteresEmpresa, T1.FacturaMedioPago_TarjetaCreditoMontoAbsIntere");
            builder.Append("sBanco, T1.FacturaMedioPago_ChequeTitular, T1.FacturaMedioPago_TarjetaCreditoAut");
            builder.Append("orizacion, T1.FacturaMedioPago_TarjetaCreditoCodComercio, T1.FacturaMedioPago_Ta");
            builder.Append("rjetaCreditoDocTransact, T1.FacturaMedioPago_TarjetaCreditoMontoArancel, T1.Fact");
            builder.Append("uraMedioPago_TarjetaCreditoMontoDtoFactura, T1.FacturaMedioPago_TarjetaCreditoBI");
            builder.Append("N, T1.FacturaMedioPago_TarjetaCreditoIDDocDevIVAPromo, T1.FacturaMedioPago_Tarje");
            builder.Append("taCreditoMontoDtoEstadoCta, T1.FacturaMedioPago_TarjetaCreditoMontoReintegroImp,");
            builder.Append(" T1.FacturaMedioPago_TarjetaCreditoTextoReintegroImp, T1.FacturaMedioPago_Tarjet");
            // The ")" before FROM closes this long constructor list. The last argument is
            // TarjetaCreditoTipoCuenta, which matches the last alias of the inner SELECT.
            builder.Append("aCreditoDevIVATexto, T1.FacturaMedioPago_TarjetaCreditoTipoCuenta)\r\n    FROM (\r\n");
            builder.Append("        SELECT \r\n            T.ID_Factura_Medio_pago AS FacturaMedioPago_IDFactu");
            builder.Append("raMediopago, \r\n            T.Monto AS FacturaMedioPago_Monto, \r\n            T.ID");
            // Two similar columns sit side by side: ID_Moneda_Cotizacion feeds
            // FacturaMedioPago_IDCotizacion, and ID_Moneda on the next line feeds IDMoneda. Only
            // these aliases keep the two apart, so swapping them would put each value into the
            // other property.
            builder.Append("_Factura AS FacturaMedioPago_IDFactura, \r\n            T.ID_Moneda_Cotizacion AS ");
            builder.Append("FacturaMedioPago_IDCotizacion, \r\n            T.ID_Moneda AS FacturaMedioPago_IDM");
            builder.Append("oneda, \r\n            T.Usr_Creacion AS FacturaMedioPago_UsrCreacion, \r\n         ");
            builder.Append("   T.Fecha_Creacion AS FacturaMedioPago_FechaCreacion, \r\n            T.Usr_Modif");
            builder.Append("icacion AS FacturaMedioPago_UsrModificacion, \r\n            T.Fecha_Modificacion ");
            builder.Append("AS FacturaMedioPago_FechaModificacion, \r\n            T.Dato1 AS FacturaMedioPago");
            builder.Append("_Dato1, \r\n            T.Dato2 AS FacturaMedioPago_Dato2, \r\n            T.Dato3 A");
            builder.Append("S FacturaMedioPago_Dato3, \r\n            T.Dato4 AS FacturaMedioPago_Dato4, \r\n   ");
            builder.Append("         T.Dato5 AS FacturaMedioPago_Dato5, \r\n            T.Dato6 AS FacturaMedi");
            builder.Append("oPago_Dato6, \r\n            T.Row_Version AS FacturaMedioPago_RowVersion, \r\n     ");
            builder.Append("       T.Valor_Cotizacion AS FacturaMedioPago_ValorCotizacion, \r\n            T.I");
            builder.Append("D_Tipo_Medio_Pago AS FacturaMedioPago_IDTipoMedioPago, \r\n            T.Descripci");
            builder.Append("on AS FacturaMedioPago_Descripcion, \r\n            T.Cheque_Numero AS FacturaMedi");
            builder.Append("oPago_ChequeNumero, \r\n            T.Cheque_Serie AS FacturaMedioPago_ChequeSerie");
            builder.Append(", \r\n            T.Cheque_ID_Banco AS FacturaMedioPago_IDChequeBanco, \r\n         ");
            builder.Append("   T.Cheque_Fecha AS FacturaMedioPago_ChequeFecha, \r\n            T.Cheque_Codigo");
            builder.Append("_Autorizacion AS FacturaMedioPago_ChequeCodigoAutorizacion, \r\n            T.Efec");
            builder.Append("tivo_Comentarios AS FacturaMedioPago_EfectivoComentarios, \r\n            T.Extern");
            builder.Append("o_Numero AS FacturaMedioPago_ExternoNumero, \r\n            T.Externo_Vencimiento ");
            builder.Append("AS FacturaMedioPago_ExternoVencimiento, \r\n            T.Externo_Comentarios AS F");
            builder.Append("acturaMedioPago_ExternoComentarios, \r\n            T.Tarjeta_Credito_ID_Plan_Pago");
            builder.Append("s AS FacturaMedioPago_IDTarjetaCreditoPlanPagos, \r\n            T.Tarjeta_Credito");
            builder.Append("_ID_Banco AS FacturaMedioPago_IDTarjetaCreditoBanco, \r\n            T.Tarjeta_Cre");
            builder.Append("dito_Fecha_Cobro AS FacturaMedioPago_TarjetaCreditoFechaCobro, \r\n            T.T");
            builder.Append("arjeta_Credito_Numero AS FacturaMedioPago_TarjetaCreditoNumero, \r\n            T.");
            builder.Append("Tarjeta_Credito_ID_Promocion AS FacturaMedioPago_IDTarjetaCreditoPromocion, \r\n  ");
            builder.Append("          T.Tarjeta_Credito_Monto_Interes AS FacturaMedioPago_TarjetaCreditoMont");
            builder.Append("oInteres, \r\n            T.Tarjeta_Credito_Lote AS FacturaMedioPago_TarjetaCredit");
            builder.Append("oLote, \r\n            T.Tarjeta_Credito_Titular AS FacturaMedioPago_TarjetaCredit");
            builder.Append("oTitular, \r\n            T.Tarjeta_Credito_Doc_Identidad AS FacturaMedioPago_Tarj");
            builder.Append("etaCreditoDocIdentidad, \r\n            T.Tarjeta_Credito_Nro_Ticket AS FacturaMed");
            builder.Append("ioPago_TarjetaCreditoNroTicket, \r\n            T.Tarjeta_Credito_Fecha_Devuelto A");
            builder.Append("S FacturaMedioPago_TarjetaCreditoFechaDevuelto, \r\n            T.Tarjeta_Credito_");
            // T.Tarjeta_Credito_Tipo_Tarjeta is the store column behind the "t"-prefixed property
            // alias.
            builder.Append("Tipo_Tarjeta AS FacturaMedioPago_tTarjetaCreditoTipoTarjeta, \r\n            T.Tar");
            builder.Append("jeta_Credito_Autorizacion_Manual AS FacturaMedioPago_TarjetaCreditoAutorizacionM");
            builder.Append("anual, \r\n            T.Tarjeta_Credito_Lectura_Manual AS FacturaMedioPago_Tarjet");
            builder.Append("aCreditoLecturaManual, \r\n            T.Tarjeta_Credito_Vencimiento AS FacturaMed");
            builder.Append("ioPago_TarjetaCreditoVencimiento, \r\n            T.Tarjeta_Credito_ID_Terminal AS");
            builder.Append(" FacturaMedioPago_TarjetaCreditoIDTerminal, \r\n            T.Tarjeta_Credito_Es_D");
            builder.Append("evolucion AS FacturaMedioPago_TarjetaCreditoEsDevolucion, \r\n            T.Tarjet");
            builder.Append("a_Fid_ID_Fidelizacion_Cliente AS FacturaMedioPago_TarjetaFidIDFidelizacionClient");
            builder.Append("e, \r\n            T.Vale_ID_Documento AS FacturaMedioPago_ValeIDDocumento, \r\n    ");
            builder.Append("        T.Tarjeta_Credito_Autorizacion_Externa AS FacturaMedioPago_TarjetaCredit");
            builder.Append("oAutorizacionExterna, \r\n            T.Tarjeta_Credito_Monto_Abs_Interes_Empresa ");
            builder.Append("AS FacturaMedioPago_TarjetaCreditoMontoAbsInteresEmpresa, \r\n            T.Tarjet");
            builder.Append("a_Credito_Monto_Abs_Interes_Banco AS FacturaMedioPago_TarjetaCreditoMontoAbsInte");
            builder.Append("resBanco, \r\n            T.Cheque_Titular AS FacturaMedioPago_ChequeTitular, \r\n  ");
            builder.Append("          T.Tarjeta_Credito_Autorizacion AS FacturaMedioPago_TarjetaCreditoAutor");
            builder.Append("izacion, \r\n            T.Tarjeta_Credito_CodComercio AS FacturaMedioPago_Tarjeta");
            builder.Append("CreditoCodComercio, \r\n            T.Tarjeta_Credito_Doc_Transact AS FacturaMedio");
            builder.Append("Pago_TarjetaCreditoDocTransact, \r\n            T.Tarjeta_Credito_Monto_Arancel AS");
            builder.Append(" FacturaMedioPago_TarjetaCreditoMontoArancel, \r\n            T.Tarjeta_Credito_Mo");
            builder.Append("nto_Dto_Factura AS FacturaMedioPago_TarjetaCreditoMontoDtoFactura, \r\n           ");
            builder.Append(" T.Tarjeta_Credito_BIN AS FacturaMedioPago_TarjetaCreditoBIN, \r\n            T.Ta");
            // The column Tarjeta_Credito_Doc_Dev_IVA maps to a property whose name adds "ID" and
            // "Promo", namely TarjetaCreditoIDDocDevIVAPromo. Only the alias links the two.
            builder.Append("rjeta_Credito_Doc_Dev_IVA AS FacturaMedioPago_TarjetaCreditoIDDocDevIVAPromo, \r\n");
            builder.Append("            T.Tarjeta_Credito_Monto_Dto_Estado_Cta AS FacturaMedioPago_TarjetaCr");
            builder.Append("editoMontoDtoEstadoCta, \r\n            T.Tarjeta_Credito_Monto_Reintegro_Imp AS F");
            builder.Append("acturaMedioPago_TarjetaCreditoMontoReintegroImp, \r\n            T.Tarjeta_Credito");
            builder.Append("_Texto_Reintegro_Imp AS FacturaMedioPago_TarjetaCreditoTextoReintegroImp, \r\n    ");
            builder.Append("        T.Tarjeta_Credito_Dev_IVA_Texto AS FacturaMedioPago_TarjetaCreditoDevIVA");
            builder.Append("Texto, \r\n            T.Tarjeta_Credito_Tipo_Cuenta AS FacturaMedioPago_TarjetaCr");
            // The inner SELECT ends here, and FROM names Factura_Medio_Pago in
            // IPointModelStoreContainer as the only source table.
            builder.Append("editoTipoCuenta, \r\n            True AS _from0\r\n        FROM IPointModelStoreCont");
            builder.Append("ainer.Factura_Medio_Pago AS T\r\n    ) AS T1");
            // The pair is keyed by "IPointEntities.FacturaMedioPagoSet", the set that the SELECT
            // VALUE above constructs.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FacturaMedioPagoSet", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for FallaMercaderiaSet from the Falla_Mercaderia table. Unlike the two
        /// methods above, it uses no StringBuilder and returns one string expression directly.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView306()
        {
            // Every operand of the + chain is a string literal, so C# treats the whole chain as
            // one constant and no joining happens when the method runs. As in the builder methods,
            // cuts fall inside names: "T1.Fal" + "laMercaderia_IDFallaSKU" joins to
            // "T1.FallaMercaderia_IDFallaSKU". The store column ID_TIPO_FALLA keeps its upper case
            // here and feeds FallaMercaderia_IDTipoFalla.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FallaMercaderiaSet", "\r\n    SELECT VALUE -- Constructing FallaMercaderiaSet\r\n        [IPointModel.FallaMercaderia](T1.Fal" +
                    "laMercaderia_IDFallaSKU, T1.FallaMercaderia_Falla, T1.FallaMercaderia_Descripci" +
                    "on, T1.FallaMercaderia_IDTipoFalla, T1.FallaMercaderia_UsrCreacion, T1.FallaMer" +
                    "caderia_FechaCreacion, T1.FallaMercaderia_UsrModificacion, T1.FallaMercaderia_F" +
                    "echaModificacion, T1.FallaMercaderia_Dato1, T1.FallaMercaderia_Dato2, T1.FallaM" +
                    "ercaderia_Dato3, T1.FallaMercaderia_Dato4, T1.FallaMercaderia_Dato5, T1.FallaMe" +
                    "rcaderia_Dato6, T1.FallaMercaderia_RowVersion, T1.FallaMercaderia_Borrado)\r\n    " +
                    "FROM (\r\n        SELECT \r\n            T.ID_Falla_SKU AS FallaMercaderia_IDFallaSKU" +
                    ", \r\n            T.Falla AS FallaMercaderia_Falla, \r\n            T.Descripcion AS Falla" +
                    "Mercaderia_Descripcion, \r\n            T.ID_TIPO_FALLA AS FallaMercaderia_IDTipoFalla" +
                    ", \r\n            T.Usr_Creacion AS FallaMercaderia_UsrCreacion, \r\n            T.Fecha_C" +
                    "reacion AS FallaMercaderia_FechaCreacion, \r\n            T.Usr_Modificacion AS Falla" +
                    "Mercaderia_UsrModificacion, \r\n            T.Fecha_Modificacion AS FallaMercaderia_Fe" +
                    "chaModificacion, \r\n            T.Dato1 AS FallaMercaderia_Dato1, \r\n            T.Dato2" +
                    " AS FallaMercaderia_Dato2, \r\n            T.Dato3 AS FallaMercaderia_Dato3, \r\n           " +
                    " T.Dato4 AS FallaMercaderia_Dato4, \r\n            T.Dato5 AS FallaMercaderia_Dato5, " +
                    "\r\n            T.Dato6 AS FallaMercaderia_Dato6, \r\n            T.Row_Version AS Falla" +
                    "Mercaderia_RowVersion, \r\n            T.Borrado AS FallaMercaderia_Borrado, \r\n       " +
                    "     True AS _from0\r\n        FROM IPointModelStoreContainer.Falla_Mercaderia AS " +
                    "T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for FidelizacionClienteSet from the Fidelizacion_Cliente table as one
        /// constant string. Every row becomes one IPointModel.FidelizacionCliente.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView307()
        {
            // Store column ID_Cliente feeds the property alias
            // FidelizacionCliente_IDClienteRetail, so the names differ. Vencimiento is the last
            // constructor argument and the last alias in the inner SELECT, and the two lists must
            // keep the same order.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FidelizacionClienteSet", "\r\n    SELECT VALUE -- Constructing FidelizacionClienteSet\r\n        [IPointModel.Fidel" +
                    "izacionCliente](T1.FidelizacionCliente_IDFidelizacionCliente, T1.FidelizacionCli" +
                    "ente_Numero, T1.FidelizacionCliente_Puntos, T1.FidelizacionCliente_IDClienteRet" +
                    "ail, T1.FidelizacionCliente_IDTarjetaFidelizacion, T1.FidelizacionCliente_UsrCre" +
                    "acion, T1.FidelizacionCliente_FechaCreacion, T1.FidelizacionCliente_UsrModificac" +
                    "ion, T1.FidelizacionCliente_FechaModificacion, T1.FidelizacionCliente_Dato1, T1.F" +
                    "idelizacionCliente_Dato2, T1.FidelizacionCliente_Dato3, T1.FidelizacionCliente_D" +
                    "ato4, T1.FidelizacionCliente_Dato5, T1.FidelizacionCliente_Dato6, T1.FidelizacionC" +
                    "liente_RowVersion, T1.FidelizacionCliente_Borrado, T1.FidelizacionCliente_Vencimiento)" +
                    "\r\n    FROM (\r\n        SELECT \r\n            T.ID_Fidelizacion_Cliente AS FidelizacionCl" +
                    "iente_IDFidelizacionCliente, \r\n            T.Numero AS FidelizacionCliente_Numero, \r" +
                    "\n            T.Puntos AS FidelizacionCliente_Puntos, \r\n            T.ID_Cliente AS Fid" +
                    "elizacionCliente_IDClienteRetail, \r\n            T.ID_Tarjeta_Fidelizacion AS Fidelizac" +
                    "ionCliente_IDTarjetaFidelizacion, \r\n            T.Usr_Creacion AS FidelizacionCliente_" +
                    "UsrCreacion, \r\n            T.Fecha_Creacion AS FidelizacionCliente_FechaCreacion, \r\n  " +
                    "          T.Usr_Modificacion AS FidelizacionCliente_UsrModificacion, \r\n            T.F" +
                    "echa_Modificacion AS FidelizacionCliente_FechaModificacion, \r\n            T.Dato1 AS Fi" +
                    "delizacionCliente_Dato1, \r\n            T.Dato2 AS FidelizacionCliente_Dato2, \r\n        " +
                    "    T.Dato3 AS FidelizacionCliente_Dato3, \r\n            T.Dato4 AS FidelizacionCliente_D" +
                    "ato4, \r\n            T.Dato5 AS FidelizacionCliente_Dato5, \r\n            T.Dato6 AS Fidel" +
                    "izacionCliente_Dato6, \r\n            T.Row_Version AS FidelizacionCliente_RowVersion, " +
                    "\r\n            T.Borrado AS FidelizacionCliente_Borrado, \r\n            T.Vencimiento AS" +
                    " FidelizacionCliente_Vencimiento, \r\n            True AS _from0\r\n        FROM IPointM" +
                    "odelStoreContainer.Fidelizacion_Cliente AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for FinancieraSet from the Financiera table. Apart from ID_Financiera,
        /// Codigo and Nombre, it maps only the Usr_, Fecha_, Dato and Row_Version columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView308()
        {
            // The table and the entity type share the name Financiera, but the FROM still
            // qualifies the table with IPointModelStoreContainer. That prefix is what makes it a
            // store table rather than the model type of the same name.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FinancieraSet", "\r\n    SELECT VALUE -- Constructing FinancieraSet\r\n        [IPointModel.Financiera](T1.Financie" +
                    "ra_IDFinanciera, T1.Financiera_Codigo, T1.Financiera_Nombre, T1.Financiera_UsrCr" +
                    "eacion, T1.Financiera_FechaCreacion, T1.Financiera_UsrModificacion, T1.Financier" +
                    "a_FechaModificacion, T1.Financiera_Dato1, T1.Financiera_Dato2, T1.Financiera_Dat" +
                    "o3, T1.Financiera_Dato4, T1.Financiera_Dato5, T1.Financiera_Dato6, T1.Financiera_R" +
                    "owVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Financiera AS Financiera_" +
                    "IDFinanciera, \r\n            T.Codigo AS Financiera_Codigo, \r\n            T.Nombre AS" +
                    " Financiera_Nombre, \r\n            T.Usr_Creacion AS Financiera_UsrCreacion, \r\n        " +
                    "    T.Fecha_Creacion AS Financiera_FechaCreacion, \r\n            T.Usr_Modificacion" +
                    " AS Financiera_UsrModificacion, \r\n            T.Fecha_Modificacion AS Financiera_Fec" +
                    "haModificacion, \r\n            T.Dato1 AS Financiera_Dato1, \r\n            T.Dato2 AS F" +
                    "inanciera_Dato2, \r\n            T.Dato3 AS Financiera_Dato3, \r\n            T.Dato4 AS Fin" +
                    "anciera_Dato4, \r\n            T.Dato5 AS Financiera_Dato5, \r\n            T.Dato6 AS Fina" +
                    "nciera_Dato6, \r\n            T.Row_Version AS Financiera_RowVersion, \r\n            Tru" +
                    "e AS _from0\r\n        FROM IPointModelStoreContainer.Financiera AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for FuncionSet from the Funcion table. ID_Funcion_Agrupador maps to
        /// Funcion_IDFuncionAgrupador, next to the FuncionAgrupador view that follows.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView309()
        {
            // Store column Tipo_Funcion feeds the property alias Funcion_tTipoFuncion, which
            // carries the same leading "t" pattern seen in FacturaMedioPago.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FuncionSet", "\r\n    SELECT VALUE -- Constructing FuncionSet\r\n        [IPointModel.Funcion](T1.Funcion_IDF" +
                    "uncion, T1.Funcion_Nombre, T1.Funcion_Descripcion, T1.Funcion_tTipoFuncion, T1.F" +
                    "uncion_IDFuncionAgrupador, T1.Funcion_UsrCreacion, T1.Funcion_FechaCreacion, T1.F" +
                    "uncion_UsrModificacion, T1.Funcion_FechaModificacion, T1.Funcion_Dato1, T1.Funcio" +
                    "n_Dato2, T1.Funcion_Dato3, T1.Funcion_Dato4, T1.Funcion_Dato5, T1.Funcion_Dato6, T1" +
                    ".Funcion_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Funcion AS Funcion" +
                    "_IDFuncion, \r\n            T.Nombre AS Funcion_Nombre, \r\n            T.Descripcion AS Fun" +
                    "cion_Descripcion, \r\n            T.Tipo_Funcion AS Funcion_tTipoFuncion, \r\n            T.ID" +
                    "_Funcion_Agrupador AS Funcion_IDFuncionAgrupador, \r\n            T.Usr_Creacion AS Funcio" +
                    "n_UsrCreacion, \r\n            T.Fecha_Creacion AS Funcion_FechaCreacion, \r\n            T.U" +
                    "sr_Modificacion AS Funcion_UsrModificacion, \r\n            T.Fecha_Modificacion AS Funci" +
                    "on_FechaModificacion, \r\n            T.Dato1 AS Funcion_Dato1, \r\n            T.Dato2 AS Fu" +
                    "ncion_Dato2, \r\n            T.Dato3 AS Funcion_Dato3, \r\n            T.Dato4 AS Funcion_Dato4" +
                    ", \r\n            T.Dato5 AS Funcion_Dato5, \r\n            T.Dato6 AS Funcion_Dato6, \r\n      " +
                    "      T.Row_Version AS Funcion_RowVersion, \r\n            True AS _from0\r\n        FROM" +
                    " IPointModelStoreContainer.Funcion AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for FuncionAgrupadorSet from the Funcion_Agrupador table. It maps just
        /// three columns and has none of the creation, modification, Dato or Row_Version columns of
        /// the other sets.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView310()
        {
            // The shortened store column ID_Func_Agrup_Padre feeds
            // FuncionAgrupador_IDFuncionAgrupadorPadre. That property is the third and last
            // constructor argument.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.FuncionAgrupadorSet", "\r\n    SELECT VALUE -- Constructing FuncionAgrupadorSet\r\n        [IPointModel.Funcion" +
                    "Agrupador](T1.FuncionAgrupador_IDFuncionAgrupador, T1.FuncionAgrupador_Nombre, T" +
                    "1.FuncionAgrupador_IDFuncionAgrupadorPadre)\r\n    FROM (\r\n        SELECT \r\n            T" +
                    ".ID_Funcion_Agrupador AS FuncionAgrupador_IDFuncionAgrupador, \r\n            T.Nombre " +
                    "AS FuncionAgrupador_Nombre, \r\n            T.ID_Func_Agrup_Padre AS FuncionAgrupador_ID" +
                    "FuncionAgrupadorPadre, \r\n            True AS _from0\r\n        FROM IPointModelStoreC" +
                    "ontainer.Funcion_Agrupador AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for GadgetUsuarioSet from the Gadget_Usuario table. It maps the
        /// creation, modification and Row_Version columns but no Dato1 to Dato6 columns.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView311()
        {
            // Posicion_X and Posicion_Y map to PosicionX and PosicionY. Gadget_Type feeds
            // GadgetUsuario_tGadgetType. Width, Height and Settings keep their names after the
            // GadgetUsuario_ prefix. As in every view here, the constructor takes the aliases in
            // the same order as the inner SELECT defines them.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointEntities.GadgetUsuarioSet", "\r\n    SELECT VALUE -- Constructing GadgetUsuarioSet\r\n        [IPointModel.GadgetU" +
                    "suario](T1.GadgetUsuario_IDGadgetUsuario, T1.GadgetUsuario_IDGadgetWindow, T1.Ga" +
                    "dgetUsuario_PosicionX, T1.GadgetUsuario_PosicionY, T1.GadgetUsuario_IDUsuario, T" +
                    "1.GadgetUsuario_ImplGadget, T1.GadgetUsuario_Width, T1.GadgetUsuario_Height, T1.G" +
                    "adgetUsuario_Settings, T1.GadgetUsuario_tGadgetType, T1.GadgetUsuario_Pagina, T1.G" +
                    "adgetUsuario_UsrCreacion, T1.GadgetUsuario_FechaCreacion, T1.GadgetUsuario_UsrMod" +
                    "ificacion, T1.GadgetUsuario_FechaModificacion, T1.GadgetUsuario_RowVersion)\r\n    F" +
                    "ROM (\r\n        SELECT \r\n            T.ID_Gadget_Usuario AS GadgetUsuario_IDGadgetUsuar" +
                    "io, \r\n            T.ID_Gadget_Window AS GadgetUsuario_IDGadgetWindow, \r\n            T.P" +
                    "osicion_X AS GadgetUsuario_PosicionX, \r\n            T.Posicion_Y AS GadgetUsuario_Pos" +
                    "icionY, \r\n            T.ID_Usuario AS GadgetUsuario_IDUsuario, \r\n            T.Impl_" +
                    "Gadget AS GadgetUsuario_ImplGadget, \r\n            T.Width AS GadgetUsuario_Width, \r\n   " +
                    "         T.Height AS GadgetUsuario_Height, \r\n            T.Settings AS GadgetUsuario_S" +
                    "ettings, \r\n            T.Gadget_Type AS GadgetUsuario_tGadgetType, \r\n            T.Pagi" +
                    "na AS GadgetUsuario_Pagina, \r\n            T.Usr_Creacion AS GadgetUsuario_UsrCreacion, " +
                    "\r\n            T.Fecha_Creacion AS GadgetUsuario_FechaCreacion, \r\n            T.Usr_Modif" +
                    "icacion AS GadgetUsuario_UsrModificacion, \r\n            T.Fecha_Modificacion AS Gadg" +
                    "etUsuario_FechaModificacion, \r\n            T.Row_Version AS GadgetUsuario_RowVersion" +
                    ", \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Gadget_Usuario" +
                    " AS T\r\n    ) AS T1");
        }
        #endregion
    }
}
