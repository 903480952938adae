using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The Snapshot area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class SnapshotResourcesHolderBase
{
    public abstract Image NoScreenshotAvailableImage { get; }
    public abstract Image NoPreviewAvailableImage { get; }
}
