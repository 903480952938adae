/*
 * Runs a modal dialog that edits shop texts per language. On first parameter set it loads language
 * options from the legal entities and text rows from the text controller. It then shows the rows
 * in a grouped, filterable grid next to an editor for the selected row. Edits live only in two
 * dictionaries keyed "textKey|languageCode": draftValues holds current values and
 * originalDraftValues holds the values first loaded from the model. OK stores every changed row,
 * reloads the data and closes. Closing resolves the Blazored modal with an Ok result if anything
 * was saved, and otherwise cancels it.
 */
using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using System.Linq.Expressions;
using System.Runtime.InteropServices;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBase.Sys;

using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;

using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.Texts;


/// <summary>
/// Implements IAsyncDisposable so that a dialog torn down without OK or Cancel still resolves its
/// modal through CloseAsync.
/// </summary>
public sealed class ShopTextsComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Added as a bare attribute to every element the render methods emit, so the component's
	/// scoped stylesheet rules match markup that is built by hand.
	/// </summary>
	private const string cssScope = "b-c87q9otr3f";

	/// <summary>
	/// Supplied by the Blazored modal host; CloseAsync uses it to end the dialog with either an Ok
	/// or a cancel result.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;


	/// <summary>
	/// Set by the reference capture in renderGrid and null until the grid first renders, which is
	/// why every use goes through grid?. or a null check.
	/// </summary>
	private DxGrid grid = default!;
	private string filterText = string.Empty;
	/// <summary>
	/// Set when the initial load throws; renderBodyContent then shows an error state instead of the
	/// grid and the editor.
	/// </summary>
	private Exception? loadException;
	/// <summary>
	/// Set by CloseAsync so that OnPopupClosed and DisposeAsync do not resolve the modal a second
	/// time.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// OnParametersSet runs on every parameter update; this flag limits loading to the first run so
	/// later updates do not wipe the drafts.
	/// </summary>
	private bool initialized;
	/// <summary>
	/// Becomes true after a successful save and stays true, so even a later Cancel closes with an
	/// Ok result that reports saved changes.
	/// </summary>
	private bool hasSavedChanges;
	private bool isSaving;
	/// <summary>
	/// In simple shop mode only the default legal entity's language is offered, and the language
	/// combo box is hidden.
	/// </summary>
	private bool isSimpleShopMode;
	/// <summary>
	/// Request flag read by OnAfterRenderAsync, because row focusing has to wait until the grid has
	/// rendered the current data.
	/// </summary>
	private bool focusSelectedAfterRender;
	/// <summary>
	/// Full list, sorted by Category and then by Name.
	/// </summary>
	private List<ShopTextsComponentTextRow> texts = new();
	/// <summary>
	/// Either the very same list instance as texts (empty filter) or a filtered copy; this is the
	/// grid's data source.
	/// </summary>
	private IReadOnlyList<ShopTextsComponentTextRow> filteredTexts = Array.Empty<ShopTextsComponentTextRow>();
	/// <summary>
	/// Upper-cased, distinct language codes, with the default language first.
	/// </summary>
	private List<ShopTextsComponentLanguageOption> languageOptions = new();
	private ShopTextsComponentTextRow? selectedText;
	/// <summary>
	/// Written directly during loading, which skips the grid reload that the SelectedLanguageCode
	/// setter triggers.
	/// </summary>
	private string? selectedLanguageCode;
	/// <summary>
	/// Both dictionaries compare keys case-insensitively. A key in originalDraftValues marks that
	/// text and language as already loaded from the model.
	/// </summary>
	private readonly Dictionary<string, string> draftValues = new(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, string> originalDraftValues = new(StringComparer.OrdinalIgnoreCase);


	/// <summary>
	/// Evaluated on every use and throws when no shop context exists; during the initial load that
	/// exception ends up in loadException.
	/// </summary>
	private ShopContext shopContext =>
		MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

	/// <summary>
	/// Draft value of the selected text in the selected language, which every editor kind binds to.
	/// </summary>
	private string? CurrentLanguageValue
	{
		// Loads the selected text's drafts on demand without overwriting edits, so a text shows
		// its stored values the first time it is edited.
		get
		{
			if (selectedText == null || string.IsNullOrWhiteSpace(SelectedLanguageCode))
			{
				return null;
			}

			ensureDraftValuesForText(selectedText, overwrite: false);
			return getDraftValue(selectedText, SelectedLanguageCode);
		}
		// Ignores writes when there is no selection or language. An ordinally equal value is also
		// ignored, so re-binding the same text does not reload the grid.
		set
		{
			if (selectedText == null || string.IsNullOrWhiteSpace(SelectedLanguageCode))
			{
				return;
			}

			string key = makeDraftKey(selectedText.Key, SelectedLanguageCode);
			if (draftValues.TryGetValue(key, out string? oldValue) && string.Equals(oldValue, value, StringComparison.Ordinal))
			{
				return;
			}

			draftValues[key] = value;
			// Reloads the grid so the value column's excerpt and CSS class show the edit at once.
			grid?.Reload();
		}
	}

	/// <summary>
	/// The value column reads drafts for this language, so changing it reloads the grid. Codes that
	/// differ only in case count as the same.
	/// </summary>
	private string? SelectedLanguageCode
	{
		get => selectedLanguageCode;
		set
		{
			if (string.Equals(selectedLanguageCode, value, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			selectedLanguageCode = value;
			grid?.Reload();
		}
	}

	/// <summary>
	/// Checks the union of both dictionaries' keys, so a key present in only one of them counts as
	/// changed (compared against null). This covers every text, not only the selected one.
	/// </summary>
	private bool hasUnsavedDraftChanges =>
		draftValues.Keys
			.Concat(originalDraftValues.Keys)
			.Distinct(StringComparer.OrdinalIgnoreCase)
			.Any(isDraftKeyChanged);

	private bool selectedTextHasUnsavedDraftChanges =>
		selectedText != null && isSelectedTextDraftChanged();

	private bool canSaveAndClose =>
		!isSaving;

	/// <summary>
	/// Discard is offered only when the selected text has drafts that differ from what was loaded.
	/// </summary>
	private bool canDiscardSelectedText =>
		selectedText != null && selectedTextHasUnsavedDraftChanges && !isSaving;

	/// <summary>
	/// Reset is offered for any selection, because it replaces the drafts with defaults whether or
	/// not they were edited.
	/// </summary>
	private bool canResetSelectedText =>
		selectedText != null && !isSaving;

	/// <summary>
	/// Used as the render key of the HTML editor wrapper, so switching text or language recreates
	/// the editor. For example, key T1 with language DE gives "T1|DE".
	/// </summary>
	private string? editorInstanceKey =>
		selectedText?.Key + "|" + selectedLanguageCode;

	/// <summary>
	/// The filter box writes here after typing pauses; null is stored as an empty string.
	/// </summary>
	private string FilterText
	{
		get => filterText;
		set
		{
			string newValue = value ?? string.Empty;
			if (string.Equals(filterText, newValue, StringComparison.Ordinal))
			{
				return;
			}

			filterText = newValue;
			// The filter runs first so the selection check below sees the new visible rows. Focus
			// is requested only if the selected row is actually among them.
			updateFilteredTexts();
			selectFirstVisibleTextIfNeeded();
			focusSelectedAfterRender = selectedText != null &&
			                           filteredTexts.Any(row => row.Key.EqualsNoCase(selectedText.Key));
		}
	}

	/// <summary>
	/// Maps the selected text's kind to a German label; with no selection or another kind it yields
	/// "Text".
	/// </summary>
	private string editorKindText =>
		selectedText?.Kind switch
		{
			ShopTextKind.SingleLine => "Einzeilig",
			ShopTextKind.MultiLine => "Mehrzeiliger Text",
			ShopTextKind.Html => "HTML",
			ShopTextKind.HtmlCode => "HTML-Quelltext",
			_ => "Text",
		};

	/// <summary>
	/// Loads the data once. Languages must be filled before texts, because fillTexts builds drafts
	/// per entry of languageOptions and checks selectedLanguageCode against it.
	/// </summary>
	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		if (initialized)
		{
			return;
		}

		initialized = true;

		try
		{
			fillLanguageOptions();
			fillTexts(resetDrafts: true);
		}
		catch (Exception exception)
		{
			loadException = exception;
		}
	}

	/// <summary>
	/// Clears the flag before focusing, so later renders do not refocus the row and fight the
	/// user's own navigation.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (!focusSelectedAfterRender)
		{
			return;
		}

		focusSelectedAfterRender = false;
		focusSelectedRow();
	}

	/// <summary>
	/// Hosts everything in an always-visible popup whose Closed event goes to OnPopupClosed.
	/// Outside clicks do not close it.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "980px");
		builder.AddComponentParameter(7, "MinHeight", "680px");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "1120px");
		builder.AddComponentParameter(11, "Height", "760px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(17, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => headerBuilder => headerBuilder.AddContent(0, "Shop-Texte")));
		builder.AddComponentParameter(18, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(19, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// Wraps the body content in ShopLimitedInfoBar.
	/// </summary>
	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenComponent<ShopLimitedInfoBar>(0);
		builder.AddComponentParameter(1, "InsidePaddedBody", true);
		builder.AddComponentParameter(2, "ChildContent", (RenderFragment)renderBodyContent);
		builder.CloseComponent();
	}

	/// <summary>
	/// Lays out a list column (grid above the filter box) next to the editor. A load error replaces
	/// all of it.
	/// </summary>
	private void renderBodyContent(RenderTreeBuilder builder)
	{
		if (loadException != null)
		{
			builder.OpenComponent<WizardFinishedErrorState>(0);
			builder.AddComponentParameter(1, "Title", "Shop-Texte konnten nicht geladen werden");
			builder.AddComponentParameter(2, "Message", loadException.GetMessageIntelligent());
			builder.AddComponentParameter(3, "Details", loadException.ToString());
			builder.CloseComponent();
			return;
		}

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "zp-shop-texts-root");
		builder.AddAttribute(6, "data-testid", "zp-dialog-shop-texts");
		builder.AddAttribute(7, cssScope);

		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "zp-shop-texts-list");
		builder.AddAttribute(10, "data-testid", "zp-dialog-shop-texts-list");
		builder.AddAttribute(11, cssScope);

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "zp-shop-texts-grid-host");
		builder.AddAttribute(14, "data-testid", "zp-dialog-shop-texts-grid");
		builder.AddAttribute(15, cssScope);
		renderGrid(builder);
		builder.CloseElement();

		builder.OpenElement(16, "div");
		builder.AddAttribute(17, "class", "zp-shop-texts-filter zp-form-control");
		builder.AddAttribute(18, "data-testid", "zp-dialog-shop-texts-filter");
		builder.AddAttribute(19, cssScope);
		builder.OpenComponent<DxTextBox>(20);
		// OnDelayedInput assigns FilterText only after typing pauses, so the filter is not
		// recomputed on every keystroke.
		builder.AddComponentParameter(21, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(22, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
		builder.AddComponentParameter(23, "InputId", "ShopTextsFilterInput");
		builder.AddComponentParameter(24, "CssClass", "w-100");
		builder.AddComponentParameter(25, "Text", FilterText);
		builder.AddComponentParameter(26, "TextChanged", EventCallback.Factory.Create<string>(this, value => FilterText = value));
		builder.AddComponentParameter(27, "TextExpression", (Expression<Func<string>>)(() => FilterText));
		builder.CloseComponent();
		// The label's for attribute matches the InputId set on the text box above.
		builder.OpenElement(28, "label");
		builder.AddAttribute(29, "for", "ShopTextsFilterInput");
		builder.AddAttribute(30, cssScope);
		builder.AddContent(31, "Filter");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		renderEditor(builder);

		builder.CloseElement();
	}

	/// <summary>
	/// Binds the grid to filteredTexts and uses Key as the row identity. Grouping comes from the
	/// Category column's GroupIndex, and AutoExpandAllGroupRows keeps every group open.
	/// </summary>
	private void renderGrid(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGrid>(0);
		builder.AddComponentParameter(1, "CssClass", "h-100 zp-shop-texts-grid");
		builder.AddComponentParameter(2, "VirtualScrollingEnabled", true);
		builder.AddComponentParameter(3, "Data", filteredTexts);
		builder.AddComponentParameter(4, "FocusedRowEnabled", true);
		builder.AddComponentParameter(5, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnFocusedRowChanged));
		builder.AddComponentParameter(6, "AllowGroup", true);
		builder.AddComponentParameter(7, "ShowGroupPanel", false);
		builder.AddComponentParameter(8, "AutoExpandAllGroupRows", true);
		builder.AddComponentParameter(9, "KeyFieldName", "Key");
		builder.AddComponentParameter(10, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
		builder.AddComponentParameter(11, "HighlightRowOnHover", true);
		builder.AddComponentParameter(12, "TextWrapEnabled", false);
		builder.AddComponentParameter(13, "DataColumnGroupRowTemplate",
			(RenderFragment<GridDataColumnGroupRowTemplateContext>)(groupContext => groupBuilder =>
			{
				groupBuilder.OpenElement(0, "span");
				groupBuilder.AddAttribute(1, "class", "fw-bold");
				groupBuilder.AddAttribute(2, cssScope);
				groupBuilder.AddContent(3, groupContext.GroupValue);
				groupBuilder.CloseElement();
			}));
		builder.AddComponentParameter(14, "Columns", (RenderFragment)renderGridColumns);
		builder.AddComponentParameter(15, "EmptyDataAreaTemplate",
			(RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(0, "span");
				emptyBuilder.AddAttribute(1, cssScope);
				emptyBuilder.AddContent(2, DxGridHelper.GetEmptyDataAreaMessage<ShopTextsComponentTextRow>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			}));
		// Stores the live grid instance for Reload and SetFocusedRowIndex calls.
		builder.AddComponentReferenceCapture(16, value => grid = (DxGrid)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Category is a grouped column, while Name and the value column share the width. The value
	/// cell reads drafts instead of the stored excerpt, and a hidden column is bound to the row's
	/// FilterSearchString.
	/// </summary>
	private void renderGridColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", "Category");
		builder.AddComponentParameter(2, "Caption", "Kategorie");
		builder.AddComponentParameter(3, "GroupIndex", 1);
		builder.AddComponentParameter(4, "AllowGroup", (bool?)true);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(5);
		builder.AddComponentParameter(6, "FieldName", "Name");
		builder.AddComponentParameter(7, "Caption", "Name");
		builder.AddComponentParameter(8, "Width", "42%");
		builder.AddComponentParameter(9, "MinWidth", 220);
		builder.AddComponentParameter(10, "AllowGroup", (bool?)false);
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(11);
		builder.AddComponentParameter(12, "FieldName", "ValueExcerpt");
		builder.AddComponentParameter(13, "Caption", "Wert");
		builder.AddComponentParameter(14, "Width", "58%");
		builder.AddComponentParameter(15, "MinWidth", 260);
		builder.AddComponentParameter(16, "AllowGroup", (bool?)false);
		builder.AddComponentParameter(17, "CellDisplayTemplate",
			(RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
			{
				// The grid's data source holds only ShopTextsComponentTextRow items, so the cast
				// matches every data cell.
				ShopTextsComponentTextRow row = (ShopTextsComponentTextRow)cellContext.DataItem;
				cellBuilder.OpenElement(0, "span");
				// The CSS class and excerpt come from the selected language's draft when one
				// exists, so unsaved edits show up in the list.
				cellBuilder.AddAttribute(1, "class", GetTextValueCssClass(row));
				cellBuilder.AddAttribute(2, "data-shop-text-value-key", row.Key);
				cellBuilder.AddAttribute(3, cssScope);
				cellBuilder.AddContent(4, GetTextValueExcerpt(row));
				cellBuilder.CloseElement();
			}));
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(18);
		builder.AddComponentParameter(19, "FieldName", "FilterSearchString");
		builder.AddComponentParameter(20, "Visible", false);
		builder.AddComponentParameter(21, "AllowGroup", (bool?)false);
		builder.CloseComponent();
	}

	/// <summary>
	/// Shows a placeholder with no selection. Otherwise it shows the name, a "category · key" line,
	/// an optional language picker and the input. The unsaved notice reflects drafts of all texts,
	/// not only the selected one.
	/// </summary>
	private void renderEditor(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-shop-texts-editor");
		builder.AddAttribute(2, cssScope);

		if (selectedText == null)
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-shop-texts-empty");
			builder.AddAttribute(5, cssScope);
			builder.OpenElement(6, "span");
			builder.AddAttribute(7, cssScope);
			builder.AddContent(8, "Text auswählen");
			builder.CloseElement();
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "zp-shop-texts-editor-header");
			builder.AddAttribute(11, cssScope);
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, cssScope);
			builder.OpenElement(14, "h5");
			builder.AddAttribute(15, cssScope);
			builder.AddContent(16, selectedText.Name);
			builder.CloseElement();
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "zp-shop-texts-editor-meta");
			builder.AddAttribute(19, cssScope);
			builder.AddContent(20, selectedText.Category);
			builder.AddContent(21, " · ");
			builder.AddContent(22, selectedText.Key);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			// A language picker appears only outside simple shop mode and only when there is more
			// than one language to choose from.
			if (!isSimpleShopMode && languageOptions.Count > 1)
			{
				builder.OpenElement(23, "div");
				builder.AddAttribute(24, "class", "zp-form-control mb-3");
				builder.AddAttribute(25, cssScope);
				builder.OpenComponent<DxComboBox<ShopTextsComponentLanguageOption, string>>(26);
				builder.AddComponentParameter(27, "Data", (IEnumerable<ShopTextsComponentLanguageOption>)languageOptions);
				builder.AddComponentParameter(28, "TextFieldName", "DisplayName");
				builder.AddComponentParameter(29, "ValueFieldName", "LanguageCode");
				builder.AddComponentParameter(30, "AllowUserInput", false);
				builder.AddComponentParameter(31, "CssClass", "w-100");
				builder.AddComponentParameter(32, "Value", SelectedLanguageCode);
				builder.AddComponentParameter(33, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SelectedLanguageCode = value));
				builder.AddComponentParameter(34, "ValueExpression", (Expression<Func<string?>>)(() => SelectedLanguageCode));
				builder.CloseComponent();
				builder.OpenElement(35, "label");
				builder.AddAttribute(36, cssScope);
				builder.AddContent(37, "Sprache");
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenElement(38, "div");
			builder.AddAttribute(39, "class", "zp-shop-texts-editor-content");
			builder.AddAttribute(40, cssScope);
			renderEditorInput(builder, selectedText);
			builder.CloseElement();

			if (hasUnsavedDraftChanges)
			{
				builder.OpenElement(41, "div");
				builder.AddAttribute(42, "class", "form-text mt-2");
				builder.AddAttribute(43, cssScope);
				builder.AddContent(44, "Änderungen sind noch nicht gespeichert.");
				builder.CloseElement();
			}
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Chooses the input by the text's kind; every branch reads and writes CurrentLanguageValue.
	/// SingleLine and any other kind fall through to a text box with OnInput binding, which updates
	/// the draft on every keystroke.
	/// </summary>
	private void renderEditorInput(RenderTreeBuilder builder, ShopTextsComponentTextRow row)
	{
		if (row.Kind == ShopTextKind.Html)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-shop-texts-html-editor");
			builder.AddAttribute(2, cssScope);
			// Keying the wrapper by text and language forces a fresh WYSIWYG editor whenever
			// either changes.
			builder.SetKey(editorInstanceKey);
			builder.OpenComponent<HtmlWysiwygEditorComponent>(3);
			builder.AddComponentParameter(4, "EditorType", "minimal");
			builder.AddComponentParameter(5, "WidgetName", "Shop");
			builder.AddComponentParameter(6, "FieldName", row.Key);
			builder.AddComponentParameter(7, "Language2", SelectedLanguageCode);
			builder.AddComponentParameter(8, "Content", CurrentLanguageValue);
			builder.AddComponentParameter(9, "ContentChanged", EventCallback.Factory.Create<string>(this, value => CurrentLanguageValue = value));
			builder.CloseComponent();
			builder.CloseElement();
		}
		else if (row.Kind == ShopTextKind.HtmlCode)
		{
			builder.OpenComponent<SyntaxColoringEditorComponent>(10);
			builder.AddComponentParameter(11, "Mode", "htmlmixed");
			// Fixed 430-pixel height for the source editor.
			builder.AddComponentParameter(12, "HeightPx", (int?)430);
			builder.AddComponentParameter(13, "Value", CurrentLanguageValue);
			builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentLanguageValue = value));
			builder.CloseComponent();
		}
		else if (row.Kind == ShopTextKind.MultiLine)
		{
			builder.OpenComponent<DxMemo>(15);
			builder.AddComponentParameter(16, "ResizeMode", MemoResizeMode.Disabled);
			builder.AddComponentParameter(17, "BindValueMode", BindValueMode.OnDelayedInput);
			builder.AddComponentParameter(18, "CssClass", "zp-shop-texts-memo w-100");
			builder.AddComponentParameter(19, "spellcheck", "false");
			builder.AddComponentParameter(20, "Text", CurrentLanguageValue);
			builder.AddComponentParameter(21, "TextChanged", EventCallback.Factory.Create<string>(this, value => CurrentLanguageValue = value));
			builder.AddComponentParameter(22, "TextExpression", (Expression<Func<string?>>)(() => CurrentLanguageValue));
			builder.CloseComponent();
		}
		else
		{
			builder.OpenComponent<DxTextBox>(23);
			builder.AddComponentParameter(24, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(25, "CssClass", "w-100");
			builder.AddComponentParameter(26, "Text", CurrentLanguageValue);
			builder.AddComponentParameter(27, "TextChanged", EventCallback.Factory.Create<string>(this, value => CurrentLanguageValue = value));
			builder.AddComponentParameter(28, "TextExpression", (Expression<Func<string?>>)(() => CurrentLanguageValue));
			builder.CloseComponent();
		}
	}

	/// <summary>
	/// Discard and Reset act on the selected text's drafts only. OK saves all changed texts. Cancel
	/// is never disabled, drops unsaved drafts, and still returns Ok if an earlier save happened.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex w-100 justify-content-between gap-2");
		builder.AddAttribute(2, cssScope);

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "d-flex gap-2");
		builder.AddAttribute(5, cssScope);

		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "type", "button");
		builder.AddAttribute(8, "class", "btn btn-outline-secondary");
		builder.AddAttribute(9, "disabled", !canDiscardSelectedText);
		builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DiscardSelectedDraftAsync));
		builder.AddAttribute(11, cssScope);
		builder.AddContent(12, "Verwerfen");
		builder.CloseElement();

		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "type", "button");
		builder.AddAttribute(15, "class", "btn btn-outline-secondary");
		builder.AddAttribute(16, "disabled", !canResetSelectedText);
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetSelectedTextAsync));
		builder.AddAttribute(18, cssScope);
		builder.AddContent(19, "Zurücksetzen");
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "d-flex gap-2");
		builder.AddAttribute(22, cssScope);

		builder.OpenElement(23, "button");
		builder.AddAttribute(24, "type", "button");
		builder.AddAttribute(25, "class", "btn btn-primary");
		builder.AddAttribute(26, "disabled", !canSaveAndClose);
		builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
		builder.AddAttribute(28, cssScope);
		builder.AddContent(29, "OK");
		builder.CloseElement();

		builder.OpenElement(30, "button");
		builder.AddAttribute(31, "type", "button");
		builder.AddAttribute(32, "class", "btn btn-secondary");
		builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
		builder.AddAttribute(34, cssScope);
		builder.AddContent(35, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Ordering by a negated match puts the default language's entity first, because false sorts
	/// before true; the rest follow by name. DistinctBy keeps the first option per code, so the
	/// default entity wins a clash. For example, entities for "de" (default) and "en" give the
	/// options DE and EN, with DE selected.
	/// </summary>
	private void fillLanguageOptions()
	{
		ShopLegalEntityController controller = new(shopContext);
		ShopSettingsController settingsController = new(shopContext);

		isSimpleShopMode = settingsController.CalculatedUseSimpleOnlineShop;

		string defaultLanguageCode = controller.DefaultLanguageCode;
		ShopLegalEntityModel[] legalEntities = isSimpleShopMode 
			? [ controller.GetDefaultEntity() ] 
			: controller.GetAll()
			.OrderBy(entity => !entity.LanguageCode.EqualsNoCase(defaultLanguageCode))
			.ThenBy(entity => entity.Name)
			.ToArray();

		languageOptions = legalEntities
			.Select(toLanguageOption)
			.Where(option => !string.IsNullOrWhiteSpace(option.LanguageCode))
			.DistinctBy(option => option.LanguageCode, StringComparer.OrdinalIgnoreCase)
			.ToList();

		// Falls back to a single option for the default code, as given, so the picker and drafts
		// always have at least one language.
		if (languageOptions.Count <= 0)
		{
			languageOptions.Add(new ShopTextsComponentLanguageOption
			{
				LanguageCode = defaultLanguageCode,
				DisplayName = defaultLanguageCode,
			});
		}

		// Selects the default language if it is present (case-insensitive), and otherwise the
		// first option.
		selectedLanguageCode = languageOptions
			.FirstOrDefault(option => option.LanguageCode.EqualsNoCase(defaultLanguageCode))?.LanguageCode
			?? languageOptions.First().LanguageCode;
	}

	/// <summary>
	/// Trims and upper-cases the code; a null code becomes empty and is later dropped by the
	/// caller. For example, name " Web " with code "en" gives "Web (EN)", and a blank name gives
	/// just "EN".
	/// </summary>
	private static ShopTextsComponentLanguageOption toLanguageOption(ShopLegalEntityModel legalEntity)
	{
		string languageCode = legalEntity.LanguageCode?.Trim().ToUpperInvariant() ?? string.Empty;
		string? displayName = legalEntity.Name?.Trim();

		return new ShopTextsComponentLanguageOption
		{
			LanguageCode = languageCode,
			DisplayName = string.IsNullOrWhiteSpace(displayName) ? languageCode : displayName + " (" + languageCode + ")",
		};
	}

	/// <summary>
	/// Reloads all texts from the controller. With resetDrafts both dictionaries are cleared, so
	/// drafts are rebuilt from freshly loaded models. Selection prefers preferredKey, then the
	/// previous selection's key, then the first visible row, and ends null if nothing is visible.
	/// </summary>
	private void fillTexts(string? preferredKey = null, bool resetDrafts = true)
	{
		ShopTextController controller = new(shopContext);

		texts = controller.GetAllTexts()
			.Select(viewModel => new ShopTextsComponentTextRow(viewModel))
			.OrderBy(row => row.Category)
			.ThenBy(row => row.Name)
			.ToList();

		if (resetDrafts)
		{
			draftValues.Clear();
			originalDraftValues.Clear();
		}

		updateFilteredTexts();

		string? key = preferredKey ?? selectedText?.Key;
		selectedText = filteredTexts.FirstOrDefault(row => row.Key.EqualsNoCase(key))
		               ?? filteredTexts.FirstOrDefault();

		// Loads only the new selection's drafts; other rows get theirs when they are selected or
		// edited.
		ensureDraftValuesForText(selectedText, overwrite: false);
		focusSelectedAfterRender = selectedText != null;
	}

	/// <summary>
	/// A blank filter reuses texts itself. Otherwise it keeps rows whose search string contains the
	/// trimmed filter, ignoring case. The search string uses the current draft in the selected
	/// language, so unsaved edits can be found.
	/// </summary>
	private void updateFilteredTexts()
	{
		string trimmedFilter = filterText.Trim();
		if (string.IsNullOrWhiteSpace(trimmedFilter))
		{
			filteredTexts = texts;
			return;
		}

		filteredTexts = texts
			.Where(row => GetTextFilterSearchString(row).Contains(trimmedFilter, StringComparison.OrdinalIgnoreCase))
			.ToList();
	}

	/// <summary>
	/// Keeps the selection while it is still visible. Otherwise it picks the first visible row, or
	/// null when the filter matches nothing, and loads that row's drafts.
	/// </summary>
	private void selectFirstVisibleTextIfNeeded()
	{
		IReadOnlyList<ShopTextsComponentTextRow> visibleRows = filteredTexts;

		if (selectedText != null && visibleRows.Any(row => row.Key.EqualsNoCase(selectedText.Key)))
		{
			return;
		}

		selectedText = visibleRows.FirstOrDefault();
		ensureDraftValuesForText(selectedText, overwrite: false);
	}

	/// <summary>
	/// Does nothing for null. Each language is loaded into both dictionaries, so a freshly loaded
	/// pair never counts as changed. Without overwrite, already loaded pairs are skipped, which
	/// keeps edits. Every caller in this document passes overwrite: false.
	/// </summary>
	private void ensureDraftValuesForText(ShopTextsComponentTextRow? row, bool overwrite)
	{
		if (row == null)
		{
			return;
		}

		row.ViewModel.Model.Initialize(shopContext);
		foreach (ShopTextsComponentLanguageOption language in languageOptions)
		{
			string draftKey = makeDraftKey(row.Key, language.LanguageCode);
			if (!overwrite && originalDraftValues.ContainsKey(draftKey))
			{
				continue;
			}

			ShopTextLanguageModel textLanguage = row.ViewModel.Model.GetLanguage(language.LanguageCode, shopContext);
			string value = textLanguage.Value;

			draftValues[draftKey] = value;
			originalDraftValues[draftKey] = value;
		}

		// Repairs a selected language that is not among the options by falling back to the first
		// option.
		if (!languageOptions.Any(option => option.LanguageCode.EqualsNoCase(selectedLanguageCode)))
		{
			selectedLanguageCode = languageOptions.FirstOrDefault()?.LanguageCode;
		}
	}

	/// <summary>
	/// Returns null for a text or language that has no draft yet.
	/// </summary>
	private string? getDraftValue(ShopTextsComponentTextRow row, string languageCode)
	{
		string draftKey = makeDraftKey(row.Key, languageCode);
		return draftValues.TryGetValue(draftKey, out string? value) ? value : null;
	}

	/// <summary>
	/// Returns false for a blank language, so the grid helpers fall back to the row's stored value
	/// for texts that were never drafted.
	/// </summary>
	private bool tryGetDraftValue(ShopTextsComponentTextRow row, string? languageCode, out string? value)
	{
		value = null;

		if (string.IsNullOrWhiteSpace(languageCode))
		{
			return false;
		}

		string draftKey = makeDraftKey(row.Key, languageCode);
		return draftValues.TryGetValue(draftKey, out value);
	}

	/// <summary>
	/// Prefers the draft and otherwise uses ValueFullIntelli. The result is plain text cut to 100
	/// characters with an ellipsis.
	/// </summary>
	private string GetTextValueExcerpt(ShopTextsComponentTextRow row)
	{
		string? value = tryGetDraftValue(row, selectedLanguageCode, out string? draftValue)
			? draftValue
			: row.ViewModel.ValueFullIntelli;

		return formatValueExcerpt(value);
	}

	/// <summary>
	/// Combines category, name, the plain draft or stored value, and the view model's own search
	/// string into one string for filtering.
	/// </summary>
	private string GetTextFilterSearchString(ShopTextsComponentTextRow row)
	{
		string? value = tryGetDraftValue(row, selectedLanguageCode, out string? draftValue)
			? draftValue
			: row.ViewModel.ValueFullIntelli;

		return $"{row.Category} {row.Name} {formatPlainValue(value)} {row.ViewModel.FilterSearchString}";
	}

	/// <summary>
	/// Without a draft it uses the row's own class. With a draft it compares the trimmed plain-text
	/// forms of the draft and the language default; if they are equal the cell is marked as a
	/// default value, otherwise it gets no class.
	/// </summary>
	private string GetTextValueCssClass(ShopTextsComponentTextRow row)
	{
		if (!tryGetDraftValue(row, selectedLanguageCode, out string? value))
		{
			return row.ValueCssClass;
		}

		string defaultValue = row.ViewModel.Info.GetDefaultValue(selectedLanguageCode ?? string.Empty);
		return string.Equals(formatPlainValue(value).Trim(), formatPlainValue(defaultValue).Trim(), StringComparison.Ordinal)
			? "zp-shop-texts-default-value"
			: string.Empty;
	}

	/// <summary>
	/// Checks only keys for the current languages. A text without drafts has null on both sides and
	/// is unchanged.
	/// </summary>
	private bool IsTextDraftChanged(ShopTextsComponentTextRow row)
	{
		return languageOptions.Any(option => isDraftKeyChanged(makeDraftKey(row.Key, option.LanguageCode)));
	}

	/// <summary>
	/// Loads drafts before comparing. It runs from properties read during rendering, so rendering
	/// can load model values.
	/// </summary>
	private bool isSelectedTextDraftChanged()
	{
		if (selectedText == null)
		{
			return false;
		}

		ensureDraftValuesForText(selectedText, overwrite: false);
		return IsTextDraftChanged(selectedText);
	}

	/// <summary>
	/// A missing entry counts as null, and the comparison is ordinal. For example, original "Hello"
	/// and draft "hello" count as changed.
	/// </summary>
	private bool isDraftKeyChanged(string draftKey)
	{
		string? currentValue = draftValues.TryGetValue(draftKey, out string? value) ? value : null;
		string? originalValue = originalDraftValues.TryGetValue(draftKey, out string? originalDraftValue) ? originalDraftValue : null;
		return !string.Equals(currentValue, originalValue, StringComparison.Ordinal);
	}

	/// <summary>
	/// Ignores any focused item that is not a text row, and ignores refocusing the already selected
	/// row.
	/// </summary>
	private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
	{
		if (args.DataItem is not ShopTextsComponentTextRow row)
		{
			return;
		}

		if (row.Key.EqualsNoCase(selectedText?.Key))
		{
			return;
		}

		selectedText = row;
		ensureDraftValuesForText(selectedText, overwrite: false);

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Collects changed rows across all texts, not just the filtered ones, and stores each after
	/// copying its drafts into the model.
	/// </summary>
	private async Task SaveAllChangedTextsAsync()
	{
		List<ShopTextsComponentTextRow> changedRows = texts
			.Where(IsTextDraftChanged)
			.ToList();

		if (changedRows.Count <= 0)
		{
			return;
		}

		try
		{
			isSaving = true;

			foreach (ShopTextsComponentTextRow row in changedRows)
			{
				applyDraftToModel(row);
				new ShopTextController(shopContext).Store(row.ViewModel.Model);
			}

			hasSavedChanges = true;

			string? currentKey = selectedText?.Key;
			// Reloading with reset makes the originals match what was stored, so the drafts no
			// longer count as changed. The current selection is kept.
			fillTexts(currentKey, resetDrafts: true);

			// One row gives the singular message; for example, three rows give "3 Shop-Texte
			// wurden gespeichert.".
			Toast.ShowSuccess(changedRows.Count == 1
				? "Der Shop-Text wurde gespeichert."
				: $"{changedRows.Count} Shop-Texte wurden gespeichert.");
		}
		catch (Exception exception)
		{
			MainHost.Instance.NotifyAboutException(exception);
		}
		finally
		{
			isSaving = false;
		}

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Closes only if nothing unsaved remains after saving, so a failed save leaves the dialog open
	/// with its drafts.
	/// </summary>
	private async Task SaveAndCloseAsync()
	{
		if (hasUnsavedDraftChanges && !isSaving)
		{
			await SaveAllChangedTextsAsync();
		}

		if (!isSaving && !hasUnsavedDraftChanges)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Restores the loaded value for each language of the selected text where one exists; drafts of
	/// other texts are untouched.
	/// </summary>
	private async Task DiscardSelectedDraftAsync()
	{
		if (selectedText != null)
		{
			foreach (ShopTextsComponentLanguageOption language in languageOptions)
			{
				string draftKey = makeDraftKey(selectedText.Key, language.LanguageCode);
				if (originalDraftValues.TryGetValue(draftKey, out string? originalValue))
				{
					draftValues[draftKey] = originalValue;
				}
			}
		}

		grid?.Reload();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Writes each language's default into the drafts only. Nothing is stored until OK, and the
	/// text counts as changed where a default differs from the loaded value.
	/// </summary>
	private async Task ResetSelectedTextAsync()
	{
		if (selectedText == null)
		{
			return;
		}

		foreach (ShopTextsComponentLanguageOption language in languageOptions)
		{
			string draftKey = makeDraftKey(selectedText.Key, language.LanguageCode);
			draftValues[draftKey] = selectedText.ViewModel.Info.GetDefaultValue(language.LanguageCode);
		}

		grid?.Reload();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Null gives an empty string; otherwise it gives the plain text cut to 100 characters with
	/// "…".
	/// </summary>
	private static string formatValueExcerpt(string? value)
	{
		return formatPlainValue(value).SubstringIntelligent(100, "…") ?? string.Empty;
	}

	/// <summary>
	/// Strips HTML for excerpts and comparisons and turns a null result into an empty string.
	/// </summary>
	private static string formatPlainValue(string? value)
	{
		return NorvoFen.RuntimeBase.Sys.ProducerStringHelper.MakePureTextFromHtmlForExcerpts(value) ?? string.Empty;
	}

	/// <summary>
	/// Makes sure drafts exist, then copies the draft for every language into the initialized
	/// model's language entries.
	/// </summary>
	private void applyDraftToModel(ShopTextsComponentTextRow row)
	{
		ensureDraftValuesForText(row, overwrite: false);

		ShopTextModel model = row.ViewModel.Model.Initialize(shopContext);

		foreach (ShopTextsComponentLanguageOption language in languageOptions)
		{
			ShopTextLanguageModel textLanguage = model.GetLanguage(language.LanguageCode, shopContext);
			textLanguage.Value = getDraftValue(row, language.LanguageCode);
		}

		// Every kind except SingleLine is compared as HTML when each language is checked against
		// its default.
		bool compareAsHtml = row.Kind != ShopTextKind.SingleLine;
		model.Languages?.ForEach(language => language.CheckResetIfDefault(model, shopContext, compareAsHtml));
	}

	/// <summary>
	/// For example, "T1" and "DE" give "T1|DE"; the case-insensitive dictionaries also match
	/// "t1|de".
	/// </summary>
	private static string makeDraftKey(string textKey, string languageCode)
	{
		return textKey + "|" + languageCode;
	}

	/// <summary>
	/// Finds the selected row's position in filteredTexts and focuses it; if it is not found the
	/// index stays -1 and nothing is focused.
	/// </summary>
	private void focusSelectedRow()
	{
		if (grid == null || selectedText == null)
		{
			return;
		}

		IReadOnlyList<ShopTextsComponentTextRow> visibleRows = filteredTexts;

		int rowIndex = visibleRows
			.Select((row, rowIndex) => new { row, rowIndex })
			.FirstOrDefault(item => item.row.Key.EqualsNoCase(selectedText.Key))?.rowIndex ?? -1;

		if (rowIndex >= 0)
		{
			grid.SetFocusedRowIndex(rowIndex);
		}
	}

	/// <summary>
	/// Sets the flag first so the Closed event and disposal do not close again. If anything was
	/// saved it returns Ok with SavedChanges, and otherwise cancels.
	/// </summary>
	private async Task CloseAsync()
	{
		didOkOrCancel = true;

		if (hasSavedChanges)
		{
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopTextsComponentResult
			{
				SavedChanges = true,
			}));
			return;
		}

		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Covers the popup being closed by its own close button rather than the footer buttons.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}

	/// <summary>
	/// Resolves the modal if the component is disposed before OK or Cancel ran.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await CloseAsync();
		}
	}
}
