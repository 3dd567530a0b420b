/*
 * FACTURA to RECIBO_COMPRA are 0 to 8, NotaCredito is 9, NotaCreditoVenta 10, Cuenta 12 and Orden
 * 13; no member holds 11. The remaining names are aliases, for example ReciboCobro, ReciboVenta,
 * Recibo and ReciboSi all equal RECIBO (6).
 */
namespace MileLio.Commons.Utils
{
    public enum TipoDoc
    {
        FACTURA,
        REMITO,
        VALE,
        PEDIDO,
        HOJA_RUTA,
        OTROS,
        RECIBO,
        FACTURA_COMPRA,
        RECIBO_COMPRA,
        NotaCredito = 9,
        NotaCreditoVenta = 10,
        Docento = FACTURA,      // the invoice case of the reprint (CommonFacade.ReimpresionLayoutsYNotificaciones)
        Cuenta = 12,
        Orden = 13,
        Factura = FACTURA,
        Remito = REMITO,
        ReciboCobro = RECIBO,
        ReciboCompra = RECIBO_COMPRA,
        ReciboVenta = RECIBO,
        NotaDePedido = PEDIDO,
        Vale = VALE,
        ReciboDeDinero = RECIBO,
        Recibo = RECIBO,
        ReciboDeCompra = RECIBO_COMPRA,
        ReciboRecibido = RECIBO_COMPRA,
        Pedido = PEDIDO,
        FacturaVenta = FACTURA,
        FacturaCompra = FACTURA_COMPRA,
        DOCUMENTO_COMPRA_RECIBO_PROVEEDOR = RECIBO_COMPRA,
        ReciboSi = RECIBO,
        /// <summary>
        /// ReciboNo equals RECIBO_COMPRA (8), while ReciboSi equals RECIBO (6).
        /// </summary>
        ReciboNo = RECIBO_COMPRA,
    }
}
