/*
 * NO_ENVIADO is 0 and ENVIADO 1.
 */
namespace MileLio.Commons.Utils
{
    public enum EstadoEnvioVenta
    {
        NO_ENVIADO,
        ENVIADO
    }
}
