using System.Diagnostics;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

/// <summary>
/// View wrapper around one tab: its position, paint state and measured title width.
/// </summary>
[DebuggerDisplay("Header item index = {Index}")]
internal sealed class BackendHeaderItemWrapper
{
    public BaseHeaderItemInfo? UnderlyingInfo { get; set; }

    /// <summary>Position in the strip; renumbered when items are removed.</summary>
    public int Index { get; set; }

    public ItemState State { get; set; }

    /// <summary>Width of the title text alone, measured when the items change.</summary>
    public int CoreTextWidth { get; set; }
}
