using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorIndicator;

/// <summary>
/// Shows the selected colour as a filled box (checkered behind, so alpha shows).
/// </summary>
public class ColorIndicatorControl : Control
{
   private Color _selectedColor = Color.Empty;

   public ColorIndicatorControl()
   {
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
   }

   [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
   public Color SelectedColor
   {
      get => _selectedColor;
      set
      {
         _selectedColor = value;
         Invalidate();
      }
   }

   protected override void OnPaint(PaintEventArgs e)
   {
      base.OnPaint(e);
      Rectangle r = new(0, 0, Width - 1, Height - 1);
      using (var checker = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
         e.Graphics.FillRectangle(checker, r);
      using (var brush = new SolidBrush(_selectedColor))
         e.Graphics.FillRectangle(brush, r);
      e.Graphics.DrawRectangle(Pens.Gray, r);
   }
}
