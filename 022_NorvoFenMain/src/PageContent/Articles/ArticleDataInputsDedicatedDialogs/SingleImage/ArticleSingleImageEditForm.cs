/*
 * Edits one image article in a modal dialog: the image and its preview, the description, alt text
 * and output file name stored on the image asset, and the click action, mouse-over effect and
 * click-through link stored in Article.Values under "image", "lightbox", "effect", "clickurl",
 * "clicktarget" and "clicknofollow". DoShowDialog makes sure an image exists, importing one if
 * needed, and fills both combo boxes from the article style's default lists. FillItemToControls
 * then copies article and asset data into the controls, and FillControlsToItem writes them back,
 * stores the asset and sets a summary text. Through IAdvancedArticleSettingsHolder the form hides
 * and shows rows of mainTablePanel and changes its own Height by amounts measured in
 * InitiallyCollapse, so that method has to run before Expand or Collapse. The preview images are
 * owned by the form and are replaced whenever the image changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using JetBrains.Annotations;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Tools;
using NorvoFen.Main.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage
{
    /// <summary>
    /// Visibility and height handling depend on the row order of mainTablePanel set in
    /// InitializeComponent: row 0 is firstTablePanel, row 1 is g1Panel, row 2 is g2Panel.
    /// </summary>
    [UsedImplicitly]
    public class ArticleSingleImageEditForm : ArticleEditFormBase, IAdvancedArticleSettingsHolder
    {
        /// <summary>
        /// Created in the constructor outside design mode, so it is null in the designer; it is
        /// connected to this form on Load.
        /// </summary>
        private readonly InlineAdvancedArticleSettingsController? _advancedArticleSettingsController;

        /// <summary>
        /// Row 2 of mainTablePanel is g2Panel, which holds the animation combo, file name, alt text
        /// and advanced settings; these rows are hidden by Collapse and shown by Expand.
        /// </summary>
        private readonly int[] _moreControlsRowIndices = [2];

        /// <summary>
        /// Row 1 of mainTablePanel is g1Panel, the click-through address, which is shown only while
        /// the click combo's pair value is "url".
        /// </summary>
        private readonly int[] _extraControlsRowIndices = [1];

        /// <summary>
        /// The designer bounds of pictureBox1, taken before AutoSize resizes the box to each image;
        /// previews are fitted to this size and centered horizontally within it.
        /// </summary>
        private readonly Rectangle _maxImageDimensions;

        /// <summary>
        /// While true, clickComboBox_SelectedIndexChanged ignores selection changes, so loading
        /// values does not resize the form; both fill methods save its value on entry and restore
        /// it on exit.
        /// </summary>
        private bool _duringFill;

        /// <summary>
        /// Object ID string of an image imported in DoShowDialog because the article had none;
        /// checkShowSelectFullControl writes it into Values["image"].
        /// </summary>
        private string? _assetObjectIDToSet;
        /// <summary>
        /// Owned by this form: each is disposed before being replaced in doUpdateImagePreview, and
        /// MouseEnter and MouseLeave swap them in pictureBox1.
        /// </summary>
        private Image? _normalImage;
        private Image? _hoverImage;

        /// <summary>
        /// Whether g1Panel was shown by the last selection change that was handled; an unchanged
        /// value skips the height adjustment.
        /// </summary>
        private bool _showExtra;

        /// <summary>
        /// Height of the row in _extraControlsRowIndices, measured once in InitiallyCollapse and
        /// added or subtracted when the click choice switches to or from "url".
        /// </summary>
        private int _collapsedExtraItemsHeight;
        /// <summary>
        /// Guard that makes an Expand or Collapse arriving while another one runs return without
        /// changes.
        /// </summary>
        private bool _isDuringExpandOrCollapse;
        /// <summary>
        /// Height removed by Collapse and added back by Expand; it stays 0 until InitiallyCollapse
        /// has run.
        /// </summary>
        private int _collapsedItemsHeight;

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ArticleSingleImageEditForm()
        {
            // In design mode the constructor stops after this call, so _maxImageDimensions stays
            // empty and no controller is created.
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // Must be captured before AutoSize is switched on, because afterwards the box's size
            // follows the loaded image.
            _maxImageDimensions = new Rectangle(pictureBox1.Location, pictureBox1.Size);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;

            _advancedArticleSettingsController = new InlineAdvancedArticleSettingsController();

            // The handler only writes the new position to the trace output.
            LocationChanged += ArticleSingleImageEditForm_LocationChanged;
        }

        #endregion




        #region Implementierung IAdvancedArticleSettingsHolder

        /// <summary>
        /// Explicit implementations that hand this form's article, area info, options footer button
        /// and the RSS check box and more-link editor of advancedArticleSettingsControl to the
        /// holder interface.
        /// </summary>
        WebArticle IAdvancedArticleSettingsHolder.Article => Article;

        NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton IAdvancedArticleSettingsHolder.ButtonShowHideMore => buttonOptions;

        ArticleEditFormBase IAdvancedArticleSettingsHolder.Form => this;

        PageTemplateAreaInfo IAdvancedArticleSettingsHolder.AreaInfo => AreaInfo;

        NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit IAdvancedArticleSettingsHolder.RssCheckEdit => advancedArticleSettingsControl.RssCheckEdit;

        NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit IAdvancedArticleSettingsHolder.MoreLinkEdit => advancedArticleSettingsControl.MoreLinkEdit;

        /// <summary>
        /// These four helpers only set Visible on the listed rows; the callers adjust Height
        /// themselves by the heights measured in InitiallyCollapse.
        /// </summary>
        private void hideMoreControls()
        {
            _moreControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = false;
            });
        }

        private void hideExtraControls()
        {
            _extraControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = false;
            });
        }

        private void showMoreControls()
        {
            _moreControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = true;
            });
        }

        private void showExtraControls()
        {
            _extraControlsRowIndices.ForEach(i =>
            {
                mainTablePanel.Rows[i].Visible = true;
            });
        }

        void IAdvancedArticleSettingsHolder.InitiallyCollapse(bool hasRssCheckEdit)
        {
            // Both sums are taken while every row is still visible, before any hide call below, so
            // they hold the heights that collapsing removes.
            _collapsedItemsHeight = _moreControlsRowIndices.Sum(i =>
                mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            _collapsedExtraItemsHeight = _extraControlsRowIndices.Sum(i =>
                mainTablePanel.GetTablePanelApproxRealRowHeight(i));

            // A symlink info control that is initialized and wants to be hidden adds its own
            // height to the collapse amount, so Collapse and Expand also remove and restore that
            // space.
            if (symlinkInfoControl1.IsInitialized)
            {
                if (symlinkInfoControl1.WantHide)
                {
                    this._collapsedItemsHeight += symlinkInfoControl1.Height;
                }
            }

            if (!hasRssCheckEdit)
            {
                advancedArticleSettingsControl.HideRssCheckEdit();
            }

            hideMoreControls();
            // For example, if row 2 measures 207 pixels and the symlink control adds 33, the form
            // becomes 240 pixels shorter.
            Height -= _collapsedItemsHeight;

            // Compared case-insensitively, so "URL" and "url" both show the click-through row.
            bool wantShowExtra = clickComboBox.ReadSelectedPairValue().EqualsNoCase("url");

            if (wantShowExtra) // Beim Onlineitem ist das immer der Fall, auf andere Layouts übertragen!
            {
                showExtraControls();
            }
            else
            {
                hideExtraControls();
                Height -= _collapsedExtraItemsHeight;
            }
        }

        /// <summary>
        /// Expand does not check whether the rows are already visible, so callers must alternate it
        /// with Collapse or Height drifts by _collapsedItemsHeight on each extra call.
        /// </summary>
        void IAdvancedArticleSettingsHolder.Expand()
        {
            if (_isDuringExpandOrCollapse)
            {
                return;
            }

            _isDuringExpandOrCollapse = true;

            showMoreControls();
            Height += _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

        void IAdvancedArticleSettingsHolder.Collapse()
        {
            if (_isDuringExpandOrCollapse)
            {
                return;
            }

            _isDuringExpandOrCollapse = true;

            hideMoreControls();
            Height -= _collapsedItemsHeight;

            _isDuringExpandOrCollapse = false;
        }

        /// <summary>
        /// Runs the advanced dialog modally on the UI thread and returns an already completed task;
        /// any result other than OK is reported as Cancel, and only OK refreshes the UI.
        /// </summary>
        Task<DialogResult> IAdvancedArticleSettingsHolder.ShowMoreDialog()
        {
            using var form = new ArticleEditFormAdvanced();

            form.Initialize(Article);

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                PerformUpdateUI();
                return Task.FromResult(DialogResult.OK);
            }

            return Task.FromResult(DialogResult.Cancel);
        }

        #endregion

        public override DialogResult DoShowDialog(IWin32Window? owner)
        {
            // The image is looked up only for a non-empty object ID; an empty ID and an ID with no
            // matching asset both lead to the quick import below.
            string? objectId = Article?.Values.GetValue<string?>("image");
            WebImageAsset? imageAsset = string.IsNullOrEmpty(objectId) ? null : Article?.WebProject?.AssetManager.GetImageAssetByObjectID(objectId);
            if (string.IsNullOrEmpty(objectId) || imageAsset is null)
            {
                WebImageAsset? quicklyImportImageAsset = AssetManagementImagesUIHelper.QuickImportImageNew(
                    true, null);
                // If the user imports nothing, the dialog is never shown and Cancel is returned to
                // the caller.
                if (quicklyImportImageAsset.IsNullOrEmpty())
                {
                    return DialogResult.Cancel;
                }

                if (quicklyImportImageAsset is { })
                {
                    // The ID is only remembered here; it reaches Article.Values later, when
                    // FillItemToControls runs checkShowSelectFullControl.
                    _assetObjectIDToSet = WebHelper.BuildObjectIDString(quicklyImportImageAsset.ObjectID, ObjectType.Image);
                }
            }
            // Lists are filled before the base class shows the dialog; InitiallyFillLists fills
            // them again, and because doInitiallyFillLists clears the items first, no duplicates
            // appear.
            doInitiallyFillLists();
            return base.DoShowDialog(owner);
        }

        /// <summary>
        /// Both overrides return false for this form, whose height is changed directly by
        /// InitiallyCollapse, Expand, Collapse and the click combo handler.
        /// </summary>
        protected override bool CanChangeDialogSizeByCode => false;

        protected internal override bool CanSaveRestoreWindowInformation => false;

        /// <summary>
        /// Basisdatensatz.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override WebArticle Article
        {
            // The getter is protected; in design mode the setter drops the value, so the base
            // property is not set by the designer.
            protected get => base.Article;

            set
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                base.Article = value;
            }
        }

        /// <summary>
        /// Projektordner.
        /// </summary>
        private WebProjectFolder? ProjectFolder => Article?.Page?.ProjectFolder;

        /// <summary>
        /// Runs the base list filling first, then refills this form's own combo boxes.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            doInitiallyFillLists();
        }

        /// <summary>
        /// Without an article style, clickComboBox ends up empty while mouseOverComboBox keeps
        /// whatever items it had, since only the first combo is cleared outside the style check.
        /// </summary>
        private void doInitiallyFillLists()
        {
            WebArticleStyle? articleStyle = (WebArticleStyle?)Article?.ArticleStyle;
            bool wasDuringFill = _duringFill;

            clickComboBox.Properties.Items.Clear();
            clickComboBox.SelectedText = null;
            clickComboBox.SelectedItem = null;
            clickComboBox.SelectedIndex = -1;

            if (articleStyle is not null)
            {
                // Each tuple becomes one combo item; the selected pair value is what
                // ReadSelectedPairValue returns and what FillControlsToItem stores under
                // "lightbox".
                IEnumerable<Tuple<string, string>> lightBoxList = StyleDefaultHelper.GetDefaultList(
                    (IArticleStyleLike?)articleStyle, "_lightbox_values");
                foreach (Tuple<string, string> item in lightBoxList)
                {
                    clickComboBox.Properties.Items.Add(item);
                }

                // Liste füllen
                mouseOverComboBox.Properties.Items.Clear();
                mouseOverComboBox.SelectedText = null;
                mouseOverComboBox.SelectedItem = null;
                mouseOverComboBox.SelectedIndex = -1;

                // Liste füllen
                IEnumerable<Tuple<string, string>> animationList = StyleDefaultHelper.GetDefaultList(
                    (IArticleStyleLike?)articleStyle, "_effect_values");
                foreach (Tuple<string, string> animation in animationList)
                {
                    mouseOverComboBox.Properties.Items.Add(animation);
                }
            }

            _duringFill = wasDuringFill;
        }

        #region EventHandler

        /// <summary>
        /// buttonOK carries DialogResult.OK, which would close the form as soon as the click
        /// finishes; resetting it to None keeps the form open while DoHandleButtonOKClick runs with
        /// the original result. An exception leaving an async void handler would be raised on the
        /// UI context, so it is reported to MainHost instead.
        /// </summary>
        private async void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                DialogResult oldDialogResult = DialogResult;
                DialogResult = DialogResult.None;
                await DoHandleButtonOKClick(oldDialogResult);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// The base fill runs first, then the image, combo and link values are loaded.
        /// </summary>
        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            await checkShowSelectFullControl();
        }

        /// <summary>
        /// With no pending import, the preview and fields come from the article's existing image;
        /// otherwise the imported ID is written into the article first.
        /// </summary>
        private async Task checkShowSelectFullControl()
        {
            if (string.IsNullOrEmpty(_assetObjectIDToSet))
            {
                string? existingObjectId = Article?.Values.GetValue<string?>("image");
                updateImagePreview();
                await doFillItemToControls(existingObjectId);
            }
            else
            {
                if (Article is { })
                {
                    // Writing the value before updateImagePreview matters, because the preview
                    // reads the image ID from Values["image"], not from _assetObjectIDToSet.
                    Article.Values["image"] = WebHelper.IntelligentBuildObjectIDString(
                        _assetObjectIDToSet, ObjectType.Image);
                }

                // The unconverted ID is passed on to the asset lookup in doFillItemToControls.
                string valueToSet = _assetObjectIDToSet;
                updateImagePreview();
                await doFillItemToControls(valueToSet);
            }
        }

        /// <summary>
        /// When no asset matches imageOid, the file name, description and alt text fields keep
        /// their previous contents; the combo and link values below are loaded in every case.
        /// </summary>
        private async Task doFillItemToControls([CanBeNull] string? imageOid)
        {
            if (Article?.WebProject?.AssetManager.GetImageAssetByObjectID(imageOid) is { } imageAsset)
            {
                WebProjectFolder? projectFolder = ProjectFolder;
                outputFileNameTextBox.Text = imageAsset.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.FullContent)
                                             ?? string.Empty;
                await this.descriptionTextBox.SetControlValueAsync(imageAsset.GetDynamicDescription(projectFolder));
                altTextTextBox.Text = imageAsset.GetDynamicAltText(projectFolder) ?? string.Empty;
            }

            bool wasDuringFill = _duringFill;
            
            WebArticleStyle? articleStyle = (WebArticleStyle?)Article?.ArticleStyle;
            
            // GetValueOrDefault receives the article style, so a value missing on the article is
            // taken from the style instead.
            string? propertyValue = Article?.Values.GetValueOrDefault("lightbox", articleStyle);
            clickComboBox.SelectByPairValue(propertyValue);

            propertyValue = Article?.Values.GetValueOrDefault("effect", articleStyle);
            mouseOverComboBox.SelectByPairValue(propertyValue);

            // The stored "clicknofollow" value is turned into a bool by ConvertHelper.ToBoolean;
            // HasNoLinkButton is set on every call.
            this.clickThroughUrlControl.Initialize(new UrlEnterInformation()
            {
                Url = Article?.Values.GetValueOrDefault("clickurl", articleStyle),
                Target = Article?.Values.GetValueOrDefault("clicktarget", articleStyle),
                NoFollow = ConvertHelper.ToBoolean(Article?.Values.GetValueOrDefault("clicknofollow", articleStyle)),
                HasNoLinkButton = true
            });

            _duringFill = wasDuringFill;
        }

        /// <summary>
        /// Asset fields are written only when Values["image"] resolves to an asset, and description
        /// and alt text additionally need a project folder; every text is trimmed before saving.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            string? oldImageId = Article?.Values.GetValue<string?>("image");
            WebImageAsset? imageAsset = Article?.WebProject?.AssetManager.GetImageAssetByObjectID(oldImageId);
            if (imageAsset is not null)
            {
                imageAsset.SetContentCopyAndWorkingCopyOutputFileNames(outputFileNameTextBox.Text.Trim(), false);

                WebProjectFolder? projectFolder = ProjectFolder;
                if (projectFolder is not null)
                {
                    imageAsset.SetDynamicDescription(projectFolder, (await this.descriptionTextBox.GetControlValueAsync()).Trim());
                    imageAsset.SetDynamicAltText(projectFolder, altTextTextBox.Text.Trim());
                }
            }

            if (Article is { })
            {
                Article.Values["lightbox"] = clickComboBox.ReadSelectedPairValue();
                Article.Values["effect"] = mouseOverComboBox.ReadSelectedPairValue();
            }

            // Im Moment hardcoded!!!
            UrlEnterResult enteredUrl = this.clickThroughUrlControl.GetResult();

            if (Article is { })
            {
                Article.Values["clickurl"] = enteredUrl.Url;
                Article.Values["clicktarget"] = enteredUrl.Target;
                Article.Values["clicknofollow"] = enteredUrl.NoFollow;
            }

            // The asset is stored after all its fields are set; with no asset the call is skipped.
            imageAsset?.Store();

            // The summary is written under the field name given by the FullImageWithName editor
            // type; a missing name becomes an empty string key.
            string? formatString = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.FullImageWithName).FormatStringFieldName ?? string.Empty;

            if (imageAsset is null)
            {
                if (Article is { })
                {
                    Article.Values[formatString] = Resources.SR_NoImage;
                }
            }
            else
            {
                // The HTML description is reduced to plain text; if that is empty,
                // SR_ImageWithName is filled in with the image's visual output file name instead.
                string? info = ProducerHtmlHelper.ConvertHtmlToPlainText(imageAsset.GetDynamicDescription(Article?.Page?.ProjectFolder));
                if (string.IsNullOrEmpty(info))
                {
                    info = string.Format(Resources.SR_ImageWithName, imageAsset.GetVisualOutputFileName(ImageFileVersion3.FullContent));
                }

                if (Article is { })
                {
                    Article.Values[formatString] = info;
                }
            }
        }

        /// <summary>
        /// An empty image ID hides the preview; otherwise the asset's thumbnail is passed on, and a
        /// missing asset or image hides it as well.
        /// </summary>
        private void updateImagePreview()
        {
            string? oldImageId = Article?.Values.GetValue<string?>("image");
            if (string.IsNullOrEmpty(oldImageId))
            {
                hidePictureBox();
                return;
            }

            WebImageAsset? imageAsset = Article?.WebProject.AssetManager.GetImageAssetByObjectID(oldImageId);
            doUpdateImagePreview(imageAsset?.GetImage(ImageFileVersion1.Thumbnail));
        }

        /// <summary>
        /// The border image is fitted to the designer box size, and the hover image is drawn on top
        /// of it with the ClickToChange overlay; a null normal image gives the hover drawing a 1 by
        /// 1 size.
        /// </summary>
        private void doUpdateImagePreview([CanBeNull] Image? image)
        {
            if (image is null)
            {
                hidePictureBox();
                return;
            }

            // ReSharper disable twice PossibleNullReferenceException
            _normalImage.SafeDispose();
            _normalImage = ImageDrawer.AddBorderWithMaxImageDimensions(
                image, _maxImageDimensions.Size, MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile);

            // ReSharper disable PossibleNullReferenceException
            _hoverImage.SafeDispose();
            _hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(
                _normalImage, _normalImage?.Size ?? new Size(1, 1), Resources.ClickToChange);

            pictureBox1.Image = _normalImage;
            pictureBox1.Visible = true;

            // Aus MyRightsizeControlHelper kopiert:
            // Platzierung des Bildes zentriert in den MaximalDimensions:

            // Wir können so platzieren, da wir den Bildbereich mit einer Tabelle hinterlegt haben,
            // die die Standard-Marginatbestände haben.
            pictureBox1.Top = _maxImageDimensions.Top;
            // Centers horizontally in the original bounds, for example Left 0, width 186 and an
            // image 120 wide give Left = 0 + (186 - 120) / 2 = 33.
            pictureBox1.Left = _maxImageDimensions.Left + (_maxImageDimensions.Width - pictureBox1.Width) / 2;
        }

        /// <summary>
        /// Only the box is cleared and hidden; _normalImage and _hoverImage stay alive until the
        /// next preview replaces them.
        /// </summary>
        private void hidePictureBox()
        {
            pictureBox1.Image = null;
            pictureBox1.Visible = false;
        }

        #endregion

        /// <summary>
        /// The controller is null in design mode, hence the conditional call; PerformUpdateUI then
        /// sets the initial enabled state of the popup items.
        /// </summary>
        private void PageItemSingleImageEditForm_Load(object sender, EventArgs e)
        {
            _advancedArticleSettingsController?.Connect(this);
            PerformUpdateUI();
        }

        /// <summary>
        /// Uses the same quick import as DoShowDialog; on success the new ID is written into the
        /// article before the preview is refreshed, and a cancelled import leaves everything
        /// unchanged.
        /// </summary>
        private async void buttonImportImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                WebImageAsset? importedImageAsset = AssetManagementImagesUIHelper.QuickImportImageNew(true, null);
                if (importedImageAsset is { } && !importedImageAsset.IsNullOrEmpty())
                {
                    // Feld gegebenenfalls anlegen.
                    if (Article is { })
                    {
                        Article.Values["image"] = WebHelper.IntelligentBuildObjectIDString(
                            importedImageAsset.ObjectID, ObjectType.Image);
                    }

                    updateImagePreview();
                    await doFillItemToControls(importedImageAsset.ObjectID);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// The popup opens at the cursor; its BeforePopup handler refreshes buttonEditImage's
        /// enabled state first.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            imagePopupMenu.ShowPopup(MousePosition);
        }

        /// <summary>
        /// A successful edit refreshes only the preview; the file name, description and alt text
        /// fields are left as they are.
        /// </summary>
        private void buttonEditImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            string? oldImageId = Article?.Values.GetValue<string?>("image");
            WebImageAsset? imageAsset = Article?.WebProject?.AssetManager.GetImageAssetByObjectID(oldImageId);

            if (AssetManagementImagesUIEditingController.EditImage(imageAsset))
            {
                updateImagePreview();
            }
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.Image = _hoverImage;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Image = _normalImage;
        }

        /// <summary>
        /// The current control values are written into the article and asset before the image
        /// management form opens, so it sees the edits. The form is opened from the idle queue
        /// after this handler returns, and once it closes a second queued step refreshes the
        /// preview and fields from the same asset.
        /// </summary>
        private async void buttonImageManagement_ItemClick(object sender, ItemClickEventArgs e)
        {
            await FillControlsToItem();

            string? oldImageId = Article?.Values.GetValue<string?>("image");
            WebImageAsset? imageAsset = Article?.WebProject?.AssetManager.GetImageAssetByObjectID(oldImageId);

            MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", () =>
            {
                using var form = new AssetManagementImagesForm()
                {
                    SelectedAsset = imageAsset
                };
                form.ShowDialog(this);
                MainHost.Instance.IdleQueueProcessor.AddAsync("Nach Bild in Bilderverwaltung anzeigen.", 
                    async () =>
                    {
                        updateImagePreview();
                        await doFillItemToControls(imageAsset?.ObjectID);
                    });
            });
        }

        /// <summary>
        /// Editing is enabled only when the article's image resolves to an asset that is not an SVG
        /// image.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation? information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                string? oldImageId = Article?.Values.GetValue<string?>("image");
                WebImageAsset? imageAsset = Article?.WebProject?.AssetManager.GetImageAssetByObjectID(oldImageId);
                buttonEditImage.Enabled = imageAsset is not null && !imageAsset.IsSvgImage;
            }
        }

        /// <summary>
        /// Refreshes the menu items just before the popup appears.
        /// </summary>
        private void imagePopupMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PerformUpdateUI();
        }

        private void clickComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Die Auswahl beim Laden soll die Höhe nicht beeinflussen! Hier ist noch nicht alles geladen. Daher wird _duringFill geprüft.
            if (_duringFill)
            {
                return;
            }

            // Same "url" test as in InitiallyCollapse; for example, if the g1 row measured 64
            // pixels, choosing "url" makes the form 64 pixels taller, and choosing anything else
            // makes it 64 pixels shorter again.
            bool wantShowExtra = clickComboBox.ReadSelectedPairValue().EqualsNoCase("url");

            if (_showExtra == wantShowExtra)
            {
                return;
            }

            _showExtra = wantShowExtra;

            if (wantShowExtra) // Beim Onlineitem ist das immer der Fall, auf andere Layouts übertragen!
            {
                showExtraControls();
                this.Height += _collapsedExtraItemsHeight;
            }
            else
            {
                hideExtraControls();
                this.Height -= _collapsedExtraItemsHeight;
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Disposes the designer component container, which owns imagePopupMenu and barManager,
        /// before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Designer generiert

        /// <summary>
        /// Builds the layout: the footer with OK, Cancel and options buttons, the image popup menu,
        /// and the three mainTablePanel rows whose indices the row index arrays depend on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ArticleSingleImageEditForm));
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImportImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImageManagement = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.contentPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.firstTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.descriptionTextBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor();
            this.clickComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.pictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox();
            this.g1Panel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            this.g1TablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.clickThroughUrlControl = new SimpleUrlEnterUserControl();
            this.clickThroughLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.g2Panel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            this.g2TablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.advancedArticleSettingsControl = new NorvoFen.Main.PageContent.Articles.Core.AdvancedArticleSettingsUserControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.mouseOverComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.altTextTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.outputFileNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.altTextLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.outputFileNameLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.symlinkInfoControl1 = new NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstTablePanel)).BeginInit();
            this.firstTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clickComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g1Panel)).BeginInit();
            this.g1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g1TablePanel)).BeginInit();
            this.g1TablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g2Panel)).BeginInit();
            this.g2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g2TablePanel)).BeginInit();
            this.g2TablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mouseOverComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.altTextTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.altTextTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 576);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(604, 44);
            this.formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.buttonOptions);
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Controls.Add(this.buttonOK);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(574, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
            this.buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.Location = new System.Drawing.Point(0, 0);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.tablePanel2.SetRow(this.buttonOptions, 0);
            this.buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOptions.Size = new System.Drawing.Size(26, 26);
            this.buttonOptions.TabIndex = 2;
            this.buttonOptions.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonCancel, 3);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(481, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(383, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // imagePopupMenu
            // 
            this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImageManagement)});
            this.imagePopupMenu.Manager = this.barManager;
            this.imagePopupMenu.Name = "imagePopupMenu";
            this.imagePopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.imagePopupMenu_BeforePopup);
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.Caption = "Bearbeiten";
            this.buttonEditImage.Id = 7;
            this.buttonEditImage.Name = "buttonEditImage";
            this.buttonEditImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditImage_ItemClick);
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Caption = "Anderes Bild";
            this.buttonImportImage.Id = 5;
            this.buttonImportImage.Name = "buttonImportImage";
            this.buttonImportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportImage_ItemClick);
            // 
            // buttonImageManagement
            // 
            this.buttonImageManagement.Caption = "In Bilderverwaltung anzeigen";
            this.buttonImageManagement.Id = 8;
            this.buttonImageManagement.Name = "buttonImageManagement";
            this.buttonImageManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImageManagement_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonImportImage,
            this.buttonEditImage,
            this.buttonImageManagement});
            this.barManager.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(604, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 620);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(604, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 620);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(604, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 620);
            // 
            // contentPanel
            // 
            this.contentPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.contentPanel.Appearance.Options.UseBackColor = true;
            this.contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contentPanel.Controls.Add(this.mainTablePanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 34);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(16);
            this.contentPanel.Size = new System.Drawing.Size(604, 542);
            this.contentPanel.TabIndex = 1;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.firstTablePanel);
            this.mainTablePanel.Controls.Add(this.g1Panel);
            this.mainTablePanel.Controls.Add(this.g2Panel);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(16, 16);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.mainTablePanel.Size = new System.Drawing.Size(572, 510);
            this.mainTablePanel.TabIndex = 49;
            // 
            // firstTablePanel
            // 
            this.firstTablePanel.AutoSize = true;
            this.mainTablePanel.SetColumn(this.firstTablePanel, 0);
            this.firstTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 200F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.firstTablePanel.Controls.Add(this.myLabelControl1);
            this.firstTablePanel.Controls.Add(this.descriptionTextBox);
            this.firstTablePanel.Controls.Add(this.clickComboBox);
            this.firstTablePanel.Controls.Add(this.myLabelControl2);
            this.firstTablePanel.Controls.Add(this.pictureBox1);
            this.firstTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstTablePanel.Location = new System.Drawing.Point(0, 0);
            this.firstTablePanel.Name = "firstTablePanel";
            this.mainTablePanel.SetRow(this.firstTablePanel, 0);
            this.firstTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.firstTablePanel.Size = new System.Drawing.Size(572, 239);
            this.firstTablePanel.TabIndex = 0;
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.firstTablePanel.SetColumn(this.myLabelControl1, 1);
            this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(200, 0);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.firstTablePanel.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(372, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Bildbeschreibung:";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.ArticleID = 0;
            this.firstTablePanel.SetColumn(this.descriptionTextBox, 1);
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.FieldDefinition = null;
            this.descriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionTextBox.FontsChanged = false;
            this.descriptionTextBox.IsFormMainWindow = false;
            this.descriptionTextBox.IsModified = false;
            this.descriptionTextBox.Location = new System.Drawing.Point(200, 20);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.descriptionTextBox.MinimalEditor = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.firstTablePanel.SetRow(this.descriptionTextBox, 1);
            this.descriptionTextBox.Size = new System.Drawing.Size(372, 155);
            this.descriptionTextBox.TabIndex = 1;
            // 
            // clickComboBox
            // 
            this.firstTablePanel.SetColumn(this.clickComboBox, 1);
            this.clickComboBox.DisplayMember = null;
            this.clickComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickComboBox.EditValue = "";
            this.clickComboBox.Location = new System.Drawing.Point(200, 209);
            this.clickComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.clickComboBox.MaxWidth = 0;
            this.clickComboBox.MinWidth = 0;
            this.clickComboBox.Name = "clickComboBox";
            this.clickComboBox.Properties.AllowFocused = false;
            this.clickComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.clickComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.clickComboBox.Properties.Appearance.Options.UseFont = true;
            this.clickComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.clickComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.clickComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.clickComboBox.Properties.AutoHeight = false;
            this.clickComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clickComboBox.Properties.DropDownRows = 20;
            this.clickComboBox.Properties.NullValuePrompt = null;
            this.clickComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.clickComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.firstTablePanel.SetRow(this.clickComboBox, 3);
            this.clickComboBox.Size = new System.Drawing.Size(372, 30);
            this.clickComboBox.TabIndex = 3;
            this.clickComboBox.SelectedIndexChanged += new System.EventHandler(this.clickComboBox_SelectedIndexChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.firstTablePanel.SetColumn(this.myLabelControl2, 1);
            this.myLabelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(200, 189);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.myLabelControl2.Name = "myLabelControl2";
            this.firstTablePanel.SetRow(this.myLabelControl2, 2);
            this.myLabelControl2.Size = new System.Drawing.Size(372, 17);
            this.myLabelControl2.TabIndex = 2;
            this.myLabelControl2.Tag = "";
            this.myLabelControl2.Text = "Bei Klick auf Bild:";
            // 
            // pictureBox1
            // 
            this.firstTablePanel.SetColumn(this.pictureBox1, 0);
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0, 0, 14, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.firstTablePanel.SetRow(this.pictureBox1, 0);
            this.firstTablePanel.SetRowSpan(this.pictureBox1, 4);
            this.pictureBox1.Size = new System.Drawing.Size(186, 190);
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // g1Panel
            // 
            this.g1Panel.AutoSize = true;
            this.g1Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.g1Panel.BackColor = System.Drawing.Color.Transparent;
            this.mainTablePanel.SetColumn(this.g1Panel, 0);
            this.g1Panel.Controls.Add(this.g1TablePanel);
            this.g1Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.g1Panel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.g1Panel.Location = new System.Drawing.Point(200, 239);
            this.g1Panel.Margin = new System.Windows.Forms.Padding(200, 0, 0, 0);
            this.g1Panel.Name = "g1Panel";
            this.mainTablePanel.SetRow(this.g1Panel, 1);
            this.g1Panel.Size = new System.Drawing.Size(372, 64);
            this.g1Panel.TabIndex = 4;
            this.g1Panel.Tag = "g1";
            // 
            // g1TablePanel
            // 
            this.g1TablePanel.AutoSize = true;
            this.g1TablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.g1TablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.g1TablePanel.Controls.Add(this.clickThroughUrlControl);
            this.g1TablePanel.Controls.Add(this.clickThroughLabel);
            this.g1TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.g1TablePanel.Location = new System.Drawing.Point(0, 0);
            this.g1TablePanel.Name = "g1TablePanel";
            this.g1TablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.g1TablePanel.Size = new System.Drawing.Size(372, 64);
            this.g1TablePanel.TabIndex = 0;
            // 
            // clickThroughUrlControl
            // 
            this.clickThroughUrlControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.clickThroughUrlControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.clickThroughUrlControl.Appearance.Options.UseBackColor = true;
            this.clickThroughUrlControl.Appearance.Options.UseFont = true;
            this.clickThroughUrlControl.Appearance.Options.UseForeColor = true;
            this.clickThroughUrlControl.AutoScrollPositionX = 0;
            this.clickThroughUrlControl.AutoScrollPositionY = 0;
            this.clickThroughUrlControl.AutoSize = true;
            this.g1TablePanel.SetColumn(this.clickThroughUrlControl, 0);
            this.clickThroughUrlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickThroughUrlControl.IsModified = false;
            this.clickThroughUrlControl.Location = new System.Drawing.Point(0, 34);
            this.clickThroughUrlControl.Margin = new System.Windows.Forms.Padding(0);
            this.clickThroughUrlControl.Name = "clickThroughUrlControl";
            this.clickThroughUrlControl.NullValuePrompt = "Klick zum URL auswählen";
            this.g1TablePanel.SetRow(this.clickThroughUrlControl, 1);
            this.clickThroughUrlControl.Size = new System.Drawing.Size(372, 30);
            this.clickThroughUrlControl.TabIndex = 1;
            this.clickThroughUrlControl.Tag = "";
            // 
            // clickThroughLabel
            // 
            this.clickThroughLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.clickThroughLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.clickThroughLabel.Appearance.Options.UseFont = true;
            this.clickThroughLabel.Appearance.Options.UseForeColor = true;
            this.g1TablePanel.SetColumn(this.clickThroughLabel, 0);
            this.clickThroughLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.clickThroughLabel.IsGrayed = false;
            this.clickThroughLabel.Location = new System.Drawing.Point(0, 14);
            this.clickThroughLabel.Margin = new System.Windows.Forms.Padding(0, 14, 0, 3);
            this.clickThroughLabel.Name = "clickThroughLabel";
            this.g1TablePanel.SetRow(this.clickThroughLabel, 0);
            this.clickThroughLabel.Size = new System.Drawing.Size(372, 17);
            this.clickThroughLabel.TabIndex = 0;
            this.clickThroughLabel.Tag = "";
            this.clickThroughLabel.Text = "Klick-Adresse:";
            // 
            // g2Panel
            // 
            this.g2Panel.AutoSize = true;
            this.g2Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.g2Panel.BackColor = System.Drawing.Color.Transparent;
            this.mainTablePanel.SetColumn(this.g2Panel, 0);
            this.g2Panel.Controls.Add(this.g2TablePanel);
            this.g2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.g2Panel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.g2Panel.Location = new System.Drawing.Point(0, 303);
            this.g2Panel.Name = "g2Panel";
            this.mainTablePanel.SetRow(this.g2Panel, 2);
            this.g2Panel.Size = new System.Drawing.Size(572, 207);
            this.g2Panel.TabIndex = 5;
            this.g2Panel.Tag = "g2";
            // 
            // g2TablePanel
            // 
            this.g2TablePanel.AutoSize = true;
            this.g2TablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.g2TablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 200F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.g2TablePanel.Controls.Add(this.advancedArticleSettingsControl);
            this.g2TablePanel.Controls.Add(this.myLabelControl3);
            this.g2TablePanel.Controls.Add(this.mouseOverComboBox);
            this.g2TablePanel.Controls.Add(this.altTextTextBox);
            this.g2TablePanel.Controls.Add(this.outputFileNameTextBox);
            this.g2TablePanel.Controls.Add(this.altTextLabel);
            this.g2TablePanel.Controls.Add(this.outputFileNameLabel);
            this.g2TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.g2TablePanel.Location = new System.Drawing.Point(0, 0);
            this.g2TablePanel.Name = "g2TablePanel";
            this.g2TablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.g2TablePanel.Size = new System.Drawing.Size(572, 207);
            this.g2TablePanel.TabIndex = 0;
            // 
            // advancedArticleSettingsControl
            // 
            this.advancedArticleSettingsControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.advancedArticleSettingsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.advancedArticleSettingsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
            this.advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            this.advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            this.advancedArticleSettingsControl.AutoScrollPositionX = 0;
            this.advancedArticleSettingsControl.AutoScrollPositionY = 0;
            this.g2TablePanel.SetColumn(this.advancedArticleSettingsControl, 0);
            this.g2TablePanel.SetColumnSpan(this.advancedArticleSettingsControl, 3);
            this.advancedArticleSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedArticleSettingsControl.Location = new System.Drawing.Point(0, 185);
            this.advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            this.g2TablePanel.SetRow(this.advancedArticleSettingsControl, 6);
            this.advancedArticleSettingsControl.Size = new System.Drawing.Size(572, 22);
            this.advancedArticleSettingsControl.TabIndex = 6;
            this.advancedArticleSettingsControl.Tag = "";
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.g2TablePanel.SetColumn(this.myLabelControl3, 1);
            this.myLabelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(200, 14);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 14, 0, 3);
            this.myLabelControl3.Name = "myLabelControl3";
            this.g2TablePanel.SetRow(this.myLabelControl3, 0);
            this.myLabelControl3.Size = new System.Drawing.Size(372, 17);
            this.myLabelControl3.TabIndex = 0;
            this.myLabelControl3.Tag = "";
            this.myLabelControl3.Text = "Animation:";
            // 
            // mouseOverComboBox
            // 
            this.g2TablePanel.SetColumn(this.mouseOverComboBox, 1);
            this.mouseOverComboBox.DisplayMember = null;
            this.mouseOverComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.mouseOverComboBox.EditValue = "";
            this.mouseOverComboBox.Location = new System.Drawing.Point(200, 34);
            this.mouseOverComboBox.MaxWidth = 0;
            this.mouseOverComboBox.MinWidth = 0;
            this.mouseOverComboBox.Name = "mouseOverComboBox";
            this.mouseOverComboBox.Properties.AllowFocused = false;
            this.mouseOverComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mouseOverComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.mouseOverComboBox.Properties.Appearance.Options.UseFont = true;
            this.mouseOverComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.mouseOverComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.mouseOverComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.mouseOverComboBox.Properties.AutoHeight = false;
            this.mouseOverComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mouseOverComboBox.Properties.DropDownRows = 20;
            this.mouseOverComboBox.Properties.NullValuePrompt = null;
            this.mouseOverComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.mouseOverComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.g2TablePanel.SetRow(this.mouseOverComboBox, 1);
            this.mouseOverComboBox.Size = new System.Drawing.Size(372, 30);
            this.mouseOverComboBox.TabIndex = 1;
            // 
            // altTextTextBox
            // 
            this.g2TablePanel.SetColumn(this.altTextTextBox, 1);
            this.altTextTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.altTextTextBox.EditValue = "";
            this.altTextTextBox.Location = new System.Drawing.Point(200, 148);
            this.altTextTextBox.Name = "altTextTextBox";
            this.altTextTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.altTextTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.altTextTextBox.Properties.Appearance.Options.UseFont = true;
            this.altTextTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.altTextTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.altTextTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.altTextTextBox.Properties.AutoHeight = false;
            this.altTextTextBox.Properties.NullValuePrompt = null;
            this.altTextTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.g2TablePanel.SetRow(this.altTextTextBox, 5);
            this.altTextTextBox.Size = new System.Drawing.Size(372, 30);
            this.altTextTextBox.TabIndex = 5;
            this.altTextTextBox.Tag = "";
            // 
            // outputFileNameTextBox
            // 
            this.g2TablePanel.SetColumn(this.outputFileNameTextBox, 1);
            this.outputFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.outputFileNameTextBox.EditValue = "";
            this.outputFileNameTextBox.Location = new System.Drawing.Point(200, 91);
            this.outputFileNameTextBox.Name = "outputFileNameTextBox";
            this.outputFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.outputFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.outputFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.outputFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.outputFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.outputFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.outputFileNameTextBox.Properties.AutoHeight = false;
            this.outputFileNameTextBox.Properties.NullValuePrompt = null;
            this.outputFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.g2TablePanel.SetRow(this.outputFileNameTextBox, 3);
            this.outputFileNameTextBox.Size = new System.Drawing.Size(372, 30);
            this.outputFileNameTextBox.TabIndex = 3;
            this.outputFileNameTextBox.Tag = "";
            // 
            // altTextLabel
            // 
            this.altTextLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.altTextLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.altTextLabel.Appearance.Options.UseFont = true;
            this.altTextLabel.Appearance.Options.UseForeColor = true;
            this.g2TablePanel.SetColumn(this.altTextLabel, 1);
            this.altTextLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.altTextLabel.IsGrayed = false;
            this.altTextLabel.Location = new System.Drawing.Point(200, 128);
            this.altTextLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.altTextLabel.Name = "altTextLabel";
            this.g2TablePanel.SetRow(this.altTextLabel, 4);
            this.altTextLabel.Size = new System.Drawing.Size(372, 17);
            this.altTextLabel.TabIndex = 4;
            this.altTextLabel.Tag = "";
            this.altTextLabel.Text = "Alt-Text:";
            // 
            // outputFileNameLabel
            // 
            this.outputFileNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.outputFileNameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.outputFileNameLabel.Appearance.Options.UseFont = true;
            this.outputFileNameLabel.Appearance.Options.UseForeColor = true;
            this.g2TablePanel.SetColumn(this.outputFileNameLabel, 1);
            this.outputFileNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.outputFileNameLabel.IsGrayed = false;
            this.outputFileNameLabel.Location = new System.Drawing.Point(200, 71);
            this.outputFileNameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.outputFileNameLabel.Name = "outputFileNameLabel";
            this.g2TablePanel.SetRow(this.outputFileNameLabel, 2);
            this.outputFileNameLabel.Size = new System.Drawing.Size(372, 17);
            this.outputFileNameLabel.TabIndex = 2;
            this.outputFileNameLabel.Tag = "";
            this.outputFileNameLabel.Text = "Dateiname:";
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(604, 1);
            this.formTopHorizontalLine.TabIndex = 0;
            // 
            // symlinkInfoControl1
            // 
            this.symlinkInfoControl1.BackColor = System.Drawing.Color.White;
            this.symlinkInfoControl1.DidAdjustHeight = false;
            this.symlinkInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.symlinkInfoControl1.Location = new System.Drawing.Point(0, 1);
            this.symlinkInfoControl1.Name = "symlinkInfoControl1";
            this.symlinkInfoControl1.Size = new System.Drawing.Size(604, 33);
            this.symlinkInfoControl1.TabIndex = 13;
            this.symlinkInfoControl1.TabStop = false;
            // 
            // ArticleSingleImageEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(604, 620);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.symlinkInfoControl1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArticleSingleImageEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bild";
            this.Load += new System.EventHandler(this.PageItemSingleImageEditForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstTablePanel)).EndInit();
            this.firstTablePanel.ResumeLayout(false);
            this.firstTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clickComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g1Panel)).EndInit();
            this.g1Panel.ResumeLayout(false);
            this.g1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g1TablePanel)).EndInit();
            this.g1TablePanel.ResumeLayout(false);
            this.g1TablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g2Panel)).EndInit();
            this.g2Panel.ResumeLayout(false);
            this.g2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.g2TablePanel)).EndInit();
            this.g2TablePanel.ResumeLayout(false);
            this.g2TablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mouseOverComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.altTextTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.altTextTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputFileNameTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container for the designer components, created in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer? components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl contentPanel;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.BrowserBasedHtmlEditor descriptionTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit outputFileNameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl outputFileNameLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu imagePopupMenu;
        private SimpleUrlEnterUserControl clickThroughUrlControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl clickThroughLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox pictureBox1;
        private DevExpress.XtraBars.BarButtonItem buttonImportImage;
        private NorvoFen.Main.PageContent.Articles.Core.AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton buttonOptions;
        private DevExpress.XtraBars.BarButtonItem buttonEditImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit altTextTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl altTextLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl g2Panel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl g1Panel;
        private DevExpress.XtraBars.BarButtonItem buttonImageManagement;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit clickComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit mouseOverComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.Main.PageContent.Symlink.SymlinkInfoControl symlinkInfoControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel g2TablePanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel g1TablePanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel firstTablePanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;

        #endregion

        /// <summary>
        /// Writes each new form position to the trace output, tagged "[ASIEF]".
        /// </summary>
        private void ArticleSingleImageEditForm_LocationChanged(object? sender, EventArgs e)
        {
            System.Diagnostics.Trace.TraceInformation(
                $"[ASIEF] Left: {this.Location.X}, top: {this.Location.Y}.");
        }
    }
}
