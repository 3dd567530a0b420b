namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kind of a line of a cash count. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoValorArqueo
    {
        TIPO_MEDIO_PAGO,
        COMPROBANTES_ENTRADA,
        COMPROBANTES_SALIDA,
        TipoMov,
        Otros = TIPO_MEDIO_PAGO, TipoMPago = TIPO_MEDIO_PAGO, TipoMedioPago = TIPO_MEDIO_PAGO, MedioPago = TIPO_MEDIO_PAGO, Normal = TIPO_MEDIO_PAGO,
    }
}
