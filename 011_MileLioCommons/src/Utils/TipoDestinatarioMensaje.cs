/*
 * USUARIO to EMPRESA are 0 to 3, and TODAS_SUCURSALES is 4.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoDestinatarioMensaje
    {
        USUARIO,
        SUCURSAL,
        AREA_SUCURSAL,
        EMPRESA,
        TODAS_SUCURSALES = 4,
    }
}
