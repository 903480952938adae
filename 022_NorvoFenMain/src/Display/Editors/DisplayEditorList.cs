/*
 * Renders a drop-down editor for a style field whose options and default come from a drop-down
 * field definition, with a button beside it that clears the choice. The chosen value lives in mru.
 * Value reads it, or the definition's first default when nothing is chosen, and each real change
 * is reported through ValueChanged. The ZpSelect child is bound to CurrentValue, so a selection
 * there goes through the same setter as the clear button.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorList : MainComponentChildPanelsBase
{
	/// <summary>
	/// A shared empty list is returned when there is no definition or it has no values, so the
	/// select never receives null options.
	/// </summary>
	private static readonly IReadOnlyList<ZpSelectOption> EmptyOptions = [];

	private string? _defaultValue;
	private string? mru;

	[Inject]
	private MainFormContext Context { get; set; }

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; }

	[Parameter]
	public string? Value
	{
		// Clearing sets mru to null, so the default shows again. For example, with a default of
		// "left", Reset sends ValueChanged(null) and the getter then returns "left".
		get => mru ?? _defaultValue ?? null;
		set
		{
			// Setting the current value again raises no ValueChanged.
			if (!EqualityComparer<string>.Default.Equals(mru, value))
			{
				mru = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	private string? CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	[Parameter]
	public WebStyleFieldDefinitionDropDownList? Definition { get; set; }

	/// <summary>
	/// Each definition value is a tuple whose two items are passed to ZpSelectOption in reversed
	/// order. A new array is built on every access, which means once per render.
	/// </summary>
	private IReadOnlyList<ZpSelectOption> SelectOptions =>
		Definition?.Values?.Select(option => new ZpSelectOption(option.Item2, option.Item1)).ToArray()
		?? EmptyOptions;

	private string CssClass =>
		$"form-select form-select-sm form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	protected override Task OnParametersSetAsync()
	{
		// Recomputed on each parameter update from the first default entry only. A missing
		// definition or default leaves _defaultValue null.
		var defaultStyle = this.Definition?.Defaults.FirstOrDefault();
		object defaultValueRaw = defaultStyle?.Value?.Value<object>();
		_defaultValue = defaultValueRaw?.ToString();

		return base.OnParametersSetAsync();
	}

	private void Reset() => CurrentValue = null;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center flex-grow-1");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1");
		builder.OpenComponent<ZpSelect>(4);
		builder.AddComponentParameter(5, "TabIndex", TabIndex);
		builder.AddComponentParameter(6, "SelectClass", CssClass);
		builder.AddComponentParameter(7, "Options", (IEnumerable<ZpSelectOption>)SelectOptions);
		// The empty entry is offered only when the definition asks for it, and never when there is
		// no definition.
		builder.AddComponentParameter(8, "IncludeEmptyOption", Definition?.ShowEmptyListValue ?? false);
		builder.AddComponentParameter(9, "Value", CurrentValue);
		// Writing through CurrentValue makes selections from the child go through the Value setter
		// and its change check.
		builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { CurrentValue = value; }));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(11, "\r\n\t");

		builder.OpenElement(12, "div");
		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "type", "button");
		builder.AddAttribute(15, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(16, "title", "Löschen");
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(18, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}
}
