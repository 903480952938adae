/*
 * Renders a plain HTML textarea through Blazor's InputBase, so it gets the base class's value
 * handling and CssClass. The value is pushed back on every keystroke and again on change. Parsing
 * always succeeds, with null mapped to an empty string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.UI.Helper;

/// <summary>
/// Textarea ohne DevExpress-Komponente.
/// </summary>
public class ZpInputTextArea : InputBase<string>
{
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "textarea");
		builder.AddMultipleAttributes(1, AdditionalAttributes);
		builder.AddAttribute(2, "class", CssClass);
		builder.AddAttribute(3, "value", BindConverter.FormatValue(CurrentValue, culture: null));
		builder.AddAttribute<ChangeEventArgs>(4, "onchange",
			EventCallback.Factory.CreateBinder<string>(this, value => CurrentValueAsString = value, CurrentValueAsString ?? string.Empty));
		// Binding oninput as well updates the bound value while the user types, not only when the
		// change event fires.
		builder.AddAttribute<ChangeEventArgs>(5, "oninput",
			EventCallback.Factory.CreateBinder<string>(this, value => CurrentValueAsString = value, CurrentValueAsString ?? string.Empty));
		builder.CloseElement();
	}


	protected override bool TryParseValueFromString(string? value, out string result, [System.Diagnostics.CodeAnalysis.NotNullWhen(false)] out string? validationErrorMessage)
	{
		result = value ?? string.Empty;
		validationErrorMessage = null;
		return true;
	}
}
