/*
 * Carries the index and the layout before a selection change; as a CancelEventArgs it also has a
 * Cancel flag that a handler can set.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;

public sealed class SelectedLayoutChangingEventArgs : CancelEventArgs
{
    public SelectedLayoutChangingEventArgs(int index, BaseLayoutInfo? layoutInfo)
    {
        Index = index;
        LayoutInfo = layoutInfo;
    }

    public int Index { get; }
    public BaseLayoutInfo? LayoutInfo { get; }
}
