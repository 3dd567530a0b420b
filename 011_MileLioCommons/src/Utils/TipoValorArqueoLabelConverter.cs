using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the cash count line kinds, by the enum's value.
    /// </summary>
    public class TipoValorArqueoLabelConverter : EnumLabelConverter
    {
        public static readonly TipoValorArqueo[] Values = new TipoValorArqueo[] { TipoValorArqueo.TIPO_MEDIO_PAGO, TipoValorArqueo.COMPROBANTES_ENTRADA, TipoValorArqueo.COMPROBANTES_SALIDA };

        private static readonly string[] labels = new string[] { Enums.TipoValorArqueo_TIPO_MEDIO_PAGO, Enums.TipoValorArqueo_COMPROBANTES_ENTRADA, Enums.TipoValorArqueo_COMPROBANTES_SALIDA };

        public override string[] Labels { get { return labels; } }
    }
}
