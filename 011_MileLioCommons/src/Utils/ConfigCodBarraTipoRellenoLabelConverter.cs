/*
 * Labels ConfigCodBarraTipoRelleno values for WPF bindings through EnumLabelConverter. The three
 * labels must follow the enum's integer numbering, because Convert uses that integer as the array
 * index; ConvertBack turns the RELLENAR_FINAL label back into 2.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class ConfigCodBarraTipoRellenoLabelConverter : EnumLabelConverter
    {
        public static readonly ConfigCodBarraTipoRelleno[] Values = new ConfigCodBarraTipoRelleno[] { ConfigCodBarraTipoRelleno.NO_RELLENAR, ConfigCodBarraTipoRelleno.RELLENAR_DELANTE, ConfigCodBarraTipoRelleno.RELLENAR_FINAL };

        private static readonly string[] labels = new string[] { Enums.ConfigCodBarraTipoRelleno_NO_RELLENAR, Enums.ConfigCodBarraTipoRelleno_RELLENAR_DELANTE, Enums.ConfigCodBarraTipoRelleno_RELLENAR_FINAL };

        public override string[] Labels { get { return labels; } }
    }
}
