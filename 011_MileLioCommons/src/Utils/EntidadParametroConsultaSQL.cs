/*
 * Query parameter entities, from SUCURSAL at 0 to DEPOSITO at 6.
 */
namespace MileLio.Commons.Utils
{
    public enum EntidadParametroConsultaSQL
    {
        SUCURSAL,
        USUARIO,
        CLIENTE,
        PRODUCTO,
        TEMPORADA,
        LISTA_PRECIOS,
        DEPOSITO
    }    
}
