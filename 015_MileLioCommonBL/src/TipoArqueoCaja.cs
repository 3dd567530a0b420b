using MileLio.Commons.Utils;

namespace MileLio.Common.BL
{
    /// <summary>
    /// Kinds of cash count under the name FacturacionCommonMgr_Factura uses.
    /// </summary>
    public static class TipoArqueoCaja
    {
        public const TipoArqueo Apertura = TipoArqueo.Apertura;
    }
}
