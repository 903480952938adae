using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The LogoImageDrawing area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class LogoImageDrawingResourcesHolderBase
{
    public abstract Image Checkerboard { get; }
}
