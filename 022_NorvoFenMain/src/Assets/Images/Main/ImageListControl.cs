/*
 * Shows the image assets of one album as a thumbnail list and routes each context-menu, hover-menu
 * and right-click command to a Perform method that acts on the selected items. Most commands read
 * the WebImageAsset held in each item's Tag, run inside an edit access-control scope, change and
 * store the asset, then refresh the list item and raise NeedUpdatePreview so a host can redraw.
 * DoUpdateUI recomputes which bar buttons are enabled or visible from the Can properties, and runs
 * on selection changes and just before the popup opens. Commit gathers assets marked Changed and
 * stores them through gow, either at once or on the thread pool. The view mode (thumbnails,
 * thumbnails with details, list) is handed to ImageListViewViewInfoController and restored when
 * the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Assets.Images.Edit;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Assets.Images.Usage;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewing;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;
using DevExpress.XtraBars;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.CommonInterfaces;
using ZetaAsync;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.AppHost;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

namespace NorvoFen.Main.Assets.Images.Main
{
    public partial class ImageListControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Created only outside design mode, so every use goes through ?. and falls back to false
        /// or to doing nothing while it is null.
        /// </summary>
        private readonly ImageListViewViewInfoController _viewInfoController;
        /// <summary>
        /// Set only by Initialize; while it is null, null?.ItemsCount &gt; 1 evaluates to false,
        /// which keeps move and copy to album hidden.
        /// </summary>
        private AlbumTreeControl _albumList;
        /// <summary>
        /// True only while viewBarSubItem_Popup writes the check marks; the Set...Mode methods
        /// ignore calls while it is set.
        /// </summary>
        private bool _ignoreCheckChanged;
        /// <summary>
        /// The album shown before the last NotifyAlbumChanged call; ReloadGrid compares its ID with
        /// the current album's ID to skip reloads that would show the same album again.
        /// </summary>
        private WebAssetCategory _previousSelectedAssetCategory;

        public ImageListControl()
        {
            // The designer layout must exist before the runtime settings below, because they write
            // to thumbnailListView.
            InitializeComponent();

            // In design mode the runtime list settings and the view controller are skipped, and
            // _viewInfoController stays null.
            if (!DesignModeHelper.IsDesignMode)
            {
                thumbnailListView.RetryOnError = true;
                // Grouping is turned off here at runtime instead of in the designer.
                thumbnailListView.GroupOrder = Manina.Windows.Forms.SortOrder.None;
                thumbnailListView.GroupColumn = -1;
                // The list's NeedCommit request leads to a non-waiting Commit, so changed assets
                // are stored on the thread pool.
                thumbnailListView.NeedCommit += thumbnailListView_NeedCommit;

                // Writes through to the list's WantHoverMenuIcon; the same flag also gates the
                // right-click popup in thumbnailListView_MouseClick.
                CanShowEditContextMenu = true;

                // The controller gets both the list and this control, and later switches between
                // the three view modes and restores the saved one.
                _viewInfoController = new ImageListViewViewInfoController(thumbnailListView, this);
            }
        }

        #region public properties

        /// <summary>
        /// These three attributes hide the property from the property grid and IntelliSense and
        /// keep the designer from writing it into InitializeComponent; the same set is used on the
        /// public properties below.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AssetSelectionMode SelectionMode { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedItemsCount
        {
            // Read live from the list on each access, so every Can property reflects the selection
            // at the moment it is asked.
            get { return thumbnailListView.SelectedItems.Count; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemsCount
        {
            get { return thumbnailListView.Items.Count; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MultiSelect
        {
            // Passed straight through to the list; there is no local copy of the setting.
            get { return thumbnailListView.MultiSelect; }

            set { thumbnailListView.MultiSelect = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CoreImageAssetListControl UnderlyingListView
        {
            // Exposes the inner list so callers can reach members this control does not wrap.
            get { return thumbnailListView; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanEditImage
        {
            get
            {
                // With exactly one item selected, AreNonSvgImagesSelected is true only when that
                // one file is not SVG, so editing is never offered for a single SVG.
                return (SelectedItemsCount == 1) && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanProperties
        {
            get
            {
                // Unlike editing, properties are offered for SVG images too; only the count must
                // be exactly one.
                return (SelectedItemsCount == 1);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanOpenExternally
        {
            get
            {
                return (SelectedItemsCount == 1) && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanOrderByNameAscending
        {
            get
            {
                // Sorting needs at least two items; with zero or one there is nothing to reorder.
                return (ItemsCount > 1);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanOrderByNameDescending
        {
            get
            {
                return (ItemsCount > 1);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDelete
        {
            get
            {
                // Any non-empty selection can be deleted, SVG or not; protection rules are applied
                // later by ImageAssetDeleteController.
                return SelectedItemsCount > 0;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanMoveToOtherAlbum
        {
            get
            {
                // A second album must exist to move into; e.g. an album tree with a single album
                // gives ItemsCount 1 and the button is hidden.
                return SelectedItemsCount > 0 && _albumList?.ItemsCount > 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopyToOtherAlbum
        {
            get
            {
                return SelectedItemsCount > 0 && _albumList?.ItemsCount > 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanResize
        {
            get
            {
                // Resizing applies to one non-SVG image only, the same rule as editing.
                return (SelectedItemsCount == 1) && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanExport
        {
            get
            {
                // Enabled for any selection, but PerformExport works only on the non-SVG items of
                // it and does nothing when all selected items are SVG.
                return SelectedItemsCount > 0;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanReimportFromSameLocation
        {
            get
            {
                // Reimport is allowed for any selection, including SVG files.
                return SelectedItemsCount > 0;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanReimportFromOtherLocation
        {
            get
            {
                return SelectedItemsCount > 0;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopyImageFilePath
        {
            get
            {
                // File path and object ID copying take the first selected item, so they are
                // limited to a selection of one.
                return SelectedItemsCount == 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopyImageObjectID
        {
            get
            {
                return SelectedItemsCount == 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopyImageToClipboard
        {
            get
            {
                // Putting an image on the clipboard needs a raster image, hence the non-SVG rule
                // on a single selection.
                return (SelectedItemsCount == 1) && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanShowReferences
        {
            get
            {
                return SelectedItemsCount == 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanRotateClockwise
        {
            get
            {
                // Enabled when at least one selected item is not SVG; the rotate methods then skip
                // the SVG ones. E.g. three selected with one SVG: enabled, and two are rotated.
                return SelectedItemsCount > 0 && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanRotateAntiClockwise
        {
            get
            {
                return SelectedItemsCount > 0 && AreNonSvgImagesSelected;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AreNonSvgImagesSelected
        {
            get
            {
                // Builds the filtered list on every read, since selectedNonSvgItems is computed.
                return selectedNonSvgItems.Any();
            }
        }

        /// <summary>
        /// Selected items whose FileName SvgHelper.IsSvgImage does not recognise as SVG,
        /// materialised into a new list on each read.
        /// </summary>
        IList<Manina.Windows.Forms.ImageListViewItem> selectedNonSvgItems
        {
            get
            {
                return thumbnailListView.SelectedItems.Where(i => !Zeta.VoyagerLibrary.Core.Tools.Imaging.SvgHelper.IsSvgImage(i.FileName)).ToList();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset[] SelectedImages
        {
            get
            {
                // Each Tag is cast to WebImageAsset; a Tag of another type makes the cast throw,
                // and a null Tag yields a null entry.
                return thumbnailListView.SelectedItems.Select(delegate(Manina.Windows.Forms.ImageListViewItem selectedItem) { return (WebImageAsset)(selectedItem.Tag); }).ToArray();
            }
        }

        public bool IsThumbnailsModeDetails
        {
            get
            {
                // False when no controller exists, as in design mode; the same holds for the two
                // mode properties below.
                return _viewInfoController?.IsMode(ViewInfoMode.ThumbnailsDetails) ?? false;
            }
        }

        public bool IsThumbnailsMode
        {
            get
            {
                return _viewInfoController?.IsMode(ViewInfoMode.Thumbnails) ?? false;
            }
        }

        public bool IsListMode
        {
            get
            {
                return _viewInfoController?.IsMode(ViewInfoMode.List) ?? false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanShowEditContextMenu
        {
            get
            {
                // No field of its own: the value lives in the list's WantHoverMenuIcon, which the
                // right-click handler also reads.
                return thumbnailListView.WantHoverMenuIcon;
            }

            set
            {
                thumbnailListView.WantHoverMenuIcon = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowReorder
        {
            // Passed through to the list's AllowItemReorder; drops end in
            // thumbnailListView_DragDrop, which stores the order positions.
            get { return thumbnailListView.AllowItemReorder; }
            set { thumbnailListView.AllowItemReorder = value; }
        }
        #endregion

        #region Event Handler

        private void thumbnailListView_NeedCommit(object sender, EventArgs e)
        {
            // Does not wait, so the list can ask for a commit without blocking the UI thread.
            Commit(wait: false);
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Whether this pass runs is decided against UuiController; when it declines, no button
            // state changes.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Copying the event to a local keeps the null check and the call on the same
                // delegate.
                var needCanImport = NeedCanImport;
                // With no subscriber import stays disabled. With subscribers, the args start with
                // Cancel false and any handler setting Cancel to true disables the button.
                if (needCanImport == null)
                {
                    buttonImport.Enabled = false;
                }
                else
                {
                    var args = new CancelEventArgs(false);
                    needCanImport(this, args);
                    buttonImport.Enabled = !args.Cancel;
                }

                buttonImageProperties.Enabled = CanProperties;
                buttonResizeImage.Enabled = CanResize;
                buttonEditImage.Enabled = CanEditImage;
                buttonOpenExternally.Enabled = CanOpenExternally;
                buttonShowReferences.Enabled = CanShowReferences;
                buttonDelete.Enabled = CanDelete;
                // Move and copy to album are shown or hidden rather than enabled or disabled, so
                // with fewer than two albums they drop out of the menu.
                buttonMoveToAlbum.SetVisible(CanMoveToOtherAlbum);
                buttonCopyToAlbum.SetVisible(CanCopyToOtherAlbum);
                buttonReimportFromSameLocation.Enabled = CanReimportFromSameLocation;
                buttonReimportFromOtherLocation.Enabled = CanReimportFromOtherLocation;
                buttonExport.Enabled = CanExport;

                buttonRotateClockwise90.Enabled = CanRotateClockwise;
                buttonRotateAntiClockwise90.Enabled = CanRotateAntiClockwise;

                buttonCopyImage.Enabled = CanCopyImageToClipboard;
                buttonCopyFilePath.Enabled = CanCopyImageFilePath;
                buttonCopyObjectID.Enabled = CanCopyImageObjectID;
            }
        }

        /// <summary>
        /// Raised from the selection-change handler after the buttons have been updated.
        /// </summary>
        public event EventHandler SelectedImageChanged;

        #region Methods

        /// <summary>
        /// Edits a copy of the first selected asset in a dialog and writes it back only on OK, so
        /// Cancel leaves the original untouched. SelectedItems[0] needs a selection; the button is
        /// enabled only when CanProperties holds. A Tag that is not a WebImageAsset does nothing.
        /// </summary>
        public void PerformProperties()
        {
            var selectedItem = thumbnailListView.SelectedItems[0];
            var asset = selectedItem.Tag as WebImageAsset;
            if (asset != null)
            {
                // The edit access check is a disposable scope that stays open through the dialog
                // and the store.
                using (AppHost.MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
                {
                    // The dialog works on beforeAsset, a fresh asset filled by CopyFrom, so
                    // changes reach the real asset only through the CopyFrom after OK.
                    var beforeAsset = new WebImageAsset(AppHost.MainHost.Instance.Project);
                    beforeAsset.CopyFrom(asset);

                    using (var form = new EditImagePropertiesForm())
                    {
                        form.ImageAsset = beforeAsset;
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            asset.CopyFrom(beforeAsset);
                            // Changed is set before Store and Unchanged after, so a later Commit
                            // does not store this asset a second time.
                            asset.CommitState = CommitState.Changed;
                            asset.Store();
                            asset.CommitState = CommitState.Unchanged;

                            // Only the list item's display is refreshed here; the album is not
                            // reloaded.
                            CoreImageAssetListControl.UpdateImageAssetToListViewSimple(selectedItem, asset);

                            PerformUpdateUI();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick an album, starting at the current one or -1 when none is shown, and
        /// assigns every selected asset to it. Picking the album already shown does nothing.
        /// </summary>
        public void PerformMoveToOtherAlbum()
        {
            var selectedCategory = thumbnailListView.SelectedAssetCategory;
            using (var dlg = new AssetCategorySelectForm())
            {
                dlg.Initialize(selectedCategory?.ID ?? -1);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var moveToCategoryID = dlg.SelectedCategoryID;
                    // With no current album any choice counts as new; e.g. current ID 5 and chosen
                    // 5 gives false, chosen 7 gives true.
                    var isNewCategory = (selectedCategory == null || moveToCategoryID != selectedCategory.ID);
                    if (isNewCategory)
                    {
                        // Pending changes are stored synchronously before CategoryID is changed
                        // and the grid is reloaded.
                        Commit(wait: true);

                        // The assets are gathered into a list before the loop, because the reload
                        // at the end replaces the list's items.
                        var images = thumbnailListView.SelectedItems.Select(item => (WebImageAsset)item.Tag).ToList();
                        foreach (var image in images)
                        {
                            using (AppHost.MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, image))
                            {
                                image.CategoryID = moveToCategoryID;
                                image.Store();
                            }
                        }

                        // Forced because the shown album is the same as before, so without force
                        // ReloadGrid could skip and the moved images would stay visible.
                        ReloadGrid(true);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new asset in the chosen album for each selected one through
        /// WebImageAssetImportController.Copy with importToRepository true; the originals stay in
        /// their album. Unlike moving, choosing the current album still copies.
        /// </summary>
        public void PerformCopyToOtherAlbum()
        {
            var selectedCategory = thumbnailListView.SelectedAssetCategory;
            using (var dlg = new AssetCategorySelectForm())
            {
                dlg.Initialize(selectedCategory?.ID ?? -1);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Called without wait, so already changed assets are stored on the thread pool
                    // while the copies are made.
                    Commit();

                    foreach (var item in thumbnailListView.SelectedItems)
                    {
                        var asset = (WebImageAsset)item.Tag;

                        using (AppHost.MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
                        {
                            var newAsset = new WebImageAsset(AppHost.MainHost.Instance.Project);
                            WebImageAssetImportController.Copy(StoreInformation.All, newAsset, asset, dlg.SelectedCategoryID, importToRepository: true);
                        }
                    }

                    // The grid is reloaded only when the copies landed in the album on screen, the
                    // only case where new items appear in it.
                    if (selectedCategory != null && dlg.SelectedCategoryID == selectedCategory.ID)
                    {
                        ReloadGrid(true);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the selected assets to ImageAssetDeleteController.Delete, which returns a result
        /// and, through out parameters, the counts of protected assets and assets to be deleted.
        /// </summary>
        void PerformDelete()
        {
            var selectedItems = thumbnailListView.SelectedItems;
            if (selectedItems.Count > 0)
            {
                var images = getSelectedImageAssets();
                int numProtected;
                int numToBeDeleted;
                var result = ImageAssetDeleteController.Delete(this, images, new DeleteIgnoreInformation(), out numProtected, out numToBeDeleted);

                var numToBeDeletedEffectively = numToBeDeleted;
                var deletionWasSuccessful = (result == ImageAssetDeleteController.DeleteResult.Success);

                // Items are removed and the album reloaded only when deletion succeeded and at
                // least one asset was to be deleted; success with a count of zero leaves the list
                // as it is.
                if (deletionWasSuccessful && numToBeDeletedEffectively > 0)
                {
                    // ToList takes a snapshot of the selection before items are removed from the
                    // list.
                    selectedItems.ToList().ForEach(item => { thumbnailListView.Items.Remove(item); });

                    thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
                    PerformUpdateUI();
                }

                // The notice about protected assets is given on every success, also when nothing
                // was removed, and receives both counts.
                if (deletionWasSuccessful)
                {
                    NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum.ImageAlbumEditForm.CheckNotifyProtectedUndeletable(this, numProtected, numToBeDeleted);
                }
            }
        }

        /// <summary>
        /// Wraps the selected Tags in a WebImageAssetCollection, the type the delete controller
        /// takes.
        /// </summary>
        private WebImageAssetCollection getSelectedImageAssets()
        {
            var images = new WebImageAssetCollection();
            images.AddRange(thumbnailListView.SelectedItems.Select(item => (WebImageAsset)item.Tag));
            return images;
        }

        /// <summary>
        /// Both order commands go through OrderByNameInCode, which rewrites stored order positions.
        /// </summary>
        public void PerformOrderByNameAscending()
        {
            OrderByNameInCode(ascending: true);
        }

        public void PerformOrderByNameDescending()
        {
            OrderByNameInCode(ascending: false);
        }

        /// <summary>
        /// Rotates the non-SVG items of the selection one by one; an item's display is refreshed
        /// only when RotateImage returns true.
        /// </summary>
        void PerformRotateClockwise()
        {
            foreach (var item in selectedNonSvgItems)
            {
                var image = (WebImageAsset)item.Tag;
                // Marking the asset Changed before rotation lets a later Commit pick it up.
                image.CommitState = CommitState.Changed;

                var editParameters = new ImageAssetEditParameters { Clockwise = true };
                var resultScale = AssetManagementImagesUIEditingController.RotateImage(image, editParameters);
                if (resultScale)
                {
                    CoreImageAssetListControl.UpdateImageAssetToListViewSimple(item, image);
                    item.Update();
                }

            }

            // After the loop the list is repainted once, the host is asked to redraw its preview,
            // and the button states are recomputed.
            thumbnailListView.Refresh();
            notifyNeedUpdatePreview();
            PerformUpdateUI();
        }

        /// <summary>
        /// Same steps as PerformRotateClockwise, with Clockwise false.
        /// </summary>
        void PerformRotateAnticlockwise()
        {
            foreach (var item in selectedNonSvgItems)
            {
                var image = (WebImageAsset)item.Tag;
                image.CommitState = CommitState.Changed;

                var editParameters = new ImageAssetEditParameters { Clockwise = false };
                var resultScale = AssetManagementImagesUIEditingController.RotateImage(image, editParameters);
                if (resultScale)
                {
                    CoreImageAssetListControl.UpdateImageAssetToListViewSimple(item, image);
                    item.Update();
                }

            }

            thumbnailListView.Refresh();
            notifyNeedUpdatePreview();
            PerformUpdateUI();
        }

        /// <summary>
        /// Stores every list asset in state Changed through gow. With wait true the store is done
        /// before returning; otherwise it is queued to ThreadPoolManager and the method returns at
        /// once. With no changed assets nothing is stored or queued.
        /// </summary>
        public void Commit(bool wait = false)
        {
            // The list is built on the calling thread, so the queued work sees only the assets
            // that were Changed at the time of the call; null items, null Tags and other states
            // are filtered out.
            var objectsToCommit = 
                thumbnailListView.Items
                    .Where(item => (item != null))
                    .Select(item => (WebAsset)item.Tag)
                    .Where(obj => obj != null && obj.CommitState == CommitState.Changed)
                    .ToList();

            if (objectsToCommit.Count > 0)
            {
                if (wait)
                {
                    gow(objectsToCommit);
                }
                else
                {
                    // The returned work item is not kept, so callers cannot wait for this store.
                    var workItem = ThreadPoolManager.Instance.QueueWorkItem("Commiting changes in image list control.", delegate(ThreadQueueWorkItemCallbackParameters parameters)
                                                                                                                       {
                                                                                                                           gow(objectsToCommit);
                                                                                                                       });
                }
            }
        }

        /// <summary>
        /// Puts the Large version of the first selected image on the clipboard; when GetImage
        /// returns null the clipboard is left as it was.
        /// </summary>
        void PerformCopyImageToClipboard()
        {
            var asset = (WebImageAsset)thumbnailListView.SelectedItems[0].Tag;
            if (asset != null)
            {
                // WaitCursor is a disposable scope that covers the control region until the using
                // block ends.
                using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this, WaitCursorOption.CoverRegion))
                {
                    var image = asset.GetImage(ImageFileVersion1.Large);
                    if (image != null)
                    {
                        System.Windows.Forms.Clipboard.SetImage(image);
                    }
                }
            }
        }

        void PerformCopyImageFilePath()
        {
            var asset = (WebImageAsset)thumbnailListView.SelectedItems[0].Tag;
            if (asset != null)
            {
                using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this, WaitCursorOption.CoverRegion))
                {
                    // A null path becomes an empty string before SetText.
                    var filePath = asset.GetFilePath(ImageFileVersion1.Large) ?? string.Empty;
                    System.Windows.Forms.Clipboard.SetText(filePath);
                }
            }
        }

        void PerformCopyImageObjectID()
        {
            var asset = (WebImageAsset)thumbnailListView.SelectedItems[0].Tag;
            if (asset != null)
            {
                using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this, WaitCursorOption.CoverRegion))
                {
                    var oid = "oid://image/" + asset.ObjectID;
                    System.Windows.Forms.Clipboard.SetText(oid);
                }
            }
        }

        void PerformShowReferences()
        {
            // Guards the selection count itself instead of relying only on the button state.
            if (thumbnailListView.SelectedItems.Count == 1)
            {
                var asset = (WebImageAsset)thumbnailListView.SelectedItems[0].Tag;

                using (var dlg = new ShowImageAssetUsageForm())
                {
                    dlg.Initialize(asset);
                    var result = dlg.ShowDialog(this);
                    // Only a Yes result with a nonzero PageID navigates; any other result just
                    // closes the usage dialog.
                    if (result == DialogResult.Yes && dlg.PageID != 0)
                    {
                        // The hosting form is cancelled and closed before navigating to the page
                        // and article chosen in the dialog; a control with no form throws here.
                        var form = FindForm();
                        if (form == null)
                            throw new ArgumentNullException();

                        form.DialogResult = DialogResult.Cancel;
                        form.Close();

                        MainTreeGotoController.Goto(new PageContent.UI.ColumnView.GotoSelectInfo() { PageID = dlg.PageID, ID = dlg.ArticleID, Type = AreaNodeType.Article });
                    }
                }
            }
        }

        void PerformOpenExternally()
        {
            var asset = (WebImageAsset)thumbnailListView.SelectedItems[0].Tag;
            if (asset != null)
            {
                // Hands the Large file path to the shell, so the file opens in whatever program is
                // registered for it.
                AppHost.MainHost.Instance.ShellExecute(asset.GetFilePath(ImageFileVersion1.Large));
            }
        }

        /// <summary>
        /// Copies the files of the selected non-SVG items to a folder the user picks, remembered
        /// under LastImageExportFolderPath for the next export; My Documents is the first default.
        /// </summary>
        void PerformExport()
        {
            var selectedItems = selectedNonSvgItems;
            if (selectedItems.Count > 0)
            {
                var initialFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                using (var dlg = new FolderBrowserDialog { SelectedPath = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("LastImageExportFolderPath", initialFolderPath) as string ?? string.Empty, ShowNewFolderButton = false, Description = Resources.SelectFolderToExportTo })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue("LastImageExportFolderPath", dlg.SelectedPath);

                        var dstFolderPath = new DirectoryInfo(dlg.SelectedPath);
                        // Each pair holds the target name, taken from the item Text or from
                        // FileName when Text is empty, and the source FileName.
                        var filePaths = 
                            selectedItems
                                .Select(item => new MyTuple<string, string>(string.IsNullOrEmpty(item.Text) ? item.FileName : item.Text, item.FileName)).ToList();
                        // Declared outside the worker so that after it runs it holds the last
                        // target written, which is then shown in Explorer.
                        FileInfo dstFilePath = null;

                        var parameters = new BackgroundWorkerLongProgressGuiParameters();
                        parameters.Worker = delegate { foreach (var tuple in filePaths)
                                                       {
                                                           var (dstName, srcFilePath) = tuple;

                                                           // The target is the name part of the display name
                                                           // plus the source file's extension; e.g. Text
                                                           // Beach.jpeg with source x.png gives Beach.png.
                                                           dstFilePath = dstFolderPath.CombineFile(ZspPathHelper.GetNameWithoutExtension(dstName) + ZspPathHelper.GetExtension(srcFilePath));
                                                           // An existing target is not overwritten under its
                                                           // own name: a hex ticks suffix is added, e.g.
                                                           // Beach-<hex>.png.
                                                           if (dstFilePath != null && dstFilePath.Exists)
                                                           {
                                                               dstFilePath = dstFolderPath.CombineFile(ZspPathHelper.GetNameWithoutExtension(dstName) + "-" + DateTime.Now.Ticks.ToString("X") + ZspPathHelper.GetExtension(srcFilePath));
                                                           }

                                                           if (dstFilePath != null)
                                                           {
                                                               // Overwrite is allowed for the rare case where the
                                                               // suffixed name exists too.
                                                               File.Copy(srcFilePath, dstFilePath.FullName, true);
                                                           }
                                                       }
                                            
                                                       // The copying runs synchronously inside the
                                                       // delegate, which then returns a completed task.
                                                       return Task.CompletedTask;
                                                     };

                        parameters.Text = Resources.ImageListControl_PerformExport_Exporting;
                        parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.ByFunctionCallback;

                        // The using body is empty: the progress GUI does its work between
                        // construction and disposal, and dstFilePath is read only after both.
                        using (new BackgroundWorkerLongProgressGui(parameters))
                        {
                        }

                        // Explorer opens with the last copied file selected, only when that file
                        // exists.
                        if (dstFilePath != null && dstFilePath.SafeExists())
                        {
                            MainHost.Instance.OpenExplorerAndSelectFile(dstFilePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each selected asset, reimports from the stored Original file when it exists, and
        /// otherwise asks the user for a replacement file, so a missing original can still be
        /// replaced.
        /// </summary>
        void PerformReimportFromSameLocation()
        {
            if (thumbnailListView.SelectedItems.Count > 0)
            {
                using (new WaitCursor(this))
                {
                    var countSuccessful = 0;
                    var countFailed = 0;
                    var modifiedItems = new List<Manina.Windows.Forms.ImageListViewItem>();
                    foreach (var item in thumbnailListView.SelectedItems)
                    {
                        var asset = (WebImageAsset)item.Tag;
                        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
                        {
                            if (asset.DoesFileExist(ImageFileVersion1.Original))
                            {
                                // A null path becomes an empty string before the FileInfo is
                                // built; this branch runs only after DoesFileExist reported the
                                // file.
                                WebImageAssetImportController.ReImport(StoreInformation.All, asset, new FileInfo(asset.GetFilePath(ImageFileVersion1.Original) ?? string.Empty));
                                asset.Store();
                                modifiedItems.Add(item);
                                ++countSuccessful;
                            }
                            else
                            {
                                // The file dialog starts at the missing original's path, allows
                                // one file and does not import it as a new asset; SVG is allowed
                                // only when the project layout configuration says so, and false
                                // when project or layout is null.
                                var result = AssetManagementImagesUIHelper.BrowseForFiles(new GenericImageSelectionParameters
                                {
                                    InitialFilePath = asset.GetFilePath(ImageFileVersion1.Original),
                                    AutoImportAsNewAssets = false,
                                    MultiSelect = false,
                                    AllowSvg = (MainHost.Instance.Project?.GetLayout()?.Configuration.AllowSvg) ?? false
                                });
                                // A null or empty result, or a chosen file that does not exist,
                                // counts as a failure for this asset.
                                var selectedFilePath = (result != null && result.Length > 0) ? result[0].SelectedFilePath : null;

                                if (selectedFilePath != null && result != null && result.Length > 0 && selectedFilePath.Exists)
                                {
                                    WebImageAssetImportController.ReImport(StoreInformation.All, asset, result[0].SelectedFilePath);
                                    asset.Store();
                                    modifiedItems.Add(item);
                                    ++countSuccessful;
                                }
                                else
                                {
                                    ++countFailed;
                                }
                            }
                        }
                    }

                    // The summary appears only when at least one asset failed; e.g. four selected,
                    // three reimported and one cancelled shows 3 and 1.
                    if (countFailed > 0)
                    {
                        using (var dlg = new ReImportResultForm())
                        {
                            dlg.Initialize(countSuccessful, countFailed);
                            dlg.ShowDialog(this);
                        }
                    }

                    // List items are refreshed after the loop and only for assets that were
                    // reimported.
                    foreach (var item in modifiedItems)
                    {
                        var asset = (WebImageAsset)item.Tag;
                        CoreImageAssetListControl.UpdateImageAssetToListViewSimple(item, asset);
                        item.Update();
                    }

                    thumbnailListView.Refresh();
                    notifyNeedUpdatePreview();
                }
            }
        }

        /// <summary>
        /// Same flow as PerformReimportFromSameLocation, but always asks the user for a file, even
        /// when the original still exists; a cancelled dialog counts as a failure.
        /// </summary>
        void PerformReimportFromOtherLocation()
        {
            if (thumbnailListView.SelectedItems.Count > 0)
            {
                using (new WaitCursor(this))
                {
                    var countSuccessful = 0;
                    var countFailed = 0;
                    var modifiedItems = new List<Manina.Windows.Forms.ImageListViewItem>();
                    foreach (var item in thumbnailListView.SelectedItems)
                    {
                        var asset = (WebImageAsset)item.Tag;
                        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
                        {
                            var result = AssetManagementImagesUIHelper.BrowseForFiles(new GenericImageSelectionParameters
                            {
                                InitialFilePath = asset.GetFilePath(ImageFileVersion1.Original),
                                MultiSelect = false,
                                AutoImportAsNewAssets = false,
                                AllowSvg = MainHost.Instance.Project?.GetLayout()?.Configuration.AllowSvg ?? false
                            });

                            var selectedFilePath = (result != null && result.Length > 0) ? result[0].SelectedFilePath : null;

                            if (selectedFilePath != null && result != null && result.Length > 0 && selectedFilePath.Exists)
                            {
                                WebImageAssetImportController.ReImport(StoreInformation.All, asset, result[0].SelectedFilePath);
                                asset.Store();
                                modifiedItems.Add(item);
                                ++countSuccessful;
                            }
                            else
                            {
                                ++countFailed;
                            }
                        }
                    }

                    if (countFailed > 0)
                    {
                        using (var dlg = new ReImportResultForm())
                        {
                            dlg.Initialize(countSuccessful, countFailed);
                            dlg.ShowDialog(this);
                        }
                    }

                    foreach (var item in modifiedItems)
                    {
                        var asset = (WebImageAsset)item.Tag;
                        CoreImageAssetListControl.UpdateImageAssetToListViewSimple(item, asset);
                        item.Update();
                    }

                    thumbnailListView.Refresh();
                    notifyNeedUpdatePreview();
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores each non-null asset in list order, marking it Unchanged after its store; used by
        /// both the synchronous and the thread-pool path of Commit.
        /// </summary>
        internal static void gow(IList<WebAsset> otc)
        {
            otc.Where(obj => obj != null).ForEach(obj => { obj.Store(); obj.CommitState = CommitState.Unchanged; });
        }

        /// <summary>
        /// Raised by DoUpdateUI; a handler sets Cancel to disable the import button.
        /// </summary>
        public event CancelEventHandler NeedCanImport;

        /// <summary>
        /// Raised after rotation, resizing, editing and reimport so a host can redraw its preview.
        /// </summary>
        void notifyNeedUpdatePreview()
        {
            NeedUpdatePreview?.Invoke(this, EventArgs.Empty);
        }

        public event System.EventHandler NeedUpdatePreview;

        /// <summary>
        /// Records the old album before switching, so ReloadGrid can tell whether the album really
        /// changed, then reloads and updates the buttons.
        /// </summary>
        public void NotifyAlbumChanged(WebAssetCategory selectedAlbum)
        {
            _previousSelectedAssetCategory = thumbnailListView.SelectedAssetCategory;
            thumbnailListView.SelectedAssetCategory = selectedAlbum;
            ReloadGrid(false);
            PerformUpdateUI();

            // An album with images gets its first image selected; an empty album leaves nothing
            // selected.
            if (thumbnailListView.Items.Count > 0)
            {
                thumbnailListView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Reloads when forced, when either album is null, or when their IDs differ; e.g. previous
        /// ID 4 and current ID 4 without force skips the reload.
        /// </summary>
        public void ReloadGrid(bool force)
        {
            if (force ||
                thumbnailListView.SelectedAssetCategory == null ||
                _previousSelectedAssetCategory == null ||
                _previousSelectedAssetCategory.ID != thumbnailListView.SelectedAssetCategory.ID)
            {
                thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Buttons are updated before SelectedImageChanged is raised, so handlers see the new
        /// states.
        /// </summary>
        private void thumbnailListView_SelectionChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
            SelectedImageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void propertiesContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformProperties();
        }

        private void openContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformOpenExternally();
        }

        private void buttonShowReferences_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformShowReferences();
        }

        private void deleteContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformDelete();
        }

        private void moveContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformMoveToOtherAlbum();
        }

        private void importContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            // Import is not done here; a subscriber to NeedPerformImport carries it out, and with
            // none the click does nothing.
            NeedPerformImport?.Invoke(this, EventArgs.Empty);
        }

        private void reimportFromOtherLocationContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformReimportFromOtherLocation();
        }

        private void reimportFromSameLocationContextToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformReimportFromSameLocation();
        }

        private void exportToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformExport();
        }
        #endregion

        public event EventHandler NeedPerformImport;

        /// <summary>
        /// Hooks the parent form's Closing to save column widths and restores the saved view mode,
        /// with Thumbnails as fallback. FindForm returns null when the control has no form yet, and
        /// then no hook is added.
        /// </summary>
        private void ImageListControl_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                var form = FindForm();
                if (form is object)
                {
                    form.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);
                }

                _viewInfoController?.RestoreViewInfo(fallback: ViewInfoMode.Thumbnails);
            }
        }

        private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Column widths are saved when the form closes rather than on each change.
            thumbnailListView.SaveColumnWidths();
        }

        private void viewThumbnailsDetailsToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The view handlers pass the chosen mode to the controller; the sender and args are
            // unused, which lets the Set...Mode methods call them with null.
            _viewInfoController?.ApplyViewInfo(ViewInfoMode.ThumbnailsDetails);
        }

        private void viewThumbnailsToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _viewInfoController?.ApplyViewInfo(ViewInfoMode.Thumbnails);
        }

        private void viewListToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _viewInfoController?.ApplyViewInfo(ViewInfoMode.List);
        }

        /// <summary>
        /// Public entry for switching the view mode; ignored while the View submenu is writing its
        /// check marks, as are the two methods below.
        /// </summary>
        public void SetThumbnailsModeDetails()
        {
            if (!_ignoreCheckChanged)
            {
                viewThumbnailsDetailsToolStripMenuItem_Click(null, null);
            }
        }

        public void SetThumbnailsMode()
        {
            if (!_ignoreCheckChanged)
            {
                viewThumbnailsToolStripMenuItem_Click(null, null);
            }
        }

        public void SetListMode()
        {
            if (!_ignoreCheckChanged)
            {
                viewListToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Sets the three check items from the controller's mode each time the View submenu opens;
        /// finally resets the flag so an exception here does not leave the Set...Mode methods
        /// ignored.
        /// </summary>
        private void viewBarSubItem_Popup(object sender, EventArgs e)
        {
            _ignoreCheckChanged = true;
            try
            {
                thumbnailsDetailsBarItem.Checked = IsThumbnailsModeDetails;
                thumbnailsBarItem.Checked = IsThumbnailsMode;
                detailsBarItem.Checked = IsListMode;
            }
            finally
            {
                _ignoreCheckChanged = false;
            }
        }

        private void thumbnailListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // After a drop, the items' order positions are written synchronously with
            // StoreInformation.All.
            thumbnailListView.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous, StoreInformation = StoreInformation.All });
        }

        private void rotateClockwise90ToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformRotateClockwise();
        }

        private void rotateAnticlockwise90ToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformRotateAnticlockwise();
        }

        /// <summary>
        /// Clears the selection, then selects, focuses and scrolls to the first item whose asset ID
        /// matches; with no match the selection stays empty.
        /// </summary>
        public void SelectImage(int imageAssetID)
        {
            thumbnailListView.ClearSelection();
            foreach (var item in thumbnailListView.Items)
            {
                var webImageAsset = (WebImageAsset)item.Tag;
                if (webImageAsset.ID == imageAssetID)
                {
                    thumbnailListView.Focus();
                    thumbnailListView.Select();
                    item.Selected = true;
                    item.Focused = true;
                    thumbnailListView.EnsureVisible(item.Index);
                    break;
                }
            }
        }

        /// <summary>
        /// Sorts the current album's assets by file name and stores each index as OrderPosition.
        /// Needs at least two items and an album on screen; otherwise nothing happens.
        /// </summary>
        private void OrderByNameInCode(bool ascending)
        {
            if (thumbnailListView.Items.Count > 1 && thumbnailListView.SelectedAssetCategory is object)
            {
                using (new WaitCursor(this, WaitCursorOption.CoverRegion))
                {
                    // Pending changes are stored synchronously first, because the assets are read
                    // again from the asset manager and the list is reloaded afterwards.
                    Commit(wait: true);

                    var list = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetsByCategoryID(thumbnailListView.SelectedAssetCategory.ID);
                    if (list.Count > 1)
                    {
                        // Case-insensitive comparison of the ListPreview file name without prefix;
                        // multiplying by -1 reverses it for descending order.
                        list.Sort((x, y) => x.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.ListPreview).CompareNoCase(y.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.ListPreview)) * (ascending ? 1 : -1));

                        for (int j = 0; j < list.Count; j++)
                        {
                            var asset = list[j];
                            // Only assets whose position actually changes are stored; e.g. b at 0
                            // and a at 1 become a at 0 and b at 1 with two stores, while an album
                            // already in order stores nothing.
                            if (asset.OrderPosition != j)
                            {
                                asset.OrderPosition = j;
                                asset.Store();
                            }
                        }

                        // The list is rebuilt from the album to show the new order.
                        thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
                    }
                }
            }
        }

        /// <summary>
        /// Scales the first selected image with null parameters; when ScaleImage returns true the
        /// item, the list and the host preview are refreshed.
        /// </summary>
        private void PerformResize()
        {
            var selectedItem = thumbnailListView.SelectedItems[0];
            var asset = (WebImageAsset)selectedItem.Tag;

            var resultScale = AssetManagementImagesUIEditingController.ScaleImage(asset, null);
            if (resultScale)
            {
                CoreImageAssetListControl.UpdateImageAssetToListViewSimple(selectedItem, asset);
                selectedItem.Update();
                thumbnailListView.Refresh();
                notifyNeedUpdatePreview();
            }
        }

        private void PerformEditImage()
        {
            var selectedItem = thumbnailListView.SelectedItems[0];
            var asset = (WebImageAsset)selectedItem.Tag;
            // EditImage returns whether the asset changed; on false nothing is refreshed.
            var resultEdit = AssetManagementImagesUIEditingController.EditImage(asset);
            if (resultEdit)
            {
                CoreImageAssetListControl.UpdateImageAssetToListViewSimple(selectedItem, asset);
                selectedItem.Update();
                thumbnailListView.Refresh();
                notifyNeedUpdatePreview();
            }
        }

        private void editImageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformEditImage();
        }

        private void thumbnailListView_CacheError(object sender, Manina.Windows.Forms.CacheErrorEventArgs e)
        {
            // Thumbnail cache errors are logged only; the user sees no message.
            LogAndTraceHelper.LogError(e.Error);
        }

        private void copyToAlbumToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            PerformCopyToOtherAlbum();
        }

        private void buttonResizeImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformResize();
        }

        private void thumbnailListView_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click opens the same popup as the hover menu at the mouse position, and only
            // while CanShowEditContextMenu is on.
            if (e.Button == MouseButtons.Right && CanShowEditContextMenu)
            {
                popupMenu.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Links the album tree so the move and copy to album checks can count albums; until this
        /// call both stay false.
        /// </summary>
        public void Initialize(AlbumTreeControl albumListView)
        {
            _albumList = albumListView;
        }

        private void buttonCopyImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformCopyImageToClipboard();
        }

        private void buttonCopyFilePath_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformCopyImageFilePath();
        }

        private void buttonCopyObjectID_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformCopyImageObjectID();
        }

        private void thumbnailListView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            // The hover menu shows the same popup at the screen position the list supplies.
            popupMenu.ShowPopup(e.ScreenPosition);
        }

        private void PopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            // Recomputes button states right before the popup appears, so its items match the
            // current selection.
            PerformUpdateUI();
        }
    }
}
