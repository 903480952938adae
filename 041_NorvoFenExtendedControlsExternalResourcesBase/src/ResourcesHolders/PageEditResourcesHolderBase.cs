namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The PageEdit area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class PageEditResourcesHolderBase
{
    public abstract byte[] Page01 { get; }
    public abstract byte[] Page02 { get; }
    public abstract byte[] Page03 { get; }
    public abstract byte[] Page04 { get; }
    public abstract byte[] Page05 { get; }
}
