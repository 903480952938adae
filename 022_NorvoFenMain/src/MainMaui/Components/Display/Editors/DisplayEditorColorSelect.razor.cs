/*
 * Shows a clickable color swatch and a clear button for a string color value held in HTML form.
 * Clicking the swatch queues a color dialog on the host's idle queue. Confirming the dialog with a
 * color converts it back to HTML form and assigns it to Value, which raises ValueChanged and
 * triggers a re-render. The clear button sets the value to null by the same path.
 * OnParametersSetAsync keeps the string form of the definition's first default.
 */
using System.Drawing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using EldaFen;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using ComponentBase = Microsoft.AspNetCore.Components.ComponentBase;


namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed class DisplayEditorColorSelect : MainComponentChildPanelsBase
{
	#region Parameters
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes { get; set; } = null!;

	[Parameter]
	public string ContextId { get; set; } = null!;

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; } = null!;

	[Parameter]
	public WebStyleFieldDefinitionColorSelect Definition { get; set; } = null!;

	/// <summary>
	/// Backing field for Value; the setter compares against it so that ValueChanged fires only on a
	/// real change.
	/// </summary>
	private string? gdo;
	[Parameter]
	public string? Value
	{
		get => gdo;
		set
		{
			if (!Equals(gdo, value))
			{
				gdo = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	private string? CurrentValue
	{
		get => Value;
		set => Value = value;
	}
	#endregion

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private string? CssClass => $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	private string ValueAsText
	{
		// Whitespace or null becomes the entity for a non-breaking space. It renders as that
		// character because the content is added as a MarkupString rather than as text.
		get => string.IsNullOrWhiteSpace(Value) ? "&nbsp;" : Value;
	}

	private string? ValueAsStyle
	{
		// e.g. "#ff0000" gives "background-color: #ff0000 !important;", and the render appends "
		// cursor:pointer". With no value the style is just " cursor:pointer", because
		// concatenating null adds nothing.
		get => string.IsNullOrWhiteSpace(Value) ? null : "background-color: " + Value + " !important;";
	}

	private void SelectColor()
	{
		// The dialog runs from the idle queue instead of directly in the click handler; the key
		// built from the class and method names identifies the queued item.
		MainHost.Instance.IdleQueueProcessor.Add(nameof(DisplayEditorColorSelect) + "." + nameof(SelectColor), () =>
		{
			ColorConvertingHelper csh = ColorConvertingHelper.Instance;
			Color? value = csh.ConvertHtmlColorToColor(Value);
			var result = ColorSelectHelper.DoSelectColorWithDialog(Context.MainForm, value, null, null, true, null, _ => { });
			// Cancelling the dialog, or closing it without a selected color, leaves Value
			// untouched.
			if (result is { ClosedWithOK: true })
			{
				if (result.SelectedColor is not null)
				{
					Value = csh.ConvertColorToHtmlColor(result.SelectedColor.Value);
					// The update comes from the idle-queue callback, so the re-render is
					// dispatched through InvokeAsync onto the component's renderer.
					InvokeAsync(StateHasChanged);
				}
			}
		});
	}
	private string? _defaultValue;

	protected override Task OnParametersSetAsync()
	{
		// Yields null when Definition is missing or Defaults is empty.
		var defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>();
		_defaultValue = defaultValue?.ToString();
		return base.OnParametersSetAsync();
	}

	private void Reset()
	{
		// Goes through the Value setter, so the parent gets ValueChanged(null) only if a color was
		// set.
		CurrentValue = null;
		InvokeAsync(StateHasChanged);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex justify-content-end align-items-center flex-grow-1");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1");
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "tabindex", TabIndex);
		builder.AddAttribute(6, "class", "form-control form-control-sm");
		builder.AddAttribute(7, "style", ValueAsStyle + " cursor:pointer");
		builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectColor));
		builder.AddContent(9, (MarkupString)ValueAsText);
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(10, "\n\t");
		builder.OpenElement(11, "div");
		builder.OpenElement(12, "button");
		// The clear button follows the swatch in tab order, e.g. a swatch with TabIndex 5 gives
		// the button 6.
		builder.AddAttribute(13, "tabindex", TabIndex + 1);
		builder.AddAttribute(14, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(15, "title", "Löschen");
		builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(17, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}
}
