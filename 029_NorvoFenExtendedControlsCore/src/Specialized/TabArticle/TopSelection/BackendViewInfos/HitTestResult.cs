/*
 * Holds a hit test's outcome: the item under the point, or null, and whether the plus button was
 * hit.
 */
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

internal sealed class HitTestResult
{
    public BackendTabItemWrapper Layout
    {
        get;
        set;
    }

    public bool OverPlus
    {
        get;
        set;
    }
}
