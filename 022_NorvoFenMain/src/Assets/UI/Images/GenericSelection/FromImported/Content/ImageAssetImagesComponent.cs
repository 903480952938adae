/*
 * Shows the image assets of one category as a tile gallery and reports which tiles are selected.
 * The category id comes from FillWithCategoryImages or from the model. doFill loads that
 * category's assets from the project's asset manager, turns them into tiles and picks an initial
 * selection. The gallery updates _selected through its callbacks, and _lastNotifiedSelection lets
 * notifySelectionChangedIfNeeded skip SelectedImageChanged when the set has not changed. A double
 * click asks the parent to close with the clicked id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Services;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromImported.Content;

public sealed class ImageAssetImagesComponent : RalvenorComponentBase {
	[Parameter] public GenericSelectionComponentModel Model { get; set; } = default!;

	[Parameter] public IntermediateGenericSelectionComponentResult Results { get; set; } = default!;

	[Parameter] public EventCallback<ImageAssetImagesSelectedImageChangedEventArgs> SelectedImageChanged { get; set; }
	[Parameter] public EventCallback<ImageAssetImagesReloadCategoryEventArgs> ReloadCategory { get; set; }
	[Parameter] public EventCallback<ImageAssetImagesWantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

	[Inject] MainFormContext Context { get; set; } = default!;

	/// <summary>
	/// Set by FillWithCategoryImages and takes precedence over the model's category id in
	/// getSelectedCategoryId.
	/// </summary>
	private int? _selectedCategoryId;
	/// <summary>
	/// The category doFill last loaded, which checkFill compares against; it is only assigned for
	/// ids above zero.
	/// </summary>
	private int? _previouslySelectedCategoryId;

	private List<TileItem> _photos = new();
	private HashSet<int> _selected = new();

	private NorvoFen.Main.Assets.UI.Images.TileGallery.TileGallery grid = default!;

	/// <summary>
	/// Limits the fill in OnParametersSetAsync to the first parameter pass, so only
	/// FillWithCategoryImages reloads after that.
	/// </summary>
	bool _didInitiallyFill;

	/// <summary>
	/// Kept as its own copy and compared by content, so repeated renders do not repeat the same
	/// notification.
	/// </summary>
	HashSet<int> _lastNotifiedSelection = new();

	private void updateUi() {
	}

	public int[] GetSelectedIds() => _selected.ToArray();

	/// <summary>
	/// Reloads unconditionally, even for the category already shown, and mirrors the id into the
	/// model.
	/// </summary>
	public async Task FillWithCategoryImages(int categoryId) {
		_selectedCategoryId = categoryId;

		if (Model is not null) {
			Model.FromImported_SelectedCategoryId = categoryId;
		}
		doFill();
		updateUi();
		await notifySelectionChangedIfNeeded();
	}

	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();

		if(_didInitiallyFill)
			return;
		_didInitiallyFill = true;
		checkFill();
		updateUi();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender) {
		await base.OnAfterRenderAsync(firstRender);
		// A selection chosen during the initial fill reaches the parent here, once rendering has
		// finished.
		await notifySelectionChangedIfNeeded();
	}

	private void checkFill() {
		// On the first call _previouslySelectedCategoryId is still null, so the int-to-null
		// comparison is true and a fill always happens.
		if (Model?.FromImported_TreeDataSource == null || getSelectedCategoryId() != _previouslySelectedCategoryId)
			doFill();
	}

	private void doFill() {
		int categoryId = getSelectedCategoryId();
		// A missing id maps to 0 in getSelectedCategoryId, so this branch also covers having no
		// category.
		if (categoryId <= 0) {
			_photos = new List<TileItem>();
			_selected = new HashSet<int>();
			return;
		}

		var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;
		WebImageAssetCollection assets = project.AssetManager.GetImageAssetsByCategoryID(categoryId);
		_photos = assets
			.Select(a => a.Transform(true).Transform())
			.ToList();

		_previouslySelectedCategoryId = categoryId;

		if (Model?.Parameters?.SelectedAsset != null) {
			// For example, with a preset asset ID of 42 that is in the list, the selection is
			// {42}; if 42 is absent it falls back to the first tile's id, and with no tiles it is
			// empty.
			_selected = _photos.Any(p => p.Id == Model.Parameters.SelectedAsset.ID)
				? [Model.Parameters.SelectedAsset.ID]
				: _photos.Count > 0 ? [_photos[0].Id] : [];
		} else {
			// With no preset asset, the first tile is preselected whenever the category has
			// images.
			_selected = _photos.Count > 0 ? [_photos[0].Id] : [];
		}
	}

	private IList<TileItem> getSelectedItems() {
		return _photos.Where(p => _selected.Contains(p.Id)).ToList();
	}

	private IList<TileItem> getSelectedNonSvgItems() {
		return _photos.Where(p => _selected.Contains(p.Id) && p.Tag is WebImageAssetCompactViewModel m && !m.IsSvgImage).ToList();
	}

	private int getSelectedCategoryId() {
		// For example, if no id was passed in and the model holds 7, this returns 7; if both are
		// null it returns 0.
		return _selectedCategoryId ?? Model?.FromImported_SelectedCategoryId ?? 0;
	}

	private async Task OnTileGalleryItemClick(TileItem _) {
		updateUi();
		await Task.CompletedTask;
	}

	private async Task OnTileGalleryItemDoubleClick(TileItem item) {
		updateUi();
		// Only the clicked tile's id is sent, whatever else is selected.
		await WantCloseWithOk.InvokeAsync(new ImageAssetImagesWantCloseWithOkEventArgs() { ImageAssetIds = [item.Id] });
	}

	private async Task notifySelectionChangedIfNeeded() {
		// SetEquals ignores order, so {3,5} and {5,3} count as unchanged.
		if(_selected.SetEquals(_lastNotifiedSelection))
			return;

		HashSet<int> notifiedSelection = new();
		foreach(int id in _selected)
			notifiedSelection.Add(id);
		_lastNotifiedSelection = notifiedSelection;

		await SelectedImageChanged.InvokeAsync(new ImageAssetImagesSelectedImageChangedEventArgs() {
			ImageAssetIds = _selected.ToArray()
		});
	}

	/// <summary>
	/// Records the set as already notified before invoking, so the after-render check does not
	/// report it a second time.
	/// </summary>
	private async Task OnTileGallerySelectionChanged(HashSet<int> ids) {
		_selected = new HashSet<int>(ids);

		HashSet<int> notifiedSelection = new();
		foreach(int id in _selected)
			notifiedSelection.Add(id);
		_lastNotifiedSelection = notifiedSelection;

		updateUi();
		await SelectedImageChanged.InvokeAsync(new ImageAssetImagesSelectedImageChangedEventArgs() {
			ImageAssetIds = _selected.ToArray()
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder) {
		builder.OpenComponent<NorvoFen.Main.Assets.UI.Images.TileGallery.TileGallery>(0);
		builder.AddComponentParameter(1, "Items", (IEnumerable<TileItem>)_photos);
		builder.AddComponentParameter(2, "AllowDragAndDrop", false);
		// The selection toggle appears only in multi-select mode and stays off when there is no
		// model.
		builder.AddComponentParameter(3, "ShowSelectionToggle", Model?.Parameters.MultiSelect ?? false);
		builder.AddComponentParameter(4, "SelectedIds", _selected);
		// This only copies the set and raises no notification; the parent is told through
		// OnSelectionChanged.
		builder.AddComponentParameter(5, "SelectedIdsChanged",
			EventCallback.Factory.Create<HashSet<int>>(this, (HashSet<int> s) => { _selected = new HashSet<int>(s); }));
		builder.AddComponentParameter(6, "OnSelectionChanged",
			EventCallback.Factory.Create<HashSet<int>>(this, OnTileGallerySelectionChanged));
		builder.AddComponentParameter(7, "OnItemClick",
			EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemClick));
		builder.AddComponentParameter(8, "OnItemDoubleClick",
			EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemDoubleClick));
		builder.AddComponentReferenceCapture(9, value => grid = (NorvoFen.Main.Assets.UI.Images.TileGallery.TileGallery)value);
		builder.CloseComponent();
	}
}

public sealed class ImageAssetImagesWantCloseWithOkEventArgs : EventArgs {
	public required int[] ImageAssetIds { get; init; }
}

public sealed class ImageAssetImagesSelectedImageChangedEventArgs : EventArgs {
	public required int[] ImageAssetIds { get; init; }
}

public sealed class ImageAssetImagesReloadCategoryEventArgs : EventArgs {
	public required int CategoryId { get; init; }
}
