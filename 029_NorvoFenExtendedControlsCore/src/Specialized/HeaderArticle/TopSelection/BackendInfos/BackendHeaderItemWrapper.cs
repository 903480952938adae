/*
 * Wraps one header item with its position, display state and drag state. Unique is a fresh GUID
 * string per instance and serves as the drag payload identifying the item.
 */
using System;
using System.Diagnostics;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos
{
    [DebuggerDisplay("Layout index = {Index}")]
    internal sealed class BackendHeaderItemWrapper
    {
        public BaseHeaderItemInfo? UnderlyingInfo { get; set; }
        public int Index { get; set; }
        public object? Tag { get; set; }
        public ItemState State { get; set; }
        public NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase.DragState DragState { get; set; }
        public string Unique { get; } = Guid.NewGuid().ToString();
    }
}
