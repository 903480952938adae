using System.Drawing;

namespace TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;

/// <summary>
/// The colours shown as swatches; OK adds the chosen colour.
/// </summary>
public interface IColorScheme
{
   Color[] Colors { get; }
   void AddColor(Color color, int maxColors);
}
