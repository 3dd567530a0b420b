namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Report layout kind, labelled by TipoReporte_*. The value is stored as ReporteLayout.tTipo.
    /// </summary>
    public enum TipoReporte
    {
        AVISO_DEUDA,
        CAJA,
        CHEQUE,
        CUPON,
        CUSTOM,
        DOCUMENTO,
        DOCUMENTO_FACTURA,
        DOCUMENTO_PEDIDO,
        DOCUMENTO_RECIBO,
        DOCUMENTO_REMITO,
        ESTADO_DE_CUENTA_CLIENTE,
        ETIQUETA_PRODUCTO,
        ETIQUETA_REMITO,
        LISTADO_FACTURAS,
        LISTADO_REMITOS,
        OMS_PICKING_LIST,
        OTROS,
        PEDIDOS_REMITOS,
        PRESTAMO_MERCADERIA,
        PRODUCTO,
        STOCK,
        TICKET_CAMBIO,
        VENTAS,
        VOUCHER_TC
    }
}
