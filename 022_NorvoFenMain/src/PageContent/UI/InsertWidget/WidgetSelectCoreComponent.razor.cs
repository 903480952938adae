/*
 * Shows the widgets that can be inserted as a grid of selectable cards, loaded in the background
 * for a category, a search or the recently-used list. Parameter changes reach checkFill. It
 * compares category and search text with the last fill, increments a version counter and hands a
 * fill method to a background runner. On the renderer's context, the fill applies its result only
 * if its version is still current and it has not been cancelled. Selection is held in each card's
 * IsSelected flag. Value and ValueModel read and write that flag, and SelectCard raises the
 * binding callbacks. Disposal cancels the shared token source that every fill receives.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.AppHost.RegistryPaths;
using NorvoFen.Main.PageContent.UI.InsertWidget.Infos;
using NorvoFen.Main.PageContent.UI.InsertWidget.Mru;
using NorvoFen.Main.Pages.UI.InsertNewPage;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.InsertWidget;

using MoreLinq.Extensions;

public sealed class WidgetSelectCoreComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	#region CardModel class -----------------------------------------------------------------

	/// <summary>
	/// Wraps one widget entry with its per-card UI state. The current selection is whichever card
	/// in the list has IsSelected set, and SelectCard leaves at most one card flagged.
	/// </summary>
	private sealed class CardModel
	{
		public required InsertWidgetItemInfoModel WidgetInfo { get; init; }
		public bool IsSelected { get; set; }

		public string Title => WidgetInfo.Text;
		public string Description => WidgetInfo.ToolTipText;
		public string CategoryName => WidgetInfo.ElementInformation?.CategoryUIName;

		private string _imageSrc;
		private bool _didReadImage;

		/// <summary>
		/// Builds a data URI once and caches it, including a null result, through _didReadImage.
		/// Bitmap data wins over SVG. An entry with both gives data:&lt;detected
		/// mime&gt;;base64,... from the bitmap, SVG alone gives data:image/svg+xml;base64,..., and
		/// neither gives null.
		/// </summary>
		public string ImageSrc
		{
			get
			{
				if (_didReadImage)
				{
					return _imageSrc;
				}

				_didReadImage = true;
				if (WidgetInfo.BitmapImageBase64 is { Length: > 0 })
				{
					string base64 = WidgetInfo.BitmapImageBase64;
					string mime = ZpMainImageHelper.DetectMimeType(base64);
					_imageSrc = $"data:{mime};base64,{base64}";
				}
				else if (WidgetInfo.SvgImageBase64 is { Length: > 0 })
				{
					string base64 = WidgetInfo.SvgImageBase64;
					_imageSrc = $"data:image/svg+xml;base64,{base64}";
				}
				else
				{
					_imageSrc = null;
				}

				return _imageSrc;
			}
		}

		/// <summary>
		/// Position of the style in the allowed-style array before sorting, so the tab order of the
		/// displayed cards follows the source order rather than the sorted order.
		/// </summary>
		public int TabIndex { get; init; }

		/// <summary>Reference to the card DOM element, used for scroll-into-view.</summary>
		public ElementReference ElementRef { get; set; }
	}

	#endregion

	public WidgetSelectCoreComponent()
	{
		// This token source is shared by every background fill started from checkFill; only the
		// no-category branch of checkFill replaces it.
		_wantCancelCalculation = new CancellationTokenSource();
	}
	public void Dispose()
	{
		doDispose();
	}

	public ValueTask DisposeAsync()
	{
		doDispose();
		return ValueTask.CompletedTask;
	}

	/// <summary>
	/// Both dispose paths cancel the shared token, so a running fill throws at its final
	/// cancellation check and never assigns the list.
	/// </summary>
	private void doDispose()
	{
		_wantCancelCalculation.Cancel();
	}

	/// <summary>
	/// Forces a refill even when category and search text are unchanged. It is dispatched through
	/// InvokeAsync and not awaited, so Reload returns before the fill has started.
	/// </summary>
	public void Reload()
	{
		InvokeAsync(async () =>
		{
			await checkFill(force: true);
		});
	}

	#region Fields

	private CancellationTokenSource _wantCancelCalculation;
	/// <summary>
	/// Category and search text used by the last fill; checkFill compares against them to decide
	/// whether a new fill is needed.
	/// </summary>
	private InsertWidgetRootCategoryInfoModel _previousCategory;
	private string _previousSearchText;
	/// <summary>
	/// Incremented for each fill started; a finished fill applies its result only if its captured
	/// number still equals this value, so results of superseded fills are dropped.
	/// </summary>
	private int _fillVersion;
	private ElementReference cardContainer;
	private bool _isLoading;

	#endregion

	#region Properties

	[Parameter] public InsertWidgetComponentModel Model { get; set; }

	/// <summary>
	/// Grouped mode shows category headings. Flat mode shows only the cards.
	/// Search-result mode never groups.
	/// </summary>
	[Parameter]
	public WidgetSelectCoreMode Mode { get; set; }

	/// <summary>
	/// The consumer's own search-text field value.
	/// </summary>
	[Parameter]
	public string SearchFilter { get; set; }

	/// <summary>
	/// Fired when the user clicks the "Alle Widgets anzeigen" link shown when
	/// nothing was found - the consumer is expected to clear its own
	/// search-text field so this component's normal filtered results return.
	/// </summary>
	[Parameter]
	public EventCallback ClearSearchFilter { get; set; }

	/// <summary>
	/// Clears the local copy first so the comparison in checkFill sees a changed search text on its
	/// next run, then lets the consumer clear its own field.
	/// </summary>
	private async Task WantShowAllWidgets()
	{
		SearchFilter = string.Empty;
		await ClearSearchFilter.InvokeAsync();
	}

	private WidgetSelectCoreComponent.CardModel[] list;
	private bool _finishedBw;

	private InsertWidgetRootCategoryInfoModel _category;

	[Parameter]
	public InsertWidgetRootCategoryInfoModel Category
	{
		get => _category;
		// Only a real change notifies CategoryChanged and schedules a non-forced refill. Neither
		// is awaited, so the setter returns at once and the refill runs later on the renderer's
		// context.
		set
		{
			if (_category != value)
			{
				_category = value;
				CategoryChanged.InvokeAsync(value);

				// nicht blockieren
				InvokeAsync(async () =>
				{
					await checkFill(force: false);
				});
			}
		}
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		// do not block
		await base.OnParametersSetAsync();
		await checkFill(force: false);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		if (firstRender)
		{
			await checkFill(force: false);
		}
	}

	/// <summary>
	/// Starts a refill only when forced or when Category or SearchFilter differ from the last
	/// fill's values; a change of Mode or Model alone starts none. Each started fill captures a new
	/// version number for its background task.
	/// </summary>
	private async Task checkFill(bool force)
	{
		if (force
			|| _previousCategory != Category
			|| _previousSearchText != SearchFilter)
		{
			_previousCategory = Category;
			_previousSearchText = SearchFilter;
			int fillVersion = ++_fillVersion;

			// Except for search results, wait until Category is known.
			if (Category is null && Mode != WidgetSelectCoreMode.SearchResult)
			{
				// Cancel any still-running previous fill before resetting, so a
				// late old fill cannot overwrite what we clear here.
				await _wantCancelCalculation.CancelAsync();

				_finishedBw = false;
				// After CancelAsync, TryReset cannot succeed because cancellation was already
				// requested, so a new source replaces the old one and later fills get a live
				// token.
				if (!_wantCancelCalculation.TryReset())
				{
					_wantCancelCalculation = new CancellationTokenSource();
				}
				// An empty array rather than null makes the render show the empty message instead
				// of the loading indicator.
				list = [];
				_isLoading = false;

				await InvokeAsync(StateHasChanged);
			}
			else if (Mode == WidgetSelectCoreMode.MruCategory)
			{
				// A null list makes BuildRenderTree show the loading indicator until the fill
				// assigns its result. An older fill still running is not cancelled here and is
				// dropped by the version check.
				list = null;
				_isLoading = true;
				await InvokeAsync(StateHasChanged);

				// The fill runs in the background with the current shared token and reports
				// failures through handleFillError.
				BlazorFireAndForgetTaskRunner.Run(
					"WidgetSelectCoreComponent.coreDoFillMru",
					ct => coreDoFillMru(fillVersion, ct),
					_wantCancelCalculation.Token,
					handleFillError
				);
			}
			else
			{
				list = null;
				_isLoading = true;
				await InvokeAsync(StateHasChanged);

				// Same hand-off as the recently-used branch; coreDoFillNormal chooses between
				// search data and category data itself.
				BlazorFireAndForgetTaskRunner.Run(
					"WidgetSelectCoreComponent.coreDoFillNormal",
					ct => coreDoFillNormal(fillVersion, ct),
					_wantCancelCalculation.Token,
					handleFillError
				);
			}
		}
	}

	/// <summary>
	/// Selects the card first so Value reflects it, then raises DoubleClickedCard with the widget
	/// entry; a null card is ignored.
	/// </summary>
	private void SelectCardAndDoubleClick(CardModel selectedCard)
	{
		if (selectedCard == null)
		{
			return;
		}

		SelectCard(selectedCard);
		DoubleClickedCard.InvokeAsync(selectedCard.WidgetInfo);
	}

	/// <summary>
	/// Clears every flag and then sets the chosen one, so a null argument deselects everything.
	/// Both change callbacks read Value and ValueModel back from the list afterwards, so they
	/// report the new selection, or null after a deselect; they are not awaited.
	/// </summary>
	private void SelectCard(CardModel selectedCard)
	{
		foreach (CardModel card in list ?? [])
		{
			card.IsSelected = false;
		}

		if (selectedCard != null)
		{
			selectedCard.IsSelected = true;
		}

		ValueChanged.InvokeAsync(Value);
		ValueModelChanged.InvokeAsync(ValueModel);
	}

	/// <summary>
	/// Path of the card's insert button: it selects the card, then raises InsertCardClicked with
	/// its widget entry.
	/// </summary>
	private void OpenCard(CardModel selectedCard)
	{
		if (selectedCard != null)
		{
			SelectCard(selectedCard);
			InsertCardClicked.InvokeAsync(selectedCard.WidgetInfo);
		}
	}

	/// <summary>
	/// Runs on the component's dispatcher so the flags change and the rerender happen there. The
	/// exception goes to the application host for reporting, and the list is left as it was.
	/// </summary>
	private async Task handleFillError(Exception x)
	{
		await InvokeAsync(() =>
		{
			_isLoading = false;
			_finishedBw = true;
			MainHost.Instance.NotifyAboutException(x);
			StateHasChanged();
		});
	}

	[Parameter]
	public InsertWidgetItemInfoModel ValueModel
	{
		// Derives the model from the first selected card; null while loading or when nothing is
		// selected.
		get => list?.FirstOrDefault(c => c.IsSelected)?.WidgetInfo;
		set
		{
			if (value != null)
			{
				// Matches by case-insensitive Text, so a model for a widget not in the list
				// matches nothing and clears any current selection.
				CardModel item = list?.FirstOrDefault(l => l.WidgetInfo.Text.EqualsNoCase(value.Text));
				// Selection changes only when the matched title differs from the selected one.
				// Example: if "Text" is already selected, an incoming model with Text "TEXT"
				// matches that same card, and nothing happens.
				if (ValueModel?.Text != item?.Title)
				{
					SelectCard(item);
					ValueModelChanged.InvokeAsync(value);
				}
			}
			else
			{
				if (ValueModel != null)
				{
					SelectCard(null);
					ValueModelChanged.InvokeAsync(value);
				}
			}
		}
	}

	[Parameter]
	public string Value
	{
		get => ValueModel?.Text;
		set
		{
			// Null or whitespace values are ignored, so Value cannot clear the selection; only
			// setting ValueModel to null does.
			if (!string.IsNullOrWhiteSpace(value))
			{
				if (!EqualityComparer<string>.Default.Equals(ValueModel?.Text, value))
				{
					// Case-insensitive lookup; when no card matches, SelectCard(null) deselects
					// all cards.
					CardModel item = list?.FirstOrDefault(l => l.WidgetInfo.Text.EqualsNoCase(value));
					SelectCard(item);
					ValueChanged.InvokeAsync(value);
				}
			}
		}
	}

	[Parameter] public EventCallback<InsertWidgetItemInfoModel> ValueModelChanged { get; set; }
	[Parameter] public EventCallback<InsertWidgetItemInfoModel> DoubleClickedCard { get; set; }

	/// <summary>
	/// "Einfügen"-Button geklickt.
	/// Object is type of InsertWidgetItemInfoModel.
	/// </summary>
	[Parameter] public EventCallback<InsertWidgetItemInfoModel> InsertCardClicked { get; set; }

	[Parameter] public EventCallback<string> ValueChanged { get; set; }
	[Parameter] public EventCallback<InsertWidgetRootCategoryInfoModel> CategoryChanged { get; set; }

	#endregion

	/// <summary>
	/// Delegates the search to the project's widget cache, scoped to the model's area name. The
	/// result then goes through the allowed-style filtering in coreDoFillNormal.
	/// </summary>
	private IEnumerable<ArticleSelectElementInformation> doApplyFilter(string filterText, CancellationToken cancellationToken)
	{
		var project = MainHost.Instance.Project;
		WidgetSelectionCacheManager widgetSelectionManager = project.WidgetSelectionCacheManager;

		var result = widgetSelectionManager.GetAllStylesBySearchTerm(
			filterText,
			Model?.BeautifiedAreaName,
			cancellationToken
		);
		return result;
	}

	/// <summary>
	/// Keeps the styles whose names appear among the recently-used entries (case-insensitive),
	/// including explicit inline-editing styles. It filters them by the model's rules and orders
	/// the cards by stored MRU position, then by text.
	/// </summary>
	private async Task coreDoFillMru(int fillVersion, CancellationToken cancellationToken)
	{
		try
		{
			var project = MainHost.Instance.Project;
			WidgetSelectionCacheManager widgetSelectionManager = project.WidgetSelectionCacheManager;

			// Load MRU entries
			var mruHelper = new InsertWidgetMruHelper();
			IEnumerable<InsertWidgetMruEntryModel> mruEntries = mruHelper.GetMruEntries();

			IEnumerable<ArticleSelectElementInformation> selectInfos =
				widgetSelectionManager.GetAllStyles(includeExplicitInlineEditing: true, cancellationToken: cancellationToken)
					.Where(s => mruEntries.Any(m => m.SymbolicName.EqualsNoCase(s?.Name)));

			ArticleSelectElementInformation[] selectInfoStyle = getEffectiveStylesThatAreAllowed(selectInfos);

			var tempList = selectInfoStyle
				.Index()
				.Where(i => i.Value != null)
				.Select(i =>
				{
					var widgetInfo = new InsertWidgetItemInfoModel
					{
						IsMruEntry = true,
						OrderPosition = mruEntries.First(m => m.SymbolicName.EqualsNoCase(i.Value?.Name)).OrderPosition,
						ElementInformation = i.Value,
						IsArticleStyle = i.Value?.IsArticleStyle ?? true,
						IsArticleGroup = i.Value?.IsArticleGroup ?? false,
						Text = i.Value?.Description,
						ToolTipText = i.Value?.NameIntelligent,
						ChildCategoryOrderPosition = 0,
						BitmapImageBase64 = i.Value?.BitmapImageBytes == null ? null : Convert.ToBase64String(i.Value?.BitmapImageBytes),
						SvgImageBase64 = i.Value?.SvgImageBytes == null ? null : Convert.ToBase64String(i.Value?.SvgImageBytes)
					};
					return new CardModel
					{
						TabIndex = i.Key,
						WidgetInfo = widgetInfo
					};
				})
				.ToArray();

			tempList = tempList
				.OrderBy(s => s.WidgetInfo.OrderPosition)
				.ThenBy(s => s.WidgetInfo.Text)
				.ToArray();

			// Applied on the renderer's context. A cancellation throws into the catch below, and a
			// newer version drops this result. Otherwise the list is replaced and its first card
			// selected.
			await InvokeAsync(() =>
			{
				cancellationToken.ThrowIfCancellationRequested();
				if (fillVersion != _fillVersion)
				{
					return;
				}
				list = tempList;
				_isLoading = false;

				if (list.Any())
				{
					SelectCard(list.First());
				}
				StateHasChanged();
			});
		}
		catch (OperationCanceledException)
		{
			LogAndTraceHelper.LogInfo("'WidgetSelectCoreComponent'. Füllen abgebrochen.");
		}
		finally
		{
			// Set even after a cancellation or a dropped result.
			_finishedBw = true;
		}
	}

	private async Task coreDoFillNormal(int fillVersion, CancellationToken cancellationToken)
	{
		try
		{
			var project = MainHost.Instance.Project;
			WidgetSelectionCacheManager widgetSelectionManager = project.WidgetSelectionCacheManager;
			// Search applies only in SearchResult mode with a non-empty Model.SearchFilter; the
			// SearchFilter parameter only drives change detection in checkFill. In SearchResult
			// mode with an empty filter, the category path runs with a null root category if
			// Category is unset.
			bool isFilter = Mode == WidgetSelectCoreMode.SearchResult
				&& !string.IsNullOrEmpty(Model?.SearchFilter);

            IEnumerable<ArticleSelectElementInformation> selectInfos = isFilter
                ? doApplyFilter(Model?.SearchFilter ?? string.Empty, cancellationToken)
                : widgetSelectionManager.GetStylesForRootCategory(Category?.RootCategory, cancellationToken);

			ArticleSelectElementInformation[] selectInfoStyle = getEffectiveStylesThatAreAllowed(selectInfos);

			var tempList = selectInfoStyle
				.Index()
				.Where(i => i.Value != null)
				.Select(i =>
				{
					// The child category position is computed only on the category path; search
					// results get 0.
					var widgetInfo = new InsertWidgetItemInfoModel
					{
						ElementInformation = i.Value,
						IsArticleStyle = i.Value?.IsArticleStyle ?? true,
						IsArticleGroup = i.Value?.IsArticleGroup ?? false,
						Text = i.Value?.Description,
						ToolTipText = i.Value?.NameIntelligent,
						ChildCategoryOrderPosition = isFilter
							? 0
							: getChildCategoryOrderPosition(i.Value),
						OrderPosition = i.Value?.OrderPosition ?? 0,
						BitmapImageBase64 = i.Value?.BitmapImageBytes == null ? null : Convert.ToBase64String(i.Value?.BitmapImageBytes),
						SvgImageBase64 = i.Value?.SvgImageBytes == null ? null : Convert.ToBase64String(i.Value?.SvgImageBytes)
					};
					return new CardModel
					{
						TabIndex = i.Key,
						WidgetInfo = widgetInfo
					};
				})
				.ToArray();

			// Search results sort by title only. Category lists sort by child category position,
			// then the style's own position, then category name, then title. Example: positions
			// (1, 5) come before (2, 0), whatever the titles.
			tempList = isFilter
				? tempList
					.OrderBy(s => s.WidgetInfo.Text)
					.ToArray()
				: tempList
					.OrderBy(s => s.WidgetInfo.ChildCategoryOrderPosition)
					.ThenBy(s => s.WidgetInfo.OrderPosition)
					.ThenBy(s => s.WidgetInfo.ElementInformation?.CategoryUIName)
					.ThenBy(s => s.WidgetInfo.Text)
					.ToArray();

			await InvokeAsync(() =>
			{
				cancellationToken.ThrowIfCancellationRequested();
				if (fillVersion != _fillVersion)
				{
					return;
				}
				list = tempList;
				_isLoading = false;

				if (list.Any())
				{
					SelectCard(list.First());
				}
				StateHasChanged();
			});
		}
		catch (OperationCanceledException)
		{
			LogAndTraceHelper.LogInfo("'WidgetSelectCoreComponent'. Füllen abgebrochen.");
		}
		finally
		{
			_finishedBw = true;
		}
	}

	/// <summary>
	/// Finds the style's child category by case-insensitive internal name in the current root
	/// category. A null style, a missing root category or no match all give 0, which sorts those
	/// styles first.
	/// </summary>
	private int getChildCategoryOrderPosition(ArticleSelectElementInformation ei)
	{
		if (ei == null)
		{
			return 0;
		}

		WebStyleChildCategoryCollection childs = Category?.RootCategory?.ChildCategories ?? [];
		if (childs.Count <= 0)
		{
			return 0;
		}

		WebStyleChildCategory tempChild = childs.FirstOrDefault(c => c.InternalName.EqualsNoCase(ei.CategoryInternalName));
		return tempChild?.OrderPosition ?? 0;
	}

    /// <summary>
    /// A style passes if any valid name is "*", the model's all-category name or the style's own
    /// name. The style must also be allowed in the area and pass the quantity check for the area
    /// and page. A null Model or name list lets nothing through. Survivors then go through
    /// doHandleStyleToAdd.
    /// </summary>
    private ArticleSelectElementInformation[] getEffectiveStylesThatAreAllowed(IEnumerable<ArticleSelectElementInformation> styles)
    {
        return styles
            .Where(style => Model?.ValidArticleStyleNames?.Any(it =>
                (it == "*" ||
                it == Model.AllCategoryName ||
                style?.Name == it) &&
                (style?.IsAllowedForArea(Model.BeautifiedAreaName) ?? false) &&
                ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(style.ArticleStyle, Model.BeautifiedAreaName,Model.Page))
                ?? false)
            ?.Where(articleSelectInformation => doHandleStyleToAdd(articleSelectInformation))
            ?.ToArray();
    }

    /// <summary>
    /// Repeats the name and area test. Only when IgnoreMarked is true does it also drop styles
    /// whose ArticleStyle is marked for explicit inline editing; a null ArticleStyle is kept.
    /// </summary>
    private bool doHandleStyleToAdd(ArticleSelectElementInformation articleSelectInformation)
    {
		bool valid =
            Model?.ValidArticleStyleNames?.Any(Remark =>
                (Remark == "*"
                || Remark == Model.AllCategoryName
                || Remark == articleSelectInformation?.Name)
					&& (articleSelectInformation?.IsAllowedForArea(Model.BeautifiedAreaName) ?? false)) == true;
		if (!valid)
            return false;

		if (Model?.IgnoreMarked != true)
            return true;

        return articleSelectInformation?.ArticleStyle is not { IsExplicitInlineEditingStyle: true };
    }

	/// <summary>
	/// Arrow Left/Right to move the selection within the cards.
	/// </summary>
	private void HandleKeyDown(KeyboardEventArgs e)
	{
		if (list is null)
		{
			return;
		}

		// Position of the selected card. Example: with five cards and the third selected, index is
		// 2 and ArrowRight selects the fourth. Arrows at either end do nothing, so the selection
		// does not wrap.
		int index = (list is null ? -1 : list.Index().FirstOrDefault(c => c.Value.IsSelected).Key);
		if (index == -1)
		{
			return;
		}

		if (e.Key == "ArrowLeft")
		{
			if (index > 0)
			{
				SelectCard(list[index - 1]);
			}
		}
		else if (e.Key == "ArrowRight")
		{
			if (index < list.Length - 1)
			{
				SelectCard(list[index + 1]);
			}
		}
	}

	/// <summary>Scrolls the given card into view via scrollToElement.</summary>
	private async Task ScrollIntoView(CardModel card)
	{
		// The reference exists only after the card has rendered, since BuildRenderTree captures
		// it.
		await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
	}

	/// <summary>
	/// Three states: a null list shows the loading component, an empty list a message, and
	/// otherwise a focusable container whose keydown handler drives arrow navigation.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (list == null)
		{
			builder.OpenComponent<Loading>(0);
			builder.AddComponentParameter(1, "AlternativeText", "Widgets werden geladen…");
			builder.CloseComponent();
			return;
		}

		if (list.Length == 0)
		{
			// The category and recently-used modes only report emptiness. Other modes offer a link that clears
			// the search via the consumer.
			if (Mode is WidgetSelectCoreMode.Category or WidgetSelectCoreMode.MruCategory)
			{
				builder.AddMarkupContent(2, "<div class=\"alert alert-warning\" role=\"alert\">Keine Widgets vorhanden.</div>");
				return;
			}

			// The link's click runs WantShowAllWidgets, which clears the search through the
			// consumer.
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "alert alert-warning");
			builder.AddAttribute(5, "role", "alert");
			builder.AddMarkupContent(6, "Keine Widgets gefunden. ");
			builder.OpenElement(7, "a");
			builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WantShowAllWidgets));
			builder.AddContent(9, "Alle Widgets anzeigen");
			builder.CloseElement();
			builder.CloseElement();
			return;
		}

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "zp-card zp-widgets-list");
		builder.AddAttribute(12, "tabindex", "0");
		builder.AddAttribute(13, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
		builder.AddElementReferenceCapture(14, value => cardContainer = value);

		string lastCategoryName = null;
		foreach (CardModel card in list)
		{
			// A heading is written whenever a card's category name differs case-insensitively from
			// the previous card's, so the grouping depends on the order the fill produced.
			if (Mode == WidgetSelectCoreMode.Category && !card.CategoryName.EqualsNoCase(lastCategoryName))
			{
				lastCategoryName = card.CategoryName;
				builder.OpenElement(15, "div");
				builder.AddAttribute(16, "class", "zp-card-category");
				builder.AddContent(17, card.CategoryName);
				builder.CloseElement();
			}

			// Classes combine: selected cards add "selected", article groups add
			// "zp-design-block".
			string cssClass = "card";
			if (card.IsSelected)
			{
				cssClass += " selected";
			}
			if (card.WidgetInfo.IsArticleGroup)
			{
				cssClass += " zp-design-block";
			}

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", cssClass);
			builder.AddAttribute(20, "tabindex", card.TabIndex);
			// Each lambda captures its own loop card, so its handlers act on the card they were
			// rendered for.
			builder.AddAttribute(21, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectCardAndDoubleClick(card)));
			builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectCard(card)));
			// Stores the DOM reference on the card for ScrollIntoView.
			builder.AddElementReferenceCapture(23, value => card.ElementRef = value);

			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "zp-card-img");
			builder.OpenElement(26, "img");
			builder.AddAttribute(27, "src", card.ImageSrc);
			builder.AddAttribute(28, "class", "card-img-top");
			builder.AddAttribute(29, "alt", card.Title);
			builder.AddAttribute(30, "loading", "lazy");
			builder.AddAttribute(31, "decoding", "async");
			builder.CloseElement();
			builder.OpenElement(33, "button");
			builder.AddAttribute(34, "class", "btn btn-primary");
			builder.AddAttribute(35, "type", "button");
			builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCard(card)));
			builder.AddMarkupContent(37, "Einfügen");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(39, "div");
			builder.AddAttribute(40, "class", "card-body");
			builder.OpenElement(41, "span");
			builder.AddAttribute(42, "class", "card-text");
			builder.AddContent(43, card.Description);
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
