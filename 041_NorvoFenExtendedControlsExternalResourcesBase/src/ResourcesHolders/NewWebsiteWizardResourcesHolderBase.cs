using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The NewWebsiteWizard area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class NewWebsiteWizardResourcesHolderBase
{
    public abstract Image Pos1 { get; }
    public abstract Image Pos2 { get; }
    public abstract Image Pos3 { get; }
    public abstract Image Pos4 { get; }
}
