/*
 * Implements an online stock-photo picker: a category tree, a paged tile gallery and a search
 * form. After the first render, fillCategories loads the categories, selects the first one and
 * calls fillPhotos. Tree selection, the pager links and search submits then reload the gallery
 * through fillPhotos or LoadSearchPhotosAsync. Those loaders share currentPageIndex, totalPages,
 * searchTerm, _photos and _selected. Gallery selections are kept as tile ids in _selected, and
 * getSelectedItems turns them into result items with download URLs. These go into Results and are
 * reported through NeedUpdateUi, and a double click with a selection raises WantCloseWithOk.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromUnsplash;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Collections;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromOnline;

public sealed class ImageSelectionFromOnlineComponent : RalvenorComponentBase
{
	private const string OnlineLoadingTestId = "zp-image-selection-online-loading";
	private const string OnlineContentTestId = "zp-image-selection-online-content";

	/// <summary>
	/// Zero-based page index; each API request sends currentPageIndex + 1. A totalPages of 0 means
	/// nothing is loaded yet or the server reported no pages.
	/// </summary>
	private int currentPageIndex;
	private int totalPages;
	private string? searchTerm;

	/// <summary>
	/// One token source is passed to every delay and API call, so a single cancellation would stop
	/// all pending loads together.
	/// </summary>
	private readonly CancellationTokenSource _cts = new();

	/// <summary>
	/// Takes priority over everything else in BuildRenderTree; each loader sets it back to null
	/// before it starts.
	/// </summary>
	private System.Exception? _error; // Fehler beim Laden

	/// <summary>
	/// Recomputed by updateUi from Results.SelectedItems, not from _selected, so it reflects what
	/// was last pushed to the parent.
	/// </summary>
	private bool canOK;

	private bool _isLoadingCategories;
	private bool _isLoadingPhotos;

	private DxTreeView? tree;
	private TileGallery.TileGallery? grid;

	/// <summary>
	/// Holds the category id that the tree should highlight; OnAfterRenderAsync consumes it once a
	/// tree reference exists.
	/// </summary>
	private System.Nullable<int> _categoryIdToSelect;
	private StockImagesCategoryViewModel? selectedCategory { get; set; }

	private List<StockImagesCategoryViewModel>? _categories; // Kategorien
	private List<TileItem>? _photos; // aktuelle Fotos

	/// <summary>
	/// searchTerm is written by the input binder on every keystroke, so this turns true while the
	/// user types, even before submit. It then hides the tree, and NavigatePage and
	/// SelectionChanged switch to search behaviour.
	/// </summary>
	private bool isSearchFilterActive => !string.IsNullOrWhiteSpace(searchTerm);

	private bool isPhotoContentLoading => _isLoadingCategories || _isLoadingPhotos;

	private bool needsPager => totalPages > 1;

	/// <summary>
	/// Example: with totalPages 3 the valid indices are 0 to 2, so Next is offered only while
	/// currentPageIndex is below 2.
	/// </summary>
	private bool canGoToNextPage => currentPageIndex < totalPages - 1;

	private bool canGoToPreviousPage => currentPageIndex > 0;

	/// <summary>
	/// Auswahl der Fotos, die in der Galerie angezeigt werden (gesamter Filter), wird durch die
	/// <see cref="GenericSelectionComponent"/> verwaltet (dort werden die Items zum OK als Ergebnis,
	/// mit Download Url, zusammenkopiert). Für einfachheit hier nur die Indizes der Fotos speichern,
	/// da diese nur für die aktuelle Galerie gültig sind.
	/// </summary>
	private HashSet<int> _selected = new HashSet<int>();

	[Parameter]
	public GenericSelectionComponentModel? Model { get; set; }

	[Parameter]
	public IntermediateGenericSelectionComponentResult? Results { get; set; }

	[Parameter]
	public EventCallback<NeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

	[Parameter]
	public EventCallback<WantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Tree selection runs after rendering because the tree reference is only captured during
	/// render. If tree is still null, _categoryIdToSelect is kept and retried on the next render.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if(firstRender)
			// Kategorien laden
			await fillCategories();


		if(_categoryIdToSelect is not null)
		{
			var categoryId = _categoryIdToSelect.Value;
			// Kategorie im Baum finden:
			if(tree is not null)
			{
				// Expands the ancestors so the node is visible, selects it, then expands the node
				// itself to show its children.
				tree!.ExpandToNode(n => n.DataItem is StockImagesCategoryViewModel cat
						&& cat.ID == categoryId);

				tree!.SelectNode(n => n.DataItem is StockImagesCategoryViewModel cat
						&& cat.ID == categoryId);

				tree!.SetNodeExpanded(n => n.DataItem is StockImagesCategoryViewModel cat
						&& cat.ID == categoryId,
						true);

				_categoryIdToSelect = null;
			}
		}
	}

	private void updateUi()
	{
		// When Results or SelectedItems is null, the lifted comparison null > 0 yields false, so
		// canOK becomes false.
		canOK = Results?.SelectedItems?.Length > 0;
	}

	/// <summary>
	/// Resets all content state and loads the category list. On success it selects the first
	/// category and loads its first photo page.
	/// </summary>
	private async Task fillCategories()
	{
		_error = null; // Fehlermeldung löschen
		_categories = null;
		_categoryIdToSelect = null;
		_photos = null;

		// The flag plus StateHasChanged shows the spinner, and Task.Yield lets that render happen
		// before the request starts.
		_isLoadingCategories = true;
		await InvokeAsync(StateHasChanged);
		await Task.Yield();

		try
		{
			await GenericImageSelectionUiTestDelay.DelayAsync(_cts.Token);

			// Anzeige der Kategorien, z.B. in einem Treeview
			var categoriesResult = await new StockImagesRestApiManager(UnsplashApiModelHelper.GetServerInformation())
				.GetCategories(new StockImagesCategoriesInformation(), _cts.Token);

			// Search, paging and selection are reset only after the categories arrived, so a
			// failed request leaves them unchanged.
			searchTerm = null;
			currentPageIndex = 0;
			totalPages = 0;
			_selected.Clear();

			var categories = categoriesResult.Categories?
				.Select(p => StockImagesApiModelHelper.TransformToViewModel(p))
				.ToList();
			_categories = categories;
			// Even with _categories set, the spinner stays because _isLoadingCategories is still
			// true; the tree appears after the finally block.
			await InvokeAsync(StateHasChanged);

			StockImagesCategoryViewModel? firstCategory = categories?.FirstOrDefault();

			if(firstCategory == null)
				selectedCategory = null; // keine Kategorie gefunden
			else
			{
				// Fotos laden
				_categoryIdToSelect = firstCategory.ID;
				// fillPhotos runs while _isLoadingCategories is still true. The return still
				// passes through finally, which clears that flag after the photos have loaded.
				selectedCategory = firstCategory;
				await fillPhotos(true);
				return;
			}
		}
		catch(Exception ex)
		{
			// The exception is logged and kept in _error, which makes BuildRenderTree show only
			// the error box.
			LogCentral.Current.Error(ex, $"Fehler beim Laden der Kategorien von StockImages: {ex.Message}");
			_error = ex;

			StateHasChanged();
		}
		finally
		{
			_isLoadingCategories = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Loads page currentPageIndex of selectedCategory; resetPager=true first forces page 0 and
	/// drops any search term.
	/// </summary>
	private async Task fillPhotos(bool resetPager = false)
	{
		_error = null; // Fehlermeldung löschen

		StockImagesCategoryViewModel? category = selectedCategory;
		if(resetPager)
		{
			currentPageIndex = 0;
			searchTerm = null;
			totalPages = 0;
		}
		_photos = null;

		// With no category, no request is made and the gallery gets a null item list.
		if(category == null)
		{
			totalPages = 0;
			_selected.Clear();
			return; // keine Kategorie, keine Fotos anzeigen
		}

		_isLoadingPhotos = true;
		await InvokeAsync(StateHasChanged);
		await Task.Yield();

		try
		{
			await GenericImageSelectionUiTestDelay.DelayAsync(_cts.Token);

			// Fotos im Grid anzeigen

			var api = new StockImagesRestApiManager(UnsplashApiModelHelper.GetServerInformation());
			// The requested index is captured so it can be checked against the totalPages the
			// server returns.
			int requestedPageIndex = currentPageIndex;

			var photosResult = await api.GetPhotos(new StockImagesPhotosInformation
			{
				CategoryId = category.ID,
				Page = requestedPageIndex + 1
			}, _cts.Token);

			totalPages = photosResult.TotalPages;
			// Example: requested index 5 (page 6) while the server reports 3 pages, so the index
			// becomes 2 and page 3 is fetched again. The second response's TotalPages is taken
			// without another check.
			if(totalPages <= 0)
				currentPageIndex = 0;
			else if(requestedPageIndex >= totalPages)
			{
				// Eventuell ist die alte Seite größer, als die neue,
				// z.B. beim Wechsel der Kategorie, bei einem Suchergebnis, etc.
				// Versuch mit der letzten gültigen Seite.

				currentPageIndex = totalPages - 1;
				photosResult = await api.GetPhotos(new StockImagesPhotosInformation
				{
					CategoryId = category.ID,
					Page = currentPageIndex + 1
				}, _cts.Token);
				totalPages = photosResult.TotalPages;
			}
			else
				currentPageIndex = requestedPageIndex;

			// Aktuelle Fotos in TileGallery anzeigen
			_photos = photosResult.Photos
				?.Select(p => StockImagesApiModelHelper.TransformToTile(p))
				.ToList();

			// The selection is cleared after the new tiles arrive because ids in _selected refer
			// to tiles of the previous page.
			await InvokeAsync(StateHasChanged);

			// Auswahl löschen
			_selected.Clear();
		}
		catch(Exception ex)
		{
			LogCentral.Current.Error(ex, $"Fehler beim Laden der Fotos von StockImages: {ex.Message}");
			_error = ex;

			StateHasChanged();
		}
		finally
		{
			_isLoadingPhotos = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Loads one page of search results for searchTerm. resetPager=true starts at page 0 and
	/// forgets totalPages; otherwise targetPageIndex is used after clamping.
	/// </summary>
	private async Task LoadSearchPhotosAsync(int targetPageIndex, bool resetPager)
	{
		_error = null;

		string? query = searchTerm?.Trim();
		// A blank or whitespace query falls back to the first page of the selected category.
		if(string.IsNullOrWhiteSpace(query))
		{
			searchTerm = null;
			await fillPhotos(true);
			return;
		}

		_photos = null;
		_selected.Clear();

		// Example: totalPages 4 and targetPageIndex 7 give index 3; a negative target becomes 0.
		// With totalPages 0 only the lower bound applies.
		int safeTargetPageIndex = resetPager ? 0 : targetPageIndex;
		if(safeTargetPageIndex < 0)
			safeTargetPageIndex = 0;
		if(!resetPager && totalPages > 0)
			safeTargetPageIndex = System.Math.Min(safeTargetPageIndex, totalPages - 1);
		if(resetPager)
		{
			currentPageIndex = 0;
			totalPages = 0;
		}
		else
			currentPageIndex = safeTargetPageIndex;

		_isLoadingPhotos = true;
		await InvokeAsync(StateHasChanged);
		await Task.Yield();

		try
		{
			await GenericImageSelectionUiTestDelay.DelayAsync(_cts.Token);

			var api = new StockImagesRestApiManager(UnsplashApiModelHelper.GetServerInformation());
			int requestedPageIndex = currentPageIndex;

			var searchResult = await api.SearchPhotos(new StockImagesSearchInformation
			{
				Query = query!,
				Page = requestedPageIndex + 1
			}, _cts.Token);

			// Same clamp-and-refetch as in fillPhotos, for result counts that changed between
			// requests.
			totalPages = searchResult.TotalPages;
			if(totalPages <= 0)
				currentPageIndex = 0;
			else if(requestedPageIndex >= totalPages)
			{
				currentPageIndex = totalPages - 1;
				searchResult = await api.SearchPhotos(new StockImagesSearchInformation
				{
					Query = query!,
					Page = currentPageIndex + 1
				}, _cts.Token);
				totalPages = searchResult.TotalPages;
			}
			else
				currentPageIndex = requestedPageIndex;

			_photos = searchResult.Photos
				?.Select(p => StockImagesApiModelHelper.TransformToTile(p))
				.ToList();
			await InvokeAsync(StateHasChanged);
		}
		catch(Exception ex)
		{
			LogCentral.Current.Error(ex, $"Fehler beim Laden der Fotos von StockImages: {ex.Message}");
			_error = ex;

			StateHasChanged();
		}
		finally
		{
			_isLoadingPhotos = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// direction is -1 or +1 from the pager. The target is clamped to the known page range, and
	/// nothing loads if it equals the current page, e.g. Back on index 0 gives -1, clamped to 0.
	/// </summary>
	private async Task NavigatePage(int direction)
	{
		if(direction == 0)
			return;

		if(isSearchFilterActive)
		{
			int searchStart = currentPageIndex + direction;
			if(totalPages > 0)
				searchStart = System.Math.Max(0, System.Math.Min(searchStart, totalPages - 1));
			else
				searchStart = System.Math.Max(searchStart, 0);

			if(searchStart == currentPageIndex)
				return;

			// The search loader sets currentPageIndex itself from the target, while the category
			// path below sets it first because fillPhotos reads it.
			await LoadSearchPhotosAsync(searchStart, false);
			return;
		}

		int start = currentPageIndex + direction;
		if(totalPages > 0)
			start = System.Math.Max(0, System.Math.Min(start, totalPages - 1));
		else
			start = System.Math.Max(start, 0);

		if(start == currentPageIndex)
			return;

		currentPageIndex = start;
		await fillPhotos();
	}

	/// <summary>
	/// Drops the search and reloads the first page of the selected category.
	/// </summary>
	private async Task ClearSearch()
	{
		searchTerm = null;
		await fillPhotos(true);
	}

	private async Task OnSubmit()
	{
		// The trimmed term is stored back, so a query with surrounding spaces is sent and shown
		// without them.
		searchTerm = searchTerm?.Trim();
		if(string.IsNullOrWhiteSpace(searchTerm))
		{
			searchTerm = null;
			await fillPhotos(true);
			return;
		}

		await LoadSearchPhotosAsync(0, true);
	}

	/// <summary>
	/// Only refreshes canOK; the selection itself reaches this component through
	/// OnTileGallerySelectionChanged.
	/// </summary>
	private async Task OnTileGalleryItemClick(TileItem _)
	{
		updateUi();
		await Task.CompletedTask;
	}

	/// <summary>
	/// Closes with OK only when Results already holds items and _selected is non-empty. Without
	/// MultiSelect only the first item, in HashSet enumeration order, is returned.
	/// </summary>
	private async Task OnTileGalleryItemDoubleClick(TileItem item)
	{
		updateUi();

		if(!canOK)
			// Kann keine OK-Selektion sein, kein Ergebnis
			return;

		// OK

		if(_selected.None())
			// Sollte nicht passieren (da canOK der Fall sein sollte)
			return;

		// Als Ergebnis sind alle ausgewählt

		var selectedSelectionItems = getSelectedItems();

		await WantCloseWithOk.InvokeAsync(new WantCloseWithOkEventArgs
		{
			SelectedTab = GenericImageSelectionTab.Online,
			// Nur wenn Multiselect alle, sonst nur das erste ausgewählte Element
			SelectedItems = Model?.Parameters.MultiSelect == true
				? selectedSelectionItems
				: [selectedSelectionItems.First()],
		});
	}

	/// <summary>
	/// Tree clicks are ignored while a search term is active, so the search results stay on screen.
	/// </summary>
	private async Task SelectionChanged(TreeViewNodeEventArgs args)
	{
		// Im Suchmodus die Kategorie nicht ändern

		if(isSearchFilterActive)
			return;

		// Baumknoten wurde gewählt, angezeigte Fotos der Kategorie müssen geholt werden (wenn geändert)

		var category = args.NodeInfo.DataItem as StockImagesCategoryViewModel;
		// Compares by ID, so re-selecting the same node does not reload; a null DataItem compared
		// with a null selection also counts as unchanged.
		if(selectedCategory?.ID == category?.ID)
		{
			// Es ist immer noch dieselbe wie vorher
			return;
		}

		// Neue Kategorie

		selectedCategory = category;

		// Auswahl initialisieren (ist eine Auswahl für ALLE Fotos, kann nicht wiederhergestellt werden)

		_selected.Clear();

		// Pagerung zurücksetzen (kann nicht wiederhergestellt werden, da nicht bekannt wäre, ab welcher Seite begonnen wird)
		currentPageIndex = 0;
		totalPages = 0;
		_photos = null;
		searchTerm = null;

		updateUi();

		// Laden im Hintergrund
		await fillPhotos(true);
	}

	/// <summary>
	/// Copies the gallery's set so later changes inside the gallery do not alter _selected. With
	/// MultiSelect or an empty selection all items are passed on, otherwise only the first.
	/// </summary>
	private async Task OnTileGallerySelectionChanged(HashSet<int> ids)
	{
		_selected = new HashSet<int>(ids);
		var selectedSelectionItems = getSelectedItems();

		// The null-conditional assignments are skipped entirely when Results is null.
		Results?.SelectedTab = GenericImageSelectionTab.Online;
		Results?.SelectedItems = Model?.Parameters.MultiSelect == true || selectedSelectionItems.None() ? selectedSelectionItems
			// Nur die erste Selektion nehmen (auch wenn sie leer sein sollte)
			: [selectedSelectionItems.First()];

		updateUi();
		await NeedUpdateUi.InvokeAsync(new NeedUpdateUiEventArgs
		{
			SelectedTab = GenericImageSelectionTab.Online,
			// Nur die erste Selektion nehmen (auch wenn sie leer sein sollte)
			SelectedItems = Model?.Parameters.MultiSelect == true || selectedSelectionItems.None() ? selectedSelectionItems
				// Nur die erste Selektion nehmen (auch wenn sie leer sein sollte)
				: [selectedSelectionItems.First()],
		});
	}

	/// <summary>
	/// Each selected tile id is looked up in the current _photos, and its Tag is read as the photo
	/// model. A missing tile or a null _photos gives a null download URL rather than dropping the
	/// item.
	/// </summary>
	private ExtendedGenericImageSelectionResultItem[] getSelectedItems()
	{
		return _selected.Select(x => (ExtendedGenericImageSelectionResultItem)new ExtendedGenericImageSelectionResultItem()
		{
			ImageDownloadUrl = ((StockImagesPhoto?)_photos?.FirstOrDefault(p => p.Id == x)?.Tag)?.ImageDownloadUrl,

			// Keine API vorhanden, um Downloads zu zählen
			ImagePingEventUrl = null
		}).ToArray();
	}

	/// <summary>
	/// Renders exactly one of: the error box, a category spinner while _categories is null, a photo
	/// spinner while either load flag is set, or the full content. Each branch uses its own
	/// sequence-number range.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if(_error != null)
		{
			// Fehleranzeige
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "alert alert-danger p-4");
			builder.AddAttribute(2, "role", "alert");
			builder.AddMarkupContent(3, "Fehler: ");
			builder.AddContent(4, _error.Message);
			builder.CloseElement();
			return;
		}

		if(_categories == null)
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "h-100 d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(7, "data-testid", OnlineLoadingTestId);
			builder.OpenComponent<LoadingSpinner>(8);
			builder.AddComponentParameter(9, "AlternativeText", "Kategorien werden geladen…");
			builder.CloseComponent();
			builder.CloseElement();
			return;
		}

		if(isPhotoContentLoading)
		{
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "h-100 d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(12, "data-testid", OnlineLoadingTestId);
			builder.OpenComponent<LoadingSpinner>(13);
			builder.AddComponentParameter(14, "AlternativeText", "Fotos werden geladen…");
			builder.CloseComponent();
			builder.CloseElement();
			return;
		}

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "d-flex flex-column h-100");
		builder.AddAttribute(17, "data-testid", OnlineContentTestId);

		// Suchformular
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "p-4");
		builder.OpenElement(20, "form");
		builder.AddAttribute(21, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, OnSubmit));
		// Prevents the browser's default form submission, so Enter or the button only runs
		// OnSubmit.
		builder.AddEventPreventDefaultAttribute(22, "onsubmit", true);
		builder.OpenElement(23, "div");
		builder.AddAttribute(24, "class", "input-group");
		builder.OpenElement(25, "input");
		builder.AddAttribute(26, "class", "form-control");
		builder.AddAttribute(27, "type", "text");
		builder.AddAttribute(28, "placeholder", "Suche");
		builder.AddAttribute(29, "value", BindConverter.FormatValue(searchTerm));
		// Writes searchTerm on each input event; this live value is what isSearchFilterActive
		// reads.
		builder.AddAttribute(30, "oninput", EventCallback.Factory.CreateBinder(this, new Action<string?>(value => searchTerm = value), searchTerm));
		builder.SetUpdatesAttributeName("value");
		builder.CloseElement();
		builder.AddMarkupContent(32,
			"<button type=\"submit\" class=\"btn btn-outline-secondary zp-btn-image-search\" aria-label=\"Suchen\" title=\"Suchen\">" +
			"<i class=\"bi bi-search zp-btn-only-icon\"></i> <span class=\"visually-hidden\">Suchen</span></button>");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(34, "div");
		builder.AddAttribute(35, "class", "d-flex flex-grow-1 overflow-hidden");

		// Kategorien
		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "h-100 ps-4 zp-scrollbar");
		// The tree is hidden with CSS rather than removed while searching, so its reference and
		// node state survive the search.
		builder.AddAttribute(38, "style", "--zp-scrollbar-calc-minus-height: 86px; " + (isSearchFilterActive ? "display: none" : string.Empty));
		builder.OpenComponent<ZetaDxTreeView>(39);
		builder.AddComponentParameter(40, "Data", _categories);
		builder.AddComponentParameter(41, "CssClass", "zp-treeview-no-button");
		builder.AddComponentParameter(42, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(43, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		builder.AddComponentParameter(44, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
		builder.AddComponentParameter(45, "AllowSelectNodes", true);
		builder.AddComponentParameter(46, "SelectionChanged", EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, SelectionChanged));
		// Maps the flat category list into a hierarchy: each item's ParentId points at another
		// item's ID, and Name is the node text.
		builder.AddAttribute(47, "DataMappings", (RenderFragment)(mappings =>
		{
			mappings.OpenComponent<DxTreeViewDataMapping>(48);
			mappings.AddComponentParameter(49, "Text", "Name");
			mappings.AddComponentParameter(50, "Key", "ID");
			mappings.AddComponentParameter(51, "IconCssClass", "bi bi-folder");
			mappings.AddComponentParameter(52, "ParentKey", "ParentId");
			mappings.CloseComponent();
		}));
		builder.AddAttribute(53, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(context => text =>
		{
			var category = (StockImagesCategoryViewModel)context.DataItem;
			text.OpenElement(54, "span");
			text.AddAttribute(55, "class", "zp-treeview-item-text");
			text.AddEventPreventDefaultAttribute(56, "oncontextmenu", true);
			text.AddContent(57, category.Name);
			text.CloseElement();
		}));
		// This reference is what OnAfterRenderAsync uses to expand and select _categoryIdToSelect.
		builder.AddComponentReferenceCapture(58, value => tree = (ZetaDxTreeView)value);
		builder.CloseComponent();
		builder.CloseElement();

		// Fotos
		builder.OpenElement(60, "div");
		builder.AddAttribute(61, "class", "flex-grow-1 h-100");

		// The pager appears only with more than one page; the Back and Next links stay in the
		// markup but are hidden at the range ends.
		if(needsPager)
		{
			builder.OpenElement(62, "div");
			builder.AddAttribute(63, "class", "zp-pager p-4 pt-0 pb-3");

			builder.OpenElement(64, "a");
			builder.AddAttribute(65, "href", "javascript:void(0)");
			builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigatePage(-1)));
			builder.AddAttribute(67, "style", canGoToPreviousPage ? "" : "display:none");
			builder.AddMarkupContent(68, "<i class=\"bi bi-chevron-left zp-btn-only-icon\"></i> Zurück");
			builder.CloseElement();

			builder.OpenElement(70, "span");
			builder.AddContent(71, "Seite ");
			// Shown one-based, e.g. index 0 of 3 pages reads "Seite 1 von 3".
			builder.AddContent(72, currentPageIndex + 1);
			builder.AddContent(73, " von ");
			builder.AddContent(74, totalPages);
			builder.CloseElement();

			builder.OpenElement(76, "a");
			builder.AddAttribute(77, "href", "javascript:void(0)");
			builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigatePage(1)));
			builder.AddAttribute(79, "style", canGoToNextPage ? "" : "display:none");
			builder.AddMarkupContent(80, "Weiter <i class=\"bi bi-chevron-right zp-btn-only-icon\"></i>");
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.OpenElement(81, "div");
		builder.AddAttribute(82, "class", "h-100 p-4 pt-1 zp-scrollbar");
		// The height offset is larger when the pager row is present, so the scroll area still fits
		// the panel.
		builder.AddAttribute(83, "style", "--zp-scrollbar-calc-minus-height: " + (needsPager ? "119px" : "86px"));
		builder.OpenComponent<TileGallery.TileGallery>(84);
		builder.AddComponentParameter(85, "Items", _photos);
		builder.AddComponentParameter(86, "AllowDragAndDrop", false);
		builder.AddComponentParameter(87, "ShowSelectionToggle", Model?.Parameters.MultiSelect ?? false);
		builder.AddComponentParameter(88, "SelectedIds", _selected);
		// Both callbacks replace _selected with a copy; OnSelectionChanged additionally updates
		// Results and notifies the parent.
		builder.AddComponentParameter(89, "SelectedIdsChanged", EventCallback.Factory.Create<HashSet<int>>(this, new Action<HashSet<int>>(ids => _selected = new HashSet<int>(ids))));
		builder.AddComponentParameter(90, "OnSelectionChanged", EventCallback.Factory.Create<HashSet<int>>(this, OnTileGallerySelectionChanged));
		builder.AddComponentParameter(91, "OnItemClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemClick));
		builder.AddComponentParameter(92, "OnItemDoubleClick", EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemDoubleClick));
		builder.AddComponentReferenceCapture(93, value => grid = (TileGallery.TileGallery)value);
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}
}
