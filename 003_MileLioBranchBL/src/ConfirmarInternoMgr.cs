using System.Linq;
using MileLio.Entities;

namespace MileLio.Branch.BL
{
    /// <summary>
    /// Card transactions of documents that are still suspended.
    /// </summary>
    internal static class ConfirmarInternoMgr
    {
        /// <summary>
        /// True when a card payment of the invoice already holds the terminal's authorization,
        /// that is, the card was charged although the invoice was never issued.
        /// </summary>
        internal static bool ConfirmoTrnEnAOXLietos(Factura factura)
        {
            return factura.MediosPago.Any(x => !string.IsNullOrWhiteSpace(x.TarjetaCreditoAutorizacion));
        }
    }
}
