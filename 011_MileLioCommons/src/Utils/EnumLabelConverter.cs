/*
 * Base class for the label converters. Convert unboxes an enum value to its integer and returns
 * the entry of Labels at that position. ConvertBack searches Labels for an exactly equal string
 * and returns its index as an int, not as an enum. Subclasses only supply Labels.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    public abstract class EnumLabelConverter : MarkupExtension, IValueConverter
    {
        public abstract string[] Labels { get; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            if (StringUtils.IsNullOrWhiteSpace(StringUtils.ToStringOrEmpty(value))) return null;

            int index;
            try
            {
                // Unboxing succeeds for enums backed by int; any other boxed type throws here and
                // yields null.
                index = (int)value;
            }
            catch
            {
                return null;
            }

            try
            {
                return Labels[index];
            }
            catch (IndexOutOfRangeException)
            {
                // An integer with no label, such as 5 against three labels, stops in the debugger
                // and then yields null.
                WindowExtensions.BreakIntoDebugger();
                return null;
            }
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var str = value as string;
            if (str == null) return null;

            // Comparison is ordinal and case-sensitive; with duplicate labels the first index
            // wins, and no match gives null.
            for (var i = 0; i < Labels.Length; i++)
            {
                if (Labels[i] == str) return i;
            }
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
    }
}
