/*
 * Builds and drives the display-settings form for one page, container, paragraph or column, picked
 * by Id and DisplaySettingType. OnParametersSetAsync resets the cached state when Id, type or
 * project folder changes, then calls fill and ensureControls. ensureControls resolves the element,
 * finds its page template area and style, and turns the style's field definitions into form fields
 * and bound values. Each bound value calls valueChangedHandler. That handler queues idle work
 * which writes the values into the element, stores it, marks its page dirty and posts an
 * "updatePageCss" message to the inner iframe.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Display.Editors;
using NorvoFen.Main.MainMaui.Components.Display.Types;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;

using ZetaShortPaths;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Display;

/// <summary>
/// Haupt-Darstellung:Definition-Kitsch
/// </summary>
public sealed partial class DisplaySettingsCoreContent : DisplaySettingsBaseComponent
{
	/// <summary>
	/// The `as` casts leave every slot null except the one that matches the element's runtime type,
	/// so the layout script sees exactly one selected item.
	/// </summary>
	private OnPageEditingLayoutScriptCommunicatonImplementation.GetLayoutValuesResult getRawValues(IArticleLike element)
	{
		var selection = new InlineEditingSelectionInformation
		{
			Page = element as WebPage,
			Container = element as WebContainer,
			Paragraph = element as WebParagraph,
			Column = element as WebParagraphColumn,
		};

		return OnPageEditingLayoutScriptCommunicatonImplementation.CoreGetLayoutValuesResult(selection);
	}

	[Parameter]
	public int Id { get; set; }

	[Parameter]
	public DisplaySettingType DisplaySettingType { get; set; }

	[Parameter]
	public string[] AllowedSettingKeys { get; set; } = [];

	[Parameter]
	public string[] ForbiddenSettingKeys { get; set; } = [];

	/// <summary>
	/// For example, Id 12 with type Paragraph gives "12_Paragraph".
	/// </summary>
	private string uniqueContextIdBasic => $"{Id}_{DisplaySettingType}";
	/// <summary>
	/// Reads the persisted flag again on every access, so changing the stored value takes effect at
	/// the next render.
	/// </summary>
	private bool showDebuggingInfos => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("blazor.displaySettings.debugging"));

	/// <summary>
	/// The order of this list is the order of the form; values for it live in formValues, keyed by
	/// field name.
	/// </summary>
	private readonly List<DisplaySettingsOneFormField> formFields = [];
	private readonly DisplaySettingsHighLevelFormValuesHolder formValues = [];

	/// <summary>
	/// These three values together decide whether OnParametersSetAsync rebuilds the form.
	/// </summary>
	private string? _previousProjectFolderPath = null!;
	private int? _previousId;
	private DisplaySettingType? _previousDisplaySettingType;
	/// <summary>
	/// Set while fill replaces bound values, so that building them does not trigger a store.
	/// </summary>
	private bool _ignoreValueChanged;
	private bool _didCreateControls;
	/// <summary>
	/// Cached by checkGetElement and cleared on every rebuild.
	/// </summary>
	private IArticleLike? _currentElement;

	/// <summary>
	/// Stays 0 until the first render after a rebuild; valueChangedHandler drops changes while it
	/// is 0.
	/// </summary>
	private int _renderCount;

	protected override async Task OnParametersSetAsync()
	{
		LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
			$"wird aufgerufen.");

		await base.OnParametersSetAsync().ConfigureAwait(true);

		// The project folder is part of the comparison, so opening another project rebuilds the
		// form even when Id and type are the same.
		string? projectFolderPath = MainHost.Instance.Project.BaseFolderPath?.FullName;

		bool didChangedConfiguration = false;

		// On the first call _previousId is null, so the comparison fails and the form is always
		// built.
		if (_previousId == Id &&
			_previousDisplaySettingType == DisplaySettingType &&
			_previousProjectFolderPath == projectFolderPath)
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
				$"wird NICHT neu aufgebaut, weil sich ID und/oder Typ NICHT geändert haben.");
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
				$"wird neu aufgebaut, weil sich ID und/oder Typ geändert haben.");

			// Clearing these makes ensureControls run again and checkGetElement look up the
			// element anew.
			_didCreateControls = false;
			_currentElement = null;
			_renderCount = 0;
			formFields.Clear();

			_previousProjectFolderPath = projectFolderPath;
			_previousId = Id;
			_previousDisplaySettingType = DisplaySettingType;

			didChangedConfiguration = true;
		}

		// On a rebuild formFields is empty at this point, so fill only creates the CssClass and
		// InlineCss values; ensureControls then adds values for the style fields.
		fill();

		ensureControls();

		if (didChangedConfiguration)
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
				$"wird aufgerufen, weil sich ID und/oder Typ geändert haben. StateHasChanged wird aufgerufen.");

			// An explicit re-render is requested only after a rebuild.
			await InvokeAsync(StateHasChanged).ConfigureAwait(true);
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[Darstellung] OnParametersSetAsync in Darstellung von {DisplaySettingType} #{Id} " +
				$"wird aufgerufen, weil sich ID und/oder Typ NICHT geändert haben. StateHasChanged wird NICHT aufgerufen.");
		}
	}

	protected override Task OnAfterRenderAsync(bool firstRender)
	{
		// Counts renders since the last rebuild, which unlocks valueChangedHandler.
		_renderCount++;

		LogAndTraceHelper.LogInfo($"[Darstellung] OnAfterRenderAsync in Darstellung von {DisplaySettingType} #{Id} " +
			$"wird aufgerufen, Render-Count ist {_renderCount}.");

		return base.OnAfterRenderAsync(firstRender);
	}

	private void ensureControls()
	{
		// Runs once per configuration; only a reset in OnParametersSetAsync clears this guard.
		if (_didCreateControls)
		{
			return;
		}

		// Set before the early returns, so a missing element or template leaves an empty form
		// without retrying on each parameter update.
		_didCreateControls = true;

		formFields.Clear();

		var element = checkGetElement();
		if (element == null)
		{
			return;
		}

		var project = MainHost.Instance.Project;

		int pageId = element.PageID;
		var page = project.PageManager.GetPageByID(pageId);
		var pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(page);
		if (pageTemplateInfo == null)
		{
			return;
		}

		// The area is matched case-insensitively by name. If no area matches, the container,
		// paragraph and column styles resolve to null and no style fields are shown.
		var tai = pageTemplateInfo.AreaInfos?.FirstOrDefault(a => a.Name.EqualsNoCase(element.AreaName));
		var style = getStyle(page, tai);

		// A null style gives an empty list, so only artificial fields can appear.
		var fieldDefinitions = (style?.FieldDefinitions
			?? [])
			.Where(f => wantIncludeField(f.Name))
			.ToArray();

		foreach (var fieldDefinition in fieldDefinitions)
		{
			formFields.Add(new DisplaySettingsOneFormField
			{
				FieldDefinition = fieldDefinition
			});

			string bindingKey = fieldDefinition.Name ?? string.Empty;
			// A value already created by fill is kept, not replaced.
			if (!formValues.ContainsKey(bindingKey))
			{
				// Only the first default entry is used. With no defaults the value starts as null.
				var defaultJsonToken
					= fieldDefinition.Defaults
					.FirstOrDefault()?.Value;

				object? defaultValue
					= defaultJsonToken?.Value<object?>();

				formValues.Add(bindingKey, new DisplaySettingsBoundValue(
					bindingKey, checkGetElement(), isSynthetic(fieldDefinition), valueChangedHandler, defaultValue));
			}
		}

		// For paragraphs, the begin-new-container checkbox is placed before all style fields.
		if (DisplaySettingType == DisplaySettingType.Paragraph)
		{
			formFields.Insert(0, new DisplaySettingsOneFormField
			{
				ArtificialType = DisplaySettingsArtificialFieldType.BeginNewContainer
			});
		}

		// CssClass and InlineCss are appended after the style fields, subject to the same
		// allow/forbid filter.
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

	private bool isSynthetic(WebStyleFieldDefinitionBase field)
	{
		// Only these four field types are flagged synthetic, and the flag is passed into each
		// bound value.
		bool result =
			field.FieldType == StyleFieldType.Padding2Tb ||
			field.FieldType == StyleFieldType.Padding4 ||

			field.FieldType == StyleFieldType.CssBackgroundImageSelectSimple ||
			field.FieldType == StyleFieldType.FlexboxAlign;

		return result;
	}

	private bool wantIncludeField(string fieldName)
	{
		// Null parameters are treated as empty arrays.
		AllowedSettingKeys ??= [];
		ForbiddenSettingKeys ??= [];

		// Forbidden wins over allowed. With Allowed ["CssClass"] and Forbidden ["cssclass"],
		// "CssClass" is excluded, because both checks ignore case.
		if (ForbiddenSettingKeys.Any(f => f.EqualsNoCase(fieldName)))
		{
			return false;
		}

		// An empty allow-list admits every field that is not forbidden.
		if (AllowedSettingKeys.None())
		{
			return true;
		}

		bool flag = AllowedSettingKeys.Any(f => f.EqualsNoCase(fieldName));
		return flag;
	}

	private void fill()
	{
		LogAndTraceHelper.LogInfo($"[Darstellung] Fülle Darstellungswerte in Darstellung von {DisplaySettingType} #{Id}.");

		// The previous flag is restored in finally rather than reset to false, so a call made
		// while suppression is already on keeps it on.
		bool ignoreValueChanged = _ignoreValueChanged;
		_ignoreValueChanged = true;

		try
		{
			// Every bound value is recreated from the current formFields, which discards the
			// previous value objects.
			formValues.Clear();

			foreach (var field in formFields)
			{
				if (field.FieldDefinition?.Name != null && field.FieldDefinition != null)
				{
					var defaultJsonToken
						= field.FieldDefinition.Defaults
						.FirstOrDefault()?.Value;

					object? defaultValue
						= defaultJsonToken?.Value<object?>();

					// The indexer overwrites any existing entry for the same name instead of
					// throwing.
					formValues[field.FieldDefinition.Name] = new DisplaySettingsBoundValue(
						field.FieldDefinition.Name, checkGetElement(), isSynthetic(field.FieldDefinition), valueChangedHandler, defaultValue);
				}
			}

			if (wantIncludeField("CssClass"))
			{
				formValues["CssClass"] = new DisplaySettingsBoundValue("CssClass", checkGetElement(), false, valueChangedHandler, null);
			}

			if (wantIncludeField("InlineCss"))
			{
				formValues["InlineCss"] = new DisplaySettingsBoundValue("InlineCss", checkGetElement(), false, valueChangedHandler, null);
			}
		}
		finally
		{
			_ignoreValueChanged = ignoreValueChanged;
		}
	}

	private void valueChangedHandler(bool? isTemp)
	{
		// This drops changes raised while fill runs and changes raised before the first render
		// after a rebuild.
		if (_ignoreValueChanged || _renderCount <= 0)
		{
			LogAndTraceHelper.LogInfo($"Ignoriere valueChangedHandler in 'Darstellung'-Einstellungen. Render count is {_renderCount}.");
			return;
		}

		var element = checkGetElement();
		if (element == null)
		{
			return;
		}

		// The work is queued, not done inline. The form values, the type and the element are the
		// ones captured when the change happened.
		var values = formValues.ToDictionary();
		// The type is captured as well, so the CSS scope matches the moment of the change.
		var displaySettingType = DisplaySettingType;
		MainHost.Instance.IdleQueueProcessor.Add("Darstellung geändert.", () =>
				{
					// The element is stored only when this call reports that something changed.
					bool didStore = OnPageEditingLayoutScriptCommunicatonImplementation.PutLayoutValuesToLayoutItem(
						values, element, element.Values);

					if (didStore)
					{
						LogAndTraceHelper.LogInfo("Speichere Darstellungswerte. " +
							$"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " +
							$"auf Seite #{element.PageID} wurde ein Darstellungswert geändert.");

						((WebEntityBase)element).Store(StoreInformation.All);
						// Marks the element's page dirty with the same reason text that is logged.
						MainHost.Instance.Project
						.DependencyManager
						.SetPageDirty(
							MainHost.Instance.Project.PageManager.GetPageByID(element.PageID),
							StoreInformation.All,
							$"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " +
							$"auf Seite #{element.PageID} wurde ein Darstellungswert geändert.",
							WebDependencyManager.MenuCacheRelevance.Google);
					}
					else
					{
						LogAndTraceHelper.LogWarn("Speicher KEINE Darstellungswerte. " +
							$"valueChangedHandler in Darstellung von {DisplaySettingType} #{element.ID} " +
							$"auf Seite #{element.PageID} hat zurückgegeben, dass kein Speichern notwendig ist.");
					}

					// The CSS update is posted whether or not anything was stored. If the
					// application context or MainForm is null, nothing is posted.
					var mainApplicationContext = MainHost.Instance.ApplicationContext;
					var task =
						mainApplicationContext
						?.MainForm
						?.PostMessageToInnerIFrame(
							"updatePageCss",
							new
							{
								cssChangeScope = displaySettingType switch
								{
									DisplaySettingType.Page => "page",
									DisplaySettingType.Container => "container",
									DisplaySettingType.Paragraph => "paragraph",
									DisplaySettingType.Column => "column",
									_ => "global"
								},

								id = element.ID,

								isTemp = isTemp,
								values = values,
								valuesArray = getRawValues(element),
							},
							false);
				});
	}

	private IArticleLike? checkGetElement()
	{
		// Once an element is found, it is reused until OnParametersSetAsync clears it.
		if (_currentElement != null)
		{
			return _currentElement;
		}

		var project = MainHost.Instance.Project;
		// Nothing is cached while the project is not loaded, so a later call looks the element up
		// again.
		if (project.IsLoaded == false)
		{
			return null;
		}

		// A type outside the four known ones throws ArgumentOutOfRangeException.
		var element = (IArticleLike)
			(DisplaySettingType switch
			{
				DisplaySettingType.Page => project.PageManager.GetPageByID(Id),
				DisplaySettingType.Container => project.ContainerManager.GetContainerByID(Id),
				DisplaySettingType.Paragraph => project.ParagraphManager.GetParagraphByID(Id),
				DisplaySettingType.Column => project.ParagraphColumnManager.GetParagraphColumnByID(Id),
				_ => throw new ArgumentOutOfRangeException(nameof(DisplaySettingType), DisplaySettingType, null)
			});


		_currentElement = element;
		return _currentElement;
	}

	private IArticleStyleLike? getStyle(WebPage? page, PageTemplateAreaInfo? tai)
	{
		var project = MainHost.Instance.Project;
		if (project.IsLoaded == false)
		{
			return null;
		}

		// A page takes its style from the page itself. The other types take theirs from the
		// matching template area, and a null area gives a null style.
		var style = (IArticleStyleLike? )(DisplaySettingType switch
		{
			DisplaySettingType.Page => (page as IDynamicDialogPartProvider)?.ArticleStyle,
			DisplaySettingType.Container => tai?.ContainerStyle,
			DisplaySettingType.Paragraph => tai?.ParagraphStyle,
			DisplaySettingType.Column => tai?.ParagraphColumnStyle,
			_ => throw new ArgumentOutOfRangeException(nameof(DisplaySettingType), DisplaySettingType, null)
		});

		return style;
	}

	#region From razor file: Extra

	[Parameter]
	public EventCallback<bool> BeginNewContainerCheckBoxValueChanged { get; set; }

	/// <summary>
	/// Forwards the checkbox state unchanged to the parent's callback.
	/// </summary>
	private Task OnBeginNewContainerCheckBoxValueChanged(bool isChecked)
	{
		return BeginNewContainerCheckBoxValueChanged.InvokeAsync(isChecked);
	}

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	#endregion
}
