/*
 * Shows a color value as a clickable swatch field that opens a modal color picker, plus an
 * optional clear button, and binds the value two-way through Value and ValueChanged. The swatch's
 * inline style paints the stored string as its background and picks light or dark text from the
 * color's relative luminance, first blending semi-transparent colors over white. SelectColor
 * passes the current color to the dialog and writes back either the chosen color as HTML text or
 * null when the dialog is confirmed with no color; Reset clears the value to null. Every write
 * goes through CurrentValue, which skips unchanged values and otherwise raises ValueChanged.
 */
using System.Drawing;
using Blazored.Modal;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.ApplicationWindow;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using EldaFen;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorColorSelect : MainComponentChildPanelsBase
{
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }


	[Parameter]
	public string? ContextId { get; set; }


	[Parameter]
	public int TabIndex { get; set; } = 0;


	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public WebStyleFieldDefinitionColorSelect? Definition { get; set; }

	[Parameter]
	public bool CanClear { get; set; } = true;

	/// <summary>
	/// A plain backing field, so a new value bound by the parent overwrites anything set locally.
	/// </summary>
	[Parameter]
	public string? Value { get => _value; set => _value = value; }
	private string? _value;

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	private string? CurrentValue
	{
		get => Value;
		set
		{
			// Ordinal equality; two nulls are equal, so clearing an already empty value raises
			// nothing.
			if
			(
				string.Equals(Value, value)
			)
			{
				return;
			}

			Value = value;
			// Not awaited, so callers continue before the parent's handler finishes.
			ValueChanged.InvokeAsync(value);
		}
	}

	private string? ValueAsText
	{
		get
		{
			// A whitespace-only value shows as empty text.
			if (!string.IsNullOrWhiteSpace(Value))
			{
				return Value;
			}

			return string.Empty;
		}
	}

	private string? ValueAsTooltip
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(Value))
			{
				return Value;
			}

			// A null title leaves the attribute off the rendered element.
			return null;
		}
	}

	private string? ValueAsStyle
	{
		get
		{
			// No inline style for an empty value, so the field keeps its normal look.
			if (string.IsNullOrWhiteSpace(Value))
			{
				return null;
			}

			// The raw string goes into the CSS as is; when it cannot be parsed, only the text
			// color is dropped.
			var backgroundCss = $"background-color: {Value} !important; cursor: pointer;";
			var textColor = GetContrastingTextColor(Value);
			if (!string.IsNullOrWhiteSpace(textColor))
			{
				return $"{backgroundCss} color: {textColor} !important;";
			}

			return backgroundCss;
		}
	}

	/// <summary>
	/// Light text for dark backgrounds; dark text otherwise.
	/// </summary>
	private const string LightTextCss = "#f8f9fa";
	private const string DarkTextCss = "#212529";
	/// <summary>
	/// Example: pure red gives luminance 0.2126, below the threshold, so light text; pure green
	/// gives 0.7152, so dark text.
	/// </summary>
	private const double LuminanceThreshold = 0.43;

	private string? GetContrastingTextColor(string colorValue)
	{
		if (!TryParseColor(colorValue, out var color) )
		{
			return null;
		}

		// Partly transparent colors are flattened onto white before measuring, so the luminance
		// reflects the blended color.
		if (color.A < 255 )
		{
			color = Blend(color, Color.White);
		}

		var luminance = GetRelativeLuminance(color);
		return luminance < LuminanceThreshold
			? LightTextCss
			: DarkTextCss;
	}

	private static bool TryParseColor(string? value, out Color color )
	{
		// Empty whenever false is returned.
		color = Color.Empty;

		if (string.IsNullOrWhiteSpace(value))
		{
			return false;
		}
		
		try
		{
			// Empty or transparent results are rejected, and any exception from the converter also
			// yields false, which leaves the text color off.
			Color? parsedColor = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(value );

			if (parsedColor is not null && !ColorHelper.IsEmpty(parsedColor.Value) && !ColorHelper.IsTransparent(parsedColor.Value) )
			{
				color = parsedColor.Value;
				return true;
			}

			return false;
		}
		catch
		{
			return false;
		}
	}

	private static Color Blend(Color foreground, Color background )
	{
		// Example: black at alpha 128 gives alpha of about 0.502, and each channel becomes 0 ×
		// 0.502 + 255 × 0.498, which rounds to 127, a mid gray whose luminance of about 0.21
		// selects light text.
		var alpha = foreground.A / 255d;
		var r = ClampToByte( Math.Round( (foreground.R * alpha) + (background.R * ( 1d - alpha )) ) );
		var g = ClampToByte( Math.Round( (foreground.G * alpha) + (background.G * ( 1d - alpha )) ) );
		var b = ClampToByte( Math.Round( (foreground.B * alpha) + (background.B * ( 1d - alpha )) ) );
		return Color.FromArgb( 255, r, g, b );
	}

	/// <summary>
	/// Keeps blended channels in 0 to 255 before they go to Color.FromArgb; inputs are already
	/// rounded, so the cast drops nothing.
	/// </summary>
	private static int ClampToByte(double value )
	{
		if (value < 0d )
		{
			return 0;
		}

		if (value > 255d )
		{
			return 255;
		}

		return (int)value;
	}

	private static double GetRelativeLuminance(Color color )
	{
		// The sRGB relative luminance formula: each channel is scaled to 0 to 1, linearized, then
		// weighted, with green counting most.
		var r = ToLinear(color.R / 255d );
		var g = ToLinear(color.G / 255d );
		var b = ToLinear(color.B / 255d );

		return (0.2126 * r) + (0.7152 * g) + (0.0722 * b);
	}

	private static double ToLinear(double channel )
	{
		// Below the 0.04045 cutoff the channel is on the linear segment; above it the gamma curve
		// with exponent 2.4 applies.
		return ( channel <= 0.04045) 
			? channel / 12.92 
			: Math.Pow( (channel + 0.055) / 1.055, 2.4 );
	}




	private async Task SelectColor()
	{
		var cc = ColorConvertingHelper.Instance;
		// An empty or unparseable value is passed on to the dialog as whatever the converter
		// returns.
		var currentColor = cc.ConvertHtmlColorToColor(Value);
		// The button labelled "Leer" and its empty color are passed only when the definition sets
		// ShowAutomaticButton.
		ColorSelectionDialogResult? colorSelectResult = await BlazorColorSelectionComponentHelper.ShowBlazorColorSelectionComponent
		(
			Modal,
			currentColor,
			null,
			Definition?.ShowAutomaticButton == true ? "Leer" : null,
			Definition?.ShowAutomaticButton == true ? Color.Empty : null,
			true,
			_ => { }
		);

		// A cancelled dialog or a null result leaves the value unchanged.
		if (colorSelectResult?.ClosedWithOK == true && colorSelectResult?.SelectedColor is not null)
		{
			CurrentValue = cc.ConvertColorToHtmlColor(colorSelectResult.SelectedColor.Value);
		}
		else if (colorSelectResult?.ClosedWithOK == true && colorSelectResult?.SelectedColor is null)
		{
			CurrentValue = null;
		}

		// Marshalled through InvokeAsync so the rerender runs on the renderer's context after the
		// awaited dialog.
		await InvokeAsync(StateHasChanged);
	}

	private void Reset()
	{
		CurrentValue = null;
		// Not awaited; the clear has already happened synchronously through CurrentValue.
		InvokeAsync(StateHasChanged);
	}


	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center flex-grow-1 gap-2 zp-display-color-editor");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1 zp-display-color-editor__value-wrap");

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "tabindex", TabIndex);
		builder.AddAttribute(6, "class", "form-control form-control-sm w-100 zp-display-color-editor__value");
		builder.AddAttribute(7, "style", ValueAsStyle);
		builder.AddAttribute(8, "title", ValueAsTooltip);
		// Stops the click from reaching outer handlers, and cancels mousedown so the browser's
		// default action, such as moving focus, does not run.
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectColor));
		builder.AddEventStopPropagationAttribute(10, "onclick", true);
		builder.AddEventPreventDefaultAttribute(11, "onmousedown", true);
		builder.AddEventStopPropagationAttribute(12, "onmousedown", true);

		builder.OpenElement(13, "span");
		builder.AddAttribute(14, "class", "zp-display-color-editor__text");
		builder.AddContent(15, ValueAsText);
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();

		// The clear button is left out entirely when CanClear is false; when shown, it takes the
		// tab index right after the swatch.
		if (CanClear)
		{
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "flex-shrink-0");

			builder.OpenElement(18, "button");
			builder.AddAttribute(19, "tabindex", TabIndex + 1);
			builder.AddAttribute(20, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(21, "title", "Löschen");
			builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			builder.AddEventStopPropagationAttribute(23, "onclick", true);
			builder.AddEventPreventDefaultAttribute(24, "onmousedown", true);
			builder.AddEventStopPropagationAttribute(25, "onmousedown", true);
			builder.AddMarkupContent(26, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
