namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Side. The value is stored, so keep the member order.
    /// </summary>
    public enum Lado : int
    {
        DERECHA,
        IZQUIERDA,
        // Names the callers use; an alias takes the value of the member it means.
        Derecho = DERECHA,
        Izquierdo = IZQUIERDA,
    }
}
