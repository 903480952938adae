/*
 * Shows a modal popup where the user picks a widget (an article style) to insert into a named area
 * of a web page, and returns the pick to the modal's caller. On initialization a background task
 * asks the project's widget-selection cache which article style names are allowed for the page and
 * area. It keeps only root categories that contain one of those names and builds the left-hand tab
 * list, with a recently-used tab first when the MRU helper reports entries. The render tree is
 * built by hand: a loading placeholder until the task sets _isLoaded, then a search box, the tabs
 * and a WidgetSelectCoreComponent whose mode depends on the search filter and the active tab.
 * Choosing a card records it as an MRU entry and closes the modal with an Ok result, while the
 * cancel button, the popup's Closed event and DisposeAsync cancel instead, guarded by
 * didOkOrCancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget.Infos;
using NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget.Mru;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.PageContent.InsertWidget;

/// <summary>
/// Both dispose paths run doDispose; the async path also cancels the modal when neither OK nor
/// cancel has run yet.
/// </summary>
public sealed class InsertWidgetComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// Central state: the Page, AreaName and IgnoreMarked parameters are stored here, coreDoFill
    /// writes ValidArticleStyleNames and AllCategoryName into it, and it is passed as Model to the
    /// EditForm and to each WidgetSelectCoreComponent.
    /// </summary>
    private InsertWidgetComponentModel Model { get; } = new();

    /// <summary>
    /// Created on the first OnParametersSetAsync only, so later parameter updates reuse the same
    /// context and message store.
    /// </summary>
    private EditContext? editContext;
    private ValidationMessageStore? messageStore;

    /// <summary>
    /// Parameters write straight through to Model, so the background fill and the child components
    /// read them from one place.
    /// </summary>
    [Parameter]
    public WebPage Page
    {
        get => Model.Page;
        set => Model.Page = value;
    }

    [Parameter]
    public string AreaName
    {
        get => Model.AreaName;
        set => Model.AreaName = value;
    }

    [Parameter]
    public bool IgnoreMarked
    {
        get => Model.IgnoreMarked;
        set => Model.IgnoreMarked = value;
    }

    /// <summary>
    /// Cascaded by Blazored.Modal when this component is shown as a modal; both the OK and the
    /// cancel path close through it.
    /// </summary>
    [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }

    /// <summary>
    /// Single result object handed to ModalResult.Ok; only ArticleStyleToInsert is set here.
    /// </summary>
    private readonly InsertWidgetComponentResult results = new();

    /// <summary>
    /// Filled by coreDoFill on a background thread: index 0 is the MRU tab when one exists,
    /// followed by one tab per root category that has allowed styles.
    /// </summary>
    private List<InsertWidgetTabInfoModel> Tabs { get; } = [];

    /// <summary>
    /// Null while activeTabIndex is still -1 (before loading, or when no tabs were found) or out of
    /// range, e.g. index 3 with only 3 tabs.
    /// </summary>
    private InsertWidgetTabInfoModel? selectedTab =>
        activeTabIndex >= 0 && activeTabIndex < Tabs.Count ? Tabs[activeTabIndex] : null;

    /// <summary>
    /// Backing field for activeTabIndex; -1 means no tab is selected yet.
    /// </summary>
    private int fsv = -1;

    /// <summary>
    /// A real change clears the selected widget, because that card belonged to the previous tab,
    /// and requests a render; assigning the current value does nothing.
    /// </summary>
    private int activeTabIndex
    {
        get => fsv;
        set
        {
            if (fsv != value)
            {
                fsv = value;

                _selectedWidget = null;

                NotifyActiveTabChanged();
            }
        }
    }

    /// <summary>
    /// Root category of the active tab; for the MRU tab Info is null. The setter acts only when a
    /// tab is selected and the value differs.
    /// </summary>
    public InsertWidgetRootCategoryInfoModel category
    {
        get => selectedTab?.Info!;
        set
        {
            if (selectedTab != null && selectedTab.Info != value)
            {
                selectedTab.Info = value;
                NotifyActiveTabChanged();
            }
        }
    }

    private bool isMruCategorySelected => selectedTab?.IsMruCategory == true;

    /// <summary>
    /// Bound to the search text box; only a changed value calls NotifySearchFilterChanged, so
    /// re-sending the same text requests no extra render.
    /// </summary>
    private string? modelSearchFilter
    {
        get => Model.SearchFilter;
        set
        {
            if (value != Model.SearchFilter)
            {
                Model.SearchFilter = value;
                NotifySearchFilterChanged();
            }
        }
    }

    /// <summary>
    /// Cancelled only in doDispose while the fill is still running; coreDoFill checks it before
    /// publishing tabs and before selecting the first tab.
    /// </summary>
    private readonly CancellationTokenSource _wantCancelCalculation = new();
    /// <summary>
    /// Placeholder category for MRU mode, with no root category behind it.
    /// </summary>
    private readonly InsertWidgetRootCategoryInfoModel dummyMruCategory = new("Zuletzt verwendet", null);

    /// <summary>
    /// StateHasChanged goes through InvokeAsync, so this can be called from any thread and still
    /// render on the component's dispatcher.
    /// </summary>
    private void NotifySearchFilterChanged()
    {
        updateUi();
        InvokeAsync(StateHasChanged);
    }

    private void updateUi()
    {
    }

    private bool _isFilled;

    /// <summary>
    /// Guarded by _isFilled, so only the first call sets the flag.
    /// </summary>
    private void initiallyFill()
    {
        if (_isFilled)
        {
            return;
        }

        _isFilled = true;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();
        updateUi();

        // Attaches the validation handler and ties the message store to this context, so
        // validation messages are stored against Model's fields.
        if (editContext == null)
        {
            editContext = new EditContext(Model);

            editContext.OnValidationRequested += HandleValidationRequested;

            messageStore = new ValidationMessageStore(editContext);
        }
    }

    /// <summary>
    /// OnInitializedAsync runs once per instance; checkFillList adds its own _everRunBw guard so
    /// the fill starts at most once.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        checkFillList();
    }

    /// <summary>
    /// Switches buildFormContent from the loading placeholder to the real content; set after the
    /// tabs are built and also after a failure.
    /// </summary>
    private bool _isLoaded;
    private bool _everRunBw;


    private void checkFillList()
    {
        if (_everRunBw == false)
        {
            _everRunBw = true;

            // Runs on the thread pool so the cache queries don't block the first render; results
            // reach the UI through InvokeAsync(StateHasChanged).
            Task.Run(async () => { await coreDoFill(_wantCancelCalculation.Token); });
        }
    }

    /// <summary>
    /// Set in finally however the fill ends; doDispose cancels the token only while this is still
    /// false.
    /// </summary>
    private bool _finishedBw;

    private async Task coreDoFill(CancellationToken cancellationToken)
    {
        try
        {
            WidgetSelectionCacheManager wscm = MainHost.Instance.Project.WidgetSelectionCacheManager;
            // The allowed style names are stored on Model before the category filter below reads
            // them.
            Model.ValidArticleStyleNames =
                wscm.GetArticleStyleNamesAllowedForPageInArea(Page, AreaName, false, cancellationToken);
            Model.AllCategoryName = WebStyleManager.AllCategoryName?.ToLowerInvariant();

            IEnumerable<WebStyleRootCategory> tl = wscm.GetAllRootStyleCategories(cancellationToken);

            // Keeps a root category only if it has at least one style named in
            // ValidArticleStyleNames; e.g. with 5 root categories of which 2 qualify, l holds 2
            // entries and at most 3 tabs are built.
            List<InsertWidgetRootCategoryInfoModel> l = (from rootCategory in tl
                select new
                {
                    rootCategory,
                    add = wscm.HasValidArticleStylesInRootCategory(rootCategory, Model.ValidArticleStyleNames,
                        cancellationToken)
                }
                into t
                where t.add
                select new InsertWidgetRootCategoryInfoModel(t.rootCategory.UIName, t.rootCategory)).ToList();

            // Stops before Tabs is touched if disposal cancelled the token during the queries.
            cancellationToken.ThrowIfCancellationRequested();

            // Clearing first means the list holds only this run's tabs; rendering reads Tabs only
            // after _isLoaded is set below.
            Tabs.Clear();

            if (new InsertWidgetMruHelper().HasMruEntries())
            {
                Tabs.Add(new InsertWidgetTabInfoModel
                {
                    IsMruCategory = true,
                    Text = "Zuletzt verwendet",
                    TabIconCssClass = "fa fa-history",
                    Info = null
                });
            }
            
            Tabs.AddRange(l.Select(rootCategory => new InsertWidgetTabInfoModel
                {IsMruCategory = false, Text = rootCategory.GetText(), TabIconCssClass = "fa fa-cube", Info = rootCategory}).ToList());

            // _isLoaded is set before the second cancellation check, so a cancellation at that
            // point leaves the flag set but skips tab selection and the render request.
            _isLoaded = true;

            cancellationToken.ThrowIfCancellationRequested();

            // Goes through the activeTabIndex setter, which clears any selection and requests a
            // render; with no tabs the index stays -1 and category yields null.
            if (Tabs.Count > 0)
            {
                activeTabIndex = 0;
            }

            await InvokeAsync(StateHasChanged);
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            // Other failures are reported, and _isLoaded is still set so the popup leaves the
            // loading state and shows the search box with whatever tabs were added.
            MainHost.Instance.NotifyAboutException(ex);
            _isLoaded = true;
            await InvokeAsync(StateHasChanged);
        }
        finally
        {
            _finishedBw = true;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Calls the JavaScript function focusEditor once, after the first render has put the
            // popup markup into the DOM.
            await JSRuntime.InvokeAsync<string>("focusEditor");
        }
    }

    private void NotifyActiveTabChanged()
    {
        updateUi();
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Clears earlier messages on each validation request; if clearing throws, the error is
    /// reported and attached to the SearchFilter field.
    /// </summary>
    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
        try
        {
            messageStore?.Clear();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
            messageStore?.Add(() => Model.SearchFilter!, ex.Message);
        }
    }

    /// <summary>
    /// If reading the style or recording the MRU entry throws, the error is reported, shown on
    /// SearchFilter and the popup stays open. didOkOrCancel is set only after that step succeeds,
    /// so later close paths still cancel.
    /// </summary>
    private async Task HidePopupOK()
    {
        try
        {
            results.ArticleStyleToInsert = _selectedWidget?.ElementInformation?.ArticleStyle;

            new InsertWidgetMruHelper().AddMruEntry(_selectedWidget);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
            messageStore?.Add(() => Model.SearchFilter!, ex.Message);
            return;
        }

        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(results));
    }

    /// <summary>
    /// Marks the popup as handled before cancelling so OnPopupClosed and DisposeAsync don't cancel
    /// it a second time.
    /// </summary>
    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    private bool didOkOrCancel;

    private const string formId = "PageEditForm";

    /// <summary>
    /// Handler for the popup's Closed event, e.g. the header close button: if neither OK nor cancel
    /// has run, the modal is cancelled so the caller gets a cancelled result.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (didOkOrCancel == false)
        {
            await HidePopupCancel();
        }
    }

    public void Dispose()
    {
        doDispose();
    }

    /// <summary>
    /// Stops a fill that is still running so it doesn't publish tabs or request renders after
    /// disposal.
    /// </summary>
    private void doDispose()
    {
        if (_finishedBw == false)
        {
            _wantCancelCalculation.Cancel();
        }
    }

    public async ValueTask DisposeAsync()
    {
        doDispose();

        if (didOkOrCancel == false)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// Card chosen in the current tab or search; reset whenever the active tab changes and passed
    /// two-way to WidgetSelectCoreComponent as ValueModel.
    /// </summary>
    private InsertWidgetItemInfoModel? _selectedWidget;

    /// <summary>
    /// A double-click on a card and the card's insert action both confirm at once through
    /// HidePopupOK.
    /// </summary>
    private async Task OnDoubleClickedCard(InsertWidgetItemInfoModel e)
    {
        _selectedWidget = e;
        await HidePopupOK();
    }

    private async Task OnInsertCardClicked(InsertWidgetItemInfoModel e)
    {
        _selectedWidget = e;
        await HidePopupOK();
    }

    /// <summary>
    /// Writes Model.SearchFilter directly, bypassing the modelSearchFilter setter, then returns to
    /// the first tab and requests the render itself; if the index is already 0, the selected widget
    /// is kept.
    /// </summary>
    private Task OnClearSearchFilter()
    {
        Model.SearchFilter = null;
        activeTabIndex = 0;
        NotifySearchFilterChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Hand-built render tree: the sequence numbers are fixed literals per call site, which
    /// Blazor's diffing relies on, so each number must stay with its call when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "MinWidth", "750px");
        builder.AddComponentParameter(7, "MinHeight", "700px");
        builder.AddComponentParameter(8, "MaxWidth", "930px");
        builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(10, "Width", "930px");
        builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        builder.AddComponentParameter(14, "BodyCssClass", "zp-popup-body zp-widgets-body");
        builder.AddComponentParameter(15, "CloseOnOutsideClick", false);
        // Closing by any means other than OK or cancel is routed through OnPopupClosed.
        builder.AddComponentParameter(16, "Closed",
            EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        builder.AddComponentParameter(17, "HeaderContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => header =>
            {
                header.AddMarkupContent(18, "\n\t\tWidget einfügen\n\t");
            }));
        // The popup's element info argument is ignored; the body is rendered by buildBodyContent.
        builder.AddComponentParameter(19, "BodyContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => buildBodyContent));
        builder.AddComponentParameter(20, "FooterContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => footer =>
            {
                footer.OpenElement(21, "button");
                footer.AddAttribute(22, "class", "btn btn-secondary");
                footer.AddAttribute(23, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
                footer.AddContent(24, "Abbrechen");
                footer.CloseElement();
            }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The EditForm receives Model, and its ChildContent ignores the EditContext argument and
    /// renders buildFormContent.
    /// </summary>
    private void buildBodyContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "data-bs-theme", "light");
        builder.OpenComponent<EditForm>(2);
        builder.AddComponentParameter(3, "id", formId);
        builder.AddComponentParameter(4, "Model", Model);
        builder.AddComponentParameter(5, "ChildContent",
            (RenderFragment<EditContext>)(_ => buildFormContent));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Until coreDoFill sets _isLoaded only the Loading component is rendered, so Tabs and
    /// selectedTab aren't read while the background thread is still filling them.
    /// </summary>
    private void buildFormContent(RenderTreeBuilder builder)
    {
        if (!_isLoaded)
        {
            builder.OpenComponent<Loading>(0);
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "zp-widgets-tabs");
        builder.OpenElement(3, "div");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "zp-widgets-search zp-form-control");
        builder.OpenComponent<DxTextBox>(6);
        builder.AddComponentParameter(7, "NullText", "");
        builder.AddComponentParameter(8, "CssClass", "zp-widget-filter focus-me-on-load");
        builder.AddComponentParameter(9, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
        // OnDelayedInput sends the text after a typing pause rather than on every keystroke, so
        // the search results aren't rebuilt per character.
        builder.AddComponentParameter(10, "BindValueMode", BindValueMode.OnDelayedInput);
        builder.AddComponentParameter(11, "InputId", "textNameOfPage");
        builder.AddComponentParameter(12, "Text", modelSearchFilter);
        builder.AddComponentParameter(13, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => { modelSearchFilter = value; }));
        builder.AddComponentParameter(14, "TextExpression",
            (Expression<Func<string>>)(() => modelSearchFilter!));
        builder.CloseComponent();
        builder.CloseElement();

        // With an empty filter the category tabs are shown and bound to activeTabIndex; with any
        // text a single fixed results tab is shown and tab changes aren't bound.
        if (string.IsNullOrEmpty(modelSearchFilter))
        {
            builder.OpenComponent<DxTabs>(15);
            builder.AddComponentParameter(16, "TabsPosition", TabsPosition.Left);
            builder.AddComponentParameter(17, "ActiveTabIndex", activeTabIndex);
            builder.AddComponentParameter(18, "ActiveTabIndexChanged",
                EventCallback.Factory.Create<int>(this, value => { activeTabIndex = value; }));
            builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(tabs =>
            {
                foreach (InsertWidgetTabInfoModel tab in Tabs)
                {
                    tabs.OpenComponent<DxTab>(20);
                    tabs.AddComponentParameter(21, "Text", tab.Text);
                    tabs.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DxTabs>(22);
            builder.AddComponentParameter(23, "ActiveTabIndex", 0);
            builder.AddComponentParameter(24, "TabsPosition", TabsPosition.Left);
            builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<DxTab>(26);
                tabs.AddComponentParameter(27, "Text", "Suchergebnisse");
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "zp-widgets");
        buildWidgetSelection(builder);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Picks one of three modes: MRU tab, regular category or search results. Only search mode gets
    /// ClearSearchFilter and only category mode gets no SearchFilter; all three bind the selected
    /// card two-way.
    /// </summary>
    private void buildWidgetSelection(RenderTreeBuilder builder)
    {
        if (string.IsNullOrEmpty(modelSearchFilter))
        {
            if (isMruCategorySelected)
            {
                builder.OpenComponent<WidgetSelectCoreComponent>(0);
                builder.AddComponentParameter(1, "Model", Model);
                builder.AddComponentParameter(2, "Mode", WidgetSelectCoreMode.MruCategory);
                builder.AddComponentParameter(3, "Category", dummyMruCategory);
                builder.AddComponentParameter(4, "DoubleClickedCard",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
                builder.AddComponentParameter(5, "InsertCardClicked",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
                builder.AddComponentParameter(6, "SearchFilter", modelSearchFilter);
                builder.AddComponentParameter(7, "ValueModel", _selectedWidget);
                builder.AddComponentParameter(8, "ValueModelChanged",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this,
                        value => { _selectedWidget = value; }));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<WidgetSelectCoreComponent>(9);
                builder.AddComponentParameter(10, "Model", Model);
                builder.AddComponentParameter(11, "Mode", WidgetSelectCoreMode.Category);
                // Null when no tab is selected, e.g. when loading produced no tabs.
                builder.AddComponentParameter(12, "Category", category);
                builder.AddComponentParameter(13, "DoubleClickedCard",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
                builder.AddComponentParameter(14, "InsertCardClicked",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
                builder.AddComponentParameter(15, "ValueModel", _selectedWidget);
                builder.AddComponentParameter(16, "ValueModelChanged",
                    EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this,
                        value => { _selectedWidget = value; }));
                builder.CloseComponent();
            }
        }
        else
        {
            // Search mode gets no category; it works from Model and the SearchFilter text.
            builder.OpenComponent<WidgetSelectCoreComponent>(17);
            builder.AddComponentParameter(18, "Model", Model);
            builder.AddComponentParameter(19, "Mode", WidgetSelectCoreMode.SearchResult);
            builder.AddComponentParameter(20, "ClearSearchFilter",
                EventCallback.Factory.Create(this, OnClearSearchFilter));
            builder.AddComponentParameter(21, "DoubleClickedCard",
                EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
            builder.AddComponentParameter(22, "InsertCardClicked",
                EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
            builder.AddComponentParameter(23, "SearchFilter", modelSearchFilter);
            builder.AddComponentParameter(24, "ValueModel", _selectedWidget);
            builder.AddComponentParameter(25, "ValueModelChanged",
                EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this,
                    value => { _selectedWidget = value; }));
            builder.CloseComponent();
        }
    }
}
