/*
 * Maps a pointer location to the tile under it in the grid of layouts. The location is shifted by
 * the inner control padding and divided by the block pitch (size plus distance) to get column and
 * row. The remainder inside the block is then checked against the content bounds, so gaps and
 * shadow margins miss. A hit fills Layout, tests the preview button against the content-relative
 * button rectangle and records the left mouse button; a miss returns a result with every field at
 * its default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

internal static class OneCombinedItemViewInfo
{
    public static HitTestResult HitTest(HitTestInput input, Control control)
    {
        DimensionInfosScaled scales = DimensionInfos.ScaleForDpi(control);

        ImageInfosScaled imagePositions = ImageInfos.ScaleForDpi(control);

        HitTestResult result = new();

        Point adjustedLocation = input.Location;

        adjustedLocation.X -= scales.InnerControlPaddingLeft;
        int layoutWidthAndDistance = scales.OneLayoutBlockWidth + scales.OneLayoutBlockDistanceX;

        // Points left of the padding are rejected here because integer division truncates toward
        // zero, so -5 / 320 would otherwise land in column 0.
        if (adjustedLocation.X >= 0)
        {
            // E.g. padding 20, block width 300, distance 20: X = 700 becomes 680, giving column
            // 680 / 320 = 2 and an offset in the block of 40.
            int xPosition1 = adjustedLocation.X / layoutWidthAndDistance;

            adjustedLocation.Y -= scales.InnerControlPaddingTop;
            int layoutHeightAndDistance = scales.OneLayoutBlockHeight + scales.OneLayoutBlockDistanceY;

            if (adjustedLocation.Y >= 0)
            {
                int yPosition = adjustedLocation.Y / layoutHeightAndDistance;

                int yLocationInBlock = adjustedLocation.Y % layoutHeightAndDistance;

                // Vertical bounds run from the content's top padding less
                // LayoutHitTestInhaltPaddingTopSubtract down to one pixel below the content's
                // bottom edge.
                if (yLocationInBlock >=
                    imagePositions.LayoutInhaltPadding.Top -
                    imagePositions.LayoutHitTestInhaltPaddingTopSubtract)
                {
                    if (yLocationInBlock <=
                        imagePositions.LayoutRahmenHeight - imagePositions.LayoutInhaltPadding.Bottom + 1)
                    {
                        int horizontalCount =
                            new HitTestHelper(control).GetColumnCount(input.ClientWidth);

                        // Pointers right of the last column miss, even when they are still inside
                        // the client width.
                        if (xPosition1 <= horizontalCount - 1)
                        {
                            int index = yPosition * horizontalCount + xPosition1;

                            // Cells past the last tile, such as the empty cells of a partial last
                            // row, have no entry and miss.
                            if (index >= 0 && index < input.Infos.Length)
                            {
                                int xLocationInBlock = adjustedLocation.X % layoutWidthAndDistance;

                                // Horizontal bounds allow one pixel of slack on each side of the
                                // content area.
                                if (xLocationInBlock >= imagePositions.LayoutInhaltPadding.Left - 1)
                                {
                                    if (xLocationInBlock <=
                                        imagePositions.LayoutRahmenWidth - imagePositions.LayoutInhaltPadding.Right + 1)
                                    {
                                        result.Layout = input.Infos[index];
                                        // Converted to content-relative coordinates to match
                                        // PreviewButtonRect.
                                        Point buttonPoint = new(xLocationInBlock, yLocationInBlock);
                                        buttonPoint.Offset(
                                            -imagePositions.LayoutInhaltPadding.Left,
                                            -imagePositions.LayoutInhaltPadding.Top);

                                        BackendLayoutWrapper? layout = result.Layout;

                                        if (layout != null)
                                        {
                                            NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration
                                                .BaseLayoutInfo?
                                                underlyingInfo = layout.UnderlyingInfo;

                                            if (underlyingInfo?.ShowHoverButton == true)
                                            {
                                                if (result.Layout.PreviewButtonRect.Contains(buttonPoint))
                                                {
                                                    result.OverPreviewButton = true;
                                                }
                                            }
                                        }

                                        // An exact comparison, so the left button pressed together
                                        // with another button does not count as down.
                                        result.MouseButtonDown = Control.MouseButtons == MouseButtons.Left;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return result;
    }
}
