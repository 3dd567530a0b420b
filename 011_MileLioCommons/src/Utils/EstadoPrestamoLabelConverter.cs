/*
 * Values and labels are parallel arrays: each loan state in Values gets the resource text at the
 * same index of labels, and Labels hands that array to the base converter.
 */
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the goods-loan states, by the enum's value.
    /// </summary>
    public class EstadoPrestamoLabelConverter : EnumLabelConverter
    {
        /// <summary>
        /// A state added here needs its text at the same position in labels, or every later label
        /// shifts by one.
        /// </summary>
        public static readonly EstadoPrestamo[] Values = new EstadoPrestamo[] { EstadoPrestamo.RESERVADO, EstadoPrestamo.PRESTADO, EstadoPrestamo.DEVUELTO, EstadoPrestamo.FACTURADO };

        private static readonly string[] labels = new string[] { Enums.EstadoPrestamo_RESERVADO, Enums.EstadoPrestamo_PRESTADO, Enums.EstadoPrestamo_DEVUELTO, Enums.EstadoPrestamo_FACTURADO };

        public override string[] Labels { get { return labels; } }
    }
}
