using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The WebsiteGeneration area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class WebsiteGenerationResourcesHolderBase
{
    public abstract Image LayoutPreviewEmpty { get; }
}
