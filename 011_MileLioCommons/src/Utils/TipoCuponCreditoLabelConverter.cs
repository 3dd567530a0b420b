/*
 * Maps TipoCuponCredito values to Enums resource labels through EnumLabelConverter. Convert
 * indexes labels by the enum's integer, so 3 shows TipoCuponCredito_SISTEMA_EXTERNO, and
 * ConvertBack maps that label back to 3.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoCuponCreditoLabelConverter : EnumLabelConverter
    {
        public static readonly TipoCuponCredito[] Values = new TipoCuponCredito[] { TipoCuponCredito.ONLINE, TipoCuponCredito.OFFLINE, TipoCuponCredito.MANUAL, TipoCuponCredito.SISTEMA_EXTERNO };

        private static readonly string[] labels = new string[] { Enums.TipoCuponCredito_ONLINE, Enums.TipoCuponCredito_OFFLINE, Enums.TipoCuponCredito_MANUAL, Enums.TipoCuponCredito_SISTEMA_EXTERNO };

        public override string[] Labels { get { return labels; } }
    }
}
