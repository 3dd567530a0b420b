/*
 * PUBLICO is 0, MAYORISTA 1, COSTO 2 and MAS_IVA 3.
 */
namespace MileLio.Commons.Utils
{
    public enum TipoListaPrecios
    {
        PUBLICO,
        MAYORISTA,
        COSTO,
        MAS_IVA = 3,
    }
}
