/*
 * Supplies Entity Framework with pre-built Entity SQL mapping views for two views of the store.
 * Each private method returns a pair: the key names an extent as container.set, and the value is
 * an Entity SQL query that produces that extent's rows from the other side of the mapping.
 * GetView530 reads the store view VW_Facturas_Compra and constructs IPointModel.VWFacturasCompra
 * entities. GetView531 and GetView532 form a mirror pair for stock movement descriptions: one
 * builds the store rows from the entity set, and the other builds the entities from the store
 * view. The methods share no state, and each builds its text afresh on every call.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    
    /// <summary>
    /// The mapping metadata containing the views that correspond to certain sets in the metadata workspaces.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Gets the QueryView for the extent "IPointEntities.VWFacturasCompra".
        /// </summary>
        /// <returns>The view for the extent.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView530()
        {
            // Preallocates the builder with 9586 characters of capacity. The number only sizes the
            // first buffer, so if edits make the query longer, the builder simply grows and the
            // result is unchanged.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(9586);
            // The query has two layers. The inner SELECT renames each store view column to a
            // VWFacturasCompra_-prefixed alias, and this outer SELECT VALUE passes those aliases
            // to the IPointModel.VWFacturasCompra type constructor. Entity SQL type constructor
            // arguments bind by position, so this list must follow the entity type's property
            // order, not the inner SELECT's order. The leading \r\n and spaces are layout only,
            // and the text after -- is an Entity SQL comment.
            builder.Append("\r\n    SELECT VALUE -- Constructing VWFacturasCompra\r\n        [IPointModel.VWFact");
            // Chunks are cut at fixed widths regardless of token boundaries, so identifiers are
            // split across calls: VWFact on the line above and urasCompra here join to
            // VWFacturasCompra. The pieces are appended with nothing between them, so reordering,
            // dropping or inserting a chunk corrupts the names at its edges.
            builder.Append("urasCompra](T1.VWFacturasCompra_IDDocumento, T1.VWFacturasCompra_VersionApp, T1.");
            builder.Append("VWFacturasCompra_IDCliente, T1.VWFacturasCompra_EmisorDireccion, T1.VWFacturasCo");
            builder.Append("mpra_EmisorEmpresa, T1.VWFacturasCompra_EmisorNumRegImpositivo, T1.VWFacturasCom");
            builder.Append("pra_ProveedorCodigo, T1.VWFacturasCompra_FechaImpresion, T1.VWFacturasCompra_Fec");
            builder.Append("haDocumento, T1.VWFacturasCompra_IDMoneda, T1.VWFacturasCompra_SerieInterna, T1.");
            builder.Append("VWFacturasCompra_NumeroInterno, T1.VWFacturasCompra_IDSucursal, T1.VWFacturasCom");
            builder.Append("pra_SucursalNombre, T1.VWFacturasCompra_IDPOS, T1.VWFacturasCompra_CajaAcumulaNo");
            builder.Append("mbre, T1.VWFacturasCompra_IDTipoDocumento, T1.VWFacturasCompra_Descuento1, T1.VW");
            builder.Append("FacturasCompra_Descuento2, T1.VWFacturasCompra_Descuento3, T1.VWFacturasCompra_D");
            builder.Append("escuentoTotalPorcentaje, T1.VWFacturasCompra_Monto, T1.VWFacturasCompra_TotalImp");
            builder.Append("uestos, T1.VWFacturasCompra_TotalDescuentosIVAInc, T1.VWFacturasCompra_TotalFina");
            builder.Append("lIVAInc, T1.VWFacturasCompra_ImportePendiente, T1.VWFacturasCompra_Redondeo, T1.");
            builder.Append("VWFacturasCompra_Recargo, T1.VWFacturasCompra_UltimaReimpresion, T1.VWFacturasCo");
            builder.Append("mpra_Observaciones, T1.VWFacturasCompra_OrdenCompraCliente, T1.VWFacturasCompra_");
            // ID_EMPRESA is carried under the alias VWFacturasCompra.ID_EMPRESA, which contains a
            // dot. It is escaped in square brackets here and in the inner SELECT, because an
            // unbracketed dot would be read as member access on VWFacturasCompra.
            builder.Append("EmpresaNombre, T1.VWFacturasCompra_NroRegImpositivoSucursal, T1.[VWFacturasCompr");
            builder.Append("a.ID_EMPRESA], T1.VWFacturasCompra_EmpresaNroRegistroImpositivo, T1.VWFacturasCo");
            builder.Append("mpra_SucursalTelefono1, T1.VWFacturasCompra_SucursalTelefono2, T1.VWFacturasComp");
            builder.Append("ra_SucursalCodigoValidacionTC, T1.VWFacturasCompra_CajeroNombre, T1.VWFacturasCo");
            builder.Append("mpra_CajeroNumero, T1.VWFacturasCompra_CajeroApellido, T1.VWFacturasCompra_POSNu");
            builder.Append("mero, T1.VWFacturasCompra_FacturaAnulacionSerieInterna, T1.VWFacturasCompra_Fact");
            builder.Append("uraAnulacionNumeroInterno, T1.VWFacturasCompra_ValorCotizacion, T1.VWFacturasCom");
            builder.Append("pra_IDArqueoApertura, T1.VWFacturasCompra_IDFacturaLinea, T1.VWFacturasCompra_Li");
            builder.Append("neaCantidad, T1.VWFacturasCompra_LineaSKUEmpresaCalidadNombre, T1.VWFacturasComp");
            // Spellings such as LineaSKUEmpersaCodigoBarras and LienaTalleValor1 to 3 are matched
            // literally. The same spelling appears in this list, in the inner alias and in the
            // store column, and the reference here must stay identical to the inner alias.
            builder.Append("ra_LineaSKUEmpersaCodigoBarras, T1.VWFacturasCompra_LineaProductoCodigoInterno, ");
            builder.Append("T1.VWFacturasCompra_LineaProductoNombre, T1.VWFacturasCompra_LienaTalleValor1, T");
            builder.Append("1.VWFacturasCompra_LienaTalleValor2, T1.VWFacturasCompra_LienaTalleValor3, T1.VW");
            builder.Append("FacturasCompra_TotalLinea, T1.VWFacturasCompra_TextoLinea, T1.VWFacturasCompra_L");
            builder.Append("ineaTextoLote, T1.VWFacturasCompra_LineaComentario, T1.VWFacturasCompra_LineaPre");
            builder.Append("cioUnitario, T1.VWFacturasCompra_LineaDescuento1, T1.VWFacturasCompra_LineaDescu");
            builder.Append("ento2, T1.VWFacturasCompra_LineaDescuento3, T1.VWFacturasCompra_LineaCambiarPrec");
            builder.Append("io, T1.VWFacturasCompra_LineaCambiarDescripcion, T1.VWFacturasCompra_LineaImpues");
            // The store column MedioPagoTipo is exposed under the alias
            // VWFacturasCompra_tMedioPagoTipo, with a t that the other aliases lack. The reference
            // here works only because it repeats that alias exactly.
            builder.Append("to, T1.VWFacturasCompra_MedioPagoID, T1.VWFacturasCompra_tMedioPagoTipo, T1.VWFa");
            builder.Append("cturasCompra_MedioPagoTipoNombre, T1.VWFacturasCompra_MedioPagoIDMoneda, T1.VWFa");
            builder.Append("cturasCompra_MedioPagoMonto, T1.VWFacturasCompra_MedioPagoDescripcion, T1.VWFact");
            builder.Append("urasCompra_MedioPagoTCNroTarjetaCredito, T1.VWFacturasCompra_MedioPagoTCTitularT");
            builder.Append("arjeta, T1.VWFacturasCompra_MedioPagoTCCodigoTarjeta, T1.VWFacturasCompra_MedioP");
            builder.Append("agoTCNombreTarjeta, T1.VWFacturasCompra_MedioPagoValorCotizacion, T1.VWFacturasC");
            builder.Append("ompra_MedioPagoTCEsDebito, T1.VWFacturasCompra_TerminoPagoIDTerminoPago, T1.VWFa");
            builder.Append("cturasCompra_TerminoPagoTerminoPagoCodigo, T1.VWFacturasCompra_TerminoPagoTermin");
            builder.Append("oPagoNombre, T1.VWFacturasCompra_IDProveedor, T1.VWFacturasCompra_ProveedorNombr");
            // The closing parenthesis ends the constructor argument list. From FROM onward the
            // text is the inner query, aliased T1 at the end, whose columns the arguments above
            // refer to.
            builder.Append("e, T1.VWFacturasCompra_IDCajaAcumula, T1.VWFacturasCompra_LineaSKUEmpresa)\r\n    ");
            // Inside the subquery, T stands for each row of the store view. Every AS renames a
            // store column to the alias that the outer constructor reads from T1.
            builder.Append("FROM (\r\n        SELECT \r\n            T.IDDocumento AS VWFacturasCompra_IDDocumen");
            // Each inner projection ends with a comma except the last one, True AS _from0, which
            // closes the list right before FROM; an added column must keep that comma pattern.
            builder.Append("to, \r\n            T.VersionApp AS VWFacturasCompra_VersionApp, \r\n            T.I");
            builder.Append("DCliente AS VWFacturasCompra_IDCliente, \r\n            T.EmisorDireccion AS VWFac");
            builder.Append("turasCompra_EmisorDireccion, \r\n            T.EmisorEmpresa AS VWFacturasCompra_E");
            builder.Append("misorEmpresa, \r\n            T.EmisorNumRegImpositivo AS VWFacturasCompra_EmisorN");
            builder.Append("umRegImpositivo, \r\n            T.ProveedorCodigo AS VWFacturasCompra_ProveedorCo");
            builder.Append("digo, \r\n            T.FechaImpresion AS VWFacturasCompra_FechaImpresion, \r\n     ");
            builder.Append("       T.FechaDocumento AS VWFacturasCompra_FechaDocumento, \r\n            T.IDMo");
            builder.Append("neda AS VWFacturasCompra_IDMoneda, \r\n            T.SerieInterna AS VWFacturasCom");
            builder.Append("pra_SerieInterna, \r\n            T.NumeroInterno AS VWFacturasCompra_NumeroIntern");
            builder.Append("o, \r\n            T.IDSucursal AS VWFacturasCompra_IDSucursal, \r\n            T.Su");
            builder.Append("cursalNombre AS VWFacturasCompra_SucursalNombre, \r\n            T.IDPOS AS VWFact");
            builder.Append("urasCompra_IDPOS, \r\n            T.CajaAcumulaNombre AS VWFacturasCompra_CajaAcum");
            builder.Append("ulaNombre, \r\n            T.IDTipoDocumento AS VWFacturasCompra_IDTipoDocumento, ");
            builder.Append("\r\n            T.Descuento1 AS VWFacturasCompra_Descuento1, \r\n            T.Descu");
            builder.Append("ento2 AS VWFacturasCompra_Descuento2, \r\n            T.Descuento3 AS VWFacturasCo");
            builder.Append("mpra_Descuento3, \r\n            T.DescuentoTotalPorcentaje AS VWFacturasCompra_De");
            builder.Append("scuentoTotalPorcentaje, \r\n            T.Monto AS VWFacturasCompra_Monto, \r\n     ");
            builder.Append("       T.TotalImpuestos AS VWFacturasCompra_TotalImpuestos, \r\n            T.Tota");
            builder.Append("lDescuentosIVAInc AS VWFacturasCompra_TotalDescuentosIVAInc, \r\n            T.Tot");
            builder.Append("alFinalIVAInc AS VWFacturasCompra_TotalFinalIVAInc, \r\n            T.ImportePendi");
            builder.Append("ente AS VWFacturasCompra_ImportePendiente, \r\n            T.Redondeo AS VWFactura");
            builder.Append("sCompra_Redondeo, \r\n            T.Recargo AS VWFacturasCompra_Recargo, \r\n       ");
            builder.Append("     T.UltimaReimpresion AS VWFacturasCompra_UltimaReimpresion, \r\n            T.");
            builder.Append("Observaciones AS VWFacturasCompra_Observaciones, \r\n            T.OrdenCompraClie");
            builder.Append("nte AS VWFacturasCompra_OrdenCompraCliente, \r\n            T.EmpresaNombre AS VWF");
            builder.Append("acturasCompra_EmpresaNombre, \r\n            T.NroRegImpositivoSucursal AS VWFactu");
            builder.Append("rasCompra_NroRegImpositivoSucursal, \r\n            T.ID_EMPRESA AS [VWFacturasCom");
            builder.Append("pra.ID_EMPRESA], \r\n            T.EmpresaNroRegistroImpositivo AS VWFacturasCompr");
            builder.Append("a_EmpresaNroRegistroImpositivo, \r\n            T.SucursalTelefono1 AS VWFacturasC");
            builder.Append("ompra_SucursalTelefono1, \r\n            T.SucursalTelefono2 AS VWFacturasCompra_S");
            builder.Append("ucursalTelefono2, \r\n            T.SucursalCodigoValidacionTC AS VWFacturasCompra");
            builder.Append("_SucursalCodigoValidacionTC, \r\n            T.CajeroNombre AS VWFacturasCompra_Ca");
            builder.Append("jeroNombre, \r\n            T.CajeroNumero AS VWFacturasCompra_CajeroNumero, \r\n   ");
            builder.Append("         T.CajeroApellido AS VWFacturasCompra_CajeroApellido, \r\n            T.PO");
            builder.Append("SNumero AS VWFacturasCompra_POSNumero, \r\n            T.FacturaAnulacionSerieInte");
            builder.Append("rna AS VWFacturasCompra_FacturaAnulacionSerieInterna, \r\n            T.FacturaAnu");
            builder.Append("lacionNumeroInterno AS VWFacturasCompra_FacturaAnulacionNumeroInterno, \r\n       ");
            builder.Append("     T.ValorCotizacion AS VWFacturasCompra_ValorCotizacion, \r\n            T.IDAr");
            builder.Append("queoApertura AS VWFacturasCompra_IDArqueoApertura, \r\n            T.IDFacturaLine");
            builder.Append("a AS VWFacturasCompra_IDFacturaLinea, \r\n            T.LineaCantidad AS VWFactura");
            builder.Append("sCompra_LineaCantidad, \r\n            T.LineaSKUEmpresaCalidadNombre AS VWFactura");
            builder.Append("sCompra_LineaSKUEmpresaCalidadNombre, \r\n            T.LineaSKUEmpersaCodigoBarra");
            builder.Append("s AS VWFacturasCompra_LineaSKUEmpersaCodigoBarras, \r\n            T.LineaProducto");
            builder.Append("CodigoInterno AS VWFacturasCompra_LineaProductoCodigoInterno, \r\n            T.Li");
            builder.Append("neaProductoNombre AS VWFacturasCompra_LineaProductoNombre, \r\n            T.Liena");
            builder.Append("TalleValor1 AS VWFacturasCompra_LienaTalleValor1, \r\n            T.LienaTalleValo");
            builder.Append("r2 AS VWFacturasCompra_LienaTalleValor2, \r\n            T.LienaTalleValor3 AS VWF");
            builder.Append("acturasCompra_LienaTalleValor3, \r\n            T.TotalLinea AS VWFacturasCompra_T");
            builder.Append("otalLinea, \r\n            T.TextoLinea AS VWFacturasCompra_TextoLinea, \r\n        ");
            builder.Append("    T.LineaTextoLote AS VWFacturasCompra_LineaTextoLote, \r\n            T.LineaCo");
            builder.Append("mentario AS VWFacturasCompra_LineaComentario, \r\n            T.LineaPrecioUnitari");
            builder.Append("o AS VWFacturasCompra_LineaPrecioUnitario, \r\n            T.LineaDescuento1 AS VW");
            builder.Append("FacturasCompra_LineaDescuento1, \r\n            T.LineaDescuento2 AS VWFacturasCom");
            builder.Append("pra_LineaDescuento2, \r\n            T.LineaDescuento3 AS VWFacturasCompra_LineaDe");
            builder.Append("scuento3, \r\n            T.LineaCambiarPrecio AS VWFacturasCompra_LineaCambiarPre");
            builder.Append("cio, \r\n            T.LineaCambiarDescripcion AS VWFacturasCompra_LineaCambiarDes");
            builder.Append("cripcion, \r\n            T.LineaImpuesto AS VWFacturasCompra_LineaImpuesto, \r\n   ");
            // The MedioPago and TerminoPago columns sit in the same flat row as the other columns.
            // The query has no WHERE, grouping or join, so one entity is constructed per row the
            // store view returns.
            builder.Append("         T.MedioPagoID AS VWFacturasCompra_MedioPagoID, \r\n            T.MedioPag");
            builder.Append("oTipo AS VWFacturasCompra_tMedioPagoTipo, \r\n            T.MedioPagoTipoNombre AS");
            builder.Append(" VWFacturasCompra_MedioPagoTipoNombre, \r\n            T.MedioPagoIDMoneda AS VWFa");
            builder.Append("cturasCompra_MedioPagoIDMoneda, \r\n            T.MedioPagoMonto AS VWFacturasComp");
            builder.Append("ra_MedioPagoMonto, \r\n            T.MedioPagoDescripcion AS VWFacturasCompra_Medi");
            builder.Append("oPagoDescripcion, \r\n            T.MedioPagoTCNroTarjetaCredito AS VWFacturasComp");
            builder.Append("ra_MedioPagoTCNroTarjetaCredito, \r\n            T.MedioPagoTCTitularTarjeta AS VW");
            builder.Append("FacturasCompra_MedioPagoTCTitularTarjeta, \r\n            T.MedioPagoTCCodigoTarje");
            builder.Append("ta AS VWFacturasCompra_MedioPagoTCCodigoTarjeta, \r\n            T.MedioPagoTCNomb");
            builder.Append("reTarjeta AS VWFacturasCompra_MedioPagoTCNombreTarjeta, \r\n            T.MedioPag");
            builder.Append("oValorCotizacion AS VWFacturasCompra_MedioPagoValorCotizacion, \r\n            T.M");
            builder.Append("edioPagoTCEsDebito AS VWFacturasCompra_MedioPagoTCEsDebito, \r\n            T.Term");
            builder.Append("inoPagoIDTerminoPago AS VWFacturasCompra_TerminoPagoIDTerminoPago, \r\n           ");
            builder.Append(" T.TerminoPagoTerminoPagoCodigo AS VWFacturasCompra_TerminoPagoTerminoPagoCodigo");
            builder.Append(", \r\n            T.TerminoPagoTerminoPagoNombre AS VWFacturasCompra_TerminoPagoTe");
            builder.Append("rminoPagoNombre, \r\n            T.IDProveedor AS VWFacturasCompra_IDProveedor, \r\n");
            builder.Append("            T.ProveedorNombre AS VWFacturasCompra_ProveedorNombre, \r\n           ");
            builder.Append(" T.IDCajaAcumula AS VWFacturasCompra_IDCajaAcumula, \r\n            T.LineaSKUEmpr");
            // The constant column _from0 is projected for every row but never passed to the
            // constructor, so it does not reach the entity.
            builder.Append("esa AS VWFacturasCompra_LineaSKUEmpresa, \r\n            True AS _from0\r\n        F");
            // The source is the store-side extent VW_Facturas_Compra in IPointModelStoreContainer;
            // this method reads only in that direction, from store to entities.
            builder.Append("ROM IPointModelStoreContainer.VW_Facturas_Compra AS T\r\n    ) AS T1");
            // ToString joins all chunks into the final query text. The key
            // IPointEntities.VWFacturasCompra names the conceptual extent this view defines and
            // has to match the container and set names used in the model metadata exactly.
            return new KeyValuePair<string, string>("IPointEntities.VWFacturasCompra", builder.ToString());
        }
        
        /// <summary>
        /// Gets the QueryView for the extent "IPointModelStoreContainer.VW_DESCRIPCION_MOVIMIENTOS_STOCK".
        /// </summary>
        /// <returns>The view for the extent.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView531()
        {
            // Defines the store extent VW_DESCRIPCION_MOVIMIENTOS_STOCK from the conceptual set
            // IPointEntities.VWDescripcionMovimientosStockSet, the reverse direction of
            // GetView532. Ten columns are copied one to one under bracketed aliases of the form
            // VW_DESCRIPCION_MOVIMIENTOS_STOCK.column and passed positionally to the
            // IPointModel.Store constructor, so their order must follow the store type's property
            // order. The text is a single constant literal, so no builder is needed, and _from0 is
            // again projected but not used by the constructor.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.VW_DESCRIPCION_MOVIMIENTOS_STOCK", "\r\n    SELECT VALUE -- Constructing VW_DESCRIPCION_MOVIMIENTOS_STOCK\r\n        [IPointModel.Store.VW_DESCRIPCION_MOVIMIENTOS_STOCK](T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Movimiento_Stock], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.Descripcion], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.DOCUMENTO], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Documento], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Sucursal_Movimiento], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Deposito_Movimiento], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.id_sucursal_Origen], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.id_sucursal_Destino], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_CLIENTE], T1.[VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Proveedor])\r\n    FROM (\r\n        SELECT \r\n            T.ID_Movimiento_Stock AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Movimiento_Stock], \r\n            T.Descripcion AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.Descripcion], \r\n            T.DOCUMENTO AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.DOCUMENTO], \r\n            T.ID_Documento AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Documento], \r\n            T.ID_Sucursal_Movimiento AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Sucursal_Movimiento], \r\n            T.ID_Deposito_Movimiento AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Deposito_Movimiento], \r\n            T.id_sucursal_Origen AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.id_sucursal_Origen], \r\n            T.id_sucursal_Destino AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.id_sucursal_Destino], \r\n            T.ID_CLIENTE AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_CLIENTE], \r\n            T.ID_Proveedor AS [VW_DESCRIPCION_MOVIMIENTOS_STOCK.ID_Proveedor], \r\n            True AS _from0\r\n        FROM IPointEntities.VWDescripcionMovimientosStockSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Gets the QueryView for the extent "IPointEntities.VWDescripcionMovimientosStockSet".
        /// </summary>
        /// <returns>The view for the extent.</returns>
        private System.Collections.Generic.KeyValuePair<string, string> GetView532()
        {
            // Mirrors GetView531: it reads the store view and constructs
            // IPointModel.VWDescripcionMovimientosStock entities from the same ten columns in the
            // same order. Descripcion and DOCUMENTO use underscore aliases, while the other eight
            // use bracketed dotted aliases. Either form works as long as the inner alias and the
            // constructor reference are spelled the same. Keeping the column lists of this method
            // and GetView531 in the same order keeps the two directions consistent.
            return new KeyValuePair<string, string>("IPointEntities.VWDescripcionMovimientosStockSet", "\r\n    SELECT VALUE -- Constructing VWDescripcionMovimientosStockSet\r\n        [IPointModel.VWDescripcionMovimientosStock](T1.[VWDescripcionMovimientosStock.ID_Movimiento_Stock], T1.VWDescripcionMovimientosStock_Descripcion, T1.VWDescripcionMovimientosStock_DOCUMENTO, T1.[VWDescripcionMovimientosStock.ID_Documento], T1.[VWDescripcionMovimientosStock.ID_Sucursal_Movimiento], T1.[VWDescripcionMovimientosStock.ID_Deposito_Movimiento], T1.[VWDescripcionMovimientosStock.id_sucursal_Origen], T1.[VWDescripcionMovimientosStock.id_sucursal_Destino], T1.[VWDescripcionMovimientosStock.ID_CLIENTE], T1.[VWDescripcionMovimientosStock.ID_Proveedor])\r\n    FROM (\r\n        SELECT \r\n            T.ID_Movimiento_Stock AS [VWDescripcionMovimientosStock.ID_Movimiento_Stock], \r\n            T.Descripcion AS VWDescripcionMovimientosStock_Descripcion, \r\n            T.DOCUMENTO AS VWDescripcionMovimientosStock_DOCUMENTO, \r\n            T.ID_Documento AS [VWDescripcionMovimientosStock.ID_Documento], \r\n            T.ID_Sucursal_Movimiento AS [VWDescripcionMovimientosStock.ID_Sucursal_Movimiento], \r\n            T.ID_Deposito_Movimiento AS [VWDescripcionMovimientosStock.ID_Deposito_Movimiento], \r\n            T.id_sucursal_Origen AS [VWDescripcionMovimientosStock.id_sucursal_Origen], \r\n            T.id_sucursal_Destino AS [VWDescripcionMovimientosStock.id_sucursal_Destino], \r\n            T.ID_CLIENTE AS [VWDescripcionMovimientosStock.ID_CLIENTE], \r\n            T.ID_Proveedor AS [VWDescripcionMovimientosStock.ID_Proveedor], \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.VW_DESCRIPCION_MOVIMIENTOS_STOCK AS T\r\n    ) AS T1");
        }
    }
}
