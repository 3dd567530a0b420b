/*
 * Maps MostrarSKURotStock values to Enums resource labels through EnumLabelConverter. An integer
 * of 1 shows MostrarSKURotStock_TalleColor, and a string matching none of the three labels gives
 * null on ConvertBack.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class MostrarSKURotStockLabelConverter : EnumLabelConverter
    {
        public static readonly MostrarSKURotStock[] Values = new MostrarSKURotStock[] { MostrarSKURotStock.COD_INTERNO, MostrarSKURotStock.TALLE_COLOR, MostrarSKURotStock.CODINTERNO_TALLE_COLOR };

        private static readonly string[] labels = new string[] { Enums.MostrarSKURotStock_CodInterno, Enums.MostrarSKURotStock_TalleColor, Enums.MostrarSKURotStock_CodInternoYTalleColor };

        public override string[] Labels { get { return labels; } }
    }
}
