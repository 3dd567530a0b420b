/*
 * Maps the eight TipoConciliacion values to Enums resource labels through EnumLabelConverter,
 * which indexes labels by the enum's integer value.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoConciliacionLabelConverter : EnumLabelConverter
    {
        public static readonly TipoConciliacion[] Values = new TipoConciliacion[] { TipoConciliacion.SIN_CONCILIAR, TipoConciliacion.CONCILIACION_1, TipoConciliacion.CONCILIACION_2, TipoConciliacion.CONCILIACION_3, TipoConciliacion.CONCILIACION_4, TipoConciliacion.CONCILIACION_5, TipoConciliacion.CONCILIACION_MANUAL, TipoConciliacion.CONCILIACION_MANUAL_SIN_CONTRAPARTIDA };

        /// <summary>
        /// The last entry uses TipoConciliacion_CONC_SIN_CONTRAPARTIDA for
        /// CONCILIACION_MANUAL_SIN_CONTRAPARTIDA. An integer of 6 shows the CONCILIACION_MANUAL
        /// label, and an integer of 8 or more has no label.
        /// </summary>
        private static readonly string[] labels = new string[] { Enums.TipoConciliacion_SIN_CONCILIAR, Enums.TipoConciliacion_CONCILIACION_1, Enums.TipoConciliacion_CONCILIACION_2, Enums.TipoConciliacion_CONCILIACION_3, Enums.TipoConciliacion_CONCILIACION_4, Enums.TipoConciliacion_CONCILIACION_5, Enums.TipoConciliacion_CONCILIACION_MANUAL, Enums.TipoConciliacion_CONC_SIN_CONTRAPARTIDA };

        public override string[] Labels { get { return labels; } }
    }
}
