/*
 * Maps the two EstadoSKU values to Enums resource labels through EnumLabelConverter: integer 0
 * shows the HABILITADO label and integer 1 the BLOQUEADO_VENTA one.
 */
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    public class EstadoSKULabelConverter : EnumLabelConverter
    {
        public static readonly EstadoSKU[] Values = new EstadoSKU[] { EstadoSKU.HABILITADO, EstadoSKU.BLOQUEADO_VENTA };

        private static readonly string[] labels = new string[] { Enums.EstadoSKU_HABILITADO, Enums.EstadoSKU_BLOQUEADO_VENTA};

        public override string[] Labels { get { return labels; } }
    }
}
