using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The InternalControlsNew area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class InternalControlsNewResourcesHolderBase
{
    public abstract Image IndicatorLeftSide { get; }
    public abstract Image IndicatorRightSide { get; }
    public abstract Image Checkerboard { get; }
    public abstract Image SelectWheel { get; }
}
