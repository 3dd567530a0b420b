using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Document kinds (TipoDocumento.tTipo) under the names StockCommonMgr.10 uses.
    /// </summary>
    public enum eTipoDocumentoFA
    {
        PedidoInterno = TipoDoc.PEDIDO
    }
}
