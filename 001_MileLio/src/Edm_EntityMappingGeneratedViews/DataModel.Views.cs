/*
 * Builds Entity SQL view definitions that turn entities from the IPointEntities sets into rows of
 * the IPointModel.Store entity types, one private method per store entity set. Each method appends
 * text fragments to a StringBuilder and returns a pair of the container-qualified store set name
 * and the finished query text. Every query has the same two layers: an inner SELECT renames each
 * entity property to a store column alias, and an outer SELECT VALUE passes those aliases into the
 * store type's constructor. The methods share no fields and do not depend on each other, so the
 * order in which they are called does not matter.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Produces the view for the FACTURA_VENCIMIENTO store set from
        /// IPointEntities.FacturaVencimientoSet. It builds the text in a fresh local StringBuilder
        /// on every call and returns a new pair, so repeated calls give equal strings and share
        /// nothing. For example, an entity with IDFacturaVencimiento 7 and Cuota 2 yields an inner
        /// row whose [FACTURA_VENCIMIENTO.ID_FACTURA_VENCIMIENTO] is 7 and whose
        /// [FACTURA_VENCIMIENTO.CUOTA] is 2. The outer constructor then receives 7 as its first
        /// argument and 2 as its third.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView211()
        {
            // The number passed to the StringBuilder is only its starting capacity. If the
            // appended text grows past it, the builder reallocates and the result is unchanged. A
            // change here affects allocation, never the query text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2532);
            // The fragments break words in the middle (for example "Sto" then "re"), so the query
            // only reads correctly once every Append has run in this order. When editing a name,
            // change the characters across the fragment boundary together, or the identifier
            // splits or merges with its neighbour.
            builder.Append("\r\n    SELECT VALUE -- Constructing FACTURA_VENCIMIENTO\r\n        [IPointModel.Sto");
            // The two literals joined by "+" are constant strings, so C# merges them at compile
            // time and each Append still receives a single string. The arguments of the store type
            // constructor are positional, so the order of these T1 columns must follow the store
            // type's property order. Swapping two columns would put values into the wrong
            // properties.
            builder.Append("re.FACTURA_VENCIMIENTO](T1.[FACTURA_VENCIMIENTO.ID_FACTURA_VENCIMIENTO], T1."+
                "[FACTURA_VENCIMIENTO.ID_FACTURA], T1.[FACTURA_VENCIMIENTO.CUOTA], T1.[FACTURA_VENCIM");
            builder.Append("IENTO.TOTAL_CUOTAS], T1.[FACTURA_VENCIMIENTO.Monto], T1.[FACTURA_VENCIMIENTO.Mon"+
                "to_Pago], T1.[FACTURA_VENCIMIENTO.FECHA_VENCIMIENTO], T1.[FACTURA_VENCIMIENTO.FE");
            builder.Append("CHA_GEN_MORA], T1.[FACTURA_VENCIMIENTO.ID_Sucursal_Emision], T1.[FACTURA_VENCIMI"+
                "ENTO.Usr_Creacion], T1.[FACTURA_VENCIMIENTO.Fecha_Creacion], T1.[FACTURA_VENCIMI");
            builder.Append("ENTO.Usr_Modificacion], T1.[FACTURA_VENCIMIENTO.Fecha_Modificacion], T1.[FACTURA"+
                "_VENCIMIENTO.Row_Version], T1.[FACTURA_VENCIMIENTO.Dato1], T1.[FACTURA_VENCIMIEN");
            builder.Append("TO.Dato2], T1.[FACTURA_VENCIMIENTO.Dato3], T1.[FACTURA_VENCIMIENTO.Dato4], T1.[F"+
                "ACTURA_VENCIMIENTO.Dato5], T1.[FACTURA_VENCIMIENTO.Dato6], T1.[FACTURA_VENCIMIEN");
            builder.Append("TO.FECHA_SALDADO], T1.[FACTURA_VENCIMIENTO.ACTIVE_FOR_REPLICATION])\r\n    FROM (\r");
            // The inner SELECT reads every entity of the set and gives each property a column
            // alias in the form "StoreType.Column". The outer constructor refers to these same
            // aliases, so an alias renamed here must be renamed identically in the outer list
            // above.
            builder.Append("\n        SELECT \r\n            T.IDFacturaVencimiento AS [FACTURA_VENCIMIENTO.ID_");
            builder.Append("FACTURA_VENCIMIENTO], \r\n            T.IDFactura AS [FACTURA_VENCIMIENTO.ID_FACTU");
            builder.Append("RA], \r\n            T.Cuota AS [FACTURA_VENCIMIENTO.CUOTA], \r\n            T.Total");
            builder.Append("Cuotas AS [FACTURA_VENCIMIENTO.TOTAL_CUOTAS], \r\n            T.Monto AS [FACTURA_");
            builder.Append("VENCIMIENTO.Monto], \r\n            T.MontoPago AS [FACTURA_VENCIMIENTO.Monto_Pago");
            builder.Append("], \r\n            T.FechaVencimiento AS [FACTURA_VENCIMIENTO.FECHA_VENCIMIENTO], ");
            // Here the conceptual property name and the store column name differ:
            // FechaGeneracionDeMora feeds FECHA_GEN_MORA. The pairing is set only by the alias
            // text, not by any similarity between the two names.
            builder.Append("\r\n            T.FechaGeneracionDeMora AS [FACTURA_VENCIMIENTO.FECHA_GEN_MORA], \r");
            builder.Append("\n            T.IDSucursalEmision AS [FACTURA_VENCIMIENTO.ID_Sucursal_Emision], \r");
            builder.Append("\n            T.UsrCreacion AS [FACTURA_VENCIMIENTO.Usr_Creacion], \r\n            ");
            builder.Append("T.FechaCreacion AS [FACTURA_VENCIMIENTO.Fecha_Creacion], \r\n            T.UsrModi");
            builder.Append("ficacion AS [FACTURA_VENCIMIENTO.Usr_Modificacion], \r\n            T.FechaModific");
            builder.Append("acion AS [FACTURA_VENCIMIENTO.Fecha_Modificacion], \r\n            T.RowVersion AS");
            builder.Append(" [FACTURA_VENCIMIENTO.Row_Version], \r\n            T.Dato1 AS [FACTURA_VENCIMIENT");
            builder.Append("O.Dato1], \r\n            T.Dato2 AS [FACTURA_VENCIMIENTO.Dato2], \r\n            T.");
            builder.Append("Dato3 AS [FACTURA_VENCIMIENTO.Dato3], \r\n            T.Dato4 AS [FACTURA_VENCIMIE");
            builder.Append("NTO.Dato4], \r\n            T.Dato5 AS [FACTURA_VENCIMIENTO.Dato5], \r\n            ");
            builder.Append("T.Dato6 AS [FACTURA_VENCIMIENTO.Dato6], \r\n            T.FechaSaldado AS [FACTURA");
            builder.Append("_VENCIMIENTO.FECHA_SALDADO], \r\n            T.ActiveForReplication AS [FACTURA_VE");
            builder.Append("NCIMIENTO.ACTIVE_FOR_REPLICATION], \r\n            True AS _from0\r\n        FROM IP");
            // The query has no WHERE clause or join, so each entity in FacturaVencimientoSet
            // yields exactly one FACTURA_VENCIMIENTO row. An empty set yields no rows. "T1" is the
            // name the outer SELECT uses for this inner result.
            builder.Append("ointEntities.FacturaVencimientoSet AS T\r\n    ) AS T1");
            // The key combines the store container name and the entity set name with a dot, and it
            // names the set this query defines. The value is the complete text built above. A
            // wrong key would attach the query to a different set or to none at all.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.FACTURA_VENCIMIENTO", builder.ToString());
        }
        
        /// <summary>
        /// Produces the RECIBO_VENCIMIENTO_PAGO view from IPointEntities.ReciboVencimientoPagoSet,
        /// with the same two-layer shape as the other methods. The store type has one more
        /// foreign-key column than the shared audit and Dato1 to Dato6 block,
        /// ID_VENCIMIENTO_COMPRA. That column comes last in both the constructor list and the inner
        /// SELECT.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView212()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2556);
            // The "--" starts an Entity SQL comment that ends at the following "\r\n". That line
            // break is therefore what keeps the store type constructor from being commented out.
            builder.Append("\r\n    SELECT VALUE -- Constructing RECIBO_VENCIMIENTO_PAGO\r\n        [IPointModel");
            builder.Append(".Store.RECIBO_VENCIMIENTO_PAGO](T1.[RECIBO_VENCIMIENTO_PAGO.ID_RECIBO_VENCIMIENT");
            builder.Append("O], T1.[RECIBO_VENCIMIENTO_PAGO.ID_RECIBO], T1.[RECIBO_VENCIMIENTO_PAGO.ID_VENCI");
            builder.Append("MIENTO], T1.[RECIBO_VENCIMIENTO_PAGO.Monto_Pago], T1.[RECIBO_VENCIMIENTO_PAGO.Im");
            builder.Append("porte_Descuento], T1.[RECIBO_VENCIMIENTO_PAGO.Valor_Cotizacion], T1.[RECIBO_VENC");
            builder.Append("IMIENTO_PAGO.ID_Sucursal_Emision], T1.[RECIBO_VENCIMIENTO_PAGO.Usr_Creacion], T1");
            builder.Append(".[RECIBO_VENCIMIENTO_PAGO.Fecha_Creacion], T1.[RECIBO_VENCIMIENTO_PAGO.Usr_Modif");
            builder.Append("icacion], T1.[RECIBO_VENCIMIENTO_PAGO.Fecha_Modificacion], T1.[RECIBO_VENCIMIENT");
            builder.Append("O_PAGO.Row_Version], T1.[RECIBO_VENCIMIENTO_PAGO.Dato1], T1.[RECIBO_VENCIMIENTO_");
            builder.Append("PAGO.Dato2], T1.[RECIBO_VENCIMIENTO_PAGO.Dato3], T1.[RECIBO_VENCIMIENTO_PAGO.Dat");
            builder.Append("o4], T1.[RECIBO_VENCIMIENTO_PAGO.Dato5], T1.[RECIBO_VENCIMIENTO_PAGO.Dato6], T1.");
            builder.Append("[RECIBO_VENCIMIENTO_PAGO.ACTIVE_FOR_REPLICATION], T1.[RECIBO_VENCIMIENTO_PAGO.ID");
            // ID_VENCIMIENTO_COMPRA closes the constructor argument list because it is the last
            // argument the store type takes. Its source, T.IDVencimientoCompra, is selected last
            // in the inner query below.
            builder.Append("_VENCIMIENTO_COMPRA])\r\n    FROM (\r\n        SELECT \r\n            T.IDReciboVencim");
            // The key property is IDReciboVencimientoPago, yet it feeds the column
            // ID_RECIBO_VENCIMIENTO, not a column named after the whole type. A given value, say
            // 15, reaches the store row unchanged, because only the name is mapped.
            builder.Append("ientoPago AS [RECIBO_VENCIMIENTO_PAGO.ID_RECIBO_VENCIMIENTO], \r\n            T.ID");
            builder.Append("Recibo AS [RECIBO_VENCIMIENTO_PAGO.ID_RECIBO], \r\n            T.IDVencimiento AS ");
            builder.Append("[RECIBO_VENCIMIENTO_PAGO.ID_VENCIMIENTO], \r\n            T.MontoPago AS [RECIBO_V");
            builder.Append("ENCIMIENTO_PAGO.Monto_Pago], \r\n            T.ImporteDescuento AS [RECIBO_VENCIMI");
            builder.Append("ENTO_PAGO.Importe_Descuento], \r\n            T.ValorCotizacion AS [RECIBO_VENCIMI");
            builder.Append("ENTO_PAGO.Valor_Cotizacion], \r\n            T.IDSucursalEmision AS [RECIBO_VENCIM");
            builder.Append("IENTO_PAGO.ID_Sucursal_Emision], \r\n            T.UsrCreacion AS [RECIBO_VENCIMIE");
            builder.Append("NTO_PAGO.Usr_Creacion], \r\n            T.FechaCreacion AS [RECIBO_VENCIMIENTO_PAG");
            builder.Append("O.Fecha_Creacion], \r\n            T.UsrModificacion AS [RECIBO_VENCIMIENTO_PAGO.U");
            builder.Append("sr_Modificacion], \r\n            T.FechaModificacion AS [RECIBO_VENCIMIENTO_PAGO.");
            builder.Append("Fecha_Modificacion], \r\n            T.RowVersion AS [RECIBO_VENCIMIENTO_PAGO.Row_");
            builder.Append("Version], \r\n            T.Dato1 AS [RECIBO_VENCIMIENTO_PAGO.Dato1], \r\n          ");
            builder.Append("  T.Dato2 AS [RECIBO_VENCIMIENTO_PAGO.Dato2], \r\n            T.Dato3 AS [RECIBO_V");
            builder.Append("ENCIMIENTO_PAGO.Dato3], \r\n            T.Dato4 AS [RECIBO_VENCIMIENTO_PAGO.Dato4]");
            builder.Append(", \r\n            T.Dato5 AS [RECIBO_VENCIMIENTO_PAGO.Dato5], \r\n            T.Dato");
            builder.Append("6 AS [RECIBO_VENCIMIENTO_PAGO.Dato6], \r\n            T.ActiveForReplication AS [R");
            builder.Append("ECIBO_VENCIMIENTO_PAGO.ACTIVE_FOR_REPLICATION], \r\n            T.IDVencimientoCom");
            builder.Append("pra AS [RECIBO_VENCIMIENTO_PAGO.ID_VENCIMIENTO_COMPRA], \r\n            True AS _f");
            builder.Append("rom0\r\n        FROM IPointEntities.ReciboVencimientoPagoSet AS T\r\n    ) AS T1");
            // The key names the RECIBO_VENCIMIENTO_PAGO set in IPointModelStoreContainer, matching
            // the type the query constructs.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.RECIBO_VENCIMIENTO_PAGO", builder.ToString());
        }
        
        /// <summary>
        /// Produces the CUPON_PROMO view. Unlike the other methods in this class, it reads a source
        /// set whose name matches the store type name and has no "Set" suffix:
        /// IPointEntities.CUPON_PROMO. Its column order also differs from the others:
        /// ACTIVE_FOR_REPLICATION and several foreign keys come before the audit columns, and
        /// Fecha_Enviado and Propiedad_Promo come after Dato6.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView213()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2637);
            builder.Append("\r\n    SELECT VALUE -- Constructing CUPON_PROMO\r\n        [IPointModel.Store.CUPON");
            builder.Append("_PROMO](T1.[CUPON_PROMO.ID_CUPON_PROMO], T1.[CUPON_PROMO.Mail_Enviado], T1.[CUPO");
            builder.Append("N_PROMO.ID_CLIENTE], T1.[CUPON_PROMO.VENCIMIENTO], T1.[CUPON_PROMO.Fecha_uso], T");
            builder.Append("1.[CUPON_PROMO.Valor_Importe], T1.[CUPON_PROMO.ID_Moneda_Importe], T1.[CUPON_PRO");
            builder.Append("MO.Valor_Dto], T1.[CUPON_PROMO.ID_Sucursal_Emision], T1.[CUPON_PROMO.ACTIVE_FOR_");
            builder.Append("REPLICATION], T1.[CUPON_PROMO.ID_REPORTE], T1.[CUPON_PROMO.ID_DOCUMENTO_USO], T1");
            builder.Append(".[CUPON_PROMO.ID_Usuario_Generacion], T1.[CUPON_PROMO.Texto_Cupon], T1.[CUPON_PR");
            builder.Append("OMO.Usr_Creacion], T1.[CUPON_PROMO.Fecha_Creacion], T1.[CUPON_PROMO.Usr_Modifica");
            builder.Append("cion], T1.[CUPON_PROMO.Fecha_Modificacion], T1.[CUPON_PROMO.Row_Version], T1.[CU");
            builder.Append("PON_PROMO.Dato1], T1.[CUPON_PROMO.Dato2], T1.[CUPON_PROMO.Dato3], T1.[CUPON_PROM");
            builder.Append("O.Dato4], T1.[CUPON_PROMO.Dato5], T1.[CUPON_PROMO.Dato6], T1.[CUPON_PROMO.Fecha_");
            // After the last constructor argument, the text closes the constructor and opens the
            // inner SELECT with "FROM (". The same parenthesis is closed by ") AS T1" at the end
            // of the query.
            builder.Append("Enviado], T1.[CUPON_PROMO.Propiedad_Promo])\r\n    FROM (\r\n        SELECT \r\n      ");
            builder.Append("      T.IDCuponPromo AS [CUPON_PROMO.ID_CUPON_PROMO], \r\n            T.MailEnviad");
            builder.Append("o AS [CUPON_PROMO.Mail_Enviado], \r\n            T.IDCliente AS [CUPON_PROMO.ID_CL");
            builder.Append("IENTE], \r\n            T.Vencimiento AS [CUPON_PROMO.VENCIMIENTO], \r\n            ");
            builder.Append("T.FechaUso AS [CUPON_PROMO.Fecha_uso], \r\n            T.ValorImporte AS [CUPON_PR");
            builder.Append("OMO.Valor_Importe], \r\n            T.IDMonedaImporte AS [CUPON_PROMO.ID_Moneda_Im");
            builder.Append("porte], \r\n            T.ValorDto AS [CUPON_PROMO.Valor_Dto], \r\n            T.IDS");
            builder.Append("ucursalEmision AS [CUPON_PROMO.ID_Sucursal_Emision], \r\n            T.ActiveForRe");
            // The conceptual property IDReporteLayout maps to the store column ID_REPORTE. A
            // search by either name alone would miss the other, so check the alias when tracing
            // this column.
            builder.Append("plication AS [CUPON_PROMO.ACTIVE_FOR_REPLICATION], \r\n            T.IDReporteLayo");
            builder.Append("ut AS [CUPON_PROMO.ID_REPORTE], \r\n            T.IDDocumentoUso AS [CUPON_PROMO.I");
            builder.Append("D_DOCUMENTO_USO], \r\n            T.IDUsuarioGeneracion AS [CUPON_PROMO.ID_Usuario");
            builder.Append("_Generacion], \r\n            T.TextoCupon AS [CUPON_PROMO.Texto_Cupon], \r\n       ");
            builder.Append("     T.UsrCreacion AS [CUPON_PROMO.Usr_Creacion], \r\n            T.FechaCreacion ");
            builder.Append("AS [CUPON_PROMO.Fecha_Creacion], \r\n            T.UsrModificacion AS [CUPON_PROMO");
            builder.Append(".Usr_Modificacion], \r\n            T.FechaModificacion AS [CUPON_PROMO.Fecha_Modi");
            builder.Append("ficacion], \r\n            T.RowVersion AS [CUPON_PROMO.Row_Version], \r\n          ");
            builder.Append("  T.Dato1 AS [CUPON_PROMO.Dato1], \r\n            T.Dato2 AS [CUPON_PROMO.Dato2], ");
            builder.Append("\r\n            T.Dato3 AS [CUPON_PROMO.Dato3], \r\n            T.Dato4 AS [CUPON_PR");
            builder.Append("OMO.Dato4], \r\n            T.Dato5 AS [CUPON_PROMO.Dato5], \r\n            T.Dato6 ");
            builder.Append("AS [CUPON_PROMO.Dato6], \r\n            T.FechaEnviado AS [CUPON_PROMO.Fecha_Envia");
            builder.Append("do], \r\n            T.PropiedadPromo AS [CUPON_PROMO.Propiedad_Promo], \r\n        ");
            // "True AS _from0" adds a constant column to each inner row, and the outer constructor
            // list does not pass it on. The source set is CUPON_PROMO inside IPointEntities, not a
            // name ending in "Set".
            builder.Append("    True AS _from0\r\n        FROM IPointEntities.CUPON_PROMO AS T\r\n    ) AS T1");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.CUPON_PROMO", builder.ToString());
        }
        
        /// <summary>
        /// Produces the C_Factura_Compra_Linea view from IPointEntities.FacturaCompraLineaSet. It
        /// is the widest query of this group: quantity, three discounts, prices, tax, text fields,
        /// audit columns and Dato1 to Dato6. Each of them must appear in the constructor and in the
        /// inner SELECT at the same position.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView214()
        {
            // The starting capacity is larger here because this query has more columns. The same
            // rule applies as in the other methods: the value only sizes the first buffer and
            // cannot change the text.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3709);
            builder.Append("\r\n    SELECT VALUE -- Constructing C_Factura_Compra_Linea\r\n        [IPointModel.");
            builder.Append("Store.C_Factura_Compra_Linea](T1.[C_Factura_Compra_Linea.ID_Factura_C_Linea], T1");
            builder.Append(".[C_Factura_Compra_Linea.ID_Factura_Compra], T1.[C_Factura_Compra_Linea.ID_SKU_E");
            builder.Append("mpresa], T1.[C_Factura_Compra_Linea.Cantidad], T1.[C_Factura_Compra_Linea.Descue");
            builder.Append("nto1], T1.[C_Factura_Compra_Linea.Descuento2], T1.[C_Factura_Compra_Linea.Descue");
            builder.Append("nto3], T1.[C_Factura_Compra_Linea.Ptaje_Total_Dto], T1.[C_Factura_Compra_Linea.P");
            builder.Append("recio_Unitario_Lista], T1.[C_Factura_Compra_Linea.Precio_Unitario], T1.[C_Factur");
            builder.Append("a_Compra_Linea.Impuesto], T1.[C_Factura_Compra_Linea.Comentario], T1.[C_Factura_");
            builder.Append("Compra_Linea.Texto_Linea], T1.[C_Factura_Compra_Linea.Codigo_Escaneado], T1.[C_F");
            builder.Append("actura_Compra_Linea.Total_Linea], T1.[C_Factura_Compra_Linea.ID_Unidad_Venta], T");
            builder.Append("1.[C_Factura_Compra_Linea.Precio_Manual], T1.[C_Factura_Compra_Linea.Texto_Lote]");
            builder.Append(", T1.[C_Factura_Compra_Linea.Nro_Orden_Compra], T1.[C_Factura_Compra_Linea.Alert");
            builder.Append("a_Precio_Enviada], T1.[C_Factura_Compra_Linea.Usr_Creacion], T1.[C_Factura_Compr");
            builder.Append("a_Linea.Fecha_Creacion], T1.[C_Factura_Compra_Linea.Usr_Modificacion], T1.[C_Fac");
            builder.Append("tura_Compra_Linea.Fecha_Modificacion], T1.[C_Factura_Compra_Linea.Row_Version], ");
            builder.Append("T1.[C_Factura_Compra_Linea.Dato1], T1.[C_Factura_Compra_Linea.Dato2], T1.[C_Fact");
            builder.Append("ura_Compra_Linea.Dato3], T1.[C_Factura_Compra_Linea.Dato4], T1.[C_Factura_Compra");
            builder.Append("_Linea.Dato5], T1.[C_Factura_Compra_Linea.Dato6])\r\n    FROM (\r\n        SELECT \r\n");
            // The key property IDFacturaCompraLinea maps to the abbreviated column
            // ID_Factura_C_Linea. The foreign key IDFacturaCompra, on the next line, keeps its
            // full name as ID_Factura_Compra.
            builder.Append("            T.IDFacturaCompraLinea AS [C_Factura_Compra_Linea.ID_Factura_C_Linea");
            builder.Append("], \r\n            T.IDFacturaCompra AS [C_Factura_Compra_Linea.ID_Factura_Compra]");
            builder.Append(", \r\n            T.IDSKUEmpresa AS [C_Factura_Compra_Linea.ID_SKU_Empresa], \r\n   ");
            builder.Append("         T.Cantidad AS [C_Factura_Compra_Linea.Cantidad], \r\n            T.Descue");
            builder.Append("nto1 AS [C_Factura_Compra_Linea.Descuento1], \r\n            T.Descuento2 AS [C_Fa");
            builder.Append("ctura_Compra_Linea.Descuento2], \r\n            T.Descuento3 AS [C_Factura_Compra_");
            builder.Append("Linea.Descuento3], \r\n            T.PtajeTotalDto AS [C_Factura_Compra_Linea.Ptaj");
            builder.Append("e_Total_Dto], \r\n            T.PrecioUnitarioLista AS [C_Factura_Compra_Linea.Pre");
            builder.Append("cio_Unitario_Lista], \r\n            T.PrecioUnitario AS [C_Factura_Compra_Linea.P");
            builder.Append("recio_Unitario], \r\n            T.Impuesto AS [C_Factura_Compra_Linea.Impuesto], ");
            builder.Append("\r\n            T.Comentario AS [C_Factura_Compra_Linea.Comentario], \r\n           ");
            builder.Append(" T.TextoLinea AS [C_Factura_Compra_Linea.Texto_Linea], \r\n            T.CodigoEsc");
            builder.Append("aneado AS [C_Factura_Compra_Linea.Codigo_Escaneado], \r\n            T.TotalLinea ");
            builder.Append("AS [C_Factura_Compra_Linea.Total_Linea], \r\n            T.IDUnidadVenta AS [C_Fac");
            builder.Append("tura_Compra_Linea.ID_Unidad_Venta], \r\n            T.PrecioManual AS [C_Factura_C");
            builder.Append("ompra_Linea.Precio_Manual], \r\n            T.TextoLote AS [C_Factura_Compra_Linea");
            builder.Append(".Texto_Lote], \r\n            T.NroOrdenCompra AS [C_Factura_Compra_Linea.Nro_Orde");
            builder.Append("n_Compra], \r\n            T.AlertaPrecioEnviada AS [C_Factura_Compra_Linea.Alerta");
            builder.Append("_Precio_Enviada], \r\n            T.UsrCreacion AS [C_Factura_Compra_Linea.Usr_Cre");
            builder.Append("acion], \r\n            T.FechaCreacion AS [C_Factura_Compra_Linea.Fecha_Creacion]");
            builder.Append(", \r\n            T.UsrModificacion AS [C_Factura_Compra_Linea.Usr_Modificacion], ");
            builder.Append("\r\n            T.FechaModificacion AS [C_Factura_Compra_Linea.Fecha_Modificacion]");
            builder.Append(", \r\n            T.RowVersion AS [C_Factura_Compra_Linea.Row_Version], \r\n        ");
            builder.Append("    T.Dato1 AS [C_Factura_Compra_Linea.Dato1], \r\n            T.Dato2 AS [C_Factu");
            builder.Append("ra_Compra_Linea.Dato2], \r\n            T.Dato3 AS [C_Factura_Compra_Linea.Dato3],");
            builder.Append(" \r\n            T.Dato4 AS [C_Factura_Compra_Linea.Dato4], \r\n            T.Dato5 ");
            builder.Append("AS [C_Factura_Compra_Linea.Dato5], \r\n            T.Dato6 AS [C_Factura_Compra_Li");
            builder.Append("nea.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.FacturaCom");
            // The query ends without a trailing line break or semicolon. Whatever consumes the
            // pair receives the text exactly as the final fragment leaves it.
            builder.Append("praLineaSet AS T\r\n    ) AS T1");
            // The key names C_Factura_Compra_Linea in IPointModelStoreContainer, using the same
            // mixed case as the store type in the constructor.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.C_Factura_Compra_Linea", builder.ToString());
        }
        
        /// <summary>
        /// Produces the C_Factura_Compra_Medio_Pago view from
        /// IPointEntities.FacturaCompraMedioPagoSet. Cheque and credit card columns sit between the
        /// payment fields and the audit block. All of them are copied straight through, with no
        /// condition on the payment type.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView215()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3865);
            builder.Append("\r\n    SELECT VALUE -- Constructing C_Factura_Compra_Medio_Pago\r\n        [IPointM");
            builder.Append("odel.Store.C_Factura_Compra_Medio_Pago](T1.[C_Factura_Compra_Medio_Pago.ID_Factu");
            builder.Append("ra_C_Medio_pago], T1.[C_Factura_Compra_Medio_Pago.Monto], T1.[C_Factura_Compra_M");
            builder.Append("edio_Pago.ID_Factura_Compra], T1.[C_Factura_Compra_Medio_Pago.ID_Moneda], T1.[C_");
            builder.Append("Factura_Compra_Medio_Pago.Valor_Cotizacion], T1.[C_Factura_Compra_Medio_Pago.ID_");
            builder.Append("Tipo_Medio_Pago], T1.[C_Factura_Compra_Medio_Pago.Descripcion], T1.[C_Factura_Co");
            // The cheque and card columns are always part of the row, so an entity that is not
            // paid by cheque still supplies these arguments. Their stored values are whatever the
            // entity properties hold.
            builder.Append("mpra_Medio_Pago.ID_CHEQUE_EMITIDO], T1.[C_Factura_Compra_Medio_Pago.ID_CHEQUE_RE");
            builder.Append("CIBIDO], T1.[C_Factura_Compra_Medio_Pago.Cheque_Titular], T1.[C_Factura_Compra_M");
            builder.Append("edio_Pago.Cheque_Numero], T1.[C_Factura_Compra_Medio_Pago.Cheque_Serie], T1.[C_F");
            builder.Append("actura_Compra_Medio_Pago.Cheque_ID_Banco], T1.[C_Factura_Compra_Medio_Pago.Chequ");
            builder.Append("e_Fecha], T1.[C_Factura_Compra_Medio_Pago.Comentarios], T1.[C_Factura_Compra_Med");
            builder.Append("io_Pago.ID_Tarjeta_Credito], T1.[C_Factura_Compra_Medio_Pago.Tarjeta_Credito_Num");
            builder.Append("ero], T1.[C_Factura_Compra_Medio_Pago.Tarjeta_Credito_Titular], T1.[C_Factura_Co");
            builder.Append("mpra_Medio_Pago.Usr_Creacion], T1.[C_Factura_Compra_Medio_Pago.Fecha_Creacion], ");
            builder.Append("T1.[C_Factura_Compra_Medio_Pago.Usr_Modificacion], T1.[C_Factura_Compra_Medio_Pa");
            builder.Append("go.Fecha_Modificacion], T1.[C_Factura_Compra_Medio_Pago.Row_Version], T1.[C_Fact");
            builder.Append("ura_Compra_Medio_Pago.Dato1], T1.[C_Factura_Compra_Medio_Pago.Dato2], T1.[C_Fact");
            builder.Append("ura_Compra_Medio_Pago.Dato3], T1.[C_Factura_Compra_Medio_Pago.Dato4], T1.[C_Fact");
            builder.Append("ura_Compra_Medio_Pago.Dato5], T1.[C_Factura_Compra_Medio_Pago.Dato6])\r\n    FROM ");
            // The key property IDFacturaCMedioPago feeds ID_Factura_C_Medio_pago, whose last word
            // is in lower case. The alias must keep exactly that spelling, because the outer
            // constructor refers to the same alias text.
            builder.Append("(\r\n        SELECT \r\n            T.IDFacturaCMedioPago AS [C_Factura_Compra_Medio");
            builder.Append("_Pago.ID_Factura_C_Medio_pago], \r\n            T.Monto AS [C_Factura_Compra_Medio");
            builder.Append("_Pago.Monto], \r\n            T.IDFacturaCompra AS [C_Factura_Compra_Medio_Pago.ID");
            builder.Append("_Factura_Compra], \r\n            T.IDMoneda AS [C_Factura_Compra_Medio_Pago.ID_Mo");
            builder.Append("neda], \r\n            T.ValorCotizacion AS [C_Factura_Compra_Medio_Pago.Valor_Cot");
            builder.Append("izacion], \r\n            T.IDTipoMedioPago AS [C_Factura_Compra_Medio_Pago.ID_Tip");
            builder.Append("o_Medio_Pago], \r\n            T.Descripcion AS [C_Factura_Compra_Medio_Pago.Descr");
            builder.Append("ipcion], \r\n            T.IDChequeEmitido AS [C_Factura_Compra_Medio_Pago.ID_CHEQ");
            builder.Append("UE_EMITIDO], \r\n            T.IDChequeRecibido AS [C_Factura_Compra_Medio_Pago.ID");
            builder.Append("_CHEQUE_RECIBIDO], \r\n            T.ChequeTitular AS [C_Factura_Compra_Medio_Pago");
            builder.Append(".Cheque_Titular], \r\n            T.ChequeNumero AS [C_Factura_Compra_Medio_Pago.C");
            builder.Append("heque_Numero], \r\n            T.ChequeSerie AS [C_Factura_Compra_Medio_Pago.Chequ");
            builder.Append("e_Serie], \r\n            T.ChequeIDBanco AS [C_Factura_Compra_Medio_Pago.Cheque_I");
            builder.Append("D_Banco], \r\n            T.ChequeFecha AS [C_Factura_Compra_Medio_Pago.Cheque_Fec");
            builder.Append("ha], \r\n            T.Comentarios AS [C_Factura_Compra_Medio_Pago.Comentarios], \r");
            builder.Append("\n            T.IDTarjetaCredito AS [C_Factura_Compra_Medio_Pago.ID_Tarjeta_Credi");
            builder.Append("to], \r\n            T.TarjetaCreditoNumero AS [C_Factura_Compra_Medio_Pago.Tarjet");
            builder.Append("a_Credito_Numero], \r\n            T.TarjetaCreditoTitular AS [C_Factura_Compra_Me");
            builder.Append("dio_Pago.Tarjeta_Credito_Titular], \r\n            T.UsrCreacion AS [C_Factura_Com");
            builder.Append("pra_Medio_Pago.Usr_Creacion], \r\n            T.FechaCreacion AS [C_Factura_Compra");
            builder.Append("_Medio_Pago.Fecha_Creacion], \r\n            T.UsrModificacion AS [C_Factura_Compr");
            builder.Append("a_Medio_Pago.Usr_Modificacion], \r\n            T.FechaModificacion AS [C_Factura_");
            builder.Append("Compra_Medio_Pago.Fecha_Modificacion], \r\n            T.RowVersion AS [C_Factura_");
            builder.Append("Compra_Medio_Pago.Row_Version], \r\n            T.Dato1 AS [C_Factura_Compra_Medio");
            builder.Append("_Pago.Dato1], \r\n            T.Dato2 AS [C_Factura_Compra_Medio_Pago.Dato2], \r\n  ");
            builder.Append("          T.Dato3 AS [C_Factura_Compra_Medio_Pago.Dato3], \r\n            T.Dato4 ");
            builder.Append("AS [C_Factura_Compra_Medio_Pago.Dato4], \r\n            T.Dato5 AS [C_Factura_Comp");
            builder.Append("ra_Medio_Pago.Dato5], \r\n            T.Dato6 AS [C_Factura_Compra_Medio_Pago.Dato");
            // As in the other views, a constant True column is added next to the mapped columns.
            // After it, FROM names the single source set that every row of this store set is drawn
            // from.
            builder.Append("6], \r\n            True AS _from0\r\n        FROM IPointEntities.FacturaCompraMedio");
            builder.Append("PagoSet AS T\r\n    ) AS T1");
            // The key names C_Factura_Compra_Medio_Pago in IPointModelStoreContainer. The value is
            // the complete query text assembled from the fragments above.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.C_Factura_Compra_Medio_Pago", builder.ToString());
        }
    }
}
