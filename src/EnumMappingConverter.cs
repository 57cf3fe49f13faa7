/*
 * Converts a bound value to a member of the binding's target enum, first by parsing its text
 * case-insensitively, then from its numeric value, and gives Binding.DoNothing if neither works;
 * ConvertBack parses the text back the same way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace openglex
  {
  public class EnumMappingConverter : IValueConverter
    {
    public object Convert(
      object value, Type targetType, object parameter, CultureInfo culture)
      {
      if (value == null)
        return null;

      var inputString = value.ToString();
      try {
        return Enum.Parse(targetType, inputString, true);
      } catch {
        try {
          // This step only succeeds when the value is itself an enum whose name didn't match, so
          // its number is carried over to the target type.
          var valueAsUnderlyingType = System.Convert.ChangeType(
            value, Enum.GetUnderlyingType(value.GetType()));
          return Enum.ToObject(targetType, valueAsUnderlyingType);
        } catch {
          return Binding.DoNothing;
        }
      }
    }

    public object ConvertBack(
      object value, Type targetType, object parameter, CultureInfo culture)
      {
      if (value == null) return null;
      return Enum.Parse(targetType, value.ToString(), true);
      }
    }

  }
