// Stand-in for WPF's IValueConverter (PresentationFramework), which Mono lacks: only so that the label
// converters (EnumLabelConverter and its subclasses) load when the tests run under Mono.
using System.Globalization;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
