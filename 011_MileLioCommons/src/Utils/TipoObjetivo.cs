namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Period of a branch's sales goal. The value is stored, so keep the member order; the labels
    /// are the TipoObjectivo_* ones.
    /// </summary>
    public enum TipoObjetivo
    {
        MENSUAL,
        PERIODO,
    }
}
