/*
 * Labels for where a change to the selected color came from.
 */
namespace TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Backend;

internal enum ChangeComingFrom
{
   Unknown,
   Graphical,
   Html,
   Transparent,
   Picker,
   Swatch
}
