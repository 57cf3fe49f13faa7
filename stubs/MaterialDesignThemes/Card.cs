// Stand-in for the MaterialDesignThemes.Wpf library (the package is not served here): only the members
// that the WPF program names. Card is a plain content control; PackIconKind holds the three icon names
// that the status converter returns.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public class Card : ContentControl
    {
    }

    public enum PackIconKind
    {
        CheckCircleOutline,
        CloseCircleOutline,
        MinusCircleOutline
    }
}
