using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The ImageList area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class ImageListResourcesHolderBase
{
    public abstract Image BearbeitenNormal { get; }
    public abstract Image BearbeitenHover { get; }
    public abstract byte[] DefaultSvgImage { get; }
    public abstract byte[] ErrorSvgImage { get; }
}
