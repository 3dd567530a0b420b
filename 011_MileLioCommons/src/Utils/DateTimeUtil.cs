using System;
using System.Data.SqlTypes;
using System.Globalization;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Day bounds and dates in day/month/year form. The floor is the day's first instant, the
    /// ceiling its last one that SQL Server's datetime keeps (23:59:59.997); the min and max
    /// dates are the ones that type holds.
    /// </summary>
    public static class DateTimeUtil
    {
        private static readonly string[] DayMonthYearFormats = { "d/M/yyyy", "d/M/yy", "d/M/yyyy H:mm:ss", "d/M/yyyy H:mm", "d/M/yy H:mm:ss", "d/M/yy H:mm" };

        public static DateTime GetDateFloor(this DateTime date)
        {
            return date.Date;
        }

        public static DateTime? GetDateFloor(this DateTime? date)
        {
            return date?.Date;
        }

        public static DateTime GetDateCeiling(this DateTime date)
        {
            return date.Date.AddDays(1).AddMilliseconds(-3);
        }

        public static DateTime? GetDateCeiling(this DateTime? date)
        {
            return date?.GetDateCeiling();
        }

        public static DateTime? GetDateFloorOrNull(this DateTime? date)
        {
            return date?.Date;
        }

        public static DateTime GetDateFloorOrMinDate(this DateTime? date)
        {
            return date?.Date ?? GetMinDate();
        }

        public static DateTime GetDateCeilingOrMaxDate(this DateTime? date)
        {
            return date?.GetDateCeiling() ?? GetMaxDate();
        }

        public static DateTime GetMinDate()
        {
            return SqlDateTime.MinValue.Value;
        }

        public static DateTime GetMaxDate()
        {
            return SqlDateTime.MaxValue.Value;
        }

        public static DateTime GetFirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime GetFirstDayOfCurrentMonth()
        {
            return GetFirstDayOfMonth(DateTime.Today);
        }

        /// <summary>
        /// The Monday of the current week.
        /// </summary>
        public static DateTime GetStartOfCurrentWeek()
        {
            return DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// Reads "dd/MM/yyyy" or "dd/MM/yy", with or without a time; null for blank or other text.
        /// </summary>
        public static DateTime? ParseDayMonthYear(this string text)
        {
            DateTime date;
            return DateTime.TryParseExact(text?.Trim(), DayMonthYearFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }
    }
}
