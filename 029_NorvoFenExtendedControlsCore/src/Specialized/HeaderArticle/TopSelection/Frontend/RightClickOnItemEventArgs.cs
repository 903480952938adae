using System.ComponentModel;

using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend
{
    /// <summary>
    /// Raised on a right-click over an item. ScreenPos is in screen coordinates, suitable for
    /// placing a context menu, and it can be cancelled as a CancelEventArgs.
    /// </summary>
    public class RightClickOnItemEventArgs : CancelEventArgs
    {
        public RightClickOnItemEventArgs(Int32 index, BaseHeaderItemInfo item, MouseButtons buttons, Point screenPos)
        {
            Index = index;
            Item = item;
            Buttons = buttons;
            ScreenPos = screenPos;
        }

        public Int32 Index { get; }

        public BaseHeaderItemInfo Item { get; }

        public MouseButtons Buttons { get; }

        public Point ScreenPos { get; }
    }
}
