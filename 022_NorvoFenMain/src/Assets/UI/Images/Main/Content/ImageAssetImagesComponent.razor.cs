/*
 * Shows the images of one asset category, or of every image asset when the category id is -1, as a
 * tile gallery or a list grid, and runs the image commands on them. doFill loads rows from the
 * project's asset manager into _imageRows, and for a real category also tile items into _photos.
 * It then picks an initial selection and mirrors it into the grid's selected items, and updateUi
 * derives every command's enabled flag from the selection, the category and the busy state.
 * Command handlers look each selected id up again in the asset manager, change and store the
 * asset, and then either patch one row in place through refreshPhoto or reload the whole category.
 * Longer work goes through RunLocalProgressAsync, which hands off to the parent's progress
 * callback when one is supplied.
 */
using CurrieTechnologies.Razor.SweetAlert2;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using System.Drawing;
using System.Linq;

using ZetaShortPaths;

using NorvoFen.BaseImaging;
using NorvoFen.Main.Assets.UI.Images.Edit;
using NorvoFen.Main.Assets.UI.Images.Edit.AI;
using NorvoFen.Main.Assets.UI.Images.Edit.AltText;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Base.DataModels;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

using CategorySelectComponentHelper = NorvoFen.Main.Assets.UI.Images.Other.CategorySelect.ImageAssetCategorySelectComponentHelper;

namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

public sealed partial class ImageAssetImagesComponent : RalvenorComponentBase
{
	/// <summary>
	/// Category set through FillWithCategoryImages. While it is null, getSelectedCategoryId falls
	/// back to Model.SelectedCategoryId and then to 0.
	/// </summary>
	private int? _selectedCategoryId;
	/// <summary>
	/// Category the rows were last loaded for. checkFill compares it with the current category to
	/// decide whether a reload is needed; doFill's clearing path leaves it unchanged.
	/// </summary>
	private int? _previouslySelectedCategoryId;
	/// <summary>
	/// Makes the fill in OnParametersSetAsync happen on the first parameter set only, so later
	/// parameter updates do not reload the rows.
	/// </summary>
	private bool _didInitiallyFill;
	/// <summary>
	/// The field initializer runs once per instance, so each new component starts in the view mode
	/// last saved under ViewModePersistenceKey, or in Tiles when nothing parseable was saved.
	/// </summary>
	private ImageAssetImagesViewMode viewMode = restoreViewMode();
	private const string ViewModePersistenceKey = "ImageAssetImagesComponent.ViewMode";
	private NorvoFen.Main.Assets.UI.Images.TileGallery.TileGallery grid;
	private DevExpress.Blazor.DxGrid imageGrid;
	private DevExpress.Blazor.DxContextMenu contextMenuImage;
	/// <summary>
	/// Backing store of SelectedImageGridItems. syncSelectedImageGridItems writes it directly, so a
	/// selection changed in code skips the setter's parent notification and UI update.
	/// </summary>
	private IReadOnlyList<object> selectedImageGridItems;

	/// <summary>
	/// Created in OnInitialized. Its IsRunning drives isBusy, which switches off every command in
	/// updateUi.
	/// </summary>
	private ShellInlineProgressState inlineProgress;

	/// <summary>
	/// Rows for the list grid and the source for all selection lookups. doFill refills it and
	/// refreshPhoto patches single entries.
	/// </summary>
	private List<WebImageAssetCompactViewModel> _imageRows = new();
	/// <summary>
	/// Tile items for the gallery. They are left empty in the all-images view (-1), so drag
	/// reordering and the _photos checks after alt-text edits find nothing there.
	/// </summary>
	private List<TileItem> _photos = new();

	/// <summary>
	/// Ids of the selected assets. Every can* flag in updateUi and most command handlers read this
	/// set.
	/// </summary>
	private HashSet<int> _selected = new();

	[Parameter]
	public AssetManagementImagesComponentModel Model { get; set; }
	[Parameter]
	public EventCallback<ImageAssetImagesSelectedImageChangedEventArgs> SelectedImageChanged { get; set; }
	[Parameter]
	public EventCallback<ImageAssetImagesReloadCategoryEventArgs> ReloadCategory { get; set; }
	[Parameter]
	public EventCallback<ImageAssetImagesGotoEventArgs> NotifyNeedToGoto { get; set; }
	[Parameter]
	public EventCallback ImportImagesRequested { get; set; }
	/// <summary>
	/// When set, RunLocalProgressAsync passes its work to this callback instead of running it under
	/// the local inline progress state.
	/// </summary>
	[Parameter]
	public Func<string, Func<Task>, Task> OuterRunLocalProgressAsync { get; set; }

	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; }

	/// <summary>
	/// Category id -1 stands for the all-images view.
	/// </summary>
	private bool isAllImagesSelected => getSelectedCategoryId() == -1;
	/// <summary>
	/// The all-images view is always shown as a list, whatever viewMode holds.
	/// </summary>
	private bool isListView => isAllImagesSelected || viewMode == ImageAssetImagesViewMode.List;
	/// <summary>
	/// The checkmark appears only when tiles are actually displayed, which is never the case in the
	/// all-images view.
	/// </summary>
	private string tilesViewIconCssClass =>
		isAllImagesSelected || viewMode != ImageAssetImagesViewMode.Tiles ? string.Empty : "bi bi-check2";
	private string listViewIconCssClass => !isListView ? string.Empty : "bi bi-check2";
	
	private bool isBusy => inlineProgress?.IsRunning == true;

	/// <summary>
	/// Enabled flags for the commands. Only updateUi recomputes them, so code that changes the
	/// selection, the category or the busy state calls updateUi afterwards.
	/// </summary>
	private bool canEdit;
	private bool canResize;
	private bool canProperties;
	private bool canEditAltTexts;
	private bool canGenerateAltTextsWithAi;
	private bool canOpenExternally;
	private bool canRotateClockwise90;
	private bool canRotateCounterclockwise90;
	private bool showPaste;
	private bool canDelete;
	private bool canMoveToFolder;
	private bool canCopyToFolder;
	private bool canMore;
	private bool canShowUsage;
	private bool canOverwriteWithOtherImage;
	private bool canOverwriteWithOriginalImage;
	private bool canCopyImage;
	private bool canCopyImagePath;
	private bool canCopyObjectID;
	private bool canExport;
	private bool canImportImages;

	/// <summary>
	/// Bound to the list grid's selection. A set keeps the ids of the view-model rows among the
	/// items (null gives an empty set), notifies the parent when exactly one is selected and
	/// recomputes the command flags.
	/// </summary>
	private IReadOnlyList<object> SelectedImageGridItems
	{
		get => selectedImageGridItems;
		set
		{
			selectedImageGridItems = value;
			_selected = selectedImageGridItems?
				.OfType<WebImageAssetCompactViewModel>()
				.Select(m => m.Id)
				.ToHashSet() ?? new HashSet<int>();
			notifySelectedImageChanged();
			updateUi();
			// The re-render is queued through InvokeAsync and not awaited, because a property
			// setter cannot await.
			InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Recomputes the can* flags, all false while a progress run is active. Example, two selected
	/// PNGs in category 5: canEdit and canResize are false because they need exactly one
	/// processable raster item. canRotate*, canDelete, canMoveToFolder, canCopyToFolder and
	/// canExport are true, and single-item commands such as canProperties are false.
	/// </summary>
	private void updateUi()
	{
		if (isBusy)
		{
			canEdit = canResize = canProperties = canEditAltTexts = false;
			canGenerateAltTextsWithAi = canOpenExternally = canRotateClockwise90 = canRotateCounterclockwise90 = false;
			showPaste = false;
			canDelete = canMoveToFolder = canCopyToFolder = canMore = false;
			canShowUsage = canOverwriteWithOtherImage = canOverwriteWithOriginalImage = false;
			canCopyImage = canCopyImagePath = canCopyObjectID = false;
			canExport = false;
			canImportImages = false;

			return;
		}

		int selectedCategoryId = getSelectedCategoryId();
		// Processable raster items leave out SVGs, and leave out WebP images unless the row says
		// WebP can be processed. Edit, resize, rotate and copy image depend on this subset.
		IList<TileItem> selectedProcessableRasterItems = getSelectedProcessableRasterItems();
		
		canEdit = _selected.Count == 1 && selectedProcessableRasterItems.Count == 1;
		canResize = _selected.Count == 1 && selectedProcessableRasterItems.Count == 1;
		canProperties = _selected.Count == 1;
		canEditAltTexts = _selected.Count > 0;
		canGenerateAltTextsWithAi = _imageRows
			.Any(row => _selected.Contains(row.Id) && !row.IsSvgImage && (!row.IsWebPImage || row.CanProcessWebPImage));
		canOpenExternally = _selected.Count == 1;
		canRotateClockwise90 = selectedProcessableRasterItems.Count > 0;
		canRotateCounterclockwise90 = selectedProcessableRasterItems.Count > 0;
		// Paste needs a real category (id > 0, so not the all-images view) and either a bitmap on
		// the Windows clipboard or image assets placed there by ProducerClipboard.
		showPaste = selectedCategoryId > 0 &&
			(System.Windows.Forms.Clipboard.ContainsImage() || ProducerClipboard.IsImageAssetOnClipboard);
		canDelete = _selected.Count > 0;
		// Moving and copying to a folder need a concrete source category, so both are off in the
		// all-images view.
		canMoveToFolder = _selected.Count > 0 && selectedCategoryId > 0;
		canCopyToFolder = _selected.Count > 0 && selectedCategoryId > 0;
		canMore = _selected.Count == 1;
		canShowUsage = _selected.Count == 1;
		canOverwriteWithOtherImage = _selected.Count == 1;
		canOverwriteWithOriginalImage = _selected.Count == 1;
		canCopyImage = selectedProcessableRasterItems.Count == 1;
		canCopyImagePath = _selected.Count == 1;
		canCopyObjectID = _selected.Count == 1;
		canExport = _selected.Count > 0;
		canImportImages = selectedCategoryId > 0;
	}

	protected override void OnInitialized()
	{
		base.OnInitialized();
		// The state gets a callback that re-renders through InvokeAsync, and its IsRunning feeds
		// isBusy.
		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	#region Public

	/// <summary>
	/// Lets the parent switch category. It stores the id locally and on the model, if there is one,
	/// so getSelectedCategoryId and the parent agree, then reloads the rows and recomputes the
	/// flags. It does not call StateHasChanged itself; callers here follow with a re-render.
	/// </summary>
	public void FillWithCategoryImages(int categoryId)
	{
		_selectedCategoryId = categoryId;

		if (Model != null)
			Model.SelectedCategoryId = categoryId;

		doFill();
		updateUi();
	}

	#endregion

	#region Overrides

	/// <summary>
	/// Fills only on the first parameter set. Later category changes come in through
	/// FillWithCategoryImages.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (_didInitiallyFill)
			return;

		_didInitiallyFill = true;

		checkFill();
		updateUi();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Reloads when the model has no tree data source or the current category differs from the one
	/// last loaded. On the first call _previouslySelectedCategoryId is null, so any category id
	/// counts as different.
	/// </summary>
	private void checkFill()
	{
		if (Model?.TreeDataSource == null || getSelectedCategoryId() != _previouslySelectedCategoryId)
			doFill();
	}

	#endregion

	#region Helper

	/// <summary>
	/// Loads rows for the current category and chooses the selection. -1 loads all image assets
	/// with Transform(false) and builds no tiles; a real category loads its assets with
	/// Transform(true) and builds one tile per row. It neither calls updateUi nor notifies the
	/// parent.
	/// </summary>
	private void doFill()
	{
		int selectedCategoryId = getSelectedCategoryId();

		// Example: 0 (nothing chosen) or -3 clears the lists and the selection; -1 and 7 go on to
		// load.
		if (selectedCategoryId <= 0 && selectedCategoryId != -1)
		{
			_imageRows = new();
			_photos = new();
			_selected = new();
			// Also empties the grid's selected items, which would otherwise still hold row objects
			// from the previous category.
			syncSelectedImageGridItems();

			return;
		}

		WebProject project = MainHost.Instance.Project;

		if (selectedCategoryId == -1)
		{
			_imageRows = project.AssetManager.GetAllImageAssets()
				.Select(a => a.Transform(false))
				.ToList();
			_photos = new();
		}
		else
		{
			var imageAssets = project.AssetManager.GetImageAssetsByCategoryID(selectedCategoryId);
			_imageRows = imageAssets
				.Select(a => a.Transform(true))
				.ToList();
			_photos = _imageRows.Select(a => a.Transform()).ToList();
		}

		// Recorded only when rows were loaded, not on the clearing path above.
		_previouslySelectedCategoryId = selectedCategoryId;

		// InitialImageAssetIdToSelect is read on every fill, so each reload selects that asset
		// again when it is among the rows. Otherwise the first row is selected, and with no rows
		// nothing is.
		if (Model?.InitialImageAssetIdToSelect.HasValue == true)
		{
			_selected = _imageRows.Any(p => p.Id == Model.InitialImageAssetIdToSelect.Value)
				? new HashSet<int> { Model.InitialImageAssetIdToSelect.Value }
				: _imageRows.Count > 0
					? new HashSet<int> { _imageRows[0].Id }
					: new HashSet<int>();
		}
		else
		{
			_selected = _imageRows.Count > 0
				? new HashSet<int> { _imageRows[0].Id }
				: new HashSet<int>();
		}

		syncSelectedImageGridItems();
	}

	/// <summary>
	/// Replaces one asset's row, and its tile if there is one, with a fresh view model from the
	/// asset manager. ImageRevision is raised by one so that image URLs built from it change; a row
	/// at revision 3 becomes revision 4. Returns false when the id is not among the loaded rows or
	/// the asset no longer exists, and callers then reload the whole category.
	/// </summary>
	private bool refreshPhoto(int imageAssetId)
	{
		int imageRowIndex = _imageRows.FindIndex(p => p.Id == imageAssetId);

		if (imageRowIndex < 0)
			return false;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(imageAssetId);

		if (imageAsset == null)
			return false;

		// Uses the same Transform argument that doFill uses for the current view, so a patched row
		// matches freshly loaded ones.
		WebImageAssetCompactViewModel imageRow = imageAsset.Transform(!isAllImagesSelected);
		imageRow.ImageRevision = _imageRows[imageRowIndex].ImageRevision + 1;
		_imageRows[imageRowIndex] = imageRow;

		int photoIndex = _photos.FindIndex(p => p.Id == imageAssetId);

		if (photoIndex >= 0)
		{
			TileItem photo = imageRow.Transform();
			photo.ImageRevision = _photos[photoIndex].ImageRevision + 1;
			_photos[photoIndex] = photo;
		}

		// The grid selection list holds row objects, and the old row instance was just replaced,
		// so the list is rebuilt.
		syncSelectedImageGridItems();

		return true;
	}

	/// <summary>
	/// Selected rows in _imageRows order, turned into tile items. Ids in _selected that are no
	/// longer loaded drop out.
	/// </summary>
	private IList<TileItem> getSelectedItems()
		=> getSelectedRows()
			.Select(p => p.Transform())
			.ToList();

	private IList<TileItem> getSelectedNonSvgItems()
		=> getSelectedRows()
			.Where(p => !p.IsSvgImage)
			.Select(p => p.Transform())
			.ToList();

	private IList<TileItem> getSelectedProcessableRasterItems()
		=> getSelectedRows()
			.Where(p => !p.IsSvgImage && (!p.IsWebPImage || p.CanProcessWebPImage))
			.Select(p => p.Transform())
			.ToList();

	private IList<WebImageAssetCompactViewModel> getSelectedRows()
		=> _imageRows.Where(p => _selected.Contains(p.Id)).ToList();

	/// <summary>
	/// Replaces the selection from code, syncs the grid's selected items and recomputes the flags
	/// without notifying the parent. Callers that need the notification call
	/// notifySelectedImageChanged afterwards.
	/// </summary>
	private void setSelectedIds(IEnumerable<int> ids)
	{
		_selected = ids.ToHashSet();
		syncSelectedImageGridItems();
		updateUi();
	}

	private void syncSelectedImageGridItems()
	{
		selectedImageGridItems = _imageRows
			.Where(row => _selected.Contains(row.Id))
			.Cast<object>()
			.ToList();
	}

	/// <summary>
	/// Reports only a single selection; an empty selection or several selected items send nothing.
	/// </summary>
	private void notifySelectedImageChanged()
	{
		if (_selected.Count != 1)
			return;

		SelectedImageChanged.InvokeAsync(new ImageAssetImagesSelectedImageChangedEventArgs { ImageAssetId = _selected.First() });
	}

	/// <summary>
	/// The local choice wins over the model. With neither, 0 makes doFill clear the view.
	/// </summary>
	private int getSelectedCategoryId()
		=> _selectedCategoryId ?? Model?.SelectedCategoryId ?? 0;

	/// <summary>
	/// Tiles cannot be chosen in the all-images view, and choosing the current mode does nothing. A
	/// real change is saved under ViewModePersistenceKey, so new instances start in it through
	/// restoreViewMode.
	/// </summary>
	private async Task SetViewMode(ImageAssetImagesViewMode mode)
	{
		if (isAllImagesSelected && mode == ImageAssetImagesViewMode.Tiles)
			return;

		if (viewMode == mode)
			return;

		viewMode = mode;
		Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(ViewModePersistenceKey, mode.ToString());
		syncSelectedImageGridItems();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Parses the saved name case-insensitively; a missing or unknown value gives Tiles.
	/// </summary>
	private static ImageAssetImagesViewMode restoreViewMode()
	{
		string value = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(ViewModePersistenceKey)?.ToString();
		return Enum.TryParse<ImageAssetImagesViewMode>(value, true, out ImageAssetImagesViewMode mode)
			? mode
			: ImageAssetImagesViewMode.Tiles;
	}

	#endregion

	private async Task OnTileGallerySelectedIdsChanged(HashSet<int> selectedIds)
	{
		setSelectedIds(selectedIds);

		await Task.CompletedTask;
	}

	/// <summary>
	/// Reports the clicked tile to the parent even when several items are selected, unlike
	/// notifySelectedImageChanged.
	/// </summary>
	private async Task OnTileGalleryItemClick(TileItem item)
	{
		updateUi();
		await this.SelectedImageChanged.InvokeAsync(new ImageAssetImagesSelectedImageChangedEventArgs { ImageAssetId = item.Id });
	}

	private async Task OnTileGalleryItemDoubleClick(TileItem item)
	{
		await Task.CompletedTask;
	}

	private async Task OnTileGalleryItemContextMenu(NorvoFen.Main.Assets.UI.Images.TileGallery.ContextMenuEventArgs e)
	{
		updateUi();

		if (contextMenuImage != null)
			await contextMenuImage.ShowAsync(e.MouseEvent);
	}

	/// <summary>
	/// Right-clicking a row that is already selected keeps the whole selection, so the menu acts on
	/// all of it. Right-clicking any other row makes it the only selection, in the grid and in
	/// _selected, and notifies the parent before the menu opens.
	/// </summary>
	private async Task OnImageGridContextMenu(MouseEventArgs e, WebImageAssetCompactViewModel model)
	{
		bool preserveSelection = _selected.Contains(model.Id);

		if (imageGrid != null)
		{
			await imageGrid.SetFocusedDataItemAsync(model);

			if (!preserveSelection)
				imageGrid.SelectDataItems([model], true);
		}

		if (!preserveSelection)
		{
			setSelectedIds([model.Id]);
			notifySelectedImageChanged();
		}

		if (contextMenuImage != null)
			await contextMenuImage.ShowAsync(e);
	}

	/// <summary>
	/// Attaches a per-row oncontextmenu handler so that right-clicks reach OnImageGridContextMenu
	/// with that row's model. Non-data elements and rows without a view model are left unchanged.
	/// </summary>
	private void OnImageGridCustomizeElement(GridCustomizeElementEventArgs args)
	{
		if (args.ElementType != GridElementType.DataRow)
			return;

		if (args.VisibleIndex < 0)
			return;

		object dataItem = args.Grid.GetDataItem(args.VisibleIndex);

		if (dataItem is not WebImageAssetCompactViewModel row)
			return;

		args.Attributes["oncontextmenu"] = EventCallback.Factory.Create<MouseEventArgs>(this,
			async (MouseEventArgs e) => { await OnImageGridContextMenu(e, row); });
	}

	/// <summary>
	/// A double-click makes the row the only selection, notifies the parent and opens the row's
	/// property dialog.
	/// </summary>
	private async Task OnImageGridRowDoubleClick(GridRowClickEventArgs e)
	{
		object dataItem = e.Grid.GetDataItem(e.VisibleIndex);

		if (dataItem is not WebImageAssetCompactViewModel model)
			return;

		if (imageGrid != null)
			await imageGrid.SetFocusedDataItemAsync(model);

		setSelectedIds([model.Id]);
		notifySelectedImageChanged();
		await OnProperties();
	}

	/// <summary>
	/// Returns null when the file does not exist or no path is set. Otherwise rev is appended with
	/// &amp; if the preview URL already has a query and with ? if not; for example a URL ending in
	/// ?x=1 at revision 4 becomes ?x=1&amp;rev=4.
	/// </summary>
	private static string BuildImageListImageSrc(WebImageAssetCompactViewModel model)
	{
		if (!model.FileExists || string.IsNullOrWhiteSpace(model.FilePath))
			return null;

		// Tiles und Listenansicht müssen dieselbe URL-Form verwenden. Ohne ?rev=...
		// liefert PreviewWebServer sonst einen stärker gecachten Pfad (/file) als
		// bei den Tiles, die bereits eine rev=-Query enthalten (/images).
		string url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(model.FilePath);
		char separator = url.Contains('?') ? '&' : '?';
		return $"{url}{separator}rev={model.ImageRevision}";
	}

	/// <summary>
	/// Falls back from the output file name to the asset name and then to the file name of the
	/// path. A null path gives an empty string.
	/// </summary>
	private static string GetImageListFileName(WebImageAssetCompactViewModel model)
		=> model.OutputFileName ?? model.Name ?? Path.GetFileName(model.FilePath ?? string.Empty);

	/// <summary>
	/// Does nothing when the parent has not bound ImportImagesRequested.
	/// </summary>
	private async Task OnImportImages()
	{
		if (!ImportImagesRequested.HasDelegate)
			return;

		await ImportImagesRequested.InvokeAsync();
	}

	/// <summary>
	/// Reorders by dropping a source tile on a target tile. The other assets of the category,
	/// sorted by OrderPosition, are renumbered by list index, those at or after the target index
	/// shifted up by one, and the source takes the target index. Example: A0 B1 C2 D3, drop D on B
	/// (index 1) gives A=0, D=1, B=2, C=3. Each asset is stored on its own, then the category
	/// reloads.
	/// </summary>
	private async Task OnTileGalleryItemDropped(TileDropEventArgs e)
	{
		// Reordering is off in the all-images view, which has no tiles.
		if (isAllImagesSelected)
			return;

		TileItem source = _photos.FirstOrDefault(p => p.Id == e.SourceId);
		TileItem target = _photos.FirstOrDefault(p => p.Id == e.TargetId);

		if (source == null || target == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset sourceAsset = project.AssetManager.GetImageAssetByID(source.Id);

		if (sourceAsset == null)
			return;

		WebAssetCategory category = project.AssetManager.GetAssetCategoryByID(getSelectedCategoryId());

		if (category == null)
			return;

		var assets = project.AssetManager.GetImageAssetsByCategoryID(category.ID)
			.OrderBy(a => a.OrderPosition).ToList();

		int targetIndex = assets.FindIndex(a => a.ID == target.Id);

		if (targetIndex < 0)
			return;

		for (int i = 0; i < assets.Count; i++)
		{
			WebImageAsset asset = assets[i];

			if (asset.ID == sourceAsset.ID)
				continue;

			asset.OrderPosition = i >= targetIndex ? i + 1 : i;
			asset.Store();
		}

		sourceAsset.OrderPosition = targetIndex;
		sourceAsset.Store();

		doFill();
		updateUi();
		StateHasChanged();

		await Task.CompletedTask;
	}

	/// <summary>
	/// Works only when exactly one processable raster item is selected. After a change the row is
	/// patched in place, and if that fails the whole category reloads.
	/// </summary>
	private async Task OnEdit()
	{
		IList<TileItem> selectedProcessableRasterItems = getSelectedProcessableRasterItems();
		
		if (selectedProcessableRasterItems.Count != 1)
			return;

		int imageAssetId = selectedProcessableRasterItems.First().Id;
		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(imageAssetId);

		if (imageAsset == null)
			return;

		bool changed =
			await AssetManagementImagesUIEditingController.EditImageAsync(Modal, imageAsset);

		if (changed)
		{
			if (!refreshPhoto(imageAssetId))
				FillWithCategoryImages(getSelectedCategoryId());

			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Same selection rule and refresh path as OnEdit, using the scaling dialog.
	/// </summary>
	private async Task OnResize()
	{
		IList<TileItem> selectedProcessableRasterItems = getSelectedProcessableRasterItems();

		if (selectedProcessableRasterItems.Count != 1)
			return;

		TileItem tile = selectedProcessableRasterItems.First();
		int imageAssetId = tile.Id;
		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(imageAssetId);

		if (imageAsset == null)
			return;

		bool changed =
			await AssetManagementImagesUIEditingController.ScaleImageAsync(Modal, imageAsset);

		if (changed)
		{
			if (!refreshPhoto(imageAssetId))
				FillWithCategoryImages(getSelectedCategoryId());

			updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Shows the property dialog inside the using scope of the edit access check for this asset. A
	/// null result means the dialog was cancelled and skips the refresh. A change patches the row,
	/// or reloads the category if the patch fails.
	/// </summary>
	private async Task OnProperties()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(focusedRowDataItem.Id);

		if (imageAsset == null)
			return;

		using (project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
		{
			var result = await EditImagePropertiesComponentHelper.ShowEditImagePropertiesComponentIntelli(Modal, focusedRowDataItem.Id);

			if (result == null)
				return;

			if (result.DidSomethingChange && !refreshPhoto(focusedRowDataItem.Id))
				FillWithCategoryImages(getSelectedCategoryId());

			updateUi();
			StateHasChanged();
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Opens the Custom version of the asset's file through the shell.
	/// </summary>
	private async Task OnOpenExternally()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(focusedRowDataItem.Id);

		if (imageAsset == null)
			return;

		MainHost.Instance.ShellExecute(imageAsset.GetFilePath(ImageFileVersion1.Custom));

		await Task.CompletedTask;
	}

	/// <summary>
	/// Ids are taken in row order from the loaded rows, so ids in _selected that are no longer
	/// loaded drop out. If any applied id cannot be patched in place, the loop stops, the category
	/// reloads, and the selection is set again to those original ids that still have tiles.
	/// </summary>
	private async Task OnGenerateAltTextsWithAi()
	{
		List<int> selectedIds = _imageRows.Where(row => _selected.Contains(row.Id)).Select(row => row.Id).ToList();

		if (selectedIds.Count <= 0)
			return;

		var result = await AiImageAltTextBatchComponentHelper.ShowAiImageAltTextBatchComponent(
			Modal,
			new AiImageAltTextBatchComponentInformation
			{
				ImageAssetIds = selectedIds
			});

		if (result == null)
			return;

		if (result.AppliedCount > 0)
		{
			bool refreshedByMetadata = true;

			foreach (int imageAssetId in result.AppliedImageAssetIds)
			{
				if (refreshPhoto(imageAssetId))
					continue;

				refreshedByMetadata = false;
				break;
			}

			if (!refreshedByMetadata)
			{
				FillWithCategoryImages(getSelectedCategoryId());
				setSelectedIds(selectedIds.Where(id => _photos.Any(photo => photo.Id == id)));
			}

			updateUi();
			StateHasChanged();
		}

		// Called even when nothing was applied; showAiAltTextBatchResultToast shows nothing when
		// all its counts are zero.
		showAiAltTextBatchResultToast(result);
	}

	/// <summary>
	/// Same id collection and refresh scheme as OnGenerateAltTextsWithAi, using the manual batch
	/// editor.
	/// </summary>
	private async Task OnEditAltTexts()
	{
		List<int> selectedIds = _imageRows.Where(row => _selected.Contains(row.Id)).Select(row => row.Id).ToList();

		if (selectedIds.Count <= 0)
			return;

		var result = await ImageAltTextBatchEditComponentHelper.ShowImageAltTextBatchEditComponent(
			Modal,
			new ImageAltTextBatchEditComponentInformation
			{
				ImageAssetIds = selectedIds
			});

		if (result == null)
			return;

		if (result.AppliedCount > 0)
		{
			bool refreshedByMetadata = true;

			foreach (int imageAssetId in result.AppliedImageAssetIds)
			{
				if (refreshPhoto(imageAssetId))
					continue;

				refreshedByMetadata = false;
				break;
			}

			if (!refreshedByMetadata)
			{
				FillWithCategoryImages(getSelectedCategoryId());
				setSelectedIds(selectedIds.Where(id => _photos.Any(photo => photo.Id == id)));
			}

			updateUi();
			StateHasChanged();
		}

		showAltTextBatchEditResultToast(result);
	}

	/// <summary>
	/// A positive amount rotates clockwise, and zero or a negative amount counterclockwise. Each
	/// processable raster item is rotated and patched in place when RotateImage reports success;
	/// assets that no longer exist are skipped.
	/// </summary>
	private async Task OnRotate(int amount)
	{
		IList<TileItem> selectedTiles = getSelectedProcessableRasterItems();

		if (selectedTiles.Count <= 0)
			return;

		foreach (TileItem tile in selectedTiles)
		{
			WebProject project = MainHost.Instance.Project;
			WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(tile.Id);

			if (imageAsset == null)
				continue;

			if (AssetManagementImagesUIEditingController.RotateImage(
			        imageAsset,
			        new ImageAssetEditParameters {Clockwise = amount > 0}))
			{
				refreshPhoto(tile.Id);
			}
		}

		updateUi();
		StateHasChanged();
		await Task.CompletedTask;
	}

	/// <summary>
	/// Checks two sources in this order. A bitmap on the Windows clipboard is saved to a temp file
	/// and imported as a new asset at the end of the category. Otherwise, image assets on the
	/// producer clipboard are imported from the recycler folder it names. Both paths reload the
	/// category inside the progress run.
	/// </summary>
	private async Task OnPaste()
	{
		WebProject project = MainHost.Instance.Project;
		int categoryId = getSelectedCategoryId();
		WebAssetCategory category = project.AssetManager.GetAssetCategoryByID(categoryId);

		if (category == null)
			return;

		if (System.Windows.Forms.Clipboard.ContainsImage())
		{
			Image img = System.Windows.Forms.Clipboard.GetImage();

			if (img == null)
				return;

			await RunLocalProgressAsync("Verarbeite…", () =>
			{
				// The temp file gets an extension suggested for this image.
				FileInfo tempFileInfo = Zeta.VoyagerLibrary.Core.Common.IO.PathHelper.GetTempFileName(
					Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.SuggestFileExtension(img));
				new ZetaImagingLoaderSaver().SaveImage(tempFileInfo, (Bitmap)img);

				try
				{
					WebImageAsset imageAsset = new WebImageAsset(project);
					WebImageAssetImportController.Copy(imageAsset, tempFileInfo);

					imageAsset.CategoryID = category.ID;
					// A fresh GUID serves as both the name and the object id.
					imageAsset.Name = Guid.NewGuid().ToString();
					imageAsset.ObjectID = imageAsset.Name;
					// The count of assets already in the category puts the new one after them;
					// five existing assets give position 5.
					imageAsset.OrderPosition = project.AssetManager.CountAssetsInCategory(category);
					imageAsset.Compression = project.SettingsImages.DefaultCompression;

					imageAsset.Store();
				}
				finally
				{
					// The temp file is deleted even when copying or storing fails.
					ZspSafeFileOperations.SafeDeleteFile(tempFileInfo.FullName);
				}

				FillWithCategoryImages(getSelectedCategoryId());
				updateUi();
				StateHasChanged();

				return Task.CompletedTask;
			});
		}
		else if (ProducerClipboard.IsImageAssetOnClipboard)
		{
			ModelProducerImageAssetsClipboard importResult = ProducerClipboard.GetImageAssetsFromClipboard();

			await RunLocalProgressAsync("Verarbeite…", () =>
			{
				RecyclerItemDeserializationController deserializer = new(project);
				RecyclerDeletedItemModel tempRecyclerDeletedItem = new RecyclerController(project)
					.GetDeletedItem(new DirectoryInfo(importResult?.RecyclerFolderPath ?? string.Empty));
				deserializer.ImportImageAsset(tempRecyclerDeletedItem, category);
				// After the import the Windows clipboard is cleared and the recycler item read
				// from it is deleted.
				System.Windows.Forms.Clipboard.Clear();
				new RecyclerController(project).DeleteDeletedItem(tempRecyclerDeletedItem);

				FillWithCategoryImages(getSelectedCategoryId());
				updateUi();
				StateHasChanged();

				return Task.CompletedTask;
			});
		}
	}

	/// <summary>
	/// Hands deletion to ImageAssetDeleteController together with this component's progress runner.
	/// If the result asks to go somewhere, the parent is told (an article id &gt; 0 selects
	/// Article, otherwise None) and the method stops. Otherwise a successful delete reloads the
	/// category, and any protected assets that were kept are reported in a dialog.
	/// </summary>
	private async Task OnDelete()
	{
		IList<TileItem> selectedTiles = getSelectedItems();

		if (selectedTiles.Count <= 0)
			return;

		WebProject project = MainHost.Instance.Project;
		var imageCollection = selectedTiles
			.Select(m => project.AssetManager.GetImageAssetByID(m.Id))
			.Where(a => a != null)
			.Select(a => a)
			.ToList();

		var deleteResult = await ImageAssetDeleteController.Delete(
			this,
			Context,
			new WebImageAssetCollection(imageCollection),
			null,
			null,
			RunLocalProgressAsync);

		if (deleteResult?.WantGoto == true)
		{
			await NotifyNeedToGoto.InvokeAsync(new ImageAssetImagesGotoEventArgs
			{
				PageID = deleteResult.PageID,
				ArticleID = deleteResult.ArticleID,
				GotoType = deleteResult.ArticleID > 0 ? AreaNodeType.Article : AreaNodeType.None
			});
			return;
		}

		if (deleteResult?.Result == ImageAssetDeleteController.DeleteResult.Success && deleteResult.DeletedCount > 0)
		{
			FillWithCategoryImages(getSelectedCategoryId());
			updateUi();
			StateHasChanged();
		}

		if (deleteResult?.Result == ImageAssetDeleteController.DeleteResult.Success && deleteResult.ProtectedCount > 0)
		{
			await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				SweetAlertResult resultSuccess = await Swal.FireAsync(new SweetAlertOptions()
				{
					Title = deleteResult.ProtectedCount == 1
						? deleteResult.DeletedCount <= 0
							? "Das Bild konnte nicht gelöscht werden, weil es geschützt ist."
							: "Ein Bild konnte nicht gelöscht werden, weil es geschützt ist."
						: $"{deleteResult.ProtectedCount} Bilder konnten nicht gelöscht werden, weil sie geschützt sind.",
					Icon = SweetAlertIcon.Info,
					CancelButtonText = "OK",
					ShowConfirmButton = false,
					ShowCancelButton = true,
					FocusCancel = true,
					Target = "#ImageAssetImagesComponent",
				});

				return resultSuccess;
			});
		}
	}

	/// <summary>
	/// The dialog preselects the current category, and choosing it again or cancelling changes
	/// nothing. Each asset gets the new category id and is stored within an edit access check. The
	/// current category then reloads, so moved images leave the view.
	/// </summary>
	private async Task OnMoveToFolder()
	{
		IList<TileItem> selectedTiles = getSelectedItems();
		
		if (selectedTiles.Count <= 0)
			return;

		int selectedCategoryId = getSelectedCategoryId();

		var resultDialog = await CategorySelectComponentHelper.ShowImageAssetCategorySelectComponentIntelli(
			Modal,
			0,
			selectedCategoryId);

		if (resultDialog != null && resultDialog.SelectedCategoryId != selectedCategoryId)
		{
			WebProject project = MainHost.Instance.Project;
			var imageCollection = selectedTiles
				.Select(m => project.AssetManager.GetImageAssetByID(m.Id))
				.Where(a => a != null)
				.Select(a => a)
				.ToList();

			foreach (WebImageAsset asset in imageCollection)
			{
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
				{
					asset.CategoryID = resultDialog.SelectedCategoryId;
					asset.Store();
				}
			}

			FillWithCategoryImages(getSelectedCategoryId());
			updateUi();
			StateHasChanged();
		}
	}

	/// <summary>
	/// Creates a copy of each selected asset in the chosen category through
	/// WebImageAssetImportController.Copy, within an edit access check on the source. The source
	/// assets stay in place and the view is not reloaded.
	/// </summary>
	private async Task OnCopyToFolder()
	{
		IList<TileItem> selectedTiles = getSelectedItems();
		
		if (selectedTiles.Count <= 0)
			return;

		int selectedCategoryId = getSelectedCategoryId();

		var resultDialog = await CategorySelectComponentHelper.ShowImageAssetCategorySelectComponentIntelli(
			Modal,
			0,
			selectedCategoryId);

		if (resultDialog != null && resultDialog.SelectedCategoryId != selectedCategoryId)
		{
			WebProject project = MainHost.Instance.Project;
			var imageCollection = selectedTiles
				.Select(m => project.AssetManager.GetImageAssetByID(m.Id))
				.Where(a => a != null)
				.Select(a => a)
				.ToList();

			foreach (WebImageAsset asset in imageCollection)
			{
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
				{
					WebImageAsset newAsset = new WebImageAsset(MainHost.Instance.Project);
					WebImageAssetImportController.Copy(
						StoreInformation.All,
						newAsset,
						asset,
						resultDialog.SelectedCategoryId,
						true);
				}
			}
		}
	}

	/// <summary>
	/// Opens the usage wizard for the single selected asset. If the user picks a usage to go to,
	/// the parent receives the page, article and attribute.
	/// </summary>
	private async Task OnShowUsage()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		var result = await ShowImageAssetUsageWizardComponentHelper
			.ShowShowImageAssetUsageWizardComponentIntelli(
				Modal,
				focusedRowDataItem.Id,
				true);

		if (result?.WantGoto == true)
		{
			await NotifyNeedToGoto.InvokeAsync(new ImageAssetImagesGotoEventArgs
			{
				PageID = result.PageID,
				ArticleID = result.ArticleID,
				GotoType = result.ArticleID > 0 ? AreaNodeType.Article : AreaNodeType.None,
				AttributeID = result.AttributeID,
				AttributeName = result.AttributeName
			});
		}
	}

	/// <summary>
	/// Single-file picker that starts at the asset's Original1 file and does not import
	/// automatically. SVG is allowed only when the layout configuration allows it, and is false
	/// when there is no layout.
	/// </summary>
	private async Task<GenericImageSelectionResultItem[]?> browseForReplacementImageFiles(WebImageAsset imageAsset)
	{
		GenericImageSelectionResultItem[]? result = await AssetManagementImagesComponentUiHelper.BrowseForFiles(
			Modal,
			new GenericImageSelectionParameters
			{
				InitialFilePath = imageAsset.GetFilePath(ImageFileVersion1.Original1),
				MultiSelect = false,
				AutoImportAsNewAssets = false,
				AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ?? false
			});

		return result;
	}

	/// <summary>
	/// Asks for a replacement file for each selected asset, one dialog after another, re-imports it
	/// into the asset, stores the asset and counts imports and skips. A cancelled dialog or a file
	/// that does not exist counts as a skip.
	/// </summary>
	private async Task OnOverwriteWithOtherImage()
	{
		IList<TileItem> selectedTiles = getSelectedItems();

		if (selectedTiles.Count <= 0)
			return;

		int importCount = 0;
		int skipCount = 0;
		WebProject project = MainHost.Instance.Project;
		var imageCollection = selectedTiles
			.Select(m => project.AssetManager.GetImageAssetByID(m.Id))
			.Where(a => a != null)
			.Select(a => a)
			.ToList();

		foreach (WebImageAsset imageAsset in imageCollection)
		{
			using (project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
			{
				GenericImageSelectionResultItem[]? helperResult = await browseForReplacementImageFiles(imageAsset);
				FileInfo filePath = helperResult?[0].SelectedFilePath;

				if (filePath != null && helperResult?.Length > 0
				    && filePath.Exists)
				{
					WebImageAssetImportController.ReImport(
						StoreInformation.All,
						imageAsset,
						helperResult[0].SelectedFilePath);
					imageAsset.Store();
					importCount++;
				}
				else
				{
					skipCount++;
				}
			}
		}

		// The result toast is queued on the idle queue. showImportResultToast also reloads the
		// category before showing it.
		MainHost.Instance.IdleQueueProcessor
			.AddAsync("Refresh nach Bild importieren von anderem Ursprung.",
				async () =>
				{
					await showImportResultToast(importCount, skipCount);
				});

		selectedTiles.ForEach(t => refreshPhoto(t.Id));
		updateUi();
		StateHasChanged();

		await Task.CompletedTask;
	}

	/// <summary>
	/// Re-imports each asset from its own Original1 file when that file exists. Otherwise it asks
	/// for a file, as OnOverwriteWithOtherImage does, and counts a cancel or a missing file as a
	/// skip.
	/// </summary>
	private async Task OnOverwriteWithOriginalImage()
	{
		IList<TileItem> selectedTiles = getSelectedItems();

		if (selectedTiles.Count <= 0)
			return;

		int importCount = 0;
		int skipCount = 0;
		WebProject project = MainHost.Instance.Project;
		var imageCollection = selectedTiles
			.Select(m => project.AssetManager.GetImageAssetByID(m.Id))
			.Where(a => a != null)
			.Select(a => a)
			.ToList();

		foreach (WebImageAsset imageAsset in imageCollection)
		{
			using (project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
			{
				if (imageAsset.DoesFileExist(ImageFileVersion1.Original1))
				{
					WebImageAssetImportController.ReImport(
						StoreInformation.All,
						imageAsset,
						new FileInfo(imageAsset.GetFilePath(ImageFileVersion1.Original1) ?? string.Empty));
					imageAsset.Store();
					importCount++;
				}
				else
				{
					GenericImageSelectionResultItem[]? helperResult = await browseForReplacementImageFiles(imageAsset);
					FileInfo filePath = helperResult?[0].SelectedFilePath;

					if (filePath != null && helperResult?.Length > 0
					    && filePath.Exists)
					{
						WebImageAssetImportController.ReImport(
							StoreInformation.All,
							imageAsset,
							helperResult[0].SelectedFilePath);
						imageAsset.Store();
						importCount++;
					}
					else
					{
						skipCount++;
					}
				}
			}
		}

		MainHost.Instance.IdleQueueProcessor
			.AddAsync("Refresh nach Bild importieren von selbem Ursprung.",
				async () =>
				{
					await showImportResultToast(importCount, skipCount);
				});

		selectedTiles.ForEach(t => refreshPhoto(t.Id));
		updateUi();
		StateHasChanged();

		await Task.CompletedTask;
	}

	/// <summary>
	/// Reloads the rows, then picks the message by the count pair; any pair with a skip is shown as
	/// a warning. Example: (3, 1) reports three imported and one that failed, as a warning, while
	/// (2, 0) is plain info. Negative counts fall through to the unknown-status warning.
	/// </summary>
	private async Task showImportResultToast(int importCount, int skipCount)
	{
		doFill();
		updateUi();
		await InvokeAsync(StateHasChanged);

		var (message, isWarning) = (importCount, skipCount) switch
		{
			(0, 0) => ("Es wurden keine Bilder importiert.", false),
			(1, 0) => ("Ein Bild wurde importiert.", false),
			(0, 1) => ("Das Bild konnte nicht importiert werden.", true),
			(1, 1) => ("Ein Bild wurde importiert. Ein Bild konnte nicht importiert werden.", true),
			(0, > 1) => ($"{skipCount} Bilder konnten nicht importiert werden.", true),
			(1, > 1) => ($"Ein Bild wurde importiert. {skipCount} Bilder konnten nicht importiert werden.",
				true),
			(> 1, 0) => ($"{importCount} Bilder wurden importiert.", false),
			(> 1, 1) => ($"{importCount} Bilder wurden importiert. Ein Bild konnte nicht importiert werden.",
				true),
			(> 1, > 1) => (
				$"{importCount} Bilder wurden importiert. {skipCount} Bilder konnten nicht importiert werden.",
				true),
			_ => ("Unbekannter Status.", true)
		};

		if (isWarning)
			Toast.ShowWarning(message);
		else
			Toast.ShowInfo(message);
	}

	/// <summary>
	/// Builds one sentence for each non-zero count and joins them. Applied 3, skipped 1 and failed
	/// 0 give an info toast with two sentences; any failure makes it a warning, and all zero shows
	/// nothing.
	/// </summary>
	private void showAiAltTextBatchResultToast(AiImageAltTextBatchComponentResult result)
	{
		List<string> parts = [];

		if (result.AppliedCount > 0)
		{
			parts.Add(result.AppliedCount == 1
				? "1 Alt-Text übernommen."
				: $"{result.AppliedCount} Alt-Texte übernommen.");
		}

		if (result.SkippedCount > 0)
		{
			parts.Add(result.SkippedCount == 1
				? "1 Bild wurde übersprungen."
				: $"{result.SkippedCount} Bilder wurden übersprungen.");
		}

		if (result.FailedCount > 0)
		{
			parts.Add(result.FailedCount == 1
				? "1 Bild hatte einen Fehler."
				: $"{result.FailedCount} Bilder hatten Fehler.");
		}

		if (parts.Count <= 0)
			return;

		string message = string.Join(" ", parts);

		if (result.FailedCount > 0)
			Toast.ShowWarning(message);
		else
			Toast.ShowInfo(message);
	}

	/// <summary>
	/// Failures come first: when any save failed, only the warning is shown, even if others were
	/// applied.
	/// </summary>
	private void showAltTextBatchEditResultToast(ImageAltTextBatchEditComponentResult result)
	{
		if (result.FailedCount > 0)
		{
			Toast.ShowWarning(result.FailedCount == 1
				? "1 Alt-Text konnte nicht gespeichert werden."
				: $"{result.FailedCount} Alt-Texte konnten nicht gespeichert werden.");
			return;
		}

		if (result.AppliedCount > 0)
		{
			Toast.ShowInfo(result.AppliedCount == 1
				? "1 Alt-Text gespeichert."
				: $"{result.AppliedCount} Alt-Texte gespeichert.");
		}
	}

	/// <summary>
	/// Copies the bitmap of the Custom version to the Windows clipboard, and the using block
	/// disposes it afterwards. Nothing happens when no image loads.
	/// </summary>
	private async Task OnCopyImage()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(focusedRowDataItem.Id);

		if (imageAsset == null)
			return;

		using (Image image = imageAsset.GetImage(ImageFileVersion1.Custom))
		{
			if (image == null)
				return;

			System.Windows.Forms.Clipboard.SetImage(image);
			Toast.ShowInfo("Das Bild wurde erfolgreich in die Zwischenablage kopiert.");

			await Task.CompletedTask;
		}
	}

	/// <summary>
	/// Copies the path of the Custom version as text; a null path copies an empty string.
	/// </summary>
	private async Task OnCopyImagePath()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(focusedRowDataItem.Id);

		if (imageAsset == null)
			return;

		string filePath = imageAsset.GetFilePath(ImageFileVersion1.Custom) ?? string.Empty;
		System.Windows.Forms.Clipboard.SetText(filePath);
		Toast.ShowInfo("Der Pfad des Bildes wurde erfolgreich in die Zwischenablage kopiert.");

		await Task.CompletedTask;
	}

	private async Task OnCopyObjectID()
	{
		if (_selected.Count != 1)
			return;

		WebImageAssetCompactViewModel focusedRowDataItem =
			_imageRows.FirstOrDefault(p => p.Id == _selected.First());

		if (focusedRowDataItem == null)
			return;

		WebProject project = MainHost.Instance.Project;
		WebImageAsset imageAsset = project.AssetManager.GetImageAssetByID(focusedRowDataItem.Id);

		if (imageAsset == null)
			return;

		string oid = $"oid://image/{imageAsset.ObjectID}";
		System.Windows.Forms.Clipboard.SetText(oid);
		Toast.ShowInfo("Die Objekt-ID wurde erfolgreich in die Zwischenablage kopiert.");

		await Task.CompletedTask;
	}

	/// <summary>
	/// Exports the selected non-SVG images to a folder picked in a Windows dialog, which starts at
	/// the last export folder or at My Documents. Each file is named after the asset name, or the
	/// source file name without extension, plus the source extension. The chosen folder is saved
	/// for the next export.
	/// </summary>
	private async Task OnExport()
	{
		IList<TileItem> selectedTiles = getSelectedNonSvgItems();

		if (selectedTiles.Count <= 0)
			return;

		string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		System.Windows.Forms.FolderBrowserDialog dialog = new()
		{
			SelectedPath = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(
				"LastImageExportFolderPath",
				documentsPath) as string ?? string.Empty,
			ShowNewFolderButton = false,
			Description = NorvoFen.Main.Properties.Resources.SelectFolderToExportTo
		};

		if (dialog.ShowDialog(Context.MainForm) == System.Windows.Forms.DialogResult.OK)
		{
			Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(
				"LastImageExportFolderPath",
				dialog.SelectedPath);

			DirectoryInfo dstFolderPath = new DirectoryInfo(dialog.SelectedPath);
			var filePaths = selectedTiles.Select(i => i.Tag as WebImageAssetCompactViewModel)
				.Where(i => i != null)
				.Select(i => i)
				.Select(item => (!string.IsNullOrEmpty(item.Name)
						? item.Name
						: System.IO.Path.GetFileNameWithoutExtension(item.FilePath) ?? string.Empty,
					item.FilePath ?? string.Empty)).ToList();
			FileInfo dstFilePath = null;

			await RunLocalProgressAsync("Exportieren…", () =>
			{
				foreach ((string name, string SrcFilePath) in filePaths)
				{
					dstFilePath = dstFolderPath.CombineFile(
						ZspPathHelper.GetNameWithoutExtension(name) + ZspPathHelper.GetExtension(SrcFilePath));

					if (dstFilePath != null && dstFilePath.Exists)
					{
						// Avoids overwriting an existing file: Logo.png already present becomes
						// Logo- plus the current tick count in hex plus .png.
						dstFilePath = dstFolderPath.CombineFile(
							$"{ZspPathHelper.GetNameWithoutExtension(name)}-{DateTime.Now.Ticks:X}{ZspPathHelper.GetExtension(SrcFilePath)}");
					}

					if (dstFilePath != null)
						File.Copy(SrcFilePath, dstFilePath.FullName, true);
				}

				return Task.CompletedTask;
			});

			// dstFilePath holds only the last file written, so Explorer opens with that one
			// selected.
			if (dstFilePath?.SafeExists() == true)
				MainHost.Instance.OpenExplorerAndSelectFile(dstFilePath);
		}
	}

	/// <summary>
	/// An outer callback takes priority and receives the action unchanged. Otherwise the action
	/// runs under the inline progress state, with the flags recomputed and the view re-rendered at
	/// its start. The finally block does both again, so the commands are recomputed even if the
	/// action throws.
	/// </summary>
	private async Task RunLocalProgressAsync(string text, Func<Task> action)
	{
		if (OuterRunLocalProgressAsync != null)
		{
			await OuterRunLocalProgressAsync(text, action);
			return;
		}

		try
		{
			await inlineProgress.RunImmediateAsync(async () =>
			{
				updateUi();
				await InvokeAsync(StateHasChanged);

				await action();
			}, text);
		}
		finally
		{
			updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}
}
