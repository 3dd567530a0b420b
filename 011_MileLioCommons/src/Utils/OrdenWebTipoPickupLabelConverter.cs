/*
 * Shows OrdenWebTipoPickup values as fixed text through EnumLabelConverter: integer 0 gives
 * "PICKUP" and integer 1 gives "DELIVERY". ConvertBack reverses that only for exact matches.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class OrdenWebTipoPickupLabelConverter : EnumLabelConverter
    {
        public static readonly OrdenWebTipoPickup[] Values = new OrdenWebTipoPickup[] { OrdenWebTipoPickup.PICKUP, OrdenWebTipoPickup.DELIVERY };

        private static readonly string[] labels = new string[] { "PICKUP", "DELIVERY" };

        public override string[] Labels { get { return labels; } }
    }
}
