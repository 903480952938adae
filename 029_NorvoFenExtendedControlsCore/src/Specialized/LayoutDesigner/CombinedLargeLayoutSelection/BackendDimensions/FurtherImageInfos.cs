/*
 * Gives access to the raw frame images for layout items from the current skin's layout designer
 * resources. Each property reads the skin again on every access, so callers that cache the result
 * keep the image that was current at that moment.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;

internal static class FurtherImageInfos
{
    public static Image LayoutRahmen => SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.LayoutImageNormal;

    public static Image LayoutRahmenSelektiert => SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.LayoutImageSelected;

    public static Image LayoutRahmenHover => SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.LayoutImageHover;

    public static Image LayoutRahmenSelektiertHover => SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.LayoutImageSelected;
}
