/*
 * Swatch hit-test results: the pointer is on no swatch, or on one.
 */
namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendViewInfos;

internal enum HitLocation
{
   None,
   Swatch
}
