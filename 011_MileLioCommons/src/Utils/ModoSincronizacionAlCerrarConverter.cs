/*
 * Shows ModoSincronizacionAlCerrar values as Enums resource labels through EnumLabelConverter.
 * Integer 1 gives the PREGUNTAR label, and ConvertBack returns the index of an exactly matching
 * label, or null if none matches.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class ModoSincronizacionAlCerrarConverter : EnumLabelConverter
    {
        public static readonly ModoSincronizacionAlCerrar[] Values = new ModoSincronizacionAlCerrar[] { ModoSincronizacionAlCerrar.SINCRONIZAR_SIEMPRE, ModoSincronizacionAlCerrar.PREGUNTAR, ModoSincronizacionAlCerrar.CERRAR_SIN_SINCRONIZAR };

        private static readonly string[] labels = new string[] { Enums.SINCRONIZAR_SIEMPRE, Enums.PREGUNTAR, Enums.CERRAR_SIN_SINCRONIZAR };

        public override string[] Labels { get { return labels; } }
    }
}
