/*
 * POSITIVO is 0 and NEGATIVO 1, and every other name aliases one of these two. default(Signo) is
 * therefore POSITIVO.
 */
namespace MileLio.Commons.Utils
{
    public enum Signo : int
    {
        POSITIVO,
        NEGATIVO,
        Egreso = NEGATIVO,
        TSNegativo = NEGATIVO,
        Positivo = POSITIVO,
        Negativo = NEGATIVO,
        EGRESO = NEGATIVO,
        Plus = POSITIVO,
        Minus = NEGATIVO,
    }
}
