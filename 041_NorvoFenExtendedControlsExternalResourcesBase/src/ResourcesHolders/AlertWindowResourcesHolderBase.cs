namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The AlertWindow area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class AlertWindowResourcesHolderBase
{
    public abstract byte[] PublishingOK32 { get; }
    public abstract byte[] PublishingStarted32 { get; }
}
