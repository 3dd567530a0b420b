namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Kinds of loyalty-points movement as stored in MovimientoFidelizacion.tTipoMovimiento
    /// (0 generation, 1 redemption, 2 expired points, 3 previous balance).
    /// </summary>
    public static class TipoMovimientoFidelizacion
    {
        public const int Generar = 0;
        public const int Usar = 1;
        public const int AJUSTE_MANUAL = 4;
    }
}
