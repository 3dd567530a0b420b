/*
 * Labels MostrarProductoRotStock values through EnumLabelConverter, which uses the enum's integer
 * as the index into labels. Integer 2 shows MostrarProductoRotStock_CodYNomProducto, matching the
 * position of COD_NOMBRE_PRODUCTO in Values.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class MostrarProductoRotStockLabelConverter : EnumLabelConverter
    {
        public static readonly MostrarProductoRotStock[] Values = new MostrarProductoRotStock[] { MostrarProductoRotStock.COD_PRODUCTO, MostrarProductoRotStock.NOMBRE_PRODUCTO, MostrarProductoRotStock.COD_NOMBRE_PRODUCTO };

        private static readonly string[] labels = new string[] { Enums.MostrarProductoRotStock_CodProducto, Enums.MostrarProductoRotStock_NombreProducto, Enums.MostrarProductoRotStock_CodYNomProducto };

        public override string[] Labels { get { return labels; } }
    }
}
