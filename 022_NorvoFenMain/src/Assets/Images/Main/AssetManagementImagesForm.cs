/*
 * Runs the image asset dialog, with an album tree on the left, an image list in the middle and a
 * preview pane on the right. The form wires the two list controls together: album selection is
 * passed to the image list, and requests raised by either control are routed back to the other.
 * DoUpdateUI sets the enabled state of the ribbon items and footer buttons from what the controls
 * report they can do. Load chooses the album to preselect through a chain of fallbacks. OK,
 * closing and the orphan check each commit the image list first.
 */
namespace NorvoFen.Main.Assets.Images.Main
{
    using DevExpress.Utils;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Zeta.VoyagerLibrary.Core.Tools;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Zeta.VoyagerLibrary.Core.Common;
    using AppHost;
    using App;
    using Tools;
    using RuntimeBusinessLogic.Webbing.Assets;
    using RuntimeBusinessLogic.Webbing.Assets.Images;
    using RuntimeBusinessLogic.Webbing.Assets.Base;
    using ExtendedControls.Core.Specialized.AssetManagementImages.ImagePreview;
    using RuntimeBase.Model;
    using System.Collections.Generic;
    using ExtendedControls.Core.Skinning.CustomForm;
    using ExtendedControls.Core.Specialized.General;
    using ExtendedControls.Core.Skinning.CustomRibbon;
    using RuntimeBusinessLogic.Webbing.Base;
    using Assets.Images.Usage;
    using ExtendedControls.Core;
    using ExtendedControls.Core.General.UIUpdating;

    /// <summary>
    /// Main File.
    /// </summary>
    public partial class AssetManagementImagesForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// The selected assets.
        /// </summary>
        private readonly WebImageAssetCollection _selectedAssets = new WebImageAssetCollection();

        /// <summary>
        /// Is ignorier beim check changed.
        /// </summary>
        private bool _ignoreCheckChanged;

        /// <summary>
        /// Album selected when OK was last clicked, or null if none was selected; Load reads it
        /// first when choosing the album to preselect.
        /// </summary>
        private WebAssetCategory _selectedAssetCategory;
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetManagementImagesForm"/> class.
        /// </summary>
        public AssetManagementImagesForm()
        {
            // Must run before the Initialize call below, because the controls are only created
            // here.
            InitializeComponent();

            // Skipped in the designer, so the image list is linked to the album tree only at
            // runtime.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.imageListView.Initialize(this.albumListView);
            }
        }

        /// <summary>
        /// Gets the image view.
        /// </summary>
        /// <value>The image view.</value>
        public ImageListControl ImageListView
        {
            get { return this.imageListView; }
        }

        /// <summary>
        /// Re-entry guard for adjustSize, so a size change raised while the preview width is being
        /// set does not run adjustSize again.
        /// </summary>
        private bool _insideResize;

        private void adjustSize()
        {
            if (!this._insideResize)
            {
                this._insideResize = true;
                // The image list is docked Fill, so its width is whatever the preview leaves free.
                // With the designer width of 267, 267 <= 408 gives the preview 367; at a list
                // width of 500 the preview gets 672.
                this.previewControl.Width = (this.imageListView.Width <= AssetManagementImagesForm.MinimalListViewControlWidth) ? AssetManagementImagesForm.MinimalPreviewControlWidth : AssetManagementImagesForm.IdealPreviewControlWidth;
                this._insideResize = false;
            }
        }

        /// <summary>
        /// Raises the size changed event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Runs after the base call, so SizeChanged handlers have already run when the preview
            // width is recalculated.
            this.adjustSize();
        }

        /// <summary>
        /// Gets a value indicating whether can check for orphaned images.
        /// </summary>
        /// <value>
        /// <c>true</c> if it can check for orphaned images, otherwise <c>false</c>.
        /// </value>
        private static bool canCheckForOrphanedImages
        { get { return true; } }

        /// <summary>
        /// Sets the selected asset.
        /// </summary>
        /// <value>The selected asset.</value>
        public WebImageAsset SelectedAsset
        {
            // Returns the first stored asset, or null when the collection is empty.
            private get { return _selectedAssets.FirstOrDefault(); }
            set
            {
                // Clearing first means assigning null or an empty asset leaves no selection. After
                // this setter the collection holds at most one asset.
                _selectedAssets.Clear();

                if (!value.IsNullOrEmpty() && null != value)
                {
                    _selectedAssets.Add(value);
                }
            }
        }

        /// <summary>
        /// Do update ui.
        /// </summary>
        /// <param name="information">The information.</param>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The whole refresh is skipped when the controller does not allow an update right now.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // The image list is usable only while an album is selected. The preview is enabled
                // only for exactly one selected image, which matches the case updatePreview can
                // show.
                this.imageListView.Enabled = (this.albumListView.SelectedItemsCount > 0);
                this.previewControl.Enabled = (this.imageListView.SelectedItemsCount == 1);

                this.buttonOK.Enabled = true;

                this.imageListView.MultiSelect = true;

                // Each ribbon and footer item takes its enabled state from the matching capability
                // of the album tree or the image list.
                this.orderByNameAscendingToolStripMenuItem.Enabled = this.imageListView.CanOrderByNameAscending;
                this.orderByNameDescendingToolStripMenuItem.Enabled = this.imageListView.CanOrderByNameDescending;
                this.importToolStripMenuItem.Enabled = this.albumListView.CanImport;
                this.checkForOrphanedImagesToolStripMenuItem.Enabled = canCheckForOrphanedImages;

                // Paste sets visibility, not enabled state, because it goes through
                // updatePasteButton.
                this.updatePasteButton();

                this.buttonAddCategory.Enabled = this.albumListView.GetCanNew();
                this.buttonNew.Enabled = this.albumListView.GetCanNew();
                this.buttonRename.Enabled = this.albumListView.GetCanRename();
                this.buttonDelete.Enabled = this.albumListView.GetCanDelete();
            }
        }

        /// <summary>
        /// Shows or hides the paste item; called from DoUpdateUI and whenever the application is
        /// activated again.
        /// </summary>
        private void updatePasteButton()
        { this.pasteFromClipboardToolStripButton.SetVisible(this.albumListView.CanPasteFromClipboard); }

        private void currentActivateApp(object sender, ActivateAppEventArgs args)
        {
            // Clipboard contents may have changed while another application was active, so paste
            // availability is checked again here.
            if (args.Activated)
            {
                this.updatePasteButton();
            }
        }

        private void albumListView_SelectedAlbumChanged(object sender, System.EventArgs e)
        {
            // The UI refresh runs before the image list is told about the new album.
            this.PerformUpdateUI();
            this.imageListView.NotifyAlbumChanged(this.albumListView.SelectedAlbum);
        }

        private void imageListView_SelectedImageChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI();
            this.updatePreview();
        }

        /// <summary>
        /// Shows the original file of the single selected image, but only if that file exists. In
        /// every other case (no selection, several images, a null asset or a missing file) the
        /// preview is reset with an empty ImagePreviewInformation.
        /// </summary>
        private void updatePreview()
        {
            var somethingSet = false;

            if (this.imageListView.SelectedItemsCount == 1)
            {
                var asset = this.imageListView.SelectedImages[0];

                if (null != asset && asset.DoesFileExist(ImageFileVersion1.Original))
                {
                    // Colour management follows the owning project's image settings. The name is
                    // left empty and details are hidden.
                    this.previewControl.Initialize
                        (new ImagePreviewInformation
                        {
                            ImageFilePath = asset.GetFilePath(ImageFileVersion1.Original),
                            Name = string.Empty,
                            ShowDetails = false,
                            UseColorManagement = asset.WebProject.SettingsImages.LoadImagesWithColorProfile
                        }
                        );

                    somethingSet = true;
                }
            }

            if (!somethingSet)
            {
                this.previewControl.Initialize(new ImagePreviewInformation());
            }
            // Refreshes the UI afterwards, so the preview's enabled state follows the current
            // selection.
            this.PerformUpdateUI();
        }

        /// <summary>
        /// Tritt ein, wenn exit die item be click.
        /// </summary>
        /// <param name="sender">Die sender.</param>
        /// <param name="e">Die e.</param>
        private void buttonExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sets the result to Cancel; FormClosing still commits the image list.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Tritt ein, wenn import tool strip menu item item ist klicken.
        /// </summary>
        /// <param name="sender">Die sender.</param>
        /// <param name="e">Die e.</param>
        private void importToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.albumListView.PerformImport();
        }

        /// <summary>
        /// Tritt ein, wenn paste from clipboard tool strip button item be click.
        /// </summary>
        /// <param name="sender">Die sender.</param>
        /// <param name="e">Die e.</param>
        private void pasteFromClipboardToolStripButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.albumListView.PerformPasteFromClipboard();
        }

        /// <summary>
        /// Tritt ein, wenn order by name ascending tool strip menu item item ist klicken.
        /// </summary>
        /// <param name="sender">Die sender.</param>
        /// <param name="e">Die e.</param>
        private void orderByNameAscendingToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.imageListView.PerformOrderByNameAscending();
        }

        /// <summary>
        /// Tritt ein, wenn order by name descending tool strip menu item item ist klicken.
        /// </summary>
        /// <param name="sender">Die sender.</param>
        /// <param name="e">Die e.</param>
        private void orderByNameDescendingToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.imageListView.PerformOrderByNameDescending();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Copies the album, or null when none is selected, and all selected images into form
            // state. After this, the SelectedAsset getter returns the first selected image.
            // buttonOK's DialogResult of OK then closes the dialog.
            this._selectedAssetCategory = (this.albumListView.SelectedItemsCount <= 0) ? null : this.albumListView.SelectedAlbum;
            this._selectedAssets.Clear();
            this._selectedAssets.AddRange(this.imageListView.SelectedImages);

            this.commit();
        }

        private void commit()
        {
            this.imageListView.Commit(false);
        }

        private void checkForOrphanedImagesToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.performCheckForOrphanedImages();
        }

        private void performCheckForOrphanedImages()
        {
            // Pending image list changes are committed before the orphan dialog opens. The grid is
            // force-reloaded after the dialog closes, because the dialog may have changed the
            // images.
            this.commit();

            using (var form = new CheckOrphanedImageAssetsForm())
            {
                form.ShowDialog(this);
                this.imageListView.ReloadGrid(force: true);
            }
        }

        private void AssetManagementImagesFormNew_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // Subscribes to application activation so the paste item can be refreshed; this is
                // registered only at runtime.
                MainHost.Instance.ActivateApp.Add(this.currentActivateApp, true);
                ProducerFormHelper.MakeSomewhatSmallerThanMainForm(this, 0.95, 0.85);
                this.ribbon.SelectedPage = this.startRibbonPage;
                this.albumListView.Initialize();

                // Chooses the album in this order: the album from the last OK, then the category
                // of SelectedAsset, then the persisted "LastSelectedFileAssetAlbumID", then the
                // first image category of the project. For example, with no stored album and a
                // SelectedAsset whose CategoryID is 7, the result is 7.
                var defaultAlbumID = 0;

                // defaultAlbumID starts at 0, so this first check always passes.
                if (defaultAlbumID == 0)
                {
                    if (!_selectedAssetCategory.IsNullOrEmpty())
                    {
                        defaultAlbumID = _selectedAssetCategory.ID;
                    }
                }

                if (defaultAlbumID == 0)
                {
                    if (!SelectedAsset.IsNullOrEmpty())
                    {
                        defaultAlbumID = SelectedAsset.CategoryID;
                    }
                }

                if (defaultAlbumID == 0)
                {
                    defaultAlbumID = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("LastSelectedFileAssetAlbumID"));
                }

                // If every earlier source gave 0 and the project has no image categories, the ID
                // stays 0.
                if (defaultAlbumID == 0)
                {
                    var categories = MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.Images);

                    if (null != categories && categories.Count > 0)
                    {
                        defaultAlbumID = categories[0].ID;
                    }
                }

                // All albums are listed, including empty ones, before the album is selected.
                this.albumListView.OnlyShowAlbumsWithImage = false;
                this.albumListView.SelectedAssetCategoryID = defaultAlbumID;

                // The image is selected after the album is set, because the image list follows the
                // album tree through SelectedAlbumChanged.
                if (!SelectedAsset.IsNullOrEmpty())
                {
                    imageListView.SelectImage(SelectedAsset.ID);
                }

                // OK is both the accept and the cancel button, so Enter and Escape both click it
                // and close with DialogResult OK.
                this.AcceptButton = this.buttonOK;
                this.CancelButton = this.buttonOK;
                // The preview and UI refresh pair runs twice in a row.
                this.updatePreview();
                this.PerformUpdateUI();
                this.updatePreview();
                this.PerformUpdateUI();
            }
        }

        private void AssetManagementImagesFormNew_Shown(object sender, EventArgs e)
        {
            // Selects the image again once the form is visible.
            if (!SelectedAsset.IsNullOrEmpty())
            {
                this.imageListView.SelectImage(SelectedAsset.ID);
            }
        }

        private void AssetManagementImagesFormNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing, including Exit and OK, commits the image list.
            this.commit();
        }

        private void imageListView_NeedPerformImport(object sender, EventArgs e)
        {
            this.albumListView.PerformImport();
        }

        private void imageListView_NeedCanImport(object sender, CancelEventArgs e)
        {
            // The image list asks before importing; setting Cancel to true stops the import when
            // the album tree cannot import.
            e.Cancel = !this.albumListView.CanImport;
        }

        private void albumListView_NeedFocusImageList(object sender, EventArgs e)
        {
            this.imageListView.Focus();
        }

        private void albumListView_NeedReloadFilesList(object sender, EventArgs e)
        {
            this.imageListView.ReloadGrid(true);
        }

        private void albumListView_NeedSelectImageInList(object sender, NeedSelectImageInListEventArgs e)
        {
            this.imageListView.SelectImage(e.ImageAssetID);
        }

        private void imageListView_NeedUpdatePreview(object sender, EventArgs e)
        {
            this.updatePreview();
        }

        /// <summary>
        /// Sets the check marks to match the image list's current mode each time the view menu
        /// opens.
        /// </summary>
        private void viewBarSubItem_Popup(object sender, EventArgs e)
        {
            try
            {
                // While this flag is set, the CheckedChanged handlers do nothing, so syncing the
                // marks does not apply a mode again.
                this._ignoreCheckChanged = true;
                this.thumbnailsBarItem.Checked = this.imageListView.IsThumbnailsMode;
                this.thumbnailsDetailsBarItem.Checked = this.imageListView.IsThumbnailsModeDetails;
                this.listBarItem.Checked = this.imageListView.IsListMode;
            }
            finally
            {
                // Reset in finally, so the handlers are not left muted if a mode query throws.
                this._ignoreCheckChanged = false;
            }
        }

        private void thumbnailsDetailsBarItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Acts only on a change made by the user, not on one made while the popup syncs its
            // check marks.
            if (!this._ignoreCheckChanged)
            {
                this.imageListView.SetThumbnailsModeDetails();
            }
        }

        private void thumbnailsBarItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (!this._ignoreCheckChanged)
            {
                this.imageListView.SetThumbnailsMode();
            }
        }

        private void listBarItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (!this._ignoreCheckChanged)
            {
                this.imageListView.SetListMode();
            }
        }

        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // The footer New button and the ribbon New Album item both call PerformNew.
            this.albumListView.PerformNew();
        }

        private void buttonRename_Click(object sender, System.EventArgs e)
        {
            this.albumListView.PerformRename();
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            this.albumListView.PerformDelete();
        }

        private void buttonAddCategory_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.albumListView.PerformNew();
        }
    }
}
