/*
 * A Blazor modal that lets the user choose a hyperlink target on four tabs: an external URL, an
 * internal page or article, a file asset or an image asset. The link passed in through
 * UrlEnterInformation is read only once. Where possible it is rewritten into object-ID form, and
 * that form decides which tab opens first. The tab content components share this component's Model
 * and Results objects and are captured by reference. Validation asks each captured tab to check
 * and save its input. OK then turns the active tab's model fields into Results.Result and closes
 * the modal with that result. The didOkOrCancel flag makes any other way of closing or disposing
 * the popup end as a cancel.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Pages.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBase.Localization;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Extensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.AssetsFileSystem;
using NorvoFen.RuntimeBusinessLogic.Webbing.Tenant;
using NorvoFen.RuntimeBusinessLogic.Webbing.Variables;
using NorvoFen.Main.Html.Helper.ImageLinkAdjustment;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using static NorvoFen.RuntimeBase.Sys.ProducerStringHelper;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;

public sealed class SelectInsertUrlHyperLinkComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Each field is set by the reference capture in buildTabPage and stays null until that tab's
	/// content has been rendered, which is why validation reaches them only through ?.
	/// </summary>
	private HyperLinkExternContentComponent externPage;
	private HyperLinkInternContentComponent internPage;
	private HyperLinkFileContentComponent filePage;
	private HyperLinkImageContentComponent imagePage;
	/// <summary>
	/// Tab positions are 0 external, 1 internal page, 2 file, 3 image; buildTabPage,
	/// initializeActiveTabIndex and HidePopupOK all rely on this numbering.
	/// </summary>
	private int activeTabIndex;
	/// <summary>
	/// Set before the modal is closed, so that OnPopupClosed and DisposeAsync, which run
	/// afterwards, do not cancel a modal that has already been answered.
	/// </summary>
	private bool didOkOrCancel;
	private EditContext editContext;
	private ValidationMessageStore messageStore;
	private const string formId = "SelectInsertUrlHyperLinkComponent";

	[Inject] MainFormContext Context { get; set; }
	/// <summary>
	/// Both objects are passed as parameters to every tab content component, so edits made in a tab
	/// land directly in these instances.
	/// </summary>
	SelectInsertUrlHyperLinkComponentModel Model { get; } = new();
	SelectInsertUrlHyperLinkComponentResult Results { get; } = new();

	#region Section - UpdateUi

	/// <summary>
	/// Parameters can be set more than once, so initial filling is guarded by its own flag and the
	/// EditContext is created only once; this keeps the validation handler from being subscribed
	/// twice.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		initiallyFill();
		updateUi();

		if (this.editContext is null)
		{
			this.editContext = new(this.Model);
			this.editContext.OnValidationRequested += this.HandleValidationRequested;
			// The message store is bound to this EditContext, and both HandleValidationRequested
			// and HidePopupOK report their errors through it.
			this.messageStore = new(this.editContext);
		}
	}

	void updateUi()
	{

	}

	/// <summary>
	/// Passed to every tab as its NeedUpdateUi callback; because the callback is created with this
	/// component as receiver, invoking it also re-renders this component.
	/// </summary>
	async Task OnNeedUpdateUi()
	{
		updateUi();
		await Task.CompletedTask;
	}

	#endregion

	/// <summary>
	/// Each flag is read from UrlEnterInformation and is false when that is null; the empty setters
	/// only satisfy the VisibleChanged binding, so a tab cannot change its own visibility.
	/// </summary>
	bool isExternTabVisible { get => UrlEnterInformation?.CanEnterExternalUrl ?? false; set { } }
	bool isInternTabVisible { get => UrlEnterInformation?.CanSelectPages ?? false; set { } }
	bool isFileTabVisible { get => UrlEnterInformation?.CanSelectFileAssets ?? false; set { } }
	bool isImageTabVisible { get => UrlEnterInformation?.CanSelectImageAssets ?? false; set { } }

	#region Section - Initial Fill

	[CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; }
	[Parameter] public UrlEnterInformation UrlEnterInformation { get; set; }
	/// <summary>
	/// Keeps later parameter updates from overwriting Results and the Model after the user has
	/// started editing.
	/// </summary>
	bool _didInitiallyFill;

	void initiallyFill()
	{
		if (this._didInitiallyFill)
		{ return; }

		this._didInitiallyFill = true;
		// Falling back to a new instance lets later code read Infos.ForbiddenPageID and
		// Infos.ReturnSameWindowAsTargetSelf without null checks.
		this.Model.Infos = this.UrlEnterInformation ?? new();
		this.Results.Result.Url = this.UrlEnterInformation?.Url;
		this.Results.Result.Target = this.UrlEnterInformation?.Target;
		this.Results.Result.ClosedWithNoUrl = false;
		this.Results.Result.NoFollow = this.UrlEnterInformation?.NoFollow ?? false;
		this.Results.Result.AdditionalHtmlAttributes = this.UrlEnterInformation?.AdditionalHtmlAttributes;
		this.Results.Result.NewWindow = (this.UrlEnterInformation?.Target?.ToLowerInvariant() is "_blank" or "_new") ? true : false;
		// The image-link adjustment runs before the page lookup, so resolvePageUrlToObjectId sees
		// the adjusted URL.
		this.Results.Result.Url = ImageLinkHtmlEditingAdjuster.AdjustImageLinks(this.Results.Result.Url, startStopEditMode: ImageLinkAdjustmentStartStopMode.Stop, pathMode: null);
		// A page URL that can be resolved becomes an object-ID string, which
		// initializeActiveTabIndex then detects as a page and opens on the internal tab.
		this.Results.Result.Url = this.resolvePageUrlToObjectId(this.Results.Result.Url);

		// This block replaces NewWindow from above, now with trimming: " _BLANK " gives true here
		// even though the untrimmed check gave false; a null or empty target gives false.
		if (String.IsNullOrEmpty(this.UrlEnterInformation?.Target))
		{
			this.Results.Result.NewWindow = false;
		}
		else
		{
			string target = this.UrlEnterInformation.Target.Trim().ToLowerInvariant();
			this.Results.Result.NewWindow = (target is "_blank" or "_new") ? true : false;
		}

		// Must run after the URL has been resolved, because the chosen tab depends on the object
		// type of the final URL.
		initializeActiveTabIndex();
	}

	private string? resolvePageUrlToObjectId(string? url)
	{
		if (String.IsNullOrWhiteSpace(url))
		{ return (url); }

		url = normalizePossibleObjectIdUrl(url);

		if (WebHelper.DetectObjectType(url.RemoveQueryString(), out _) != ObjectType.Unknown)
		{ return (url); }

		int pageID = tryGetPageIdFromUrl(url);

		if (pageID <= 0)
		{
			// The ?? 0 covers a missing application context or main form, which leaves the page ID
			// at not found.
			pageID = MainHost.Instance
				.ApplicationContext?
				.MainForm?
				.Context
				.PagesAndPreview
				.PageUrlLookup
				.GetPageIDForUrl(url) ?? 0;
		}

		if (pageID <= 0)
		{
			// Reached only when neither the page-id parameter nor a direct lookup of the URL
			// matched.
			string? relativeUrl = this.resolveRelativeUrlFromCurrentPage(url);

			if (!String.IsNullOrEmpty(relativeUrl))
			{
				pageID = MainHost.Instance
					.ApplicationContext?
					.MainForm?
					.Context
					.PagesAndPreview
					.PageUrlLookup
					.GetPageIDForUrl(relativeUrl) ?? 0;
			}
		}

		// A positive ID whose page no longer exists gives null here, and the return then falls
		// back to the normalized URL.
		WebPage? page = (pageID > 0)
			? MainHost.Instance.Project.PageManager.GetPageByID(pageID)
			: null;

		return ((page is not null)
			? WebHelper.BuildObjectIDString(page)
			: null) ?? url;
	}

	private static string normalizePossibleObjectIdUrl(string url)
	{
		string trimmedUrl = url.Trim();

		if (trimmedUrl.StartsWith("oid://", StringComparison.OrdinalIgnoreCase))
		{ return (Uri.UnescapeDataString(trimmedUrl)); }

		string unescapedUrl = Uri.UnescapeDataString(trimmedUrl);

		if (unescapedUrl.StartsWith("page/", StringComparison.OrdinalIgnoreCase) ||
			unescapedUrl.StartsWith("article/", StringComparison.OrdinalIgnoreCase) ||
			unescapedUrl.StartsWith("file/", StringComparison.OrdinalIgnoreCase) ||
			unescapedUrl.StartsWith("image/", StringComparison.OrdinalIgnoreCase))
		{ return ("oid://" + unescapedUrl); }

		return (trimmedUrl);
	}

	/// <summary>
	/// Resolves a relative link against the current tree page's preview output path. For example,
	/// with the path "docs/a/index.html", "../b.html" resolves to "/docs/b.html" and is returned as
	/// "docs/b.html". Absolute URIs, a missing page or an empty output path give null.
	/// </summary>
	private string? resolveRelativeUrlFromCurrentPage(string url)
	{
		if (String.IsNullOrWhiteSpace(url))
		{ return (null); }

		if (Uri.TryCreate(url, UriKind.Absolute, out _))
		{ return (null); }

		WebPage? currentPage = this.Context.PagesAndPreview.TreeSelectionInformation?.Page;

		if (currentPage is null || currentPage.ID <= 0)
		{ return (null); }

		string? currentRelativeOutputFilePath = ZspPathHelper.ConvertBackSlashsToForwardSlashs(MainHost.Instance.Project.PageManager.GetRelativePageOutputFilePath(currentPage, MainHost.Instance.Project.GetLayout(false), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.Preview)).FullName);

		if (String.IsNullOrWhiteSpace(currentRelativeOutputFilePath))
		{ return (null); }

		// Only PathAndQuery of the resolved Uri is returned, so the host of this base never
		// appears in the result.
		Uri baseUri = new("https://site.example/" + currentRelativeOutputFilePath);
		Uri resolvedUri = new(baseUri, url);

		return (resolvedUri.PathAndQuery.TrimStart('/'));
	}

	/// <summary>
	/// For example, "index.html?x=1&amp;page-id=42#top" gives 42, and any URL without a match gives
	/// 0, which callers treat as no page.
	/// </summary>
	private static int tryGetPageIdFromUrl(string url)
	{
		// Accepts "page-id" after "?", "&" or an HTML-encoded "&amp;", and only when it is
		// followed by a separator or the end. This keeps "page-id=12x" from matching.
		var match = System.Text.RegularExpressions.Regex.Match(
			url,
			@"(?:[?&]|&amp;)page-id=(\d+)(?:[&#]|&amp;|$)",
			System.Text.RegularExpressions.RegexOptions.IgnoreCase);

		if (!match.Success)
		{ return (0); }

		return (match.GetEffectiveMatchGroups()[1].Value.ToInt32());
	}

	/// <summary>
	/// Picks the starting tab from the object type of the URL with its query string removed and
	/// preloads the matching Model field. For pages and articles the query string is kept
	/// separately in InternQueryStringParameter so it can be appended again on OK. An article also
	/// preselects its page.
	/// </summary>
	private void initializeActiveTabIndex()
	{
		ObjectType objectType = WebHelper.DetectObjectType(this.Results.Result.Url.RemoveQueryString(), out string? objectID);

		switch (objectType)
		{
			case ObjectType.Page:
			case ObjectType.Article:
				this.activeTabIndex = 1;
				this.Model.InternQueryStringParameter = this.Results.Result.Url.ExtractQueryString();

				switch (objectType)
				{
					case ObjectType.Page:

						WebPage? page = MainHost.Instance.Project.PageManager.GetPageByObjectID(objectID);

						this.Model.InternPageId = page?.ID;
						break;

					case ObjectType.Article:

						WebArticle? article = MainHost.Instance.Project.ArticleManager.GetArticleByObjectID(objectID);
						WebPage? articlePage = article?.Page;

						this.Model.InternPageId = articlePage?.ID;
						this.Model.InternArticleId = article?.ID;
						break;
				}
				break;

			case ObjectType.ImageAsset:

				this.activeTabIndex = 3;
				this.Model.ImageAssetOid = this.Results.Result.Url;
				break;

			case ObjectType.FileAsset:

				this.activeTabIndex = 2;
				this.Model.FileAssetOid = this.Results.Result.Url;
				break;

			// Everything that is not a recognized object, including an empty URL, opens on the
			// external tab. An empty URL may instead open the internal tab with the current tree
			// page preselected.
			default:
				this.activeTabIndex = 0;
				this.Model.ExternUrl = this.Results.Result.Url;

				if (String.IsNullOrWhiteSpace(this.Results.Result.Url) && this.trySelectCurrentPageForInternTab())
				{ this.activeTabIndex = 1; }

				break;
		}
	}

	/// <summary>
	/// Preselects the page from the tree only when the internal tab is visible, no page is chosen
	/// yet, the tree is in page mode with a positive page ID, and that page is not
	/// Infos.ForbiddenPageID.
	/// </summary>
	private bool trySelectCurrentPageForInternTab()
	{
		if (this.isInternTabVisible == false || this.Model.InternPageId is not null and > 0)
		{ return (false); }

		PageTreeSelectionInformation? selectionInformation = this.Context.PagesAndPreview.TreeSelectionInformation;

		if (selectionInformation is null || selectionInformation.SelectionMode != TreeSelectionMode.Page)
		{ return (false); }

		WebPage? currentPage = selectionInformation.Page;

		if (currentPage is null || currentPage.ID <= 0)
		{ return (false); }

		if (this.Model.Infos.ForbiddenPageID > 0 && currentPage.ID == this.Model.Infos.ForbiddenPageID)
		{ return (false); }

		this.Model.InternPageId = currentPage.ID;
		return (true);
	}

	#endregion

	#region Section - Validation

	/// <summary>
	/// Runs when the EditContext is validated. The store is cleared first so old messages do not
	/// remain. Every tab is checked before any tab saves. An exception is logged and added as a
	/// model-level message, so validation fails instead of the exception escaping.
	/// </summary>
	void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			this.messageStore?.Clear();
			this.externPage?.CheckIsValid(this.messageStore);
			this.internPage?.CheckIsValid(this.messageStore);
			this.filePage?.CheckIsValid(this.messageStore);
			this.imagePage?.CheckIsValid(this.messageStore);

			this.externPage?.SaveChanges();
			this.internPage?.SaveChanges();
			this.filePage?.SaveChanges();
			this.imagePage?.SaveChanges();
		}
		catch (Exception e)
		{
			LogAndTraceHelper.LogError(e);
			this.messageStore?.Add(() => this.Model, e.Message);
		}
	}

	#endregion

	#region Section - Handlers

	/// <summary>
	/// Builds the result from the tab that is active when OK is pressed. If any step throws, the
	/// error is shown in the form and the popup stays open, because the return skips setting
	/// didOkOrCancel and closing.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			switch (this.activeTabIndex)
			{
				case 0:
					this.Results.Result.Url = Model.ExternUrl;
					this.Results.Result.VisualName = Model.ExternUrl.RemoveProtocol();

					// A null external URL becomes an empty string before AdjustProtocol, which
					// takes its argument by ref.
					string url = this.Results.Result.Url ?? String.Empty;
					WebHelper.AdjustProtocol(ref url);
					this.Results.Result.Url = url;

					break;

				case 1:

					WebPage? page = MainHost.Instance.Project.PageManager.GetPageByID(this.Model.InternPageId);
					int? articleId = this.Model.InternArticleId;

					// A positive article ID takes precedence over the page, so the link points to
					// the article. Either branch appends the trimmed query string that was split
					// off in initializeActiveTabIndex.
					if (articleId is not null and > 0)
					{
						WebArticle? article = MainHost.Instance.Project.ArticleManager.GetArticleByID(this.Model.InternArticleId);
						this.Results.Result.Url = ((article is not null) ? WebHelper.BuildObjectIDString(article) : null).CheckSetQueryString(this.Model.InternQueryStringParameter?.Trim());
						this.Results.Result.VisualName = article?.Name;
					}
					else
					{
						this.Results.Result.Url = ((page is not null) ? WebHelper.BuildObjectIDString(page) : null).CheckSetQueryString(this.Model.InternQueryStringParameter?.Trim());
						this.Results.Result.VisualName = this.Results.Result.VisualName = page?.Name ?? String.Empty;
					}
					break;

				case 2:

					this.Results.Result.Url = WebHelper.BuildObjectIDString(this.Model.FileAssetOid, ObjectType.FileAsset);
					this.Results.Result.VisualName = WebHelper.GetUserReadableObjectName(this.Results.Result.Url, MainHost.Instance.Project);
					break;

				case 3:

					this.Results.Result.Url = WebHelper.BuildObjectIDString(this.Model.ImageAssetOid, ObjectType.ImageAsset);
					this.Results.Result.VisualName = WebHelper.GetUserReadableObjectName(this.Results.Result.Url, MainHost.Instance.Project);
					break;

				default:
					throw new InvalidOperationException($"Unknown {nameof(this.activeTabIndex)}: {this.activeTabIndex}");
			}

			this.Results.Result.ClosedWithNoUrl = false;
			// NewWindow gives "_blank"; otherwise the target is "_self" only when Infos asks for
			// it, and an empty string in every other case.
			string target = this.Model.Infos.ReturnSameWindowAsTargetSelf ? "_self" : String.Empty;
			this.Results.Result.Target = this.Results.Result.NewWindow ? "_blank" : target;
		}
		catch (Exception exc)
		{
			LogAndTraceHelper.LogError(exc);
			this.messageStore?.Add(() => this.Model, exc.Message);
			return;
		}

		this.didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok<SelectInsertUrlHyperLinkComponentResult>(this.Results));
	}

	/// <summary>
	/// The flag is set first so that the Closed event or disposal triggered by this cancel does not
	/// cancel again.
	/// </summary>
	private async Task HidePopupCancel()
	{
		this.didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Clears every result field and still closes with Ok, so the caller can tell a removed link,
	/// where ClosedWithNoUrl is true, from a cancelled dialog.
	/// </summary>
	private async Task CloseWithNoLink()
	{
		this.didOkOrCancel = true;
		this.Results.Result.Url = null;
		this.Results.Result.Target = null;
		this.Results.Result.NoFollow = false;
		this.Results.Result.NewWindow = false;
		this.Results.Result.AdditionalHtmlAttributes = null;
		this.Results.Result.VisualName = null;
		this.Results.Result.ClosedWithNoUrl = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok<SelectInsertUrlHyperLinkComponentResult>(this.Results));
	}

	#endregion

	#region Section - Drag / Zoom / Popup Handlers

	void OnPopupClosing(PopupClosingEventArgs e)
	{ }

	/// <summary>
	/// Catches closing through the header close button or any other path that did not go through
	/// OK, Cancel or the no-link button, and turns it into a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
		{ await this.HidePopupCancel(); }
	}

	/// <summary>
	/// Disposal without an earlier answer also cancels, so the modal is not left waiting for a
	/// result.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!this.didOkOrCancel)
		{ await this.HidePopupCancel(); }
	}

	/// <summary>
	/// The new ShowMore value is shown by the button's active class and aria-pressed attribute
	/// after the re-render.
	/// </summary>
	async Task ToggleShowMode()
	{
		this.Model.ShowMore = !this.Model.ShowMore;
		await InvokeAsync(this.StateHasChanged);
	}

	string GetButtonCss() => "btn btn-outline-primary " + (this.Model.ShowMore ? "active" : string.Empty);

	#endregion

	#region Section - Rendering

	/// <summary>
	/// The popup is always rendered visible, and its lifetime is governed by the Blazored modal.
	/// Outside clicks are disabled, so clicking beside the popup does not reach OnPopupClosed and
	/// cancel it.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "CssClass", "zp-popup-level-2");
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(17, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, this.OnPopupClosing));
		builder.AddComponentParameter(18, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));
		builder.AddComponentParameter(19, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => header =>
		{
			header.AddContent(0, "Link");
		}));
		builder.AddComponentParameter(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => body =>
		{
			this.buildBody(body);
		}));
		builder.AddComponentParameter(21, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footer =>
		{
			this.buildFooter(footer);
		}));
		builder.CloseComponent();
	}

	private void buildBody(RenderTreeBuilder body)
	{
		body.OpenElement(0, "div");
		body.AddAttribute(1, "class", "h-100");
		body.OpenComponent<EditForm>(2);
		body.AddComponentParameter(3, "id", formId);
		body.AddComponentParameter(4, "EditContext", this.editContext);
		// A real form submit lands here. The OK button in the footer takes a separate path to the
		// same HidePopupOK.
		body.AddComponentParameter(5, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, submittedContext => this.HidePopupOK()));
		body.AddComponentParameter(6, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
		{
			form.OpenComponent<DataAnnotationsValidator>(0);
			form.CloseComponent();
			form.OpenComponent<ValidationSummary>(1);
			form.CloseComponent();

			form.OpenComponent<DxTabs>(2);
			form.AddComponentParameter(3, "CssClass", "zp-css-grid");
			form.AddComponentParameter(4, "Style", "--zp-grid-rows: auto 1fr;");
			// Tab contents are built on demand, which is why some captured tab references can
			// still be null during validation.
			form.AddComponentParameter(5, "RenderMode", TabsRenderMode.OnDemand);
			form.AddComponentParameter(6, "TabsPosition", TabsPosition.Top);
			form.AddComponentParameter(7, "ActiveTabIndex", this.activeTabIndex);
			// Keeps activeTabIndex in step with the tab the user clicks, because HidePopupOK
			// decides which model fields to read from it.
			form.AddComponentParameter(8, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => this.activeTabIndex = value));
			form.AddComponentParameter(9, "ChildContent", (RenderFragment)(tabs =>
			{
				this.buildTabPage<HyperLinkExternContentComponent>(tabs, 0, "Extern", this.isExternTabVisible, value => this.isExternTabVisible = value, 0, component => this.externPage = component);
				this.buildTabPage<HyperLinkInternContentComponent>(tabs, 1, "Seite", this.isInternTabVisible, value => this.isInternTabVisible = value, 1, component => this.internPage = component);
				this.buildTabPage<HyperLinkFileContentComponent>(tabs, 2, "Datei", this.isFileTabVisible, value => this.isFileTabVisible = value, 2, component => this.filePage = component);
				this.buildTabPage<HyperLinkImageContentComponent>(tabs, 3, "Bild", this.isImageTabVisible, value => this.isImageTabVisible = value, 3, component => this.imagePage = component);
			}));
			form.CloseComponent();
		}));
		body.CloseComponent();
		body.CloseElement();
	}

	/// <summary>
	/// Each call opens its own region, so the inner sequence numbers 0 to 5 can repeat for all four
	/// tabs without clashing in the render diff. Each content component gets the shared Model and
	/// Results, a flag telling it whether it is the active tab, and the update callback. Its
	/// instance is stored through captureReference.
	/// </summary>
	private void buildTabPage<TContent>(RenderTreeBuilder tabs, int sequence, string text, bool isVisible, Action<bool> setVisible, int tabIndex, Action<TContent> captureReference)
		where TContent : IComponent
	{
		tabs.OpenRegion(sequence);
		tabs.OpenComponent<DxTabPage>(0);
		tabs.AddComponentParameter(1, "Text", text);
		tabs.AddComponentParameter(2, "Visible", isVisible);
		tabs.AddComponentParameter(3, "VisibleChanged", EventCallback.Factory.Create<bool>(this, setVisible));
		tabs.AddComponentParameter(4, "ChildContent", (RenderFragment)(content =>
		{
			content.OpenComponent<TContent>(0);
			content.AddComponentParameter(1, "Model", this.Model);
			content.AddComponentParameter(2, "IsActive", this.activeTabIndex == tabIndex);
			content.AddComponentParameter(3, "NeedUpdateUi", EventCallback.Factory.Create(this, this.OnNeedUpdateUi));
			content.AddComponentParameter(4, "Results", this.Results);
			content.AddComponentReferenceCapture(5, value => captureReference((TContent)value));
			content.CloseComponent();
		}));
		tabs.CloseComponent();
		tabs.CloseRegion();
	}

	/// <summary>
	/// The left slot holds the toggle for advanced settings or an empty span, so that
	/// justify-content-between keeps the button group on the right either way. The right group
	/// holds the optional no-link button, OK and Cancel.
	/// </summary>
	private void buildFooter(RenderTreeBuilder footer)
	{
		footer.OpenElement(0, "div");
		footer.AddAttribute(1, "class", "d-flex flex-grow-1 justify-content-between");

		if (this.Model.CanExpandCollapse)
		{
			footer.OpenElement(2, "button");
			footer.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ToggleShowMode));
			footer.AddAttribute(4, "class", this.GetButtonCss());
			footer.AddAttribute(5, "style", "min-width: 0;");
			footer.AddAttribute(6, "title", "Erweiterte Einstellungen");
			footer.AddAttribute(7, "aria-pressed", this.Model.ShowMore);
			footer.AddMarkupContent(8, "<i class=\"zp-btn-only-icon bi bi-sliders\"></i>");
			footer.CloseElement();
		}
		else
		{
			footer.AddMarkupContent(9, "<span></span>");
		}

		footer.OpenElement(10, "div");

		if (this.UrlEnterInformation?.HasNoLinkButton ?? false)
		{
			footer.OpenElement(11, "button");
			footer.AddAttribute(12, "class", "btn btn-outline-secondary");
			footer.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.CloseWithNoLink));
			footer.AddContent(14, "Kein Link");
			footer.CloseElement();
		}

		footer.OpenElement(15, "button");
		footer.AddAttribute(16, "type", "button");
		footer.AddAttribute(17, "class", "btn btn-primary");
		// The footer sits outside the EditForm, so this button has type "button". It hands the
		// edit context and HidePopupOK to ValidateAndSubmitEditFormAsync instead of submitting the
		// form.
		footer.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await this.ValidateAndSubmitEditFormAsync(this.editContext, this.HidePopupOK)));
		footer.AddContent(19, "OK");
		footer.CloseElement();

		footer.OpenElement(20, "button");
		footer.AddAttribute(21, "class", "btn btn-secondary");
		footer.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HidePopupCancel));
		footer.AddContent(23, "Abbrechen");
		footer.CloseElement();

		footer.CloseElement();
		footer.CloseElement();
	}

	#endregion
}
