/*
 * Maps the four TipoReglaComision values to Enums resource labels through EnumLabelConverter.
 * Integer 1 shows TipoRegla_MES_VENDEDOR, and ConvertBack turns TipoRegla_MES_ENCARGADO back into
 * 3.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoReglaComisionesLabelConverter : EnumLabelConverter
    {
        public static readonly TipoReglaComision[] Values = new TipoReglaComision[] { TipoReglaComision.FACTURA_VENDEDOR, TipoReglaComision.MES_VENDEDOR, TipoReglaComision.FACTURA_ENCARGADO, TipoReglaComision.MES_ENCARGADO };

        private static readonly string[] labels = new string[] { Enums.TipoRegla_FACTURA_VENDEDOR, Enums.TipoRegla_MES_VENDEDOR, Enums.TipoRegla_FACTURA_ENCARGADO, Enums.TipoRegla_MES_ENCARGADO };

        public override string[] Labels { get { return labels; } }
    }
}
