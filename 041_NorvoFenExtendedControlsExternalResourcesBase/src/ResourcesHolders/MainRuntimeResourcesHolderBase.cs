using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The MainRuntime area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class MainRuntimeResourcesHolderBase
{
    public abstract byte[] LargeStyleArticleImage { get; }
    public abstract byte[] SmallErrorImage { get; }
    public abstract byte[] SmallOkImage { get; }
    public abstract Image ShopImageNone { get; }
    public abstract byte[] ItemTemplateImage { get; }
}
