/*
 * Null-tolerant LINQ helpers. Each aggregate returns 0, or null for the int? and DateTime
 * variants, when the source is null or empty, instead of letting Enumerable.Sum, Max or Min run on
 * it. The class also splits lists into chunks and looks up dictionary values with a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MileLio.Commons.Utils
{
    public static class LinqExtensions
    {
        /// <summary>
        /// Any() reads at most the first element to decide.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        /// <summary>
        /// Splits the list into consecutive lists of chunkSize items, with the remainder in the
        /// last one: 10 items with chunkSize 4 give 4, 4 and 2. chunkSize must be positive, because
        /// zero never advances the loop. An empty list gives an empty result.
        /// </summary>
        public static List<List<T>> Partition<T>(this List<T> values, int chunkSize)
        {
            List<List<T>> result = new List<List<T>>();

            for (int i = 0; i < values.Count; i += chunkSize)
            {
                result.Add(values.GetRange(i, Math.Min(chunkSize, values.Count - i)));
            }

            return result;
        }

        /// <summary>
        /// Any() is guarded here: if it throws, WindowExtensions.BreakIntoDebugger is called and
        /// the sum is 0. Sum enumerates the source again, so a deferred query runs twice.
        /// </summary>
        public static decimal SumIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            if (source == null)
                return 0;

            bool tmpAny = false;
            try
            {
                tmpAny = source.Any();
            }
            catch
            {
                WindowExtensions.BreakIntoDebugger();
            }

            if (tmpAny)
                return source.Sum(selector);
            return 0;
        }

        /// <summary>
        /// Same guard as the decimal overload: if Any() throws, the result is 0.
        /// </summary>
        public static double SumIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            if (source == null)
                return 0;

            bool tmpAny = false;
            try
            {
                tmpAny = source.Any();
            }
            catch
            {
                WindowExtensions.BreakIntoDebugger();
            }

            if (tmpAny)
                return source.Sum(selector);
            return 0;
        }

        /// <summary>
        /// Unlike the decimal and double overloads, an exception from Any() here reaches the
        /// caller.
        /// </summary>
        public static long SumIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Sum(selector);
            return 0;
        }

        public static int SumIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Sum(selector);
            return 0;
        }

        /// <summary>
        /// A null source or an empty sequence gives null. Otherwise Enumerable.Sum skips null
        /// items, so a sequence of only nulls gives 0, not null.
        /// </summary>
        public static int? SumIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, int?> selector)
        {
            if (source == null)
                return null;
            if (source.Any())
                return source.Sum(selector);
            return null;
        }

        /// <summary>
        /// Enumerable.Max throws on an empty sequence, hence the Any() check. The 0 fallback looks
        /// the same as a real maximum of 0.
        /// </summary>
        public static decimal MaxIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Max(selector);
            return 0;
        }

        public static double MaxIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Max(selector);
            return 0;
        }

        public static long MaxIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Max(selector);
            return 0;
        }

        public static int MaxIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Max(selector);
            return 0;
        }

        /// <summary>
        /// Enumerable.Min also throws on an empty sequence. The fallback of 0 here and in the other
        /// numeric MinIfAny overloads follows the same rule as MaxIfAny.
        /// </summary>
        public static decimal MinIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Min(selector);
            return 0;
        }

        /// <summary>
        /// Returns null rather than DateTime.MinValue when there is nothing to compare, so callers
        /// can recognise the empty case.
        /// </summary>
        public static DateTime? MinIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, DateTime> selector)
        {
            if (source == null)
                return null;
            if (source.Any())
                return source.Min(selector);
            return null;
        }

        public static double MinIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Min(selector);
            return 0;
        }

        public static long MinIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Min(selector);
            return 0;
        }

        public static int MinIfAny<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            if (source == null)
                return 0;
            if (source.Any())
                return source.Min(selector);
            return 0;
        }

        /// <summary>
        /// Looks the key up once with TryGetValue. If the key is missing, it returns defaultValue,
        /// which itself defaults to default(TV).
        /// </summary>
        public static TV GetValue<TK, TV>(
            this IDictionary<TK, TV> dict, TK key, TV defaultValue = default(TV))
        {
            TV value;
            return dict.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
