using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The LayoutDesigner area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class LayoutDesignerResourcesHolderBase
{
    public abstract Image SmallBanner { get; }
    public abstract Image LayoutImageNormal { get; }
    public abstract Image LayoutImageHover { get; }
    public abstract Image LayoutImageSelected { get; }
    public abstract Image VariantImageNormal { get; }
    public abstract Image VariantImageHover { get; }
    public abstract Image VariantImageSelected { get; }
    public abstract byte[] AddVariantSvgImage { get; }
    public abstract byte[] ShowMoreArrowSvgImage { get; }
    public abstract byte[] ShowLessArrowSvgImage { get; }
    public abstract byte[] OldLayoutsShowSvgImage { get; }
    public abstract byte[] OldLayoutsHideSvgImage { get; }
}
