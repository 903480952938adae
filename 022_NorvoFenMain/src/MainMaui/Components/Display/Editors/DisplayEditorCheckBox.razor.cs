/*
 * Renders a switch-styled checkbox for a style field. Its boolean value falls back to the field
 * definition's first default, and then to false. OnParametersSetAsync refreshes that default on
 * each parameter pass. BuildRenderTree binds an InputCheckbox to the private CurrentValue wrapper,
 * so each user toggle goes through the Value setter, which stores a changed choice and raises
 * ValueChanged to the parent.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using ComponentBase = Microsoft.AspNetCore.Components.ComponentBase;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;


namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed class DisplayEditorCheckBox : MainComponentChildPanelsBase
{
	/// <summary>
	/// Generated once per instance in OnInitializedAsync; the label's for attribute and the input's
	/// id share it, which ties the label text to the switch.
	/// </summary>
	private string uniqueId = null!;

	#region Parameters

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes { get; set; } = null!;

	[Parameter]
	public string ContextId { get; set; } = null!;
	[Parameter]
	public bool Value
	{
		// Resolution order is stored value, then definition default, then false; e.g. with nothing
		// stored and a default of true, the getter returns true.
		get => currentValue ?? _defaultValue ?? false;
		set
		{
			// Compares against the stored field, not the getter, so a first assignment equal to
			// the default is still stored and reported: currentValue null, default true, Value =
			// true sets currentValue to true and fires ValueChanged(true).
			if (!Nullable.Equals(currentValue, value))
			{
				currentValue = value;
				// The returned task is not awaited, so the setter finishes before the parent has
				// handled the change.
				ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }

	private bool CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; } = null!;

	[Parameter]
	public WebStyleFieldDefinitionCheckBox Definition { get; set; } = null!;

	#endregion

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	#region Lifecycle
	protected override Task OnParametersSetAsync()
	{
		// The null-conditional chain yields null when Definition is missing or Defaults is empty,
		// which leaves the Value getter falling back to false.
		var defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>();
		_defaultValue = ConvertHelper.ToBooleanNullable(defaultValue);
		return base.OnParametersSetAsync();
	}
	#endregion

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
		// These names are not InputCheckbox parameters, so its unmatched-attribute capture
		// collects them and puts them on the rendered input element.
		builder.AddComponentParameter(6, "tabindex", TabIndex);
		builder.AddComponentParameter(7, "class", "form-check-input");
		builder.AddComponentParameter(8, "type", "checkbox");
		builder.AddComponentParameter(9, "role", "switch");
		builder.AddComponentParameter(10, "id", uniqueId);
		builder.AddComponentParameter(11, "Value", CurrentValue);
		// A toggle writes through CurrentValue into the Value setter, which is where the parent's
		// ValueChanged is raised.
		builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool newValue) => { CurrentValue = newValue; }));
		// InputBase-derived components require a ValueExpression; it points at the same
		// CurrentValue wrapper.
		builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<bool>>)(() => CurrentValue));
		builder.CloseComponent();
		builder.AddMarkupContent(14, "\n\t    ");
		builder.AddContent(15, Definition?.Label);
		builder.CloseElement();
		builder.CloseElement();
	}

	private bool? currentValue;
	private bool? _defaultValue;
}
