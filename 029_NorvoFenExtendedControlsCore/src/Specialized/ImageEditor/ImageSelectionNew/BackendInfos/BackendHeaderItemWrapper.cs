/*
 * Wraps one item's info together with its position, its state flags and its drag state. Unique is
 * a new GUID string made for each wrapper and serves as the drag payload. WasChanged and IsEqualTo
 * count two nulls as equal and one null as different, and otherwise compare only Index, so two
 * different wrappers at the same position count as equal.
 */
using System;
using System.Diagnostics;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos
{
    [DebuggerDisplay("Layout index = {Index}")]
    internal sealed class BackendHeaderItemWrapper
    {
        public BaseImageSelectionInfo UnderlyingInfo { get; set; }
        /// <summary>
        /// Must match the wrapper's position in the array; NotifyDragDrop renumbers it after a
        /// move.
        /// </summary>
        public int Index { get; set; }
        public ItemState State { get; set; }
        public DragState DragState { get; set; }

        /// <summary>
        /// Set only when the wrapper is created, so each instance keeps its own value.
        /// </summary>
        public string Unique { get; private set; } = Guid.NewGuid().ToString();
    }

    internal static class BackendInfoWrapperExtensions
    {
        public static bool WasChanged(this BackendHeaderItemWrapper before, BackendHeaderItemWrapper after)
        {
            if (before.IsEmpty() && after.IsEmpty())
                return false;
            if (before.IsEmpty() || after.IsEmpty())
                return true;
            return before?.Index != after?.Index;
        }
        private static bool IsEmpty(this BackendHeaderItemWrapper one)
        {
            return one == null;
        }

        public static bool IsEqualTo(this BackendHeaderItemWrapper one, BackendHeaderItemWrapper two)
        {
            if (one.IsEmpty() && two.IsEmpty())
                return true;
            if (one.IsEmpty() || two.IsEmpty())
                return false;
            return one?.Index == two?.Index;
        }
    }
}
