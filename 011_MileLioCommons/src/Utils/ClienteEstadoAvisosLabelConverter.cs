/*
 * Gives ClienteEstadoAvisos values their Enums resource labels through EnumLabelConverter. Convert
 * indexes labels by the enum's integer value, so an integer of 2 shows the
 * ClienteEstadoAvisos_AVISO_TWO label, and ConvertBack returns the matching index.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class ClienteEstadoAvisosLabelConverter : EnumLabelConverter
    {
        public static readonly ClienteEstadoAvisos[] Values = new ClienteEstadoAvisos[] { ClienteEstadoAvisos.OK, ClienteEstadoAvisos.PRIMER_AVISO, ClienteEstadoAvisos.SEGUNDO_AVISO, ClienteEstadoAvisos.CLEARING };

        private static readonly string[] labels = new string[] { Enums.ClienteEstadoAvisos_OK, Enums.ClienteEstadoAvisos_AVISO_ONE, Enums.ClienteEstadoAvisos_AVISO_TWO, Enums.ClienteEstadoAvisos_CLEARING };

        public override string[] Labels { get { return labels; } }
    }
}
