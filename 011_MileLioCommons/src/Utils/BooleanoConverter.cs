/*
 * Turns a bool into one of two Enums resource labels for WPF bindings: true shows labels[1] and
 * false shows labels[0]. ProvideValue returns the instance, so XAML can use it as a markup
 * extension, and ConvertBack hands a label back unchanged rather than as a bool.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using MileLio.Commons.Properties;

namespace MileLio.Commons.Utils {
  public class BooleanoConverter : MarkupExtension, IValueConverter {
    public static readonly bool[] Values = new bool[] { false, true };
    public static readonly string[] labels = new string[] { Enums.Booleano_False, Enums.Booleano_True };

    public BooleanoConverter() {
    }

    public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture) {
      // Anything that is not a bool, null included, is returned unchanged.
      if (!(value is bool)) return value;

      var boolValue = (bool)value;

      return labels[boolValue ? 1 : 0];
    }

    public object ConvertBack(object value, Type targetType,
      object parameter, CultureInfo culture) {
      return value;
    }

    public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
  }
}
