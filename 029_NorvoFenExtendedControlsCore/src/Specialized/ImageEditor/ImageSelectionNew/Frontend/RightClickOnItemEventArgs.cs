/*
 * Data for a right-click on an item: its index, the item, the mouse buttons and the screen
 * position, all read-only. Cancel comes from CancelEventArgs for handlers to set.
 */
using System.ComponentModel;

using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend
{
    public class RightClickOnItemEventArgs : CancelEventArgs
    {
        public RightClickOnItemEventArgs(Int32 index, BaseImageSelectionInfo item, MouseButtons buttons, Point screenPos)
        {
            Index = index;
            Item = item;
            Buttons = buttons;
            ScreenPos = screenPos;
        }

        public Int32 Index { get; }

        public BaseImageSelectionInfo Item { get; }

        public MouseButtons Buttons { get; }

        public Point ScreenPos { get; }
    }
}
