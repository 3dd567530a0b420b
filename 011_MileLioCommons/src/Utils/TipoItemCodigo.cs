/*
 * CATEGORIA to TEMPORADA are 0 to 4, each with a mixed-case alias; Codigo equals CODIGO_PRODUCTO
 * (3).
 */
namespace MileLio.Commons.Utils
{
    public enum TipoItemCodigo
    {
        CATEGORIA,
        TALLE,
        CALIDAD,
        CODIGO_PRODUCTO,
        TEMPORADA,
        Calidad = CALIDAD,
        Codigo = CODIGO_PRODUCTO,
        Talle = TALLE,
        ValorCategoria = CATEGORIA,
        Temporada = TEMPORADA,
    }
}
