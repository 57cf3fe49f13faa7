using System.Windows;
using System.Windows.Controls;

namespace openglex
{
  /// <summary>
  /// Picks a data template by the item's ToString() text: three exact names get their own DirectX
  /// support templates, and every other item, including null, gets DefaultTemplate. The comparison
  /// is case-sensitive, and a template that was never set yields null.
  /// </summary>
  public class PathTemplateSelector : DataTemplateSelector
  {
    public DataTemplate DefaultTemplate { get; set; }
    public DataTemplate DirectXCSSupportTemplate { get; set; }
    public DataTemplate DirectXRSSupportTemplate { get; set; }
    public DataTemplate DirectXMSSupportTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      if (item != null && item.ToString() == "m_DirectXCSSupport")
      {
        return DirectXCSSupportTemplate;
      }
      else if (item != null && item.ToString() == "m_DirectXRSSupport")
      {
        return DirectXRSSupportTemplate;
      }
      else if (item != null && item.ToString() == "m_DirectXMSSupport")
      {
        return DirectXMSSupportTemplate;
      }
      else
      {
        return DefaultTemplate;
      }
    }
  }
}
