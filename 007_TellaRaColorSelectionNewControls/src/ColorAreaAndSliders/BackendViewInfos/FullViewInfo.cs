using System.Drawing;
using System.Windows.Forms;

using TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendDimensions;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;

/// <summary>
/// Rectangles of the color area and the two sliders, left to right, and hit testing on them.
/// </summary>
internal static class FullViewInfo
{
   public static Rectangle GetColorAreaRectangle(Control owner)
   {
      DimensionInfosScaled d = DimensionInfos.ScaleForDpi(owner);
      return new(d.ControlPadding, d.ControlPadding, d.ColorAreaWidth, d.ColorAreaHeight);
   }

   public static Rectangle GetColorSliderRectangle(Control owner)
   {
      DimensionInfosScaled d = DimensionInfos.ScaleForDpi(owner);
      return new(d.ControlPadding + d.ColorAreaWidth + d.ColorAreasDistance, d.ControlPadding, d.ColorSliderWidth, d.ColorSliderHeight);
   }

   public static Rectangle GetAlphaSliderRectangle(Control owner)
   {
      DimensionInfosScaled d = DimensionInfos.ScaleForDpi(owner);
      Rectangle slider = GetColorSliderRectangle(owner);
      return new(slider.Right + d.ColorAreasDistance, d.ControlPadding, d.AlphaSliderWidth, d.AlphaSliderHeight);
   }

   public static HitTestResult HitTest(Control owner, Point location)
   {
      if (!owner.ClientRectangle.Contains(location)) return new(HitLocation.Outside, location);
      if (GetColorAreaRectangle(owner).Contains(location)) return new(HitLocation.ColorArea, location);
      if (GetColorSliderRectangle(owner).Contains(location)) return new(HitLocation.ColorSlider, location);
      if (GetAlphaSliderRectangle(owner).Contains(location)) return new(HitLocation.AlphaSlider, location);
      return new(HitLocation.None, location);
   }
}
