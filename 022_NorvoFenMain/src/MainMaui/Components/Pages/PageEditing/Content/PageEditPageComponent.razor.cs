/*
 * Builds the settings form for one page without markup: name, menu visibility, publishing mode
 * with optional start and end dates, a typographic formatting switch and a redirect target. On the
 * first parameter set, initiallyFill copies the page's stored values into private fields, and the
 * form edits only those fields. SaveChanges later writes them back to Model.Page. The name and
 * visibility are the exception: they are written to the page at once, and a changed name also
 * raises NeedRebuildOthers. Nothing is rendered or saved while Model or its Page is null.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content;

public sealed class PageEditPageComponent : RalvenorComponentBase {
	[Parameter]
	public int PageId { get; set; }

	[Parameter]
	public PageEditComponentModel Model { get; set; }

	[Parameter]
	public EventCallback NeedRebuildOthers { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Writes straight through to Model.Page.Name. The callback fires only when the text really
	/// differs, so re-entering the same name raises nothing.
	/// </summary>
	private string pageName {
		get => Model?.Page?.Name;
		set {
			if (Model?.Page != null) {
				if (Model.Page.Name != value) {
					Model.Page.Name = value;
					NeedRebuildOthers.InvokeAsync();
				}
			}
		}
	}

	/// <summary>
	/// These fields are edit buffers. initiallyFill fills them from the page, the bound controls
	/// change them, and SaveChanges copies them back.
	/// </summary>
	private PublishKind publishKind;
	private DateTime? activeBegin;
	private DateTime? activeEnd;
	private UrlEnterComponent urlEnter;
	/// <summary>
	/// information is the input handed to UrlEnterComponent. result is what that component reports
	/// through ResultChanged, and it is the only redirect source SaveChanges reads.
	/// </summary>
	private UrlEnterInformation information;
	private UrlEnterResult result;
	/// <summary>
	/// canTypographicText decides whether the typographic switch is rendered at all.
	/// </summary>
	private bool canTypographicText;
	private bool useTypographicText;
	/// <summary>
	/// OnParametersSetAsync runs again whenever the parent passes parameters. Without this flag,
	/// every parent re-render would overwrite the user's unsaved edits with the page's stored
	/// values.
	/// </summary>
	private bool _didInitiallyFill;

	private void initiallyFill() {
		if (_didInitiallyFill) {
			return;
		}

		_didInitiallyFill = true;

		// IsActive only chooses between Yes and No. Either valid date below overrides that choice
		// with Scheduled. For example, IsActive false with a valid ActiveEnd still yields
		// Scheduled.
		publishKind = (Model?.Page?.IsActive == true) ? PublishKind.Yes : PublishKind.No;
		if (DateTimeHelper.IsDateValid(Model?.Page?.ActiveBegin)) {
			publishKind = PublishKind.Scheduled;
			activeBegin = Model?.Page?.ActiveBegin;
		} else {
			activeBegin = new();
		}

		if (DateTimeHelper.IsDateValid(Model?.Page?.ActiveEnd)) {
			publishKind = PublishKind.Scheduled;
			activeEnd = Model?.Page?.ActiveEnd;
		} else {
			activeEnd = new();
		}

		var page = Model?.Page;
		// The switch becomes available only when there is a page. Its starting state is the page's
		// stored WantApply value.
		if (page != null) {
			var texturizer = new TexturizerHelper(MainHost.Instance.Project);
			var values = texturizer.GetValues(page);

			useTypographicText = values.WantApply;
			canTypographicText = true;
		}

		// The global TexturizerHelper.IsEnabled overrides the per-page result, so the switch stays
		// hidden whenever it is off.
		if (!TexturizerHelper.IsEnabled) {
			canTypographicText = false;
		}

		// The redirect input is built once. ForbiddenPageID carries the page's own ID, or 0
		// without a page.
		if (information == null) {
			information = new() {
				Url = Model?.Page?.TargetUrl,
				Target = Model?.Page?.TargetTarget,
				NoFollow = Model?.Page?.TargetNoFollow ?? false,
				ForbiddenPageID = Model?.Page?.ID ?? 0
			};
		}
	}

	private void updateUi() {
	}

	/// <summary>
	/// Blazor calls this before each render that follows new parameters, so the fields are filled
	/// before BuildRenderTree first runs.
	/// </summary>
	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();
		initiallyFill();

		updateUi();
	}

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();
	}

	/// <summary>
	/// Adds no messages to the store, so this part of the form never reports an error.
	/// </summary>
	public void CheckIsValid(ValidationMessageStore a) {
	}

	public void SaveChanges() {
		if (Model?.Page != null) {
			// Both Yes and Scheduled count as active. Only No clears IsActive.
			Model.Page.IsActive = publishKind is PublishKind.Yes or PublishKind.Scheduled;
			// A date is kept only if the mode is Scheduled and the date is valid; otherwise
			// DateTime.MinValue is stored. For example, Scheduled with a valid begin and an
			// invalid end stores the begin and MinValue. Choosing Yes stores MinValue for both.
			// The ?? only unwraps the nullable.
			Model.Page.ActiveBegin = (DateTimeHelper.IsDateValid(activeBegin) && publishKind == PublishKind.Scheduled) ? (activeBegin ?? DateTime.MinValue) : DateTime.MinValue;
			Model.Page.ActiveEnd = (DateTimeHelper.IsDateValid(activeEnd) && publishKind == PublishKind.Scheduled) ? (activeEnd ?? DateTime.MinValue) : DateTime.MinValue;

			// The typographic choice is stored through TexturizerHelper instead of a page
			// property, so the same helper that read it in initiallyFill writes it back.
			var helper = new TexturizerHelper(MainHost.Instance.Project);
			helper.SetValues(new TexturizerValuesModel {
				WantApply = useTypographicText
			}, Model.Page);

			// If ResultChanged never fired, result is null. Then URL and target are trimmed from
			// null, and NoFollow becomes false.
			Model.Page.TargetUrl = ProducerStringHelper.Trim(result?.Url);
			Model.Page.TargetTarget = ProducerStringHelper.Trim(result?.Target);
			Model.Page.TargetNoFollow = result?.NoFollow ?? false;
		}
	}

	/// <summary>
	/// The command is queued on IdleQueueProcessor instead of running inside the click handler, so
	/// it runs later, when the queue is processed.
	/// </summary>
	private void ShowFurtherTypographicInformation() {
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Texturize-Page'.", () => {
			MainHost.Instance.ExecuteOnlineCommand("Texturize-Page");
		});
	}

	private void ShowFurtherRedirectInformation() {
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'PageRedirectInformation'.", () => {
			MainHost.Instance.ExecuteOnlineCommand("PageRedirectInformation");
		});
	}

	/// <summary>
	/// The sequence numbers are fixed literals, so Blazor's diff can match frames between renders.
	/// Blocks rendered conditionally keep their own numbers, and new frames need numbers that are
	/// not reused.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder) {
		if (Model?.Page == null) {
			return;
		}

		// Page name.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control pb-3");
		builder.OpenComponent<DxTextBox>(2);
		builder.AddAttribute(3, "NullText", "");
		builder.AddAttribute(4, "CssClass", "w-100");
		builder.AddAttribute(5, "Text", pageName);
		builder.AddAttribute(6, "TextChanged", EventCallback.Factory.Create<string>(this, value => { pageName = value; }));
		// The expression names the bound value for the surrounding EditContext's field tracking.
		builder.AddAttribute(7, "TextExpression", (Expression<Func<string>>)(() => pageName));
		builder.CloseComponent();
		builder.AddMarkupContent(8, "<label>Name der Seite</label>");
		builder.CloseElement();

		// Navigation visibility.
		builder.OpenElement(9, "div");
		builder.AddAttribute(10, "class", "pb-3");
		builder.OpenComponent<DxCheckBox<bool>>(11);
		builder.AddAttribute(12, "CheckType", CheckType.Switch);
		builder.AddAttribute(13, "Checked", Model.Page.IsVisible);
		// Visibility writes directly to Model.Page, like the name, so it is not deferred to
		// SaveChanges.
		builder.AddAttribute(14, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { Model.Page.IsVisible = value; }));
		builder.AddAttribute(15, "CheckedExpression", (Expression<Func<bool>>)(() => Model.Page.IsVisible));
		builder.AddAttribute(16, "ChildContent", (RenderFragment)(content => {
			content.AddMarkupContent(17, "Diese Seite im Navigationsmenü anzeigen");
		}));
		builder.CloseComponent();
		builder.CloseElement();

		// Publishing.
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "pb-3");
		// InputRadioGroup derives from InputBase, which needs a cascading EditContext. This
		// component must therefore be rendered inside an EditForm.
		builder.OpenComponent<InputRadioGroup<PublishKind>>(20);
		builder.AddAttribute(21, "Value", publishKind);
		builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<PublishKind>(this, value => { publishKind = value; }));
		builder.AddAttribute(23, "ValueExpression", (Expression<Func<PublishKind>>)(() => publishKind));
		builder.AddAttribute(24, "ChildContent", (RenderFragment)(group => {
			group.OpenElement(25, "div");
			group.AddAttribute(26, "class", "form-check pb-2");
			group.OpenComponent<InputRadio<PublishKind>>(27);
			group.AddAttribute(28, "id", "zp-publish-1");
			group.AddAttribute(29, "class", "form-check-input");
			group.AddAttribute(30, "type", "radio");
			group.AddAttribute(31, "Value", PublishKind.Yes);
			group.AddAttribute(32, "autocomplete", "off");
			group.AddAttribute(33, "ChildContent", (RenderFragment)(content => {
				content.AddMarkupContent(34, "Seite veröffentlichen");
			}));
			group.CloseComponent();
			// The label's for attribute must equal the radio's fixed id. These ids are literals,
			// so two instances on one page would share them.
			group.AddMarkupContent(35, "<label class=\"form-check-label\" for=\"zp-publish-1\">Seite veröffentlichen</label>");
			group.CloseElement();

			group.OpenElement(36, "div");
			group.AddAttribute(37, "class", "form-check pb-2");
			group.OpenComponent<InputRadio<PublishKind>>(38);
			group.AddAttribute(39, "id", "zp-publish-2");
			group.AddAttribute(40, "class", "form-check-input");
			group.AddAttribute(41, "type", "radio");
			group.AddAttribute(42, "Value", PublishKind.No);
			group.AddAttribute(43, "autocomplete", "off");
			group.AddAttribute(44, "ChildContent", (RenderFragment)(content => {
				content.AddMarkupContent(45, "Seite nicht veröffentlichen");
			}));
			group.CloseComponent();
			group.AddMarkupContent(46, "<label class=\"form-check-label\" for=\"zp-publish-2\">Seite nicht veröffentlichen</label>");
			group.CloseElement();

			group.OpenElement(47, "div");
			group.AddAttribute(48, "class", "form-check");
			group.OpenComponent<InputRadio<PublishKind>>(49);
			group.AddAttribute(50, "id", "zp-publish-3");
			group.AddAttribute(51, "class", "form-check-input");
			group.AddAttribute(52, "type", "radio");
			group.AddAttribute(53, "Value", PublishKind.Scheduled);
			group.AddAttribute(54, "autocomplete", "off");
			group.AddAttribute(55, "ChildContent", (RenderFragment)(content => {
				content.AddMarkupContent(56, "Seite zeitgesteuert veröffentlichen");
			}));
			group.CloseComponent();
			group.AddMarkupContent(57, "<label class=\"form-check-label\" for=\"zp-publish-3\">Seite zeitgesteuert veröffentlichen</label>");
			group.CloseElement();
		}));
		builder.CloseComponent();

		// The date editors exist only while Scheduled is selected. Switching away keeps the dates
		// in memory, but SaveChanges then stores MinValue for both.
		if (publishKind == PublishKind.Scheduled) {
			builder.OpenElement(58, "div");
			builder.AddAttribute(59, "class", "d-flex align-items-center gap-3 pt-2");

			builder.OpenElement(60, "div");
			builder.AddAttribute(61, "class", "zp-form-control w-100");
			builder.OpenComponent<DxDateEdit<DateTime?>>(62);
			builder.AddAttribute(63, "NullText", "");
			builder.AddAttribute(64, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Never);
			// activeBegin comes from initiallyFill. It holds the page's date when that date was
			// valid; otherwise it holds the value initiallyFill assigned.
			builder.AddAttribute(65, "Date", activeBegin);
			builder.AddAttribute(66, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { activeBegin = value; }));
			builder.AddAttribute(67, "DateExpression", (Expression<Func<DateTime?>>)(() => activeBegin));
			builder.CloseComponent();
			builder.AddMarkupContent(68, "<label>Startdatum</label>");
			builder.CloseElement();

			builder.OpenElement(69, "div");
			builder.AddAttribute(70, "class", "zp-form-control w-100");
			builder.OpenComponent<DxDateEdit<DateTime?>>(71);
			builder.AddAttribute(72, "NullText", "");
			builder.AddAttribute(73, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Never);
			builder.AddAttribute(74, "Date", activeEnd);
			builder.AddAttribute(75, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { activeEnd = value; }));
			builder.AddAttribute(76, "DateExpression", (Expression<Func<DateTime?>>)(() => activeEnd));
			builder.CloseComponent();
			builder.AddMarkupContent(77, "<label>Enddatum</label>");
			builder.CloseElement();

			builder.CloseElement();
		}

		// Closes the publishing div opened with sequence 18, which wraps both the radio group and
		// the date row.
		builder.CloseElement();

		// Typographic formatting.
		if (canTypographicText) {
			// Rendered only when canTypographicText is true, as set in initiallyFill.
			builder.OpenElement(78, "div");
			builder.AddAttribute(79, "class", "d-flex align-items-center pb-3");
			builder.OpenComponent<DxCheckBox<bool>>(80);
			builder.AddAttribute(81, "CheckType", CheckType.Switch);
			builder.AddAttribute(82, "Checked", useTypographicText);
			builder.AddAttribute(83, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { useTypographicText = value; }));
			builder.AddAttribute(84, "CheckedExpression", (Expression<Func<bool>>)(() => useTypographicText));
			builder.AddAttribute(85, "ChildContent", (RenderFragment)(content => {
				content.AddMarkupContent(86, "Texte typografisch formatieren (falls möglich)");
			}));
			builder.CloseComponent();
			builder.OpenElement(87, "i");
			builder.AddAttribute(88, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
			builder.AddAttribute(89, "title", "Weitere Informationen");
			// The info icon is a plain element with an onclick callback. Clicking it queues the
			// command and does not change any form field.
			builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherTypographicInformation));
			builder.CloseElement();
			builder.CloseElement();
		}

		// Redirect.
		builder.OpenElement(91, "div");
		builder.AddMarkupContent(92, "<label>Umleitung</label>");
		// information goes in as fixed input. result is bound two-way through ResultChanged, which
		// is how a redirect entry reaches SaveChanges.
		builder.OpenComponent<UrlEnterComponent>(93);
		builder.AddAttribute(94, "Information", information);
		builder.AddAttribute(95, "Result", result);
		builder.AddAttribute(96, "ResultChanged", EventCallback.Factory.Create<UrlEnterResult>(this, value => { result = value; }));
		// Stores the rendered child instance in urlEnter each time Blazor attaches it.
		builder.AddComponentReferenceCapture(97, value => { urlEnter = (UrlEnterComponent)value; });
		builder.CloseComponent();
		builder.OpenElement(98, "div");
		builder.AddAttribute(99, "class", "pt-2");
		builder.AddMarkupContent(100, "Falls ausgewählt, leitet der Menüklick auf die hier angegebene URL weiter");
		builder.OpenElement(101, "i");
		builder.AddAttribute(102, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
		builder.AddAttribute(103, "title", "Weitere Informationen");
		builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherRedirectInformation));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Exists only in this form. It is stored on the page as IsActive plus the two dates and
	/// rebuilt from them by initiallyFill.
	/// </summary>
	private enum PublishKind {
		Yes,
		No,
		Scheduled,
	}
}
