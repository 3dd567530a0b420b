namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Message recipient kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoDestinatarioMensaje
    {
        USUARIO,
        SUCURSAL,
        AREA_SUCURSAL,
        EMPRESA,
        // Names the callers use; an alias takes the value of the member it means.
        TODAS_SUCURSALES = 4,
    }
}
