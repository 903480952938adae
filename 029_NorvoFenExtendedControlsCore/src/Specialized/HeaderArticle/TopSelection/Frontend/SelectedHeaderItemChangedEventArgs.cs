using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend
{
    /// <summary>
    /// Raised after the selection has changed; Buttons and Pos describe the click, and Pos is null
    /// when selection was set by code.
    /// </summary>
    public sealed class SelectedHeaderItemChangedEventArgs : EventArgs
    {
        public SelectedHeaderItemChangedEventArgs(int previouslyIndex, BaseHeaderItemInfo? previouslySelectedItem,
            int index, BaseHeaderItemInfo? selectedItem, MouseButtons buttons, Point? pos)
        {
            PreviouslyIndex = previouslyIndex;
            PreviouslySelectedItem = previouslySelectedItem;
            Index = index;
            SelectedItem = selectedItem;
            Buttons = buttons;
            Pos = pos;
        }

        public int PreviouslyIndex { get; }
        public BaseHeaderItemInfo? PreviouslySelectedItem { get; }
        public int Index { get; }
        public BaseHeaderItemInfo? SelectedItem { get; }
        public MouseButtons Buttons { get; }
        public Point? Pos { get; }
    }
}
