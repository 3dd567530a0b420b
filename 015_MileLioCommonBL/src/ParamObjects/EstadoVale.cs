/*
 * Four vale states with fixed values 0 to 3, from DISPONIBLE to VENCIDO.
 */
namespace MileLio.Common.BL.ParamObjects
{
    public enum EstadoVale
    {
        DISPONIBLE = 0,
        UTILIZADO = 1,
        CANCELADO = 2,
        VENCIDO = 3
    }
}
