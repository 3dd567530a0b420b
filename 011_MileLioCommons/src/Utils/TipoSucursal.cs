namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Branch kind. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoSucursal
    {
        EXCLUSIVO,
        MULTIMARCA,
        OUTLET,
        MAYORISTA,
        INTERFAZ,
        OTRO,
        CentroDistribucion,
        Shop = EXCLUSIVO,
    }
}
