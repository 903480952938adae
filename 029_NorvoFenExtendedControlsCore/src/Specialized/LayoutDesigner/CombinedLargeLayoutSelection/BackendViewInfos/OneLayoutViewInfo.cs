/*
 * Computes the rectangle a layout block covers, including its label band, from its Index alone.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

internal static class OneLayoutViewInfo
{
    public static Rectangle CalcDrawRectangle(
        DimensionInfosScaled dimensionInfosScaled,
        ImageInfosScaled imageInfosScaled,
        BackendLayoutWrapper? layout)
    {
        // A null layout yields Rectangle.Empty.
        if (layout is null)
        {
            return Rectangle.Empty;
        }

        // With a padding of 19, a frame width of 100 and a gap of 6, Index 2 starts at 19 + 2 ×
        // 106 = 231. The frame width used here is the same value DimensionInfos copies into
        // OneLayoutBlockWidth for hit testing.
        var x = dimensionInfosScaled.InnerControlPaddingLeft + layout.Index * (imageInfosScaled.LayoutRahmenWidth + dimensionInfosScaled.OneLayoutBlockDistanceX);
        var y = dimensionInfosScaled.InnerControlPaddingTop;

        // The height adds the label band to the frame, so the label is included in the rectangle.
        return new Rectangle(
            x,
            y,
            imageInfosScaled.LayoutRahmenWidth,
            imageInfosScaled.LayoutRahmenHeight + dimensionInfosScaled.FontHeight + dimensionInfosScaled.DistanceTextToLayoutY);
    }
}
