/*
 * Carries the index and the layout after a selection change; both are set in the constructor and
 * can't be changed afterwards.
 */
using System;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;

public sealed class SelectedLayoutChangedEventArgs : EventArgs
{
    public SelectedLayoutChangedEventArgs(int index, BaseLayoutInfo? layoutInfo)
    {
        Index = index;
        LayoutInfo = layoutInfo;
    }

    public int Index { get; }
    public BaseLayoutInfo? LayoutInfo { get; }
}
