/*
 * RESERVA is 0, TOPE 1 and Normal 2.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoCalculoCuotaVendedores
    {
        RESERVA,
        TOPE,
        Normal = 2,
    }
}
