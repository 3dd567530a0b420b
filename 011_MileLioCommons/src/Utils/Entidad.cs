/*
 * Levels from GRUPO_COMERCIAL at 0 to POS at 4.
 */
namespace MileLio.Commons.Utils
{
    public enum Entidad
    {
        GRUPO_COMERCIAL = 0,
        EMPRESA,
        SUCURSAL,
        DEPOSITO,
        POS
    }
}
