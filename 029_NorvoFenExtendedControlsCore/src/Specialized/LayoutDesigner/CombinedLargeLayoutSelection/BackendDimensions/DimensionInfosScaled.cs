/*
 * An immutable set of DPI-scaled pixel sizes used by the painter, the hit test and the hosting
 * control. Every property is required and init-only, so a snapshot is always fully filled, and a
 * DPI change needs a new instance.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

public sealed class DimensionInfosScaled
{
    public required int FontHeight { init; get; }

    public required int DistanceTextToLayoutY { init; get; }

    public required int OneLayoutBlockWidth { init; get; }

    public required int OneLayoutBlockDistanceX { init; get; }

    public required int InnerControlPaddingTop { init; get; }

    public required int InnerControlPaddingLeft { init; get; }

    public required int InnerControlPaddingRight { init; get; }

    public required int InnerControlRealPaddingRight { init; get; }

    /// <summary>
    /// Height of the label band plus the frame; the hosting control uses it as the height of its
    /// inner child.
    /// </summary>
    public required int CoreGlobalInnerControlHeight { init; get; }

    public required int OuterControlTotalHeight { init; get; }

    public required int ScrollbarHeight { init; get; }
}
