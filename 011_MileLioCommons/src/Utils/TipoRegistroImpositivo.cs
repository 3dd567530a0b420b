namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kind of tax registration number. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoRegistroImpositivo
    {
        RUT,
        CUIT,
        RUT_PY,
    }
}
