namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Entity kinds that can be mapped. Values follow order, so append new kinds at the end.
    /// </summary>
    public enum MapeCodigosSistemaTipoEntidad
    {
        TARJETA_CREDITO,
        TIPO_MEDIO_PAGO,
        TIPO_DOCUMENTO,
        MONEDA,
        BANCO,
        SUCURSAL,
        MAPEO_RUBRO,
        MOVIMIENTO_CAJA,
        MOVIMIENTO_STOCK,
        DEPOSITO
    }
}
