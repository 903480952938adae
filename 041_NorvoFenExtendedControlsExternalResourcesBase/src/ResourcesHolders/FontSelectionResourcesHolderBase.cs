namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The FontSelection area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class FontSelectionResourcesHolderBase
{
    public abstract byte[] Downloading { get; }
}
