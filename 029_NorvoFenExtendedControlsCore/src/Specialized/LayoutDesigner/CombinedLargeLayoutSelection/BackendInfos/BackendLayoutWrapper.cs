/*
 * Pairs a caller's layout description with its position in the strip and a mutable ItemState.
 * Index and UnderlyingInfo are fixed at creation, while State can change later.
 */
using System.Diagnostics;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

[DebuggerDisplay("Layout index = {" + nameof(Index) + "}")]
internal sealed class BackendLayoutWrapper
{
    public required BaseLayoutInfo? UnderlyingInfo { init; get; }

    public required int Index { init; get; }

    /// <summary>
    /// Read by OneLayoutPainter to pick the text colour, the font and the frame image.
    /// </summary>
    public ItemState State { set; get; }
}
