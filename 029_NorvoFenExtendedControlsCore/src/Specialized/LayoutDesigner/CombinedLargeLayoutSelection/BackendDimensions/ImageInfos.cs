/*
 * Scales the frame and content metrics of a layout block to a control's DPI. The unscaled frame
 * width and height are read from the LayoutRahmen image of FurtherImageInfos, and the content
 * padding is a fixed 4-pixel border on all sides. The scaled values go into an ImageInfosScaled
 * created for that control.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

/// <summary>
///   Initial layout sizes are: Specifies the layout size in pixels, at scaling 100% (96dpi).
/// </summary>
internal static partial class ImageInfos
{
    /// <summary>
    /// Read from the frame image on each access, so the base size always follows that image.
    /// </summary>
    private static int LayoutRahmenWidth => FurtherImageInfos.LayoutRahmen.Width;
    private static int LayoutRahmenHeight => FurtherImageInfos.LayoutRahmen.Height;

    // ReSharper disable once InconsistentNaming
    private static readonly Padding LayoutInhaltPadding = new(4, 4, 4, 4);

    /// <summary>
    /// Returns a new ImageInfosScaled on every call, with padding, content size and frame size
    /// scaled for this control.
    /// </summary>
    public static ImageInfosScaled ScaleForDpi(Control control)
    {
        return new ImageInfosScaled(control)
        {
            LayoutInhaltPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltPadding),
            LayoutInhaltSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltSize),
            LayoutRahmenWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutRahmenWidth, 0),
            LayoutRahmenHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutRahmenHeight, 0),
        };
    }
}
