namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The ExtraMenuLink area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class ExtraMenuLinkResourcesHolderBase
{
    public abstract byte[] Link { get; }
}
