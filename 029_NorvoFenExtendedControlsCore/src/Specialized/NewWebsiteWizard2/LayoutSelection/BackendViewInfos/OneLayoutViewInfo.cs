/*
 * Gives the rectangle a tile occupies in the control. A non-empty rectangle passed in is returned
 * unchanged. Otherwise the tile's start comes from HitTestHelper for its Index and the client
 * width, and its size is the DPI-scaled frame size. A null wrapper yields Rectangle.Empty, and a
 * holder without an owning control throws.
 */
using System;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

internal static class OneLayoutViewInfo
{
    public static Rectangle CalcDrawRectangle(Rectangle fullVisibleClientRectangle, BackendLayoutWrapper? layout, int clientWidth)
    {
        if (layout == null)
        {
            return Rectangle.Empty;
        }

        if (fullVisibleClientRectangle.IsEmpty)
        {
            if (layout.Holder.OwningControl == null)
            {
                throw new Exception("layout.Holder.OwningControl == null");
            }
            ImageInfosScaled scales = ImageInfos.ScaleForDpi(layout.Holder.OwningControl);

            Point start =
                new HitTestHelper(layout.Holder.OwningControl).GetCombinedItemStart(layout.Index, clientWidth);

            Size usedLayoutSize = new(scales.LayoutRahmenWidth, scales.LayoutRahmenHeight);

            return new Rectangle(start, usedLayoutSize);
        }
        else
        {
            return fullVisibleClientRectangle;
        }
    }
}
