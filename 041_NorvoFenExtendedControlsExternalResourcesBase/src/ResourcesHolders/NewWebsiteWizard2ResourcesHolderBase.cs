using System.Drawing;
using DevExpress.Utils.Svg;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The NewWebsiteWizard2 area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class NewWebsiteWizard2ResourcesHolderBase
{
    public abstract SvgImage ArrowClosed { get; }
    public abstract SvgImage ArrowOpen { get; }
    public abstract SvgImage InfoIcon { get; }
    public abstract Image ShadowAroundScreenshot { get; }
    public abstract Image SelectionFrame { get; }
    public abstract Image BadgeExpress { get; }
    public abstract Image BadgeBusiness { get; }
    public abstract Image LayoutOverlay { get; }
    public abstract SvgImage ButtonEye { get; }
    public abstract Image GenericButton { get; }
    public abstract SvgImage FilterGlass { get; }
}
