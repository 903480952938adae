namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The CoreAreaList area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class CoreAreaListResourcesHolderBase
{
    public abstract byte[] RssOn { get; }
    public abstract byte[] Inherited { get; }
    public abstract byte[] InheritedTarget { get; }
    public abstract byte[] Container { get; }
    public abstract byte[] Paragraph { get; }
    public abstract byte[] Column { get; }
}
