/*
 * Supplies EnumLabelConverter with Enums resource labels for the five MotivoNoRegistroCliente
 * values, indexed by each enum's integer value. An integer of 4 shows Enums.TOCA_ESCAPE, and an
 * integer above 4 breaks into the debugger and yields null.
 */
using MileLio.Commons.Properties;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public class MotivoNoRegistroClienteConverter : EnumLabelConverter
    {
        public static readonly MotivoNoRegistroCliente[] Values = new MotivoNoRegistroCliente[] { MotivoNoRegistroCliente.CLIENTE_EXTRANJERO, MotivoNoRegistroCliente.NO_DESEA_SER_REGISTRADO, MotivoNoRegistroCliente.NO_HAY_TIEMPO_PARA_REGISTRO, MotivoNoRegistroCliente.OTRO, MotivoNoRegistroCliente.TOCA_ESCAPE };

        private static readonly string[] labels = new string[] { Enums.CLIENTE_EXTRANJERO, Enums.NO_DESEA_SER_REGISTRADO, Enums.NO_HAY_TIEMPO_PARA_REGISTRO, Enums.OTRO, Enums.TOCA_ESCAPE };

        public override string[] Labels { get { return labels; } }
    }
}
