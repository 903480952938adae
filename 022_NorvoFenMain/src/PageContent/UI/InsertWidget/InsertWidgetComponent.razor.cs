/*
 * Shows a modal popup in which the user picks a widget (an article style) to insert into a named
 * area of a page. On initialization a fire-and-forget task asks the project's widget selection
 * cache for the article style names allowed in that page area and for the root categories holding
 * at least one of them. It then builds one left-side tab per such category, preceded by an MRU tab
 * when the MRU helper reports entries, and publishes the tabs on the renderer's thread. Until then
 * the body shows a loading component; afterwards BuildRenderTree renders a search box, a tab strip
 * and a WidgetSelectCoreComponent in category, MRU or search-result mode. Picking a card stores
 * its article style in the result, records an MRU entry and closes the modal with Ok, while the
 * cancel button, closing the popup and disposal cancel it, and disposal also stops the background
 * task.
 */
using System.Linq.Expressions;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.InsertWidget.Infos;
using NorvoFen.Main.PageContent.UI.InsertWidget.Mru;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;


namespace NorvoFen.Main.PageContent.UI.InsertWidget;

public sealed class InsertWidgetComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	/// <summary>
	/// Created once in OnParametersSetAsync over Model; its validation handler writes into
	/// messageStore.
	/// </summary>
	private EditContext editContext;
	private ValidationMessageStore messageStore;
	private bool _isFilled;
	private bool _isLoaded;
	private bool _everRunBw;
	private bool _finishedBw;
	private InsertWidgetItemInfoModel _selectedWidget;
	/// <summary>
	/// Set before the modal is closed either way, so OnPopupClosed and DisposeAsync do not issue a
	/// second cancel.
	/// </summary>
	private bool didOkOrCancel;
	private const string formId = "PageEditForm";
	/// <summary>
	/// Page, AreaName and IgnoreMarked only forward to Model, so the model handed to the EditForm
	/// and to every selector carries the values the host set.
	/// </summary>
	[Parameter]
	public WebPage Page { get => Model.Page; set => Model.Page = value; }
	[Parameter]
	public string AreaName { get => Model.AreaName; set => Model.AreaName = value; }
	[Parameter]
	public bool IgnoreMarked { get => Model.IgnoreMarked; set => Model.IgnoreMarked = value; }
	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Gives access to the modal in which this component is displayed.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	/// <summary>
	/// Never replaced, so the EditContext built over it stays valid for the component's lifetime.
	/// </summary>
	private InsertWidgetComponentModel Model { get; } = new InsertWidgetComponentModel();
	/// <summary>
	/// Returned through ModalResult.Ok; only ArticleStyleToInsert is filled here.
	/// </summary>
	private readonly InsertWidgetComponentResult results = new InsertWidgetComponentResult();

	private List<InsertWidgetTabInfoModel> Tabs { get; } = new List<InsertWidgetTabInfoModel>();
	/// <summary>
	/// Null while activeTabIndex is out of range, e.g. the initial -1 before loading or 0 when Tabs
	/// is empty, so callers use null-conditional access.
	/// </summary>
	private InsertWidgetTabInfoModel selectedTab
	{
		get
		{
			if (this.activeTabIndex >= 0 && this.activeTabIndex < Tabs.Count)
			{
				return Tabs[this.activeTabIndex];
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// -1 means no tab; coreDoFill sets 0 once at least one tab exists.
	/// </summary>
	private int _activeTabIndex = -1;

	/// <summary>
	/// A real change clears the selected widget, because that selection came from the previous
	/// tab's cards, and re-renders; assigning the current value does nothing, so DxTabs echoing the
	/// index back keeps the selection.
	/// </summary>
	private int activeTabIndex
	{
		get => _activeTabIndex; set
		{
			if (_activeTabIndex != value)
			{
				_activeTabIndex = value;
				_selectedWidget = null;

				NotifyActiveTabChanged();
			}
		}
	}

	/// <summary>
	/// Reads and writes the Info of the selected tab; the setter does nothing while no tab is
	/// selected, and for the MRU tab Info is null.
	/// </summary>
	public InsertWidgetRootCategoryInfoModel category
	{
		get
		{
			return selectedTab?.Info;
		}

		set
		{
			if (selectedTab != null && selectedTab.Info != value)
			{
				selectedTab.Info = value;

				NotifyActiveTabChanged();
			}
		}
	}

	private bool isMruCategorySelected
	{
		get
		{
			return selectedTab?.IsMruCategory ?? false;
		}
	}

	/// <summary>
	/// Bound to the search DxTextBox; a changed value re-renders, which makes buildLoadedContent
	/// switch between the tab view and the search view.
	/// </summary>
	private string modelSearchFilter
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

	private void NotifySearchFilterChanged()
	{
		updateUi();
		InvokeAsync(StateHasChanged);
	}

	private void updateUi()
	{
	}

	/// <summary>
	/// Cancelled by doDispose; its token reaches every cache query in coreDoFill.
	/// </summary>
	private readonly CancellationTokenSource _wantCancelCalculation = new CancellationTokenSource();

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

		// Only the first parameter set builds the context, so later parameter updates keep the
		// same context and message store and the handler is subscribed once.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		checkFillList();
	}

	/// <summary>
	/// _everRunBw limits the fill task to one start per component instance; the last argument
	/// receives any exception coreDoFill lets escape.
	/// </summary>
	private void checkFillList()
	{
		if (!_everRunBw)
		{
			_everRunBw = true;
			BlazorFireAndForgetTaskRunner.Run(
				nameof(InsertWidgetComponent) + "." + nameof(coreDoFill),
				coreDoFill,
				_wantCancelCalculation.Token,
				async (x) =>
				{
					// The error handler marks the fill as finished and reports the exception on
					// the UI thread. _isLoaded is set, so the loading indicator does not remain.
					await InvokeAsync(() =>
					{
						_finishedBw = true;
						_isLoaded = true;
						MainHost.Instance.NotifyAboutException(x);

						StateHasChanged();
					});
				});
		}
	}

	/// <summary>
	/// Stands in as Category for the MRU-mode selector, because the MRU tab carries no Info of its
	/// own; its style category is null.
	/// </summary>
	private readonly InsertWidgetRootCategoryInfoModel dummyMruCategory = new InsertWidgetRootCategoryInfoModel(
		 "Zuletzt verwendet",
		 null);

	/// <summary>
	/// Runs off the render thread and builds the tab list locally before swapping it into Tabs
	/// inside InvokeAsync, so a render never sees a half-filled list; cancellation ends in the
	/// empty catch, other exceptions reach the handler in checkFillList.
	/// </summary>
	private async Task coreDoFill(CancellationToken cancellationToken)
	{
		try
		{
			var wscm = MainHost.Instance.Project.WidgetSelectionCacheManager;

			// onlySelectable is false, so the names include styles that are allowed in the area
			// even if not marked selectable.
			string[] validArticleStyleNames = wscm.GetArticleStyleNamesAllowedForPageInArea(Page, AreaName, onlySelectable: false, cancellationToken);

			// Lower-cased for later comparison in the model; stays null when AllCategoryName is
			// null.
			string allCategoryName = WebStyleManager.AllCategoryName?.ToLowerInvariant();

			// Keeps only root categories for which the cache reports valid styles among the
			// allowed names; with 5 root categories of which 2 have none, 3 category tabs result.
			var rootCategories = wscm.GetAllRootStyleCategories(cancellationToken)
				.Select(rootCategory => new
				{
					rootCategory,
					add = wscm.HasValidArticleStylesInRootCategory(rootCategory, validArticleStyleNames, cancellationToken)
				})
				.Where(t => t.add)
				.Select(t => new InsertWidgetRootCategoryInfoModel(
					t.rootCategory.UIName,
					t.rootCategory))
				.ToList();

			cancellationToken.ThrowIfCancellationRequested();

			List<InsertWidgetTabInfoModel> tabs = new List<InsertWidgetTabInfoModel>();
			{
				InsertWidgetMruHelper mruHelper = new InsertWidgetMruHelper();
				// The MRU tab is added before the category tabs, so when present it is index 0 and
				// becomes the initially active tab.
				if (mruHelper.HasMruEntries())
				{
					tabs.Add(new InsertWidgetTabInfoModel
					{
						IsMruCategory = true,
						Text = "Zuletzt verwendet",
						TabIconCssClass = "fa fa-history",
						Info = null
					});
				}
			}
			tabs.AddRange(rootCategories.Select(rootCategory => new InsertWidgetTabInfoModel
			{
				IsMruCategory = false,
				Text = rootCategory.GetText(),
				TabIconCssClass = "fa fa-cube",
				Info = rootCategory
			}).ToList());

			await InvokeAsync(() =>
			{
				// Checked again on the renderer's thread, since the component may have been
				// disposed between the queries and this callback.
				cancellationToken.ThrowIfCancellationRequested();

				Model.ValidArticleStyleNames = validArticleStyleNames;
				Model.AllCategoryName = allCategoryName;

				Tabs.Clear();
				Tabs.AddRange(tabs);

				_isLoaded = true;

				// With no tabs the index stays -1, selectedTab is null and the category selector
				// receives a null category.
				if (Tabs.Count > 0)
				{
					this.activeTabIndex = 0;
				}

				StateHasChanged();
			});

		}
		catch (OperationCanceledException)
		{
		}
		finally
		{
			// Set after success and after cancellation; the error handler in checkFillList sets it
			// for the failure path.
			_finishedBw = true;
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			// Runs once, after the popup markup first reaches the DOM.
			await JSRuntime.InvokeAsync<string>("focusEditor");
		}
	}

	private void NotifyActiveTabChanged()
	{
		updateUi();
		InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Each validation request starts from an empty message store; a failure while clearing is
	/// reported and attached to the SearchFilter field.
	/// </summary>
	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
		}
		catch (Exception x)
		{
			MainHost.Instance.NotifyAboutException(x);

			messageStore?.Add(() => Model.SearchFilter, x.Message);
		}
	}

	/// <summary>
	/// ArticleStyleToInsert is null when no widget is selected. On an exception the modal stays
	/// open with a message on SearchFilter, and didOkOrCancel remains false.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			results.ArticleStyleToInsert = _selectedWidget?.ElementInformation?.ArticleStyle;

			InsertWidgetMruHelper mruHelper = new InsertWidgetMruHelper();
			mruHelper.AddMruEntry(_selectedWidget);
		}
		catch (Exception x)
		{
			MainHost.Instance.NotifyAboutException(x);

			messageStore?.Add(() => Model.SearchFilter, x.Message);

			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Raised by the popup's Closed event, e.g. from the header close button; when neither button
	/// path ran, the modal is cancelled here.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public void Dispose()
	{
		doDispose();
	}

	/// <summary>
	/// Stops the background fill and, if the modal was not closed explicitly, cancels it so the
	/// caller's await completes.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		doDispose();

		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	private void doDispose()
	{
		_wantCancelCalculation.Cancel();
	}

	/// <summary>
	/// Double-clicking a card selects it and confirms in one step.
	/// </summary>
	private async Task OnDoubleClickedCard(InsertWidgetItemInfoModel e)
	{
		_selectedWidget = e;

		await HidePopupOK();
	}

	/// <summary>
	/// Same effect as a double click: the clicked card becomes the selection and the dialog
	/// confirms.
	/// </summary>
	private async Task OnInsertCardClicked(InsertWidgetItemInfoModel e)
	{
		_selectedWidget = e;

		await HidePopupOK();
	}

	/// <summary>
	/// Writes Model.SearchFilter directly, bypassing the setter, so the notification is raised
	/// explicitly; returning to tab 0 also clears the selection when the index actually changes.
	/// </summary>
	private Task OnClearSearchFilter()
	{
		Model.SearchFilter = null;
		this.activeTabIndex = 0;
		NotifySearchFilterChanged();

		return Task.CompletedTask;
	}

	/// <summary>
	/// Sequence numbers are fixed per call site, which Blazor's diffing relies on; they continue
	/// into buildLoadedContent (26 to 81) and the Loading branch (82), so new frames need unused
	/// numbers.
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
		// Clicks outside the popup do not close it, so only the buttons and the close button end
		// the dialog.
		builder.AddComponentParameter(15, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(16, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(popupContext => headerBuilder =>
		{
			headerBuilder.AddMarkupContent(18, "\r\n\t\tWidget einfügen\r\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupContext => bodyBuilder =>
		{
			bodyBuilder.OpenElement(20, "div");
			bodyBuilder.AddAttribute(21, "class", "h-100");
			bodyBuilder.OpenComponent<EditForm>(22);
			bodyBuilder.AddComponentParameter(23, "id", formId);
			bodyBuilder.AddComponentParameter(24, "Model", Model);
			bodyBuilder.AddAttribute(25, "ChildContent", (RenderFragment<EditContext>)(editFormContext => formBuilder =>
			{
				// Loading shows until coreDoFill publishes; after a failure _isLoaded is also
				// true, so the empty tab view appears instead of an endless spinner.
				if (_isLoaded)
				{
					buildLoadedContent(formBuilder);
				}
				else
				{
					formBuilder.OpenComponent<Loading>(82);
					formBuilder.CloseComponent();
				}
			}));
			bodyBuilder.CloseComponent();
			bodyBuilder.CloseElement();
		}));

		builder.AddAttribute(83, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupContext => footerBuilder =>
		{
			footerBuilder.OpenElement(84, "button");
			footerBuilder.AddAttribute(85, "class", "btn btn-secondary");
			footerBuilder.AddAttribute(86, "onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HidePopupCancel()));
			footerBuilder.AddContent(87, "Abbrechen");
			footerBuilder.CloseElement();
		}));

		builder.CloseComponent();
	}

	/// <summary>
	/// Lays out the search box and tab strip in one column and the widget selector beside it,
	/// choosing the view from whether a search filter is set.
	/// </summary>
	private void buildLoadedContent(RenderTreeBuilder formBuilder)
	{
		formBuilder.OpenElement(26, "div");
		formBuilder.AddAttribute(27, "class", "zp-widgets-tabs");
		formBuilder.OpenElement(28, "div");
		formBuilder.OpenElement(29, "div");
		formBuilder.AddAttribute(30, "class", "zp-widgets-search zp-form-control");
		formBuilder.OpenComponent<DxTextBox>(31);
		formBuilder.AddComponentParameter(32, "NullText", "");
		formBuilder.AddComponentParameter(33, "CssClass", "zp-widget-filter focus-me-on-load");
		formBuilder.AddComponentParameter(34, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
		// Delayed-input binding updates the filter after typing pauses rather than on every
		// keystroke.
		formBuilder.AddComponentParameter(35, "BindValueMode", BindValueMode.OnDelayedInput);
		formBuilder.AddComponentParameter(36, "InputId", "textNameOfPage");
		formBuilder.AddComponentParameter(37, "Text", modelSearchFilter);
		formBuilder.AddComponentParameter(38, "TextChanged",
			EventCallback.Factory.Create<string>(this, value => modelSearchFilter = value));
		formBuilder.AddComponentParameter(39, "TextExpression", (Expression<Func<string>>)(() => modelSearchFilter));
		formBuilder.CloseComponent();
		formBuilder.CloseElement();

		// Without a filter the category tabs are shown and the active index is two-way bound.
		if (string.IsNullOrEmpty(modelSearchFilter))
		{
			formBuilder.OpenComponent<DxTabs>(40);
			formBuilder.AddComponentParameter(41, "TabsPosition", TabsPosition.Left);
			formBuilder.AddComponentParameter(42, "ActiveTabIndex", activeTabIndex);
			formBuilder.AddComponentParameter(43, "ActiveTabIndexChanged",
				EventCallback.Factory.Create<int>(this, value => activeTabIndex = value));
			formBuilder.AddAttribute(44, "ChildContent", (RenderFragment)(tabsBuilder =>
			{
				foreach (InsertWidgetTabInfoModel tab in Tabs)
				{
					tabsBuilder.OpenComponent<DxTab>(45);
					tabsBuilder.AddComponentParameter(46, "Text", tab.Text);
					tabsBuilder.CloseComponent();
				}
			}));
			formBuilder.CloseComponent();
		}
		else
		{
			// With a filter a single fixed results tab is shown without a change callback, so
			// activeTabIndex keeps its value for when the filter is cleared.
			formBuilder.OpenComponent<DxTabs>(47);
			formBuilder.AddComponentParameter(48, "ActiveTabIndex", 0);
			formBuilder.AddComponentParameter(49, "TabsPosition", TabsPosition.Left);
			formBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(tabsBuilder =>
			{
				tabsBuilder.OpenComponent<DxTab>(51);
				tabsBuilder.AddComponentParameter(52, "Text", "Suchergebnisse");
				tabsBuilder.CloseComponent();
			}));
			formBuilder.CloseComponent();
		}

		formBuilder.CloseElement();
		formBuilder.AddMarkupContent(53, "\r\n\r\n\t\t\t\t\t\t");
		formBuilder.OpenElement(54, "div");
		formBuilder.AddAttribute(55, "class", "zp-widgets");

		if (string.IsNullOrEmpty(modelSearchFilter))
		{
			// The MRU selector gets the fixed MRU category; its filter is always empty on this
			// path.
			if (isMruCategorySelected)
			{
				formBuilder.OpenComponent<WidgetSelectCoreComponent>(56);
				formBuilder.AddComponentParameter(57, "Model", Model);
				formBuilder.AddComponentParameter(58, "Mode", WidgetSelectCoreMode.MruCategory);
				formBuilder.AddComponentParameter(59, "Category", dummyMruCategory);
				formBuilder.AddComponentParameter(60, "DoubleClickedCard",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
				formBuilder.AddComponentParameter(61, "InsertCardClicked",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
				formBuilder.AddComponentParameter(62, "SearchFilter", modelSearchFilter);
				formBuilder.AddComponentParameter(63, "ValueModel", _selectedWidget);
				formBuilder.AddComponentParameter(64, "ValueModelChanged",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, value => _selectedWidget = value));
				formBuilder.CloseComponent();
			}
			else
			{
				// The category selector gets the selected tab's Info, which is null while no tab
				// exists.
				formBuilder.OpenComponent<WidgetSelectCoreComponent>(65);
				formBuilder.AddComponentParameter(66, "Model", Model);
				formBuilder.AddComponentParameter(67, "Mode", WidgetSelectCoreMode.Category);
				formBuilder.AddComponentParameter(68, "Category", category);
				formBuilder.AddComponentParameter(69, "DoubleClickedCard",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
				formBuilder.AddComponentParameter(70, "InsertCardClicked",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
				formBuilder.AddComponentParameter(71, "ValueModel", _selectedWidget);
				formBuilder.AddComponentParameter(72, "ValueModelChanged",
					EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, value => _selectedWidget = value));
				formBuilder.CloseComponent();
			}
		}
		else
		{
			// Only search mode receives ClearSearchFilter, letting the selector reset the filter
			// and return to the first tab.
			formBuilder.OpenComponent<WidgetSelectCoreComponent>(73);
			formBuilder.AddComponentParameter(74, "Model", Model);
			formBuilder.AddComponentParameter(75, "Mode", WidgetSelectCoreMode.SearchResult);
			formBuilder.AddComponentParameter(76, "ClearSearchFilter",
				EventCallback.Factory.Create(this, OnClearSearchFilter));
			formBuilder.AddComponentParameter(77, "DoubleClickedCard",
				EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnDoubleClickedCard));
			formBuilder.AddComponentParameter(78, "InsertCardClicked",
				EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, OnInsertCardClicked));
			formBuilder.AddComponentParameter(79, "SearchFilter", modelSearchFilter);
			formBuilder.AddComponentParameter(80, "ValueModel", _selectedWidget);
			formBuilder.AddComponentParameter(81, "ValueModelChanged",
				EventCallback.Factory.Create<InsertWidgetItemInfoModel>(this, value => _selectedWidget = value));
			formBuilder.CloseComponent();
		}

		formBuilder.CloseElement();
		formBuilder.CloseElement();
	}
}
