using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the sides, by the enum's value.
    /// </summary>
    public class LadoLabelConverter : EnumLabelConverter
    {
        public static readonly Lado[] Values = new Lado[] { Lado.DERECHA, Lado.IZQUIERDA };

        private static readonly string[] labels = new string[] { Enums.Lado_DERECHA, Enums.Lado_IZQUIERDA };

        public override string[] Labels { get { return labels; } }
    }
}
