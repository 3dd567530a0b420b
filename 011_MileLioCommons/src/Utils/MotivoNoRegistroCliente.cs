/*
 * Five reasons, numbered 0 to 4 in declaration order.
 */
namespace MileLio.Commons.Utils
{
    public enum MotivoNoRegistroCliente
    {
        CLIENTE_EXTRANJERO,
        NO_DESEA_SER_REGISTRADO,
        NO_HAY_TIEMPO_PARA_REGISTRO,
        OTRO,
        TOCA_ESCAPE
    }
}
