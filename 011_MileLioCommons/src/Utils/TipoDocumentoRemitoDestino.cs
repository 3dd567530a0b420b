/*
 * Filters run from SOLO_A_CLIENTE at 0 to NO_FILTRAR at 4, and NoEspecificado is 5.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoDocumentoRemitoDestino
    {
        SOLO_A_CLIENTE,
        SOLO_A_SUCURSALES,
        SOLO_SUCURSALES_CONSIGNACION,
        TODAS_LAS_SUCURSALES,
        NO_FILTRAR,
        NoEspecificado = 5,
    }
}
