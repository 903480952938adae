/*
 * Configuration for one selectable layout, supplied by callers; ShowHoverButton defaults to true
 * and AllowCrop to false, so previews are stretched unless cropping is turned on.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;

public class BaseLayoutInfo
{
    public virtual string? Text { get; set; }
    public virtual string? ToolTipText { get; set; }
    public object? Tag { get; set; }

    public virtual Image? PreviewImage { get; set; }
    public BadgeKind BadgeKind { get; set; }
    public bool AllowCrop { get; set; }
    public bool ShowHoverButton { get; set; } = true;
}
