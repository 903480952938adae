/*
 * Edits one article style inside a modal dialog. On the first parameter set it builds a working
 * style from `Style`, or a new one, and fills the category, option and field-type lists. It also
 * flattens the style's field-definition tree into `fieldItems`. Property wrappers bind the form to
 * that working style, and field commands add, delete, reorder and edit field definitions. Each
 * structural change ends in `RefreshFieldItems`, which rebuilds the flat list and restores the
 * selection by field ID. Saving validates, stores through `ArticleStyleStorer`, copies the result
 * into `Style` and closes the modal, while `didClose` makes sure the modal is cancelled at most
 * once otherwise.
 */
using System.Globalization;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using System.ComponentModel;
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyle;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitionsGridProvider.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Edit
{
	public sealed partial class ArticleStyleEditComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Filled by `InitializeStaticOptions`; `AddFieldAsync` looks up `selectedNewFieldType` in
		/// it case-insensitively, and its order decides the order of `fieldTypeOptions` and the
		/// default type.
		/// </summary>
		private readonly List<FieldFactory> fieldFactories = new();
		/// <summary>
		/// Loaded once in `OnParametersSet`; `RefreshChildCategoryOptions` searches it to find the
		/// child categories of the chosen root.
		/// </summary>
		private IReadOnlyList<WebStyleRootCategory> rootCategories = [];

		/// <summary>
		/// Option values are internal category names and texts are display names, so the select
		/// binds straight to the internal-name properties.
		/// </summary>
		private IReadOnlyList<ZpSelectOption> RootCategoryOptions { get; set; } = [];
		private IReadOnlyList<ZpSelectOption> ChildCategoryOptions { get; set; } = [];
		private IReadOnlyList<ZpSelectOption> fieldTypeOptions = [];
		private IReadOnlyList<ZpSelectOption> dialogSizeTypeOptions = [];
		private IReadOnlyList<ZpSelectOption> editorTypeOptions = [];
		/// <summary>
		/// Depth-first flattening of the field tree, each entry carrying its parent and nesting
		/// level; it is replaced as a whole on every refresh, which is why selection is matched by
		/// `Field.ID` rather than by item reference.
		/// </summary>
		private List<ArticleStyleEditFieldItem> fieldItems = [];
		private List<ArticleStyleEditPropertyRow> fieldPropertyRows = [];

		/// <summary>
		/// Null only before the first refresh or when the style has no fields, because
		/// `RefreshFieldItems` falls back to the first item; a null `Parent` on the item means a
		/// top-level field.
		/// </summary>
		private ArticleStyleEditFieldItem? selectedFieldItem;
		private WebArticleStyle? styleWorkingCopy;
		/// <summary>
		/// Keeps later parameter sets, such as re-renders of the hosting modal, from rebuilding the
		/// working style and discarding the user's edits.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Set before the modal is closed or cancelled, so `OnPopupClosed` and `DisposeAsync` do
		/// not cancel a modal that is already closing.
		/// </summary>
		private bool didClose;
		private int activeTabIndex;
		private string? selectedNewFieldType;
		/// <summary>
		/// Message shown to the user; set by failed version parses and caught exceptions, and
		/// cleared by the name, category and version setters and by successful property edits.
		/// </summary>
		private string? validationText;

		[Parameter]
		public WebArticleStyle? Style { get; set; }

		[Parameter]
		public OpenFor OpenFor { get; set; }

		[Parameter]
		public FolderScope? StoreLocationOverride { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal { get; set; }

		/// <summary>
		/// Any `OpenFor` value other than `New` or `Copy` gets the edit title.
		/// </summary>
		private string DialogTitle
		{
			get
			{
				return OpenFor switch
				{
					OpenFor.New => "Widget erstellen",
					OpenFor.Copy => "Widget kopieren",
					_ => "Widget bearbeiten"
				};
			}
		}

		/// <summary>
		/// Repeats only the name and category checks of `ValidateBeforeSave`; version and field
		/// validation run only when saving.
		/// </summary>
		private bool CanSave => styleWorkingCopy != null &&
			!string.IsNullOrWhiteSpace(Name) &&
			!string.IsNullOrWhiteSpace(RootCategoryInternalName) &&
			!string.IsNullOrWhiteSpace(ChildCategoryInternalName);

		private bool CanEditField => selectedFieldItem != null;

		/// <summary>
		/// A first sibling has index 0, and a field not found among its siblings gives -1, so both
		/// disable moving up.
		/// </summary>
		private bool CanMoveFieldUp
		{
			get
			{
				return selectedFieldItem != null && GetSelectedSiblingIndex() > 0;
			}
		}

		/// <summary>
		/// With three siblings, index 1 gives 1 &lt; 2 and can move down, while index 2 cannot;
		/// `GetSelectedSiblingIndex` returns -1 for no selection, so the sibling lookup after
		/// `&amp;&amp;` runs only when something is selected.
		/// </summary>
		private bool CanMoveFieldDown
		{
			get
			{
				int index = GetSelectedSiblingIndex();
				return selectedFieldItem != null && index >= 0 && index < GetSiblings(selectedFieldItem.Parent).Count - 1;
			}
		}

		/// <summary>
		/// The setter trims and turns null into an empty string, and it clears `validationText`
		/// even when there is no working style, so an old message disappears as soon as the user
		/// types.
		/// </summary>
		private string Name
		{
			get => styleWorkingCopy?.Name ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.Name = value?.Trim() ?? string.Empty;
				validationText = null;
			}
		}

		/// <summary>
		/// Unlike `Name`, this setter leaves `validationText` untouched.
		/// </summary>
		private string UiName
		{
			get => styleWorkingCopy?.UIName ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.UIName = value?.Trim() ?? string.Empty;
			}
		}

		/// <summary>
		/// Setting this does not refresh the child list; `OnRootCategoryChanged` does that after
		/// assigning it.
		/// </summary>
		private string? RootCategoryInternalName
		{
			get => styleWorkingCopy?.RootCategoryInternalName;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.RootCategoryInternalName = value;
				validationText = null;
			}
		}

		private string? ChildCategoryInternalName
		{
			get => styleWorkingCopy?.ChildCategoryInternalName;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.ChildCategoryInternalName = value;
				validationText = null;
			}
		}

		/// <summary>
		/// Like the other flag wrappers, this reads false without a working style and drops writes
		/// in that case.
		/// </summary>
		private bool ShowHeadlineControl
		{
			get => styleWorkingCopy?.ShowHeadlineControl == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.ShowHeadlineControl = value;
			}
		}

		private bool ShowHeadlineLabel
		{
			get => styleWorkingCopy?.ShowHeadlineLabel == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.ShowHeadlineLabel = value;
			}
		}

		private bool HeadlineRequired
		{
			get => styleWorkingCopy?.HeadlineRequired == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.HeadlineRequired = value;
			}
		}

		/// <summary>
		/// Reads 0 when there is no working style.
		/// </summary>
		private int OrderPosition
		{
			get => styleWorkingCopy?.OrderPosition ?? 0;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.OrderPosition = value;
			}
		}

		private bool UserCanResizeDialog
		{
			get => styleWorkingCopy?.UserCanResizeDialog == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.UserCanResizeDialog = value;
			}
		}

		private bool UseDialogWidth
		{
			get => styleWorkingCopy?.UseDialogWidth == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.UseDialogWidth = value;
			}
		}

		private int DialogWidthValue
		{
			get => styleWorkingCopy?.DialogWidthValue ?? 0;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.DialogWidthValue = value;
			}
		}

		/// <summary>
		/// Write-only binding for the width unit select: the option value is the enum's integer as
		/// text (see `InitializeStaticOptions`), so "2" becomes `(DialogSizeType)2`, and text that
		/// is not an integer leaves the current type unchanged.
		/// </summary>
		private string DialogWidthTypeValue
		{
			set
			{
				if (styleWorkingCopy != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int intValue))
					styleWorkingCopy.DialogWidthType = (DialogSizeType)intValue;
			}
		}

		private bool UseDialogHeight
		{
			get => styleWorkingCopy?.UseDialogHeight == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.UseDialogHeight = value;
			}
		}

		private int DialogHeightValue
		{
			get => styleWorkingCopy?.DialogHeightValue ?? 0;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.DialogHeightValue = value;
			}
		}

		/// <summary>
		/// Same integer-text conversion as `DialogWidthTypeValue`, applied to the height unit.
		/// </summary>
		private string DialogHeightTypeValue
		{
			set
			{
				if (styleWorkingCopy != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int intValue))
					styleWorkingCopy.DialogHeightType = (DialogSizeType)intValue;
			}
		}

		/// <summary>
		/// Stored trimmed; null input is stored as an empty string.
		/// </summary>
		private string RawDefaults
		{
			get => styleWorkingCopy?.RawDefaults ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.RawDefaults = value?.Trim() ?? string.Empty;
			}
		}

		private string DefaultItemTemplateName
		{
			get => styleWorkingCopy?.DefaultItemTemplateName ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.DefaultItemTemplateName = value?.Trim() ?? string.Empty;
			}
		}

		/// <summary>
		/// Receives the editor select's integer option value and casts it to `ArticleEditorType`;
		/// non-numeric input is ignored.
		/// </summary>
		private string EditorTypeValue
		{
			set
			{
				if (styleWorkingCopy != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int intValue))
					styleWorkingCopy.EditorType = (ArticleEditorType)intValue;
			}
		}

		/// <summary>
		/// Reads the details attribute of the current editor type, so the text follows each change
		/// made through `EditorTypeValue`.
		/// </summary>
		private string? EditorTypeInformation
		{
			get
			{
				return styleWorkingCopy == null ?
					null :
					ArticleEditorTypeDetailsAttribute.Get(styleWorkingCopy.EditorType).InternalInformation;
			}
		}

		/// <summary>
		/// Wrapping the text in `MarkupString` makes Blazor render it as HTML rather than as
		/// escaped text; null becomes an empty string.
		/// </summary>
		private MarkupString EditorTypeInformationMarkup
		{
			get => new MarkupString(EditorTypeInformation ?? string.Empty);
		}

		private bool IncludeArticleInRssFeed
		{
			get => styleWorkingCopy?.IncludeArticleInRssFeed == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.IncludeArticleInRssFeed = value;
			}
		}

		private bool CanEntail
		{
			get => styleWorkingCopy?.CanEntail == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.CanEntail = value;
			}
		}

		private bool IsExplicitInlineEditingStyle
		{
			get => styleWorkingCopy?.IsExplicitInlineEditingStyle == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.IsExplicitInlineEditingStyle = value;
			}
		}

		private bool IncludeInSearchIndex
		{
			get => styleWorkingCopy?.IncludeInSearchIndex == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.IncludeInSearchIndex = value;
			}
		}

		private bool AlwaysBuildPage
		{
			get => styleWorkingCopy?.AlwaysBuildPage == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.AlwaysBuildPage = value;
			}
		}

		private bool ShowCssInputFields
		{
			get => styleWorkingCopy?.ShowCssInputFields == true;
			set
			{
				if (styleWorkingCopy != null)
					styleWorkingCopy.ShowCssInputFields = value;
			}
		}

		/// <summary>
		/// "5.2.1" is stored and clears the message, while "5" or "5.x" fails `Version.TryParse`,
		/// keeps the previous version and sets the message. Whitespace or empty input changes
		/// neither the version nor the message.
		/// </summary>
		private string MinAppVersionText
		{
			get => styleWorkingCopy?.MinAppVersion?.ToString() ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null && Version.TryParse(value, out Version? version))
				{
					styleWorkingCopy.MinAppVersion = version;
					validationText = null;
				}
				else if (!string.IsNullOrWhiteSpace(value))
					validationText = "Die Minimum-Version ist ungültig.";
			}
		}

		/// <summary>
		/// Same parsing rules as `MinAppVersionText`, applied to the style's own version.
		/// </summary>
		private string VersionText
		{
			get => styleWorkingCopy?.Version?.ToString() ?? string.Empty;
			set
			{
				if (styleWorkingCopy != null && Version.TryParse(value, out Version? version))
				{
					styleWorkingCopy.Version = version;
					validationText = null;
				}
				else if (!string.IsNullOrWhiteSpace(value))
					validationText = "Die Version ist ungültig.";
			}
		}

		/// <summary>
		/// True when either image form holds bytes; the bitmap is checked first, but the order does
		/// not change the result.
		/// </summary>
		private bool HasImage
		{
			get
			{
				var styleLocal = styleWorkingCopy;
				if (styleLocal == null)
					return false;

				byte[]? bitmapBytes = styleLocal.GetBitmapImageBytes();
				if (bitmapBytes is { Length: > 0 })
					return true;

				byte[]? svgBytes = styleLocal.GetSvgImageBytes();
				return svgBytes is { Length: > 0 };
			}
		}

		/// <summary>
		/// These three properties are evaluated on every render, so image bytes are read again, and
		/// for bitmaps decoded again, each time.
		/// </summary>
		private string ImageStatusText => HasImage ? "Widget-Bild vorhanden" : "Kein Widget-Bild ausgewählt";

		private string ImageDetailText => GetImageDetailText();

		private string? ImagePreviewDataUrl => GetImagePreviewDataUrl();

		/// <summary>
		/// Runs its setup only once per component instance, guarded by `initialized`.
		/// </summary>
		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (initialized)
				return;

			initialized = true;

			// The caller has to pass `StoreLocationOverride` whenever the storer needs a location
			// for this `OpenFor`; otherwise the dialog fails before any state is built.
			if (ArticleStyleStorer.NeedsStoreLocation(OpenFor) && !StoreLocationOverride.HasValue)
				throw new InvalidOperationException("Der Speicherort muss vor dem Öffnen des Widget-Editors ausgewählt werden.");

			// A null `Style` yields an empty new style whatever `OpenFor` says; the passed `Style`
			// itself is touched only on a successful save, through `CopyFrom`.
			styleWorkingCopy = Style?.Clone() ?? new WebArticleStyle();

			// New styles get the minimum and current version values and the default SVG image, so
			// the version checks in `ValidateBeforeSave` pass without user input.
			if (OpenFor == OpenFor.New)
			{
				styleWorkingCopy.MinAppVersion = Upgrading.ClientLibrary.Helper.VersionNumbers.WarnIfWidgetsOlderThanVersion;
				styleWorkingCopy.Version = RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildVersion;
				styleWorkingCopy.SetCoreSvgImage(RuntimeBusinessLogicImageHelper.DefaultWidgetStyleImage);
			}
			else if (OpenFor == OpenFor.Copy)
			{
				// Both names go through the `CopyOf` format resource, which receives the old name
				// as its first argument.
				styleWorkingCopy.Name = string.Format(Properties.Resources.CopyOf, styleWorkingCopy.Name);
				styleWorkingCopy.UIName = string.Format(Properties.Resources.CopyOf, styleWorkingCopy.UIName);
			}

			rootCategories = AppHost.MainHost.Instance.Project.StyleManager.GetCategories();
			// Display text falls back from the UI name to the internal name, then to an empty
			// string.
			RootCategoryOptions = rootCategories
				.Select(category => new ZpSelectOption(category.InternalName ?? string.Empty, category.UIName ?? category.InternalName ?? string.Empty)).ToArray();

			// With no root category chosen, the first available one is used; an empty category
			// list leaves it null, and `CanSave` then stays false.
			if (string.IsNullOrWhiteSpace(RootCategoryInternalName))
				RootCategoryInternalName = rootCategories.FirstOrDefault()?.InternalName;

			// `keepExisting: true` keeps a loaded child category as long as it belongs to the
			// chosen root; the root must be settled before this call.
			RefreshChildCategoryOptions(keepExisting: true);
			InitializeStaticOptions();
			RefreshFieldItems();
		}

		private void InitializeStaticOptions()
		{
			// `Enum.GetValues` lists one entry per defined name, so names that share a number
			// repeat that value; `Distinct` keeps one option per value. Values are integer
			// strings, matching what the `…TypeValue` setters parse.
			dialogSizeTypeOptions = Enum.GetValues<DialogSizeType>().Distinct()
				.Select(value => new ZpSelectOption(((int)value).ToString(CultureInfo.InvariantCulture), value.ToString()))
				.ToArray();

			// Editor types are not deduplicated, so every defined name gets its own option.
			editorTypeOptions = Enum.GetValues<ArticleEditorType>()
				.Select(value => new ZpSelectOption(((int)value).ToString(CultureInfo.InvariantCulture), value.ToString()))
				.ToArray();

			// Clearing first keeps a repeated call from duplicating the factory list.
			fieldFactories.Clear();
			// Each entry pairs a lookup key and a display text with a constructor that builds the
			// field for the working style.
			fieldFactories.AddRange(new[]
			{
				new FieldFactory("textBoxSingleLine", "Text einzeilig", style => new WebStyleFieldDefinitionTextBoxSingleLine(style)),
				new FieldFactory("singleLineUpDown", "Text einzeilig mit Auf/Ab", style => new WebStyleFieldDefinitionSingleLineUpDown(style)),
				new FieldFactory("textBoxMultiLine", "Text mehrzeilig", style => new WebStyleFieldDefinitionTextBoxMultiLine(style)),
				new FieldFactory("tabularData", "Tabellarische Daten", style => new WebStyleFieldDefinitionTabularData(style)),
				new FieldFactory("dateTime", "Datum/Zeit", style => new WebStyleFieldDefinitionDateTime(style)),
				new FieldFactory("dropDownList", "Auswahlliste", style => new WebStyleFieldDefinitionDropDownList(style)),
				new FieldFactory("checkedList", "Mehrfachauswahl", style => new WebStyleFieldDefinitionCheckedList(style)),
				new FieldFactory("imageSelect", "Bildauswahl", style => new WebStyleFieldDefinitionImageSelect(style)),
				new FieldFactory("imageCategorySelect", "Bilderalbum-Auswahl", style => new WebStyleFieldDefinitionImageCategorySelect(style)),
				new FieldFactory("urlSelect", "URL-Auswahl", style => new WebStyleFieldDefinitionUrlSelect(style)),
				new FieldFactory("singleHeadline", "Überschrift", style => new WebStyleFieldDefinitionSingleHeadline(style)),
				new FieldFactory("checkBox", "Checkbox", style => new WebStyleFieldDefinitionCheckBox(style)),
				new FieldFactory("line", "Linie", style => new WebStyleFieldDefinitionLine(style)),
				new FieldFactory("webArticleOverview", "Artikelübersicht", style => new WebStyleFieldDefinitionWebArticleOverview(style)),
				new FieldFactory("multiplePageSelection", "Seitenauswahl", style => new WebStyleFieldDefinitionMultiplePageSelection(style)),
				new FieldFactory("linkLabel", "Link-Label", style => new WebStyleFieldDefinitionLinkLabel(style)),
				new FieldFactory("label", "Label", style => new WebStyleFieldDefinitionLabel(style)),
				new FieldFactory("webBrowser", "Web-Browser", style => new WebStyleFieldDefinitionWebBrowser(style)),
				new FieldFactory("htmlSourceCodeEditor", "HTML-Quelltext", style => new WebStyleFieldDefinitionHtmlSourceCodeEditor(style)),
				new FieldFactory("htmlWysiwygEditor", "HTML-Editor", style => new WebStyleFieldDefinitionHtmlWysiwygEditor(style)),
				new FieldFactory("colorSelect", "Farbauswahl", style => new WebStyleFieldDefinitionColorSelect(style)),
				new FieldFactory("fileSelect", "Dateiauswahl", style => new WebStyleFieldDefinitionFileSelect(style)),
				new FieldFactory("imageSelectExtended", "Bildauswahl erweitert", style => new WebStyleFieldDefinitionImageSelectExtended(style)),
				new FieldFactory("htmlAnnotation", "HTML-Hinweis", style => new WebStyleFieldDefinitionHtmlAnnotation(style)),
				new FieldFactory("itemTemplateSelect", "Ansichtsauswahl", style => new WebStyleFieldDefinitionItemTemplateSelect(style)),
				new FieldFactory("articleSelect", "Artikelauswahl", style => new WebStyleFieldDefinitionArticleSelect(style)),
				new FieldFactory("soapCall", "Webservice-Aufruf", style => new WebStyleFieldDefinitionSoapCall(style)),
				new FieldFactory("styleGroup", "Gruppe", style => new WebStyleFieldDefinitionStyleGroup(style)),
				new FieldFactory("tablePanel", "Tabellen-Panel", style => new WebStyleFieldDefinitionTablePanel(style)),
				new FieldFactory("fontFamily", "Schriftart", style => new WebStyleFieldDefinitionFontFamily(style)),
				new FieldFactory("fontSize", "Schriftgröße", style => new WebStyleFieldDefinitionFontSize(style)),
				new FieldFactory("pictureBox", "Bildanzeige", style => new WebStyleFieldDefinitionPictureBox(style)),
				new FieldFactory("cssBackgroundImageSelect", "CSS-Hintergrundbild", style => new WebStyleFieldDefinitionCssBackgroundImageSelect(style)),
				new FieldFactory("cssGradientSelect", "CSS-Verlauf", style => new WebStyleFieldDefinitionCssGradientSelect(style)),
				new FieldFactory("tokenEdit", "Token-Eingabe", style => new WebStyleFieldDefinitionTokenEdit(style)),
			});

			fieldTypeOptions = fieldFactories
				.Select(factory => new ZpSelectOption(factory.Key, factory.Text))
				.ToArray();

			// Preselects the first factory's key for the add-field select; `AddFieldAsync` falls
			// back to the first factory anyway if the key matches none.
			selectedNewFieldType = fieldFactories.FirstOrDefault()?.Key;
		}

		/// <summary>
		/// `keepExisting: false` always replaces the child category with the first child of the new
		/// root, or with null if that root has none.
		/// </summary>
		private Task OnRootCategoryChanged(string? value)
		{
			RootCategoryInternalName = value;
			RefreshChildCategoryOptions(keepExisting: false);
			return InvokeAsync(StateHasChanged);
		}

		private Task OnChildCategoryChanged(string? value)
		{
			ChildCategoryInternalName = value;
			return InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// The root is matched case-insensitively ("News" finds "news"), and an unmatched or empty
		/// name falls back to the first root. When there are no child categories, `All` is true,
		/// and the child name is set to null.
		/// </summary>
		private void RefreshChildCategoryOptions(bool keepExisting)
		{
			WebStyleRootCategory? selectedRootCategory = rootCategories.FirstOrDefault(category => ZspExtensions.EqualsNoCase(category.InternalName, RootCategoryInternalName)) ?? rootCategories.FirstOrDefault();

			WebStyleChildCategory[] childCategories = selectedRootCategory?.ChildCategories?.ToArray() ?? Array.Empty<WebStyleChildCategory>();
			ChildCategoryOptions = childCategories
				.Select(category => new ZpSelectOption(category.InternalName ?? string.Empty, category.UIName ?? category.InternalName ?? string.Empty)).ToArray();

			if (!keepExisting || childCategories.All(category => !ZspExtensions.EqualsNoCase(category.InternalName, ChildCategoryInternalName)))
				ChildCategoryInternalName = childCategories.FirstOrDefault()?.InternalName;
		}

		/// <summary>
		/// The new field becomes a sibling of the selection: a nested selection adds it to that
		/// field's parent, and no selection or a top-level one adds it at the root. It is never
		/// placed inside the selected field itself.
		/// </summary>
		private async Task AddFieldAsync()
		{
			if (styleWorkingCopy == null)
				return;

			FieldFactory? factory = fieldFactories.FirstOrDefault(item => ZspExtensions.EqualsNoCase(item.Key, selectedNewFieldType)) ?? fieldFactories.FirstOrDefault();
			if (factory == null)
				return;

			// The field is named before it is added to the tree, then its UI name is set to the
			// same value.
			WebStyleFieldDefinitionBase field = factory.Factory(styleWorkingCopy);
			field.Name = BuildNewFieldName(field);
			field.UIName = field.Name;

			if (selectedFieldItem == null)
				styleWorkingCopy.AddFieldDefinition(field);
			else if (selectedFieldItem.Parent == null)
				styleWorkingCopy.AddFieldDefinition(field);
			else
				selectedFieldItem.Parent.AddFieldDefinition(field);

			validationText = null;
			// Passing the new field makes the rebuilt list select it.
			RefreshFieldItems(field);
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Strips every non-letter-or-digit character from the type's JSON name, lowercases the
		/// first character and appends a count across the whole tree plus one. For example,
		/// "TextBoxSingleLine" with two fields of that type in the flat list gives
		/// "textBoxSingleLine3". An empty result after stripping falls back to "field".
		/// </summary>
		private string BuildNewFieldName(WebStyleFieldDefinitionBase field)
		{
			string baseName = string.IsNullOrWhiteSpace(field.TypeJsonNameAsString) ? "field" : field.TypeJsonNameAsString;
			string sanitized = new string(baseName.Where(char.IsLetterOrDigit).ToArray());
			if (string.IsNullOrWhiteSpace(sanitized))
				sanitized = "field";

			int count = styleWorkingCopy?.GetFieldDefinitionsAllFlat().Count(item => item.FieldType == field.FieldType) ?? 0;

			return $"{char.ToLowerInvariant(sanitized[0])}{sanitized[1..]}{count + 1}";
		}

		/// <summary>
		/// Fields marked not deletable are refused with a message and the tree is left as it is.
		/// Otherwise the field is removed from its parent or from the root.
		/// </summary>
		private async Task DeleteSelectedFieldAsync()
		{
			if (styleWorkingCopy == null || selectedFieldItem == null)
				return;

			WebStyleFieldDefinitionBase field = selectedFieldItem.Field;
			if (!field.IsDeletableByUser)
			{
				validationText = "Dieses Feld ist erforderlich und kann nicht gelöscht werden.";
				return;
			}

			if (selectedFieldItem.Parent == null)
				styleWorkingCopy.DeleteFieldDefinition(field);
			else
				selectedFieldItem.Parent.DeleteFieldDefinition(field);

			// The deleted field no longer exists, so the rebuild keeps no selection by ID and
			// falls back to the first remaining item.
			RefreshFieldItems();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// `delta` is -1 for up and +1 for down. With siblings [A, B, C] and B selected, -1 gives
		/// [B, A, C], and `ApplySiblings` renumbers them to 0, 1 and 2. Moves past either end, or a
		/// field not found among its siblings, change nothing.
		/// </summary>
		private void MoveSelectedField(int delta)
		{
			if (selectedFieldItem == null)
				return;

			// `GetSiblings` returns a fresh list, so the swap affects the model only once
			// `ApplySiblings` writes it back.
			List<WebStyleFieldDefinitionBase> siblings = GetSiblings(selectedFieldItem.Parent);
			int currentIndex = siblings.FindIndex(field => field.ID == selectedFieldItem.Field.ID);
			int newIndex = currentIndex + delta;
			if (currentIndex < 0 || newIndex < 0 || newIndex >= siblings.Count)
				return;

			(siblings[currentIndex], siblings[newIndex]) = (siblings[newIndex], siblings[currentIndex]);
			ApplySiblings(selectedFieldItem.Parent, siblings);
			RefreshFieldItems(selectedFieldItem.Field);
		}

		/// <summary>
		/// Position of the selected field among its siblings, matched by ID; -1 when nothing is
		/// selected or the field is not found.
		/// </summary>
		private int GetSelectedSiblingIndex()
		{
			if (selectedFieldItem == null)
				return -1;

			return GetSiblings(selectedFieldItem.Parent).FindIndex(field => field.ID == selectedFieldItem.Field.ID);
		}

		/// <summary>
		/// A top-level field's siblings are the style's root definitions; a nested field's siblings
		/// are its parent's children.
		/// </summary>
		private List<WebStyleFieldDefinitionBase> GetSiblings(WebStyleFieldDefinitionBase? parent)
		{
			if (styleWorkingCopy == null)
				return new List<WebStyleFieldDefinitionBase>();

			return parent == null
				? styleWorkingCopy.FieldDefinitions.ToList()
				: parent.GetChildren().ToList();
		}

		/// <summary>
		/// Renumbers order positions densely from 0 and resets each parent link before handing the
		/// list to the root or to the parent, so the new order survives the `OrderBy` in
		/// `RefreshFieldItems`.
		/// </summary>
		private void ApplySiblings(WebStyleFieldDefinitionBase? parent, List<WebStyleFieldDefinitionBase> siblings)
		{
			for (int i = 0; i < siblings.Count; i++)
			{
				siblings[i].OrderPosition = i;
				siblings[i].Parent = parent;
			}

			if (parent == null)
				styleWorkingCopy?.ChangeFieldDefinitions(siblings);
			else
				parent.SetChildren(siblings);
		}

		/// <summary>
		/// Only the property grid is rebuilt; the tree itself stays unchanged.
		/// </summary>
		private void SelectField(ArticleStyleEditFieldItem item)
		{
			selectedFieldItem = item;
			RefreshPropertyRows();
		}

		/// <summary>
		/// Compares by ID because items are recreated on each refresh, so reference equality would
		/// never match after a rebuild.
		/// </summary>
		private string GetFieldItemClass(ArticleStyleEditFieldItem item)
		{
			return "zp-article-style-edit-field-item" + ((selectedFieldItem?.Field.ID == item.Field.ID) ? " is-selected" : string.Empty);
		}

		/// <summary>
		/// Order positions are normalised before sorting, and the tree is walked depth-first. The
		/// new selection is the preferred field, then the previously selected field, then the first
		/// item, all matched by ID; an empty tree leaves it null.
		/// </summary>
		private void RefreshFieldItems(WebStyleFieldDefinitionBase? preferredField = null)
		{
			fieldItems = new List<ArticleStyleEditFieldItem>();
			if (styleWorkingCopy != null)
			{
				styleWorkingCopy.EnsureOrderPositions();
				foreach (WebStyleFieldDefinitionBase field in styleWorkingCopy.FieldDefinitions.OrderBy(field => field.OrderPosition))
					AddFieldItem(field, null, 0);
			}

			selectedFieldItem = preferredField != null
				? fieldItems.FirstOrDefault(item => item.Field.ID == preferredField.ID) ?? fieldItems.FirstOrDefault()
				: fieldItems.FirstOrDefault(item => selectedFieldItem?.Field.ID == item.Field.ID) ?? fieldItems.FirstOrDefault();

			RefreshPropertyRows();
		}

		/// <summary>
		/// Rewrites each field's `Parent` link while walking, so the links follow the tree
		/// structure after every rebuild; top-level fields get level 0 and each nesting adds 1.
		/// </summary>
		private void AddFieldItem(WebStyleFieldDefinitionBase field, WebStyleFieldDefinitionBase? parent, int level)
		{
			field.Parent = parent;
			fieldItems.Add(new ArticleStyleEditFieldItem
			{
				Field = field,
				Parent = parent,
				Level = level
			});

			foreach (WebStyleFieldDefinitionBase child in field.GetChildren().OrderBy(child => child.OrderPosition))
				AddFieldItem(child, field, level + 1);
		}

		/// <summary>
		/// Rows are built from the selected field's property-grid provider, not from the field,
		/// through `TypeDescriptor`. Only browsable properties are kept, sorted by category and
		/// then display name, and no selection gives an empty grid.
		/// </summary>
		private void RefreshPropertyRows()
		{
			if (selectedFieldItem == null)
			{
				fieldPropertyRows = new List<ArticleStyleEditPropertyRow>();
				return;
			}

			StyleFieldDefinitionPropertyGridProviderBase provider = selectedFieldItem.Field.PropertyGridProvider;
			fieldPropertyRows = TypeDescriptor.GetProperties(provider)
				.Cast<PropertyDescriptor>()
				.Where(property => property.IsBrowsable)
				.OrderBy(property => property.Category)
				.ThenBy(property => property.DisplayName)
				.Select(property => new ArticleStyleEditPropertyRow(provider, property))
				.ToList();
		}

		/// <summary>
		/// Any failure in conversion, assignment or `Field.Validate` lands in `validationText`
		/// instead of propagating. Because `SetValue` runs before `Validate`, a value that fails
		/// validation has already been assigned by then.
		/// </summary>
		private void SetPropertyValue(ArticleStyleEditPropertyRow row, object? rawValue)
		{
			if (row.IsReadOnly)
				return;

			try
			{
				object? value = ConvertPropertyValue(row, rawValue);
				row.Descriptor.SetValue(row.Target, value);

				selectedFieldItem?.Field.Validate();
				validationText = null;
				// Rebuilds the tree while keeping the selection on the edited field.
				RefreshFieldItems(selectedFieldItem?.Field);
			}
			catch (Exception exception)
			{
				validationText = exception.GetMessageIntelligent();
			}
		}

		/// <summary>
		/// The flag text is parsed as a number and combined with the current numeric value: with
		/// current 5, checking 2 gives 7, and unchecking 4 gives 1. The result is passed on as
		/// integer text, so the enum branch of `ConvertPropertyValue` takes its numeric path.
		/// </summary>
		private void SetFlagPropertyValue(ArticleStyleEditPropertyRow row, string flagValue, object? rawChecked)
		{
			if (row.IsReadOnly)
				return;

			if (!long.TryParse(flagValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long flag))
				return;

			long current = row.GetEnumNumber();
			bool isChecked = ToBool(rawChecked);
			long newValue = isChecked ? current | flag : current & ~flag;
			SetPropertyValue(row, newValue.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The order of checks matters. An empty value for a nullable property becomes null first,
		/// select-backed non-enum properties use the row's own conversion next, and only then is
		/// the effective type matched. The parse calls throw on bad text, and `SetPropertyValue`
		/// catches that.
		/// </summary>
		private static object? ConvertPropertyValue(ArticleStyleEditPropertyRow row, object? rawValue)
		{
			string text = Convert.ToString(rawValue, CultureInfo.InvariantCulture) ?? string.Empty;
			Type type = row.EffectiveType;

			if (string.IsNullOrWhiteSpace(text) && Nullable.GetUnderlyingType(row.PropertyType) != null)
				return null;

			if (row.HasSelectOptions && !row.IsEnum)
				return row.ConvertFromSelectValue(text);

			if (type == typeof(string))
				return text;

			// Accepts a real bool or text that `bool.TryParse` accepts ("true", "False"); anything
			// else, such as "1", becomes false.
			if (type == typeof(bool))
				return rawValue is bool boolValue ? boolValue : bool.TryParse(text, out bool parsedBool) && parsedBool;

			// Invariant culture with integer style only, so "1,000" or "1.5" throws.
			if (type == typeof(int))
				return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);

			if (type == typeof(long))
				return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);

			// `NumberStyles.Float` allows a decimal point and an exponent but no thousands
			// separators, so "1.5e3" parses while "1,5" throws.
			if (type == typeof(double))
				return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

			if (type == typeof(decimal))
				return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

			if (type == typeof(Version))
				return Version.Parse(text);

			// Numeric text such as "3" maps to that underlying value; otherwise the name is
			// matched ignoring case.
			if (type.IsEnum)
			{
				if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long numericValue))
					return Enum.ToObject(type, numericValue);

				return Enum.Parse(type, text, ignoreCase: true);
			}

			// For any other type, the type's converter is used when it accepts strings; otherwise
			// the raw text is returned unchanged.
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			return converter.CanConvertFrom(typeof(string))
				? converter.ConvertFromInvariantString(text)
				: text;
		}

		/// <summary>
		/// Opens a Windows Forms file dialog owned by the active host form. SVG files are stored as
		/// raw bytes, and any other format is decoded with System.Drawing and re-encoded as PNG.
		/// Each branch clears the other image form, so only one is set after a pick, and cancelling
		/// the dialog changes nothing.
		/// </summary>
		private async Task SelectImageAsync()
		{
			if (styleWorkingCopy == null)
				return;

			using OpenFileDialog dialog = new OpenFileDialog
			{
				Filter = "Bilddateien|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif;*.svg",
				FilterIndex = 0,
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
			};

			if (dialog.ShowDialog(AppHost.MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
				return;

			if (Path.GetExtension(dialog.FileName).EqualsNoCase(".svg"))
			{
				styleWorkingCopy.SetCoreBitmapImage(null);
				styleWorkingCopy.SetCoreSvgImage(await File.ReadAllBytesAsync(dialog.FileName));
			}
			else
			{
				using Image image = Image.FromFile(dialog.FileName);
				using var png = new MemoryStream();
				image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				styleWorkingCopy.SetCoreBitmapImage(png.ToArray());
				styleWorkingCopy.SetCoreSvgImage(null);
			}

			await InvokeAsync(StateHasChanged);
		}

		private void ClearImage()
		{
			styleWorkingCopy?.SetCoreBitmapImage(null);
			styleWorkingCopy?.SetCoreSvgImage(null);
		}

		/// <summary>
		/// SVG takes precedence over the bitmap, matching `GetImageDetailText`, and bitmap bytes
		/// are always labelled as image/png in the data URL.
		/// </summary>
		private string? GetImagePreviewDataUrl()
		{
			if (styleWorkingCopy == null)
				return null;

			byte[]? svgBytes = styleWorkingCopy.GetSvgImageBytes();
			if (svgBytes is { Length: > 0 })
				return "data:image/svg+xml;base64," + Convert.ToBase64String(svgBytes);

			byte[]? bitmapBytes = styleWorkingCopy.GetBitmapImageBytes();
			return bitmapBytes is { Length: > 0 }
				? "data:image/png;base64," + Convert.ToBase64String(bitmapBytes)
				: null;
		}

		/// <summary>
		/// Decodes the bitmap on every call just to read its size; bytes that cannot be decoded
		/// fall back to a generic text instead of failing the render.
		/// </summary>
		private string GetImageDetailText()
		{
			if (styleWorkingCopy == null)
				return string.Empty;

			byte[]? svgBytes = styleWorkingCopy.GetSvgImageBytes();
			if (svgBytes is { Length: > 0 })
				return "SVG-Bild";

			byte[]? bitmapBytes = styleWorkingCopy.GetBitmapImageBytes();
			if (bitmapBytes is not { Length: > 0 })
				return "Es wird kein Bild im Widget-Katalog angezeigt.";

			try
			{
				using MemoryStream stream = new MemoryStream(bitmapBytes);
				using Image image = Image.FromStream(stream);
				return $"PNG-Bild, {image.Width} × {image.Height} Pixel";
			}
			catch
			{
				return "Bildvorschau verfügbar";
			}
		}

		/// <summary>
		/// A false result from `Store` leaves the dialog open without a message. Validation and
		/// storing exceptions are shown through `validationText`. On success `Style` receives the
		/// working values, and the result carries the original object when one was given, otherwise
		/// the working style.
		/// </summary>
		private async Task SaveAsync()
		{
			if (styleWorkingCopy == null)
				return;

			try
			{
				ValidateBeforeSave();

				if (!ArticleStyleStorer.Store(styleWorkingCopy, OpenFor, StoreLocationOverride, out var storeLocation))
					return;

				Style?.CopyFrom(styleWorkingCopy);
				// Set before awaiting the close so the close and dispose callbacks do not also
				// cancel.
				didClose = true;
				await BlazoredModal!.CloseAsync(ModalResult.Ok(new ArticleStyleEditComponentResult
				{
					SavedChanges = true,
					Style = Style ?? styleWorkingCopy,
					StoreLocation = storeLocation!,
				}));
			}
			catch (Exception exception)
			{
				validationText = exception.GetMessageIntelligent();
			}
		}

		/// <summary>
		/// Throws at the first failing check, in this order: name, categories, versions, then each
		/// field in the flattened tree, and order positions are normalised only when all of them
		/// pass. The version checks read the stored values, so a rejected typed value is not what
		/// gets checked, and a missing version reads as empty text and fails.
		/// </summary>
		private void ValidateBeforeSave()
		{
			if (string.IsNullOrWhiteSpace(Name))
				throw new NorvoFen.RuntimeBase.App.ValidationException("Bitte geben Sie einen Namen ein.");

			if (string.IsNullOrWhiteSpace(RootCategoryInternalName) || string.IsNullOrWhiteSpace(ChildCategoryInternalName))
				throw new NorvoFen.RuntimeBase.App.ValidationException("Bitte wählen Sie eine Kategorie aus.");

			if (!Version.TryParse(MinAppVersionText, out _))
				throw new NorvoFen.RuntimeBase.App.ValidationException("Die Minimum-Version ist ungültig.");

			if (!Version.TryParse(VersionText, out _))
				throw new NorvoFen.RuntimeBase.App.ValidationException("Die Version ist ungültig.");

			foreach (WebStyleFieldDefinitionBase field in styleWorkingCopy?.GetFieldDefinitionsAllFlat() ?? Array.Empty<WebStyleFieldDefinitionBase>())
				field.Validate();

			styleWorkingCopy?.EnsureOrderPositions();
		}

		/// <summary>
		/// `didClose` is set first, so a later `OnPopupClosed` or `DisposeAsync` sees it and does
		/// not cancel a second time.
		/// </summary>
		private async Task HidePopupCancel()
		{
			didClose = true;
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Handles a close that did not come from Save or Cancel by cancelling once.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didClose)
				await HidePopupCancel();
		}

		/// <summary>
		/// Disposal without an earlier close cancels the modal once, as `OnPopupClosed` does.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didClose)
				await HidePopupCancel();
		}

		/// <summary>
		/// A real bool is used as it is; other values go through `bool.TryParse` on their invariant
		/// text, so "true" or "True" gives true and "on", "1" or null give false.
		/// </summary>
		private static bool ToBool(object? value)
		{
			return value is bool boolValue
				? boolValue
				: bool.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out bool parsedBool) && parsedBool;
		}

		/// <summary>
		/// `Key` is the internal type key matched against the select value, `Text` is the label
		/// shown, and `Factory` builds the field for the given style.
		/// </summary>
		private sealed record FieldFactory(string Key, string Text, Func<WebArticleStyle, WebStyleFieldDefinitionBase> Factory);
	}
}
