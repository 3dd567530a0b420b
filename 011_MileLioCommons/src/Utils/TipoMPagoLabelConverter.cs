/*
 * Values and labels pair by index, and Labels passes them to the base converter.
 */
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the payment method kinds, by the enum's value.
    /// </summary>
    public class TipoMPagoLabelConverter : EnumLabelConverter
    {
        /// <summary>
        /// Only values 0 to 6 appear here, so NotaCredito and the later kinds get no label from
        /// this converter.
        /// </summary>
        public static readonly TipoMPago[] Values = new TipoMPago[] { TipoMPago.EFECTIVO, TipoMPago.TARJETA, TipoMPago.CHEQUE, TipoMPago.VALE, TipoMPago.TARJETA_FIDELIZACION, TipoMPago.EXTERNO, TipoMPago.AUTO };

        private static readonly string[] labels = new string[] { Enums.TipoMPago_EFECTIVO, Enums.TipoMPago_TARJETA, Enums.TipoMPago_CHEQUE, Enums.TipoMPago_VALE, Enums.TipoMPago_TARJETA_FIDELIZACION, Enums.TipoMPago_EXTERNO, Enums.TipoMPago_AUTO };

        public override string[] Labels { get { return labels; } }
    }
}
