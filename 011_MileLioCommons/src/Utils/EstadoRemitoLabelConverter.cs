/*
 * Values and labels line up by index: each of the seven delivery-note states gets the Enums
 * resource text at the same position, and the base converter reads them through Labels.
 */
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Labels of the delivery-note states, by the enum's value.
    /// </summary>
    public class EstadoRemitoLabelConverter : EnumLabelConverter
    {
        /// <summary>
        /// The order runs from a new note through sending and reception to resolution; reordering
        /// one array without the other pairs states with the wrong texts.
        /// </summary>
        public static readonly EstadoRemito[] Values = new EstadoRemito[] { EstadoRemito.NUEVO, EstadoRemito.CONFIRMADO, EstadoRemito.SURTIDO, EstadoRemito.ENVIADO, EstadoRemito.RECEPCIONADO_SIN_DIF, EstadoRemito.RECEPCIONADO_CON_DIF, EstadoRemito.RESUELTO };

        private static readonly string[] labels = new string[] { Enums.EstadoRemito_NUEVO, Enums.EstadoRemito_CONFIRMADO, Enums.EstadoRemito_SURTIDO, Enums.EstadoRemito_ENVIADO, Enums.EstadoRemito_RECEPCIONADO_SIN_DIF, Enums.EstadoRemito_RECEPCIONADO_CON_DIF, Enums.EstadoRemito_RESUELTO };

        public override string[] Labels { get { return labels; } }
    }
}
