using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The LayoutSelectionNew2 area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class LayoutSelectionNew2ResourcesHolderBase
{
    public abstract Image BadgeBusinessRight { get; }
    public abstract Image BadgeBusinessLeft { get; }
    public abstract Image BadgeExpressRight { get; }
    public abstract Image BadgeExpressLeft { get; }
    public abstract Image DotSelected { get; }
    public abstract Image DotUnselected { get; }
    public abstract Image FrameNormalRight { get; }
    public abstract Image FrameNormalLeft { get; }
    public abstract Image FrameNormalHoverRight { get; }
    public abstract Image FrameNormalHoverLeft { get; }
    public abstract Image FrameSelectedRight { get; }
    public abstract Image FrameSelectedLeft { get; }
    public abstract Image FrameSelectedHoverRight { get; }
    public abstract Image FrameSelectedHoverLeft { get; }
}
