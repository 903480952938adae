/*
 * Shows a page's content areas side by side as columns in a popup and reports whether anything
 * changed or a navigation was asked for. The helper class checks the page id and opens the
 * component as a modal. The component builds one column model per template area, captures a
 * reference to each rendered column, and stores a JSON snapshot of their state once all references
 * exist. On close it compares that snapshot with a fresh one, together with the model's
 * WasModified flag, to choose between Ok and Cancel. When a confirmed result asks for a goto, the
 * helper then performs it. InfoTextHelper formats article labels and style images.
 */
using System.Collections.Generic;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Client.UIGlobalizers;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Symlink;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.DataUpdater;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.WinForms;

namespace NorvoFen.Main.PageContent.UI.ColumnView
{
internal static class InfoTextHelper
{
	/// <summary>
	/// Leaves out the template name when it equals the style name or counts as standard. For
	/// example, style "Text" with template "Standard" gives "Text — 42", and with template "Wide"
	/// gives "Text, Wide — 42".
	/// </summary>
	internal static string MakeInfoText(WebArticle article)
	{
		string styleUiName = getStyleUIName(article);
		string itemTemplateName = article.ItemTemplateName;
		string result = (styleUiName.EqualsNoCase(itemTemplateName) || isStandard(itemTemplateName)) ? styleUiName : (styleUiName + ", " + itemTemplateName);
		result += " — " + article.ID.ToString();
		
		return result;
	}

	private static bool isStandard(string text)
	{
		// Null, empty and whitespace-only names count as standard, as does "standard" after
		// trimming, compared through EqualsNoCase.
		return string.IsNullOrWhiteSpace(text) || text.Trim().EqualsNoCase("standard");
	}

	/// <summary>
	/// Prefers the style's UINameIntelligent. It falls back to the raw StyleName when the article
	/// has no project or the style manager finds no style of that name.
	/// </summary>
	private static string getStyleUIName(WebArticle item)
	{
		var style = item.WebProject?.StyleManager.GetArticleStyleByName(item.StyleName);

		if (style != null)
		{
			return style.UINameIntelligent;
		}

		return item.StyleName;
	}

	/// <summary>
	/// Each element is null on its own when its bytes are missing; both are null when the style
	/// can't be found.
	/// </summary>
	public static (string? pngBase64, string? svgBase64) GetStyleImage(WebArticle item)
	{
		var style = item.WebProject?.StyleManager.GetArticleStyleByName(item.StyleName);
		if (style == null)
		{
			return (null, null);
		}

		var pngBytes = style.GetBitmapImageBytes();
		var svgBytes = style.GetSvgImageBytes();

		return (
			pngBytes == null ? null : Convert.ToBase64String(pngBytes),
			svgBytes == null ? null : Convert.ToBase64String(svgBytes));
	}
}

public sealed class PageContentColumnViewComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Set by the close path so that OnPopupClosed and DisposeAsync don't run it again afterwards.
	/// </summary>
	private bool didOkOrCancel;
	[Inject] private MainFormContext Context { get; set; } = null!;

	private PageContentColumnViewComponentModel Model { get; } = new PageContentColumnViewComponentModel();
	private PageContentColumnViewComponentResult results { get; } = new PageContentColumnViewComponentResult();

	[Parameter] public int PageId { get; set; }
	[Parameter] public MainIndex MainIndex { get; set; }

	[CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }

	/// <summary>
	/// Once set, later close requests return at once, so the results of the first request are the
	/// ones handed back.
	/// </summary>
	private bool _isClosing;
	/// <summary>
	/// Baseline snapshot of all column states. It stays null until every column reference is
	/// captured, and while it is null only Model.WasModified can mark the dialog as modified.
	/// </summary>
	private string? _initialJson;
	/// <summary>
	/// OnParametersSetAsync may run several times, so this flag makes sure the columns are built
	/// only once.
	/// </summary>
	private bool _initiallyFilled;

	private void updateUi()
	{
	}

	private void initiallyFill()
	{
		if (_initiallyFilled)
		{
			return;
		}

		_initiallyFilled = true;

		var prj = MainHost.Instance.Project;
		var page = prj.PageManager.GetPageByID(PageId);

		if (page == null)
		{
			throw new Exception($"Seite mit ID {PageId} nicht gefunden.");
		}

		Model.PageId = page.ID;
		Model.MainIndex = MainIndex;

		var pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(page);

		// Areas are sorted with Order() and wrapped one per column. A missing template or area
		// list gives an empty list, which renders an empty body.
		Model.Columns = pageTemplateInfo?.AreaInfos?.Order()?.Select(ai =>
			new PageContentOneColumnComponentModel { AreaInfo = ai })?.ToList()
			?? new List<PageContentOneColumnComponentModel>();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// Checked after every render, because references are captured during rendering and some
		// may still be missing after the first pass. Once the snapshot exists, it is never
		// replaced.
		if (string.IsNullOrEmpty(_initialJson) && Model.Columns.Count > 0)
		{
			if (Model.Columns.All(c => c.Ref != null))
			{
				_initialJson = calculateJson();
			}
		}
	}

	private string? calculateJson()
	{
		var stateArray = getStateJson();
		// When no column reference exists yet, the list is empty and null is returned, so no
		// baseline is stored.
		if (stateArray == null || stateArray.Count <= 0)
		{
			return null;
		}

		MemoryTraceWriter memoryTraceWriter = new MemoryTraceWriter();
		// Loops in the column state are skipped instead of throwing. Both snapshots use the same
		// settings, so their strings can be compared directly.
		JsonSerializerSettings settings = new JsonSerializerSettings()
		{
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			Formatting = Formatting.Indented,
			TraceWriter = memoryTraceWriter
		};

		string json = JsonConvert.SerializeObject(stateArray, settings);
		return json;
	}

	private IList<object>? getStateJson()
	{
		var list = new List<object>();
		
		// Columns whose reference isn't captured yet are skipped, so the list can be shorter than
		// Model.Columns.
		var obtained = Model.Columns.Where(c => c.Ref != null).Select(c => c.Ref!);
		
		foreach (var ol in obtained)
		{
			list.Add(ol.GetStateJson());
		}
		return list;
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();
		updateUi();
	}

	/// <summary>
	/// Copies the column's goto and pending article request into the results before closing. A set
	/// WantGoto or pending information then makes the close path return Ok.
	/// </summary>
	private async Task OnNotifyNeedCloseModal(NeedCloseModalEventArgs args)
	{
		if (_isClosing)
		{
			return;
		}
		results.WantGoto = args.WantGoto;
		results.GotoPageID = args.GotoPageId;
		results.GotoTargetContextID = args.GotoTargetContextId;
		results.GotoType = args.GotoType;
		results.PendingArticleAddInformation = args.PendingArticleAddInformation;

		await HidePopupCancel();
	}
	
	/// <summary>
	/// Re-renders the dialog so each column's CSS class follows whether its tree has content.
	/// </summary>
	private async Task OnNotifyColumnContentStateChanged(bool a)
	{
		await InvokeAsync(StateHasChanged);
	}

	private async Task HidePopupCancel()
	{
		if (_isClosing)
		{
			return;
		}
		_isClosing = true;

		string? currJson = calculateJson();
		// Any difference counts as a modification. For example, a stored baseline with a current
		// snapshot of null gives true, because the baseline string doesn't equal null.
		results.WasSomethingModified = Model.WasModified || (_initialJson != null && !_initialJson.Equals(currJson));
		
		didOkOrCancel = true;

		// Ok carries the results to the caller. Cancel is used only when nothing was modified, no
		// goto was asked for and no article addition is pending.
		if (results.PendingArticleAddInformation != null || results.WasSomethingModified || results.WantGoto)
		{
			await BlazoredModal!.CloseAsync(ModalResult.Ok(results));
		}
		else
		{
			await BlazoredModal.SafeCancelAsync(ModalResult.Cancel(results));
		}
	}

	/// <summary>
	/// Handles closes that bypass the footer button, such as the header close button, so results
	/// are still set once.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}
	
	/// <summary>
	/// If the component is torn down without a close, the same close path still runs once.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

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
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body zp-column-view");
		// Outside clicks don't close the dialog; the Closed callback routes the header close
		// button through OnPopupClosed.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(18, "\r\n\t\tSpaltenansicht\r\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			// An off-screen, invisible marker element that other code can look up by its id.
			body.AddMarkupContent(20, "<div id=\"PageContentColumnViewComponentMarker\" aria-hidden=\"true\" style=\"position: fixed; left: -1000px; top: -1000px; width: 1px; height: 1px; opacity: 0.01; pointer-events: none;\"></div>\r\n\r\n        ");
			body.OpenElement(21, "div");
			body.AddAttribute(22, "id", "PageContentColumnViewComponent");
			body.AddAttribute(23, "class", "zp-column-view-columns d-flex justify-content-between gap-2 p-4 h-100");

			foreach (var column in Model.Columns)
			{
				// The CSS class for empty and filled columns is worked out again on each render,
				// which is why content-state notifications trigger StateHasChanged.
				var hasContent = column.TreeDataSource.Any();
				var columnClass = hasContent
					? "zp-column-view-column zp-column-view-column-has-content h-100"
					: "zp-column-view-column zp-column-view-column-empty h-100";

				body.OpenElement(24, "div");
				body.AddAttribute(25, "class", columnClass);
				body.OpenComponent<PageContentOneColumnComponent>(26);
				body.AddComponentParameter(27, "NotifyNeedCloseModal", EventCallback.Factory.Create<NeedCloseModalEventArgs>(this, OnNotifyNeedCloseModal));
				body.AddComponentParameter(28, "NotifyColumnContentStateChanged", EventCallback.Factory.Create<bool>(this, OnNotifyColumnContentStateChanged));
				body.AddComponentParameter(29, "ColumnInfo", column);
				body.AddComponentParameter(30, "Model", Model);
				// This captured reference is what OnAfterRenderAsync waits for and what
				// getStateJson reads.
				body.AddComponentReferenceCapture(31, value => column.Ref = (PageContentOneColumnComponent)value);
				body.CloseComponent();
				body.CloseElement();
			}

			body.CloseElement();
		}));

		builder.AddAttribute(32, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(33, "button");
			footer.AddAttribute(34, "class", "btn btn-secondary");
			footer.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddMarkupContent(36, "Schließen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}

public static class PageContentColumnViewComponentHelper
{
	/// <summary>
	/// Shows the dialog and returns its results only when it closed with Ok, otherwise null. A
	/// confirmed goto request is carried out here, after the dialog has closed.
	/// </summary>
	public static async Task<PageContentColumnViewComponentResult?> ShowPageContentColumnViewComponentIntelli(
		this IModalService modal, MainIndex mainIndex, int pageId)
	{
		var result = await modal.ShowPageContentColumnViewComponent(mainIndex, pageId);
		PageContentColumnViewComponentResult? result1 = result.Confirmed ? result.GetData<PageContentColumnViewComponentResult>() : null;

		if (result1 != null && result1.WantGoto)
		{
			MainTreeGotoController.Goto(new GotoSelectInfo
			{
				PageID = result1.GotoPageID,
				ID = result1.GotoTargetContextID,
				Type = result1.GotoType
			});
		}

		return result1;
	}

	private static async Task<ModalResult> ShowPageContentColumnViewComponent(
		this IModalService modal, MainIndex mainIndex, int pageId)
	{
		// A non-positive id, an unknown page and a project folder each throw ArgumentException
		// before any modal opens.
		if (pageId <= 0)
		{
			throw new ArgumentException("Invalid page ID.", nameof(pageId));
		}

		var prj = MainHost.Instance.Project;
		var page = prj.PageManager.GetPageByID(pageId);

		if (page == null)
		{
			throw new ArgumentException("Page not found.", nameof(pageId));
		}

		if (page.IsProjectFolder)
		{
			throw new ArgumentException("Cannot show column view for project folder.", nameof(pageId));
		}

		// The dialog is opened and its result awaited inside ModalRefCountGuard.GuardCallAsync.
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var opt = new ModalOptions
			{
				UseCustomLayout = true
			};

			var para = new ModalParameters
			{
				{ nameof(PageContentColumnViewComponent.PageId), pageId },
				{ nameof(MainIndex), mainIndex },
			};

			// The title is empty and UseCustomLayout is set; the component's own popup supplies
			// the header, body and footer.
			var modRef = modal.Show<PageContentColumnViewComponent>(string.Empty, para, opt);
			var result = await modRef.Result;

			return result;
		});

		return result;
	}
}



/// <summary>
/// A single instance, shared with every column component through its Model parameter.
/// </summary>
public sealed class PageContentColumnViewComponentModel
{
	public int PageId { get; set; }

	public MainIndex MainIndex { get; set; }
	/// <summary>
	/// Read when the dialog closes; it marks the dialog as modified even if the JSON snapshots
	/// match.
	/// </summary>
	public bool WasModified { get; set; }
	
	public List<PageContentOneColumnComponentModel> Columns { get; set; } = new();
}

/// <summary>
/// Filled by the component on close and returned as the modal's data.
/// </summary>
public sealed class PageContentColumnViewComponentResult
{
	public bool WasSomethingModified { get; set; }
	public bool WantGoto { get; set; }
	public int GotoPageID { get; set; }
	public int GotoTargetContextID { get; set; }
	public AreaNodeType GotoType { get; set; }
	public object? PendingArticleAddInformation { get; set; }
}
}
