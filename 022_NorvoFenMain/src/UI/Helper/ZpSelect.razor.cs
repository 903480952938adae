/*
 * Renders a native select inside a wrapper div, followed by a decorative chevron span, as a
 * bindable string component. Value chooses the selected option, and each change event raises
 * ValueChanged with the picked option's value converted to string. Unmatched attributes are passed
 * on to the select, except class, which is merged into the select's own class list. An optional
 * empty option comes first, then Options in order; a null Options adds nothing more.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.UI.Helper;

public sealed class ZpSelect : ComponentBase
{
	[Parameter(CaptureUnmatchedValues = true)]
	public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }


	[Parameter]
	public string? Id { get; set; }


	[Parameter]
	public string? Name { get; set; }


	[Parameter]
	public string EmptyOptionText { get; set; } = string.Empty;


	[Parameter]
	public int TabIndex { get; set; }


	[Parameter]
	public string? Value { get; set; }


	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }


	[Parameter]
	public IEnumerable<ZpSelectOption>? Options { get; set; }


	[Parameter]
	public bool IncludeEmptyOption { get; set; }


	[Parameter]
	public bool Disabled { get; set; }


	[Parameter]
	public string? WrapperClass { get; set; }


	[Parameter]
	public string? SelectClass { get; set; }


	[Parameter]
	public string? AriaLabel { get; set; }


	private string? CurrentValue
	{
		get
		{
			// A null Value is sent to the browser as an empty string.
			return Value ?? string.Empty;
		}
	}

	private string CombinedWrapperClass
	{
		get
		{
			// Trim drops the trailing space when WrapperClass is null or empty, so the result is
			// just "zp-select".
			return ("zp-select " + WrapperClass).Trim();
		}
	}

	private string CombinedSelectClass
	{
		get
		{
			// Example: SelectClass "a" and a class attribute "b" give "a b". If both are null, the
			// single space trims to "".
			return (SelectClass + " " + GetAdditionalClass()).Trim();
		}
	}

	private IReadOnlyDictionary<string, object>? AdditionalAttributesWithoutClass
	{
		get
		{
			// The class entry is removed because the attributes spread at sequence 11 come after
			// the class at sequence 6 and would replace the merged value with the raw one.
			if (AdditionalAttributes != null)
			{
				return AdditionalAttributes.Where((KeyValuePair<string, object> pair) 
					=> !pair.Key.EqualsNoCase("class")).ToDictionary(pair => pair.Key, pair => pair.Value);
			}

			return null;
		}
	}

	private async Task HandleChange(ChangeEventArgs args)
	{
		// Only the callback is raised; nothing is stored here, so the parent must feed the new
		// Value back for the selection to persist.
		await ValueChanged.InvokeAsync(ConvertHelper.ToString(args.Value));
	}

	private string? GetAdditionalClass()
	{
		if (AdditionalAttributes == null)
		{
			return null;
		}

		if (!AdditionalAttributes.TryGetValue("class", out var value))
		{
			return null;
		}

		return ConvertHelper.ToString(value);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", CombinedWrapperClass);

		builder.OpenElement(2, "select");
		builder.AddAttribute(3, "id", Id);
		builder.AddAttribute(4, "name", Name);
		builder.AddAttribute(5, "tabindex", TabIndex);
		builder.AddAttribute(6, "class", CombinedSelectClass);
		builder.AddAttribute(7, "value", CurrentValue);
		builder.AddAttribute(8, "disabled", Disabled);
		builder.AddAttribute(9, "aria-label", AriaLabel);
		builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, HandleChange));
		builder.AddMultipleAttributes(11, AdditionalAttributesWithoutClass);

		if (IncludeEmptyOption)
		{
			builder.OpenElement(12, "option");
			builder.AddAttribute(13, "value");
			builder.AddContent(14, EmptyOptionText);
			builder.CloseElement();
		}

		foreach (var option in Options ?? Array.Empty<ZpSelectOption>())
		{
			builder.OpenElement(15, "option");
			builder.AddAttribute(16, "value", option.Value);
			builder.AddContent(17, option.Text);
			builder.CloseElement();
		}

		builder.CloseElement();

		// The chevron is placed after the select but inside the wrapper, so it can be positioned
		// against it.
		builder.AddMarkupContent(18, "<span class=\"zp-select-chevron\" aria-hidden=\"true\"><i class=\"bi bi-chevron-down\"></i></span>");
		builder.CloseElement();
	}
}

public sealed record ZpSelectOption(string Value, string Text);
