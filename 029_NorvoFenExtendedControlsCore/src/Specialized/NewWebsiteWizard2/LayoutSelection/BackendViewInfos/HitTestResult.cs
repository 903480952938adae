/*
 * Describes what lies under the pointer: the tile hit (or null), whether the pointer is over its
 * preview button, and whether the left button is down.
 */
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

internal sealed class HitTestResult
{
    public BackendLayoutWrapper? Layout { get; set; }
    public bool OverPreviewButton { get; set; }
    public bool MouseButtonDown { get; set; }
}
