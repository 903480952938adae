/*
 * Renders a switch-style checkbox that wraps an InputCheckbox inside a label and binds it to a
 * two-way bool Value parameter. The shown state is the last value set on the component; if none
 * has been set, it is the first default of the field definition, and false when that default is
 * missing. Toggling the inner checkbox goes through CurrentValue into the Value setter, which
 * stores the new value and raises ValueChanged only when it differs from what was stored. A
 * per-instance id ties the label's for attribute to the input.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageLayout.SectionBox.Impls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.UI.Base;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorCheckBox : MainComponentChildPanelsBase
{
	/// <summary>
	/// Created once in OnInitializedAsync, so the label's for attribute and the input's id stay
	/// matched across rerenders.
	/// </summary>
	private string? uniqueId;

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }


	[Parameter]
	public string? ContextId { get; set; }


	/// <summary>
	/// Stays null until Value is first assigned, which is how the getter knows to fall back to the
	/// definition default.
	/// </summary>
	private bool? currentValue;
	private bool? _defaultValue;

	[Parameter]
	public bool Value {
		get
		{
			// Example: never assigned and the definition default converts to true gives true; with
			// no definition, GetValueOrDefault gives false.
			if (currentValue is not null) return currentValue.Value;
			return _defaultValue.GetValueOrDefault();
		}
		set
		{
			// A nullable-to-bool comparison, so the first assignment counts as a change even when
			// it is false and currentValue is still null.
			if (currentValue != value)
			{
				currentValue = value;
				// Not awaited, so the setter returns before the parent's handler finishes.
				ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }

	/// <summary>
	/// Gives the ValueExpression lambda a member to point at while reads and writes still pass
	/// through Value.
	/// </summary>
	private bool CurrentValue { get => Value; set => Value = value; }



	[Parameter]
	public int TabIndex { get; set; } = 0;



	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public WebStyleFieldDefinitionCheckBox? Definition { get; set; }

	protected override Task OnParametersSetAsync()
	{
		// Only the first default entry is read, and its JSON value is taken as an untyped object
		// before conversion; this runs again on every parameter set, so a changed definition
		// updates the fallback.
		var defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object?>();
		_defaultValue = defaultValue.ToBooleanNullable();
		return base.OnParametersSetAsync();
	}



	protected override Task OnInitializedAsync()
	{
		uniqueId = $"checkbox-{Guid.NewGuid()}";
		return base.OnInitializedAsync();
	}


	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-check form-switch");

		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "form-check-label");
		builder.AddAttribute(4, "for", uniqueId);

		builder.OpenComponent<InputCheckbox>(5);
		builder.AddComponentParameter(6, "tabindex", TabIndex);
		builder.AddComponentParameter(7, "class", "form-check-input");
		builder.AddComponentParameter(8, "type", "checkbox");
		builder.AddComponentParameter(9, "role", "switch");
		builder.AddComponentParameter(10, "id", uniqueId);
		// InputCheckbox needs Value, ValueChanged and ValueExpression together; the expression
		// identifies the bound member to the framework.
		builder.AddComponentParameter(11, "Value", CurrentValue);
		builder.AddComponentParameter(12, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, isChecked => CurrentValue = isChecked));
		builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<bool>>)(() => CurrentValue));
		builder.CloseComponent();

		builder.AddMarkupContent(14, " ");
		// A null label renders no text, leaving only the space before it.
		builder.AddContent(15, Definition?.Label);

		builder.CloseElement();
		builder.CloseElement();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
