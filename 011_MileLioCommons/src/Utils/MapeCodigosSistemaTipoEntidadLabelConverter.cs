/*
 * Turns the ten MapeCodigosSistemaTipoEntidad values into Enums resource labels through
 * EnumLabelConverter, which indexes labels by each enum's integer value. Values lists the members
 * in the same order as labels, so both arrays must change together when a member is added.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class MapeCodigosSistemaTipoEntidadLabelConverter : EnumLabelConverter
    {
        public static readonly MapeCodigosSistemaTipoEntidad[] Values = new MapeCodigosSistemaTipoEntidad[] { MapeCodigosSistemaTipoEntidad.TARJETA_CREDITO, MapeCodigosSistemaTipoEntidad.TIPO_MEDIO_PAGO, MapeCodigosSistemaTipoEntidad.TIPO_DOCUMENTO, MapeCodigosSistemaTipoEntidad.MONEDA, MapeCodigosSistemaTipoEntidad.BANCO, MapeCodigosSistemaTipoEntidad.SUCURSAL, MapeCodigosSistemaTipoEntidad.MAPEO_RUBRO, MapeCodigosSistemaTipoEntidad.MOVIMIENTO_CAJA, MapeCodigosSistemaTipoEntidad.MOVIMIENTO_STOCK, MapeCodigosSistemaTipoEntidad.DEPOSITO };

        /// <summary>
        /// Read once at type initialization. An integer of 9 shows the DEPOSITO label, and
        /// ConvertBack maps the MONEDA label back to 3.
        /// </summary>
        private static readonly string[] labels = new string[] { Enums.MapeCodigosSistemaTipoEntidad_TARJETA_CREDITO, Enums.MapeCodigosSistemaTipoEntidad_TIPO_MEDIO_PAGO, Enums.MapeCodigosSistemaTipoEntidad_TIPO_DOCUMENTO, Enums.MapeCodigosSistemaTipoEntidad_MONEDA, Enums.MapeCodigosSistemaTipoEntidad_BANCO, Enums.MapeCodigosSistemaTipoEntidad_SUCURSAL, Enums.MapeCodigosSistemaTipoEntidad_MAPEO_RUBRO, Enums.MapeCodigosSistemaTipoEntidad_MOVIMIENTO_CAJA, Enums.MapeCodigosSistemaTipoEntidad_MOVIMIENTO_STOCK, Enums.MapeCodigosSistemaTipoEntidad_DEPOSITO };

        public override string[] Labels { get { return labels; } }
    }
}
