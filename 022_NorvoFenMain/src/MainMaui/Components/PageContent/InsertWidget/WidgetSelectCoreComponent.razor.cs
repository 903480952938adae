/*
 * Shows the widgets that can be inserted as a grid of cards and lets the user select, double-click
 * or insert one. The cards are filled in the background from the project's widget selection cache,
 * by category, by search text or from MRU entries. checkFill is the single entry point for
 * filling: it compares the current category and search text with those of the last fill, cancels
 * any running fill through a shared cancellation source, clears the list so a loading indicator
 * renders, and starts a background task. Each fill keeps only allowed styles, sorts them, stores
 * the cards, selects the first one and re-renders through InvokeAsync. The selected card is the
 * only state behind Value and ValueModel, and every selection change raises ValueChanged and
 * ValueModelChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MoreLinq.Extensions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget.Infos;
using NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget.Mru;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget
{
    /// <summary>
    /// Implements both IDisposable and IAsyncDisposable, and both routes cancel a running fill in
    /// the same way.
    /// </summary>
    public sealed class WidgetSelectCoreComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Category and search text that the last fill was started for. checkFill compares them
        /// with the current values, the category by reference and the text by value, so repeated
        /// parameter sets with unchanged inputs start no new fill.
        /// </summary>
        private InsertWidgetRootCategoryInfoModel _previousCategory;
        private string _previousSearchText;
        /// <summary>
        /// Source whose token the running background fill observes. restartCalculation and the
        /// empty-category path cancel it and replace it with a fresh source.
        /// </summary>
        private CancellationTokenSource _wantCancelCalculation = new();
        /// <summary>
        /// Cards in display order. Null means a fill is in progress and the loading indicator
        /// renders; an empty array shows the no-widgets message.
        /// </summary>
        private CardModel[] list;
        /// <summary>
        /// Becomes true once a background fill has ended, however it ended. Disposal cancels the
        /// current source only while this is false.
        /// </summary>
        private bool _finishedBw;
        private ElementReference cardContainer;
        /// <summary>
        /// Set true when a fill starts and false when the background task returns.
        /// </summary>
        private bool _isLoading;

        [Parameter]
        public InsertWidgetComponentModel Model { get; set; }

        [Parameter]
        public WidgetSelectCoreMode Mode { get; set; }

        [Parameter]
        public string SearchFilter { get; set; }

        /// <summary>
        /// Wird aufgerufen wenn "Alle Widgets" klicken.
        /// </summary>
        [Parameter]
        public EventCallback ClearSearchFilter { get; set; }

        /// <summary>
        /// Clears the local search text and lets the parent clear its own. The refill happens when
        /// the next checkFill call sees the changed text.
        /// </summary>
        private async Task WantShowAllWidgets()
        {
            this.SearchFilter = string.Empty;
            await this.ClearSearchFilter.InvokeAsync();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Parameter sets are the main trigger for filling; checkFill itself skips the work
            // when category and search text are unchanged.
            await checkFill(false);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // On the first render a fill is requested again, which does work only if the inputs
            // changed since OnParametersSetAsync.
            if (firstRender)
            {
                await checkFill(false);
            }
        }

        /// <summary>
        /// Refills when force is true or when the category or search text differs from the last
        /// fill. Parameter sets, the first render, the Category setter and Reload all call this,
        /// and the previous-value check merges their overlapping calls into one fill. Example:
        /// after one category change, the Category setter and OnParametersSetAsync both call in;
        /// the first call records the new category, and the second finds nothing changed.
        /// </summary>
        private async Task checkFill(bool force)
        {
            if (force ||
                !ReferenceEquals(this._previousCategory, this.Category) ||
                this._previousSearchText != this.SearchFilter)
            {
                // Recorded before any await, so a call arriving during the awaits below sees the
                // new values and does not start a second fill.
                _previousCategory = this.Category;
                _previousSearchText = this.SearchFilter;

                // Without a category there is nothing to list, except in search mode, which fills
                // from the search text instead. The running fill is cancelled and an empty list
                // shows the no-widgets message.
                if (this.Category == null && Mode != WidgetSelectCoreMode.SearchResult)
                {
                    await this._wantCancelCalculation.CancelAsync();
                    _finishedBw = false;
                    // A cancelled source cannot be reset, so a new source replaces it for later
                    // fills.
                    this._wantCancelCalculation = new CancellationTokenSource();

                    this.list = [];
                    this._isLoading = false;
                    await InvokeAsync(StateHasChanged);
                    return;
                }

                // Both branches clear the list to show the loading indicator, then run the fill on
                // the thread pool with the token of a fresh source. An older fill that finishes
                // later therefore cannot overwrite the list.
                if (this.Mode == WidgetSelectCoreMode.MruCategory)
                {
                    CancellationToken token = this.restartCalculation();
                    this.list = null;
                    this._isLoading = true;
                    await InvokeAsync(StateHasChanged);

                    // Not awaited, so checkFill returns while the cards are built. The fill
                    // catches its own cancellation, so the lines after it run whether or not the
                    // fill completed.
                    _ = Task.Run(async () =>
                    {
                        await this.coreDoFillMru(token);
                        this._isLoading = false;
                        // After the fill, one more re-render is queued through the host's idle
                        // queue under this name.
                        _ = MainHost.Instance.IdleQueueProcessor.AddAsync("RefreshNextRenderAgainMru", async () =>
                        {
                            await InvokeAsync(StateHasChanged);

                        });
                    });
                }
                else
                {
                    CancellationToken token = this.restartCalculation();
                    this.list = null;
                    this._isLoading = true;
                    await InvokeAsync(StateHasChanged);

                    // Same flow as the MRU branch, using the category or search fill.
                    _ = Task.Run(async () =>
                    {
                        await this.coreDoFillNormal(token);
                        this._isLoading = false;
                        _ = MainHost.Instance.IdleQueueProcessor.AddAsync("RefreshNextRenderAgain", async () =>
                        {
                            await InvokeAsync(StateHasChanged);

                        });
                    });
                }
            }
        }

        /// <summary>
        /// Cancels the token held by any running fill and returns the token of a new source. The
        /// cancelled fill notices either inside the cache calls or at its
        /// ThrowIfCancellationRequested check, which comes before it assigns list.
        /// </summary>
        private CancellationToken restartCalculation()
        {
            this._wantCancelCalculation.Cancel();
            this._wantCancelCalculation = new CancellationTokenSource();
            return this._wantCancelCalculation.Token;
        }

        /// <summary>
        /// Selects the card first, so ValueChanged and ValueModelChanged fire before
        /// DoubleClickedCard receives the widget info.
        /// </summary>
        private void SelectCardAndDoubleClick(CardModel selectedCard)
        {
            if (selectedCard == null)
            {
                return;
            }
            this.SelectCard(selectedCard);
            _ = this.DoubleClickedCard.InvokeAsync(selectedCard.WidgetInfo);
        }

        /// <summary>
        /// Keeps at most one card selected by clearing every flag before setting the new one; null
        /// leaves no card selected. Both change callbacks receive values read back from list, so
        /// they report the new selection, or null when there is none.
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

            _ = this.ValueChanged.InvokeAsync(this.Value);
            _ = this.ValueModelChanged.InvokeAsync(this.ValueModel);
        }

        /// <summary>
        /// The insert button selects the card before raising InsertCardClicked; a null card is
        /// ignored.
        /// </summary>
        private void OpenCard(CardModel selectedCard)
        {
            if (selectedCard != null)
            {
                this.SelectCard(selectedCard);

                _ = this.InsertCardClicked.InvokeAsync(selectedCard.WidgetInfo);
            }
        }

        #region ** Shit Parameters **

        /// <summary>
        /// Assigning a different instance, compared by reference, raises CategoryChanged and queues
        /// checkFill on the renderer's dispatcher without awaiting it. Assigning the same instance
        /// again does nothing.
        /// </summary>
        [Parameter]
        public InsertWidgetRootCategoryInfoModel Category
        {
            get => this._category;
            set
            {
                if (!ReferenceEquals(this._category, value))
                {
                    this._category = value;
                    this.CategoryChanged.InvokeAsync(value);
                    this.InvokeAsync(() => this.checkFill(false));
                }
            }
        }
        private InsertWidgetRootCategoryInfoModel _category;

        /// <summary>
        /// Has no backing field. The getter reads the widget info of the selected card, so the
        /// value is null while list is null or while no card is selected.
        /// </summary>
        [Parameter]
        public InsertWidgetItemInfoModel ValueModel
        {
            get => this.list?.FirstOrDefault(c => c.IsSelected)?.WidgetInfo;
            set
            {
                // The card is matched by Text, ignoring case. While list is still null, both
                // newCard and the current value are null and their texts compare equal. The value
                // is then dropped, and this setter does not apply it later.
                if (value != null)
                {
                    CardModel newCard = this.list?.FirstOrDefault(l => l.WidgetInfo.Text.EqualsNoCase(value.Text));
                    if (this.ValueModel?.Text != newCard?.Title)
                    {
                        this.SelectCard(newCard);
                        // Raised here in addition to the ValueModelChanged call inside SelectCard.
                        _ = this.ValueModelChanged.InvokeAsync(value);
                    }
                }
                else
                {
                    // Null clears the selection only when a card is currently selected, so
                    // repeated nulls raise no callback.
                    if (this.ValueModel != null)
                    {
                        this.SelectCard(null);
                        _ = this.ValueModelChanged.InvokeAsync(value);
                    }
                }
            }
        }

        /// <summary>
        /// Text-based counterpart of ValueModel, read from the selected card.
        /// </summary>
        [Parameter]
        public string Value
        {
            get => this.ValueModel?.Text;
            set
            {
                // Null or whitespace values are ignored, so this setter cannot clear the
                // selection. A text with no matching card, compared ignoring case, selects nothing
                // and so clears the current selection.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!EqualityComparer<string>.Default.Equals(this.ValueModel?.Text, value))
                    {
                        CardModel newCard = this.list?.FirstOrDefault(l => l.WidgetInfo.Text.EqualsNoCase(value));
                        this.SelectCard(newCard);
                        _ = this.ValueChanged.InvokeAsync(value);
                    }
                }
            }
        }

        #endregion

        #region ** Events **

        [Parameter]
        public EventCallback<InsertWidgetItemInfoModel> ValueModelChanged { get; set; }

        [Parameter]
        public EventCallback<InsertWidgetItemInfoModel> DoubleClickedCard { get; set; }

        [Parameter]
        public EventCallback<InsertWidgetItemInfoModel> InsertCardClicked { get; set; }

        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }

        [Parameter]
        public EventCallback<InsertWidgetRootCategoryInfoModel> CategoryChanged { get; set; }

        #endregion

        /// <summary>
        /// Searches all cached styles for the term within the model's area. The search runs with
        /// CancellationToken.None rather than the fill's token.
        /// </summary>
        private IEnumerable<ArticleSelectElementInformation> doApplyFilter(string filterText)
        {
            WidgetSelectionCacheManager widgetSelectCacheManager = MainHost.Instance.Project.WidgetSelectionCacheManager;
            IEnumerable<ArticleSelectElementInformation> styles = widgetSelectCacheManager.GetAllStylesBySearchTerm(
                filterText, this.Model?.BeautifiedAreaName, CancellationToken.None);
            return styles;
        }

        /// <summary>
        /// Builds the MRU cards. The cached style list, with one item per article group, is
        /// narrowed to styles whose Name matches an MRU SymbolicName ignoring case, and then to
        /// allowed styles.
        /// </summary>
        private async Task coreDoFillMru(CancellationToken cancellationToken)
        {
            try
            {
                WidgetSelectionCacheManager widgetSelectCacheManager = MainHost.Instance.Project.WidgetSelectionCacheManager;

                InsertWidgetMruHelper insertWidgetMruHelper = new();
                IEnumerable<InsertWidgetMruEntryModel> mruEntries = insertWidgetMruHelper.GetMruEntries();
                IEnumerable<ArticleSelectElementInformation> listAll = widgetSelectCacheManager
                    .GetAllStyles(getOneItemForArticleGroup: true, cancellationToken)
                    .Where(s => mruEntries.Any(m => m.SymbolicName.EqualsNoCase(s?.Name)));
                ArticleSelectElementInformation[] effectiveStyles = this.getEffectiveStylesThatAreAllowed(listAll);

                //MoreLinq
                CardModel[] result = effectiveStyles
                    .Index().Where(i => i.Value != null)
                    .Select(i =>
                    {
                        // OrderPosition comes from the first MRU entry with the same name; the
                        // filter above kept only styles that have such an entry.
                        InsertWidgetItemInfoModel mi = new()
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
                            SvgImageBase64 = i.Value?.SvgImageBytes == null ? null : Convert.ToBase64String(i.Value?.SvgImageBytes),
                        };
                        CardModel card = new()
                        {
                            TabIndex = i.Key,
                            WidgetInfo = mi
                        };
                        return card;
                    }).ToArray();
                // MRU position decides the order and Text breaks ties. Example: entry A at
                // position 2 and entry B at position 1 give B first, then A; two entries that
                // share a position are ordered by Text.
                result = result
                    .OrderBy(s => s.WidgetInfo.OrderPosition)
                    .ThenBy(s => s.WidgetInfo.Text)
                    .ToArray();

                // A fill superseded by restartCalculation stops here, before it can replace the
                // list set by the newer fill.
                cancellationToken.ThrowIfCancellationRequested();
                list = null;
                list = result;
                // The first card is selected on the dispatcher, which raises the value callbacks
                // with that card.
                if (list.Any())
                {
                    await InvokeAsync(() =>
                    {
                        SelectCard(list.First());
                    });
                }
                await this.InvokeAsync(this.StateHasChanged);
            }
            catch (OperationCanceledException)
            {
                LogAndTraceHelper.LogInfo("'WidgetSelectCoreComponent'. Füllen abgebrochen.");
            }
            finally
            {
                // Set whether the fill completed, was cancelled or threw.
                this._finishedBw = true;
            }
        }

        /// <summary>
        /// Builds the cards for a category or for a search.
        /// </summary>
        private async Task coreDoFillNormal(CancellationToken cancellationToken)
        {
            try
            {
                WidgetSelectionCacheManager widgetSelectCacheManager = MainHost.Instance.Project.WidgetSelectionCacheManager;

                // Search mode with a non-empty Model.SearchFilter queries by that text; otherwise
                // the styles come from the current category's root category. The text is read from
                // Model, not from the SearchFilter parameter that checkFill compares.
                bool isFilter = this.Mode == WidgetSelectCoreMode.SearchResult &&
                                !string.IsNullOrEmpty(this.Model?.SearchFilter);
                IEnumerable<ArticleSelectElementInformation> listAll = isFilter ?
                    this.doApplyFilter(this.Model?.SearchFilter ?? string.Empty) :
                    widgetSelectCacheManager.GetStylesForRootCategory(this.Category?.RootCategory, cancellationToken);
                ArticleSelectElementInformation[] effectiveStyles = this.getEffectiveStylesThatAreAllowed(listAll);

                //MoreLinq
                CardModel[] result = effectiveStyles
                    .Index().Where(i => i.Value != null)
                    .Select(i =>
                    {
                        InsertWidgetItemInfoModel mi = new()
                        {
                            ElementInformation = i.Value,
                            IsArticleStyle = i.Value?.IsArticleStyle ?? true,
                            IsArticleGroup = i.Value?.IsArticleGroup ?? false,
                            Text = i.Value?.Description,
                            ToolTipText = i.Value?.NameIntelligent,
                            ChildCategoryOrderPosition =
                                isFilter ? 0 : this.getChildCategoryOrderPosition(i.Value),
                            OrderPosition = i.Value?.OrderPosition ?? 0,
                            BitmapImageBase64 = i.Value?.BitmapImageBytes == null ? null : Convert.ToBase64String(i.Value?.BitmapImageBytes),
                            SvgImageBase64 = i.Value?.SvgImageBytes == null ? null : Convert.ToBase64String(i.Value?.SvgImageBytes),
                        };

                        CardModel card = new()
                        {
                            TabIndex = i.Key,
                            WidgetInfo = mi
                        };
                        return card;
                    }).ToArray();

                // Search results sort by Text only. Category lists sort by child category
                // position, then the style's own OrderPosition, then category UI name, then Text.
                // Example: a style in child category position 1 comes before any style in position
                // 2, whatever their own positions. This grouping is what lets BuildRenderTree emit
                // one heading per category run.
                if (isFilter)
                {
                    result = result
                        .OrderBy(s => s.WidgetInfo.Text)
                        .ToArray();
                }
                else
                {
                    result = result
                        .OrderBy(s => s.WidgetInfo.ChildCategoryOrderPosition)
                        .ThenBy(s => s.WidgetInfo.OrderPosition)
                        .ThenBy(s => s.WidgetInfo.ElementInformation?.CategoryUIName)
                        .ThenBy(s => s.WidgetInfo.Text)
                        .ToArray();
                }

                // As in the MRU fill, a superseded fill stops here without touching list.
                cancellationToken.ThrowIfCancellationRequested();
                list = null;
                list = result;
                if (list.Any())
                {
                    await InvokeAsync(() =>
                    {
                        SelectCard(list.First());
                    });
                }
                await this.InvokeAsync(this.StateHasChanged);
            }
            catch (OperationCanceledException)
            {
                LogAndTraceHelper.LogInfo("'WidgetSelectCoreComponent'. Füllen abgebrochen.");
            }
            finally
            {
                this._finishedBw = true;
            }
        }

        /// <summary>
        /// Returns the OrderPosition of the current root category's child category whose
        /// InternalName matches the style's CategoryInternalName, ignoring case. A null style, a
        /// root category with no children or no match gives 0, and such styles sort as position 0.
        /// Example: with children Text at 1 and Media at 2, a style in Media gets 2.
        /// </summary>
        private int getChildCategoryOrderPosition(ArticleSelectElementInformation ei)
        {
            if (ei == null)
            {
                return 0;
            }

            RuntimeBusinessLogic.Layouts.Styles.Categories.WebStyleChildCategoryCollection col =
                this.Category?.RootCategory?.ChildCategories ?? [];
            if (col.Count > 0)
            {
                RuntimeBusinessLogic.Layouts.Styles.Categories.WebStyleChildCategory c =
                    col.FirstOrDefault(c => c.InternalName.EqualsNoCase(ei.CategoryInternalName));

                return c?.OrderPosition ?? 0;
            }

            return 0;
        }

        /// <summary>
        /// A style is kept only if doHandleStyleToAdd also agrees and at least one
        /// ValidArticleStyleNames entry meets all of these: it is "*", equals AllCategoryName or
        /// equals the style's Name; the style is allowed for the area; and the quantity rule for
        /// the page still permits it. A null Model or name list makes Any yield null, which fails
        /// the == true test and keeps nothing. Null styles fail the area check before ArticleStyle
        /// is read.
        /// </summary>
        private ArticleSelectElementInformation[] getEffectiveStylesThatAreAllowed(
            IEnumerable<ArticleSelectElementInformation> styles)
        {
            List<ArticleSelectElementInformation> result = styles
                .Where(style =>
                    this.Model?.ValidArticleStyleNames?.Any(it =>
                        (it == "*" || it == this.Model.AllCategoryName || style?.Name == it) &&
                        (style?.IsAllowedForArea(this.Model.BeautifiedAreaName) ?? false) &&
                        ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(
                            style.ArticleStyle, this.Model.BeautifiedAreaName, this.Model.Page)) ==
                    true &&
                    this.doHandleStyleToAdd(style)).ToList();
            return result.ToArray();
        }

        /// <summary>
        /// Repeats the name and area test. When IgnoreMarked is true, it then rejects styles whose
        /// ArticleStyle is an explicit inline editing style; styles without an ArticleStyle pass.
        /// </summary>
        private bool doHandleStyleToAdd(ArticleSelectElementInformation articleSelectInformation)
        {
            if (this.Model?.ValidArticleStyleNames?.Any(it =>
                    (it == "*" || it == this.Model.AllCategoryName || articleSelectInformation?.Name == it)
                    && (articleSelectInformation?.IsAllowedForArea(this.Model.BeautifiedAreaName) ?? false)
                ) == true)
            {
                if (this.Model?.IgnoreMarked == true)
                {
                    IOnPageInsertable articleStyle = articleSelectInformation?.ArticleStyle;
                    return !(articleStyle != null && articleStyle.IsExplicitInlineEditingStyle);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the selection one card with ArrowLeft or ArrowRight and stops at either end; other
        /// keys are ignored. The index is -1 only when list is null. With no card selected,
        /// FirstOrDefault yields a default pair with Key 0, so the keys act as if the first card
        /// were selected.
        /// </summary>
        private void HandleKeyDown(KeyboardEventArgs e)
        {
            int selectedIndex = this.list?.Index().FirstOrDefault(c => c.Value.IsSelected).Key ?? -1;

            if (this.list == null || selectedIndex == -1)
            {
                return;
            }

            if (e.Key == "ArrowLeft") // Move selection left
            {
                if (selectedIndex > 0)
                {
                    this.SelectCard(this.list[selectedIndex - 1]);
                }
            }
            else if (e.Key == "ArrowRight") // Move selection right
            {
                if (selectedIndex < this.list.Length - 1)
                {
                    this.SelectCard(this.list[selectedIndex + 1]);
                }
            }
        }

        private async Task ScrollIntoView(CardModel card)
        {
            await this.JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
        }

        /// <summary>
        /// Both dispose routes do the same synchronous work; DisposeAsync returns an already
        /// completed task.
        /// </summary>
        public void Dispose()
        {
            this.doDispose();
        }

        public ValueTask DisposeAsync()
        {
            this.doDispose();
            return new ValueTask(Task.CompletedTask);
        }

        /// <summary>
        /// Cancels the current source while a fill may still be running, so its cancellable cache
        /// calls and its final token check stop early.
        /// </summary>
        private void doDispose()
        {

            if (!this._finishedBw)
            {
                this._wantCancelCalculation.Cancel();
            }
        }

        /// <summary>
        /// Forces a refill even when the inputs are unchanged. It is queued on the dispatcher and
        /// not awaited, so it returns before the list is rebuilt.
        /// </summary>
        public void Reload()
        {
            this.InvokeAsync(() => this.checkFill(true));
        }

        /// <summary>
        /// Hand-written render tree. The constant sequence numbers identify each call site for the
        /// renderer's diffing, so each site must keep its own fixed number even inside the loop.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null list means a fill is running.
            if (this.list == null)
            {
                builder.OpenComponent<Loading>(0);
                builder.AddComponentParameter(1, "AlternativeText", "Widgets werden geladen…");
                builder.CloseComponent();
                return;
            }

            // Category and MruCategory modes show a plain message; other modes add a link that
            // runs WantShowAllWidgets.
            if (this.list.Length == 0)
            {
                if (this.Mode is WidgetSelectCoreMode.Category or WidgetSelectCoreMode.MruCategory)
                {
                    builder.AddMarkupContent(2, "<div class=\"alert alert-warning\" role=\"alert\">\n\t\t\tKeine Widgets vorhanden.\n\t\t</div>");
                    return;
                }

                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "alert alert-warning");
                builder.AddAttribute(5, "role", "alert");
                builder.AddMarkupContent(6, "\n\t\t\tKeine Widgets gefunden. ");
                builder.OpenElement(7, "a");
                builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.WantShowAllWidgets));
                builder.AddContent(9, "Alle Widgets anzeigen");
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "zp-card zp-widgets-list");
            // The container is focusable so that it receives the keydown events that HandleKeyDown
            // handles.
            builder.AddAttribute(12, "tabindex", "0");
            builder.AddAttribute(13, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, this.HandleKeyDown));
            builder.AddElementReferenceCapture(14, value => this.cardContainer = value);

            // In Category mode a heading is emitted whenever a card's category name differs from
            // the previous card's, ignoring case. Each run of consecutive cards with the same name
            // gets one heading.
            string lastCategoryName = null;
            foreach (CardModel card in this.list)
            {
                if (this.Mode == WidgetSelectCoreMode.Category && !card.CategoryName.EqualsNoCase(lastCategoryName))
                {
                    lastCategoryName = card.CategoryName;
                    builder.OpenElement(15, "div");
                    builder.AddAttribute(16, "class", "zp-card-category");
                    builder.AddContent(17, card.CategoryName);
                    builder.CloseElement();
                }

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
                // The lambdas capture the loop variable card, which is a fresh variable in each
                // foreach iteration, so each handler acts on its own card.
                builder.AddAttribute(21, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.SelectCardAndDoubleClick(card)));
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.SelectCard(card)));
                // Stores each card's rendered element so it can be passed to JavaScript.
                builder.AddElementReferenceCapture(23, value => card.ElementRef = value);

                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "zp-card-img");
                builder.OpenElement(26, "img");
                // ImageSrc is null when the widget has neither bitmap nor SVG data.
                builder.AddAttribute(27, "src", card.ImageSrc);
                builder.AddAttribute(28, "class", "card-img-top");
                builder.AddAttribute(29, "alt", card.Title);
                builder.CloseElement();
                builder.AddMarkupContent(30, "\n");
                builder.OpenElement(31, "button");
                builder.AddAttribute(32, "class", "btn btn-primary");
                builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.OpenCard(card)));
                builder.AddMarkupContent(34, "Einfügen");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(35, "\n");

                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "card-body");
                builder.OpenElement(38, "span");
                builder.AddAttribute(39, "class", "card-text");
                builder.AddContent(40, card.Description);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// View state for one card: the widget info, the selection flag, the tab index and the
        /// captured element reference.
        /// </summary>
        private sealed class CardModel
        {
            public InsertWidgetItemInfoModel WidgetInfo { get; init; }
            public bool IsSelected { get; set; }

            public string Title => this.WidgetInfo.Text;
            public string Description => this.WidgetInfo.ToolTipText;
            public string CategoryName => this.WidgetInfo.ElementInformation?.CategoryUIName;

            /// <summary>
            /// Marks that coreImageSrc already holds the computed result, which may be null.
            /// </summary>
            private bool _didReadImage;
            /// <summary>
            /// Built on first read and cached, including a null result, so later renders reuse it.
            /// The bitmap is preferred, and the SVG is used only when there is no bitmap data.
            /// Example: with only SVG data the result is data:image/svg+xml;base64, followed by
            /// that data.
            /// </summary>
            public string ImageSrc
            {
                get
                {
                    if (this._didReadImage)
                    {
                        return this.coreImageSrc;
                    }
                    this._didReadImage = true;

                    {
                        string base64 = this.WidgetInfo.BitmapImageBase64;
                        if (!string.IsNullOrEmpty(base64))
                        {
                            // The bitmap's MIME type is detected from the data itself rather than
                            // assumed.
                            string mimeType = ZpMainImageHelper.DetectMimeType(base64);
                            this.coreImageSrc = $"data:{mimeType};base64,{base64}";
                            return this.coreImageSrc;
                        }
                    }

                    {
                        string base64 = this.WidgetInfo.SvgImageBase64;
                        if (!string.IsNullOrEmpty(base64))
                        {
                            this.coreImageSrc = $"data:image/svg+xml;base64,{base64}";
                            return this.coreImageSrc;
                        }
                    }

                    this.coreImageSrc = null;
                    return this.coreImageSrc;
                }
            }

            private string coreImageSrc;

            public int TabIndex { get; init; }
            public ElementReference ElementRef { get; set; }
        }
    }
}
