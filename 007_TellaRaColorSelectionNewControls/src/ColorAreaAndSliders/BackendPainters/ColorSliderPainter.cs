/*
 * Draws the lightness slider for the selected color. It first draws a vertical gradient, from
 * near-white down to black in the selected hue and saturation, stretched into the slider
 * rectangle. The gradient's border switches to the hover color while the pointer is over the
 * slider. Two caret images are then drawn on top at the height matching the current lightness. The
 * caret must come after the background, or the gradient would cover it.
 */
using System.Drawing;
using System.Windows.Forms;

using TellaRa.Colors;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendBase;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;
using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;

using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendPainters;

internal static class ColorSliderPainter
{
   public static void Paint(
      Control owner,
      Graphics graphics,
      HslColor selectedColor,
      HitTestResult hit)
   {
      drawBackground(owner, graphics, selectedColor, hit);
      drawCaret(owner, graphics, selectedColor);
   }

   private static void drawCaret(Control owner, Graphics graphics, HslColor selectedColor)
   {
      DimensionInfosScaled dimensionInfos = DimensionInfos.ScaleForDpi(owner);

      using Image indicatorLeftSideImage = dimensionInfos.IndicatorLeftSideImage();
      using Image indicatorRightSideImage = dimensionInfos.IndicatorRightSideImage();

      int caretPosY = getCaretPosY(owner, selectedColor);
      // Half the caret height, so the caret is centered on the lightness position.
      int centerDiff = indicatorLeftSideImage.Height / 2;

      // The left caret starts at the slider's left edge; the right one is moved in by its own
      // width so it ends flush with the right edge.
      int leftSideCaretColorSliderX = dimensionInfos.ControlPadding + dimensionInfos.ColorAreaWidth + dimensionInfos.ColorAreasDistance;
      int rightSideCaretColorSliderX = leftSideCaretColorSliderX + dimensionInfos.ColorSliderWidth - indicatorRightSideImage.Width;

      Point leftCaretTopLeft = new(leftSideCaretColorSliderX, caretPosY - centerDiff);
      Point rightCaretTopLeft = new(rightSideCaretColorSliderX, caretPosY - centerDiff);

      graphics.DrawImageUnscaled(indicatorLeftSideImage, leftCaretTopLeft);
      graphics.DrawImageUnscaled(indicatorRightSideImage, rightCaretTopLeft);
   }

   private static int getCaretPosY(Control owner, HslColor selectedColor)
   {
      Rectangle area = FullViewInfo.GetColorSliderRectangle(owner);

      double diff = selectedColor.PreciseLight; // 0 - schwarz, ..., 100 = pur
      // Lightness 100 maps to the top; e.g. height 200 and lightness 75 give 2 * 25 = 50 pixels
      // down, and the cast drops any fraction.
      double latestValue = area.Height / 100.0 * (100 - diff); // invertiert

      return area.Top + (int)latestValue;
   }

   private static void drawBackground(
      Control owner,
      Graphics graphics,
      HslColor selectedColor,
      HitTestResult hit)
   {
      Rectangle area = FullViewInfo.GetColorSliderRectangle(owner);

      using (Bitmap bitmap = drawColorBitmap(selectedColor))
      {
         graphics.DrawImage(bitmap, area, 0, 0, bitmap.Width - 1, bitmap.Height - 1, GraphicsUnit.Pixel);
      }

      // A one-pixel pen draws the right and bottom edges at Left + Width and Top + Height, so
      // shrinking by one keeps the border inside the area.
      Rectangle rectangle = new(area.Left, area.Top, area.Width - 1, area.Height - 1);
      graphics.DrawRectangle(
         ProducerSkinManager.Instance.GetUntranslatedPen(
            hit.HitLocation == HitLocation.ColorSlider
               ? DimensionInfos.AreasHoverBorderColor
               : DimensionInfos.AreasNormalBorderColor,
            1f),
         rectangle);
   }

   /// <summary>
   /// Row y gets lightness 99 - y, from 99 at the top to 0 at the bottom. Alpha is fixed at 255, so
   /// the gradient stays opaque whatever the selected alpha. Two columns suffice because the bitmap
   /// is stretched across the slider width.
   /// </summary>
   private static Bitmap drawColorBitmap(HslColor selectedColor)
   {
      Bitmap bitmap = new(2, 100);

      HslColor culComColor = new(
         selectedColor.PreciseHue,
         selectedColor.PreciseSaturation,
         0,
         255);

      for (int y = 0; y < 100; y++)
      {
         culComColor = new(
            culComColor.PreciseHue,
            culComColor.PreciseSaturation,
            100 - y - 1,
            culComColor.Alpha);

         for (int x = 0; x < 2; x++)
         {
            bitmap.SetPixel(x, y, culComColor.ToColor());
         }
      }

      return bitmap;
   }
}
