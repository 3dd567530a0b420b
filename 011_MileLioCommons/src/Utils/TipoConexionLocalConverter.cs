/*
 * Maps TipoConexion values to Enums resource labels through EnumLabelConverter: integer 0 shows
 * TipoConexion_Local and integer 1 shows TipoConexion_Servidor.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class TipoConexionLocalConverter : EnumLabelConverter
    {
        public static TipoConexion[] Values = new TipoConexion[] { TipoConexion.Local, TipoConexion.Servidor };

        private static string[] labels = new string[] { Enums.TipoConexion_Local, Enums.TipoConexion_Servidor };

        public override string[] Labels { get { return labels; } }
    }
}
