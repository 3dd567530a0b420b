/*
 * Gives the eight TipoCuentaContableGeneral values their Enums resource labels through
 * EnumLabelConverter. Convert uses the enum's integer value as the index into labels, and
 * ConvertBack returns the index of an exactly equal label.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoCuentaContableGeneralConverter : EnumLabelConverter
    {
        public static readonly TipoCuentaContableGeneral[] Values = new TipoCuentaContableGeneral[] { TipoCuentaContableGeneral.DIF_CAMBIO_GANADA, TipoCuentaContableGeneral.DIF_CAMBIO_PERDIDA, TipoCuentaContableGeneral.DEUDORES_VARIOS_MAYORISTA, TipoCuentaContableGeneral.DEUDORES_VARIOS_RETAIL, TipoCuentaContableGeneral.DEUDORES_VARIOS_EMPLEADOS, TipoCuentaContableGeneral.REDONDEOS, TipoCuentaContableGeneral.RECARGOS, TipoCuentaContableGeneral.ACREEDORES_VARIOS };

        /// <summary>
        /// The order must follow the enum's numbering: an integer of 5 shows the REDONDEOS label
        /// and an integer of 7 shows the ACREEDORES_VARIOS one.
        /// </summary>
        private static readonly string[] labels = new string[] { Enums.TIPO_CUENTA_CONTABLE_GENERAL_DIF_CAMBIO_GANADA, Enums.TIPO_CUENTA_CONTABLE_GENERAL_DIF_CAMBIO_PERDIDA, Enums.TIPO_CUENTA_CONTABLE_GENERAL_DEUDORES_VARIOS_MAYORISTA, Enums.TIPO_CUENTA_CONTABLE_GENERAL_DEUDORES_VARIOS_RETAIL, Enums.TIPO_CUENTA_CONTABLE_GENERAL_DEUDORES_VARIOS_EMPLEADOS, Enums.TIPO_CUENTA_CONTABLE_GENERAL_REDONDEOS, Enums.TIPO_CUENTA_CONTABLE_GENERAL_RECARGOS, Enums.TIPO_CUENTA_CONTABLE_GENERAL_ACREEDORES_VARIOS };

        public override string[] Labels { get { return labels; } }
    }
}
