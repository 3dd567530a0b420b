namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Client issue state. CERRADO is 0. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoAsuntoCliente
    {
        CERRADO,
        ABIERTO,
        // Names the callers use; an alias takes the value of the member it means.
        Nuevo = ABIERTO,
        Cerrado = CERRADO,
    }
}
