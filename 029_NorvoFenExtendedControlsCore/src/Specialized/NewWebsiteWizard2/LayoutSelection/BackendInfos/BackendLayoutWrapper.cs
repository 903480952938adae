/*
 * Wraps one layout entry for the list backend and pairs its configuration with its grid Index, its
 * current ItemState and per-entry drawing caches. Scaled dimensions are computed lazily from the
 * holder's owning control and kept until RecreateAll. RecreateAll clears them together with the
 * cropped image cache and the preview button size, so the painter measures and scales again on the
 * next paint.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;
using static NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.ImageColorizingHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

[DebuggerDisplay("Layout index = {Index}")]
internal sealed class BackendLayoutWrapper
{
    private readonly ILayoutWrapperHolder _holder;
    /// <summary>
    /// Null until first read through dimensionInfosScaled, and reset by RecreateAll.
    /// </summary>
    private DimensionInfosScaled? _dimensionInfosScaled;

    public BackendLayoutWrapper(ILayoutWrapperHolder holder)
    {
        _holder = holder;
    }

    internal ILayoutWrapperHolder Holder => _holder;

    private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.ScaleForDpi(_holder.OwningControl));

    public BaseLayoutInfo? UnderlyingInfo { get; init; }

    public int Index { get; init; }

    public ItemState State { get; set; }

    public Image? GetImage()
    {
        return UnderlyingInfo?.PreviewImage;
    }

    public Image? GetBadgeImage()
    {
        ImageInfosScaled imagePositions = ImageInfos.ScaleForDpi(_holder.OwningControl);

        // A missing UnderlyingInfo or BadgeKind.None gives no badge; any BadgeKind value not
        // listed throws.
        return UnderlyingInfo?.BadgeKind switch
        {
            null => null,
            BadgeKind.None => null,
            BadgeKind.Express => imagePositions.BadgeExpress,
            BadgeKind.Business => imagePositions.BadgeBusiness,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Stored on the holder rather than on this wrapper, so every wrapper sharing that holder reads
    /// and writes one size; Size.Empty means not yet measured.
    /// </summary>
    public Size PreviewButtonSize
    {
        get => _holder.PreviewButtonSize;
        set => _holder.PreviewButtonSize = value;
    }

    /// <summary>
    /// Relative to the top-left of the content area inside LayoutInhaltPadding; the painter and the
    /// hit test both offset by that padding.
    /// </summary>
    public Rectangle PreviewButtonRect =>
        new(
            dimensionInfosScaled.ButtonInnerOffsetX,
            dimensionInfosScaled.ButtonInnerOffsetY,
            PreviewButtonSize.Width,
            PreviewButtonSize.Height);

    /// <summary>
    /// Scaled and cropped copy of the preview, used only when AllowCrop is set; the painter
    /// rebuilds it whenever its size no longer matches the target rectangle.
    /// </summary>
    public Image? ImageCache { get; set; }

    public void RecreateAll()
    {
        ImageCache = null;
        PreviewButtonSize = Size.Empty;
        _dimensionInfosScaled = null;
    }
}
