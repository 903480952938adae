using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The ImageListViewing area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class ImageListViewingResourcesHolderBase
{
    public abstract Image DropImagesBlackImage { get; }
}
