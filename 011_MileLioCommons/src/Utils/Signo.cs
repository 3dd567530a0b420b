namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Sign. POSITIVO is 0. The value is stored, so keep the member order.
    /// </summary>
    public enum Signo : int
    {
        POSITIVO,
        NEGATIVO,
        // Names the callers use; an alias takes the value of the member it means.
        Egreso = NEGATIVO,
        TSNegativo = NEGATIVO,
        Positivo = POSITIVO,
        Negativo = NEGATIVO,
        EGRESO = NEGATIVO,
        Plus = POSITIVO,
        Minus = NEGATIVO,
    }
}
