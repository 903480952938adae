using System.Drawing;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;

/// <summary>
/// Region of the color surface under a point, with the point itself.
/// </summary>
internal sealed class HitTestResult
{
   public HitTestResult(HitLocation hitLocation, Point location)
   {
      HitLocation = hitLocation;
      Location = location;
   }

   public HitLocation HitLocation { get; }
   public Point Location { get; }
}
