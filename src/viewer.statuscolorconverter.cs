/*
 * Two converters style a status code the same way: the integer 18 gives a check-circle icon in
 * green, 19 a close-circle icon in red, and anything else, including non-integers and null, a
 * minus-circle icon with a transparent color. Neither converter converts back.
 */
using System;
using System.Globalization;

using System.Windows.Data;
using System.Windows.Media; // Brush, SolidColorBrush

using MaterialDesignThemes.Wpf;

namespace openglex
{

public class StatusIconConverter : IValueConverter
{
  public object Convert(
    object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    if (value is int id) {
      switch (id) {
        case 18: return PackIconKind.CheckCircleOutline;
        case 19: return PackIconKind.CloseCircleOutline;
      }
    }

    return PackIconKind.MinusCircleOutline;
  }

  public object ConvertBack(
    object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    return Binding.DoNothing;
  }
}

public class StatusColorConverter : IValueConverter
{
  public object Convert(
    object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    if (value is int id) {
      switch (id) {
        case 18: return Green;
        case 19: return Red;
      }
    }

    return Trans;
  }

  public object ConvertBack(
    object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    return Binding.DoNothing;
  }

  /// <summary>
  /// The brushes are created once for the type and shared by every conversion.
  /// </summary>
  private static readonly SolidColorBrush Green = new SolidColorBrush(Color.FromRgb(52, 199, 89));
  private static readonly SolidColorBrush Red = new SolidColorBrush(Color.FromRgb(255, 59, 48));
  private static readonly SolidColorBrush Trans = new SolidColorBrush(Colors.Transparent);
}
}
