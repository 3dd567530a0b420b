/*
 * Supplies Enums resource labels for the five EstadoCFE values to EnumLabelConverter. Convert
 * picks a label by the enum's integer value, so the array order must match that numbering, in the
 * same order as Values.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class EstadoCFEConverter : EnumLabelConverter
    {
        public static readonly EstadoCFE[] Values = new EstadoCFE[] { EstadoCFE.PENDIENTE_FIRMA, EstadoCFE.ESPERANDO_RESULTADO, EstadoCFE.ACEPTADO, EstadoCFE.OBSERVADO, EstadoCFE.RECHAZADO };

        private static readonly string[] labels = new string[] { Enums.ESTADO_CFE_PENDIENTE_FIRMA, Enums.ESTADO_CFE_ESPERANDO_RESULTADO, Enums.ESTADO_CFE_ACEPTADO, Enums.ESTADO_CFE_OBSERVADO, Enums.ESTADO_CFE_RECHAZADO };

        public override string[] Labels { get { return labels; } }
    }
}
