/*
 * Adorner colors of a skin; guides take their flyout border color from here.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner
{
    public sealed class MyAdornerAppearanceInfos
    {
        public Color FlyoutBorderColor { get; set; }
    }
}
