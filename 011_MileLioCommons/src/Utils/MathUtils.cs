using System;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Rounding of amounts to a currency's step (TipoRedondeo).
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// The value rounded to the nearest step (ENTERO_ANTERIOR: down to the integer) and the
        /// rounding that takes the value there: 99.7 to ENTEROS gives { 100, 0.3 }.
        /// </summary>
        public static decimal[] RoundDecimal(decimal value, TipoRedondeo tipoRedondeo)
        {
            decimal rounded;
            switch (tipoRedondeo)
            {
                case TipoRedondeo.ENTERO_ANTERIOR: rounded = Math.Floor(value); break;
                case TipoRedondeo.NINGUNO: rounded = value; break;
                default: rounded = RoundTo(value, Step(tipoRedondeo)); break;
            }
            return new[] { rounded, rounded - value };
        }

        public static decimal Round(this decimal value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        private static decimal RoundTo(decimal value, decimal step)
        {
            return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }

        private static decimal Step(TipoRedondeo tipoRedondeo)
        {
            switch (tipoRedondeo)
            {
                case TipoRedondeo.DECIMAS: return 0.1m;
                case TipoRedondeo.CENTECIMAS: return 0.01m;
                case TipoRedondeo.MEDIAS_DECIMAS: return 0.05m;
                case TipoRedondeo.MEDIOS_ENTEROS: return 0.5m;
                case TipoRedondeo.CUARTOS: return 0.25m;
                case TipoRedondeo.DECENAS: return 10m;
                case TipoRedondeo.CENTENAS: return 100m;
                default: return 1m;
            }
        }
    }
}
