using System.Linq;
using MileLio.Entities;

namespace MileLio.Branch.BL
{
    /// <summary>
    /// Card transactions of documents that are still suspended.
    /// </summary>
    internal class ConfirmarInternoMgr
    {
        private readonly MileLioEntities context;

        internal ConfirmarInternoMgr(MileLioEntities context)
        {
            this.context = context;
        }

        /// <summary>
        /// True when a card payment of the invoice already holds the terminal's authorization,
        /// that is, the card was charged although the invoice was never issued.
        /// </summary>
        internal bool ConfirmoTrnEnAOXLietos(Factura factura)
        {
            context.LoadPropertiesIfNull(factura, x => x.MediosPago);
            return factura.MediosPago.Any(x => !string.IsNullOrWhiteSpace(x.TarjetaCreditoAutorizacion));
        }
    }
}
