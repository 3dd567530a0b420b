/*
 * Padding modes: none 0, front 1, end 2. Ninguno, Inicio and Final alias the three in that order.
 */
namespace MileLio.Commons.Utils
{
    public enum ConfigCodBarraTipoRelleno
    {
        NO_RELLENAR,
        RELLENAR_DELANTE,
        RELLENAR_FINAL,
        Ninguno = NO_RELLENAR,
        Inicio = RELLENAR_DELANTE,
        Final = RELLENAR_FINAL,
    }
}
