/*
 * Builds and renders the display-settings form for one page, container, paragraph or column,
 * chosen by Id and DisplaySettingType, and writes edits back to that element. OnParametersSetAsync
 * detects a new element, type or project folder and drops the cached element and rows.
 * ensureControls then derives rows from the style field definitions of the element's template
 * area, and fill creates one bound value per key. BuildRenderTree turns each row into an editor
 * bound to formValues by BindingKey. Each bound value is given valueChangedHandler, which queues
 * saving the element and posting "updatePageCss" to the preview iframe.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json.Linq;
using System.Diagnostics.CodeAnalysis;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Display.Editors;
using NorvoFen.Main.Display.Types;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.Shell;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.Display;

/// <summary>
/// Blazor-Komponente für Darstellungselemente.
/// Zeigt Formularfelder basierend auf den FieldDefinitions des jeweiligen Darstellungselement-Typs an.
/// </summary>
public sealed class DisplaySettingsCoreContent : DisplaySettingsBaseComponent
{
	/// <summary>
	/// Rows in display order. Rows made from field definitions carry a FieldDefinition; the
	/// artificial rows (begin-new-container, CSS class, inline CSS) have none and are told apart by
	/// ArtificialType.
	/// </summary>
	private readonly List<DisplaySettingsOneFormField> formFields = [];
	/// <summary>
	/// Model of the EditForm and store of all bound values, keyed by field name plus "CssClass" and
	/// "InlineCss". Editors read and write through formValues[BindingKey], so every rendered row's
	/// BindingKey needs an entry here.
	/// </summary>
	private readonly DisplaySettingsHighLevelFormValuesHolder formValues = new();
	/// <summary>
	/// Together with DisplaySettingType this selects the element being edited; a change of either
	/// rebuilds the whole form.
	/// </summary>
	[Parameter]
	public int Id { get; set; }

	[Parameter]
	public DisplaySettingType DisplaySettingType { get; set; }

	/// <summary>
	/// Whitelist of field names, compared with EqualsNoCase; null or empty lets through every field
	/// that is not forbidden. It also applies to the artificial "CssClass" and "InlineCss" rows.
	/// </summary>
	[Parameter]
	public string[]? AllowedSettingKeys { get; set; }

	/// <summary>
	/// Checked before the whitelist, so a name present in both lists is excluded.
	/// </summary>
	[Parameter]
	public string[]? ForbiddenSettingKeys { get; set; }

	/// <summary>
	/// These three start as null, so the first OnParametersSetAsync always counts as a change and
	/// builds the form.
	/// </summary>
	private string? _previousProjectFolderPath = null;
	private int? _previousId = null;
	private DisplaySettingType? _previousDisplaySettingType = null;
	/// <summary>
	/// True while fill replaces bound values, so handler calls caused by that replacement are
	/// dropped.
	/// </summary>
	private bool _ignoreValueChanged;
	/// <summary>
	/// Guards ensureControls and is reset only when a rebuild is detected, so rows are built at
	/// most once per element, type and project folder.
	/// </summary>
	private bool _didCreateControls;
	/// <summary>
	/// Filled by checkGetElement; a failed lookup leaves it null, so the next call looks the
	/// element up again.
	/// </summary>
	private IArticleLike? _currentElement;
	/// <summary>
	/// Renders completed since the last rebuild; valueChangedHandler ignores changes while this is
	/// zero, that is, before the first render after a rebuild.
	/// </summary>
	private int _renderCount;

	/// <summary>
	/// Prefix for editor context ids; for example, Id 42 with type Paragraph gives "42_Paragraph".
	/// </summary>
	private string uniqueContextIdBasic => $"{Id}_{DisplaySettingType}";

	/// <summary>
	/// Read from persisted storage on each access, so switching it takes effect on the next render
	/// without a rebuild.
	/// </summary>
	private bool showDebuggingInfos => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("blazor.displaySettings.debugging"));

	/// <summary>
	/// Wird nach dem Setzen der Parameter aufgerufen.
	/// Lädt die Formularfelder basierend auf der übergebenen DisplaySettingType.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
		                          "wird aufgerufen.");

		await base.OnParametersSetAsync();

		// Null when the project has no base folder. It is compared so that opening another project
		// rebuilds the form even if Id and type stay equal.
		string? currentProjectFolderPath = MainHost.Instance.Project.BaseFolderPath?.FullName;

		var needsRebuild = false;

		if (_previousId != Id || _previousDisplaySettingType != DisplaySettingType || _previousProjectFolderPath != currentProjectFolderPath)
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " + "wird neu aufgebaut, weil sich ID und/oder Typ geändert haben.");
			// Clearing the row flag and the cached element makes ensureControls and
			// checkGetElement look everything up anew; the render count restarts, so changes are
			// ignored until this rebuild has rendered.
			_didCreateControls = false;
			_currentElement = null;
			_renderCount = 0;
			_previousProjectFolderPath = currentProjectFolderPath;
			_previousId = Id;
			_previousDisplaySettingType = DisplaySettingType;
			needsRebuild = true;
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " + "wird NICHT neu aufgebaut, weil sich ID und/oder Typ NICHT geändert haben.");
		}

		// Order matters. ensureControls first rebuilds the rows when needed and adds values only
		// for keys that are still missing. fill then replaces all bound values for the current
		// rows with fresh ones read from the element.
		ensureControls();
		fill();

		if (needsRebuild)
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
			                          "wird aufgerufen, weil sich ID und/oder Typ geändert haben. StateHasChanged wird aufgerufen.");
			// A render is requested only after a rebuild; an unchanged element keeps its rows and
			// relies on the values refreshed by fill.
			await InvokeAsync(StateHasChanged);
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
			                          "wird aufgerufen, weil sich ID und/oder Typ NICHT geändert haben. StateHasChanged wird NICHT aufgerufen.");
		}
	}

	/// <inheritdoc />
	protected override Task OnAfterRenderAsync(bool firstRender)
	{
		// Counted after every render; the first count after a rebuild unlocks valueChangedHandler.
		_renderCount++;
		LogAndTraceHelper.LogInfo($"[Darstellung] OnAfterRenderAsync in Darstellung von {DisplaySettingType} #{Id} " + $"wird aufgerufen, Render-Count ist {_renderCount}.");
		return base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Erstellt die Formularfelder basierend auf der aktuellen Komponente.
	/// </summary>
	private void ensureControls()
	{
		if (_didCreateControls)
		{
			return;
		}

		// Set before the early returns, so a missing element, page template or style does not
		// cause a retry on every parameter update; the form stays empty until the next rebuild.
		_didCreateControls = true;

		// Old rows are dropped here, but formValues keeps its entries until fill clears them.
		formFields.Clear();

		var element = checkGetElement();

		if (element == null)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		// The page is looked up through the element's PageID, also for the Page type, because
		// GetPageTemplateInfo is given a page.
		WebPage? page = project.PageManager.GetPageByID(element.PageID);

		var pti = PageTemplateFileManager.GetPageTemplateInfo(page);
		// Without page template info no rows are added at all, not even the CSS class or inline
		// CSS rows.
		if (pti == null)
		{
			return;
		}

		// The area is matched by name with EqualsNoCase. When none matches, tai is null and
		// container, paragraph and column types get no field rows, yet the CSS rows below are
		// still added.
		PageTemplateAreaInfo? tai = pti.AreaInfos?.FirstOrDefault(a => a.Name.EqualsNoCase(element.AreaName));

		IArticleStyleLike? style = getStyle(page, tai);

		// A missing style yields an empty array rather than null, so the loop simply adds nothing.
		WebStyleFieldDefinitionBase[] fieldDefinitions = style?.FieldDefinitions.ToArray() ?? [];
		fieldDefinitions = fieldDefinitions.Where(f => wantIncludeField(f.Name)).ToArray();

		foreach (var fieldDefinition in fieldDefinitions)
		{
			formFields.Add(new DisplaySettingsOneFormField
			{
				FieldDefinition = fieldDefinition
			});

			// A definition without a name is stored under the empty string here.
			var key = fieldDefinition.Name ?? string.Empty;

			if (!formValues.ContainsKey(key))
			{
				// The default is the Value of the first Defaults entry, converted with
				// Newtonsoft's Value<object>(); with no Defaults entries it is null.
				var defaultValue = fieldDefinition.Defaults.FirstOrDefault()?.Value?.Value<object>();
				formValues.Add(key, new DisplaySettingsBoundValue(key, checkGetElement(), isSynthetic(fieldDefinition), valueChangedHandler, defaultValue));
			}
		}

		// Paragraphs get the begin-new-container checkbox as the very first row, ahead of all
		// field rows.
		if (DisplaySettingType == DisplaySettingType.Paragraph)
		{
			var x = 0;
			formFields.Insert(x, new DisplaySettingsOneFormField
			{
				ArtificialType = DisplaySettingsArtificialFieldType.BeginNewContainer
			});
		}

		// Artificial rows are appended after the field rows and obey the allow and forbid lists
		// like real field names.
		if (wantIncludeField("CssClass"))
		{
			formFields.Add(new DisplaySettingsOneFormField
			{
				ArtificialType = DisplaySettingsArtificialFieldType.CssClass
			});
		}

		if (wantIncludeField("InlineCss"))
		{
			formFields.Add(new DisplaySettingsOneFormField
			{
				ArtificialType = DisplaySettingsArtificialFieldType.InlineCss
			});
		}

		_didCreateControls = true;
	}

	/// <summary>
	/// True for five composite field types: gradient, simple background image, four-side padding,
	/// top/bottom padding and flexbox alignment. The flag is handed to each
	/// DisplaySettingsBoundValue built in ensureControls and fill.
	/// </summary>
	private bool isSynthetic(WebStyleFieldDefinitionBase field)
	{
		var isSynthetic = field.FieldType switch
		{
			StyleFieldType.CssGradientSelect => true,
			StyleFieldType.CssBackgroundImageSelectSimple => true,
			StyleFieldType.Padding4 => true,
			StyleFieldType.Padding2Tb => true,
			StyleFieldType.FlexboxAlign => true,
			_ => false
		};
		return isSynthetic;
	}

	[SuppressMessage("Style", "IDE0075:Bedingten Ausdruck vereinfachen", Justification = "<Ausstehend>")]
	private bool wantIncludeField(string? fieldName)
	{
		// Null parameters are replaced with empty arrays on the properties themselves, so the
		// checks below need no null handling.
		AllowedSettingKeys ??= [];
		ForbiddenSettingKeys ??= [];

		var isExplicitlyForbidden = ForbiddenSettingKeys.Any(f => f.EqualsNoCase(fieldName));
		if (isExplicitlyForbidden)
		{
			return false;
		}

		// Example with Allowed ["Padding"] and Forbidden ["Color"]: "padding" passes, "Color"
		// fails at the forbid check, and "Margin" fails the whitelist. With Allowed empty,
		// "Margin" passes.
		var isAllowedViaWhiteList = AllowedSettingKeys.None() || AllowedSettingKeys.Any(f => f.EqualsNoCase(fieldName));

		return isAllowedViaWhiteList;
	}

	private void fill()
	{
		LogAndTraceHelper.LogInfo($"[Darstellung] Fülle Darstellungswerte in Darstellung von {DisplaySettingType} #{Id}.");

		// The previous flag is saved and restored in finally rather than reset to false. A nested
		// call therefore keeps the caller's suppression, and an exception cannot leave changes
		// suppressed.
		var saveIgnoreValueChanged = _ignoreValueChanged;

		_ignoreValueChanged = true;

		try
		{
			// Clearing first drops entries for rows no longer present; every remaining key then
			// gets a new bound value built from the element.
			formValues.Clear();

			foreach (var formField in formFields)
			{
				var key = formField.FieldDefinition?.Name;
				// Artificial rows have no definition and hence no key; their values are added
				// below under fixed names.
				if (key == null)
				{
					continue;
				}

				if (formField.FieldDefinition == null)
				{
					continue;
				}

				var defaultValue = formField.FieldDefinition.Defaults.FirstOrDefault()?.Value?.Value<object>();
				formValues[key] = new DisplaySettingsBoundValue(key, checkGetElement(), isSynthetic(formField.FieldDefinition), valueChangedHandler, defaultValue);
			}

			if (wantIncludeField("CssClass"))
			{
				// CSS class and inline CSS are never synthetic and have no default.
				formValues["CssClass"] = new("CssClass", checkGetElement(), false, valueChangedHandler, null);
			}

			if (wantIncludeField("InlineCss"))
			{
				formValues["InlineCss"] = new("InlineCss", checkGetElement(), false, valueChangedHandler, null);
			}
		}
		finally
		{
			_ignoreValueChanged = saveIgnoreValueChanged;
		}
	}

	/// <summary>
	/// Only the reference matching the element's runtime type is set; the other three stay null.
	/// </summary>
	private OnPageEditingLayoutScriptCommunicatonImplementation.GetLayoutValuesResult getRawValues(IArticleLike element)
	{
		var si = new InlineEditingSelectionInformation();

		si.Page = element as WebPage;
		si.Container = element as WebContainer;
		si.Paragraph = element as WebParagraph;
		si.Column = element as WebParagraphColumn;

		return OnPageEditingLayoutScriptCommunicatonImplementation.CoreGetLayoutValuesResult(si);
	}

	/// <summary>
	/// isTemp is passed unchanged as the temp field of the posted message; nothing else here reads
	/// it.
	/// </summary>
	private void valueChangedHandler(bool? isTemp)
	{
		// Drops changes raised while fill rebuilds values or before the first render after a
		// rebuild, so loading a form neither saves the element nor posts messages.
		if (_ignoreValueChanged || _renderCount <= 0)
		{
			LogAndTraceHelper.LogInfo($"Ignoriere valueChangedHandler in 'Darstellung'-Einstellungen. Render count is {_renderCount}.");
			return;
		}

		var element = checkGetElement();
		// No element, because the project is not loaded or the lookup failed, means there is
		// nothing to save.
		if (element == null)
		{
			return;
		}

		var values = formValues.ToDictionary();
		var displaySettingType = DisplaySettingType;
		// The work runs later on the idle queue. The element reference is captured now, so the
		// action targets this element even if the component switches to another one in the
		// meantime.
		MainHost.Instance.IdleQueueProcessor.Add(
			"Darstellung geändert.", () =>
			{
				// Storing and marking the page dirty happen only when writing the values reports a
				// change; the preview message below is posted in either case.
				if (OnPageEditingLayoutScriptCommunicatonImplementation.PutLayoutValuesToLayoutItem(values, element, element.Values))
				{
					LogAndTraceHelper.LogInfo($"Speichere Darstellungswerte. " + $"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " + $"auf Seite #{element.PageID} wurde ein Darstellungswert geändert.");
					((WebEntityBase)element).Store(StoreInformation.All);
					// The owning page, looked up again by PageID, is marked dirty with
					// GenerationContentOnly menu cache relevance.
					MainHost.Instance.Project.DependencyManager.SetPageDirty(MainHost.Instance.Project.PageManager.GetPageByID(element.PageID), StoreInformation.All, $"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " + $"auf Seite #{element.PageID} wurde ein Darstellungswert geändert.",
						WebDependencyManager.MenuCacheRelevance.GenerationContentOnly);
				}
				else
				{
					LogAndTraceHelper.LogWarn($"Speicher KEINE Darstellungswerte. " + $"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " + $"auf Seite #{element.PageID} hat zurückgegeben, dass kein Speichern notwendig ist.");
				}

				MainApplicationContext? applicationContext = MainHost.Instance.ApplicationContext;

				string target;
				// Maps the captured type to the target name the preview script receives; any other
				// type becomes "global".
				switch (displaySettingType)
				{
					case DisplaySettingType.Page:
					{
						target = "page";
						break;
					}
					case DisplaySettingType.Container:
					{
						target = "container";
						break;
					}
					case DisplaySettingType.Paragraph:
					{
						target = "paragraph";
						break;
					}
					case DisplaySettingType.Column:
					{
						target = "column";
						break;
					}
					default:
					{
						target = "global";
						break;
					}
				}

				// The form values and the type are taken when the change happened; raw layout values
				// are read from the same element when the queued action runs. Without an application
				// context or main form, nothing is posted.
				applicationContext?.MainForm?.PostMessageToInnerIFrame("updatePageCss", new
				{
					target = target,
					id = element.ID,
					temp = isTemp,
					formValues = values,
					getRawValues = getRawValues(element)
				});
			});
	}

	private IArticleLike? checkGetElement()
	{
		// The cached element is returned without checking whether the project is still loaded.
		if (_currentElement != null)
		{
			return _currentElement;
		}

		var project = MainHost.Instance.Project;
		// An unloaded project returns null without caching anything, so the lookup is retried
		// later.
		if (!project.IsLoaded)
		{
			return null;
		}

		// Each type is looked up by Id through its own manager.
		switch (DisplaySettingType)
		{
			case DisplaySettingType.Page:
			{
				_currentElement = project.PageManager.GetPageByID(Id);
				break;
			}
			case DisplaySettingType.Container:
			{
				_currentElement = project.ContainerManager.GetContainerByID(Id);
				break;
			}
			case DisplaySettingType.Paragraph:
			{
				_currentElement = project.ParagraphManager.GetParagraphByID(Id);
				break;
			}
			case DisplaySettingType.Column:
			{
				_currentElement = project.ParagraphColumnManager.GetParagraphColumnByID(Id);
				break;
			}
			default:
			{
				// Any other DisplaySettingType throws, which surfaces from ensureControls,
				// valueChangedHandler or rendering.
				throw new ArgumentOutOfRangeException(nameof(DisplaySettingType), DisplaySettingType, null);
			}
		}

		return _currentElement;
	}

	private IArticleStyleLike? getStyle(WebPage? page, PageTemplateAreaInfo? tai)
	{
		var project = MainHost.Instance.Project;
		if (!project.IsLoaded)
		{
			return null;
		}

		IArticleStyleLike? style;
		switch (DisplaySettingType)
		{
			case DisplaySettingType.Page:
			{
				// Pages take their style from the page itself. The explicit interface cast throws
				// InvalidCastException for a non-null page that does not implement
				// IDynamicDialogPartProvider; a null page yields a null style.
				style = ((IDynamicDialogPartProvider?)page)?.ArticleStyle;
				break;
			}
			case DisplaySettingType.Container:
			{
				// Other types take the matching style of the template area, so no area means no
				// style.
				style = tai?.ContainerStyle;
				break;
			}
			case DisplaySettingType.Paragraph:
			{
				style = tai?.ParagraphStyle;
				break;
			}
			case DisplaySettingType.Column:
			{
				style = tai?.ParagraphColumnStyle;
				break;
			}
			default:
			{
				throw new ArgumentOutOfRangeException(nameof(DisplaySettingType), DisplaySettingType, null);
			}
		}

		return style;
	}

    /// <summary>
    /// Raised with the checkbox state when the begin-new-container row changes, forwarded through
    /// OnBeginNewContainerCheckBoxValueChanged.
    /// </summary>
    [Parameter]
    public EventCallback<bool> BeginNewContainerCheckBoxValueChanged { get; set; }

    private async Task OnBeginNewContainerCheckBoxValueChanged(bool isChecked)
    {
        await BeginNewContainerCheckBoxValueChanged.InvokeAsync(isChecked);
    }

	/// <inheritdoc />
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The EditForm binds to formValues. Its ChildContent ignores the EditContext and renders
		// buildFormContent, so all rows are rebuilt from formFields on every render.
		builder.OpenComponent<EditForm>(0);
		builder.AddComponentParameter(1, nameof(EditForm.Model), formValues);
		builder.AddComponentParameter(2, nameof(EditForm.ChildContent), (RenderFragment<EditContext>)(_ => buildFormContent));
		builder.CloseComponent();
	}

	/// <summary>
	/// Baut den Inhalt des Formulars mit allen Formularfeldern auf.
	/// </summary>
	private void buildFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(3);
		builder.CloseComponent();
		builder.AddMarkupContent(4, "\r\n\t");
		builder.OpenComponent<ValidationSummary>(5);
		builder.CloseComponent();

		// Tab indexes step by 10 per row: 10, 20, 30. For Id 42, type Paragraph and field
		// "Padding" in the second row, the context id is "42_Paragraph-Padding-20". Artificial
		// rows have an empty name part, e.g. "42_Paragraph--10".
		var tabIndex = 0;
		foreach (var formField in formFields)
		{
			tabIndex += 10;
			var contextId = $"{uniqueContextIdBasic}-{formField.FieldDefinition?.Name}-{tabIndex}";

			// Sequence numbers are fixed per call site, as Blazor's diffing expects; rows inside
			// the loop reuse the same numbers.
			builder.OpenElement(6, "div");

			switch (formField.ArtificialType)
			{
				case DisplaySettingsArtificialFieldType.None:
				{
					buildFieldEditor(builder, formField, contextId, tabIndex);
					break;
				}
				case DisplaySettingsArtificialFieldType.CssClass:
				{
					buildArtificialTextBox(builder, "<label>CSS-Klasse</label>\r\n\t\t\t\t\t", formField, contextId, tabIndex);
					break;
				}
				case DisplaySettingsArtificialFieldType.InlineCss:
				{
					buildArtificialTextBox(builder, "<label>Inline-CSS</label>\r\n\t\t\t\t\t", formField, contextId, tabIndex);
					break;
				}
				case DisplaySettingsArtificialFieldType.BeginNewContainer:
				{
					builder.OpenElement(7, "div");
					builder.AddAttribute(8, "class", "zp-display-form-field");
					builder.OpenComponent<DisplayEditorCheckBoxBeginNewContainer>(9);
					builder.AddComponentParameter(10, "ContextId", contextId);
					builder.AddComponentParameter(11, "ElementId", (int?)Id);
					builder.AddComponentParameter(12, "FieldName", formField.BindingKey);
					builder.AddComponentParameter(13, "TabIndex", tabIndex);
					builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, OnBeginNewContainerCheckBoxValueChanged));
					builder.CloseComponent();
					builder.CloseElement();
					// The begin-new-container row is always followed by a divider, whatever
					// SeparatorAfter says.
					builder.AddMarkupContent(15, "\r\n                <hr class=\"zp-display-form-field-divider\">");
					break;
				}
				default:
				{
					throw new ArgumentOutOfRangeException(nameof(formField.ArtificialType), formField.ArtificialType, null);
				}
			}

			builder.CloseElement();

			// Artificial rows have no definition, so they never get a separator from this check.
			if (formField.FieldDefinition?.SeparatorAfter ?? false)
			{
				builder.AddMarkupContent(16, "<hr class=\"zp-display-form-field-divider\">");
			}
		}

		// Shows the type name, the element ID and, only for pages, the page name.
		if (showDebuggingInfos)
		{
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "zp-display-form-field");
			builder.OpenElement(19, "span");
			builder.AddAttribute(20, "class", "text-muted");
			builder.AddAttribute(21, "style", "font-size: x-small");
			builder.AddAttribute(22, "title", "Debugging-Infos");
			builder.AddContent(23, ProducerStringHelper.GetEnumDisplayName(DisplaySettingType));
			builder.AddContent(24, "-ID: ");
			builder.AddContent(25, checkGetElement()?.ID);
			builder.AddMarkupContent(26, "\r\n\t\t\t\t");
			builder.AddContent(27, (checkGetElement() as WebPage)?.Name);
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	/// <summary>
	/// Zeigt das passende Steuerelement für ein Feld aus den FieldDefinitions an.
	/// </summary>
	private void buildFieldEditor(RenderTreeBuilder builder, DisplaySettingsOneFormField formField, string contextId, int tabIndex)
	{
		// flexCssClass puts label and editor on one line using Bootstrap flex classes;
		// plainCssClass omits that flex layout for the padding, alignment and list editors.
		const string flexCssClass = "zp-display-form-field d-flex justify-content-between align-items-center gap-2";
		const string plainCssClass = "zp-display-form-field";

		var definition = formField.FieldDefinition;

		// Each case casts the definition to its concrete type, and a definition of another runtime
		// type throws InvalidCastException. Only the background image, image and four-side padding
		// editors get the element through passElement. The checkbox is rendered without a separate
		// label.
		switch (formField.Type)
		{
			case StyleFieldType.CssBackgroundImageSelectSimple:
			{
				addEditor<DisplayEditorCssBackgroundImageSelectSimple, CssBackgroundImageSelectSimpleModel>(builder, flexCssClass, true, (WebStyleFieldDefinitionCssBackgroundImageSelectSimple?)definition, formField, contextId, tabIndex, true,
					v => v.CssBackgroundImageSimpleValue, (v, value) => v.CssBackgroundImageSimpleValue = value);
				break;
			}
			case StyleFieldType.CssGradientSelect:
			{
				addEditor<DisplayEditorCssGradientSelect, CssGradientModel>(builder, flexCssClass, true, (WebStyleFieldDefinitionCssGradientSelect?)definition, formField, contextId, tabIndex, false,
					v => v.CssGradientValue, (v, value) => v.CssGradientValue = value);
				break;
			}
			case StyleFieldType.ImageSelect:
			{
				addEditor<DisplayEditorImageSelect, string>(builder, flexCssClass, true, (WebStyleFieldDefinitionImageSelect?)definition, formField, contextId, tabIndex, true,
					v => v.StringValue, (v, value) => v.StringValue = value);
				break;
			}
			case StyleFieldType.ColorSelect:
			{
				addEditor<DisplayEditorColorSelect, string>(builder, flexCssClass, true, (WebStyleFieldDefinitionColorSelect?)definition, formField, contextId, tabIndex, false,
					v => v.StringValue, (v, value) => v.StringValue = value);
				break;
			}
			case StyleFieldType.Padding2Tb:
			{
				addEditor<DisplayEditorPadding2Tb, Padding2TbSelectModel>(builder, plainCssClass, true, (WebStyleFieldDefinitionPadding2Tb?)definition, formField, contextId, tabIndex, false,
					v => v.Padding2TbValue, (v, value) => v.Padding2TbValue = value);
				break;
			}
			case StyleFieldType.Padding4:
			{
				addEditor<DisplayEditorPadding4, Padding4SelectModel>(builder, plainCssClass, true, (WebStyleFieldDefinitionPadding4?)definition, formField, contextId, tabIndex, true,
					v => v.Padding4Value, (v, value) => v.Padding4Value = value);
				break;
			}
			case StyleFieldType.TextBoxSingleLine:
			{
				addEditor<DisplayEditorTextBoxSingleLine, string>(builder, flexCssClass, true, (WebStyleFieldDefinitionTextBoxSingleLine?)definition, formField, contextId, tabIndex, false,
					v => v.StringValue, (v, value) => v.StringValue = value);
				break;
			}
			case StyleFieldType.DropDownList:
			{
				// A drop-down bound to "justifycontent", in any casing, gets its dedicated editor;
				// all other drop-downs use the generic list.
				if (formField.BindingKey.EqualsNoCase("justifycontent"))
				{
					addEditor<DisplayEditorListJustifyContent, string>(builder, plainCssClass, true, (WebStyleFieldDefinitionDropDownList?)definition, formField, contextId, tabIndex, false,
						v => v.StringValue, (v, value) => v.StringValue = value);
				}
				else
				{
					addEditor<DisplayEditorList, string>(builder, plainCssClass, true, (WebStyleFieldDefinitionDropDownList?)definition, formField, contextId, tabIndex, false,
						v => v.StringValue, (v, value) => v.StringValue = value);
				}

				break;
			}
			case StyleFieldType.FontSize:
			{
				addEditor<DisplayEditorFontSize, string>(builder, flexCssClass, true, (WebStyleFieldDefinitionFontSize?)definition, formField, contextId, tabIndex, false,
					v => v.StringValue, (v, value) => v.StringValue = value);
				break;
			}
			case StyleFieldType.FlexboxAlign:
			{
				addEditor<DisplayEditorFlexboxAlign, FlexboxAlignSelectModel>(builder, plainCssClass, true, (WebStyleFieldDefinitionFlexboxAlign?)definition, formField, contextId, tabIndex, false,
					v => v.FlexboxAlignValue, (v, value) => v.FlexboxAlignValue = value);
				break;
			}
			case StyleFieldType.CheckBox:
			{
				addEditor<DisplayEditorCheckBox, bool>(builder, flexCssClass, false, (WebStyleFieldDefinitionCheckBox?)definition, formField, contextId, tabIndex, false,
					v => v.BoolValue, (v, value) => v.BoolValue = value);
				break;
			}
			default:
			{
				// Für diesen Feldtyp gibt es noch kein eigenes Steuerelement, daher Textfeld mit Warnhinweis.
				builder.OpenElement(30, "div");
				builder.AddAttribute(31, "class", flexCssClass);
				builder.OpenElement(32, "label");
				builder.AddContent(33, formField.FieldDefinition?.Label);
				builder.AddMarkupContent(34, "\r\n\t\t\t\t\t\t\t");
				builder.OpenElement(35, "i");
				builder.AddAttribute(36, "style", "cursor:help;");
				builder.AddAttribute(37, "class", "ms-1 bi bi-exclamation-diamond text-warning");
				// The tooltip names the field type by title and JSON name, so the type lacking an
				// editor can be identified.
				builder.AddAttribute(38, "title", "Feld vom Typ „" + formField.TypeTitle + "“ („" + formField.TypeJsonName + "“) besitzt (noch) keine Steuerelement-Implementation");
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(39, "\r\n\t\t\t\t\t\t");
				// The fallback edits the value as plain text through StringValue.
				addPlainTextBox(builder, formField, contextId, tabIndex);
				builder.CloseElement();
				break;
			}
		}
	}

	/// <summary>
	/// Zeigt ein Steuerelement samt Beschriftung an und bindet es an den Formularwert des Feldes.
	/// </summary>
	private void addEditor<TEditor, TValue>(
		RenderTreeBuilder builder,
		string cssClass,
		bool withLabel,
		WebStyleFieldDefinitionBase? definition,
		DisplaySettingsOneFormField formField,
		string contextId,
		int tabIndex,
		bool passElement,
		Func<DisplaySettingsBoundValue, TValue> getValue,
		Action<DisplaySettingsBoundValue, TValue> setValue)
		where TEditor : IComponent
	{
		// Value is read from formValues at render time. ValueChanged looks the entry up again when
		// it fires, so after fill has replaced the bound values, the edit reaches the new
		// instance.
		builder.OpenElement(40, "div");
		builder.AddAttribute(41, "class", cssClass);

		if (withLabel)
		{
			builder.OpenElement(42, "label");
			builder.AddContent(43, formField.FieldDefinition?.Label);
			builder.CloseElement();
			builder.AddMarkupContent(44, "\r\n\t\t\t\t\t\t");
		}

		builder.OpenComponent<TEditor>(45);
		builder.AddComponentParameter(46, "Definition", definition);
		builder.AddComponentParameter(47, "ContextId", contextId);
		builder.AddComponentParameter(48, "FieldName", formField.BindingKey);

		if (passElement)
		{
			// This is _currentElement as cached at render time, which may be null when the lookup
			// failed.
			builder.AddComponentParameter(49, "Element", _currentElement);
		}

		builder.AddComponentParameter(50, "TabIndex", tabIndex);
		builder.AddComponentParameter(51, "Value", getValue(formValues[formField.BindingKey]));
		builder.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<TValue>(this, value => setValue(formValues[formField.BindingKey], value)));
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Zeigt ein künstliches Feld (z. B. CSS-Klasse) als einfaches Textfeld an.
	/// </summary>
	private void buildArtificialTextBox(RenderTreeBuilder builder, string labelMarkup, DisplaySettingsOneFormField formField, string contextId, int tabIndex)
	{
		builder.OpenElement(60, "div");
		builder.AddAttribute(61, "class", "zp-display-form-field d-flex justify-content-between align-items-center gap-2");
		// labelMarkup is inserted as raw markup, so callers pass ready HTML.
		builder.AddMarkupContent(62, labelMarkup);
		addPlainTextBox(builder, formField, contextId, tabIndex);
		builder.CloseElement();
	}

	private void addPlainTextBox(RenderTreeBuilder builder, DisplaySettingsOneFormField formField, string contextId, int tabIndex)
	{
		builder.OpenComponent<DisplayEditorTextBoxSingleLine>(70);
		// No definition is passed; the text box is bound directly to StringValue of the row's
		// entry.
		builder.AddComponentParameter(71, "Definition", (WebStyleFieldDefinitionTextBoxSingleLine?)null);
		builder.AddComponentParameter(72, "ContextId", contextId);
		builder.AddComponentParameter(73, "FieldName", formField.BindingKey);
		builder.AddComponentParameter(74, "TabIndex", tabIndex);
		builder.AddComponentParameter(75, "Value", formValues[formField.BindingKey].StringValue);
		builder.AddComponentParameter(76, "ValueChanged", EventCallback.Factory.Create<string>(this, value => formValues[formField.BindingKey].StringValue = value));
		builder.CloseComponent();
	}

    [Inject]
	private MainFormContext Context { get; set; } = null!;
}
