/*
 * Turns the fixed sizes of the layout strip, given in pixels at 96 dpi, into a
 * DimensionInfosScaled snapshot for one control. Each constant is scaled through
 * HighDpiFormCalculationHelper. The block width and frame height come from ImageInfos.ScaleForDpi
 * for the same control, and the font height comes unscaled from the current skin. The combined
 * inner-control height is the label band plus the scaled frame height.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

internal static class DimensionInfos
{
    private const int DistanceTextToLayoutY = 3;

    /// <summary>
    /// Read from the current skin on every access, so a skin change shows up in the next
    /// ScaleForDpi call; the value is passed on as is, without DPI scaling.
    /// </summary>
    private static int FontHeight => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.LayoutNameSelectedFont.Height;

    private const int OneLayoutBlockDistanceX = 6;
    private const int InnerControlPaddingTop = 0;
    private const int InnerControlPaddingLeft = 19;
    private const int InnerControlPaddingRight = 0;
    /// <summary>
    /// Kept apart from InnerControlPaddingRight, which is 0; the two are scaled independently and
    /// both end up in the snapshot.
    /// </summary>
    private const int InnerControlRealPaddingRight = 19;

    // --- vertical ---
    private const int OuterControlTotalHeight = 183;
    private const int ScrollbarHeight = 17;

    /// <summary>
    /// Each call builds a new snapshot and caches nothing, so callers keep the result and must ask
    /// again after a DPI change.
    /// </summary>
    public static DimensionInfosScaled ScaleForDpi(Control control)
    {
        var imageInfosScaled = ImageInfos.ScaleForDpi(control);
        // CoreGlobalInnerControlHeight adds the unscaled font height, the scaled text gap and the
        // scaled frame height; with a font height of 15, a gap of 3 and a frame 120 high this
        // gives 15 + 3 + 120 = 138.
        return new DimensionInfosScaled()
        {
            FontHeight = FontHeight,
            DistanceTextToLayoutY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, DistanceTextToLayoutY, 0),
            OneLayoutBlockWidth = imageInfosScaled.LayoutRahmenWidth,
            OneLayoutBlockDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, OneLayoutBlockDistanceX, 0),
            InnerControlPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, InnerControlPaddingTop, 0),
            InnerControlPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, InnerControlPaddingLeft, 0),
            InnerControlPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, InnerControlPaddingRight, 0),
            InnerControlRealPaddingRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, InnerControlRealPaddingRight, 0),
            CoreGlobalInnerControlHeight = FontHeight + HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, DistanceTextToLayoutY, 0) + imageInfosScaled.LayoutRahmenHeight,
            OuterControlTotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, OuterControlTotalHeight, 0),
            ScrollbarHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                control, ScrollbarHeight, 0)
        };
    }
}
