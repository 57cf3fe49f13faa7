/*
 * Colors an extension name by its vendor prefix. It returns a solid brush in that color or, when
 * the converter parameter is the string "bg", a faint brush at alpha 30 for use as a background.
 * The name is upper-cased once, so matching ignores case.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace openglex
{
public class ExtensionPrefixColorConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
  {
    // Null or non-string values become an empty name and fall through to the final grey.
    string name = (value as string ?? string.Empty).ToUpperInvariant();
    bool asBg = parameter as string == "bg";
    var color = PickColor(name);
    return asBg ? (object)new System.Windows.Media.SolidColorBrush(
      System.Windows.Media.Color.FromArgb(30, color.R, color.G, color.B))
      : new System.Windows.Media.SolidColorBrush(color);
  }

  private static System.Windows.Media.Color PickColor(string upper)
  {
    // Checked from top to bottom and the first match wins, so each specific VK_ and GL_ prefix has
    // to stay above the bare VK_ and GL_ fallbacks; for example, "VK_NVX_x" matches VK_NV and is
    // green. Names with none of these prefixes, including an empty name, get the last grey.
    if (upper.StartsWith("VK_KHR"))     return FromHex("#6366F1"); // indigo
    if (upper.StartsWith("VK_EXT"))     return FromHex("#F97316"); // orange
    if (upper.StartsWith("VK_ARM"))     return FromHex("#14B8A6"); // teal
    if (upper.StartsWith("VK_AMD"))     return FromHex("#EF4444"); // red
    if (upper.StartsWith("VK_NV"))      return FromHex("#22C55E"); // green
    if (upper.StartsWith("VK_GOOGLE"))  return FromHex("#3B82F6"); // blue
    if (upper.StartsWith("VK_IMG"))     return FromHex("#F59E0B"); // amber
    if (upper.StartsWith("VK_QCOM"))    return FromHex("#EC4899"); // pink
    if (upper.StartsWith("VK_"))        return FromHex("#8B5CF6"); // violet fallback
    // GL_ prefixes reuse the Vulkan color of the same vendor, except that GL_NV is blue where
    // VK_NV is green.
    if (upper.StartsWith("GL_ARM"))     return FromHex("#14B8A6");
    if (upper.StartsWith("GL_EXT"))     return FromHex("#F97316");
    if (upper.StartsWith("GL_OES"))     return FromHex("#6366F1");
    if (upper.StartsWith("GL_ANDROID")) return FromHex("#22C55E");
    if (upper.StartsWith("GL_IMG"))     return FromHex("#F59E0B");
    if (upper.StartsWith("GL_QCOM"))    return FromHex("#EC4899");
    if (upper.StartsWith("GL_NV"))      return FromHex("#3B82F6");
    if (upper.StartsWith("GL_AMD"))     return FromHex("#EF4444");
    if (upper.StartsWith("GL_"))        return FromHex("#78716C");
    if (upper.StartsWith("EGL_"))       return FromHex("#0A84FF");
    return FromHex("#6B7280");
  }

  /// <summary>
  /// Drops the '#' and reads three two-digit hex pairs as red, green and blue.
  /// </summary>
  private static System.Windows.Media.Color FromHex(string hex)
  {
    hex = hex.TrimStart('#');
    return System.Windows.Media.Color.FromRgb(
      System.Convert.ToByte(hex.Substring(0, 2), 16),
      System.Convert.ToByte(hex.Substring(2, 2), 16),
      System.Convert.ToByte(hex.Substring(4, 2), 16));
  }

  public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    => System.Windows.Data.Binding.DoNothing;
}
}
