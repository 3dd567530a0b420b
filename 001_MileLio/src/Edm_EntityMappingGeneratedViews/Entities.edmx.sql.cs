/*
 * Builds the Entity SQL query view for the IPointEntities.DocumentoSet entity set and returns it
 * keyed by that set's name, the pair shape an EntityViewContainer works with. The method appends
 * fixed fragments to one StringBuilder. Fragments split words and identifiers anywhere, so the
 * text is valid only once all of them are appended in order. The query starts from every Documento
 * row, left-joins seven per-subtype tables on the document ID, and turns each match into a boolean
 * flag. A CASE then reads the flags to construct a plain Documento or one of seven derived types.
 * No arguments or fields are read, so each call returns an equal pair.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    using System.Text;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Assembles the view text and pairs it with the qualified entity set name. Nothing is
        /// cached, so every call rebuilds the whole string from the start. The builder is local and
        /// converted only at the end, so callers only ever receive the finished query, never
        /// partial text.
        /// </summary>
        private KeyValuePair<string, string> GetView292()
        {
            // The capacity preallocates 32202 characters so the long run of appends below can fill
            // one buffer instead of repeatedly growing and copying. If edits make the text longer,
            // StringBuilder still grows on its own, so the number affects only allocation, never
            // the result.
            StringBuilder builder = new StringBuilder(32202);
            // SELECT VALUE makes each result an entity instance rather than a one-column row. The
            // text after -- is an Entity SQL line comment, and the \r\n that follows it ends that
            // comment. Dropping that line break would turn the CASE and everything up to the next
            // newline into comment text. Other \r\n sequences and spaces are layout only.
            builder.Append("\r\n    SELECT VALUE -- Constructing DocumentoSet\r\n        CASE\r\n            WHEN ");
            // The first branch builds the base Documento when no subtype flag is set. _from3 is
            // left out because it marks the Documento table itself, which every row comes from.
            // Example: a document with ID 7 that has no row in any of the seven subtype tables has
            // every tested flag false, so each NOT is true, the AND is true, and the row becomes a
            // plain Documento. This works only because the inner query turns unmatched flags into
            // false rather than null.
            builder.Append("(NOT(T9._from0) AND NOT(T9._from1) AND NOT(T9._from2) AND NOT(T9._from4) AND NOT");
            builder.Append("(T9._from5) AND NOT(T9._from6) AND NOT(T9._from7)) THEN [IPointModel.Documento](");
            // Type constructor arguments are positional: they must follow the property order of
            // IPointModel.Documento, with base properties first. Reordering or dropping a column
            // here, or in any later branch, would bind values to the wrong properties or fail to
            // match the constructor.
            builder.Append("T9.Documento_IDDocumento, T9.Documento_FechaDocumento, T9.Documento_UltimaReimpr");
            builder.Append("esion, T9.Documento_IDTipoDocumento, T9.Documento_IDEmpresa, T9.Documento_IDMone");
            builder.Append("da, T9.Documento_IDSucursal, T9.Documento_IDProximaHoja, T9.Documento_IDImpuesto");
            builder.Append("IVA, T9.Documento_IDPOS, T9.Documento_SerieInterna, T9.Documento_NumeroInterno, ");
            builder.Append("T9.Documento_FechaImpresion, T9.Documento_UsrCreacion, T9.Documento_FechaCreacio");
            builder.Append("n, T9.Documento_UsrModificacion, T9.Documento_FechaModificacion, T9.Documento_Da");
            builder.Append("to1, T9.Documento_Dato2, T9.Documento_Dato3, T9.Documento_Dato4, T9.Documento_Da");
            builder.Append("to5, T9.Documento_Dato6, T9.Documento_RowVersion, T9.Documento_Borrado, T9.Docum");
            builder.Append("ento_VersionApp, T9.Documento_Renumerando, T9.Documento_OrdenCompraCliente, T9.[");
            // Square brackets quote the alias Documento.ACTIVE_FOR_REPLICATION, which contains a
            // dot. Unquoted, T9.Documento.ACTIVE_FOR_REPLICATION would be read as a member access
            // on a Documento column, so the same quoted form is needed in every branch and in the
            // inner select. The next WHEN builds a Factura when _from0, the Factura-table flag, is
            // true.
            builder.Append("Documento.ACTIVE_FOR_REPLICATION])\r\n            WHEN T9._from0 THEN [IPointModel");
            builder.Append(".Factura](T9.Documento_IDDocumento, T9.Documento_FechaDocumento, T9.Documento_Ul");
            builder.Append("timaReimpresion, T9.Documento_IDTipoDocumento, T9.Documento_IDEmpresa, T9.Docume");
            builder.Append("nto_IDMoneda, T9.Documento_IDSucursal, T9.Documento_IDProximaHoja, T9.Documento_");
            builder.Append("IDImpuestoIVA, T9.Documento_IDPOS, T9.Documento_SerieInterna, T9.Documento_Numer");
            builder.Append("oInterno, T9.Documento_FechaImpresion, T9.Documento_UsrCreacion, T9.Documento_Fe");
            builder.Append("chaCreacion, T9.Documento_UsrModificacion, T9.Documento_FechaModificacion, T9.Do");
            builder.Append("cumento_Dato1, T9.Documento_Dato2, T9.Documento_Dato3, T9.Documento_Dato4, T9.Do");
            builder.Append("cumento_Dato5, T9.Documento_Dato6, T9.Documento_RowVersion, T9.Documento_Borrado");
            builder.Append(", T9.Documento_VersionApp, T9.Documento_Renumerando, T9.Documento_OrdenCompraCli");
            // After the shared Documento columns, each derived constructor appends the columns of
            // its own table; for Factura these come from the T8 aliases in the inner select.
            // Adding a Factura property means adding its column here, in the T8 part of the inner
            // projection and in the Factura subquery, all at matching positions.
            builder.Append("ente, T9.[Documento.ACTIVE_FOR_REPLICATION], T9.Factura_Monto, T9.Factura_TotalI");
            builder.Append("mpuestos, T9.Factura_TotalDescuentos, T9.Factura_Redondeo, T9.Factura_Descuento,");
            builder.Append(" T9.Factura_Extornada, T9.Factura_IngresoManual, T9.Factura_NumRegImpositivo, T9");
            builder.Append(".Factura_EmpresaCliente, T9.Factura_Mensaje, T9.Factura_Observaciones, T9.Factur");
            builder.Append("a_Suspendida, T9.Factura_CometariosPendiente, T9.Factura_TeimpoOperativo, T9.Fac");
            builder.Append("tura_tTipo, T9.Factura_FechaVencimiento, T9.Factura_IDCajero, T9.Factura_IDVende");
            builder.Append("dor, T9.Factura_IDEnvioVenta, T9.Factura_IDCliente, T9.Factura_IDPedido, T9.Fact");
            builder.Append("ura_IDListaPrecio, T9.Factura_IDFidelizacionCliente, T9.Factura_TotalFinalIVAInc");
            builder.Append("l, T9.Factura_TotalDescuentosSinIVA, T9.Factura_Recargo, T9.Factura_IDFacturaAnu");
            builder.Append("lacion, T9.Factura_ValorCotizacion, T9.Factura_IDArqueoApertura, T9.Factura_IDVa");
            builder.Append("leAutoGenerado, T9.Factura_IDValeVendido, T9.Factura_TotalNeto, T9.Factura_Direc");
            builder.Append("cion, T9.Factura_SerieFacturaAnulacion, T9.Factura_NumeroFacturaAnulacion, T9.Fa");
            builder.Append("ctura_DescuentoTotalUsuarioSinIVA, T9.Factura_DescuentoTotalPromoFinancierasIVAI");
            builder.Append("nc, T9.Factura_DescuentoTotalPromoReglasSinIVA, T9.Factura_DescuentoTotalPromoRe");
            builder.Append("glasIVAInc, T9.Factura_DescuentoPromoReglas, T9.Factura_DescuentoTotalPorcentaje");
            builder.Append(", T9.Factura_FactorPuntosGeneradosPromociones, T9.Factura_ComisionVendedor, T9.F");
            builder.Append("actura_ComisionVendedorColor, T9.Factura_IDUsuarioDtoAuditado, T9.Factura_IDSucu");
            builder.Append("rsalFactura, T9.Factura_ActiveForReplication, T9.Factura_CodigoDescuento, T9.Fac");
            builder.Append("tura_IDTipoEmpleadoVendedor, T9.Factura_IDRecalculoComision, T9.Factura_ImporteP");
            builder.Append("endiente, T9.Factura_tMotivoNoRegistroCliente, T9.Factura_ExpoModoVenta, T9.Fact");
            builder.Append("ura_ExpoViaTransporte, T9.Factura_ExpoClausulaVenta, T9.Factura_CotizacionUSD, T");
            builder.Append("9.Factura_DescuentoTotalPuntosIVAInc, T9.Factura_IDSucursalVenta, T9.Factura_IDC");
            builder.Append("analVenta, T9.Factura_IntervencionInterfaz, T9.Factura_PeriodoFacturacion)\r\n    ");
            // Branches are tried top to bottom and the first true one wins. If one ID were present
            // in both the Factura and Remito tables, this Remito branch would not be reached,
            // because the Factura branch above comes first. _from1 is true only when the Documento
            // row matched a row of the Remito table.
            builder.Append("        WHEN T9._from1 THEN [IPointModel.Remito](T9.Documento_IDDocumento, T9.Do");
            builder.Append("cumento_FechaDocumento, T9.Documento_UltimaReimpresion, T9.Documento_IDTipoDocum");
            builder.Append("ento, T9.Documento_IDEmpresa, T9.Documento_IDMoneda, T9.Documento_IDSucursal, T9");
            builder.Append(".Documento_IDProximaHoja, T9.Documento_IDImpuestoIVA, T9.Documento_IDPOS, T9.Doc");
            builder.Append("umento_SerieInterna, T9.Documento_NumeroInterno, T9.Documento_FechaImpresion, T9");
            builder.Append(".Documento_UsrCreacion, T9.Documento_FechaCreacion, T9.Documento_UsrModificacion");
            builder.Append(", T9.Documento_FechaModificacion, T9.Documento_Dato1, T9.Documento_Dato2, T9.Doc");
            builder.Append("umento_Dato3, T9.Documento_Dato4, T9.Documento_Dato5, T9.Documento_Dato6, T9.Doc");
            builder.Append("umento_RowVersion, T9.Documento_Borrado, T9.Documento_VersionApp, T9.Documento_R");
            builder.Append("enumerando, T9.Documento_OrdenCompraCliente, T9.[Documento.ACTIVE_FOR_REPLICATIO");
            builder.Append("N], T9.Remito_tEstado, T9.Remito_Descripcion, T9.Remito_ImporteAgencia, T9.Remit");
            builder.Append("o_ImporteFlete, T9.Remito_IDTransporte, T9.Remito_IDPedido, T9.Remito_IDDeposito");
            builder.Append("Origen, T9.Remito_IDDepositoDestino, T9.Remito_IDCliente, T9.Remito_IDUsuarioCon");
            builder.Append("firmacion, T9.Remito_IDProveedor, T9.Remito_HuboDiferenciasSKU, T9.Remito_HuboDi");
            builder.Append("ferenciasUF, T9.Remito_IDUsuarioSalida, T9.Remito_CostosAdicionales, T9.Remito_D");
            builder.Append("escCostosAdicionales, T9.Remito_RequiereSeguro, T9.Remito_Revisadoauditoria, T9.");
            builder.Append("Remito_OrdenEntregaTransporte, T9.Remito_IDFactura, T9.Remito_FechaEnviar, T9.Re");
            builder.Append("mito_FechaConfirmado, T9.Remito_MailNotificaciones, T9.Remito_FechaEstimadaArrib");
            builder.Append("o, T9.Remito_CreadoEnDestino, T9.Remito_IDDireccionDestino, T9.Remito_IDArqueoAp");
            builder.Append("ertura, T9.Remito_FechaRecibido, T9.Remito_FechaEntregado, T9.Remito_IDUsuarioRe");
            builder.Append("cepcion, T9.Remito_Bultos, T9.Remito_IDOrdenAnulacion, T9.Remito_IDOrdenWeb)\r\n  ");
            // The flag numbers do not follow branch order: the CASE tests _from0, _from1, _from4,
            // _from5, _from7 and _from6, and leaves _from2 to ELSE. Each flag is tied to its table
            // by the literal True in that table's subquery, not by its position here, so
            // renumbering means changing both places. This branch builds a Pedido when _from4 is
            // true.
            builder.Append("          WHEN T9._from4 THEN [IPointModel.Pedido](T9.Documento_IDDocumento, T9.");
            builder.Append("Documento_FechaDocumento, T9.Documento_UltimaReimpresion, T9.Documento_IDTipoDoc");
            builder.Append("umento, T9.Documento_IDEmpresa, T9.Documento_IDMoneda, T9.Documento_IDSucursal, ");
            builder.Append("T9.Documento_IDProximaHoja, T9.Documento_IDImpuestoIVA, T9.Documento_IDPOS, T9.D");
            builder.Append("ocumento_SerieInterna, T9.Documento_NumeroInterno, T9.Documento_FechaImpresion, ");
            builder.Append("T9.Documento_UsrCreacion, T9.Documento_FechaCreacion, T9.Documento_UsrModificaci");
            builder.Append("on, T9.Documento_FechaModificacion, T9.Documento_Dato1, T9.Documento_Dato2, T9.D");
            builder.Append("ocumento_Dato3, T9.Documento_Dato4, T9.Documento_Dato5, T9.Documento_Dato6, T9.D");
            builder.Append("ocumento_RowVersion, T9.Documento_Borrado, T9.Documento_VersionApp, T9.Documento");
            builder.Append("_Renumerando, T9.Documento_OrdenCompraCliente, T9.[Documento.ACTIVE_FOR_REPLICAT");
            builder.Append("ION], T9.Pedido_Descripcion, T9.Pedido_tEstado, T9.Pedido_FechaPedido, T9.Pedido");
            builder.Append("_IDSucursalOrigen, T9.Pedido_IDSucursalDestino, T9.Pedido_Fechalimite, T9.Pedido");
            builder.Append("_tPrioridad, T9.Pedido_IDCliente, T9.Pedido_IDVendedorMayorista, T9.Pedido_IDDir");
            builder.Append("eccion, T9.Pedido_IDProveedor, T9.Pedido_MailNotificaciones, T9.Pedido_CreadoEnD");
            builder.Append("estino, T9.Pedido_IDTemporada, T9.Pedido_NroPedidoExterno, T9.Pedido_IDDepositoO");
            // Fragments are cut at a fixed width with no regard to tokens, so WHEN is spread as
            // WHE here and N on the next line. Edits must be made to the joined text, never by
            // trimming one fragment on its own.
            builder.Append("rigen, T9.Pedido_IDDepositoDestino, T9.Pedido_IDUsuarioPicking)\r\n            WHE");
            // Vale is chosen by _from5, which is set from the Vale table subquery (T7).
            builder.Append("N T9._from5 THEN [IPointModel.Vale](T9.Documento_IDDocumento, T9.Documento_Fecha");
            builder.Append("Documento, T9.Documento_UltimaReimpresion, T9.Documento_IDTipoDocumento, T9.Docu");
            builder.Append("mento_IDEmpresa, T9.Documento_IDMoneda, T9.Documento_IDSucursal, T9.Documento_ID");
            builder.Append("ProximaHoja, T9.Documento_IDImpuestoIVA, T9.Documento_IDPOS, T9.Documento_SerieI");
            builder.Append("nterna, T9.Documento_NumeroInterno, T9.Documento_FechaImpresion, T9.Documento_Us");
            builder.Append("rCreacion, T9.Documento_FechaCreacion, T9.Documento_UsrModificacion, T9.Document");
            builder.Append("o_FechaModificacion, T9.Documento_Dato1, T9.Documento_Dato2, T9.Documento_Dato3,");
            builder.Append(" T9.Documento_Dato4, T9.Documento_Dato5, T9.Documento_Dato6, T9.Documento_RowVer");
            builder.Append("sion, T9.Documento_Borrado, T9.Documento_VersionApp, T9.Documento_Renumerando, T");
            builder.Append("9.Documento_OrdenCompraCliente, T9.[Documento.ACTIVE_FOR_REPLICATION], T9.Vale_M");
            builder.Append("ontoIVAInc, T9.Vale_Vencimiento, T9.Vale_FechaUso, T9.Vale_IDCliente, T9.Vale_ID");
            builder.Append("UsuarioCancelacion, T9.Vale_FechaCancelacion, T9.Vale_ComentariosCancelacion, T9");
            builder.Append(".Vale_Comentarios, T9.Vale_MontoSinIVA, T9.Vale_IDFacturaMedioPagoUso, T9.Vale_C");
            // HojaRuta, flagged by _from7 from the Hoja_Ruta table, is tested before Recibo's
            // _from6. This order matters only if one ID appeared in both tables.
            builder.Append("odigoGiftCard)\r\n            WHEN T9._from7 THEN [IPointModel.HojaRuta](T9.Docume");
            builder.Append("nto_IDDocumento, T9.Documento_FechaDocumento, T9.Documento_UltimaReimpresion, T9");
            builder.Append(".Documento_IDTipoDocumento, T9.Documento_IDEmpresa, T9.Documento_IDMoneda, T9.Do");
            builder.Append("cumento_IDSucursal, T9.Documento_IDProximaHoja, T9.Documento_IDImpuestoIVA, T9.D");
            builder.Append("ocumento_IDPOS, T9.Documento_SerieInterna, T9.Documento_NumeroInterno, T9.Docume");
            builder.Append("nto_FechaImpresion, T9.Documento_UsrCreacion, T9.Documento_FechaCreacion, T9.Doc");
            builder.Append("umento_UsrModificacion, T9.Documento_FechaModificacion, T9.Documento_Dato1, T9.D");
            builder.Append("ocumento_Dato2, T9.Documento_Dato3, T9.Documento_Dato4, T9.Documento_Dato5, T9.D");
            builder.Append("ocumento_Dato6, T9.Documento_RowVersion, T9.Documento_Borrado, T9.Documento_Vers");
            builder.Append("ionApp, T9.Documento_Renumerando, T9.Documento_OrdenCompraCliente, T9.[Documento");
            builder.Append(".ACTIVE_FOR_REPLICATION], T9.HojaRuta_Monto, T9.HojaRuta_Unidades, T9.HojaRuta_O");
            builder.Append("bservaciones, T9.HojaRuta_CantCajas, T9.HojaRuta_IDTransporte)\r\n            WHEN");
            // Recibo is chosen by _from6, which is set from the RECIBO table subquery (T5). It is
            // the last subtype tested by an explicit condition.
            builder.Append(" T9._from6 THEN [IPointModel.Recibo](T9.Documento_IDDocumento, T9.Documento_Fech");
            builder.Append("aDocumento, T9.Documento_UltimaReimpresion, T9.Documento_IDTipoDocumento, T9.Doc");
            builder.Append("umento_IDEmpresa, T9.Documento_IDMoneda, T9.Documento_IDSucursal, T9.Documento_I");
            builder.Append("DProximaHoja, T9.Documento_IDImpuestoIVA, T9.Documento_IDPOS, T9.Documento_Serie");
            builder.Append("Interna, T9.Documento_NumeroInterno, T9.Documento_FechaImpresion, T9.Documento_U");
            builder.Append("srCreacion, T9.Documento_FechaCreacion, T9.Documento_UsrModificacion, T9.Documen");
            builder.Append("to_FechaModificacion, T9.Documento_Dato1, T9.Documento_Dato2, T9.Documento_Dato3");
            builder.Append(", T9.Documento_Dato4, T9.Documento_Dato5, T9.Documento_Dato6, T9.Documento_RowVe");
            builder.Append("rsion, T9.Documento_Borrado, T9.Documento_VersionApp, T9.Documento_Renumerando, ");
            builder.Append("T9.Documento_OrdenCompraCliente, T9.[Documento.ACTIVE_FOR_REPLICATION], T9.Recib");
            builder.Append("o_IDCliente, T9.Recibo_IDArqueoApertura, T9.Recibo_MontoTotal, T9.Recibo_MontoPe");
            builder.Append("ndienteAsignar, T9.Recibo_ImporteDescuentoTotal, T9.Recibo_Observaciones, T9.Rec");
            builder.Append("ibo_IDUsuarioCobrador, T9.Recibo_ActiveForReplication, T9.Recibo_IDSucursalRecib");
            // ELSE needs no condition. It is reached only when the first branch failed, meaning at
            // least one flag is true, and when _from0, _from1, _from4, _from5, _from7 and _from6
            // are all false, which leaves _from2, the C_Factura_Compra flag. Example: a document
            // found only in C_Factura_Compra has _from2 true and the rest false, so it skips every
            // WHEN and becomes a FacturaCompra.
            builder.Append("o, T9.Recibo_IDProveedor)\r\n            ELSE [IPointModel.FacturaCompra](T9.Docum");
            builder.Append("ento_IDDocumento, T9.Documento_FechaDocumento, T9.Documento_UltimaReimpresion, T");
            builder.Append("9.Documento_IDTipoDocumento, T9.Documento_IDEmpresa, T9.Documento_IDMoneda, T9.D");
            builder.Append("ocumento_IDSucursal, T9.Documento_IDProximaHoja, T9.Documento_IDImpuestoIVA, T9.");
            builder.Append("Documento_IDPOS, T9.Documento_SerieInterna, T9.Documento_NumeroInterno, T9.Docum");
            builder.Append("ento_FechaImpresion, T9.Documento_UsrCreacion, T9.Documento_FechaCreacion, T9.Do");
            builder.Append("cumento_UsrModificacion, T9.Documento_FechaModificacion, T9.Documento_Dato1, T9.");
            builder.Append("Documento_Dato2, T9.Documento_Dato3, T9.Documento_Dato4, T9.Documento_Dato5, T9.");
            builder.Append("Documento_Dato6, T9.Documento_RowVersion, T9.Documento_Borrado, T9.Documento_Ver");
            builder.Append("sionApp, T9.Documento_Renumerando, T9.Documento_OrdenCompraCliente, T9.[Document");
            builder.Append("o.ACTIVE_FOR_REPLICATION], T9.FacturaCompra_Monto, T9.FacturaCompra_TotalImpuest");
            builder.Append("os, T9.FacturaCompra_TotalDescuentos, T9.FacturaCompra_TotalFinalIvaIncl, T9.Fac");
            builder.Append("turaCompra_ImportePendiente, T9.FacturaCompra_Redondeo, T9.FacturaCompra_Recargo");
            builder.Append(", T9.FacturaCompra_Descuento1, T9.FacturaCompra_Descuento2, T9.FacturaCompra_Des");
            builder.Append("cuento3, T9.FacturaCompra_PtajeTotalDto, T9.FacturaCompra_IDSucursalImputacion, ");
            builder.Append("T9.FacturaCompra_IDProveedor, T9.FacturaCompra_IDCliente, T9.FacturaCompra_Aprob");
            builder.Append("ada, T9.FacturaCompra_EmisorNumRegImpositivo, T9.FacturaCompra_EmisorEmpresa, T9");
            builder.Append(".FacturaCompra_EmisorDireccion, T9.FacturaCompra_Observaciones, T9.FacturaCompra");
            builder.Append("_FechaVencimiento, T9.FacturaCompra_IDUsuarioCajero, T9.FacturaCompra_IDUsuarioR");
            builder.Append("ecepcion, T9.FacturaCompra_IDOrdenCompra, T9.FacturaCompra_ValorCotizacion, T9.F");
            builder.Append("acturaCompra_CotizacionUSD, T9.FacturaCompra_IDArqueoApertura, T9.FacturaCompra_");
            builder.Append("FacturaAnulacionSerie, T9.FacturaCompra_FacturaAnulacionNumero, T9.FacturaCompra");
            builder.Append("_IDTerminoPago, T9.FacturaCompra_ActiveForReplication, T9.FacturaCompra_RatioCos");
            // END closes the CASE. The FROM wraps a derived table, aliased T9 at the very end,
            // whose select list supplies every T9 column the CASE reads. Each T1 column here is a
            // Documento property that every row has, whatever its subtype.
            builder.Append("toPlaza)\r\n        END\r\n    FROM (\r\n        SELECT T1.Documento_IDDocumento, T1.D");
            builder.Append("ocumento_FechaDocumento, T1.Documento_UltimaReimpresion, T1.Documento_IDTipoDocu");
            builder.Append("mento, T1.Documento_IDEmpresa, T1.Documento_IDMoneda, T1.Documento_IDSucursal, T");
            builder.Append("1.Documento_IDProximaHoja, T1.Documento_IDImpuestoIVA, T1.Documento_IDPOS, T1.Do");
            builder.Append("cumento_SerieInterna, T1.Documento_NumeroInterno, T1.Documento_FechaImpresion, T");
            builder.Append("1.Documento_UsrCreacion, T1.Documento_FechaCreacion, T1.Documento_UsrModificacio");
            builder.Append("n, T1.Documento_FechaModificacion, T1.Documento_Dato1, T1.Documento_Dato2, T1.Do");
            builder.Append("cumento_Dato3, T1.Documento_Dato4, T1.Documento_Dato5, T1.Documento_Dato6, T1.Do");
            builder.Append("cumento_RowVersion, T1.Documento_Borrado, T1.Documento_VersionApp, T1.Documento_");
            builder.Append("Renumerando, T1.Documento_OrdenCompraCliente, T1.[Documento.ACTIVE_FOR_REPLICATI");
            // T8 columns hold the Factura-table values, and for a document with no Factura row
            // they are all null. Only the Factura branch reads them, and it runs only when _from0
            // is true, so those nulls never reach a constructed entity.
            builder.Append("ON], T8.Factura_Monto, T8.Factura_TotalImpuestos, T8.Factura_TotalDescuentos, T8");
            builder.Append(".Factura_Redondeo, T8.Factura_Descuento, T8.Factura_Extornada, T8.Factura_Ingres");
            builder.Append("oManual, T8.Factura_NumRegImpositivo, T8.Factura_EmpresaCliente, T8.Factura_Mens");
            builder.Append("aje, T8.Factura_Observaciones, T8.Factura_Suspendida, T8.Factura_CometariosPendi");
            builder.Append("ente, T8.Factura_TeimpoOperativo, T8.Factura_tTipo, T8.Factura_FechaVencimiento,");
            builder.Append(" T8.Factura_IDCajero, T8.Factura_IDVendedor, T8.Factura_IDEnvioVenta, T8.Factura");
            builder.Append("_IDCliente, T8.Factura_IDPedido, T8.Factura_IDListaPrecio, T8.Factura_IDFideliza");
            builder.Append("cionCliente, T8.Factura_TotalFinalIVAIncl, T8.Factura_TotalDescuentosSinIVA, T8.");
            builder.Append("Factura_Recargo, T8.Factura_IDFacturaAnulacion, T8.Factura_ValorCotizacion, T8.F");
            builder.Append("actura_IDArqueoApertura, T8.Factura_IDValeAutoGenerado, T8.Factura_IDValeVendido");
            builder.Append(", T8.Factura_TotalNeto, T8.Factura_Direccion, T8.Factura_SerieFacturaAnulacion, ");
            builder.Append("T8.Factura_NumeroFacturaAnulacion, T8.Factura_DescuentoTotalUsuarioSinIVA, T8.Fa");
            builder.Append("ctura_DescuentoTotalPromoFinancierasIVAInc, T8.Factura_DescuentoTotalPromoReglas");
            builder.Append("SinIVA, T8.Factura_DescuentoTotalPromoReglasIVAInc, T8.Factura_DescuentoPromoReg");
            builder.Append("las, T8.Factura_DescuentoTotalPorcentaje, T8.Factura_FactorPuntosGeneradosPromoc");
            builder.Append("iones, T8.Factura_ComisionVendedor, T8.Factura_ComisionVendedorColor, T8.Factura");
            builder.Append("_IDUsuarioDtoAuditado, T8.Factura_IDSucursalFactura, T8.Factura_ActiveForReplica");
            builder.Append("tion, T8.Factura_CodigoDescuento, T8.Factura_IDTipoEmpleadoVendedor, T8.Factura_");
            builder.Append("IDRecalculoComision, T8.Factura_ImportePendiente, T8.Factura_tMotivoNoRegistroCl");
            builder.Append("iente, T8.Factura_ExpoModoVenta, T8.Factura_ExpoViaTransporte, T8.Factura_ExpoCl");
            builder.Append("ausulaVenta, T8.Factura_CotizacionUSD, T8.Factura_DescuentoTotalPuntosIVAInc, T8");
            builder.Append(".Factura_IDSucursalVenta, T8.Factura_IDCanalVenta, T8.Factura_IntervencionInterf");
            // Remito-table values come from T2 and are null when the document has no Remito row.
            builder.Append("az, T8.Factura_PeriodoFacturacion, T2.Remito_tEstado, T2.Remito_Descripcion, T2.");
            builder.Append("Remito_ImporteAgencia, T2.Remito_ImporteFlete, T2.Remito_IDTransporte, T2.Remito");
            builder.Append("_IDPedido, T2.Remito_IDDepositoOrigen, T2.Remito_IDDepositoDestino, T2.Remito_ID");
            builder.Append("Cliente, T2.Remito_IDUsuarioConfirmacion, T2.Remito_IDProveedor, T2.Remito_HuboD");
            builder.Append("iferenciasSKU, T2.Remito_HuboDiferenciasUF, T2.Remito_IDUsuarioSalida, T2.Remito");
            builder.Append("_CostosAdicionales, T2.Remito_DescCostosAdicionales, T2.Remito_RequiereSeguro, T");
            builder.Append("2.Remito_Revisadoauditoria, T2.Remito_OrdenEntregaTransporte, T2.Remito_IDFactur");
            builder.Append("a, T2.Remito_FechaEnviar, T2.Remito_FechaConfirmado, T2.Remito_MailNotificacione");
            builder.Append("s, T2.Remito_FechaEstimadaArribo, T2.Remito_CreadoEnDestino, T2.Remito_IDDirecci");
            builder.Append("onDestino, T2.Remito_IDArqueoApertura, T2.Remito_FechaRecibido, T2.Remito_FechaE");
            builder.Append("ntregado, T2.Remito_IDUsuarioRecepcion, T2.Remito_Bultos, T2.Remito_IDOrdenAnula");
            // Pedido-table values from T6 follow, then Vale values from T7. Each group is null for
            // documents without a row in that table.
            builder.Append("cion, T2.Remito_IDOrdenWeb, T6.Pedido_Descripcion, T6.Pedido_tEstado, T6.Pedido_");
            builder.Append("FechaPedido, T6.Pedido_IDSucursalOrigen, T6.Pedido_IDSucursalDestino, T6.Pedido_");
            builder.Append("Fechalimite, T6.Pedido_tPrioridad, T6.Pedido_IDCliente, T6.Pedido_IDVendedorMayo");
            builder.Append("rista, T6.Pedido_IDDireccion, T6.Pedido_IDProveedor, T6.Pedido_MailNotificacione");
            builder.Append("s, T6.Pedido_CreadoEnDestino, T6.Pedido_IDTemporada, T6.Pedido_NroPedidoExterno,");
            builder.Append(" T6.Pedido_IDDepositoOrigen, T6.Pedido_IDDepositoDestino, T6.Pedido_IDUsuarioPic");
            builder.Append("king, T7.Vale_MontoIVAInc, T7.Vale_Vencimiento, T7.Vale_FechaUso, T7.Vale_IDClie");
            builder.Append("nte, T7.Vale_IDUsuarioCancelacion, T7.Vale_FechaCancelacion, T7.Vale_Comentarios");
            builder.Append("Cancelacion, T7.Vale_Comentarios, T7.Vale_MontoSinIVA, T7.Vale_IDFacturaMedioPag");
            // HojaRuta values from T3 follow, then Recibo values from T5 and FacturaCompra values
            // from T4. The projection groups columns by subtype rather than by join order, because
            // the CASE reads them by alias.
            builder.Append("oUso, T7.Vale_CodigoGiftCard, T3.HojaRuta_Monto, T3.HojaRuta_Unidades, T3.HojaRu");
            builder.Append("ta_Observaciones, T3.HojaRuta_CantCajas, T3.HojaRuta_IDTransporte, T5.Recibo_IDC");
            builder.Append("liente, T5.Recibo_IDArqueoApertura, T5.Recibo_MontoTotal, T5.Recibo_MontoPendien");
            builder.Append("teAsignar, T5.Recibo_ImporteDescuentoTotal, T5.Recibo_Observaciones, T5.Recibo_I");
            builder.Append("DUsuarioCobrador, T5.Recibo_ActiveForReplication, T5.Recibo_IDSucursalRecibo, T5");
            builder.Append(".Recibo_IDProveedor, T4.FacturaCompra_Monto, T4.FacturaCompra_TotalImpuestos, T4");
            builder.Append(".FacturaCompra_TotalDescuentos, T4.FacturaCompra_TotalFinalIvaIncl, T4.FacturaCo");
            builder.Append("mpra_ImportePendiente, T4.FacturaCompra_Redondeo, T4.FacturaCompra_Recargo, T4.F");
            builder.Append("acturaCompra_Descuento1, T4.FacturaCompra_Descuento2, T4.FacturaCompra_Descuento");
            builder.Append("3, T4.FacturaCompra_PtajeTotalDto, T4.FacturaCompra_IDSucursalImputacion, T4.Fac");
            builder.Append("turaCompra_IDProveedor, T4.FacturaCompra_IDCliente, T4.FacturaCompra_Aprobada, T");
            builder.Append("4.FacturaCompra_EmisorNumRegImpositivo, T4.FacturaCompra_EmisorEmpresa, T4.Factu");
            builder.Append("raCompra_EmisorDireccion, T4.FacturaCompra_Observaciones, T4.FacturaCompra_Fecha");
            builder.Append("Vencimiento, T4.FacturaCompra_IDUsuarioCajero, T4.FacturaCompra_IDUsuarioRecepci");
            builder.Append("on, T4.FacturaCompra_IDOrdenCompra, T4.FacturaCompra_ValorCotizacion, T4.Factura");
            builder.Append("Compra_CotizacionUSD, T4.FacturaCompra_IDArqueoApertura, T4.FacturaCompra_Factur");
            builder.Append("aAnulacionSerie, T4.FacturaCompra_FacturaAnulacionNumero, T4.FacturaCompra_IDTer");
            builder.Append("minoPago, T4.FacturaCompra_ActiveForReplication, T4.FacturaCompra_RatioCostoPlaz");
            // Each flag is a literal True inside its table's subquery, so after a LEFT OUTER JOIN
            // it is True when a row matched and null when none did. The AND with IS NOT NULL turns
            // that null into false, since null AND false is false. Without it, a plain document
            // would give NOT(null), which is null, so the first WHEN would not be true. Every
            // later WHEN would be null as well, and the row would fall into ELSE and be built as a
            // FacturaCompra.
            builder.Append("a, (T8._from0 AND T8._from0 IS NOT NULL) AS _from0, (T2._from1 AND T2._from1 IS ");
            // _from3 is taken as is. T1 is the driving side of every join, so its literal True is
            // never nulled out.
            builder.Append("NOT NULL) AS _from1, (T4._from2 AND T4._from2 IS NOT NULL) AS _from2, T1._from3,");
            builder.Append(" (T6._from4 AND T6._from4 IS NOT NULL) AS _from4, (T7._from5 AND T7._from5 IS NO");
            builder.Append("T NULL) AS _from5, (T5._from6 AND T5._from6 IS NOT NULL) AS _from6, (T3._from7 A");
            // The inner query starts from the Documento table (T1) and attaches each subtype table
            // with a LEFT OUTER JOIN. Every Documento row therefore yields a result row whether or
            // not any subtype table has a matching ID. If a joined table held more than one row
            // with the same ID, the Documento row would repeat once per match, since nothing here
            // groups or removes duplicates.
            builder.Append("ND T3._from7 IS NOT NULL) AS _from7\r\n        FROM  (\r\n            SELECT \r\n     ");
            // Each store column is renamed to a Table_Property alias. The outer select and the
            // CASE refer to these aliases, not to the store names.
            builder.Append("           T.ID_Documento AS Documento_IDDocumento, \r\n                T.Fecha_Do");
            builder.Append("cumento AS Documento_FechaDocumento, \r\n                T.Ultima_Reimpresion AS D");
            builder.Append("ocumento_UltimaReimpresion, \r\n                T.ID_Tipo_Documento AS Documento_I");
            builder.Append("DTipoDocumento, \r\n                T.ID_Empresa AS Documento_IDEmpresa, \r\n       ");
            builder.Append("         T.ID_Moneda AS Documento_IDMoneda, \r\n                T.ID_Sucursal_Emis");
            // Store and property names do not always match: ID_Sucursal_Emision becomes
            // Documento_IDSucursal and ID_Doc_Prox_Hoja becomes Documento_IDProximaHoja. A rename
            // on either side has to be reflected here.
            builder.Append("ion AS Documento_IDSucursal, \r\n                T.ID_Doc_Prox_Hoja AS Documento_I");
            builder.Append("DProximaHoja, \r\n                T.ID_ImpuestoIVA AS Documento_IDImpuestoIVA, \r\n ");
            builder.Append("               T.ID_POS AS Documento_IDPOS, \r\n                T.Serie_Interna AS");
            builder.Append(" Documento_SerieInterna, \r\n                T.Numero_Interno AS Documento_NumeroI");
            builder.Append("nterno, \r\n                T.Fecha_Impresion AS Documento_FechaImpresion, \r\n     ");
            builder.Append("           T.Usr_Creacion AS Documento_UsrCreacion, \r\n                T.Fecha_Cr");
            builder.Append("eacion AS Documento_FechaCreacion, \r\n                T.Usr_Modificacion AS Docum");
            builder.Append("ento_UsrModificacion, \r\n                T.Fecha_Modificacion AS Documento_FechaM");
            builder.Append("odificacion, \r\n                T.Dato1 AS Documento_Dato1, \r\n                T.D");
            builder.Append("ato2 AS Documento_Dato2, \r\n                T.Dato3 AS Documento_Dato3, \r\n       ");
            builder.Append("         T.Dato4 AS Documento_Dato4, \r\n                T.Dato5 AS Documento_Dato");
            builder.Append("5, \r\n                T.Dato6 AS Documento_Dato6, \r\n                T.Row_Version");
            builder.Append(" AS Documento_RowVersion, \r\n                T.Borrado AS Documento_Borrado, \r\n  ");
            builder.Append("              T.Version_App AS Documento_VersionApp, \r\n                T.Renumer");
            builder.Append("ando AS Documento_Renumerando, \r\n                T.Orden_Compra_Cliente AS Docum");
            // The store column ACTIVE_FOR_REPLICATION gets the dotted alias used throughout the
            // outer query, which is why that alias needs brackets at each use.
            builder.Append("ento_OrdenCompraCliente, \r\n                T.ACTIVE_FOR_REPLICATION AS [Document");
            // True AS _from3 marks rows from the Documento table. IPointModelStoreContainer is the
            // storage-side container that qualifies every table name in this query.
            builder.Append("o.ACTIVE_FOR_REPLICATION], \r\n                True AS _from3\r\n            FROM IP");
            // Remito rows (T2) are matched on ID_Documento. A document without a Remito row gets
            // null in every T2 column, including _from1.
            builder.Append("ointModelStoreContainer.Documento AS T) AS T1\r\n            LEFT OUTER JOIN (\r\n  ");
            builder.Append("          SELECT \r\n                T.ID_Documento AS Documento_IDDocumento, \r\n  ");
            builder.Append("              T.Estado AS Remito_tEstado, \r\n                T.Descripcion AS Rem");
            builder.Append("ito_Descripcion, \r\n                T.Importe_Agencia AS Remito_ImporteAgencia, \r");
            builder.Append("\n                T.Importe_Flete AS Remito_ImporteFlete, \r\n                T.ID_");
            builder.Append("Transporte AS Remito_IDTransporte, \r\n                T.ID_Pedido AS Remito_IDPed");
            builder.Append("ido, \r\n                T.ID_Deposito_Origen AS Remito_IDDepositoOrigen, \r\n      ");
            builder.Append("          T.ID_Deposito_Destino AS Remito_IDDepositoDestino, \r\n                T");
            builder.Append(".ID_Cliente AS Remito_IDCliente, \r\n                T.ID_Usuario_Confirmacion AS ");
            builder.Append("Remito_IDUsuarioConfirmacion, \r\n                T.ID_Proveedor AS Remito_IDProve");
            builder.Append("edor, \r\n                T.Hubo_Diferencias_SKU AS Remito_HuboDiferenciasSKU, \r\n ");
            builder.Append("               T.Hubo_Diferencias_UF AS Remito_HuboDiferenciasUF, \r\n            ");
            builder.Append("    T.ID_Usuario_Salida AS Remito_IDUsuarioSalida, \r\n                T.Costos_Ad");
            builder.Append("icionales AS Remito_CostosAdicionales, \r\n                T.Desc_Costos_Adicional");
            builder.Append("es AS Remito_DescCostosAdicionales, \r\n                T.Requiere_Seguro AS Remit");
            builder.Append("o_RequiereSeguro, \r\n                T.Revisado_auditoria AS Remito_Revisadoaudit");
            builder.Append("oria, \r\n                T.Orden_Entrega_Transporte AS Remito_OrdenEntregaTranspo");
            builder.Append("rte, \r\n                T.ID_Factura AS Remito_IDFactura, \r\n                T.Fec");
            builder.Append("ha_Enviar AS Remito_FechaEnviar, \r\n                T.Fecha_Confirmado AS Remito_");
            builder.Append("FechaConfirmado, \r\n                T.Mail_Notificaciones AS Remito_MailNotificac");
            builder.Append("iones, \r\n                T.Fecha_Estimada_Arribo AS Remito_FechaEstimadaArribo, ");
            builder.Append("\r\n                T.Creado_En_Destino AS Remito_CreadoEnDestino, \r\n             ");
            builder.Append("   T.ID_Direccion_Destino AS Remito_IDDireccionDestino, \r\n                T.ID_A");
            builder.Append("RQUEO_APERTURA AS Remito_IDArqueoApertura, \r\n                T.FECHA_RECIBIDO AS");
            builder.Append(" Remito_FechaRecibido, \r\n                T.FECHA_ENTREGADO AS Remito_FechaEntreg");
            builder.Append("ado, \r\n                T.ID_Usuario_Recepcion AS Remito_IDUsuarioRecepcion, \r\n  ");
            builder.Append("              T.Bultos AS Remito_Bultos, \r\n                T.ID_ORDEN_ANULACION ");
            builder.Append("AS Remito_IDOrdenAnulacion, \r\n                T.ID_Orden_Web AS Remito_IDOrdenWe");
            // The literal True becomes _from1, the flag the CASE uses to pick Remito.
            builder.Append("b, \r\n                True AS _from1\r\n            FROM IPointModelStoreContainer.");
            builder.Append("Remito AS T) AS T2\r\n            ON T1.Documento_IDDocumento = T2.Documento_IDDoc");
            // The Hoja_Ruta table joins as T3 and supplies _from7. Its entity type is named
            // HojaRuta, so the table name and the type name differ here.
            builder.Append("umento\r\n            LEFT OUTER JOIN (\r\n            SELECT \r\n                T.ID");
            builder.Append("_Documento AS Documento_IDDocumento, \r\n                T.Monto AS HojaRuta_Monto");
            builder.Append(", \r\n                T.Unidades AS HojaRuta_Unidades, \r\n                T.Observa");
            builder.Append("ciones AS HojaRuta_Observaciones, \r\n                T.Cant_Cajas AS HojaRuta_Can");
            builder.Append("tCajas, \r\n                T.ID_Transporte AS HojaRuta_IDTransporte, \r\n          ");
            builder.Append("      True AS _from7\r\n            FROM IPointModelStoreContainer.Hoja_Ruta AS T)");
            builder.Append(" AS T3\r\n            ON T1.Documento_IDDocumento = T3.Documento_IDDocumento\r\n    ");
            // C_Factura_Compra joins as T4 and supplies _from2, the only subtype flag the CASE
            // does not test by name, because FacturaCompra is built by the ELSE branch.
            builder.Append("        LEFT OUTER JOIN (\r\n            SELECT \r\n                T.ID_Documento A");
            builder.Append("S Documento_IDDocumento, \r\n                T.Monto AS FacturaCompra_Monto, \r\n   ");
            builder.Append("             T.Total_Impuestos AS FacturaCompra_TotalImpuestos, \r\n              ");
            builder.Append("  T.Total_Descuentos AS FacturaCompra_TotalDescuentos, \r\n                T.Total");
            builder.Append("_Final_Iva_Incl AS FacturaCompra_TotalFinalIvaIncl, \r\n                T.Importe_");
            builder.Append("Pendiente AS FacturaCompra_ImportePendiente, \r\n                T.Redondeo AS Fac");
            builder.Append("turaCompra_Redondeo, \r\n                T.Recargo AS FacturaCompra_Recargo, \r\n   ");
            builder.Append("             T.Descuento1 AS FacturaCompra_Descuento1, \r\n                T.Descu");
            builder.Append("ento2 AS FacturaCompra_Descuento2, \r\n                T.Descuento3 AS FacturaComp");
            builder.Append("ra_Descuento3, \r\n                T.Ptaje_Total_Dto AS FacturaCompra_PtajeTotalDt");
            builder.Append("o, \r\n                T.ID_Sucursal_Imputacion AS FacturaCompra_IDSucursalImputac");
            builder.Append("ion, \r\n                T.ID_Proveedor AS FacturaCompra_IDProveedor, \r\n          ");
            builder.Append("      T.ID_Cliente AS FacturaCompra_IDCliente, \r\n                T.Aprobada AS F");
            builder.Append("acturaCompra_Aprobada, \r\n                T.Emisor_Num_Reg_Impositivo AS FacturaC");
            builder.Append("ompra_EmisorNumRegImpositivo, \r\n                T.Emisor_Empresa AS FacturaCompr");
            builder.Append("a_EmisorEmpresa, \r\n                T.Emisor_Direccion AS FacturaCompra_EmisorDir");
            builder.Append("eccion, \r\n                T.Observaciones AS FacturaCompra_Observaciones, \r\n    ");
            builder.Append("            T.Fecha_Vencimiento AS FacturaCompra_FechaVencimiento, \r\n           ");
            builder.Append("     T.ID_Usuario_Cajero AS FacturaCompra_IDUsuarioCajero, \r\n                T.I");
            builder.Append("D_Usuario_Recepcion AS FacturaCompra_IDUsuarioRecepcion, \r\n                T.ID_");
            builder.Append("Orden_Compra AS FacturaCompra_IDOrdenCompra, \r\n                T.Valor_Cotizacio");
            builder.Append("n AS FacturaCompra_ValorCotizacion, \r\n                T.Cotizacion_USD AS Factur");
            builder.Append("aCompra_CotizacionUSD, \r\n                T.ID_ARQUEO_APERTURA AS FacturaCompra_I");
            builder.Append("DArqueoApertura, \r\n                T.Serie_Factura_Anulacion AS FacturaCompra_Fa");
            builder.Append("cturaAnulacionSerie, \r\n                T.Numero_Factura_Anulacion AS FacturaComp");
            builder.Append("ra_FacturaAnulacionNumero, \r\n                T.ID_TERMINO_PAGO AS FacturaCompra_");
            builder.Append("IDTerminoPago, \r\n                T.ACTIVE_FOR_REPLICATION AS FacturaCompra_Activ");
            builder.Append("eForReplication, \r\n                T.RATIO_COSTO_PLAZA AS FacturaCompra_RatioCos");
            // True AS _from2 is the C_Factura_Compra flag that ultimately selects the ELSE branch.
            builder.Append("toPlaza, \r\n                True AS _from2\r\n            FROM IPointModelStoreCont");
            builder.Append("ainer.C_Factura_Compra AS T) AS T4\r\n            ON T1.Documento_IDDocumento = T4");
            // RECIBO joins as T5 and supplies _from6. Its key column is spelled ID_DOCUMENTO, and
            // the Documento_IDDocumento alias makes it line up with the other join conditions.
            builder.Append(".Documento_IDDocumento\r\n            LEFT OUTER JOIN (\r\n            SELECT \r\n    ");
            builder.Append("            T.ID_DOCUMENTO AS Documento_IDDocumento, \r\n                T.ID_CLIE");
            builder.Append("NTE AS Recibo_IDCliente, \r\n                T.ID_ARQUEO_APERTURA AS Recibo_IDArqu");
            builder.Append("eoApertura, \r\n                T.Monto_Total AS Recibo_MontoTotal, \r\n            ");
            builder.Append("    T.Monto_Pendiente_Asignar AS Recibo_MontoPendienteAsignar, \r\n               ");
            builder.Append(" T.Importe_Descuento_Total AS Recibo_ImporteDescuentoTotal, \r\n                T.");
            builder.Append("Observaciones AS Recibo_Observaciones, \r\n                T.ID_Usuario_Cobrador A");
            builder.Append("S Recibo_IDUsuarioCobrador, \r\n                T.ACTIVE_FOR_REPLICATION AS Recibo");
            builder.Append("_ActiveForReplication, \r\n                T.ID_Sucursal_Recibo AS Recibo_IDSucurs");
            builder.Append("alRecibo, \r\n                T.ID_PROVEEDOR AS Recibo_IDProveedor, \r\n            ");
            // True AS _from6 is the Recibo flag.
            builder.Append("    True AS _from6\r\n            FROM IPointModelStoreContainer.RECIBO AS T) AS T");
            builder.Append("5\r\n            ON T1.Documento_IDDocumento = T5.Documento_IDDocumento\r\n         ");
            // Pedido (T6) is keyed by ID_Pedido rather than ID_Documento, and that value is
            // aliased to Documento_IDDocumento. A Pedido is therefore recognized only when its
            // ID_Pedido equals the ID_Documento of a Documento row.
            builder.Append("   LEFT OUTER JOIN (\r\n            SELECT \r\n                T.ID_Pedido AS Docume");
            builder.Append("nto_IDDocumento, \r\n                T.Descripcion AS Pedido_Descripcion, \r\n      ");
            builder.Append("          T.Estado AS Pedido_tEstado, \r\n                T.Fecha_Pedido AS Pedido");
            builder.Append("_FechaPedido, \r\n                T.ID_Sucursal_Origen AS Pedido_IDSucursalOrigen,");
            builder.Append(" \r\n                T.ID_Sucursal_Destino AS Pedido_IDSucursalDestino, \r\n        ");
            builder.Append("        T.Fecha_limite AS Pedido_Fechalimite, \r\n                T.Prioridad AS P");
            builder.Append("edido_tPrioridad, \r\n                T.ID_Cliente AS Pedido_IDCliente, \r\n        ");
            // ID_Vendedor maps to Pedido_IDVendedorMayorista and ID_Direccion_Envio maps to
            // Pedido_IDDireccion, so the property names here cannot be derived from the column
            // names.
            builder.Append("        T.ID_Vendedor AS Pedido_IDVendedorMayorista, \r\n                T.ID_Dire");
            builder.Append("ccion_Envio AS Pedido_IDDireccion, \r\n                T.ID_Proveedor AS Pedido_ID");
            builder.Append("Proveedor, \r\n                T.Mail_Notificaciones AS Pedido_MailNotificaciones,");
            builder.Append(" \r\n                T.Creado_En_Destino AS Pedido_CreadoEnDestino, \r\n            ");
            builder.Append("    T.ID_Temporada AS Pedido_IDTemporada, \r\n                T.Nro_Pedido_Externo");
            builder.Append(" AS Pedido_NroPedidoExterno, \r\n                T.ID_Deposito_Origen AS Pedido_ID");
            builder.Append("DepositoOrigen, \r\n                T.ID_Deposito_Destino AS Pedido_IDDepositoDest");
            builder.Append("ino, \r\n                T.ID_Usuario_Picking AS Pedido_IDUsuarioPicking, \r\n      ");
            // True AS _from4 is the Pedido flag.
            builder.Append("          True AS _from4\r\n            FROM IPointModelStoreContainer.Pedido AS T");
            builder.Append(") AS T6\r\n            ON T1.Documento_IDDocumento = T6.Documento_IDDocumento\r\n   ");
            // Vale joins as T7 and supplies _from5.
            builder.Append("         LEFT OUTER JOIN (\r\n            SELECT \r\n                T.ID_Documento ");
            // Monto is exposed as Vale_MontoIVAInc, while Monto_Sin_IVA further down becomes
            // Vale_MontoSinIVA. The store name Monto maps to a different property in each table
            // that has it, as with Factura_Monto and HojaRuta_Monto.
            builder.Append("AS Documento_IDDocumento, \r\n                T.Monto AS Vale_MontoIVAInc, \r\n     ");
            builder.Append("           T.Vencimiento AS Vale_Vencimiento, \r\n                T.Fecha_Uso AS V");
            builder.Append("ale_FechaUso, \r\n                T.ID_Cliente AS Vale_IDCliente, \r\n              ");
            builder.Append("  T.ID_Usuario_Cancelacion AS Vale_IDUsuarioCancelacion, \r\n                T.Fec");
            builder.Append("ha_Cancelacion AS Vale_FechaCancelacion, \r\n                T.Comentarios_Cancela");
            builder.Append("cion AS Vale_ComentariosCancelacion, \r\n                T.Comentarios AS Vale_Com");
            builder.Append("entarios, \r\n                T.Monto_Sin_IVA AS Vale_MontoSinIVA, \r\n             ");
            builder.Append("   T.ID_Factura_Medio_Pago_Uso AS Vale_IDFacturaMedioPagoUso, \r\n                ");
            // True AS _from5 is the Vale flag.
            builder.Append("T.Codigo_GiftCard AS Vale_CodigoGiftCard, \r\n                True AS _from5\r\n    ");
            builder.Append("        FROM IPointModelStoreContainer.Vale AS T) AS T7\r\n            ON T1.Docum");
            // Factura is the last join (T8) yet owns _from0, the first subtype flag tested in the
            // CASE. Join order therefore has no effect on which type is built; only the CASE order
            // does.
            builder.Append("ento_IDDocumento = T7.Documento_IDDocumento\r\n            LEFT OUTER JOIN (\r\n    ");
            builder.Append("        SELECT \r\n                T.ID_Documento AS Documento_IDDocumento, \r\n    ");
            builder.Append("            T.Monto AS Factura_Monto, \r\n                T.Total_Impuestos AS Fac");
            builder.Append("tura_TotalImpuestos, \r\n                T.Total_Descuentos AS Factura_TotalDescue");
            builder.Append("ntos, \r\n                T.Redondeo AS Factura_Redondeo, \r\n                T.Desc");
            builder.Append("uento AS Factura_Descuento, \r\n                T.Extornada AS Factura_Extornada, ");
            builder.Append("\r\n                T.Ingreso_Manual AS Factura_IngresoManual, \r\n                T");
            builder.Append(".Num_Reg_Impositivo AS Factura_NumRegImpositivo, \r\n                T.Empresa_Cli");
            builder.Append("ente AS Factura_EmpresaCliente, \r\n                T.Mensaje AS Factura_Mensaje, ");
            builder.Append("\r\n                T.Observaciones AS Factura_Observaciones, \r\n                T.");
            builder.Append("Suspendida AS Factura_Suspendida, \r\n                T.Cometarios_Pendiente AS Fa");
            builder.Append("ctura_CometariosPendiente, \r\n                T.Teimpo_Operativo AS Factura_Teimp");
            builder.Append("oOperativo, \r\n                T.Tipo AS Factura_tTipo, \r\n                T.Fecha");
            builder.Append("_Vencimiento AS Factura_FechaVencimiento, \r\n                T.ID_Usuario_Cajero ");
            builder.Append("AS Factura_IDCajero, \r\n                T.ID_Usuario_Vendedor AS Factura_IDVended");
            builder.Append("or, \r\n                T.ID_Envio_Venta AS Factura_IDEnvioVenta, \r\n              ");
            builder.Append("  T.ID_Cliente AS Factura_IDCliente, \r\n                T.ID_Pedido AS Factura_ID");
            builder.Append("Pedido, \r\n                T.ID_Lista_Precio AS Factura_IDListaPrecio, \r\n        ");
            builder.Append("        T.ID_Fidelizacion_Cliente AS Factura_IDFidelizacionCliente, \r\n          ");
            builder.Append("      T.Total_Final_Iva_Incl AS Factura_TotalFinalIVAIncl, \r\n                T.T");
            builder.Append("otal_Descuentos_Sin_Iva AS Factura_TotalDescuentosSinIVA, \r\n                T.Re");
            builder.Append("cargo AS Factura_Recargo, \r\n                T.ID_Factura_Anulacion AS Factura_ID");
            builder.Append("FacturaAnulacion, \r\n                T.Valor_Cotizacion AS Factura_ValorCotizacio");
            builder.Append("n, \r\n                T.ID_ARQUEO_APERTURA AS Factura_IDArqueoApertura, \r\n       ");
            builder.Append("         T.ID_Vale_AutoGen AS Factura_IDValeAutoGenerado, \r\n                T.ID");
            // ID_Vale maps to Factura_IDValeVendido and Total_Neto_Sin_IVA to Factura_TotalNeto,
            // so these property names differ from their store columns.
            builder.Append("_Vale AS Factura_IDValeVendido, \r\n                T.Total_Neto_Sin_IVA AS Factur");
            builder.Append("a_TotalNeto, \r\n                T.Direccion AS Factura_Direccion, \r\n             ");
            builder.Append("   T.Serie_Factura_Anulacion AS Factura_SerieFacturaAnulacion, \r\n               ");
            builder.Append(" T.Numero_Factura_Anulacion AS Factura_NumeroFacturaAnulacion, \r\n               ");
            builder.Append(" T.Total_Dto_Usuario_SIN_IVA AS Factura_DescuentoTotalUsuarioSinIVA, \r\n         ");
            builder.Append("       T.Total_Dto_Promo_Financieras_IVA_INC AS Factura_DescuentoTotalPromoFinan");
            builder.Append("cierasIVAInc, \r\n                T.Total_Dto_Promo_Reglas_SIN_IVA AS Factura_Desc");
            builder.Append("uentoTotalPromoReglasSinIVA, \r\n                T.Total_Dto_Promo_Reglas_IVA_inc ");
            builder.Append("AS Factura_DescuentoTotalPromoReglasIVAInc, \r\n                T.Dto_Promo_Reglas");
            builder.Append(" AS Factura_DescuentoPromoReglas, \r\n                T.Ptaje_Dto_Total AS Factura");
            builder.Append("_DescuentoTotalPorcentaje, \r\n                T.Factor_Puntos_Generados AS Factur");
            builder.Append("a_FactorPuntosGeneradosPromociones, \r\n                T.Comision_Vendedor AS Fac");
            builder.Append("tura_ComisionVendedor, \r\n                T.Comision_Vendedor_Color AS Factura_Co");
            builder.Append("misionVendedorColor, \r\n                T.ID_Usr_Dto_Auditado AS Factura_IDUsuari");
            builder.Append("oDtoAuditado, \r\n                T.ID_Sucursal_Factura AS Factura_IDSucursalFactu");
            builder.Append("ra, \r\n                T.ACTIVE_FOR_REPLICATION AS Factura_ActiveForReplication, ");
            builder.Append("\r\n                T.Codigo_Descuento AS Factura_CodigoDescuento, \r\n             ");
            builder.Append("   T.ID_Tipo_Empleado_Vendedor AS Factura_IDTipoEmpleadoVendedor, \r\n            ");
            builder.Append("    T.ID_Recalculo_Comision AS Factura_IDRecalculoComision, \r\n                T.");
            builder.Append("Importe_Pendiente AS Factura_ImportePendiente, \r\n                T.MOTIVO_NO_REG");
            builder.Append("ISTRO_CLIENTE AS Factura_tMotivoNoRegistroCliente, \r\n                T.EXPO_MOD_");
            builder.Append("VTA AS Factura_ExpoModoVenta, \r\n                T.EXPO_VIA_TRANSPORTE AS Factura");
            builder.Append("_ExpoViaTransporte, \r\n                T.EXPO_CLAUSULA_VTA AS Factura_ExpoClausul");
            builder.Append("aVenta, \r\n                T.Cotizacion_USD AS Factura_CotizacionUSD, \r\n         ");
            builder.Append("       T.Total_Dto_Puntos_IVA_INC AS Factura_DescuentoTotalPuntosIVAInc, \r\n     ");
            builder.Append("           T.ID_Sucursal_Venta AS Factura_IDSucursalVenta, \r\n                T.I");
            builder.Append("D_CANAL_VENTA AS Factura_IDCanalVenta, \r\n                T.Intervencion_Interfaz");
            builder.Append(" AS Factura_IntervencionInterfaz, \r\n                T.PERIODO_FACTURACION AS Fac");
            // True AS _from0 ends the Factura projection. Factura.ID_Documento then joins to T1
            // like every other subtype table.
            builder.Append("tura_PeriodoFacturacion, \r\n                True AS _from0\r\n            FROM IPoi");
            builder.Append("ntModelStoreContainer.Factura AS T) AS T8\r\n            ON T1.Documento_IDDocumen");
            // The closing parenthesis ends the derived table opened after FROM, and T9 names it
            // for the outer CASE and projection. Nothing follows, so the query has no WHERE clause
            // and returns one entity per joined row.
            builder.Append("to = T8.Documento_IDDocumento\r\n    ) AS T9");
            // The key is the container-qualified name of the entity set this view populates.
            // ToString produces the finished query, and the builder is not used afterwards.
            return new KeyValuePair<string, string>("IPointEntities.DocumentoSet", builder.ToString());
        }
    }
}
