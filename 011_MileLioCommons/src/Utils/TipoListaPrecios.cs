namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Price list kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoListaPrecios
    {
        PUBLICO,
        MAYORISTA,
        COSTO,
        // Names the callers use; an alias takes the value of the member it means.
        MAS_IVA = 3,
    }
}
