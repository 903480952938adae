/*
 * Edits a CSS size string, such as a font size, as two parts: a number input and a unit drop-down,
 * plus a clear button. Both parts are derived from Value on each read by splitting it with
 * Padding4SelectHelper.Split. Each edit rebuilds the whole string from the edited part and the
 * other current part, then assigns it to Value, which raises ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontSizeSelect;

/// <summary>
/// Schriftgrößenauswahl
/// </summary>
public sealed class FontSizeSelectComponent : RalvenorComponentBase
{
	/// <summary>
	/// ValueChanged is raised only on a real change; Reset assigns null through this setter, so the
	/// parent receives null.
	/// </summary>
	[Parameter]
	public string Value { get => maj; set { if (!EqualityComparer<string>.Default.Equals(maj, value)) { maj = value; ValueChanged.InvokeAsync(maj); } } }
	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	private string CurrentValueNumeric
	{
		get
		{
			// If Split returns null, the number is empty and the unit is an empty string.
			var (value, _) = Padding4SelectHelper.Split(Value) ?? new(default, string.Empty);
			// Invariant culture keeps a dot as the decimal separator whatever the UI culture is.
			var value2 = value?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
			return value2;
		}
		set
		{
			// The current unit is kept: with number 12 and unit px, typing 14 sets Value to
			// "14px".
			Value = value + CurrentValueUnit;
		}
	}

	private string CurrentValueUnit
	{
		get
		{
			var (_, value) = Padding4SelectHelper.Split(Value) ?? new(default, string.Empty);
			return value;
		}
		set
		{
			// The current number is kept: changing the unit from px to em turns "12px" into
			// "12em", and with no number the result is just the unit.
			Value = CurrentValueNumeric + value;
		}
	}

	private string? maj;

	private void Reset()
	{
		Value = null;
	}

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center flex-grow-1 gap-1");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1");
		builder.OpenComponent<ZpInputText>(4);
		builder.AddComponentParameter(5, "class", "form-control");
		builder.AddComponentParameter(6, "type", "number");
		builder.AddComponentParameter(7, "step", "any");
		builder.AddComponentParameter(8, "Value", CurrentValueNumeric);
		builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentValueNumeric = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<string>>)(() => CurrentValueNumeric));
		builder.CloseComponent();
		builder.CloseElement();

		builder.AddMarkupContent(11, "\r\n\t");

		builder.OpenElement(12, "div");
		builder.OpenElement(13, "select");
		builder.AddAttribute(14, "class", "form-select form-selec form-control");
		builder.AddAttribute(15, "value", BindConverter.FormatValue(CurrentValueUnit));
		// Selecting a unit goes through CurrentValueUnit, so the number part is kept.
		builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, value => CurrentValueUnit = value, CurrentValueUnit));
		builder.SetUpdatesAttributeName("value");
		// Only units from CssUnitHelper.AllowedCssUnits are offered, so a unit in Value outside
		// that list has no matching option.
		foreach (var unit in CssUnitHelper.AllowedCssUnits)
		{
			builder.OpenElement(17, "option");
			builder.AddAttribute(18, "value", unit);
			builder.AddContent(19, unit);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(20, "\r\n\t");

		builder.OpenElement(21, "div");
		builder.OpenElement(22, "button");
		builder.AddAttribute(23, "type", "button");
		builder.AddAttribute(24, "class", "btn btn-sm btn-outline-secondary shadow-none");
		builder.AddAttribute(25, "title", "Löschen");
		// Reset clears the whole string, both number and unit.
		builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(27, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}
}
