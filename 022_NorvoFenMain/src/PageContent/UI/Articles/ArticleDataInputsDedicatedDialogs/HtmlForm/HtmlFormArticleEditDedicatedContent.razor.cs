/*
 * Edits an HTML form article in a dedicated dialog: Load reads the form-level model (recipient,
 * subject, action URL, success and error pages) and the list of field models from the article's
 * values, and fills the input-type and action-URL choice lists from the article style. The UI is
 * built by hand in BuildRenderTree as four left-aligned tabs, and every input binds through a
 * wrapper property that trims text and writes into the model or into the currently selected field.
 * The inherited SelectedItemIndex is shared by the field list, the toolbar buttons and the field
 * editor panel, so every list change updates it as well. Save writes the model and the fields back
 * into the article values and derives an excerpt text, while ValidateContent reports missing mail
 * settings and incomplete fields. Load has to run before rendering, because the choice lists and
 * the action-URL mode are set up there.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;

/// <summary>
/// Dialog content for the HTML form editor, plugged into the shared dedicated-dialog base that
/// supplies Article, ArticleStyle, SelectedItemIndex, NotifyChanged and the move guards.
/// </summary>
public sealed class HtmlFormArticleEditDedicatedContent : ArticleEditDedicatedContentComponentBase
{
	/// <summary>
	/// Sentinel value for the "Eigene URL..." combo entry; the HtmlFormActionUrlSelection setter
	/// intercepts it, so it is never written into the model's ActionUrl.
	/// </summary>
	private const string CustomHtmlFormActionUrlValue = "__zp_custom_html_form_action_url__";

	/// <summary>
	/// Editable fields in display and save order; SelectedItemIndex indexes into this list.
	/// </summary>
	private readonly List<HtmlFormElementModel> htmlFormElements = new();
	/// <summary>
	/// Choices for the HTML5 input type combo; rebuilt in each Load from the style or from a fixed
	/// fallback set.
	/// </summary>
	private readonly List<HtmlFormInputTypeOption> htmlFormInputTypeOptions = new();
	/// <summary>
	/// Choices for the action script combo; rebuilt in each Load, and the sentinel entry is always
	/// added last.
	/// </summary>
	private readonly List<HtmlFormActionUrlOption> htmlFormActionUrlOptions = new();
	/// <summary>
	/// Entries of the add-field dropdown in menu order; BeginGroup puts a divider before the entry,
	/// and IsMultiLine is handed to createHtmlFormElement, which is true only for the multi-line
	/// text field.
	/// </summary>
	private readonly HtmlFormElementTypeOption[] htmlFormElementTypeOptions = new[]
	{
		new HtmlFormElementTypeOption("Einzeiliges Textfeld", HtmlFormElementType.TextBox, false, "bi bi-input-cursor-text"),
		new HtmlFormElementTypeOption("Mehrzeiliges Textfeld", HtmlFormElementType.TextArea, true, "bi bi-textarea-t"),
		new HtmlFormElementTypeOption("Listenfeld", HtmlFormElementType.ListBox, false, "bi bi-menu-button-wide", true),
		new HtmlFormElementTypeOption("Optionsschaltflächen", HtmlFormElementType.RadioButtons, false, "bi bi-record-circle"),
		new HtmlFormElementTypeOption("Kontrollkästchen", HtmlFormElementType.Checkboxes, false, "bi bi-check-square"),
		new HtmlFormElementTypeOption("Beschreibungstext", HtmlFormElementType.Description, false, "bi bi-card-text", true),
		new HtmlFormElementTypeOption("Zusatztext", HtmlFormElementType.HiddenText, false, "bi bi-eye-slash"),
		new HtmlFormElementTypeOption("Trennlinie", HtmlFormElementType.Divider, false, "bi bi-dash-lg"),
		new HtmlFormElementTypeOption("Dateiupload", HtmlFormElementType.File, false, "bi bi-paperclip", true),
	};
	/// <summary>
	/// One instance is shared by both URL pickers on the options tab.
	/// </summary>
	private readonly UrlEnterInformation htmlFormUrlEnterInformation = new()
	{
		HasNoLinkButton = true,
	};
	/// <summary>
	/// Tab index as ordered in buildTabPages, so 1 opens "Formularfelder" first; AddHtmlFormElement
	/// jumps back to it.
	/// </summary>
	private int activeHtmlFormTabIndex = 1;
	/// <summary>
	/// Text of the custom action URL box; keeps its value when the user switches to a listed URL,
	/// until the next switch back to custom mode refills it.
	/// </summary>
	private string customHtmlFormActionUrl = string.Empty;

	/// <summary>
	/// Null until Load runs with an article; Save and ValidateContent create it on demand, and the
	/// wrapper setters ignore input while it is null.
	/// </summary>
	private HtmlFormModel htmlFormModel;
	/// <summary>
	/// Open state of the add-field dropdown; adding, deleting, moving and selecting all close it.
	/// </summary>
	private bool showAddFieldMenu;
	/// <summary>
	/// True when the action URL is not one of the listed options; shows the custom URL text box and
	/// makes the combo display the sentinel entry.
	/// </summary>
	private bool useCustomHtmlFormActionUrl;

	public override string EditorLabel => "Formularfelder";

	public override string AddButtonText => "Textfeld hinzufügen";

	/// <summary>
	/// Reported as false; fields are added through the type dropdown rendered in
	/// buildFieldListPanel instead.
	/// </summary>
	public override bool CanAddItem => false;

	public override int CurrentItemCount => htmlFormElements.Count;

	/// <summary>
	/// Disabled when nothing is selected (index -1) or the list is empty.
	/// </summary>
	public override bool IsDeleteDisabled => SelectedItemIndex is < 0 || !(CurrentItemCount > 0);

	/// <summary>
	/// Returns null for an out-of-range index, so every SelectedHtmlFormElement* wrapper below
	/// becomes a no-op setter or a default getter instead of throwing.
	/// </summary>
	private HtmlFormElementModel SelectedHtmlFormElement =>
		SelectedItemIndex >= 0 && SelectedItemIndex < htmlFormElements.Count
			? htmlFormElements[SelectedItemIndex]
			: null;

	/// <summary>
	/// The headline lives on the article itself, not in htmlFormModel, so it is written straight
	/// through.
	/// </summary>
	private HeadlineInformation HtmlFormHeadline
	{
		get => Article?.HeadlineInformation;
		set
		{
			if (Article is not null)
			{
				Article.HeadlineInformation = value;
			}
		}
	}

	/// <summary>
	/// Like the subject and action URL wrappers, the setter trims input and turns null into an
	/// empty string.
	/// </summary>
	private string HtmlFormEmailAddress
	{
		get => htmlFormModel?.EmailAddress;
		set
		{
			if (htmlFormModel is not null)
			{
				htmlFormModel.EmailAddress = value?.Trim() ?? string.Empty;
			}
		}
	}

	private string HtmlFormEmailSubject
	{
		get => htmlFormModel?.EmailSubject;
		set
		{
			if (htmlFormModel is not null)
			{
				htmlFormModel.EmailSubject = value?.Trim() ?? string.Empty;
			}
		}
	}

	private string HtmlFormActionUrl
	{
		get => htmlFormModel?.ActionUrl;
		set
		{
			if (htmlFormModel is not null)
			{
				htmlFormModel.ActionUrl = value?.Trim() ?? string.Empty;
			}
		}
	}

	/// <summary>
	/// Maps between the combo value and the model: in custom mode the getter returns the sentinel
	/// so the combo shows "Eigene URL..." rather than the raw URL.
	/// </summary>
	private string HtmlFormActionUrlSelection
	{
		get => useCustomHtmlFormActionUrl ? CustomHtmlFormActionUrlValue : HtmlFormActionUrl;
		set
		{
			// Sentinel picked: enter custom mode and prefill the custom box with the current
			// action URL, e.g. a listed script URL chosen before becomes editable text.
			if (value == CustomHtmlFormActionUrlValue)
			{
				useCustomHtmlFormActionUrl = true;
				customHtmlFormActionUrl = HtmlFormActionUrl?.Trim() ?? customHtmlFormActionUrl;
				HtmlFormActionUrl = customHtmlFormActionUrl;
			}
			else if (!string.IsNullOrWhiteSpace(value) && !isKnownHtmlFormActionUrlValue(value))
			{
				// Typed text that matches no listed option (possible when user input is allowed)
				// is treated as a custom URL, trimmed and stored.
				useCustomHtmlFormActionUrl = true;
				customHtmlFormActionUrl = value.Trim();
				HtmlFormActionUrl = customHtmlFormActionUrl;
			}
			else
			{
				// A listed URL or blank input leaves custom mode; the ActionUrl setter turns null
				// into an empty string, and customHtmlFormActionUrl is left untouched.
				useCustomHtmlFormActionUrl = false;
				HtmlFormActionUrl = value;
			}
		}
	}

	/// <summary>
	/// The trimmed text is always kept locally but reaches the model only while custom mode is on.
	/// </summary>
	private string HtmlFormCustomActionUrl
	{
		get => customHtmlFormActionUrl;
		set
		{
			customHtmlFormActionUrl = value?.Trim() ?? string.Empty;
			if (useCustomHtmlFormActionUrl)
			{
				HtmlFormActionUrl = customHtmlFormActionUrl;
			}
		}
	}

	/// <summary>
	/// Read from the global attribute "forms_want_edit_url" on every access; decides whether the
	/// action combo accepts typed input.
	/// </summary>
	private bool CanEditHtmlFormActionUrl =>
		ConvertHelper.ToBoolean(MainHost.Instance.Project.AttributeManager
			.GetGlobalAttribute("forms_want_edit_url", "", true, true, false));

	/// <summary>
	/// The getter builds a new UrlEnterResult on each read, so changes reach the model only through
	/// the setter; a null value clears both URL and target.
	/// </summary>
	private UrlEnterResult HtmlFormSuccessPageUrl
	{
		get => htmlFormModel is null
			? null
			: new UrlEnterResult {Url = htmlFormModel.SuccessPageUrl, Target = htmlFormModel.SuccessPageUrlTarget};
		set
		{
			if (htmlFormModel is not null)
			{
				htmlFormModel.SuccessPageUrl = value?.Url ?? string.Empty;
				htmlFormModel.SuccessPageUrlTarget = value?.Target ?? string.Empty;
			}
		}
	}

	private UrlEnterResult HtmlFormErrorPageUrl
	{
		get => htmlFormModel is null
			? null
			: new UrlEnterResult {Url = htmlFormModel.ErrorPageUrl, Target = htmlFormModel.ErrorPageUrlTarget};
		set
		{
			if (htmlFormModel is not null)
			{
				htmlFormModel.ErrorPageUrl = value?.Url ?? string.Empty;
				htmlFormModel.ErrorPageUrlTarget = value?.Target ?? string.Empty;
			}
		}
	}

	/// <summary>
	/// Unlike the other field setters this one calls NotifyChanged, since the name is also the
	/// field's list label through GetItemButtonText.
	/// </summary>
	private string SelectedHtmlFormElementName
	{
		get => SelectedHtmlFormElement?.Name;
		set
		{
			if (SelectedHtmlFormElement is null)
			{
				return;
			}

			SelectedHtmlFormElement.Name = value?.Trim() ?? string.Empty;
			NotifyChanged();
		}
	}

	private string SelectedHtmlFormElementValue
	{
		get => SelectedHtmlFormElement?.Value;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.Value = value?.Trim() ?? string.Empty;
			}
		}
	}

	private string SelectedHtmlFormElementDefaultValue
	{
		get => SelectedHtmlFormElement?.DefaultValue;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.DefaultValue = value?.Trim() ?? string.Empty;
			}
		}
	}

	private string SelectedHtmlFormElementAttributes
	{
		get => SelectedHtmlFormElement?.Attributes;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.Attributes = value?.Trim() ?? string.Empty;
			}
		}
	}

	private string SelectedHtmlFormElementInputType
	{
		get => SelectedHtmlFormElement?.InputType;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.InputType = value?.Trim() ?? string.Empty;
			}
		}
	}

	/// <summary>
	/// Negative input is clamped, e.g. -5 is stored as 0.
	/// </summary>
	private int SelectedHtmlFormElementHeight
	{
		get => SelectedHtmlFormElement?.Height ?? 0;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.Height = System.Math.Max(0, value);
			}
		}
	}

	private bool SelectedHtmlFormElementIsRequired
	{
		get => SelectedHtmlFormElement?.IsRequired ?? false;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.IsRequired = value;
			}
		}
	}

	private bool SelectedHtmlFormElementIsMultiLine
	{
		get => SelectedHtmlFormElement?.IsMultiLine ?? false;
		set
		{
			if (SelectedHtmlFormElement is not null)
			{
				SelectedHtmlFormElement.IsMultiLine = value;
			}
		}
	}

	/// <summary>
	/// Name editing is offered for every type except Description and Divider; a null selection also
	/// yields false.
	/// </summary>
	private bool SelectedHtmlFormElementSupportsName =>
		SelectedHtmlFormElement?.Type is not null and not HtmlFormElementType.Description and not HtmlFormElementType.Divider;

	/// <summary>
	/// Only choice-based types edit an options list, which is kept in the element's Value.
	/// </summary>
	private bool SelectedHtmlFormElementSupportsOptions =>
		SelectedHtmlFormElement?.Type is HtmlFormElementType.ListBox or HtmlFormElementType.RadioButtons or HtmlFormElementType.Checkboxes;

	private bool SelectedHtmlFormElementSupportsDefaultValue =>
		SelectedHtmlFormElement?.Type is HtmlFormElementType.TextBox or HtmlFormElementType.TextArea or HtmlFormElementType.ListBox or HtmlFormElementType.RadioButtons or HtmlFormElementType.Checkboxes;

	/// <summary>
	/// Default value memo height: 4 rows for a multi-line text field, 2 for the others.
	/// </summary>
	private int SelectedHtmlFormElementDefaultValueRows =>
		SelectedHtmlFormElement?.Type == HtmlFormElementType.TextArea ? 4 : 2;

	private bool SelectedHtmlFormElementSupportsHeight =>
		SelectedHtmlFormElement?.Type is HtmlFormElementType.TextBox or HtmlFormElementType.TextArea or HtmlFormElementType.ListBox;

	/// <summary>
	/// The same Height number is shown as "Höhe" for list boxes and as "Maximale Länge" for text
	/// fields.
	/// </summary>
	private string SelectedHtmlFormElementHeightLabel =>
		SelectedHtmlFormElement?.Type == HtmlFormElementType.ListBox
			? "Höhe"
			: "Maximale Länge";

	private bool SelectedHtmlFormElementSupportsRequired =>
		SelectedHtmlFormElement?.Type is HtmlFormElementType.TextBox or HtmlFormElementType.TextArea or HtmlFormElementType.ListBox or HtmlFormElementType.RadioButtons or HtmlFormElementType.Checkboxes or HtmlFormElementType.File;

	/// <summary>
	/// True when the style defines at least one named field that is not GUI-only; gates the surface
	/// editor on the advanced tab.
	/// </summary>
	private bool HasGlobalFields => ArticleStyle?.GetFieldDefinitionsDeepFlat()?.Any(x =>
		x is not null && !x.IsForGuiOnly && !string.IsNullOrWhiteSpace(x.Name)) ?? false;

	/// <summary>
	/// Clears all three lists first, so a repeated Load starts over instead of appending.
	/// </summary>
	public override void Load()
	{
		htmlFormElements.Clear();
		htmlFormInputTypeOptions.Clear();
		htmlFormActionUrlOptions.Clear();

		var style = ArticleStyle;
		var article = Article;
		// Without an article the lists stay empty and no model is read.
		if (article is null)
		{
			return;
		}

		htmlFormModel = HtmlFormController.GetModelFromArticle(article.Values);
		fillHtmlFormInputTypeOptions(style);
		fillHtmlFormActionUrlOptions(style);
		// Must follow fillHtmlFormActionUrlOptions, because deciding known or custom looks the URL
		// up in that list.
		syncHtmlFormActionUrlSelection();

		foreach (var element in HtmlFormController.GetModelsFromArticle(article.Values))
		{
			if (element is null)
			{
				continue;
			}

			// Replaces null strings with empty ones so the bindings and validator see text.
			normalizeHtmlFormElement(element);
			htmlFormElements.Add(element);
		}

		// Selects the first field, or -1 for an empty form.
		SelectedItemIndex = htmlFormElements.Count > 0 ? 0 : -1;
		NotifyChanged();
	}

	public override void Save()
	{
		var article = Article;
		if (article is null)
		{
			return;
		}

		// The model may still be null if Load never saw an article.
		htmlFormModel ??= HtmlFormController.GetModelFromArticle(article.Values);
		// ElementCount is kept in step with the list before both are written.
		htmlFormModel.ElementCount = htmlFormElements.Count;

		foreach (var element in htmlFormElements)
		{
			normalizeHtmlFormElement(element);
		}

		// Model and fields are written first; the excerpt is written last and reads the subject
		// and field count.
		HtmlFormController.PutModelToArticle(article.Values, htmlFormModel);
		HtmlFormController.PutModelsToArticle(article.Values, htmlFormElements.ToArray());
		writeHtmlFormExcerpt(article);
	}

	/// <summary>
	/// An iterator, so nothing runs, including the lazy model creation, until the caller enumerates
	/// the messages.
	/// </summary>
	public override IEnumerable<string> ValidateContent()
	{
		htmlFormModel ??= new HtmlFormModel();

		// An empty model also fails here, since its address is checked the same way.
		if (!StringHelper.IsValidEMailAddress(htmlFormModel.EmailAddress))
		{
			yield return "Bitte geben Sie eine gültige Empfänger-E-Mail-Adresse ein.";
		}

		if (string.IsNullOrWhiteSpace(htmlFormModel.EmailSubject))
		{
			yield return "Bitte geben Sie einen Betreff ein.";
		}

		foreach (var element in htmlFormElements)
		{
			if (!HtmlFormElementValidator.IsValid(element))
			{
				// The label comes from GetItemButtonText, so an unnamed third text field is
				// reported as "Textfeld 3".
				yield return "Das Formularfeld „" + GetItemButtonText(htmlFormElements.IndexOf(element)) + "“ ist unvollständig.";
			}
		}
	}

	/// <summary>
	/// The inherited add action creates a single-line text field.
	/// </summary>
	public override void AddItem()
	{
		AddHtmlFormElement(HtmlFormElementType.TextBox, false);
	}

	/// <summary>
	/// Closes the dropdown, switches to the fields tab, appends the new field and selects it so its
	/// editor opens at once.
	/// </summary>
	public void AddHtmlFormElement(HtmlFormElementType type, bool multiLine)
	{
		showAddFieldMenu = false;
		activeHtmlFormTabIndex = 1;
		htmlFormElements.Add(createHtmlFormElement(type, multiLine));
		SelectedItemIndex = htmlFormElements.Count - 1;
		NotifyChanged();
	}

	/// <summary>
	/// After removal the same index stays selected, clamped to the new end: with three fields,
	/// deleting index 2 selects 1, deleting index 0 keeps 0, and deleting the last field gives -1.
	/// </summary>
	public override void DeleteSelectedItem()
	{
		if (IsDeleteDisabled)
		{
			return;
		}

		showAddFieldMenu = false;
		htmlFormElements.RemoveAt(SelectedItemIndex);
		SelectedItemIndex = htmlFormElements.Count <= 0
			? -1
			: System.Math.Min(SelectedItemIndex, htmlFormElements.Count - 1);
		NotifyChanged();
	}

	/// <summary>
	/// The swap reads index - 1, so it depends on the guard above to stop at the top of the list.
	/// </summary>
	public override void MoveSelectedItemUp()
	{
		if (IsMoveUpDisabled)
		{
			return;
		}

		showAddFieldMenu = false;
		(htmlFormElements[SelectedItemIndex - 1], htmlFormElements[SelectedItemIndex]) =
			(htmlFormElements[SelectedItemIndex], htmlFormElements[SelectedItemIndex - 1]);
		SelectedItemIndex--;
		NotifyChanged();
	}

	/// <summary>
	/// The swap reads index + 1, so it depends on the guard above to stop at the end of the list.
	/// </summary>
	public override void MoveSelectedItemDown()
	{
		if (IsMoveDownDisabled)
		{
			return;
		}

		showAddFieldMenu = false;
		(htmlFormElements[SelectedItemIndex + 1], htmlFormElements[SelectedItemIndex]) =
			(htmlFormElements[SelectedItemIndex], htmlFormElements[SelectedItemIndex + 1]);
		SelectedItemIndex++;
		NotifyChanged();
	}

	/// <summary>
	/// An out-of-range index yields "Feld"; an unnamed field is labelled with its type and 1-based
	/// position, e.g. an unnamed text field at index 2 becomes "Textfeld 3".
	/// </summary>
	public override string GetItemButtonText(int index)
	{
		if (index < 0 || index >= htmlFormElements.Count)
		{
			return "Feld";
		}

		var element = htmlFormElements[index];
		return string.IsNullOrWhiteSpace(element.Name)
			? $"{GetHtmlFormElementTypeLabel(element.Type)} {index + 1}"
			: element.Name;
	}

	/// <summary>
	/// Closes the dropdown before the base class changes the selection.
	/// </summary>
	public override void SelectItem(int index)
	{
		showAddFieldMenu = false;
		base.SelectItem(index);
	}

	/// <summary>
	/// Render tree written by hand; ActiveTabIndexChanged stores the tab so later renders reopen
	/// the same tab.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-dedicated-editor h-100");
		builder.OpenComponent<DxTabs>(2);
		builder.AddComponentParameter(3, "CssClass", "h-100");
		builder.AddComponentParameter(4, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(5, "TabsPosition", TabsPosition.Left);
		builder.AddComponentParameter(6, "ActiveTabIndex", activeHtmlFormTabIndex);
		builder.AddComponentParameter(7, "ActiveTabIndexChanged",
			EventCallback.Factory.Create<int>(this, value => activeHtmlFormTabIndex = value));
		builder.AddComponentParameter(8, "ChildContent", (RenderFragment)buildTabPages);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void buildTabPages(RenderTreeBuilder builder)
	{
		addTabPage(builder, 0, "Allgemein", buildGeneralTab);
		addTabPage(builder, 1, "Formularfelder", buildFieldsTab);
		addTabPage(builder, 2, "Optionen", buildOptionsTab);
		addTabPage(builder, 3, "Erweitert", buildAdvancedTab);
	}

	/// <summary>
	/// OpenRegion gives each tab its own sequence numbering, so the inner 0 to 2 numbers can repeat
	/// for every tab.
	/// </summary>
	private static void addTabPage(RenderTreeBuilder builder, int sequence, string text, RenderFragment content)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxTabPage>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddComponentParameter(2, "ChildContent", content);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	private void buildGeneralTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-tab-content zp-scrollbar-gutter-auto");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "pb-3");
		builder.OpenComponent<HeadlineComponent>(4);
		builder.AddComponentParameter(5, "Value", HtmlFormHeadline);
		builder.AddComponentParameter(6, "ValueChanged",
			EventCallback.Factory.Create<HeadlineInformation>(this, value => HtmlFormHeadline = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "pb-3");
		addTextBox(builder, 9, "zp-form-control", string.Empty, "E-Mail-Betreff", null,
			HtmlFormEmailSubject, value => HtmlFormEmailSubject = value, () => HtmlFormEmailSubject);
		builder.CloseElement();

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "pb-3");
		addTextBox(builder, 12, "zp-form-control", "info@example.com", "Empfänger-E-Mail", null,
			HtmlFormEmailAddress, value => HtmlFormEmailAddress = value, () => HtmlFormEmailAddress);
		builder.CloseElement();

		builder.CloseElement();
	}

	private void buildFieldsTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-fields");
		buildFieldListPanel(builder, 2);
		buildFieldEditorPanel(builder, 3);
		builder.CloseElement();
	}

	/// <summary>
	/// Region, so the fixed numbers inside do not clash with the editor panel's.
	/// </summary>
	private void buildFieldListPanel(RenderTreeBuilder builder, int sequence)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-field-list-panel");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "d-flex align-items-center justify-content-between gap-2");
		builder.AddMarkupContent(4, "<div class=\"fw-semibold\">Formularfelder</div>");
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "text-muted small");
		builder.AddContent(7, CurrentItemCount);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "list-group zp-html-form-field-list zp-scrollbar-gutter-auto");
		builder.AddAttribute(10, "role", "listbox");
		builder.AddAttribute(11, "aria-label", "Formularfelder");
		if (htmlFormElements.Count == 0)
		{
			builder.AddMarkupContent(12, "<div class=\"text-muted small p-3 text-center\">Feld auswählen oder Neues hinzufügen</div>");
		}
		else
		{
			// Each button reuses sequence numbers 13 to 24 on every pass of the loop.
			for (var i = 0; i < htmlFormElements.Count; i++)
			{
				// Copies the loop variable so each click handler captures its own index rather
				// than the final value of i.
				var index = i;
				var element = htmlFormElements[index];
				builder.OpenElement(13, "button");
				builder.AddAttribute(14, "type", "button");
				builder.AddAttribute(15, "class", GetFieldListItemCss(index));
				builder.AddAttribute(16, "role", "option");
				builder.AddAttribute(17, "aria-selected", SelectedItemIndex == index);
				builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectItem(index)));
				builder.OpenElement(19, "span");
				builder.AddAttribute(20, "class", "zp-html-form-field-list__name");
				builder.AddContent(21, GetItemButtonText(index));
				builder.CloseElement();
				builder.OpenElement(22, "span");
				builder.AddAttribute(23, "class", "zp-html-form-field-list__type");
				builder.AddContent(24, GetHtmlFormElementTypeShortLabel(element.Type));
				builder.CloseElement();
				builder.CloseElement();
			}
		}
		builder.CloseElement();

		builder.OpenElement(25, "div");
		builder.AddAttribute(26, "class", "zp-html-form-field-toolbar");

		builder.OpenElement(27, "div");
		builder.AddAttribute(28, "class", "zp-html-form-add-field");
		builder.OpenElement(29, "button");
		builder.AddAttribute(30, "type", "button");
		builder.AddAttribute(31, "class", "btn btn-outline-secondary btn-sm zp-html-form-icon-button");
		builder.AddAttribute(32, "title", "Neues Feld");
		builder.AddAttribute(33, "aria-label", "Neues Feld");
		builder.AddAttribute(34, "aria-expanded", showAddFieldMenu);
		builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleAddFieldMenu));
		builder.AddMarkupContent(36, "<i class=\"bi bi-plus-lg zp-btn-only-icon\"></i>");
		builder.CloseElement();
		if (showAddFieldMenu)
		{
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "dropdown-menu show zp-html-form-add-field-menu");
			// Clicks inside the open menu do not bubble out to parent elements.
			builder.AddEventStopPropagationAttribute(39, "onclick", true);
			foreach (var option in htmlFormElementTypeOptions)
			{
				if (option.BeginGroup)
				{
					builder.AddMarkupContent(40, "<div class=\"dropdown-divider\"></div>");
				}

				builder.OpenElement(41, "button");
				builder.AddAttribute(42, "type", "button");
				builder.AddAttribute(43, "class", "dropdown-item");
				// The foreach variable is fresh on each pass, so each entry adds its own type.
				builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
					() => AddHtmlFormElement(option.Type, option.IsMultiLine)));
				if (!string.IsNullOrWhiteSpace(option.IconCssClass))
				{
					builder.OpenElement(45, "i");
					builder.AddAttribute(46, "class", option.IconCssClass);
					builder.CloseElement();
				}

				builder.AddContent(47, option.Label);
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		builder.CloseElement();

		// The disabled flags are read at render time, so they follow the selection after each
		// re-render.
		addToolbarButton(builder, 48, "btn-outline-danger", "Feld löschen", IsDeleteDisabled, DeleteSelectedItem, "bi-trash");
		builder.AddMarkupContent(49, "<div class=\"zp-html-form-toolbar-separator\"></div>");
		addToolbarButton(builder, 50, "btn-outline-secondary", "Feld nach oben", IsMoveUpDisabled, MoveSelectedItemUp, "bi-arrow-up");
		addToolbarButton(builder, 51, "btn-outline-secondary", "Feld nach unten", IsMoveDownDisabled, MoveSelectedItemDown, "bi-arrow-down");

		builder.CloseElement();

		builder.CloseElement();
		builder.CloseRegion();
	}

	private void buildFieldEditorPanel(RenderTreeBuilder builder, int sequence)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-field-editor-panel");

		// With nothing selected only the empty-state text is rendered.
		var element = SelectedHtmlFormElement;
		if (element is null)
		{
			builder.AddMarkupContent(2, "<div class=\"zp-html-form-empty-state\">Feld auswählen oder Neues hinzufügen</div>");
		}
		else
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-html-form-field-editor-scroll zp-scrollbar-gutter-auto");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "d-flex align-items-start justify-content-between gap-3 mb-3");
			builder.OpenElement(7, "div");
			builder.OpenElement(8, "div");
			builder.AddAttribute(9, "class", "fw-semibold");
			builder.AddContent(10, GetHtmlFormElementTypeLabel(element.Type));
			builder.CloseElement();
			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "text-muted small");
			builder.AddContent(13, "Formularfeld ");
			builder.AddContent(14, SelectedItemIndex + 1);
			builder.CloseElement();
			builder.CloseElement();
			// Shows the same validator result that ValidateContent and the list item CSS use.
			if (!HtmlFormElementValidator.IsValid(element))
			{
				builder.AddMarkupContent(15, "<span class=\"badge text-bg-warning\">Unvollständig</span>");
			}
			builder.CloseElement();

			if (SelectedHtmlFormElementSupportsName)
			{
				addTextBox(builder, 16, "zp-form-control mb-3", string.Empty, "Name", null,
					SelectedHtmlFormElementName, value => SelectedHtmlFormElementName = value, () => SelectedHtmlFormElementName);
			}

			// Value means the options text here, the plain hidden value for HiddenText, and the
			// HTML description for Description.
			if (SelectedHtmlFormElementSupportsOptions)
			{
				addMemo(builder, 17, "Optionen", "Einträge zeilenweise oder mit Semikolon trennen.", 5,
					SelectedHtmlFormElementValue, value => SelectedHtmlFormElementValue = value, () => SelectedHtmlFormElementValue);
			}
			else if (element.Type == HtmlFormElementType.HiddenText)
			{
				addTextBox(builder, 18, "zp-form-control mb-3", string.Empty, "Wert", null,
					SelectedHtmlFormElementValue, value => SelectedHtmlFormElementValue = value, () => SelectedHtmlFormElementValue);
			}
			else if (element.Type == HtmlFormElementType.Description)
			{
				buildDescriptionEditor(builder, 19, element);
			}

			if (SelectedHtmlFormElementSupportsDefaultValue)
			{
				addMemo(builder, 20, "Standardwert", null, SelectedHtmlFormElementDefaultValueRows,
					SelectedHtmlFormElementDefaultValue, value => SelectedHtmlFormElementDefaultValue = value, () => SelectedHtmlFormElementDefaultValue);
			}

			if (SelectedHtmlFormElementSupportsHeight)
			{
				builder.OpenElement(21, "div");
				builder.AddAttribute(22, "class", "zp-form-control mb-3");
				builder.OpenComponent<DxSpinEdit<int>>(23);
				builder.AddComponentParameter(24, "CssClass", "w-100");
				builder.AddComponentParameter(25, "Value", SelectedHtmlFormElementHeight);
				builder.AddComponentParameter(26, "ValueChanged",
					EventCallback.Factory.Create<int>(this, value => SelectedHtmlFormElementHeight = value));
				builder.AddComponentParameter(27, "ValueExpression", (Expression<Func<int>>)(() => SelectedHtmlFormElementHeight));
				builder.CloseComponent();
				builder.OpenElement(28, "label");
				builder.AddContent(29, SelectedHtmlFormElementHeightLabel);
				builder.CloseElement();
				builder.CloseElement();
			}

			// Only text boxes choose an input type; user input is allowed, so types outside the
			// list can be typed.
			if (element.Type == HtmlFormElementType.TextBox)
			{
				addComboBox(builder, 30, "zp-form-control mb-3", "HTML5-Eingabetyp", htmlFormInputTypeOptions, true,
					SelectedHtmlFormElementInputType, value => SelectedHtmlFormElementInputType = value, () => SelectedHtmlFormElementInputType);
			}

			if (SelectedHtmlFormElementSupportsRequired)
			{
				addSwitch(builder, 31, "HtmlFormElementRequired", "Pflichtfeld",
					SelectedHtmlFormElementIsRequired, value => SelectedHtmlFormElementIsRequired = value, () => SelectedHtmlFormElementIsRequired);
			}

			if (element.Type == HtmlFormElementType.ListBox)
			{
				addSwitch(builder, 32, "HtmlFormElementMultiSelect", "Mehrfachauswahl",
					SelectedHtmlFormElementIsMultiLine, value => SelectedHtmlFormElementIsMultiLine = value, () => SelectedHtmlFormElementIsMultiLine);
			}

			// The attributes box is shown for every type.
			addTextBox(builder, 33, "zp-form-control", string.Empty, "HTML-Attribute", "Optionale HTML-Attribute für dieses Feld.",
				SelectedHtmlFormElementAttributes, value => SelectedHtmlFormElementAttributes = value, () => SelectedHtmlFormElementAttributes);

			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The key is set on the host div, so choosing another description field replaces the WYSIWYG
	/// editor rather than reusing one with the previous content.
	/// </summary>
	private void buildDescriptionEditor(RenderTreeBuilder builder, int sequence, HtmlFormElementModel element)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-description-editor mb-3");
		builder.AddMarkupContent(2, "<label class=\"form-label\">Beschreibung</label>");
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-html-form-description-editor__host");
		builder.SetKey(element.ID);
		builder.OpenComponent<HtmlWysiwygEditorComponent>(5);
		builder.AddComponentParameter(6, "EditorType", "minimal");
		builder.AddComponentParameter(7, "WidgetName", Article?.ArticleStyle?.WidgetName);
		// Field name taken from the 1-based position, e.g. index 0 gives "element-value-1".
		builder.AddComponentParameter(8, "FieldName", GetSelectedHtmlFormElementValueFieldName());
		builder.AddComponentParameter(9, "ArticleId", Article?.ID);
		builder.AddComponentParameter(10, "Content", SelectedHtmlFormElementValue);
		builder.AddComponentParameter(11, "ContentChanged",
			EventCallback.Factory.Create<string>(this, value => SelectedHtmlFormElementValue = value));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	private void buildOptionsTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-tab-content zp-scrollbar-gutter-auto");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "pb-3");
		// Typed URLs are allowed only when the global setting enables them; see the
		// HtmlFormActionUrlSelection setter for how typed text is handled.
		addComboBox(builder, 4, "zp-form-control", "Skript", htmlFormActionUrlOptions, CanEditHtmlFormActionUrl,
			HtmlFormActionUrlSelection, value => HtmlFormActionUrlSelection = value, () => HtmlFormActionUrlSelection);
		builder.CloseElement();

		// The custom URL box appears only in custom mode.
		if (useCustomHtmlFormActionUrl)
		{
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "class", "pb-3");
			addTextBox(builder, 7, "zp-form-control", string.Empty, "Eigene Skript-URL", null,
				HtmlFormCustomActionUrl, value => HtmlFormCustomActionUrl = value, () => HtmlFormCustomActionUrl);
			builder.CloseElement();
		}

		addUrlEnter(builder, 8, "Erfolgsseite", HtmlFormSuccessPageUrl, value => HtmlFormSuccessPageUrl = value);
		addUrlEnter(builder, 9, "Fehlerseite", HtmlFormErrorPageUrl, value => HtmlFormErrorPageUrl = value);

		builder.CloseElement();
	}

	private void buildAdvancedTab(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-html-form-tab-content zp-scrollbar-gutter-auto");

		// The surface editor is omitted when the style has no usable fields.
		if (HasGlobalFields)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-html-form-advanced-fields");
			builder.OpenComponent<ArticleSurfaceEditorComponent>(4);
			builder.AddComponentParameter(5, "Style", ArticleStyle);
			builder.AddComponentParameter(6, "Provider", Article);
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.OpenComponent<Articles.Core.AdvancedArticleSettingsComponent>(7);
		builder.AddComponentParameter(8, "Article", Article);
		builder.AddComponentParameter(9, "MoreClick", EventCallback.Factory.Create(this, NotifyMoreClicked));
		builder.CloseComponent();

		builder.CloseElement();
	}

	/// <summary>
	/// Wraps a DxTextBox in a div with its label and optional hint below; the region keeps the
	/// inner numbering independent of the caller's sequence.
	/// </summary>
	private void addTextBox(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string nullText,
		string label,
		string hint,
		string value,
		Action<string> setValue,
		Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenComponent<DxTextBox>(2);
		builder.AddComponentParameter(3, "NullText", nullText);
		// Delayed-input binding pushes text to setValue after typing pauses instead of on every
		// key.
		builder.AddComponentParameter(4, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(5, "CssClass", "w-100");
		builder.AddComponentParameter(6, "Text", value);
		builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(8, "TextExpression", valueExpression);
		builder.CloseComponent();
		addLabelAndHint(builder, 9, label, hint);
		builder.CloseElement();
		builder.CloseRegion();
	}

	private void addMemo(
		RenderTreeBuilder builder,
		int sequence,
		string label,
		string hint,
		int rows,
		string value,
		Action<string> setValue,
		Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control mb-3");
		builder.OpenComponent<DxMemo>(2);
		builder.AddComponentParameter(3, "NullText", string.Empty);
		builder.AddComponentParameter(4, "ResizeMode", MemoResizeMode.Vertical);
		builder.AddComponentParameter(5, "Rows", rows);
		builder.AddComponentParameter(6, "CssClass", "w-100");
		builder.AddComponentParameter(7, "Text", value);
		builder.AddComponentParameter(8, "TextChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(9, "TextExpression", valueExpression);
		builder.CloseComponent();
		addLabelAndHint(builder, 10, label, hint);
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The combo shows each item's Label and binds its Value, so every item type passed in must
	/// have string properties with exactly those names.
	/// </summary>
	private void addComboBox<TItem>(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string label,
		IEnumerable<TItem> data,
		bool allowUserInput,
		string value,
		Action<string> setValue,
		Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenComponent<DxComboBox<TItem, string>>(2);
		builder.AddComponentParameter(3, "Data", data);
		builder.AddComponentParameter(4, "TextFieldName", "Label");
		builder.AddComponentParameter(5, "ValueFieldName", "Value");
		builder.AddComponentParameter(6, "AllowUserInput", allowUserInput);
		builder.AddComponentParameter(7, "NullText", string.Empty);
		builder.AddComponentParameter(8, "CssClass", "w-100");
		builder.AddComponentParameter(9, "Value", value);
		builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(11, "ValueExpression", valueExpression);
		builder.CloseComponent();
		addLabelAndHint(builder, 12, label, null);
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The id ties the label's "for" to the input, so each id must be unique on the page; the two
	/// callers use different fixed ids.
	/// </summary>
	private void addSwitch(
		RenderTreeBuilder builder,
		int sequence,
		string id,
		string label,
		bool value,
		Action<bool> setValue,
		Expression<Func<bool>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-check form-switch mb-3");
		builder.OpenComponent<InputCheckbox>(2);
		builder.AddComponentParameter(3, "class", "form-check-input");
		builder.AddComponentParameter(4, "role", "switch");
		builder.AddComponentParameter(5, "id", id);
		builder.AddComponentParameter(6, "Value", value);
		builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(8, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.OpenElement(9, "label");
		builder.AddAttribute(10, "class", "form-check-label");
		builder.AddAttribute(11, "for", id);
		builder.AddContent(12, label);
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a caption above a UrlEnterComponent that shares htmlFormUrlEnterInformation.
	/// </summary>
	private void addUrlEnter(
		RenderTreeBuilder builder,
		int sequence,
		string label,
		UrlEnterResult value,
		Action<UrlEnterResult> setValue)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-3");
		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "form-label");
		builder.AddContent(4, label);
		builder.CloseElement();
		builder.OpenComponent<UrlEnterComponent>(5);
		builder.AddComponentParameter(6, "Information", htmlFormUrlEnterInformation);
		builder.AddComponentParameter(7, "Value", value);
		builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create(this, setValue));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Icon-only button; Blazor drops the disabled attribute when the value is false, so enabled
	/// buttons render without it.
	/// </summary>
	private void addToolbarButton(
		RenderTreeBuilder builder,
		int sequence,
		string buttonCssClass,
		string title,
		bool disabled,
		Action onClick,
		string iconCssClass)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "type", "button");
		builder.AddAttribute(2, "class", $"btn {buttonCssClass} btn-sm zp-html-form-icon-button");
		builder.AddAttribute(3, "title", title);
		builder.AddAttribute(4, "aria-label", title);
		builder.AddAttribute(5, "disabled", disabled);
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
		builder.OpenElement(7, "i");
		builder.AddAttribute(8, "class", $"bi {iconCssClass} zp-btn-only-icon");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The label is always rendered; the hint div only when a hint is given.
	/// </summary>
	private static void addLabelAndHint(RenderTreeBuilder builder, int sequence, string label, string hint)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "label");
		builder.AddContent(1, label);
		builder.CloseElement();
		if (hint is not null)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "form-text");
			builder.AddContent(4, hint);
			builder.CloseElement();
		}
		builder.CloseRegion();
	}

	/// <summary>
	/// Only flips the dropdown state; the click event makes the component re-render.
	/// </summary>
	private void ToggleAddFieldMenu()
	{
		showAddFieldMenu = !showAddFieldMenu;
	}

	/// <summary>
	/// Builds the list item classes, e.g. a selected incomplete field gets both " active" and the
	/// invalid modifier appended.
	/// </summary>
	private string GetFieldListItemCss(int index)
	{
		var css = "list-group-item list-group-item-action zp-html-form-field-list__item";
		if (SelectedItemIndex == index)
		{
			css += " active";
		}

		if (index >= 0
			&& index < htmlFormElements.Count
			&& !HtmlFormElementValidator.IsValid(htmlFormElements[index]))
		{
			css += " zp-html-form-field-list__item--invalid";
		}

		return css;
	}

	private string GetSelectedHtmlFormElementValueFieldName()
	{
		return string.Format("element-value-{0}", SelectedItemIndex + 1);
	}

	/// <summary>
	/// The target field name comes from the editor type details; when none is defined no excerpt is
	/// written.
	/// </summary>
	private void writeHtmlFormExcerpt(WebArticle article)
	{
		var excerptField = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.HtmlFormEditor).FormatStringFieldName;
		if (string.IsNullOrWhiteSpace(excerptField))
		{
			return;
		}

		var subject = htmlFormModel?.EmailSubject;
		// A non-blank subject is the excerpt; otherwise the field count is used, e.g. 3 fields
		// give "3 Formularfelder".
		if (!string.IsNullOrWhiteSpace(subject))
		{
			article.Values[excerptField] = subject;
		}
		else
		{
			article.Values[excerptField] = htmlFormElements.Count switch
			{
				0 => "Keine Formularfelder",
				1 => "Ein Formularfeld",
				_ => $"{htmlFormElements.Count} Formularfelder"
			};
		}
	}

	/// <summary>
	/// New fields start with empty strings; Description and Divider get a preset name, and only
	/// text boxes get an input type.
	/// </summary>
	private HtmlFormElementModel createHtmlFormElement(HtmlFormElementType type, bool multiLine)
	{
		return new HtmlFormElementModel
		{
			Type = type,
			IsMultiLine = multiLine,
			Name =
				type == HtmlFormElementType.Description ? "Beschreibung" :
				type == HtmlFormElementType.Divider ? "—————————" :
				string.Empty,
			Attributes = string.Empty,
			Data = string.Empty,
			DefaultValue = string.Empty,
			Height = 0,
			InputType = type == HtmlFormElementType.TextBox ? getDefaultHtmlFormInputType() : string.Empty,
			Value = string.Empty,
			Width = 0
		};
	}

	/// <summary>
	/// Style entries with a blank value are skipped, and the label falls back to the value only
	/// when the label is null, not when it is blank.
	/// </summary>
	private void fillHtmlFormInputTypeOptions(WebArticleStyle style)
	{
		var defaults = style?.GetDefaultList("_element-inputtype_values") ?? System.Array.Empty<System.Tuple<string, string>>();
		foreach (var item in defaults)
		{
			if (string.IsNullOrWhiteSpace(item.Item2))
			{
				continue;
			}

			htmlFormInputTypeOptions.Add(new HtmlFormInputTypeOption(item.Item1 ?? item.Item2, item.Item2));
		}

		// The fixed list of six HTML5 types is used only when the style supplies no usable entry.
		if (htmlFormInputTypeOptions.Count > 0)
		{
			return;
		}

		htmlFormInputTypeOptions.AddRange(new[]
		{
			new HtmlFormInputTypeOption("Text", "text"),
			new HtmlFormInputTypeOption("E-Mail", "email"),
			new HtmlFormInputTypeOption("Telefon", "tel"),
			new HtmlFormInputTypeOption("URL", "url"),
			new HtmlFormInputTypeOption("Zahl", "number"),
			new HtmlFormInputTypeOption("Datum", "date"),
		});
	}

	/// <summary>
	/// Values are deduplicated case-insensitively, so the first entry for a URL wins.
	/// </summary>
	private void fillHtmlFormActionUrlOptions(WebArticleStyle style)
	{
		var urls = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
		var defaults = style?.GetDefaultList("_action_url_values") ?? System.Array.Empty<System.Tuple<string, string>>();
		foreach (var item in defaults)
		{
			if (string.IsNullOrWhiteSpace(item.Item2) || !urls.Add(item.Item2))
			{
				continue;
			}

			htmlFormActionUrlOptions.Add(new HtmlFormActionUrlOption(
				string.IsNullOrWhiteSpace(item.Item1) ? item.Item2 : item.Item1,
				item.Item2));
		}

		// Added unconditionally, so the list always ends with the custom entry even when the style
		// lists nothing.
		htmlFormActionUrlOptions.Add(new HtmlFormActionUrlOption("Eigene URL...", CustomHtmlFormActionUrlValue));
	}

	/// <summary>
	/// Sets the mode from the loaded URL: blank or listed means not custom with an empty custom
	/// box; anything else is custom with the trimmed URL prefilled.
	/// </summary>
	private void syncHtmlFormActionUrlSelection()
	{
		var action = HtmlFormActionUrl?.Trim();
		useCustomHtmlFormActionUrl = !string.IsNullOrWhiteSpace(action) && !isKnownHtmlFormActionUrlValue(action);
		customHtmlFormActionUrl = useCustomHtmlFormActionUrl ? action : string.Empty;
	}

	/// <summary>
	/// Case-insensitive match against listed values, ignoring the sentinel entry.
	/// </summary>
	private bool isKnownHtmlFormActionUrlValue(string value)
	{
		return htmlFormActionUrlOptions.Any(x =>
			x.Value != CustomHtmlFormActionUrlValue &&
			string.Equals(x.Value, value, System.StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Order of preference: the style's "_element-inputtype" default, then the first input type
	/// option, then "text".
	/// </summary>
	private string getDefaultHtmlFormInputType()
	{
		var defaultValue = ArticleStyle?.GetDefault("_element-inputtype")?.ToString();
		if (!string.IsNullOrWhiteSpace(defaultValue))
		{
			return defaultValue;
		}

		return htmlFormInputTypeOptions.FirstOrDefault()?.Value ?? "text";
	}

	/// <summary>
	/// Touches only the string members; Type, Height, Width and the flags keep their values. Called
	/// on Load and again before Save.
	/// </summary>
	private static void normalizeHtmlFormElement(HtmlFormElementModel element)
	{
		element.Name ??= string.Empty;
		element.Attributes ??= string.Empty;
		element.Data ??= string.Empty;
		element.DefaultValue ??= string.Empty;
		element.InputType ??= string.Empty;
		element.Value ??= string.Empty;
	}

	/// <summary>
	/// Long type label for the field list text and the editor header; unknown values fall back to
	/// "Formularfeld".
	/// </summary>
	private static string GetHtmlFormElementTypeLabel(HtmlFormElementType type)
	{
		return type switch
		{
			HtmlFormElementType.TextBox => "Textfeld",
			HtmlFormElementType.TextArea => "Mehrzeiliges Textfeld",
			HtmlFormElementType.ListBox => "Auswahlliste",
			HtmlFormElementType.RadioButtons => "Radio-Auswahl",
			HtmlFormElementType.Checkboxes => "Checkbox-Auswahl",
			HtmlFormElementType.HiddenText => "Verstecktes Feld",
			HtmlFormElementType.Description => "Beschreibungstext",
			HtmlFormElementType.Divider => "Trennlinie",
			HtmlFormElementType.File => "Dateiupload",
			_ => "Formularfeld"
		};
	}

	/// <summary>
	/// Short label shown in the type column of the field list.
	/// </summary>
	private static string GetHtmlFormElementTypeShortLabel(HtmlFormElementType type)
	{
		return type switch
		{
			HtmlFormElementType.TextBox => "Text",
			HtmlFormElementType.TextArea => "Mehrzeilig",
			HtmlFormElementType.ListBox => "Liste",
			HtmlFormElementType.RadioButtons => "Radio",
			HtmlFormElementType.Checkboxes => "Checkbox",
			HtmlFormElementType.HiddenText => "Zusatztext",
			HtmlFormElementType.Description => "Beschreibung",
			HtmlFormElementType.Divider => "Trennlinie",
			HtmlFormElementType.File => "Datei",
			_ => "Feld"
		};
	}

	/// <summary>
	/// One entry of the add-field dropdown.
	/// </summary>
	private sealed record HtmlFormElementTypeOption(
		string Label,
		HtmlFormElementType Type,
		bool IsMultiLine,
		string IconCssClass,
		bool BeginGroup = false);

	/// <summary>
	/// Label and Value are the names the combo binds to through TextFieldName and ValueFieldName.
	/// </summary>
	private sealed record HtmlFormInputTypeOption(
		string Label,
		string Value);

	/// <summary>
	/// Same Label and Value shape as the input type option, for the action URL combo.
	/// </summary>
	private sealed record HtmlFormActionUrlOption(
		string Label,
		string Value);
}
