namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The Padding4 area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class Padding4ResourcesHolderBase
{
    public abstract byte[] DeleteImage { get; }
    public abstract byte[] TreeArrowCollapsedImage { get; }
    public abstract byte[] TreeArrowExpandedImage { get; }
    public abstract float DeleteImageScaleFactor { get; }
    public abstract float TreeArrowImageScaleFactor { get; }
}
