/*
 * Holds the layout found under a point, or null when the point hits no layout block.
 */
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;

internal class HitTestResult
{
    public BackendLayoutWrapper? Layout { set; get; }
}
