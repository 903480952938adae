namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The Main area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class MainResourcesHolderBase
{
    public abstract byte[] MiniMinus { get; }
    public abstract byte[] MiniPlus { get; }
}
