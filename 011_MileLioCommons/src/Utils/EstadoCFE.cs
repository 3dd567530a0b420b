namespace MileLio.Commons.Utils
{
    /// <summary>
    /// CFE status. The value is stored, so keep the member order.
    /// </summary>
    public enum EstadoCFE
    {
        PENDIENTE_FIRMA,
        ESPERANDO_RESULTADO,
        ACEPTADO,
        OBSERVADO,
        RECHAZADO
    }
}
