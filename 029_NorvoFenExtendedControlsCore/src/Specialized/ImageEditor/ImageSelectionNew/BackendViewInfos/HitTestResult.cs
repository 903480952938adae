/*
 * Carries a hit-test outcome: the item wrapper under the point, or null, and whether the point
 * lies on the plus button.
 */
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

internal class HitTestResult
{
    public BackendHeaderItemWrapper Layout
    {
        get; 
        set;
    }

    public Boolean OverPlus
    {
        get; 
        set;
    }
}
