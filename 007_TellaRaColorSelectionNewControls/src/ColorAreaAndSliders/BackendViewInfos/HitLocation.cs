/*
 * Parts of the color surface a pointer can be over; Outside and None act alike.
 */
namespace TellaRa.ColorSelectionNewControlsWithAlpha.ColorAreaAndSliders.BackendViewInfos;

internal enum HitLocation
{
   Outside,
   None,
   ColorArea,
   ColorSlider,
   AlphaSlider
}
