using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendPainters;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.Frontend;

/// <summary>
/// Color area (hue left to right, saturation bottom to top), lightness slider and alpha slider.
/// Mouse input goes through the UserInteractionController.
/// </summary>
public class ColorSelectSurfaceControl : Control
{
   private readonly UserInteractionController _controller;
   private HslColor _selectedColor = new(0, 0, 0, 255);
   private HitTestResult _hit = new(HitLocation.None, Point.Empty);
   private bool _allowAlpha = true;

   public ColorSelectSurfaceControl()
   {
      _controller = new(this);
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
   }

   public event EventHandler SelectedColorChanged;

   [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
   public Color SelectedColor
   {
      get => _selectedColor.ToColor();
      set => InternalSelectedColor = HslColor.FromColor(value);
   }

   internal HslColor InternalSelectedColor
   {
      get => _selectedColor;
      set
      {
         _selectedColor = value;
         Invalidate();
         SelectedColorChanged?.Invoke(this, EventArgs.Empty);
      }
   }

   /// <summary>How often each region was hit since creation.</summary>
   internal int[] HitCounts { get; } = new int[Enum.GetValues(typeof(HitLocation)).Length];

   internal void AddHitCount(HitLocation location) => HitCounts[(int)location]++;

   public void SetAllowAlpha(bool allowAlpha)
   {
      _allowAlpha = allowAlpha;
      _controller.SetAllowAlpha(allowAlpha);
      Invalidate();
   }

   protected override void OnMouseDown(MouseEventArgs e)
   {
      base.OnMouseDown(e);
      _controller.NotifyMouseDown(FullViewInfo.HitTest(this, e.Location), e.Button);
   }

   protected override void OnMouseMove(MouseEventArgs e)
   {
      base.OnMouseMove(e);
      _hit = FullViewInfo.HitTest(this, e.Location);
      _controller.NotifyMouseMove(_hit, e.Button);
   }

   protected override void OnMouseUp(MouseEventArgs e)
   {
      base.OnMouseUp(e);
      _controller.NotifyMouseUp(FullViewInfo.HitTest(this, e.Location), e.Button);
   }

   protected override void OnMouseLeave(EventArgs e)
   {
      base.OnMouseLeave(e);
      _hit = new(HitLocation.None, Point.Empty);
      _controller.NotifyMouseLeave();
      Invalidate();
   }

   protected override void OnPaint(PaintEventArgs e)
   {
      base.OnPaint(e);
      e.Graphics.Clear(BackColor);

      DimensionInfosScaled d = DimensionInfos.ScaleForDpi(this);
      Rectangle area = FullViewInfo.GetColorAreaRectangle(this);
      using (Bitmap bitmap = new(36, 20))
      {
         for (int x = 0; x < 36; x++)
            for (int y = 0; y < 20; y++)
               bitmap.SetPixel(x, y, new HslColor(x * 10, 100 - y * 5, 50, 255).ToColor());
         e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
         e.Graphics.DrawImage(bitmap, area, 0, 0, bitmap.Width - 1, bitmap.Height - 1, GraphicsUnit.Pixel);
      }

      using (Image circle = d.SelectionCircleImage())
      {
         int cx = area.Left + (int)(area.Width * _selectedColor.PreciseHue / ColorAreaCalculator.XScale);
         int cy = area.Bottom - (int)(area.Height * _selectedColor.PreciseSaturation / ColorAreaCalculator.YScale);
         e.Graphics.DrawImageUnscaled(circle, new Point(cx - circle.Width / 2, cy - circle.Height / 2));
      }

      ColorSliderPainter.Paint(this, e.Graphics, _selectedColor, _hit);

      if (!_allowAlpha) return;

      Rectangle alpha = FullViewInfo.GetAlphaSliderRectangle(this);
      using (Image checker = d.CheckerBoardImage())
      using (TextureBrush checkerBrush = new(checker))
      using (LinearGradientBrush brush = new(alpha, Color.FromArgb(255, SelectedColor), Color.FromArgb(0, SelectedColor), LinearGradientMode.Vertical))
      {
         e.Graphics.FillRectangle(checkerBrush, alpha);
         e.Graphics.FillRectangle(brush, alpha);
      }

      int caretY = alpha.Top + (int)(alpha.Height * (255 - _selectedColor.Alpha) / AlphaSliderCalculator.Scale);
      using Image left = d.IndicatorLeftSideImage();
      using Image right = d.IndicatorRightSideImage();
      e.Graphics.DrawImageUnscaled(left, new Point(alpha.Left, caretY - left.Height / 2));
      e.Graphics.DrawImageUnscaled(right, new Point(alpha.Right - right.Width, caretY - right.Height / 2));
   }
}
