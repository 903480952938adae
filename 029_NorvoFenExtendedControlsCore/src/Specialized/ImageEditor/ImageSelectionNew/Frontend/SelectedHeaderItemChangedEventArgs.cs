/*
 * Reports a finished selection change: the previous item, the new index and item, the mouse
 * buttons and an optional position. The private setters are used only by the constructor, so the
 * values are fixed after creation.
 */
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend
{
    public class SelectedHeaderItemChangedEventArgs : EventArgs
    {
        public SelectedHeaderItemChangedEventArgs(BaseImageSelectionInfo previouslySelectedItem, Int32 index, BaseImageSelectionInfo selectedItem, MouseButtons buttons, Point? pos)
        {
            PreviouslySelectedItem = previouslySelectedItem;
            Index = index;
            SelectedItem = selectedItem;
            Buttons = buttons;
            Pos = pos;
        }

        public BaseImageSelectionInfo PreviouslySelectedItem { get; private set; }

        public Int32 Index { get; private set; }

        public BaseImageSelectionInfo SelectedItem { get; private set; }

        public MouseButtons Buttons { get; private set; }

        /// <summary>
        /// Nullable, unlike ScreenPos on the right-click args, so handlers must check HasValue
        /// before reading it.
        /// </summary>
        public Point? Pos { get; private set; }
    }
}
