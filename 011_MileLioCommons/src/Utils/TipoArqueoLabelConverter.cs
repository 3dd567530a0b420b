using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the cash count types, by the enum's value.
    /// </summary>
    public class TipoArqueoLabelConverter : EnumLabelConverter
    {
        public static readonly TipoArqueo[] Values = new TipoArqueo[] { TipoArqueo.APERTURA_CAJA, TipoArqueo.CIERRE_CAJA, TipoArqueo.VISTO, TipoArqueo.CIEGO };

        private static readonly string[] labels = new string[] { Enums.TipoArqueo_APERTURA_CAJA, Enums.TipoArqueo_CIERRE_CAJA, Enums.TipoArqueo_VISTO, Enums.TipoArqueo_CIEGO };

        public override string[] Labels { get { return labels; } }
    }
}
