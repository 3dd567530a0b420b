using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Document kinds (TipoDocumento.tTipo) under the names StockCommonMgr.Pedidos uses.
    /// </summary>
    public enum eTipoDocumentoFA
    {
        PedidoInterno = TipoDoc.PEDIDO
    }
}
