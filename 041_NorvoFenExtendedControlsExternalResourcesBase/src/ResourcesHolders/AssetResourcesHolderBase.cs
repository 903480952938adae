namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The Asset area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class AssetResourcesHolderBase
{
    public abstract byte[] DefaultWidgetStyleImage { get; }
    public abstract byte[] FileDropBackgroundSvgImage { get; }
}
