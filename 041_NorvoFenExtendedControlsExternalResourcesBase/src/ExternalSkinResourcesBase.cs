using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase;

/// <summary>
/// A skin's resources, one holder per area of the program. A skin (light, dark) derives from this and
/// hands out its own holder for each area; callers reach them through the current skin.
/// </summary>
public abstract class ExternalSkinResourcesBase
{
    public abstract LayoutSelectionNew2ResourcesHolderBase LayoutSelectionNew2ResourcesHolder { get; }
    public abstract HeaderArticleResourcesHolderBase HeaderArticleResourcesHolder { get; }
    public abstract ImageListResourcesHolderBase ImageListResourcesHolder { get; }
    public abstract NewWebsiteWizard2ResourcesHolderBase NewWebsiteWizard2ResourcesHolder { get; }
    public abstract NewWebsiteWizardResourcesHolderBase NewWebsiteWizardResourcesHolder { get; }
    public abstract SkinningResourcesHolderBase SkinningResourcesHolder { get; }
    public abstract TabArticleResourcesHolderBase TabArticleResourcesHolder { get; }
    public abstract WidgetSelectionResourcesHolderBase WidgetSelectionResourcesHolder { get; }
    public abstract InternalControlsNewResourcesHolderBase InternalControlsNewResourcesHolder { get; }
    public abstract AlertWindowResourcesHolderBase AlertWindowResourcesHolder { get; }
    public abstract ArticlesCreationResourcesHolderBase ArticlesCreationResourcesHolder { get; }
    public abstract AssetResourcesHolderBase AssetResourcesHolder { get; }
    public abstract CoreAreaListResourcesHolderBase CoreAreaListResourcesHolder { get; }
    public abstract ExtraMenuLinkResourcesHolderBase ExtraMenuLinkResourcesHolder { get; }
    public abstract FontSelectionResourcesHolderBase FontSelectionResourcesHolder { get; }
    public abstract HtmlEditorResourcesHolderBase HtmlEditorResourcesHolder { get; }
    public abstract ImageListViewingResourcesHolderBase ImageListViewingResourcesHolder { get; }
    public abstract LayoutDesignerResourcesHolderBase LayoutDesignerResourcesHolder { get; }
    public abstract LogoImageDrawingResourcesHolderBase LogoImageDrawingResourcesHolder { get; }
    public abstract MainFormResourcesHolderBase MainFormResourcesHolder { get; }
    public abstract MainResourcesHolderBase MainResourcesHolder { get; }
    public abstract MainRuntimeResourcesHolderBase MainRuntimeResourcesHolder { get; }
    public abstract Padding4ResourcesHolderBase Padding4ResourcesHolder { get; }
    public abstract PageEditResourcesHolderBase PageEditResourcesHolder { get; }
    public abstract TreeImageResourcesHolderBase TreeImageResourcesHolder { get; }
    public abstract WebsiteGenerationResourcesHolderBase WebsiteGenerationResourcesHolder { get; }
    public abstract SnapshotResourcesHolderBase SnapshotResourcesHolder { get; }
}
