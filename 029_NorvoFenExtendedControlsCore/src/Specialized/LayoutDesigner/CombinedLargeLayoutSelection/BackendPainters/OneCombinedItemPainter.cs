/*
 * Paints one item by passing every argument unchanged to OneLayoutPainter.Paint, so an item here
 * is exactly one layout block.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendPainters;

internal static class OneCombinedItemPainter
{
    /// <summary>
    /// Takes a non-null wrapper, although OneLayoutPainter also accepts null.
    /// </summary>
    public static void Paint(
        DimensionInfosScaled dimensionInfosScaled,
        ImageInfosScaled imageInfosScaled,
        Graphics graphics,
        BackendLayoutWrapper info,
        int startX,
        Control control)
    {
        OneLayoutPainter.Paint(
            dimensionInfosScaled,
            imageInfosScaled,
            graphics,
            info,
            startX,
            control);
    }
}
