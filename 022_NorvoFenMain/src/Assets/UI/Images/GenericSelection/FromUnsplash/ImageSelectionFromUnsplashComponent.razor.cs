/*
 * Shows a paged, searchable gallery of Unsplash photos inside the generic image selection dialog
 * and reports the picked photos to the parent. The first render starts with no query. A search
 * submit, clearing the search and the pager links each go through LoadPhotosAsync, which empties
 * the selection, shows a spinner, fetches one page of 30, converts the photos to tiles and
 * recomputes the page count. When the gallery's selection changes, each tile is mapped back to the
 * Unsplash photo held in its Tag. The result is written into Results and raised through
 * NeedUpdateUi, and a double-click raises WantCloseWithOk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromUnsplash;



public sealed class ImageSelectionFromUnsplashComponent : RalvenorComponentBase
{
	/// <summary>
	/// Photos requested per page, and also the yardstick normalizeTotalPages uses to guess whether
	/// another page exists.
	/// </summary>
	private const int UnsplashPageSize = 30;
	private const string UnsplashLoadingTestId = "zp-image-selection-unsplash-loading";
	private const string UnsplashContentTestId = "zp-image-selection-unsplash-content";

	/// <summary>
	/// One source shared by all loads; its token goes to both the test delay and the API call.
	/// </summary>
	private readonly CancellationTokenSource _cts = new();
	/// <summary>
	/// Tile ids of the current page that are selected; it is replaced, not mutated, when the
	/// gallery reports changes.
	/// </summary>
	private HashSet<int> _selected = new();
	/// <summary>
	/// Zero-based; the API page sent is this plus one.
	/// </summary>
	private int currentPageIndex;
	/// <summary>
	/// Zero means no known pages, which hides the pager.
	/// </summary>
	private int totalPages;
	/// <summary>
	/// Tracks the input box on every keystroke; null stands for no query.
	/// </summary>
	private string? searchTerm = null;


	/// <summary>
	/// While set, the render shows only the error alert; each load resets it first.
	/// </summary>
	private Exception? _error = null;
	private bool canOK;
	private bool _isLoadingPhotos;
	private TileGallery.TileGallery? grid;

	/// <summary>
	/// Null while a page is loading; isPhotoContentLoading treats null as loading.
	/// </summary>
	private List<TileItem>? _photos = null;

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public GenericSelectionComponentModel? Model { get; set; }

	[Parameter]
	public IntermediateGenericSelectionComponentResult? Results { get; set; }

	[Parameter]
	public EventCallback<NeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

	[Parameter]
	public EventCallback<WantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

	private void updateUi()
	{
		// A null Results or null SelectedItems makes the lifted comparison false, so OK stays off.
		this.canOK = (this.Results?.SelectedItems?.Length > 0);
	}


	private async Task fillPhotos()
	{
		searchTerm = null;
		await LoadPhotosAsync(0, null, resetPager: true);
	}

	private bool needsPager => totalPages > 1;

	private bool canGoToNextPage => currentPageIndex < (totalPages - 1);
	private bool canGoToPreviousPage => currentPageIndex > 0;
	private bool isPhotoContentLoading => _isLoadingPhotos || _photos is null;

	/// <summary>
	/// The steps run in order: clamp the index, drop the old tiles and selection, render the
	/// spinner, then fetch, so the old page never stays visible beside a new one.
	/// </summary>
	private async Task LoadPhotosAsync(int targetPageIndex, string? query, bool resetPager)
	{
		_error = null;
		string? normalizedQuery = string.IsNullOrWhiteSpace(query) ? null : query.Trim();
		if (resetPager)
		{
			currentPageIndex = 0;
			totalPages = 0;
		}

		// A reset ignores targetPageIndex. Otherwise the index is clamped against the previous
		// page count, e.g. totalPages 5 and target 7 gives index 4.
		int desiredPageIndex = resetPager ? 0 : targetPageIndex;
		if (desiredPageIndex < 0)
		{
			desiredPageIndex = 0;
		}

		if (!resetPager && totalPages > 0 && desiredPageIndex >= totalPages)
		{
			desiredPageIndex = totalPages - 1;
		}

		currentPageIndex = desiredPageIndex;
		_photos = null;
		if (_selected.Count > 0)
		{
			// The parent and Results are told about the empty selection before it is cleared,
			// because the old ids belong to the previous page.
			await OnTileGallerySelectionChanged(new HashSet<int>());
		}
		_selected.Clear();
		_isLoadingPhotos = true;
		await InvokeAsync(StateHasChanged);
		// Yields so the spinner render can run before the request starts.
		await Task.Yield();

		try
		{
			await GenericImageSelectionUiTestDelay.DelayAsync(_cts.Token);
			var apiManager = new NorvoFen.BackendRuntime.WebApiAccessor.UnsplashRestApiManager(UnsplashApiModelHelper.GetServerInformation());
			var info = new NorvoFen.BackendRuntime.WebApiAccessor.UnsplashSearchInformation
			{
				Query = normalizedQuery,
				Page = currentPageIndex + 1,
				PerPage = UnsplashPageSize
			};

			var result = await apiManager.GetOrSearchPhotos(info, _cts.Token);
			// A null photo list becomes an empty list, which renders the "no images" message.
			var photosFromResult = result.Photos?.Select(p => UnsplashApiModelHelper.TransformToTile(p)).ToList() ?? new List<TileItem>();
			// The index is clamped again against the freshly computed page count.
			totalPages = normalizeTotalPages(result.TotalPages, result.Total, photosFromResult.Count, UnsplashPageSize, currentPageIndex);
			if (totalPages <= 0)
			{
				currentPageIndex = 0;
			}
			else if (currentPageIndex >= totalPages)
			{
				currentPageIndex = totalPages - 1;
			}
			_photos = photosFromResult;
			await InvokeAsync(StateHasChanged);
		}
		catch (Exception ex)
		{
			// The error stays on screen until the next load clears it.
			Zeta.VoyagerLibrary.Core.Logging.LoggerExtensions.Error(Zeta.VoyagerLibrary.Core.Logging.LogCentral.Current, ex, "Fehler beim Laden der Fotos von Unsplash: " + ex.Message);
			this._error = ex;
			this.StateHasChanged();
		}
		finally
		{
			// Runs after success and failure alike, so the spinner never stays up.
			_isLoadingPhotos = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Prefers the reported page count, then derives it from the total, e.g. 95 results at 30 per
	/// page gives ceil(3.17) = 4. With neither, a full page on index 2 yields 4 so Next stays
	/// usable, a partial page yields 3, and an empty first page yields 0.
	/// </summary>
	private static int normalizeTotalPages(int reportedTotalPages, int reportedTotal, int loadedPhotoCount, int perPage, int currentPageIndex)
	{
		if (reportedTotalPages > 0)
		{
			return reportedTotalPages;
		}

		if (reportedTotal > 0 && perPage > 0)
		{
			return Math.Max(1, (int)Math.Ceiling(reportedTotal / (double)perPage));
		}

		// Keep paging available until the returned page is clearly the last one.
		if (perPage > 0 && loadedPhotoCount >= perPage)
		{
			return currentPageIndex + 2;
		}

		if (loadedPhotoCount > 0)
		{
			return currentPageIndex + 1;
		}

		return currentPageIndex > 0 ? currentPageIndex + 1 : 0;
	}

	/// <summary>
	/// Direction is -1 or +1 from the pager links. When no page count is known only the lower bound
	/// is enforced, and no request is made if clamping leaves the index unchanged.
	/// </summary>
	private async Task NavigatePage(int direction)
	{
		if (direction == 0)
			return;

		int newIndex = currentPageIndex + direction;

		if (totalPages > 0)
		{
			if (newIndex < 0) newIndex = 0;
			if (newIndex >= totalPages) newIndex = totalPages - 1;
		}
		else if (newIndex < 0)
		{
			newIndex = 0;
		}

		if (newIndex == currentPageIndex)
			return;

		// Uses searchTerm as it is, and the input updates it on every keystroke.
		await LoadPhotosAsync(newIndex, searchTerm, resetPager: false);
	}

	/// <summary>
	/// Drops the query and reloads page one of the unfiltered listing.
	/// </summary>
	private async Task ClearSearch()
	{
		searchTerm = null;
		await LoadPhotosAsync(0, null, resetPager: true);
	}

	private async Task OnSubmit()
	{
		string? trimmed = searchTerm?.Trim();
		// Whitespace-only input becomes null, so the unfiltered listing is loaded.
		searchTerm = string.IsNullOrWhiteSpace(trimmed) ? null : trimmed;

		if (searchTerm is null)
		{
			await LoadPhotosAsync(0, null, resetPager: true);
			return;
		}

		await LoadPhotosAsync(0, searchTerm, resetPager: true);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// Loading after the first render lets that render show the spinner, since _photos starts
		// null.
		if (firstRender)
		{
			await this.fillPhotos();
		}
	}

	private async Task OnTileGalleryItemClick(TileItem obj)
	{
		// A single click only refreshes canOK; the selection itself arrives through
		// OnTileGallerySelectionChanged.
		this.updateUi();
		await Task.CompletedTask;
	}

	private async Task OnTileGalleryItemDoubleClick(TileItem item)
	{
		this.updateUi();
		// canOK reads Results, which OnTileGallerySelectionChanged filled beforehand.
		if (!this.canOK)
			return;

		if (this._selected.None())
			return;

		var selectedItems = getSelectedItems();
		await this.WantCloseWithOk.InvokeAsync(new WantCloseWithOkEventArgs
		{
			SelectedTab = GenericImageSelectionTab.Unsplash,
			SelectedItems = (this.Model?.Parameters.MultiSelect ?? false) ? selectedItems : new ExtendedGenericImageSelectionResultItem[] { selectedItems.First() }
		});
	}

	/// <summary>
	/// Copies the ids, maps them to result items and keeps only the first when multi-select is off.
	/// Then it stores them in Results, when one is given, and notifies the parent.
	/// </summary>
	private async Task OnTileGallerySelectionChanged(HashSet<int> ids)
	{
		this._selected = new HashSet<int>(ids);

		var selectedItems = getSelectedItems();
		if ((!(this.Model?.Parameters.MultiSelect ?? false)) && !selectedItems.None())
		{
			selectedItems = new ExtendedGenericImageSelectionResultItem[] { selectedItems.First() };
		}

		if (this.Results != null)
		{
			this.Results.SelectedTab = GenericImageSelectionTab.Unsplash;
			this.Results.SelectedItems = selectedItems;
		}

		// Must follow the Results assignment, because updateUi reads Results.
		this.updateUi();
		await NeedUpdateUi.InvokeAsync(new NeedUpdateUiEventArgs
		{
			SelectedTab = GenericImageSelectionTab.Unsplash,
			SelectedItems = selectedItems
		});
	}

	private ExtendedGenericImageSelectionResultItem[] getSelectedItems()
	{
		// Each id is looked up in the current page and its Tag is cast back to UnsplashPhoto. An
		// id with no tile still yields an item, with null URLs. "First" elsewhere means first in
		// the set's enumeration order.
		return this._selected.Select(x => (UnsplashPhoto?)this._photos?.FirstOrDefault(p => p.Id == x)?.Tag).Select(p => new ExtendedGenericImageSelectionResultItem()
		{
			ImageDownloadUrl = p?.Urls.Full,
			ImagePingEventUrl = p?.Links.DownloadLocation
		}).ToArray();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Error, loading and content are exclusive states, each returning early.
		if (_error != null)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "alert alert-danger p-4");
			builder.AddAttribute(2, "role", "alert");
			builder.AddMarkupContent(3, "\r\n\t\tFehler: ");
			builder.AddContent(4, _error.Message);
			builder.CloseElement();
			return;
		}

		if (isPhotoContentLoading)
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "h-100 d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(7, "data-testid", UnsplashLoadingTestId);
			builder.OpenComponent<LoadingSpinner>(8);
			builder.AddComponentParameter(9, "AlternativeText", "Fotos werden geladen…");
			builder.CloseComponent();
			builder.CloseElement();
			return;
		}

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "d-flex flex-column h-100");
		builder.AddAttribute(12, "data-testid", UnsplashContentTestId);

		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "class", "p-4");
		builder.OpenElement(15, "form");
		builder.AddAttribute(16, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, OnSubmit));
		// Stops the browser's own form submission so only OnSubmit runs.
		builder.AddEventPreventDefaultAttribute(17, "onsubmit", true);
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "input-group");
		builder.OpenElement(20, "input");
		builder.AddAttribute(21, "class", "form-control");
		builder.AddAttribute(22, "type", "text");
		builder.AddAttribute(23, "placeholder", "Suche");
		builder.AddAttribute(24, "value", BindConverter.FormatValue(searchTerm));
		// The binder only stores the text; nothing loads until submit.
		builder.AddAttribute(25, "oninput", EventCallback.Factory.CreateBinder(this, value => searchTerm = value, searchTerm));
		builder.SetUpdatesAttributeName("value");
		builder.CloseElement();
		builder.AddMarkupContent(26, "\r\n\r\n\r\n\t\t\t\t\t");
		builder.AddMarkupContent(27, "<button type=\"submit\" class=\"btn btn-outline-secondary zp-btn-image-search\" aria-label=\"Suchen\" title=\"Suchen\"><i class=\"bi bi-search zp-btn-only-icon\"></i>\r\n\t\t\t\t\t\t<span class=\"visually-hidden\">Suchen</span></button>");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// The pager appears only for two or more pages, and a link that cannot be used is hidden
		// by style rather than removed.
		if (needsPager)
		{
			builder.OpenElement(28, "div");
			builder.AddAttribute(29, "class", "zp-pager p-4 pt-0 pb-3");

			builder.OpenElement(30, "a");
			builder.AddAttribute(31, "href", "javascript:void(0)");
			builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigatePage(-1)));
			builder.AddAttribute(33, "style", canGoToPreviousPage ? "" : "display:none");
			builder.AddMarkupContent(34, "<i class=\"bi bi-chevron-left zp-btn-only-icon\"></i>\r\n\t\t\t\t\tZurück\r\n\t\t\t\t");
			builder.CloseElement();
			builder.AddMarkupContent(35, "\r\n\r\n\t\t\t\t");

			builder.OpenElement(36, "span");
			builder.AddContent(37, "Seite ");
			builder.AddContent(38, currentPageIndex + 1);
			builder.AddContent(39, " von ");
			builder.AddContent(40, totalPages);
			builder.CloseElement();
			builder.AddMarkupContent(41, "\r\n\r\n\t\t\t\t");

			builder.OpenElement(42, "a");
			builder.AddAttribute(43, "href", "javascript:void(0)");
			builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigatePage(1)));
			builder.AddAttribute(45, "style", canGoToNextPage ? "" : "display:none");
			builder.AddMarkupContent(46, "\r\n\t\t\t\t\tWeiter\r\n\t\t\t\t\t<i class=\"bi bi-chevron-right zp-btn-only-icon\"></i>");
			builder.CloseElement();

			builder.CloseElement();
		}

		// _photos is non-null here because the loading branch returned whenever it was null.
		if (_photos!.Count <= 0)
		{
			builder.AddMarkupContent(47, "<div class=\"alert alert-info p-4\"><i class=\"bi bi-info-circle\"></i>\r\n\t\t\t\tKeine Bilder gefunden.\r\n\t\t\t</div>");
		}
		else
		{
			builder.OpenElement(48, "div");
			builder.AddAttribute(49, "class", "h-100 p-4 pt-1 zp-scrollbar");
			// Uses a larger height offset when the pager row is present.
			builder.AddAttribute(50, "style", "--zp-scrollbar-calc-minus-height: " + (needsPager ? "119px" : "86px"));
			builder.OpenComponent<TileGallery.TileGallery>(51);
			builder.AddComponentParameter(52, "Items", (IEnumerable<TileItem>)_photos);
			builder.AddComponentParameter(53, "AllowDragAndDrop", false);
			builder.AddComponentParameter(54, "ShowSelectionToggle", this.Model?.Parameters.MultiSelect ?? false);
			builder.AddComponentParameter(55, "SelectedIds", _selected);
			// Only keeps the local set in step with the gallery; reporting happens in
			// OnSelectionChanged.
			builder.AddComponentParameter(56, "SelectedIdsChanged", EventCallback.Factory.Create<HashSet<int>>(this, s => _selected = new HashSet<int>(s)));
			builder.AddComponentParameter(57, "OnSelectionChanged", EventCallback.Factory.Create<HashSet<int>>(this, OnTileGallerySelectionChanged));
			builder.AddComponentParameter(58, "OnItemClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemClick));
			builder.AddComponentParameter(59, "OnItemDoubleClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemDoubleClick));
			builder.AddComponentReferenceCapture(60, value => grid = (TileGallery.TileGallery)value);
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
