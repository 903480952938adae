/*
 * Renders a single-line text editor with a clear button for a text-box style field definition. The
 * displayed value is the locally held _value, or the first default from Definition when _value is
 * null; that default is recomputed on every parameter set. The inner ZpInputText is bound through
 * CurrentValue, which stores edits and raises ValueChanged only on an actual change. The clear
 * button sets the value to null, so the default shows again.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorTextBoxSingleLine : MainComponentChildPanelsBase
{
	#region Parameters

	/// <summary>
	/// Collects every attribute not matched by a parameter. Only "class" is read, and it is
	/// appended to CssClass.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	/// <summary>
	/// The input uses TabIndex, and the clear button uses TabIndex + 1.
	/// </summary>
	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public string? Value { 
		// Example: _value is null and the default is "12px", so the getter returns "12px". After a
		// user edit to "14px", it returns "14px".
		get => _value ?? _defaultValue; 
		set
		{
			// A parent's assignment only stores the value; ValueChanged is raised by own edits.
			_value = value;
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	/// <summary>
	/// The comparison is against _value, not Value. If _value is null and the default is "a",
	/// typing "a" still stores "a" and raises ValueChanged("a").
	/// </summary>
	private string? CurrentValue
	{
		get => Value;
		set
		{
			// Only a real change raises ValueChanged; setting the same string twice stays silent.
			if (!EqualityComparer<string?>.Default.Equals(_value, value))
			{
				_value = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}


	[Parameter]
	public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionTextBoxSingleLine? Definition { get; set; }

	/// <summary>
	/// Example: class "x" gives "form-control form-control-sm w-100 x". Without a class attribute,
	/// Trim removes the trailing space.
	/// </summary>
	private string CssClass => $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	#endregion

	#region Lifecycle

	protected override Task OnParametersSetAsync()
	{
		// Takes the first default's token value and converts it to a string. A missing Definition,
		// Defaults list, first entry or value gives a null default.
		var defaultValue = Definition?.Defaults?.FirstOrDefault()?.Value?.Value<object>();
		_defaultValue = defaultValue?.ToString();

		return base.OnParametersSetAsync();
	}

	#endregion

	#region Events

	/// <summary>
	/// Raises ValueChanged(null) only if a value was stored. Afterwards the display falls back to
	/// the default.
	/// </summary>
	private void Reset()
	{
		CurrentValue = null;
	}

	#endregion

	#region Rendering

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex justify-content-end align-items-center flex-grow-1");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1");
		builder.OpenComponent<ZpInputText>(4);
		builder.AddComponentParameter(5, "tabindex", TabIndex);
		builder.AddComponentParameter(6, "class", CssClass);
		builder.AddComponentParameter(7, "placeholder", Definition?.PlaceholderText);
		builder.AddComponentParameter(8, "Value", CurrentValue);
		// Edits go through the CurrentValue setter, which raises ValueChanged on a real change.
		builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<string?>(this, value => CurrentValue = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<string?>>)(() => CurrentValue));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "tabindex", TabIndex + 1);
		builder.AddAttribute(15, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(16, "title", "Löschen");
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(18, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	#endregion

	#region Injections

	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; } = null!;

	#endregion

	#region Fields

	/// <summary>
	/// Refreshed on each parameter set; Value returns it whenever _value is null.
	/// </summary>
	private string? _defaultValue = null;
	private string? _value = null;

	#endregion
}
