/*
 * Wraps a thumbnail list of image assets so one or more images can be picked from an asset
 * category. NotifyAlbumChanged swaps the shown category, reloads the list only when the category
 * actually changed, and selects the first item. Selection changes and double clicks in the list
 * are passed on as the SelectedImageChanged and ImageDoubleClicked events. A right-click menu
 * toggles between plain thumbnails and thumbnails with details through a view-info controller,
 * whose stored mode is restored on load. Most handlers call PerformUpdateUI so that UI state
 * follows each change.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using Manina.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;

namespace NorvoFen.Main.Assets.Images.GenericSelection;

public partial class ImageSelectionListControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Created only outside design mode, so each use goes through the null-conditional operator.
    /// </summary>
    private readonly ImageListViewViewInfoController _viewInfoController;
    /// <summary>
    /// Category shown before the latest NotifyAlbumChanged call; ReloadGrid compares its ID with
    /// the current one to skip needless reloads.
    /// </summary>
    private WebAssetCategory _previousSelectedAssetCategory;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedItemsCount => thumbnailListView.SelectedItems.Count;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool MultiSelect
    {
        set { thumbnailListView.MultiSelect = value; }
    }

    /// <summary>
    /// Casts each selected item's Tag to WebImageAsset, so every item must carry such a Tag; the
    /// result is an array copy, not a live view of the selection.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<WebImageAsset> SelectedImages => thumbnailListView.SelectedItems.Select(selectedItem =>
        (WebImageAsset)selectedItem.Tag).ToArray();

    public ImageSelectionListControl()
    {
        InitializeComponent();

        if (DesignModeHelper.IsDesignMode is false)
        {
            thumbnailListView.RetryOnError = true;

            thumbnailListView.GroupOrder = Manina.Windows.Forms.SortOrder.None;
            thumbnailListView.GroupColumn = -1;

            _viewInfoController = new ImageListViewViewInfoController(thumbnailListView, this);
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Runs the base update only when the information says it may be applied for this control's
        // update controller.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public event EventHandler SelectedImageChanged;

    public void NotifyAlbumChanged(WebAssetCategory selectedAlbum)
    {
        // The outgoing category must be saved before it is replaced, because ReloadGrid needs both
        // to decide whether to reload.
        _previousSelectedAssetCategory = thumbnailListView.SelectedAssetCategory ;
        thumbnailListView.SelectedAssetCategory = selectedAlbum;

        // Not forced, so an unchanged category keeps the grid: going from ID 5 to ID 5 does
        // nothing here, while 5 to 7 reloads.
        ReloadGrid(false);

        PerformUpdateUI(null);

        // Starts a freshly shown album with its first thumbnail selected; an empty album is left
        // with no selection.
        if (thumbnailListView.Items.Count > 0)
        {
            thumbnailListView.Items[0].Selected = true;
        }
    }

    private void ReloadGrid(bool force)
    {
        // A null current or previous category always reloads, so the first album shown and a
        // cleared album both refresh the grid.
        if (force || thumbnailListView.SelectedAssetCategory is null || _previousSelectedAssetCategory is null ||
            _previousSelectedAssetCategory.ID != thumbnailListView.SelectedAssetCategory.ID)
        {
            thumbnailListView.Reload(thumbnailListView.SelectedAssetCategory);
            PerformUpdateUI(null);
        }
    }

    private void thumbnailListView_SelectionChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);

        SelectedImageChanged?.Invoke(this, EventArgs.Empty);
    }

    private void ImageSelectionListControl_Load(object sender, EventArgs e)
    {
        if (DesignModeHelper.IsDesignMode is false)
        {
            // Restores the stored view mode under the "imageAlbum." key; skipped in the designer,
            // where the controller does not exist.
            _viewInfoController?.RestoreViewInfo("imageAlbum.", ViewInfoMode.Thumbnails);
        }
    }

    private void thumbnailListView_CacheError(object sender, CacheErrorEventArgs e)
    {
        // Thumbnail cache failures are only logged; with RetryOnError set in the constructor, the
        // list may try the image again.
        e.Error.LogError();
    }

    private void thumbnailListView_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            // Uses the screen cursor position, because e.Location is relative to the list view.
            popupMenu.ShowPopup(Control.MousePosition);
        }
    }

    private void buttonShowDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        // Toggles the mode: details mode goes back to plain thumbnails, any other mode switches to
        // details.
        _viewInfoController?.ApplyViewInfo(_viewInfoController.IsMode(ViewInfoMode.ThumbnailsDetails)
            ? ViewInfoMode.Thumbnails
            : ViewInfoMode.ThumbnailsDetails);
    }

    private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
    {
        // Syncs the check mark with the current mode before the menu opens; with no controller,
        // the "is true" test leaves it unchecked.
        buttonShowDetails.Checked = _viewInfoController?.IsMode(ViewInfoMode.ThumbnailsDetails) is true;

        PerformUpdateUI(null);
    }

    public event EventHandler ImageDoubleClicked;

    private void thumbnailListView_ItemDoubleClick(object sender, Manina.Windows.Forms.ItemClickEventArgs e)
    {
        PerformUpdateUI(null);
        // Raises ImageDoubleClicked only when at least one item is selected, so listeners can rely
        // on SelectedImages holding an image.
        if (SelectedItemsCount > 0)
        {
            ImageDoubleClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
