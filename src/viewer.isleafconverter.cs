/*
 * Shows an element for the integers 18 and 19, the same two codes the status converters give
 * icons, and otherwise for text containing an underscore; everything else, including null, is
 * collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace openglex
{
public class IsLeafNodeConverter : IValueConverter
{

  public object Convert(object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    if (value is int id)
      return id == 18 || id == 19
        ? Visibility.Visible
        : Visibility.Collapsed;

    return (value as string ?? string.Empty).Contains("_") ? Visibility.Visible : Visibility.Collapsed;
  }
  public object ConvertBack(object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    return System.Windows.Data.Binding.DoNothing;
  }
}
}
