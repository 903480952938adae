/*
 * Raised before a selection change. A handler may set Cancel, from CancelEventArgs, to object to
 * it. Carries the previous item, the proposed index and item, the mouse buttons and an optional
 * position, all read-only.
 */
using System.ComponentModel;

using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend
{
    public class SelectedHeaderItemChangingEventArgs : CancelEventArgs
    {
        public SelectedHeaderItemChangingEventArgs(BaseImageSelectionInfo previouslySelectedItem, Int32 index, BaseImageSelectionInfo newSelectedItem, MouseButtons buttons, Point? pos)
        {
            PreviouslySelectedItem = previouslySelectedItem;
            Index = index;
            NewSelectedItem = newSelectedItem;
            Buttons = buttons;
            Pos = pos;
        }

        public BaseImageSelectionInfo PreviouslySelectedItem { get; }

        public Int32 Index { get; }

        public BaseImageSelectionInfo NewSelectedItem { get; }

        public MouseButtons Buttons { get; }

        /// <summary>
        /// May be null, so check HasValue before use.
        /// </summary>
        public Point? Pos { get; }
    }
}
