/*
 * Edits a single-line text style field whose default comes from the first entry of Definition's
 * defaults. A parent's Value only stores the text, while edits go through CurrentValue, which
 * raises ValueChanged. The getter shows the default until a value is stored.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed partial class DisplayEditorTextBoxSingleLine : MainComponentChildPanelsBase
{
	#region Calulated and must copy

	#region Parameter

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	#endregion

	#region Value, ValueChanged

	private string? _defaultValue;
	private string? _value;

	[Parameter]
	public string? Value
	{
		// An empty string counts as a value; only null falls back to the default.
		get => _value ?? _defaultValue;
		set
		{
			// A parent's assignment only stores the value; ValueChanged is raised by own edits.
			_value = value;
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	private string? CurrentValue
	{
		get => Value;
		set
		{
			// Only raises ValueChanged on a real change.
			if (!Equals(_value, value))
			{
				_value = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}
	#endregion

	#region TabIndex, FieldName, Definition

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public WebStyleFieldDefinitionTextBoxSingleLine? Definition { get; set; }

	#endregion

	#region MainFormContext

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	#endregion

	#endregion

	private string CssClass
		=> $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	protected override Task OnParametersSetAsync()
	{
		// Recomputed on every parameter pass; no definition, no default entry or a null token all
		// give null, leaving no default.
		_defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString();
		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// Clears the stored text so the default shows again; ValueChanged fires with null only if text
	/// was stored.
	/// </summary>
	private void Reset() => CurrentValue = null;
}
