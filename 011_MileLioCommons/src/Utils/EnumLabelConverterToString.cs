using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace MileLio.Commons.Utils
{
    /// <summary>
    /// Shows the bound value unchanged but converts a label back to its index, so display and
    /// ConvertBack use different forms.
    /// </summary>
    public abstract class EnumLabelConverterToString : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Los indices de este array tienen que tener equivalencia exacta con los
        /// del array del tipo enum que se pasa por parámetro en el Converter.
        /// </summary>
        public abstract string[] Labels { get; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            if (StringUtils.IsNullOrWhiteSpace(StringUtils.ToStringOrEmpty(value))) return null;

            // No label lookup happens here; the value is passed through as is.
            return value;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var str = value as string;
            if (str == null) return null;

            // Comparison is exact and case-sensitive; a label that differs only in case returns
            // null.
            for (var i = 0; i < Labels.Length; i++)
            {
                if (Labels[i] == str) return i;
            }
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
    }
}
