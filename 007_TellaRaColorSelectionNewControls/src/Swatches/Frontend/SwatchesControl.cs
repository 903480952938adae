using System;
using System.Drawing;
using System.Windows.Forms;

using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendViewInfos;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

/// <summary>
/// Grid of the colour scheme's colours; a left click selects one.
/// </summary>
public class SwatchesControl : Control
{
   private const int SwatchSize = 16;
   private const int SwatchSpacing = 3;

   private readonly UserInteractionController _controller;
   private readonly ToolTip _toolTip = new();
   private Func<IColorScheme> _colorScheme;
   private int _selectedIndex = -1;

   public SwatchesControl()
   {
      _controller = new(this);
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
   }

   public event EventHandler SelectedColorChanged;

   public bool UseToolTips { get; set; } = true;

   /// <summary>As many swatches as fit into the control.</summary>
   public int MaxSwatches => Math.Max(1, columns * Math.Max(1, (Height + SwatchSpacing) / (SwatchSize + SwatchSpacing)));

   private int columns => Math.Max(1, (Width + SwatchSpacing) / (SwatchSize + SwatchSpacing));

   private Color[] colors => _colorScheme?.Invoke()?.Colors ?? [];

   public Color SelectedColor => _selectedIndex >= 0 && _selectedIndex < colors.Length ? colors[_selectedIndex] : Color.Empty;

   public int SelectedIndex
   {
      get => _selectedIndex;
      set
      {
         _selectedIndex = value;
         Invalidate();
         SelectedColorChanged?.Invoke(this, EventArgs.Empty);
      }
   }

   public void SetColorScheme(Func<IColorScheme> colorScheme)
   {
      _colorScheme = colorScheme;
      Invalidate();
   }

   private Rectangle getSwatchRectangle(int index) =>
      new(index % columns * (SwatchSize + SwatchSpacing), index / columns * (SwatchSize + SwatchSpacing), SwatchSize, SwatchSize);

   private HitTestResult hitTest(Point location)
   {
      Color[] c = colors;
      for (int i = 0; i < c.Length; i++)
      {
         if (getSwatchRectangle(i).Contains(location)) return new(HitLocation.Swatch, i);
      }
      return new(HitLocation.None, -1);
   }

   protected override void OnMouseDown(MouseEventArgs e)
   {
      base.OnMouseDown(e);
      _controller.NotifyMouseDown(hitTest(e.Location), e.Button);
   }

   protected override void OnMouseMove(MouseEventArgs e)
   {
      base.OnMouseMove(e);
      HitTestResult hit = hitTest(e.Location);
      _controller.NotifyMouseMove(hit, e.Button);
      if (UseToolTips && hit.HitLocation == HitLocation.Swatch)
      {
         Color c = colors[hit.Index];
         _toolTip.SetToolTip(this, $"#{c.R:X2}{c.G:X2}{c.B:X2}");
      }
   }

   protected override void OnPaint(PaintEventArgs e)
   {
      base.OnPaint(e);
      e.Graphics.Clear(BackColor);
      Color[] c = colors;
      for (int i = 0; i < c.Length && i < MaxSwatches; i++)
      {
         Rectangle r = getSwatchRectangle(i);
         using (var brush = new SolidBrush(c[i])) e.Graphics.FillRectangle(brush, r);
         e.Graphics.DrawRectangle(i == _selectedIndex ? Pens.Black : Pens.Gray, r);
      }
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing) _toolTip.Dispose();
      base.Dispose(disposing);
   }
}
