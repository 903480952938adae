/*
 * Holds DPI-scaled layout item dimensions, set once through required init properties, together
 * with the frame images scaled to the given control. Each image is zoomed by the control's DPI
 * scale factor with nearest-neighbour interpolation on first access and cached in its backing
 * field. Later skin or DPI changes therefore do not affect an existing instance.
 */
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

public sealed class ImageInfosScaled(Control control)
{
    public required Padding LayoutInhaltPadding { init; get; }

    public required Size LayoutInhaltSize { init; get; }

    public required int LayoutRahmenWidth { init; get; }

    public required int LayoutRahmenHeight { init; get; }

    public Image LayoutRahmen => field ??= FurtherImageInfos.LayoutRahmen.ZoomImage(control.DpiScaleFactor(), InterpolationMode.NearestNeighbor);

    public Image LayoutRahmenSelektiert => field ??= FurtherImageInfos.LayoutRahmenSelektiert.ZoomImage(control.DpiScaleFactor(), InterpolationMode.NearestNeighbor);

    public Image LayoutRahmenHover => field ??= FurtherImageInfos.LayoutRahmenHover.ZoomImage(control.DpiScaleFactor(), InterpolationMode.NearestNeighbor);

    public Image LayoutRahmenSelektiertHover => field ??= FurtherImageInfos.LayoutRahmenSelektiertHover.ZoomImage(control.DpiScaleFactor(), InterpolationMode.NearestNeighbor);
}
