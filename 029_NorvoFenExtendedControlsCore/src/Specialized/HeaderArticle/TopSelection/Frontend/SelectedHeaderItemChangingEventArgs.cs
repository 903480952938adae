using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend
{
    /// <summary>
    /// Raised before the selection changes; setting Cancel lets a handler keep the previous item.
    /// Pos is null when selection was set by code.
    /// </summary>
    public sealed class SelectedHeaderItemChangingEventArgs : CancelEventArgs
    {
        public SelectedHeaderItemChangingEventArgs(int previouslyIndex, BaseHeaderItemInfo? previouslySelectedItem, int index,
            BaseHeaderItemInfo? newSelectedItem, MouseButtons buttons, Point? pos)
        {
            PreviouslyIndex = previouslyIndex;
            PreviouslySelectedItem = previouslySelectedItem;
            Index = index;
            NewSelectedItem = newSelectedItem;
            Buttons = buttons;
            Pos = pos;
        }

        public int PreviouslyIndex { get; }
        public BaseHeaderItemInfo? PreviouslySelectedItem { get; }
        public int Index { get; }
        public BaseHeaderItemInfo? NewSelectedItem { get; }
        public MouseButtons Buttons { get; }
        public Point? Pos { get; }
    }
}
