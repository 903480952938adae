/*
 * Edits an image-album article in a modal dialog whose thumbnail list is bound to one asset
 * category. DoShowDialog binds that category before the base dialog runs: a freshly imported album
 * for a new article, or the category whose id is stored under "album" for an existing one. On Load
 * the form zooms and centres itself, then builds the three option panels into their popup
 * containers (InitiallyFillLists) and copies article values into the controls
 * (FillItemToControls). That order matters because the fill steps cast each container's first
 * child. FillControlsToItem writes edits back, renames images when the prefix changed and stores
 * an image-count summary, while closing a new article without OK deletes the imported category
 * again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MoreLinq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;

public class ImageAlbumEditForm : ArticleEditFormBase, IAdvancedArticleSettingsHolder
{
    /// <summary>
    /// Created only outside design mode; Load connects it to this form through
    /// IAdvancedArticleSettingsHolder.
    /// </summary>
    private readonly InlineAdvancedArticleSettingsController _advancedArticleSettingsController;
    /// <summary>
    /// Null in design mode, hence the ?. uses; it restores the saved view and switches between
    /// thumbnail and details view.
    /// </summary>
    private readonly ImageListViewViewInfoController _viewInfoController;
    /// <summary>
    /// Starts true so that setting Checked in FillItemToControls does not call adjustButtonUI
    /// early; Load clears it and then calls adjustButtonUI once itself.
    /// </summary>
    private bool _ignoreSlideShowCheckChange = true;
    /// <summary>
    /// Trimmed prefix as loaded; FillControlsToItem compares the corrected prefix against it to
    /// decide whether existing images are renamed.
    /// </summary>
    private string _initialPrefix;
    /// <summary>
    /// Designer caption of previewImagesDropDown, kept so adjustButtonUI can restore it after
    /// showing the slideshow caption.
    /// </summary>
    private readonly string _initialPreviewImagesDropDownText;
    /// <summary>
    /// Each of these three containers receives exactly one configuration control in
    /// InitiallyFillLists, and the rest of the form reads it back as Controls[0].
    /// </summary>
    private readonly MyPopupControlContainer largeImagesDropDownContainer;
    private readonly MyPopupControlContainer previewImagesDropDownContainer;
    private readonly MyPopupControlContainer slideShowDropDownContainer;
    /// <summary>
    /// Indices into mainTablePanel.Rows: row 3 is the separator and row 4 the options panel, the
    /// two rows hidden while collapsed.
    /// </summary>
    private readonly int[] _moreControlsRowIndices = [3, 4];
    /// <summary>
    /// Mirrors whether rows 3 and 4 are visible; buttonOptions_Click flips it.
    /// </summary>
    private bool _isExpanded;
    private IContainer components;
    private FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
    private MyThinBorderPanel listViewPanel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonNew;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
    private BarButtonItem buttonDelete2;
    private MyPanelControl optionsPanel;
    private CoreImageAssetListControl thumbnailListView;
    private MyTextEdit prefixTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
    private SingleHeadlineUserControlNew headlineControl;
    private MyHyperLinkEdit buttonMoreOptions;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton buttonOptions;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton largeImagesDropDown;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton previewImagesDropDown;
    private BarButtonItem buttonProperties;
    private BarCheckItem buttonShowDetails;
    private MyCheckEdit diaShowCheckEdit;
    private FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl symlinkInfoControl1;
    private MyFooterTablePanel tablePanel2;
    private BarButtonItem buttonImageManagement;
    private MyNormalTablePanel myNormalTablePanel1;
    private MyFormMainContentTablePanel mainTablePanel;

    public ImageAlbumEditForm()
    {
        InitializeComponent();
        // The containers are built after InitializeComponent because they need barManager as their
        // Manager.
        previewImagesDropDownContainer = new MyPopupControlContainer
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
            Manager = barManager,
            Size = new Size(26, 25),
            TabIndex = 3,
            Visible = false
        };
        slideShowDropDownContainer = new MyPopupControlContainer
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
            Manager = barManager,
            Size = new Size(26, 25),
            TabIndex = 8,
            Visible = false
        };
        largeImagesDropDownContainer = new MyPopupControlContainer
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
            Manager = barManager,
            Size = new Size(26, 25),
            TabIndex = 5,
            Visible = false
        };

        // Parenting them to the form keeps them out of the table layout while letting the
        // drop-down buttons pop them up.
        Controls.Add(previewImagesDropDownContainer);
        Controls.Add(slideShowDropDownContainer);
        Controls.Add(largeImagesDropDownContainer);

        // Only two buttons are bound here; adjustButtonUI swaps slideShowDropDownContainer into
        // previewImagesDropDown when slideshow is checked.
        previewImagesDropDown.DropDownControl = previewImagesDropDownContainer;
        largeImagesDropDown.DropDownControl = largeImagesDropDownContainer;

        // In the designer both controllers stay null and the initial caption is not captured.
        if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
        {
            _viewInfoController = new ImageListViewViewInfoController(thumbnailListView, this);
            _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();

            _initialPreviewImagesDropDownText = previewImagesDropDown.Text;
        }
    }

    /// <summary>
    /// Hidden from designer and serialization; the getter is protected, and the explicit interface
    /// member below re-exposes it read-only to the settings controller.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle Article
    {
        protected get => base.Article;
        set => base.Article = value;
    }

    /// <summary>
    /// A null article yields a null style; otherwise ArticleStyle is cast to WebArticleStyle.
    /// </summary>
    protected override WebArticleStyle Style => (WebArticleStyle)Article?.ArticleStyle;
    RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle IAdvancedArticleSettingsHolder.Article => Article;
    MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;
    ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;

    RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo =>
        AreaInfo;

    /// <summary>
    /// This form has no RSS checkbox, so the holder reports none.
    /// </summary>
    MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => null;
    MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => buttonMoreOptions;
    /// <summary>
    /// Left empty because this form shows and hides its extra rows itself in buttonOptions_Click
    /// and doInitiallyCollapse.
    /// </summary>
    void IAdvancedArticleSettingsHolder.Expand()
    {
    }

    void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
    {
    }

    void IAdvancedArticleSettingsHolder.Collapse()
    {
    }

    /// <summary>
    /// Reports OK without showing anything; the "Mehr" link opens ArticleEditFormAdvanced directly
    /// in buttonMoreOptions_OpenLink.
    /// </summary>
    Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
    {
        return Task.FromResult(DialogResult.OK);
    }

    /// <summary>
    /// Binds the category before the base dialog so Load and FillItemToControls already see it. For
    /// a new article, cancelling the quick import returns Cancel without ever showing the form.
    /// </summary>
    public override DialogResult DoShowDialog(IWin32Window owner)
    {
        // The file access protector's collection runs before binding, after binding and, in the
        // finally, after the dialog closes even if it threw.
        ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        if (IsNew)
        {
            var newImageAlbum = NorvoFen.Main.Assets.Images.Other.AssetManagementImagesUIHelper.QuickImportAlbum(false);
            if (newImageAlbum == null)
            {
                return DialogResult.Cancel;
            }

            // A new article takes the imported album's display name, which FillItemToControls then
            // shows as headline text.
            Article.Name = newImageAlbum.UINameIntelligent;
            thumbnailListView.SelectedAssetCategory = newImageAlbum;
        }
        else
        {
            // "album" holds the category ObjectID written by FillControlsToItem; the lookup
            // accepts either an ID or an ObjectID.
            var existingAlbumObjectId = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(Article?.Values.GetValue("album"));
            thumbnailListView.SelectedAssetCategory =
                MainHost.Instance.Project.AssetManager.GetAssetCategoryByIDOrObjectID(existingAlbumObjectId);
        }

        ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        try
        {
            return base.DoShowDialog(owner);
        }
        finally
        {
            ZetaShortPaths.ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
        }
    }

    /// <summary>
    /// The Controls[0] casts need InitiallyFillLists to have run first, which Load guarantees by
    /// awaiting it beforehand.
    /// </summary>
    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        ((MyUserControl)slideShowDropDownContainer.Controls[0]).FillItemToControls();
        ((MyUserControl)previewImagesDropDownContainer.Controls[0]).FillItemToControls();
        ((MyUserControl)largeImagesDropDownContainer.Controls[0]).FillItemToControls();

        thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);

        // A missing prefix becomes an empty string, and the slideshow flag is parsed from its
        // stored "true"/"false" text.
        prefixTextBox.Text = Article?.Values.GetValueOrDefault("prefix") ?? string.Empty;
        diaShowCheckEdit.Checked =
            Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(Article?.Values.GetValueOrDefault("slideshow"));

        // Stored trimmed so that whitespace-only edits are not seen as a prefix change later.
        _initialPrefix = prefixTextBox.Text.Trim();

        // Align, level and colour fall back to the article style's defaults when the article has
        // no own value.
        headlineControl.SetInformation(new RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.HeadlineInformation
        {
            Text = Article?.Name,
            Align = Article?.Values.GetValueOrDefault("headline_align", Style),
            Level = Article?.Values.GetValueOrDefault("headline_level", Style),
            Color = Article?.Values.GetValueOrDefault("headline_color", Style)
        });
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        ((MyUserControl)slideShowDropDownContainer.Controls[0]).FillControlsToItem();
        ((MyUserControl)previewImagesDropDownContainer.Controls[0]).FillControlsToItem();
        ((MyUserControl)largeImagesDropDownContainer.Controls[0]).FillControlsToItem();

        // The trimmed prefix is turned into a valid file name with lower-casing and end-trimming
        // both switched off, so case is kept.
        var prefixCorrected =
            RuntimeBase.Sys.ProducerStringHelper.MakeValidFileName(prefixTextBox.Text.Trim(),
                new RuntimeBase.Sys.ValidFileOrFolderNameParameters
                {
                    AllowEndTrim = false,
                    ForceLowerCase = false
                });


        var headlineInformation = headlineControl.GetInformation();

        Article.HeadlineInformation = headlineInformation;
        Article.Values["headline_align"] = headlineInformation.Align;
        Article.Values["headline_level"] = headlineInformation.Level;
        Article.Values["headline_color"] = headlineInformation.Color;
        // The ObjectID is what DoShowDialog looks the category up by next time; no category stores
        // null.
        Article.Values["album"] = thumbnailListView.SelectedAssetCategory?.ObjectID;
        Article.Values["prefix"] = prefixCorrected;
        Article.Values["slideshow"] = diaShowCheckEdit.Checked ? "true" : "false";
        
        // && binds tighter than ||. New article: apply only a non-blank prefix. Existing article:
        // apply whenever it differs from the loaded one, so changing "trip" to "" still calls
        // ApplyPrefixToImages with "".
        if (IsNew && !string.IsNullOrWhiteSpace(prefixCorrected) || !IsNew && !string.Equals(_initialPrefix, prefixCorrected))
        {
            //apply to images
            WebImageAssetHelper.ApplyPrefixToImages(thumbnailListView.SelectedAssetCategory, prefixCorrected);
        }

        // The summary goes into the field named by the ImageAlbum editor type: 0 and 1 use fixed
        // texts, while e.g. 5 formats MultipleImages with 5.
        var detailsProvider = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.ImageAlbum);
        var count = thumbnailListView.SelectedAssetCategory.CountImages();
        Article.Values[detailsProvider.FormatStringFieldName] = count switch
        {
            0 => Properties.Resources.NoImages,
            1 => Properties.Resources.OneImage,
            _ => string.Format(Properties.Resources.MultipleImages, count)
        };
    }

    /// <summary>
    /// Set by the preview configuration control when the user changed the thumbnail size.
    /// </summary>
    private bool WasThumbnailSizeChanged =>
        ((ConfigurePreviewControl)previewImagesDropDownContainer.Controls[0]).WasThumbnailSizeChanged;

    /// <summary>
    /// After the base storing, old thumbnails are deleted when the preview size changed. The work
    /// runs through a progress runner that only appears if it takes longer than the default delay.
    /// The category is captured in a local before being handed to the worker delegate.
    /// </summary>
    public override void DecideAndStore(RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
    {
        base.DecideAndStore(article);

        if (WasThumbnailSizeChanged)
        {
            var cat = thumbnailListView.SelectedAssetCategory;
            using (new RuntimeGui.Progress.BackgroundWorkerLongProgressGui(new RuntimeGui.Progress.BackgroundWorkerLongProgressGuiParameters
                   {
                       Worker = (_, _) =>
                       {
                           WebImageAssetHelper.DeleteThumbnails(cat);
                           return Task.CompletedTask;
                       },
                       Text = "Lösche alte Vorschaubilder…",
                       ShowIfWorksLongerThan = RuntimeGui.Progress.BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                       CancellationMode = RuntimeGui.Progress.BackgroundWorkerLongProgressCancellationMode.Immediate
                   }))
            {
            }
        }
    }

    /// <summary>
    /// Delete needs at least one selected item; Properties and image management need exactly one
    /// because their handlers read SelectedItems[0].
    /// </summary>
    public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            buttonDelete2.Enabled = thumbnailListView.SelectedItems.Count > 0;
            buttonProperties.Enabled = thumbnailListView.SelectedItems.Count == 1;
            buttonImageManagement.Enabled = thumbnailListView.SelectedItems.Count == 1;
        }
    }

    /// <summary>
    /// buttonOK carries DialogResult.OK, so a click would close the form at once. Resetting to None
    /// keeps it open while DoHandleButtonOKClick runs, and the original value is passed on.
    /// Exceptions are reported here because an async void handler cannot pass them to a caller.
    /// </summary>
    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            var dialogResult = DialogResult;
            DialogResult = DialogResult.None;
            await DoHandleButtonOKClick(dialogResult);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void hideMoreControls()
    {
        // ForEach here is the MoreLinq extension over the two row indices.
        _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = false);
    }

    private void showMoreControls()
    {
        _moreControlsRowIndices.ForEach(i => mainTablePanel.Rows[i].Visible = true);
    }

    /// <summary>
    /// Collapsing on control creation makes the form open with rows 3 and 4 hidden.
    /// </summary>
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        doInitiallyCollapse();
    }

    private void doInitiallyCollapse()
    {
        hideMoreControls();
        _isExpanded = false;
    }

    /// <summary>
    /// Toggles the extra rows and keeps buttonOptions.Checked and _isExpanded in step with their
    /// visibility.
    /// </summary>
    private void buttonOptions_Click(object sender, EventArgs e)
    {
        if (_isExpanded)
        {
            hideMoreControls();
            buttonOptions.Checked = false;
            _isExpanded = false;
        }
        else
        {
            showMoreControls();
            buttonOptions.Checked = true;
            _isExpanded = true;
        }
    }

    /// <summary>
    /// Only a right click opens the context menu, placed at the cursor's screen position.
    /// </summary>
    private void listView_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            contextPopupMenu.ShowPopup(MousePosition);
        }
    }

    /// <summary>
    /// Imports into the current album; the list is reloaded only when at least one image was
    /// imported.
    /// </summary>
    private void buttonNew_Click(object sender, EventArgs e)
    {
        var result = NorvoFen.Main.Assets.Images.Other.AssetManagementImagesUIHelper.QuickImportImagesIntoAlbum(thumbnailListView.SelectedAssetCategory, NorvoFen.Main.Assets.Images.GenericSelection.GenericImageSelectionTab.Computer,
            NorvoFen.Main.Assets.Images.GenericSelection.GenericImageSelectionTab.Computer | NorvoFen.Main.Assets.Images.GenericSelection.GenericImageSelectionTab.Imported, false);
        if (result.Length > 0)
        {
            //refresh image browser
            thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
        }
    }

    /// <summary>
    /// After a drag reorder the item order positions are written synchronously with
    /// StoreInformation.All, before the handler returns.
    /// </summary>
    private void thumbnailListView_DragDrop(object sender, DragEventArgs e)
    {
        thumbnailListView.EnsureItemsOrderPositionsSet(new ZetaAsync.OrderPositionStoreInformation
        {
            AsynchronousMode = ZetaAsync.AsynchronousMode.Synchronous,
            StoreInformation = NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All
        });
    }

    private void thumbnailListView_SelectionChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    /// <summary>
    /// Each panel is initialized with the article, and its container takes the panel's size before
    /// the panel is added docked to fill it.
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        var panelPreviewImages = new ConfigurePreviewControl
        {
            Dock = DockStyle.Fill
        };
        panelPreviewImages.Initialize(Article);

        previewImagesDropDownContainer.Size = panelPreviewImages.Size;
        previewImagesDropDownContainer.Controls.Add(panelPreviewImages);

        var panelLarge = new ConfigureLargeImagesControl
        {
            Dock = DockStyle.Fill
        };
        panelLarge.Initialize(Article);

        largeImagesDropDownContainer.Size = panelLarge.Size;
        largeImagesDropDownContainer.Controls.Add(panelLarge);

        var panelSlideShow = new ConfigureSlideShowControl
        {
            Dock = DockStyle.Fill
        };
        panelSlideShow.Initialize(Article);

        slideShowDropDownContainer.Size = panelSlideShow.Size;
        slideShowDropDownContainer.Controls.Add(panelSlideShow);
    }

    private async void ImageAlbumEditForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Connect runs before the fill steps.
            _advancedArticleSettingsController?.Connect(this);

            // Zoom suggests 70% and caps width at 95% of the main window; e.g. a 1600 px main form
            // allows at most 1520 px.
            var info = new Zeta.VoyagerLibrary.Core.WinForms.Persistance.RestoreInformation
            {
                RespectWindowRatio = false,
                SuggestZoomPercent = 70,
                MaxZoomPixelHorizontal = (int)(MainHost.Instance.ApplicationContext.MainForm.Width * 0.95f)
            };
            Zeta.VoyagerLibrary.Core.WinForms.Persistance.WinFormsPersistanceHelper.ZoomForm(this, info);
            CenterToParent();

            // Lists first, then values: FillItemToControls casts the panels that
            // InitiallyFillLists adds.
            await InitiallyFillLists();
            await FillItemToControls();

            // The view mode is restored under the "imageAlbum." key, with thumbnails as the mode
            // passed in.
            _viewInfoController?.RestoreViewInfo("imageAlbum.", ViewInfoMode.Thumbnails);

            // Slideshow edits start driving the drop-down only now; adjustButtonUI then applies
            // the loaded state once.
            _ignoreSlideShowCheckChange = false;
            adjustButtonUI();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// One button serves two roles. With slideshow checked it shows the slideshow caption and opens
    /// slideShowDropDownContainer; otherwise it restores the initial caption, or empty in design
    /// mode, and opens the preview container.
    /// </summary>
    private void adjustButtonUI()
    {
        if (diaShowCheckEdit.Checked)
        {
            previewImagesDropDown.Text = Properties.Resources.SR_SlideShow;
            previewImagesDropDown.DropDownControl = slideShowDropDownContainer;
        }
        else
        {
            previewImagesDropDown.Text = _initialPreviewImagesDropDownText ?? string.Empty;
            previewImagesDropDown.DropDownControl = previewImagesDropDownContainer;
        }
    }

    private void buttonMoreOptions_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        // Handled stops the hyperlink editor's default link opening.
        e.Handled = true;

        var preview = (ConfigurePreviewControl)previewImagesDropDownContainer.Controls[0];
        // The preview control is told before the advanced dialog opens, and afterwards only when
        // that dialog returns OK.
        preview.HandleBeforeMoreDialog();

        using (var form = new ArticleEditFormAdvanced())
        {
            var headlineInformation = headlineControl.GetInformation();
            form.Initialize(Article, headlineInformation.Text);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                preview.HandleAfterMoreDialog(DialogResult.OK);
                PerformUpdateUI();
            }
        }
    }

    /// <summary>
    /// For a new article closed without OK, the category that QuickImportAlbum created in
    /// DoShowDialog is deleted recursively.
    /// </summary>
    private void ImageAlbumEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (IsNew && DialogResult != DialogResult.OK)
        {
            //delete
            var ca = thumbnailListView.SelectedAssetCategory;
            ca?.DeleteRecursive(StoreInformation.All);
        }
    }

    /// <summary>
    /// Syncs the Details check with the current view mode and refreshes enabled states just before
    /// the menu opens.
    /// </summary>
    private void contextPopupMenu_BeforePopup(object sender, CancelEventArgs e)
    {
        buttonShowDetails.Checked = _viewInfoController?.IsMode(ViewInfoMode.ThumbnailsDetails) ?? false;
        PerformUpdateUI();
    }

    /// <summary>
    /// Reads SelectedItems[0], so it relies on DoUpdateUI enabling the item only for a single
    /// selection. On OK the asset is stored and its list item is updated in place without a reload.
    /// </summary>
    private void buttonProperties_ItemClick(object sender, ItemClickEventArgs e)
    {
        using (var form = new SimpleImagePropertiesForm())
        {
            var item = thumbnailListView.SelectedItems[0];
            var imageAsset = (RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset)item.Tag;
            form.Initialize(imageAsset, Article);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                imageAsset.Store();
                CoreImageAssetListControl.UpdateImageAssetToListViewSimple(item, imageAsset);
            }
        }
    }

    private WebImageAssetCollection getSelectedImageAssets()
    {
        var result = new WebImageAssetCollection();
        // Each list item's Tag holds its WebImageAsset.
        result.AddRange(thumbnailListView.SelectedItems.Select(item => (RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset)item.Tag));
        return result;
    }

    private void buttonDelete2_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (thumbnailListView.SelectedItems.Count > 0)
        {
            var images = getSelectedImageAssets();

            // References from this article itself are ignored, so being shown in this album does
            // not by itself block deletion.
            var result = NorvoFen.Main.Assets.Images.ImageAssetDeleteController.Delete(this, images,
                new NorvoFen.Main.Assets.Images.DeleteIgnoreInformation
                {
                    IgnoredRefererArticleIDs = [Article.ID]
                }, out var protectedCount, out var deletedCount);

            // The list is reloaded only when something was actually deleted; the protection notice
            // below follows any successful result, even with nothing deleted.
            if (result == NorvoFen.Main.Assets.Images.ImageAssetDeleteController.DeleteResult.Success && deletedCount > 0)
            {
                //refresh image browser
                thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
                //rebuild UI
                PerformUpdateUI();
            }

            if (result == NorvoFen.Main.Assets.Images.ImageAssetDeleteController.DeleteResult.Success)
            {
                CheckNotifyProtectedUndeletable(this, protectedCount, deletedCount);
            }
        }
    }

    /// <summary>
    /// Shows nothing for 0 protected images. For 1 it uses "the image" wording when nothing else
    /// was deleted and "one image" otherwise. For 2 or more the count is put into the text.
    /// </summary>
    public static void CheckNotifyProtectedUndeletable(IWin32Window owner, int protectedCount, int deletedCount)
    {
        if (protectedCount > 0)
        {
            MainHost.Instance.MessageBoxShow(new NorvoFen.ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
            {
                Owner = owner,
                Text = protectedCount == 1
                    ? (deletedCount <= 0
                        ? "Das Bild konnte nicht gelöscht werden, weil es geschützt ist."
                        : "Ein Bild konnte nicht gelöscht werden, weil es geschützt ist.")
                    : $"{protectedCount} Bilder konnten nicht gelöscht werden, weil sie geschützt sind.",
                Caption = RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OK,
                Icon = MessageBoxIcon.Information
            });
        }
    }

    private void buttonShowDetails_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Toggles between the two modes: details turns into plain thumbnails, anything else into
        // details.
        _viewInfoController.ApplyViewInfo(_viewInfoController.IsMode(ViewInfoMode.ThumbnailsDetails)
            ? ViewInfoMode.Thumbnails
            : ViewInfoMode.ThumbnailsDetails);
    }

    private void thumbnailListView_ItemDoubleClick(object sender, Manina.Windows.Forms.ItemClickEventArgs e)
    {
        // Updating first means Properties opens only when the double click left exactly one item
        // selected.
        PerformUpdateUI();
        if (buttonProperties.Enabled)
        {
            buttonProperties.PerformClick();
        }
    }

    private void diaShowCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void diaShowCheckEdit_Click(object sender, EventArgs e)
    {
    }

    private void diaShowCheckEdit_Properties_EditValueChanged(object sender, EventArgs e)
    {
        // Ignored until Load has finished, so loading the stored value cannot swap the drop-down
        // early.
        if (!_ignoreSlideShowCheckChange)
        {
            adjustButtonUI();
        }
    }

    private void buttonImageManagement_ItemClick(object sender, ItemClickEventArgs e)
    {
        // The asset is taken from the selection now, and the image management form is opened later
        // from the idle queue rather than inside the menu click.
        var item = thumbnailListView.SelectedItems[0];
        var imageAsset = (RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset)item.Tag;

        MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", () =>
        {
            using (var form = new NorvoFen.Main.Assets.Images.Main.AssetManagementImagesForm())
            {
                form.SelectedAsset = imageAsset;
                form.ShowDialog(this);
            }
        });
    }

    protected override void Dispose(bool disposing)
    {
        // components holds the bar manager and popup menu created in InitializeComponent.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. mainTablePanel rows are 0 headline, 1 separator, 2 thumbnail list, 3
    /// separator, 4 options. buttonOK and buttonCancel are the accept and cancel buttons, and all
    /// event handlers above are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(ImageAlbumEditForm));
        formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
        buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
        buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        headlineControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline.SingleHeadlineUserControlNew();
        optionsPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
        myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        diaShowCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        buttonMoreOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
        previewImagesDropDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
        prefixTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        largeImagesDropDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
        labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        buttonDelete2 = new DevExpress.XtraBars.BarButtonItem();
        buttonProperties = new DevExpress.XtraBars.BarButtonItem();
        buttonShowDetails = new DevExpress.XtraBars.BarCheckItem();
        buttonImageManagement = new DevExpress.XtraBars.BarButtonItem();
        listViewPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel();
        thumbnailListView = new NorvoFen.Main.Tools.ImagesListViewing.CoreImageAssetListControl();
        contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
        formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        symlinkInfoControl1 = new NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl();
        mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
        formBottomPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(tablePanel2)).BeginInit();
        tablePanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(optionsPanel)).BeginInit();
        optionsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(diaShowCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(buttonMoreOptions.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(prefixTextBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(prefixTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(listViewPanel)).BeginInit();
        listViewPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(contextPopupMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(mainTablePanel)).BeginInit();
        mainTablePanel.SuspendLayout();
        SuspendLayout();
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel2);
        formBottomPanel1.Dock = DockStyle.Bottom;
        formBottomPanel1.Font = new Font("Segoe UI", 10F);
        formBottomPanel1.Location = new Point(0, 621);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new Size(709, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel2
        // 
        tablePanel2.Appearance.BackColor = Color.Transparent;
        tablePanel2.Appearance.Options.UseBackColor = true;
        tablePanel2.AutoSize = false;
        tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 153F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
        tablePanel2.Controls.Add(buttonOptions);
        tablePanel2.Controls.Add(buttonNew);
        tablePanel2.Controls.Add(buttonOK);
        tablePanel2.Controls.Add(buttonCancel);
        tablePanel2.Dock = DockStyle.Fill;
        tablePanel2.Location = new Point(15, 9);
        tablePanel2.Name = "tablePanel2";
        tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        tablePanel2.Size = new Size(679, 26);
        tablePanel2.TabIndex = 6;
        // 
        // buttonOptions
        // 
        buttonOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonOptions.Appearance.Options.UseFont = true;
        tablePanel2.SetColumn(buttonOptions, 0);
        buttonOptions.Dock = DockStyle.Fill;
        buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
        buttonOptions.InternalCaptionOffset = new Point(0, 0);
        buttonOptions.InternalImageOffset = new Point(0, 0);
        buttonOptions.Location = new Point(0, 0);
        buttonOptions.Margin = new Padding(0, 0, 5, 0);
        buttonOptions.Name = "buttonOptions";
        tablePanel2.SetRow(buttonOptions, 0);
        buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        buttonOptions.Size = new Size(26, 26);
        buttonOptions.TabIndex = 2;
        buttonOptions.TabStop = false;
        buttonOptions.ToolTip = "Weitere Einstellungen";
        buttonOptions.Click += buttonOptions_Click;
        // 
        // buttonNew
        // 
        buttonNew.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonNew.Appearance.Options.UseFont = true;
        tablePanel2.SetColumn(buttonNew, 1);
        buttonNew.Dock = DockStyle.Fill;
        buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonNew.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        buttonNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNew.ImageOptions.SvgImage")));
        buttonNew.InternalCaptionOffset = new Point(-2, 0);
        buttonNew.InternalImageOffset = new Point(0, 0);
        buttonNew.Location = new Point(31, 0);
        buttonNew.Margin = new Padding(0);
        buttonNew.Name = "buttonNew";
        tablePanel2.SetRow(buttonNew, 0);
        buttonNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        buttonNew.Size = new Size(153, 26);
        buttonNew.TabIndex = 3;
        buttonNew.TabStop = false;
        buttonNew.Text = "BILDER HINZUFÜGEN";
        buttonNew.Click += buttonNew_Click;
        // 
        // buttonOK
        // 
        buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonOK.Appearance.Options.UseFont = true;
        buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel2.SetColumn(buttonOK, 3);
        buttonOK.DialogResult = DialogResult.OK;
        buttonOK.Dock = DockStyle.Fill;
        buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonOK.ImeMode = ImeMode.NoControl;
        buttonOK.InternalCaptionOffset = new Point(0, 0);
        buttonOK.InternalImageOffset = new Point(0, 0);
        buttonOK.Location = new Point(488, 0);
        buttonOK.Margin = new Padding(0, 0, 5, 0);
        buttonOK.Name = "buttonOK";
        tablePanel2.SetRow(buttonOK, 0);
        buttonOK.Size = new Size(93, 26);
        buttonOK.TabIndex = 0;
        buttonOK.Text = "OK";
        buttonOK.WantDrawFocusRectangle = true;
        buttonOK.Click += buttonOK_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel2.SetColumn(buttonCancel, 4);
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Dock = DockStyle.Fill;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonCancel.ImeMode = ImeMode.NoControl;
        buttonCancel.InternalCaptionOffset = new Point(0, 0);
        buttonCancel.InternalImageOffset = new Point(0, 0);
        buttonCancel.Location = new Point(586, 0);
        buttonCancel.Margin = new Padding(0);
        buttonCancel.Name = "buttonCancel";
        tablePanel2.SetRow(buttonCancel, 0);
        buttonCancel.Size = new Size(93, 26);
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // headlineControl
        // 
        headlineControl.Appearance.BackColor = SystemColors.ControlDark;
        headlineControl.Appearance.Font = new Font("Segoe UI", 10F);
        headlineControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        headlineControl.Appearance.Options.UseBackColor = true;
        headlineControl.Appearance.Options.UseFont = true;
        headlineControl.Appearance.Options.UseForeColor = true;
        headlineControl.AutoScrollPositionX = 0;
        headlineControl.AutoScrollPositionY = 0;
        mainTablePanel.SetColumn(headlineControl, 0);
        headlineControl.Dock = DockStyle.Top;
        headlineControl.Location = new Point(16, 16);
        headlineControl.Margin = new Padding(0);
        headlineControl.Name = "headlineControl";
        headlineControl.NullValuePrompt = "Überschrift";
        mainTablePanel.SetRow(headlineControl, 0);
        headlineControl.Size = new Size(677, 30);
        headlineControl.TabIndex = 0;
        // 
        // optionsPanel
        // 
        optionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        mainTablePanel.SetColumn(optionsPanel, 0);
        optionsPanel.Controls.Add(myNormalTablePanel1);
        optionsPanel.Dock = DockStyle.Top;
        optionsPanel.Location = new Point(16, 539);
        optionsPanel.Name = "optionsPanel";
        mainTablePanel.SetRow(optionsPanel, 4);
        optionsPanel.Size = new Size(677, 32);
        optionsPanel.TabIndex = 2;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 138F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 138F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        myNormalTablePanel1.Controls.Add(diaShowCheckEdit);
        myNormalTablePanel1.Controls.Add(buttonMoreOptions);
        myNormalTablePanel1.Controls.Add(previewImagesDropDown);
        myNormalTablePanel1.Controls.Add(prefixTextBox);
        myNormalTablePanel1.Controls.Add(largeImagesDropDown);
        myNormalTablePanel1.Controls.Add(labelControl1);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        myNormalTablePanel1.Size = new Size(677, 32);
        myNormalTablePanel1.TabIndex = 18;
        // 
        // diaShowCheckEdit
        // 
        myNormalTablePanel1.SetColumn(diaShowCheckEdit, 0);
        diaShowCheckEdit.Dock = DockStyle.Left;
        diaShowCheckEdit.Location = new Point(0, 0);
        diaShowCheckEdit.Margin = new Padding(0, 0, 8, 0);
        diaShowCheckEdit.Name = "diaShowCheckEdit";
        diaShowCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        diaShowCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        diaShowCheckEdit.Properties.Appearance.Options.UseFont = true;
        diaShowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        diaShowCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        diaShowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        diaShowCheckEdit.Properties.AutoWidth = true;
        diaShowCheckEdit.Properties.Caption = "Slideshow";
        diaShowCheckEdit.Properties.EditValueChanged += diaShowCheckEdit_Properties_EditValueChanged;
        myNormalTablePanel1.SetRow(diaShowCheckEdit, 0);
        diaShowCheckEdit.Size = new Size(82, 32);
        diaShowCheckEdit.TabIndex = 0;
        diaShowCheckEdit.CheckedChanged += diaShowCheckEdit_CheckedChanged;
        diaShowCheckEdit.Click += diaShowCheckEdit_Click;
        // 
        // buttonMoreOptions
        // 
        buttonMoreOptions.AllowAutoWidth = true;
        buttonMoreOptions.CausesValidation = false;
        myNormalTablePanel1.SetColumn(buttonMoreOptions, 5);
        buttonMoreOptions.Dock = DockStyle.Right;
        buttonMoreOptions.EditValue = "Mehr";
        buttonMoreOptions.HoverColor = Color.Empty;
        buttonMoreOptions.Location = new Point(637, 4);
        buttonMoreOptions.Margin = new Padding(0, 4, 0, 0);
        buttonMoreOptions.Name = "buttonMoreOptions";
        buttonMoreOptions.Properties.AllowFocused = false;
        buttonMoreOptions.Properties.Appearance.BackColor = Color.Transparent;
        buttonMoreOptions.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        buttonMoreOptions.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
        buttonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
        buttonMoreOptions.Properties.Appearance.Options.UseFont = true;
        buttonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
        buttonMoreOptions.Properties.Appearance.Options.UseTextOptions = true;
        buttonMoreOptions.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        buttonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        buttonMoreOptions.Properties.ReadOnly = true;
        myNormalTablePanel1.SetRow(buttonMoreOptions, 0);
        buttonMoreOptions.Size = new Size(40, 22);
        buttonMoreOptions.TabIndex = 6;
        buttonMoreOptions.OpenLink += buttonMoreOptions_OpenLink;
        // 
        // previewImagesDropDown
        // 
        previewImagesDropDown.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        previewImagesDropDown.Appearance.Options.UseFont = true;
        myNormalTablePanel1.SetColumn(previewImagesDropDown, 1);
        previewImagesDropDown.Dock = DockStyle.Fill;
        previewImagesDropDown.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
        previewImagesDropDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        previewImagesDropDown.Location = new Point(90, 2);
        previewImagesDropDown.Margin = new Padding(0, 2, 5, 2);
        previewImagesDropDown.Name = "previewImagesDropDown";
        myNormalTablePanel1.SetRow(previewImagesDropDown, 0);
        previewImagesDropDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        previewImagesDropDown.Size = new Size(133, 28);
        previewImagesDropDown.TabIndex = 1;
        previewImagesDropDown.Text = "VORSCHAUBILDER";
        // 
        // prefixTextBox
        // 
        myNormalTablePanel1.SetColumn(prefixTextBox, 4);
        prefixTextBox.Dock = DockStyle.Top;
        prefixTextBox.Location = new Point(488, 0);
        prefixTextBox.Margin = new Padding(0, 0, 8, 0);
        prefixTextBox.Name = "prefixTextBox";
        prefixTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
        prefixTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        prefixTextBox.Properties.Appearance.Options.UseFont = true;
        prefixTextBox.Properties.Appearance.Options.UseForeColor = true;
        prefixTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        prefixTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        prefixTextBox.Properties.AutoHeight = false;
        prefixTextBox.Properties.NullValuePrompt = null;
        prefixTextBox.Properties.ShowNullValuePrompt =
            ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) |
                                                               DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused));
        myNormalTablePanel1.SetRow(prefixTextBox, 0);
        prefixTextBox.Size = new Size(121, 30);
        prefixTextBox.TabIndex = 4;
        // 
        // largeImagesDropDown
        // 
        largeImagesDropDown.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        largeImagesDropDown.Appearance.Options.UseFont = true;
        myNormalTablePanel1.SetColumn(largeImagesDropDown, 2);
        largeImagesDropDown.Dock = DockStyle.Fill;
        largeImagesDropDown.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
        largeImagesDropDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        largeImagesDropDown.Location = new Point(228, 2);
        largeImagesDropDown.Margin = new Padding(0, 2, 5, 2);
        largeImagesDropDown.Name = "largeImagesDropDown";
        myNormalTablePanel1.SetRow(largeImagesDropDown, 0);
        largeImagesDropDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
        largeImagesDropDown.Size = new Size(133, 28);
        largeImagesDropDown.TabIndex = 2;
        largeImagesDropDown.Text = "GROSSE BILDER";
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Font = new Font("Segoe UI", 10F);
        labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        labelControl1.Appearance.Options.UseFont = true;
        labelControl1.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl1, 3);
        labelControl1.IsGrayed = false;
        labelControl1.Location = new Point(372, 6);
        labelControl1.Margin = new Padding(6, 0, 7, 0);
        labelControl1.Name = "labelControl1";
        myNormalTablePanel1.SetRow(labelControl1, 0);
        labelControl1.Size = new Size(109, 17);
        labelControl1.TabIndex = 3;
        labelControl1.Text = "Dateinamen-Präfix:";
        // 
        // barManager
        // 
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonDelete2, buttonProperties, buttonShowDetails, buttonImageManagement });
        barManager.MaxItemId = 14;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new Size(709, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 665);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new Size(709, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 0);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new Size(0, 665);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(709, 0);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new Size(0, 665);
        // 
        // buttonDelete2
        // 
        buttonDelete2.Caption = "Löschen";
        buttonDelete2.Id = 1;
        buttonDelete2.Name = "buttonDelete2";
        buttonDelete2.ItemClick += buttonDelete2_ItemClick;
        // 
        // buttonProperties
        // 
        buttonProperties.Caption = "Eigenschaften";
        buttonProperties.Id = 11;
        buttonProperties.Name = "buttonProperties";
        buttonProperties.ItemClick += buttonProperties_ItemClick;
        // 
        // buttonShowDetails
        // 
        buttonShowDetails.Caption = "Details";
        buttonShowDetails.Id = 12;
        buttonShowDetails.Name = "buttonShowDetails";
        buttonShowDetails.ItemClick += buttonShowDetails_ItemClick;
        // 
        // buttonImageManagement
        // 
        buttonImageManagement.Caption = "In Bilderverwaltung anzeigen";
        buttonImageManagement.Id = 13;
        buttonImageManagement.Name = "buttonImageManagement";
        buttonImageManagement.ItemClick += buttonImageManagement_ItemClick;
        // 
        // listViewPanel
        // 
        listViewPanel.AutoSize = true;
        listViewPanel.BackColor = Color.FromArgb(210, 210, 210);
        mainTablePanel.SetColumn(listViewPanel, 0);
        listViewPanel.Controls.Add(thumbnailListView);
        listViewPanel.Dock = DockStyle.Fill;
        listViewPanel.Font = new Font("Segoe UI", 10F);
        listViewPanel.Location = new Point(16, 66);
        listViewPanel.Name = "listViewPanel";
        listViewPanel.Padding = new Padding(1);
        mainTablePanel.SetRow(listViewPanel, 2);
        listViewPanel.Size = new Size(677, 453);
        listViewPanel.TabIndex = 1;
        // 
        // thumbnailListView
        // 
        thumbnailListView.AllowColumnClick = false;
        thumbnailListView.AllowDrag = true;
        thumbnailListView.AllowDrop = true;
        thumbnailListView.BorderStyle = BorderStyle.None;
        thumbnailListView.Colors = new Manina.Windows.Forms.ImageListViewColor(resources.GetString("thumbnailListView.Colors"));
        thumbnailListView.ColumnHeaderFont = new Font("Microsoft Sans Serif", 8.25F);
        thumbnailListView.DefaultImage = ((Image)(resources.GetObject("thumbnailListView.DefaultImage")));
        thumbnailListView.Dock = DockStyle.Fill;
        thumbnailListView.EmptyRatingImage = ((Image)(resources.GetObject("thumbnailListView.EmptyRatingImage")));
        thumbnailListView.ErrorImage = ((Image)(resources.GetObject("thumbnailListView.ErrorImage")));
        thumbnailListView.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        thumbnailListView.GroupHeaderFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        thumbnailListView.IsOnHoverMenu = false;
        thumbnailListView.Location = new Point(1, 1);
        thumbnailListView.Name = "thumbnailListView";
        thumbnailListView.PersistentCacheDirectory = "";
        thumbnailListView.PersistentCacheSize = ((long)(100));
        thumbnailListView.RatingImage = ((Image)(resources.GetObject("thumbnailListView.RatingImage")));
        thumbnailListView.SelectedAssetCategory = null;
        thumbnailListView.ShellIconFallback = false;
        thumbnailListView.Size = new Size(675, 451);
        thumbnailListView.TabIndex = 0;
        thumbnailListView.ThumbnailSize = new Size(200, 150);
        thumbnailListView.ItemDoubleClick += thumbnailListView_ItemDoubleClick;
        thumbnailListView.SelectionChanged += thumbnailListView_SelectionChanged;
        thumbnailListView.DragDrop += thumbnailListView_DragDrop;
        thumbnailListView.MouseClick += listView_MouseClick;
        // 
        // contextPopupMenu
        // 
        contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                          new DevExpress.XtraBars.LinkPersistInfo(buttonProperties), new DevExpress.XtraBars.LinkPersistInfo(buttonDelete2),
                                                                                                          new DevExpress.XtraBars.LinkPersistInfo(buttonImageManagement, true), new DevExpress.XtraBars.LinkPersistInfo(buttonShowDetails, true)});
        contextPopupMenu.Manager = barManager;
        contextPopupMenu.Name = "contextPopupMenu";
        contextPopupMenu.BeforePopup += contextPopupMenu_BeforePopup;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = DockStyle.Top;
        formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
        formTopHorizontalLine.Location = new Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new Size(709, 1);
        formTopHorizontalLine.TabIndex = 6;
        // 
        // symlinkInfoControl1
        // 
        symlinkInfoControl1.BackColor = Color.White;
        symlinkInfoControl1.DidAdjustHeight = false;
        symlinkInfoControl1.Dock = DockStyle.Top;
        symlinkInfoControl1.Location = new Point(0, 1);
        symlinkInfoControl1.Name = "symlinkInfoControl1";
        symlinkInfoControl1.Size = new Size(709, 33);
        symlinkInfoControl1.TabIndex = 13;
        symlinkInfoControl1.TabStop = false;
        // 
        // mainTablePanel
        // 
        mainTablePanel.AutoSize = false;
        mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        mainTablePanel.Controls.Add(optionsPanel);
        mainTablePanel.Controls.Add(headlineControl);
        mainTablePanel.Controls.Add(listViewPanel);
        mainTablePanel.Dock = DockStyle.Fill;
        mainTablePanel.Location = new Point(0, 34);
        mainTablePanel.Name = "mainTablePanel";
        mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
        mainTablePanel.Size = new Size(709, 587);
        mainTablePanel.TabIndex = 0;
        // 
        // ImageAlbumEditForm
        // 
        AcceptButton = buttonOK;
        Appearance.BackColor = Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(709, 665);
        Controls.Add(mainTablePanel);
        Controls.Add(symlinkInfoControl1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ImageAlbumEditForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Bilderalbum";
        FormClosing += ImageAlbumEditForm_FormClosing;
        Load += ImageAlbumEditForm_Load;
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(tablePanel2)).EndInit();
        tablePanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(optionsPanel)).EndInit();
        optionsPanel.ResumeLayout(false);
        optionsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(diaShowCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(buttonMoreOptions.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(prefixTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(prefixTextBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(listViewPanel)).EndInit();
        listViewPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(contextPopupMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(mainTablePanel)).EndInit();
        mainTablePanel.ResumeLayout(false);
        mainTablePanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
