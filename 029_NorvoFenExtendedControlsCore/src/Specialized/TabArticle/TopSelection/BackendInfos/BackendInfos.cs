/*
 * Compares tab item wrappers and defines the wrapper itself, which holds an index, item and drag
 * states, and a per-instance unique string. Both comparisons treat null as empty and otherwise
 * look only at Index.
 */
using System;
using System.Diagnostics;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos
{
    internal static class BackendInfoWrapperExtensions
    {
        /// <summary>
        /// Returns false for two nulls and true for one null; otherwise, for example, indexes 2 and
        /// 2 give false even for different wrappers.
        /// </summary>
        public static bool WasChanged(this BackendTabItemWrapper before, BackendTabItemWrapper after)
        {
            if (IsEmpty(before) && IsEmpty(after))
                return false;

            if (IsEmpty(before) || IsEmpty(after))
                return true;

            return before.Index != after.Index;
        }

        private static bool IsEmpty(this BackendTabItemWrapper one)
        {
            return one == null;
        }

        /// <summary>
        /// Determines whether the specified wrapper info is equal to the current info.
        /// </summary>
        public static bool IsEqualTo(this BackendTabItemWrapper one, BackendTabItemWrapper two)
        {
            if (IsEmpty(one) && IsEmpty(two))
                return true;

            if (IsEmpty(one) || IsEmpty(two))
                return false;

            return one?.Index == two?.Index;
        }
    }

    [DebuggerDisplay("Layout index = {Index}")]
    internal sealed class BackendTabItemWrapper
    {
        /// <summary>
        /// Drag and drop puts this GUID string into the data object and compares it to recognise
        /// the dragged item.
        /// </summary>
        public string Unique { get; private set; } = Guid.NewGuid().ToString();

        public BaseTabItemInfo UnderlyingInfo { get; set; }

        public int Index { get; set; }

        public BackendViewInfos.ItemState State { get; set; }

        public BackendBase.DragState DragState { get; set; }
    }

}
