/*
 * Shows a string of instruction-set names as a wrapping row of colored chips. Instructions is
 * split on spaces, commas, semicolons and line breaks, trimmed and de-duplicated ignoring case,
 * and each token becomes a Border around a TextBlock colored by its family prefix. The chips live
 * in a WrapPanel that the control creates and hosts itself in OnInitialized, unless a template
 * supplies PART_Panel. Each change to Instructions, and each initialization or template
 * application, clears and refills that panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace openglex
{

  public class InstructionChipsView : Control
  {

    /// <summary>
    /// Defaults to empty; each change calls OnInstructionsChanged, which rebuilds all chips.
    /// </summary>
    public static readonly DependencyProperty InstructionsProperty =
      DependencyProperty.Register(
        nameof(Instructions), typeof(string), typeof(InstructionChipsView),
        new FrameworkPropertyMetadata(string.Empty, OnInstructionsChanged));

    /// <summary>
    /// Null until OnInitialized or OnApplyTemplate assigns it, and Rebuild does nothing while it is
    /// null.
    /// </summary>
    private WrapPanel _panel;

    static InstructionChipsView()
    {
      // Lets a style keyed on this type supply the control's template.
      DefaultStyleKeyProperty.OverrideMetadata(
        typeof(InstructionChipsView),
        new FrameworkPropertyMetadata(typeof(InstructionChipsView)));
    }

    public string Instructions
    {
      get => (string)GetValue(InstructionsProperty);
      set => SetValue(InstructionsProperty, value);
    }

    private static void OnInstructionsChanged(DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      ((InstructionChipsView)d).Rebuild();
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Prefers the template's PART_Panel; without one, the panel hosted since OnInitialized stays.
      _panel = GetTemplateChild("PART_Panel") as WrapPanel ??
        _panel;
      Rebuild();
    }

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
      // The guard stops a second panel from being created if OnApplyTemplate has already set one.
      if (_panel == null) {
        // Registering the panel as both visual and logical child lets WPF measure, render and pass
        // inherited values to a panel the control creates itself.
        _panel = new WrapPanel { Orientation = Orientation.Horizontal };
        // manual VisualTree insertion
        AddVisualChild(_panel);
        AddLogicalChild(_panel);
      }
      Rebuild();
    }

    /// <summary>
    /// The panel is reported as the only child, and measuring and arranging pass straight through
    /// to it, so the control's size is the panel's size.
    /// </summary>
    protected override int VisualChildrenCount => 1;
    protected override Visual GetVisualChild(int index) => _panel;
    protected override Size MeasureOverride(Size availableSize)
    {
      _panel.Measure(availableSize);
      return _panel.DesiredSize;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      _panel.Arrange(new Rect(finalSize));
      return finalSize;
    }

    private void Rebuild()
    {
      if (_panel == null) return;
      // Clearing first makes a new Instructions value replace the chips instead of adding to them.
      _panel.Children.Clear();
      foreach (var token in Parse(Instructions ?? string.Empty))
        _panel.Children.Add(MakeChip(token));
    }

    private static IEnumerable<string> Parse(string raw)
    {
      // Example: "AVX2, sse4.2;avx2\nBMI1" yields AVX2, sse4.2, BMI1, because the second avx2
      // differs only in case and the first spelling is kept.
      return raw.Split(
          new[] { ' ', ',', ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(t => t.Trim())
        .Where(t => t.Length > 0)
        .Distinct(StringComparer.OrdinalIgnoreCase);
    }

    private static Border MakeChip(string label)
    {
      // family-based color — AVX→violet, SSE→indigo, MMX→blue, NEON→pink,
      // AES→red, etc
      var color = ChipColor(label);
      var brush = new SolidColorBrush(color);
      // The background uses the same color at alpha 28 of 255, a faint tint behind text drawn in
      // the full color.
      var tint = new SolidColorBrush(Color.FromArgb(28, color.R, color.G, color.B));

      var text = new TextBlock {
        Text = label,
        Foreground = brush,
        FontFamily = new FontFamily("Consolas"), // mono — matters for instruction names
        FontSize = 11.0,
        FontWeight = FontWeights.SemiBold,
        VerticalAlignment = VerticalAlignment.Center
      };

      // The right and bottom margins of 6 space the chips apart, both along a row and between
      // wrapped rows.
      return new Border {
        Background = tint,
        CornerRadius = new CornerRadius(5),
        Padding = new Thickness(7, 3, 7, 3),
        Margin = new Thickness(0, 0, 6, 6),
        Child = text
      };
    }

    private static Color ChipColor(string label)
    {
      // Matching is by prefix on the upper-cased label and the first match wins, so "avx512f" is
      // violet. Several families share a color (FMA and NEON, AVX and SVE), and unlisted labels
      // get the same slate as CLMUL.
      var up = label.ToUpperInvariant();
      if (up.StartsWith("AVX"))   return FromHex("#8B5CF6"); // violet
      if (up.StartsWith("SSE"))   return FromHex("#6366F1"); // indigo
      if (up.StartsWith("MMX"))   return FromHex("#0A84FF"); // blue
      if (up.StartsWith("AES"))   return FromHex("#EF4444"); // red
      if (up.StartsWith("SHA"))   return FromHex("#F97316"); // orange
      if (up.StartsWith("FMA"))   return FromHex("#EC4899"); // pink
      if (up.StartsWith("BMI"))   return FromHex("#14B8A6"); // teal
      if (up.StartsWith("ADX"))   return FromHex("#22C55E"); // green
      if (up.StartsWith("RDRAND") || up.StartsWith("RDSEED")) return FromHex("#F59E0B"); // amber
      if (up.StartsWith("CLMUL")) return FromHex("#64748B"); // slate
      if (up.StartsWith("POPCNT") || up.StartsWith("LZCNT"))  return FromHex("#78716C"); // stone
      if (up.StartsWith("NEON"))  return FromHex("#EC4899"); // pink (ARM)
      if (up.StartsWith("SVE"))   return FromHex("#8B5CF6"); // violet (ARM)
      return FromHex("#64748B");
    }

    private static Color FromHex(string hex)
    {
      // Expects six hex digits after an optional '#', read as red, green and blue pairs; for
      // example "#102030" gives 16, 32, 48.
      hex = hex.TrimStart('#');
      return Color.FromRgb(
        Convert.ToByte(hex.Substring(0, 2), 16),
        Convert.ToByte(hex.Substring(2, 2), 16),
        Convert.ToByte(hex.Substring(4, 2), 16));
    }
  }
}
