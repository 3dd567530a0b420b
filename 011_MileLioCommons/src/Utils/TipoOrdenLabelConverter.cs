using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the order kinds, by the enum's value.
    /// </summary>
    public class TipoOrdenLabelConverter : EnumLabelConverter
    {
        public static readonly TipoOrden[] Values = new TipoOrden[] { TipoOrden.COMPRA, TipoOrden.ORDEN_PRODUCCION, TipoOrden.REMITO_INGRESO };

        private static readonly string[] labels = new string[] { Enums.TipoOrden_COMPRA, Enums.TipoOrden_ORDEN_PRODUCCION, Enums.TipoOrden_REMITO_INGRESO };

        public override string[] Labels { get { return labels; } }
    }
}
