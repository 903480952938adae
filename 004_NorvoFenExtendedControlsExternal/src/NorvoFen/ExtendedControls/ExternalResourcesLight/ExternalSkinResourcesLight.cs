/*
 * Acts as the light skin's entry point to resources. It overrides each holder property of
 * ExternalSkinResourcesBase and returns a concrete holder from the
 * ExternalResourcesLight.ResourcesHolders namespace. Each holder is built with its parameterless
 * constructor on first access and stored in a private field, so one skin instance hands out one
 * holder per area for its lifetime. Loading is lazy at two levels: reading a property here only
 * creates the holder, and the holder fetches an image only when its own property is read. Separate
 * skin instances keep separate holders and therefore separate image caches.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight;

public sealed class ExternalSkinResourcesLight: ExternalSkinResourcesBase
{
    /// <summary>
    /// Each field below starts null and is set by its property on the first read. The attributes
    /// tell nullable analysis that null is expected before then.
    /// </summary>
    [AllowNull]
    [MaybeNull]
    private LayoutSelectionNew2ResourcesHolderBase _LayoutSelectionNew2ResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private HeaderArticleResourcesHolderBase _HeaderArticleResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private ImageListResourcesHolderBase _ImageListResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private NewWebsiteWizard2ResourcesHolderBase _NewWebsiteWizard2ResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private NewWebsiteWizardResourcesHolderBase _NewWebsiteWizardResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private SkinningResourcesHolderBase _SkinningResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private TabArticleResourcesHolderBase _TabArticleResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private WidgetSelectionResourcesHolderBase _WidgetSelectionResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private InternalControlsNewResourcesHolderBase _InternalControlsNewResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private AlertWindowResourcesHolderBase _AlertWindowResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private ArticlesCreationResourcesHolderBase _ArticlesCreationResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private AssetResourcesHolderBase _AssetResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private CoreAreaListResourcesHolderBase _CoreAreaListResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private ExtraMenuLinkResourcesHolderBase _ExtraMenuLinkResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private FontSelectionResourcesHolderBase _FontSelectionResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private HtmlEditorResourcesHolderBase _HtmlEditorResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private ImageListViewingResourcesHolderBase _ImageListViewingResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private LayoutDesignerResourcesHolderBase _LayoutDesignerResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private LogoImageDrawingResourcesHolderBase _LogoImageDrawingResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private MainFormResourcesHolderBase _MainFormResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private MainResourcesHolderBase _MainResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private MainRuntimeResourcesHolderBase _MainRuntimeResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private Padding4ResourcesHolderBase _Padding4ResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private PageEditResourcesHolderBase _PageEditResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private TreeImageResourcesHolderBase _TreeImageResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private WebsiteGenerationResourcesHolderBase _WebsiteGenerationResourcesHolder;
    [AllowNull]
    [MaybeNull]
    private SnapshotResourcesHolderBase _SnapshotResourcesHolder;

    public override LayoutSelectionNew2ResourcesHolderBase LayoutSelectionNew2ResourcesHolder
    {
        get
        {
            // The ?? assignment builds the holder only while the field is null and returns the
            // stored instance after that. Callers can therefore keep the reference and expect it
            // to match later reads.
            return _LayoutSelectionNew2ResourcesHolder ?? (_LayoutSelectionNew2ResourcesHolder = new LayoutSelectionNew2ResourcesHolder());
        }
    }

    public override HeaderArticleResourcesHolderBase HeaderArticleResourcesHolder
    {
        get
        {
            // HeaderArticleResourcesHolder caches Image objects, so keeping this single holder
            // lets every consumer of this skin reuse the same frame images.
            return _HeaderArticleResourcesHolder ?? (_HeaderArticleResourcesHolder = new HeaderArticleResourcesHolder());
        }
    }

    public override ImageListResourcesHolderBase ImageListResourcesHolder
    {
        get
        {
            return _ImageListResourcesHolder ?? (_ImageListResourcesHolder = new ImageListResourcesHolder());
        }
    }

    public override NewWebsiteWizard2ResourcesHolderBase NewWebsiteWizard2ResourcesHolder
    {
        get
        {
            // Holders are exposed through their base types, so code using this skin sees only the
            // ExternalResourcesBase contract, not these concrete classes.
            return _NewWebsiteWizard2ResourcesHolder ?? (_NewWebsiteWizard2ResourcesHolder = new NewWebsiteWizard2ResourcesHolder());
        }
    }

    public override NewWebsiteWizardResourcesHolderBase NewWebsiteWizardResourcesHolder
    {
        get
        {
            return _NewWebsiteWizardResourcesHolder ?? (_NewWebsiteWizardResourcesHolder = new NewWebsiteWizardResourcesHolder());
        }
    }

    public override SkinningResourcesHolderBase SkinningResourcesHolder
    {
        get
        {
            return _SkinningResourcesHolder ?? (_SkinningResourcesHolder = new SkinningResourcesHolder());
        }
    }

    public override TabArticleResourcesHolderBase TabArticleResourcesHolder
    {
        get
        {
            return _TabArticleResourcesHolder ?? (_TabArticleResourcesHolder = new TabArticleResourcesHolder());
        }
    }

    public override WidgetSelectionResourcesHolderBase WidgetSelectionResourcesHolder
    {
        get
        {
            return _WidgetSelectionResourcesHolder ?? (_WidgetSelectionResourcesHolder = new WidgetSelectionResourcesHolder());
        }
    }

    public override InternalControlsNewResourcesHolderBase InternalControlsNewResourcesHolder
    {
        get
        {
            return _InternalControlsNewResourcesHolder ?? (_InternalControlsNewResourcesHolder = new InternalControlsNewResourcesHolder());
        }
    }

    public override AlertWindowResourcesHolderBase AlertWindowResourcesHolder
    {
        get
        {
            // Creating the alert holder loads no images yet. AlertWindowResources is touched only
            // when PublishingOK32 or PublishingStarted32 is read on the returned holder.
            return _AlertWindowResourcesHolder ?? (_AlertWindowResourcesHolder = new AlertWindowResourcesHolder());
        }
    }

    public override ArticlesCreationResourcesHolderBase ArticlesCreationResourcesHolder
    {
        get
        {
            // The returned holder serves its info icon from NewWebsiteWizard2Resources. The
            // NewWebsiteWizard2ResourcesHolder above is a separate object kept in its own field
            // here.
            return _ArticlesCreationResourcesHolder ?? (_ArticlesCreationResourcesHolder = new ArticlesCreationResourcesHolder());
        }
    }

    public override AssetResourcesHolderBase AssetResourcesHolder
    {
        get
        {
            // AssetResourcesHolder reads MainRuntimeResources, but its cached fields are
            // independent of the MainRuntimeResourcesHolder instance returned below.
            return _AssetResourcesHolder ?? (_AssetResourcesHolder = new AssetResourcesHolder());
        }
    }

    public override CoreAreaListResourcesHolderBase CoreAreaListResourcesHolder
    {
        get
        {
            // The core area list holder starts with all six icon fields empty, and each icon is
            // fetched separately when first requested.
            return _CoreAreaListResourcesHolder ?? (_CoreAreaListResourcesHolder = new CoreAreaListResourcesHolder());
        }
    }

    public override ExtraMenuLinkResourcesHolderBase ExtraMenuLinkResourcesHolder
    {
        get
        {
            // Worked case: the first read of ExtraMenuLinkResourcesHolder and then of its Link
            // property creates this holder and loads link_72. A second read of either property
            // does no further work as long as the resource returned non-null.
            return _ExtraMenuLinkResourcesHolder ?? (_ExtraMenuLinkResourcesHolder = new ExtraMenuLinkResourcesHolder());
        }
    }

    public override FontSelectionResourcesHolderBase FontSelectionResourcesHolder
    {
        get
        {
            // The font selection holder follows the same two steps: the holder is created on first
            // access here, and the icon bytes are read on the first access of Downloading.
            return _FontSelectionResourcesHolder ?? (_FontSelectionResourcesHolder = new FontSelectionResourcesHolder());
        }
    }

    public override HtmlEditorResourcesHolderBase HtmlEditorResourcesHolder
    {
        get
        {
            return _HtmlEditorResourcesHolder ?? (_HtmlEditorResourcesHolder = new HtmlEditorResourcesHolder());
        }
    }

    public override ImageListViewingResourcesHolderBase ImageListViewingResourcesHolder
    {
        get
        {
            return _ImageListViewingResourcesHolder ?? (_ImageListViewingResourcesHolder = new ImageListViewingResourcesHolder());
        }
    }

    public override LayoutDesignerResourcesHolderBase LayoutDesignerResourcesHolder
    {
        get
        {
            // HeaderArticleResourcesHolder also reads LayoutDesignerResources for its plus icon.
            // It keeps its own cache and does not consult the holder created here.
            return _LayoutDesignerResourcesHolder ?? (_LayoutDesignerResourcesHolder = new LayoutDesignerResourcesHolder());
        }
    }

    public override LogoImageDrawingResourcesHolderBase LogoImageDrawingResourcesHolder
    {
        get
        {
            return _LogoImageDrawingResourcesHolder ?? (_LogoImageDrawingResourcesHolder = new LogoImageDrawingResourcesHolder());
        }
    }

    public override MainFormResourcesHolderBase MainFormResourcesHolder
    {
        get
        {
            return _MainFormResourcesHolder ?? (_MainFormResourcesHolder = new MainFormResourcesHolder());
        }
    }

    public override MainResourcesHolderBase MainResourcesHolder
    {
        get
        {
            // MainResourcesHolder and MainRuntimeResourcesHolder are distinct properties backed by
            // distinct fields and instances; they are not aliases of each other.
            return _MainResourcesHolder ?? (_MainResourcesHolder = new MainResourcesHolder());
        }
    }

    public override MainRuntimeResourcesHolderBase MainRuntimeResourcesHolder
    {
        get
        {
            return _MainRuntimeResourcesHolder ?? (_MainRuntimeResourcesHolder = new MainRuntimeResourcesHolder());
        }
    }

    public override Padding4ResourcesHolderBase Padding4ResourcesHolder
    {
        get
        {
            return _Padding4ResourcesHolder ?? (_Padding4ResourcesHolder = new Padding4ResourcesHolder());
        }
    }

    public override PageEditResourcesHolderBase PageEditResourcesHolder
    {
        get
        {
            return _PageEditResourcesHolder ?? (_PageEditResourcesHolder = new PageEditResourcesHolder());
        }
    }

    public override TreeImageResourcesHolderBase TreeImageResourcesHolder
    {
        get
        {
            return _TreeImageResourcesHolder ?? (_TreeImageResourcesHolder = new TreeImageResourcesHolder());
        }
    }

    public override WebsiteGenerationResourcesHolderBase WebsiteGenerationResourcesHolder
    {
        get
        {
            return _WebsiteGenerationResourcesHolder ?? (_WebsiteGenerationResourcesHolder = new WebsiteGenerationResourcesHolder());
        }
    }

    public override SnapshotResourcesHolderBase SnapshotResourcesHolder
    {
        get
        {
            // No property here resets its field, so a holder and everything it has loaded stay
            // referenced for as long as this skin object is.
            return _SnapshotResourcesHolder ?? (_SnapshotResourcesHolder = new SnapshotResourcesHolder());
        }
    }

    /// <summary>
    /// The constructor creates nothing, so building a skin loads no resources; all that work waits
    /// for the property getters above.
    /// </summary>
    public ExternalSkinResourcesLight()
    {
    }
}
