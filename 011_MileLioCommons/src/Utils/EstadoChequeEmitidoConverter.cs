/*
 * Lets bindings show EstadoChequeEmitido values as Enums resource labels. EnumLabelConverter uses
 * the enum's integer as the index, so an integer of 3 gives ESTADO_CHEQUE_EMITIDO_COBRADO, and
 * ConvertBack maps that label back to 3.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class EstadoChequeEmitidoConverter : EnumLabelConverter
    {
        public static readonly EstadoChequeEmitido[] Values = new EstadoChequeEmitido[] { EstadoChequeEmitido.CARTERA, EstadoChequeEmitido.DEPOSITADO, EstadoChequeEmitido.CUSTODIA, EstadoChequeEmitido.COBRADO };

        private static readonly string[] labels = new string[] { Enums.ESTADO_CHEQUE_EMITIDO_CARTERA, Enums.ESTADO_CHEQUE_EMITIDO_DEPOSITADO, Enums.ESTADO_CHEQUE_EMITIDO_CUSTODIA, Enums.ESTADO_CHEQUE_EMITIDO_COBRADO };

        public override string[] Labels { get { return labels; } }
    }
}
