namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Rounding of a currency's amounts. The value is stored, so keep the member order.
    /// </summary>
    public enum TipoRedondeo
    {
        NINGUNO,
        DECIMAS,
        CENTECIMAS,
        MEDIAS_DECIMAS,
        ENTEROS,
        MEDIOS_ENTEROS,
        DECENAS,
        CENTENAS,
        CUARTOS,
        ENTERO_ANTERIOR,
        SinRedondeo = NINGUNO,
    }
}
