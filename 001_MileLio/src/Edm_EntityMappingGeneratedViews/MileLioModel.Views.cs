/*
 * Supplies precompiled Entity SQL mapping views for seven entity sets, so that Entity Framework
 * can read these sets through the EntityViewContainer base class without building the views from
 * the mapping at run time. Each method takes no arguments, touches no fields and builds a new
 * key/value pair, so calls share no state and may happen in any order. The key names an entity set
 * in the MileLioEntities container, and the value is a query that reads every row of one store
 * table in MileLioModelStoreContainer. The query renames the columns in an inner SELECT, then
 * feeds them positionally into the entity type's constructor in the outer SELECT VALUE.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the receipt-to-due-date payment set from the RECIBO_VENCIMIENTO_PAGO
        /// table, with no filter, so each table row yields one ReciboVencimientoPago entity.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView457()
        {
            // The constructor takes 20 arguments, and their order follows the entity type's
            // properties, not the table's columns. ActiveForReplication (19th) and
            // IDVencimientoCompra (20th) come after Dato6 here, while other views put
            // ActiveForReplication earlier. A new column must go into both the inner alias list
            // and the right slot of the constructor list. For example, Monto_Pago is renamed
            // ReciboVencimientoPago_MontoPago and lands in the 4th slot, MontoPago.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.ReciboVencimientoPagoSet", @"
    SELECT VALUE -- Constructing ReciboVencimientoPagoSet
        [MileLioModel.ReciboVencimientoPago](T1.ReciboVencimientoPago_IDReciboVencimientoPago, T1.ReciboVencimientoPago_IDRecibo, T1.ReciboVencimientoPago_IDVencimiento, T1.ReciboVencimientoPago_MontoPago, T1.ReciboVencimientoPago_ImporteDescuento, T1.ReciboVencimientoPago_ValorCotizacion, T1.ReciboVencimientoPago_IDSucursalEmision, T1.ReciboVencimientoPago_UsrCreacion, T1.ReciboVencimientoPago_FechaCreacion, T1.ReciboVencimientoPago_UsrModificacion, T1.ReciboVencimientoPago_FechaModificacion, T1.ReciboVencimientoPago_RowVersion, T1.ReciboVencimientoPago_Dato1, T1.ReciboVencimientoPago_Dato2, T1.ReciboVencimientoPago_Dato3, T1.ReciboVencimientoPago_Dato4, T1.ReciboVencimientoPago_Dato5, T1.ReciboVencimientoPago_Dato6, T1.ReciboVencimientoPago_ActiveForReplication, T1.ReciboVencimientoPago_IDVencimientoCompra)
    FROM (
        SELECT 
            T.ID_RECIBO_VENCIMIENTO AS ReciboVencimientoPago_IDReciboVencimientoPago, 
            T.ID_RECIBO AS ReciboVencimientoPago_IDRecibo, 
            T.ID_VENCIMIENTO AS ReciboVencimientoPago_IDVencimiento, 
            T.Monto_Pago AS ReciboVencimientoPago_MontoPago, 
            T.Importe_Descuento AS ReciboVencimientoPago_ImporteDescuento, 
            T.Valor_Cotizacion AS ReciboVencimientoPago_ValorCotizacion, 
            T.ID_Sucursal_Emision AS ReciboVencimientoPago_IDSucursalEmision, 
            T.Usr_Creacion AS ReciboVencimientoPago_UsrCreacion, 
            T.Fecha_Creacion AS ReciboVencimientoPago_FechaCreacion, 
            T.Usr_Modificacion AS ReciboVencimientoPago_UsrModificacion, 
            T.Fecha_Modificacion AS ReciboVencimientoPago_FechaModificacion, 
            T.Row_Version AS ReciboVencimientoPago_RowVersion, 
            T.Dato1 AS ReciboVencimientoPago_Dato1, 
            T.Dato2 AS ReciboVencimientoPago_Dato2, 
            T.Dato3 AS ReciboVencimientoPago_Dato3, 
            T.Dato4 AS ReciboVencimientoPago_Dato4, 
            T.Dato5 AS ReciboVencimientoPago_Dato5, 
            T.Dato6 AS ReciboVencimientoPago_Dato6, 
            T.ACTIVE_FOR_REPLICATION AS ReciboVencimientoPago_ActiveForReplication, 
            T.ID_VENCIMIENTO_COMPRA AS ReciboVencimientoPago_IDVencimientoCompra, 
            True AS _from0
        FROM MileLioModelStoreContainer.RECIBO_VENCIMIENTO_PAGO AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for the promotional coupon set from the CUPON_PROMO table, reading every
        /// row into one CuponPromo entity.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView458()
        {
            // The set key is CUPON_PROMO, unlike the other keys here, which end in Set. It must
            // match the entity set name in the container exactly, or the view is not matched to
            // its set. The column ID_REPORTE is read under the alias CuponPromo_IDReporteLayout,
            // so the store name and the property name differ. The constructor takes 27 arguments:
            // audit fields sit at slots 15 to 19 and Dato1 to Dato6 at slots 20 to 25.
            // FechaEnviado and PropiedadPromo close the list at slots 26 and 27.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.CUPON_PROMO", @"
    SELECT VALUE -- Constructing CUPON_PROMO
        [MileLioModel.CuponPromo](T1.CuponPromo_IDCuponPromo, T1.CuponPromo_MailEnviado, T1.CuponPromo_IDCliente, T1.CuponPromo_Vencimiento, T1.CuponPromo_FechaUso, T1.CuponPromo_ValorImporte, T1.CuponPromo_IDMonedaImporte, T1.CuponPromo_ValorDto, T1.CuponPromo_IDSucursalEmision, T1.CuponPromo_ActiveForReplication, T1.CuponPromo_IDReporteLayout, T1.CuponPromo_IDDocumentoUso, T1.CuponPromo_IDUsuarioGeneracion, T1.CuponPromo_TextoCupon, T1.CuponPromo_UsrCreacion, T1.CuponPromo_FechaCreacion, T1.CuponPromo_UsrModificacion, T1.CuponPromo_FechaModificacion, T1.CuponPromo_RowVersion, T1.CuponPromo_Dato1, T1.CuponPromo_Dato2, T1.CuponPromo_Dato3, T1.CuponPromo_Dato4, T1.CuponPromo_Dato5, T1.CuponPromo_Dato6, T1.CuponPromo_FechaEnviado, T1.CuponPromo_PropiedadPromo)
    FROM (
        SELECT 
            T.ID_CUPON_PROMO AS CuponPromo_IDCuponPromo, 
            T.Mail_Enviado AS CuponPromo_MailEnviado, 
            T.ID_CLIENTE AS CuponPromo_IDCliente, 
            T.VENCIMIENTO AS CuponPromo_Vencimiento, 
            T.Fecha_uso AS CuponPromo_FechaUso, 
            T.Valor_Importe AS CuponPromo_ValorImporte, 
            T.ID_Moneda_Importe AS CuponPromo_IDMonedaImporte, 
            T.Valor_Dto AS CuponPromo_ValorDto, 
            T.ID_Sucursal_Emision AS CuponPromo_IDSucursalEmision, 
            T.ACTIVE_FOR_REPLICATION AS CuponPromo_ActiveForReplication, 
            T.ID_REPORTE AS CuponPromo_IDReporteLayout, 
            T.ID_DOCUMENTO_USO AS CuponPromo_IDDocumentoUso, 
            T.ID_Usuario_Generacion AS CuponPromo_IDUsuarioGeneracion, 
            T.Texto_Cupon AS CuponPromo_TextoCupon, 
            T.Usr_Creacion AS CuponPromo_UsrCreacion, 
            T.Fecha_Creacion AS CuponPromo_FechaCreacion, 
            T.Usr_Modificacion AS CuponPromo_UsrModificacion, 
            T.Fecha_Modificacion AS CuponPromo_FechaModificacion, 
            T.Row_Version AS CuponPromo_RowVersion, 
            T.Dato1 AS CuponPromo_Dato1, 
            T.Dato2 AS CuponPromo_Dato2, 
            T.Dato3 AS CuponPromo_Dato3, 
            T.Dato4 AS CuponPromo_Dato4, 
            T.Dato5 AS CuponPromo_Dato5, 
            T.Dato6 AS CuponPromo_Dato6, 
            T.Fecha_Enviado AS CuponPromo_FechaEnviado, 
            T.Propiedad_Promo AS CuponPromo_PropiedadPromo, 
            True AS _from0
        FROM MileLioModelStoreContainer.CUPON_PROMO AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for purchase invoice lines from the C_Factura_Compra_Linea table, with
        /// one FacturaCompraLinea per row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView459()
        {
            // The constructor takes 31 arguments. The key column ID_Factura_C_Linea becomes
            // FacturaCompraLinea_IDFacturaCompraLinea in slot 1, and ID_Factura_Compra in slot 2
            // links the line to its invoice. Pricing columns run from slot 4 (Cantidad) to slot 20
            // (AlertaPrecioEnviada). Those include three separate discounts, the total discount
            // percentage, list and unit price, tax and line total. Every column alias used in the
            // outer constructor must be produced under the same name by the inner SELECT; renaming
            // one side alone breaks the query.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.FacturaCompraLineaSet", @"
    SELECT VALUE -- Constructing FacturaCompraLineaSet
        [MileLioModel.FacturaCompraLinea](T1.FacturaCompraLinea_IDFacturaCompraLinea, T1.FacturaCompraLinea_IDFacturaCompra, T1.FacturaCompraLinea_IDSKUEmpresa, T1.FacturaCompraLinea_Cantidad, T1.FacturaCompraLinea_Descuento1, T1.FacturaCompraLinea_Descuento2, T1.FacturaCompraLinea_Descuento3, T1.FacturaCompraLinea_PtajeTotalDto, T1.FacturaCompraLinea_PrecioUnitarioLista, T1.FacturaCompraLinea_PrecioUnitario, T1.FacturaCompraLinea_Impuesto, T1.FacturaCompraLinea_Comentario, T1.FacturaCompraLinea_TextoLinea, T1.FacturaCompraLinea_CodigoEscaneado, T1.FacturaCompraLinea_TotalLinea, T1.FacturaCompraLinea_IDUnidadVenta, T1.FacturaCompraLinea_PrecioManual, T1.FacturaCompraLinea_TextoLote, T1.FacturaCompraLinea_NroOrdenCompra, T1.FacturaCompraLinea_AlertaPrecioEnviada, T1.FacturaCompraLinea_UsrCreacion, T1.FacturaCompraLinea_FechaCreacion, T1.FacturaCompraLinea_UsrModificacion, T1.FacturaCompraLinea_FechaModificacion, T1.FacturaCompraLinea_RowVersion, T1.FacturaCompraLinea_Dato1, T1.FacturaCompraLinea_Dato2, T1.FacturaCompraLinea_Dato3, T1.FacturaCompraLinea_Dato4, T1.FacturaCompraLinea_Dato5, T1.FacturaCompraLinea_Dato6)
    FROM (
        SELECT 
            T.ID_Factura_C_Linea AS FacturaCompraLinea_IDFacturaCompraLinea, 
            T.ID_Factura_Compra AS FacturaCompraLinea_IDFacturaCompra, 
            T.ID_SKU_Empresa AS FacturaCompraLinea_IDSKUEmpresa, 
            T.Cantidad AS FacturaCompraLinea_Cantidad, 
            T.Descuento1 AS FacturaCompraLinea_Descuento1, 
            T.Descuento2 AS FacturaCompraLinea_Descuento2, 
            T.Descuento3 AS FacturaCompraLinea_Descuento3, 
            T.Ptaje_Total_Dto AS FacturaCompraLinea_PtajeTotalDto, 
            T.Precio_Unitario_Lista AS FacturaCompraLinea_PrecioUnitarioLista, 
            T.Precio_Unitario AS FacturaCompraLinea_PrecioUnitario, 
            T.Impuesto AS FacturaCompraLinea_Impuesto, 
            T.Comentario AS FacturaCompraLinea_Comentario, 
            T.Texto_Linea AS FacturaCompraLinea_TextoLinea, 
            T.Codigo_Escaneado AS FacturaCompraLinea_CodigoEscaneado, 
            T.Total_Linea AS FacturaCompraLinea_TotalLinea, 
            T.ID_Unidad_Venta AS FacturaCompraLinea_IDUnidadVenta, 
            T.Precio_Manual AS FacturaCompraLinea_PrecioManual, 
            T.Texto_Lote AS FacturaCompraLinea_TextoLote, 
            T.Nro_Orden_Compra AS FacturaCompraLinea_NroOrdenCompra, 
            T.Alerta_Precio_Enviada AS FacturaCompraLinea_AlertaPrecioEnviada, 
            T.Usr_Creacion AS FacturaCompraLinea_UsrCreacion, 
            T.Fecha_Creacion AS FacturaCompraLinea_FechaCreacion, 
            T.Usr_Modificacion AS FacturaCompraLinea_UsrModificacion, 
            T.Fecha_Modificacion AS FacturaCompraLinea_FechaModificacion, 
            T.Row_Version AS FacturaCompraLinea_RowVersion, 
            T.Dato1 AS FacturaCompraLinea_Dato1, 
            T.Dato2 AS FacturaCompraLinea_Dato2, 
            T.Dato3 AS FacturaCompraLinea_Dato3, 
            T.Dato4 AS FacturaCompraLinea_Dato4, 
            T.Dato5 AS FacturaCompraLinea_Dato5, 
            T.Dato6 AS FacturaCompraLinea_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.C_Factura_Compra_Linea AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for purchase invoice payment methods from the
        /// C_Factura_Compra_Medio_Pago table, one FacturaCompraMedioPago per row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView460()
        {
            // A single row carries fields for cheques issued or received (slots 8 to 14), for
            // credit cards (slots 16 to 18) and the general amount, currency and rate (slots 2, 4
            // and 5). The view copies all of them as stored and applies no condition on the
            // payment type in ID_Tipo_Medio_Pago. The constructor takes 29 arguments. For example,
            // Cheque_ID_Banco becomes FacturaCompraMedioPago_ChequeIDBanco and fills slot 13.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.FacturaCompraMedioPagoSet", @"
    SELECT VALUE -- Constructing FacturaCompraMedioPagoSet
        [MileLioModel.FacturaCompraMedioPago](T1.FacturaCompraMedioPago_IDFacturaCMedioPago, T1.FacturaCompraMedioPago_Monto, T1.FacturaCompraMedioPago_IDFacturaCompra, T1.FacturaCompraMedioPago_IDMoneda, T1.FacturaCompraMedioPago_ValorCotizacion, T1.FacturaCompraMedioPago_IDTipoMedioPago, T1.FacturaCompraMedioPago_Descripcion, T1.FacturaCompraMedioPago_IDChequeEmitido, T1.FacturaCompraMedioPago_IDChequeRecibido, T1.FacturaCompraMedioPago_ChequeTitular, T1.FacturaCompraMedioPago_ChequeNumero, T1.FacturaCompraMedioPago_ChequeSerie, T1.FacturaCompraMedioPago_ChequeIDBanco, T1.FacturaCompraMedioPago_ChequeFecha, T1.FacturaCompraMedioPago_Comentarios, T1.FacturaCompraMedioPago_IDTarjetaCredito, T1.FacturaCompraMedioPago_TarjetaCreditoNumero, T1.FacturaCompraMedioPago_TarjetaCreditoTitular, T1.FacturaCompraMedioPago_UsrCreacion, T1.FacturaCompraMedioPago_FechaCreacion, T1.FacturaCompraMedioPago_UsrModificacion, T1.FacturaCompraMedioPago_FechaModificacion, T1.FacturaCompraMedioPago_RowVersion, T1.FacturaCompraMedioPago_Dato1, T1.FacturaCompraMedioPago_Dato2, T1.FacturaCompraMedioPago_Dato3, T1.FacturaCompraMedioPago_Dato4, T1.FacturaCompraMedioPago_Dato5, T1.FacturaCompraMedioPago_Dato6)
    FROM (
        SELECT 
            T.ID_Factura_C_Medio_pago AS FacturaCompraMedioPago_IDFacturaCMedioPago, 
            T.Monto AS FacturaCompraMedioPago_Monto, 
            T.ID_Factura_Compra AS FacturaCompraMedioPago_IDFacturaCompra, 
            T.ID_Moneda AS FacturaCompraMedioPago_IDMoneda, 
            T.Valor_Cotizacion AS FacturaCompraMedioPago_ValorCotizacion, 
            T.ID_Tipo_Medio_Pago AS FacturaCompraMedioPago_IDTipoMedioPago, 
            T.Descripcion AS FacturaCompraMedioPago_Descripcion, 
            T.ID_CHEQUE_EMITIDO AS FacturaCompraMedioPago_IDChequeEmitido, 
            T.ID_CHEQUE_RECIBIDO AS FacturaCompraMedioPago_IDChequeRecibido, 
            T.Cheque_Titular AS FacturaCompraMedioPago_ChequeTitular, 
            T.Cheque_Numero AS FacturaCompraMedioPago_ChequeNumero, 
            T.Cheque_Serie AS FacturaCompraMedioPago_ChequeSerie, 
            T.Cheque_ID_Banco AS FacturaCompraMedioPago_ChequeIDBanco, 
            T.Cheque_Fecha AS FacturaCompraMedioPago_ChequeFecha, 
            T.Comentarios AS FacturaCompraMedioPago_Comentarios, 
            T.ID_Tarjeta_Credito AS FacturaCompraMedioPago_IDTarjetaCredito, 
            T.Tarjeta_Credito_Numero AS FacturaCompraMedioPago_TarjetaCreditoNumero, 
            T.Tarjeta_Credito_Titular AS FacturaCompraMedioPago_TarjetaCreditoTitular, 
            T.Usr_Creacion AS FacturaCompraMedioPago_UsrCreacion, 
            T.Fecha_Creacion AS FacturaCompraMedioPago_FechaCreacion, 
            T.Usr_Modificacion AS FacturaCompraMedioPago_UsrModificacion, 
            T.Fecha_Modificacion AS FacturaCompraMedioPago_FechaModificacion, 
            T.Row_Version AS FacturaCompraMedioPago_RowVersion, 
            T.Dato1 AS FacturaCompraMedioPago_Dato1, 
            T.Dato2 AS FacturaCompraMedioPago_Dato2, 
            T.Dato3 AS FacturaCompraMedioPago_Dato3, 
            T.Dato4 AS FacturaCompraMedioPago_Dato4, 
            T.Dato5 AS FacturaCompraMedioPago_Dato5, 
            T.Dato6 AS FacturaCompraMedioPago_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.C_Factura_Compra_Medio_Pago AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for purchase invoice instalments from the C_FACTURA_COMPRA_VENCIMIENTO
        /// table, one FacturaCompraVencimiento per row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView461()
        {
            // Each row maps to 21 constructor arguments. CUOTA and TOTAL_CUOTAS fill slots 3 and
            // 4, and Monto and Monto_Pago fill slots 5 and 6. The view passes both amounts through
            // unchanged and computes no balance or paid state. FECHA_SALDADO is copied as stored
            // into slot 8. As in the other views, Dato1 to Dato6 follow the audit columns, here in
            // slots 16 to 21.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.FacturaCompraVencimientoSet", @"
    SELECT VALUE -- Constructing FacturaCompraVencimientoSet
        [MileLioModel.FacturaCompraVencimiento](T1.FacturaCompraVencimiento_IDFacturaCompraVencimiento, T1.FacturaCompraVencimiento_IDFacturaCompra, T1.FacturaCompraVencimiento_Cuota, T1.FacturaCompraVencimiento_TotalCuotas, T1.FacturaCompraVencimiento_Monto, T1.FacturaCompraVencimiento_MontoPago, T1.FacturaCompraVencimiento_FechaVencimiento, T1.FacturaCompraVencimiento_FechaSaldado, T1.FacturaCompraVencimiento_IDSucursalImputacion, T1.FacturaCompraVencimiento_ActiveForReplication, T1.FacturaCompraVencimiento_UsrCreacion, T1.FacturaCompraVencimiento_FechaCreacion, T1.FacturaCompraVencimiento_UsrModificacion, T1.FacturaCompraVencimiento_FechaModificacion, T1.FacturaCompraVencimiento_RowVersion, T1.FacturaCompraVencimiento_Dato1, T1.FacturaCompraVencimiento_Dato2, T1.FacturaCompraVencimiento_Dato3, T1.FacturaCompraVencimiento_Dato4, T1.FacturaCompraVencimiento_Dato5, T1.FacturaCompraVencimiento_Dato6)
    FROM (
        SELECT 
            T.ID_FACTURA_COMPRA_VENCIMIENTO AS FacturaCompraVencimiento_IDFacturaCompraVencimiento, 
            T.ID_Factura_Compra AS FacturaCompraVencimiento_IDFacturaCompra, 
            T.CUOTA AS FacturaCompraVencimiento_Cuota, 
            T.TOTAL_CUOTAS AS FacturaCompraVencimiento_TotalCuotas, 
            T.Monto AS FacturaCompraVencimiento_Monto, 
            T.Monto_Pago AS FacturaCompraVencimiento_MontoPago, 
            T.FECHA_VENCIMIENTO AS FacturaCompraVencimiento_FechaVencimiento, 
            T.FECHA_SALDADO AS FacturaCompraVencimiento_FechaSaldado, 
            T.ID_Sucursal_Imputacion AS FacturaCompraVencimiento_IDSucursalImputacion, 
            T.ACTIVE_FOR_REPLICATION AS FacturaCompraVencimiento_ActiveForReplication, 
            T.Usr_Creacion AS FacturaCompraVencimiento_UsrCreacion, 
            T.Fecha_Creacion AS FacturaCompraVencimiento_FechaCreacion, 
            T.Usr_Modificacion AS FacturaCompraVencimiento_UsrModificacion, 
            T.Fecha_Modificacion AS FacturaCompraVencimiento_FechaModificacion, 
            T.Row_Version AS FacturaCompraVencimiento_RowVersion, 
            T.Dato1 AS FacturaCompraVencimiento_Dato1, 
            T.Dato2 AS FacturaCompraVencimiento_Dato2, 
            T.Dato3 AS FacturaCompraVencimiento_Dato3, 
            T.Dato4 AS FacturaCompraVencimiento_Dato4, 
            T.Dato5 AS FacturaCompraVencimiento_Dato5, 
            T.Dato6 AS FacturaCompraVencimiento_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.C_FACTURA_COMPRA_VENCIMIENTO AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for secondary document data from the Documento_Datos_Secundarios table,
        /// one DocumentoDatosSecundarios per row.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView462()
        {
            // This is the shortest constructor here, with 13 arguments. ID_DOCUMENTO fills slot 1
            // and LUGAR_ENTREGA fills slot 2. The remaining eleven are the audit columns and Dato1
            // to Dato6 that every view in this class carries. The entity therefore holds only one
            // field of its own beyond the document id.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.DocumentoDatosSecundariosSet", @"
    SELECT VALUE -- Constructing DocumentoDatosSecundariosSet
        [MileLioModel.DocumentoDatosSecundarios](T1.DocumentoDatosSecundarios_IDDocumento, T1.DocumentoDatosSecundarios_LugarEntrega, T1.DocumentoDatosSecundarios_UsrCreacion, T1.DocumentoDatosSecundarios_FechaCreacion, T1.DocumentoDatosSecundarios_UsrModificacion, T1.DocumentoDatosSecundarios_FechaModificacion, T1.DocumentoDatosSecundarios_RowVersion, T1.DocumentoDatosSecundarios_Dato1, T1.DocumentoDatosSecundarios_Dato2, T1.DocumentoDatosSecundarios_Dato3, T1.DocumentoDatosSecundarios_Dato4, T1.DocumentoDatosSecundarios_Dato5, T1.DocumentoDatosSecundarios_Dato6)
    FROM (
        SELECT 
            T.ID_DOCUMENTO AS DocumentoDatosSecundarios_IDDocumento, 
            T.LUGAR_ENTREGA AS DocumentoDatosSecundarios_LugarEntrega, 
            T.Usr_Creacion AS DocumentoDatosSecundarios_UsrCreacion, 
            T.Fecha_Creacion AS DocumentoDatosSecundarios_FechaCreacion, 
            T.Usr_Modificacion AS DocumentoDatosSecundarios_UsrModificacion, 
            T.Fecha_Modificacion AS DocumentoDatosSecundarios_FechaModificacion, 
            T.Row_Version AS DocumentoDatosSecundarios_RowVersion, 
            T.Dato1 AS DocumentoDatosSecundarios_Dato1, 
            T.Dato2 AS DocumentoDatosSecundarios_Dato2, 
            T.Dato3 AS DocumentoDatosSecundarios_Dato3, 
            T.Dato4 AS DocumentoDatosSecundarios_Dato4, 
            T.Dato5 AS DocumentoDatosSecundarios_Dato5, 
            T.Dato6 AS DocumentoDatosSecundarios_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.Documento_Datos_Secundarios AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for stored balance snapshots from the SALDOS_CALCULADOS table. The set
        /// is named SaldosCalculadosSet, but it constructs the singular type
        /// MileLioModel.SaldosCalculado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView463()
        {
            // The constructor takes 17 arguments. Client, currency and company ids fill slots 2 to
            // 4, FECHA_CALCULO fills slot 5 and DEUDA fills slot 6. The view only reads these
            // stored values and computes no balance itself. The alias SaldosCalculado_DEUDA keeps
            // the column's upper-case spelling, so that exact spelling must be used in both the
            // inner SELECT and the constructor list.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.SaldosCalculadosSet", @"
    SELECT VALUE -- Constructing SaldosCalculadosSet
        [MileLioModel.SaldosCalculado](T1.SaldosCalculado_IDSaldoCalculado, T1.SaldosCalculado_IDCliente, T1.SaldosCalculado_IDMoneda, T1.SaldosCalculado_IDEmpresa, T1.SaldosCalculado_FechaCalculo, T1.SaldosCalculado_DEUDA, T1.SaldosCalculado_UsrCreacion, T1.SaldosCalculado_FechaCreacion, T1.SaldosCalculado_UsrModificacion, T1.SaldosCalculado_FechaModificacion, T1.SaldosCalculado_RowVersion, T1.SaldosCalculado_Dato1, T1.SaldosCalculado_Dato2, T1.SaldosCalculado_Dato3, T1.SaldosCalculado_Dato4, T1.SaldosCalculado_Dato5, T1.SaldosCalculado_Dato6)
    FROM (
        SELECT 
            T.ID_SALDOS_CALCULADOS AS SaldosCalculado_IDSaldoCalculado, 
            T.ID_CLIENTE AS SaldosCalculado_IDCliente, 
            T.ID_MONEDA AS SaldosCalculado_IDMoneda, 
            T.ID_EMPRESA AS SaldosCalculado_IDEmpresa, 
            T.FECHA_CALCULO AS SaldosCalculado_FechaCalculo, 
            T.DEUDA AS SaldosCalculado_DEUDA, 
            T.Usr_Creacion AS SaldosCalculado_UsrCreacion, 
            T.Fecha_Creacion AS SaldosCalculado_FechaCreacion, 
            T.Usr_Modificacion AS SaldosCalculado_UsrModificacion, 
            T.Fecha_Modificacion AS SaldosCalculado_FechaModificacion, 
            T.Row_Version AS SaldosCalculado_RowVersion, 
            T.Dato1 AS SaldosCalculado_Dato1, 
            T.Dato2 AS SaldosCalculado_Dato2, 
            T.Dato3 AS SaldosCalculado_Dato3, 
            T.Dato4 AS SaldosCalculado_Dato4, 
            T.Dato5 AS SaldosCalculado_Dato5, 
            T.Dato6 AS SaldosCalculado_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.SALDOS_CALCULADOS AS T
    ) AS T1");
        }
    }
}
