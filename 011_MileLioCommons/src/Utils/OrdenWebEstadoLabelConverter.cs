/*
 * Labels OrdenWebEstado values through EnumLabelConverter using fixed text instead of resources.
 * Index 3, for PRONTO_RETIRO, holds "A RETIRAR", and ConvertBack accepts only these exact
 * spellings, returning 3 for that string.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class OrdenWebEstadoLabelConverter : EnumLabelConverter
    {
        public static readonly OrdenWebEstado[] Values = new OrdenWebEstado[] { OrdenWebEstado.PENDIENTE, OrdenWebEstado.ASIGNADO, OrdenWebEstado.EN_TRANSITO, OrdenWebEstado.PRONTO_RETIRO, OrdenWebEstado.FINALIZADA, OrdenWebEstado.REQUIERE_ATENCION, OrdenWebEstado.CANCELADA };

        private static readonly string[] labels = new string[] { "PENDIENTE", "ASIGNADO", "EN TRANSITO", "A RETIRAR", "FINALIZADA", "REQUIERE ATENCION", "CANCELADA" };

        public override string[] Labels { get { return labels; } }
    }
}
