/*
 * Holds the drop marker state: whether it is shown, beside which item and on which side, written
 * by DragAndDropController.
 */
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase
{
    internal sealed class DragIndicatorInformation
    {
        public bool DragIndicatorVisible { get; set; }

        public BackendHeaderItemWrapper? ShowIndicatorBesideItem { get; set; }

        public DragIndicatorLocation IndicatorLocation { get; set; }
    }
}
