/*
 * Computes item geometry for the header strip. CalcWidth measures an item's trimmed, upper-cased
 * title in the skin font and applies a DPI correction; the control caches the result in
 * CoreTextWidth. CalcDrawRectangle places an item by summing the padded widths of all items with a
 * lower Index, and clips the last visible one to the right padding.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

internal static class OneHeaderItemViewInfo
{
    #region Public Methods

    /// <summary>
    /// Shared by measuring and drawing so both use single-line, vertically centered text with an
    /// end ellipsis.
    /// </summary>
    public const TextFormatFlags Tff = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
        TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping;
    
    public static Rectangle CalcDrawRectangle(Control owner, BackendHeaderItemWrapper[] all, int totalWidth, BackendHeaderItemWrapper layout, DimensionInfos dimensionInfos)
    {
        if (layout == null || all == null)
        {
            return Rectangle.Empty;
        }

        int leftTextStartsPos = dimensionInfos.PaddingLeft;
        int i;
        // Example: PaddingLeft 10, text paddings 8, spacing 4, and a first width of 50 put item 1
        // at x = 10 + 8 + 50 + 8 + 4 = 80.
        for (i = 0; i < layout.Index; i++)
        {
            leftTextStartsPos += dimensionInfos.TextPaddingLeft + all[i].CoreTextWidth + dimensionInfos.TextPaddingRight + dimensionInfos.DistanceBetweenItems;
        }

        int totalWidthOfThisOne = dimensionInfos.TextPaddingLeft + layout.CoreTextWidth + dimensionInfos.TextPaddingRight;

        // Continuing the example with width 60 (total 76), client width 120 and PaddingRight 10:
        // 156 > 110, so the width becomes 120 - 10 - 80 - 10 = 20. It can reach zero or below for
        // items starting past that edge.
        if (leftTextStartsPos + totalWidthOfThisOne > totalWidth - dimensionInfos.PaddingRight)
        {
            totalWidthOfThisOne = totalWidth - dimensionInfos.PaddingRight - leftTextStartsPos - dimensionInfos.PaddingLeft;
        }

        return new Rectangle(leftTextStartsPos, 0, totalWidthOfThisOne, dimensionInfos.OuterControlTotalHeight);
    }

    /// <summary>
    /// Measures within a 1000 by 1000 box, then corrects the size for DPI through a Graphics
    /// created from the owner and disposed afterwards.
    /// </summary>
    public static int CalcWidth(BackendHeaderItemWrapper layout, Control owner)
    {
        var stringSizeProposed = layout.UnderlyingInfo?.Title ?? string.Empty;

        var size = TextRenderer.MeasureText(stringSizeProposed.Trim().ToUpperInvariant(),
                            ProducerSkinManager.Instance.CurrentSkin.GeneralChildTabHeaderControlAppearanceInfos.Font,
                        new Size(1000, 1000), Tff);

        using (var graphics = owner.CreateGraphics())
        {
            size = HighDpiTools.CheckAdjustForDpiError(size, graphics, owner);

            return size.Width;
        }
    }

    #endregion Public Methods
}
