namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Accounting entry grouping. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoAsientoGenerar
    {
        Resumido,
        Abierto,
        ResumidoAbiertoPorMP
    }
}
