/*
 * Checks Commons helpers one call each: day bounds and dd/MM/yy parsing of dates, tax-number check
 * digits, rounding of a decimal to a currency step, and the error report kept for an unhandled
 * exception.
 */
using MileLio.Commons.Utils;
using System;
using System.IO;
using Xunit;

namespace MileLio.Tests
{
    public class CommonsGapsTests
    {
        [Fact]
        public void DateTimeUtil_DayBoundsAndDayMonthYear()
        {
            var d = new DateTime(2024, 2, 29, 15, 30, 0);
            Assert.Equal(new DateTime(2024, 2, 29), d.GetDateFloor());
            // The day's ceiling stops at 23:59:59.997, not .999, and a null date gives the
            // 1753-01-01 floor.
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59, 997), DateTimeUtil.GetDateCeiling(d));
            Assert.Equal(new DateTime(1753, 1, 1), DateTimeUtil.GetDateFloorOrMinDate(null));
            // The dd/MM/yy text maps to 5 March 2024, while an ISO date string gives null instead
            // of throwing.
            Assert.Equal(new DateTime(2024, 3, 5), "05/03/24".ParseDayMonthYear());
            Assert.Null("2024-03-05".ParseDayMonthYear());
        }

        [Fact]
        public void NumRegImpositivoUtils_CheckDigits()
        {
            // 6 follows the mod-11 rule: digits 2012345678 times weights 5,4,3,2,7,6,5,4,3,2 sum
            // to 148, 148 mod 11 = 5, and 11 − 5 = 6.
            Assert.True(NumRegImpositivoUtils.ValidarCUIT("20-12345678-6").IsValid);
            Assert.False(NumRegImpositivoUtils.ValidarCUIT("20-12345678-5").IsValid);
            Assert.True(NumRegImpositivoUtils.ValidarRUT("211234560019").IsValid);
            Assert.False(NumRegImpositivoUtils.ValidarRUT("211234560018").IsValid);
            Assert.True(NumRegImpositivoUtils.ValidarCI("1.234.567-2").IsValid);
            Assert.NotNull(NumRegImpositivoUtils.ValidarCI("12").Message);
        }

        [Fact]
        public void MathUtils_RoundsToTheCurrencyStep()
        {
            // Each result is {rounded value, rounded − original}: 100 − 99.7 = 0.3, 99.75 − 99.7 =
            // 0.05, and 99 − 99.7 = −0.7.
            Assert.Equal(new[] { 100m, 0.3m }, MathUtils.RoundDecimal(99.7m, TipoRedondeo.ENTEROS));
            Assert.Equal(new[] { 99.75m, 0.05m }, MathUtils.RoundDecimal(99.7m, TipoRedondeo.CUARTOS));
            Assert.Equal(new[] { 99m, -0.7m }, MathUtils.RoundDecimal(99.7m, TipoRedondeo.ENTERO_ANTERIOR));
        }

        [Fact]
        public void LogHelper_LogsAndReturnsTheSupportReport()
        {
            var report = new InvalidOperationException("sin caja").LogUnhandledException("Interfaz: Z");
            Assert.Contains("Interfaz: Z", report.Item1);
            Assert.Contains("sin caja", report.Item2);
            // The error text also goes into the day's Errores_yyyyMMdd.log file in the logs
            // folder.
            var file = Path.Combine(ApplicationHelper.GetLogsFolder(), "Errores_" + DateTime.Today.ToString("yyyyMMdd") + ".log");
            Assert.Contains("sin caja", File.ReadAllText(file));
        }
    }
}
