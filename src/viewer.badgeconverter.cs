/*
 * Turns an extension name into a short upper-case badge from its underscore-separated parts: the
 * third part if there are three or more, otherwise the second, cut to four characters. For
 * example, "GL_ARB_texture" gives "TEXT", "VK_KHR" gives "KHR", and "plain" gives "PLAIN", uncut.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace openglex
{
public class ExtensionBadgeConverter : IValueConverter
{
  public object Convert(object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    string[] parts = (value as string ?? string.Empty)
      .Split(new[] { '_' });

    if (parts.Length >= 3)
      return parts[2].Length <= 4 ? parts[2].ToUpper() : parts[2].Substring(0, 4).ToUpper();
    if (parts.Length == 2)
      return parts[1].Length <= 4 ? parts[1].ToUpper() : parts[1].Substring(0, 4).ToUpper();
    if (parts.Length == 0)
      return string.Empty;
    return parts[0].ToUpper(); // fallback
  }
  public object ConvertBack(object value, Type targetType,
    object parameter, CultureInfo culture)
  {
    return System.Windows.Data.Binding.DoNothing;
  }
}
}
