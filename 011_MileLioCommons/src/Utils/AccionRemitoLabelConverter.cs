/*
 * Maps AccionTipoRemito values to Enums resource labels through EnumLabelConverter. An enum whose
 * integer value is n shows labels[n], and Values lists the members in the same order.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class AccionRemitoLabelConverter : EnumLabelConverter
    {
        public static readonly AccionTipoRemito[] Values = new AccionTipoRemito[] { AccionTipoRemito.ENVIAR, AccionTipoRemito.ENTREGAR };

        private static readonly string[] labels = new string[] { Enums.AccionTipoRemito_Enviar, Enums.AccionTipoRemito_Entregar };

        public override string[] Labels { get { return labels; } }
    }
}
