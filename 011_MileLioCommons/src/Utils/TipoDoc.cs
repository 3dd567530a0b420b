namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Document family. The value is stored, so keep the member order.
    /// </summary>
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
        RECIBO_COMPRA
    }
}
