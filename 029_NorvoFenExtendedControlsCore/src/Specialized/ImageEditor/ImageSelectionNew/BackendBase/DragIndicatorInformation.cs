/*
 * Holds the drop indicator's state: whether it shows, which item it sits beside and on which side.
 * DragAndDropController sets it before refreshing its owner.
 */
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase
{
    internal sealed class DragIndicatorInformation
    {
        public bool DragIndicatorVisible { get; set; }
        public BackendHeaderItemWrapper ShowIndicatorBesideItem { get; set; }
        public DragIndicatorLocation IndicatorLocation { get; set; }
    }
}
