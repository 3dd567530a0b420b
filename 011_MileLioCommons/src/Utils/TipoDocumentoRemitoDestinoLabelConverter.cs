/*
 * Labels the five TipoDocumentoRemitoDestino values through EnumLabelConverter, which returns
 * labels[n] for an enum whose integer value is n.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoDocumentoRemitoDestinoLabelConverter : EnumLabelConverter
    {
        public static readonly TipoDocumentoRemitoDestino[] Values = new TipoDocumentoRemitoDestino[] { TipoDocumentoRemitoDestino.SOLO_A_CLIENTE, TipoDocumentoRemitoDestino.SOLO_A_SUCURSALES, TipoDocumentoRemitoDestino.SOLO_SUCURSALES_CONSIGNACION, TipoDocumentoRemitoDestino.TODAS_LAS_SUCURSALES, TipoDocumentoRemitoDestino.NO_FILTRAR };

        /// <summary>
        /// The resource names here use the TipoDocRemitoDestino prefix. Integer 4 shows the
        /// NO_FILTRAR label, and ConvertBack returns 0 for the SOLO_A_CLIENTES one.
        /// </summary>
        private static readonly string[] labels = new string[] { Enums.TipoDocRemitoDestino_SOLO_A_CLIENTES, Enums.TipoDocRemitoDestino_SOLO_A_SUCURSALES, Enums.TipoDocRemitoDestino_SOLO_A_SUCURSALES_CONSIGNACION, Enums.TipoDocRemitoDestino_TODAS_LAS_SUCURSALES, Enums.TipoDocRemitoDestino_NO_FILTRAR };

        public override string[] Labels { get { return labels; } }
    }
}
