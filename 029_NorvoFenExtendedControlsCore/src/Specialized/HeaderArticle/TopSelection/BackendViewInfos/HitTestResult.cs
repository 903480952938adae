using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

/// <summary>
/// The header item under a point (or none) and whether the point is over the plus button.
/// </summary>
internal sealed class HitTestResult
{
    public BackendHeaderItemWrapper Layout { get; set; }

    public bool OverPlus { get; set; }
}
