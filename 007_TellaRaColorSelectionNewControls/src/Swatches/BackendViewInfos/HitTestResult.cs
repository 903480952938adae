namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendViewInfos;

/// <summary>
/// Swatch under a point: its location kind and index in the swatch list.
/// </summary>
internal sealed class HitTestResult
{
   public HitTestResult(HitLocation hitLocation, int index)
   {
      HitLocation = hitLocation;
      Index = index;
   }

   public HitLocation HitLocation { get; }
   public int Index { get; }
}
