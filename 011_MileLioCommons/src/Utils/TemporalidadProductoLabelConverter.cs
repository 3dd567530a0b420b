/*
 * Each seasonality kind in Values takes the Enums text at the same index of labels, which Labels
 * exposes to the base converter.
 */
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the product seasonality kinds, by the enum's value.
    /// </summary>
    public class TemporalidadProductoLabelConverter : EnumLabelConverter
    {
        /// <summary>
        /// Three kinds; adding one here requires its text at the same position in labels.
        /// </summary>
        public static readonly TemporalidadProducto[] Values = new TemporalidadProducto[] { TemporalidadProducto.MODA_CONTINUO, TemporalidadProducto.BASICO, TemporalidadProducto.MODA };

        private static readonly string[] labels = new string[] { Enums.TemporalidadProducto_MODA_CONTINUO, Enums.TemporalidadProducto_BASICO, Enums.TemporalidadProducto_MODA };

        public override string[] Labels { get { return labels; } }
    }
}
