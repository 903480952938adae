using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.Specialized.DialogInfoBar;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTabHeader;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;
using NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

/// <summary>
/// One design (light, dark): the DevExpress skin it runs on, its resources and the colours,
/// fonts and sizes of every skinned control. A design sets all of them in its constructor.
/// </summary>
public abstract class ProducerSingleSkinInfoBase
{
    /// <summary>The design this skin is.</summary>
    public ProducerSkinType SkinType { get; protected init; }

    /// <summary>Short name handed to web pages as their theme ("light", "dark").</summary>
    public string InternalNameShort { get; protected init; }

    /// <summary>Name of the DevExpress skin the controls are drawn with.</summary>
    public string DevExpressSkinName { get; protected init; }

    /// <summary>Palette of that skin; null for its default palette.</summary>
    public string DevExpressPaletteName { get; protected init; }

    /// <summary>Whether forms draw their own skinned caption and border.</summary>
    public bool WantFormSkinning { get; protected init; }

    public FormBorderEffect FormBorderEffect { get; protected init; }

    /// <summary>Images and SVGs of this design, per area.</summary>
    public ExternalSkinResourcesBase ExternalResources { get; protected init; }

    public MyAdornerAppearanceInfos AdornerAppearanceInfos { get; protected init; }

    public MyAlbumListAppearanceInfo AlbumListAppearanceInfo { get; protected init; }

    public MyArrowImageListBoxAppearanceInfos ArrowImageListBoxAppearanceInfos { get; protected init; }

    public MyAssetManagementImagesAppearanceInfos AssetManagementImagesAppearanceInfos { get; protected init; }

    public MyBarAppearanceInfos BarAppearanceInfos { get; protected init; }

    public MyDialogElementAppearanceInfos DialogElementAppearanceInfos { get; protected init; }

    public MyGeneralChildTabHeaderControlAppearanceInfos GeneralChildTabHeaderControlAppearanceInfos { get; protected init; }

    public MyGeneralChildTabHeaderCoreControlAppearanceInfos GeneralChildTabHeaderCoreControlAppearanceInfos { get; protected init; }

    public MyGoogleAppearanceInfos GoogleAppearanceInfos { get; protected init; }

    /// <summary>Colours of the padding editors' delete button.</summary>
    public MyPadding4AppearanceInfos Padding4AppearanceInfos { get; protected init; }

    /// <summary>Colours around the built-in browser (shown while a page loads).</summary>
    public MyHtmlBrowserAppearanceInfos HtmlBrowserAppearanceInfos { get; protected init; }

    public MyGradientSelectionColors GradientSelectionColors { get; protected init; }

    public MyGridAppearanceInfos GridAppearanceInfos { get; protected init; }

    public MyHeaderTopSelectionAppearanceInfos HeaderTopSelectionAppearanceInfos { get; protected init; }

    public MyImageListAppearanceInfo ImageListAppearanceInfo { get; protected init; }

    public LayoutDesignerAppearanceInfos LayoutDesignerAppearanceInfos { get; protected init; }

    public MyLayoutSelectionAppearanceInfos LayoutSelectionAppearanceInfos { get; protected init; }

    public MyMainFormRibbonAppearanceInfos MainFormRibbonAppearanceInfos { get; protected init; }

    public MyMainFormTabsAppearanceInfos MainFormTabsAppearanceInfos { get; protected init; }

    public MyMainFormTreeListAppearanceInfos MainFormTreeListAppearanceInfos { get; protected init; }

    public MyNewWebsiteWizardAppearanceInfos NewWebsiteWizardAppearanceInfos { get; protected init; }

    public TagSelectionAppearanceInfos NewWebsiteWizard2TagSelectionAppearanceInfos { get; protected init; }

    public MyNotifyBarOverallContextInfo NotifyBarOverallContextInfo { get; protected init; }

    public MyPageTemplatesDimensions PageTemplatesDimensions { get; protected init; }

    public MyTextTabsDimensions TextTabsImageEditingDimensions { get; protected init; }

    public MyTextTabsDimensions TextTabsLargeDimensions { get; protected init; }

    public MyTextTabsDimensions TextTabsSmallDimensions { get; protected init; }

    public MyTopDialogInfoBarAppearanceInfos TopDialogInfoBarAppearanceInfos { get; protected init; }

    public MyTopDialogSymlinkInfoBarAppearanceInfos TopDialogSymlinkInfoBarAppearanceInfos { get; protected init; }

    public MyTopSelectionAppearanceInfos TopSelectionAppearanceInfos { get; protected init; }

    public MyTreeViewAppearanceInfos TreeViewAppearanceInfos { get; protected init; }

    public MyWidgetSelectionAppearanceInfos WidgetSelectionAppearanceInfos { get; protected init; }

    public MyWizardAppearanceInfos WizardAppearanceInfos { get; protected init; }
}
