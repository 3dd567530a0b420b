namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Cash count type. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoArqueo
    {
        APERTURA_CAJA,
        CIERRE_CAJA,
        VISTO,
        CIEGO,
        ControlPeriodico = 4,
        Movimiento = 5,
        Interno = 7,
        Parcial = 8,
        Cierre = CIERRE_CAJA,
        // The count that ends an opening: GetAperturaCajaActual takes the till as closed when the latest of these is one.
        AperturaMedioDia = CIERRE_CAJA,
        Apertura = APERTURA_CAJA,
        CajaAlCierre = CIERRE_CAJA,
        APERTURA = APERTURA_CAJA,
        CIERRE = CIERRE_CAJA,
    }
}
