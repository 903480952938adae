/*
 * Renders a clickable colour box and a clear button for one HTML colour string. The box's
 * background is the colour itself, and its text colour is picked for contrast. To pick it, the
 * code parses the colour, blends it onto white if it is translucent, computes its relative
 * luminance, and compares that with a threshold. Clicking the box opens the colour selection
 * modal. Both the modal outcome and the clear button end in SetColorFromUserAsync. That method
 * updates the private field, raises ColorChanged only when the value differs, and then re-renders.
 */
using System.Drawing;

using EldaFen;

using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect
{
	public sealed class ColorSelectComponent : RalvenorComponentBase
	{
		#region contrasting text
		private const string LightTextCss = "#f8f9fa";
		private const string DarkTextCss = "#212529";
		/// <summary>
		/// Luminance below this gets light text, otherwise dark text. For example, #808080
		/// linearises each channel to about 0.216, which is below 0.43, so it gets #f8f9fa; white
		/// (1.0) gets #212529.
		/// </summary>
		private const double LuminanceThreshold = 0.43;
		#endregion contrasting text

		#region rendering constants
		/// <summary>
		/// Added as a bare attribute on every rendered element, including the icon markup, so that
		/// styles scoped with this attribute match this component's elements.
		/// </summary>
		private const string CssScope = "b-rx3vr8o8gi";
		#endregion rendering constants

		#region private variables
		private string color = string.Empty;
		#endregion private variables

		#region public properties
		/// <summary>
		/// Null and whitespace values count as "no colour" everywhere below: no inline style, and a
		/// non-breaking space as the text.
		/// </summary>
		[Parameter]
		public string? Color { get => this.color; set => this.color = value!; }
		[Parameter]
		public EventCallback<string> ColorChanged { get; set; }

		/// <summary>
		/// When set, the picker gets an extra button labelled "Vorgabewert"; with no value, no
		/// extra button is shown.
		/// </summary>
		[Parameter]
		public Color? DefaultColor { get; set; }
		/// <summary>
		/// When true, the extra button offers Color.Empty instead of DefaultColor.
		/// </summary>
		[Parameter]
		public bool DefaultClearsColor { get; set; }
		#endregion public properties

		#region private properties
		[Inject]
		private MainFormContext? Context { get; set; }

		/// <summary>
		/// Returns "&amp;nbsp;" for a blank value so the box still has content; otherwise returns
		/// the HTML-encoded colour text, which is then inserted as raw markup.
		/// </summary>
		private string ValueAsText
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this.Color))
				{
					return "&nbsp;";
				}
				else
				{
					return System.Net.WebUtility.HtmlEncode(this.Color);
				}
			}
		}

		/// <summary>
		/// Example: "#000000" yields "background-color: #000000 !important; color: #f8f9fa
		/// !important;". A value the converter cannot parse still gets the background part, but no
		/// text colour.
		/// </summary>
		private string ValueAsStyle
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this.Color))
				{
					return string.Empty;
				}

				var baseStyle = $"background-color: {this.Color} !important;";
				var contrastColor = GetContrastingTextColor(this.Color);
				if (string.IsNullOrWhiteSpace(contrastColor))
				{
					return baseStyle;
				}

				return $"{baseStyle} color: {contrastColor} !important;";
			}
		}
		#endregion private properties

		#region helper functions
		/// <summary>
		/// Returns null when the value cannot be parsed, or parses to an empty or transparent
		/// colour; the caller then omits the text colour.
		/// </summary>
		private string? GetContrastingTextColor(string colorValue)
		{
			if (!TryParseColor(colorValue, out var color))
			{
				return null;
			}

			if (color.A < 255)
			{
				// Work with a fully opaque color when text color is chosen.
				color = Blend(color, System.Drawing.Color.White);
			}

			var luminance = GetRelativeLuminance(color);
			return luminance < LuminanceThreshold
				? LightTextCss
				: DarkTextCss;
		}

		/// <summary>
		/// Any exception from the converter is swallowed and reported as false, with color left as
		/// Color.Empty.
		/// </summary>
		private static bool TryParseColor(string? value, out Color color)
		{
			color = System.Drawing.Color.Empty;

			if (string.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			try
			{
				var cc = ColorConvertingHelper.Instance;
				var parsedColor = cc.ConvertHtmlColorToColor(value);
				if (!parsedColor.HasValue || ColorHelper.IsEmpty(parsedColor.Value) || ColorHelper.IsTransparent(parsedColor.Value))
				{
					return false;
				}

				color = parsedColor.Value;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Composites the colour channel by channel over the background by its alpha. Example: red
		/// with A=128 over white gives alpha ≈0.502, so G = 255×0.498 ≈ 127, and the result is
		/// (255, 127, 127), fully opaque.
		/// </summary>
		private static Color Blend(Color foreground, Color background)
		{
			var alpha = foreground.A / 255.0;
			var r = ClampToByte(Math.Round((foreground.R * alpha) + (background.R * (1 - alpha))));
			var g = ClampToByte(Math.Round((foreground.G * alpha) + (background.G * (1 - alpha))));
			var b = ClampToByte(Math.Round((foreground.B * alpha) + (background.B * (1 - alpha))));
			return System.Drawing.Color.FromArgb(255, r, g, b);
		}

		/// <summary>
		/// The caller has already rounded the value, so the cast drops no fraction; the bounds only
		/// catch values outside 0–255.
		/// </summary>
		private static int ClampToByte(double value)
		{
			if (value < 0)
			{
				return 0;
			}

			if (value > 255)
			{
				return 255;
			}

			return (int)value;
		}

		/// <summary>
		/// Linearises each sRGB channel and weights green most and blue least, giving 0 for black
		/// and 1 for white.
		/// </summary>
		private static double GetRelativeLuminance(Color color)
		{
			var r = ToLinear(color.R / 255.0);
			var g = ToLinear(color.G / 255.0);
			var b = ToLinear(color.B / 255.0);

			return (0.2126 * r) + (0.7152 * g) + (0.0722 * b);
		}

		/// <summary>
		/// Small channel values use the linear segment. Example: 0.02 → 0.02 / 12.92 ≈ 0.0015,
		/// while 0.5 goes through the power curve to ≈0.214.
		/// </summary>
		private static double ToLinear(double channel)
		{
			if (channel <= 0.04045)
			{
				return channel / 12.92;
			}

			return Math.Pow((channel + 0.055) / 1.055, 2.4);
		}
		#endregion helper functions

		#region color stuff
		/// <summary>
		/// The modal has three outcomes: OK with a colour stores its HTML form; OK without a colour
		/// clears the value; any other close changes nothing and only re-renders.
		/// </summary>
		private async Task SelectColor()
		{
			var cc = ColorConvertingHelper.Instance;
			var dialogResult = await BlazorColorSelectionComponentHelper.ShowBlazorColorSelectionComponent(
					this.Modal,
					cc.ConvertHtmlColorToColor(this.Color),
					additionalButtonText: this.DefaultColor.HasValue ? "Vorgabewert" : null,
					additionalButtonColor: this.DefaultClearsColor ? System.Drawing.Color.Empty : this.DefaultColor,
					allowAlpha: true,
					colorChanged: _ => { });

			if (dialogResult?.ClosedWithOK == true && dialogResult.SelectedColor.HasValue)
			{
				await this.SetColorFromUserAsync(cc.ConvertColorToHtmlColor(dialogResult.SelectedColor.Value));
			}
			else if (dialogResult?.ClosedWithOK == true && !dialogResult.SelectedColor.HasValue)
			{
				await this.SetColorFromUserAsync(null);
			}
			else
			{
				await this.InvokeAsync(this.StateHasChanged);
			}
		}
		private async Task Reset()
		{
			await this.SetColorFromUserAsync(null);
		}
		/// <summary>
		/// null and "" are not equal under this comparer. So resetting a never-set field, whose
		/// value is "", still raises ColorChanged with null.
		/// </summary>
		private async Task SetColorFromUserAsync(string? value)
		{
			if (!EqualityComparer<string>.Default.Equals(this.color, value))
			{
				this.color = value!;
				await this.ColorChanged.InvokeAsync(value);
			}

			// Re-renders even when the value is unchanged, so the box reflects the dialog closing.
			await InvokeAsync(StateHasChanged);
		}
		#endregion color stuff

		#region rendering
		/// <summary>
		/// Sequence numbers are fixed literals per source position, so the render tree diff can
		/// match elements; keep them constant and unique when editing.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Outer container.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-color-select d-flex align-items-center flex-grow-1 gap-1");
			builder.AddAttribute(2, CssScope);

			// Clickable color value.
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "flex-grow-1 zp-color-select__value-wrap");
			builder.AddAttribute(5, CssScope);
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "form-control zp-color-select__value");
			builder.AddAttribute(8, "style", $"{this.ValueAsStyle}; min-width: 80px; cursor:pointer");
			builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.SelectColor));
			// Stopping propagation keeps parent handlers from seeing the click. Preventing the
			// mousedown default keeps focus from moving to the box.
			builder.AddEventStopPropagationAttribute(10, "onclick", true);
			builder.AddEventPreventDefaultAttribute(11, "onmousedown", true);
			builder.AddEventStopPropagationAttribute(12, "onmousedown", true);
			builder.AddAttribute(13, CssScope);
			// The text goes in as raw markup so the nbsp entity renders. Any colour text entered
			// is HTML-encoded first.
			builder.AddContent(14, new MarkupString(this.ValueAsText));
			builder.CloseElement();
			builder.CloseElement();

			// Literal whitespace between the value wrapper and the clear wrapper.
			builder.AddMarkupContent(15, "\r\n\t");

			// Clear button.
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "zp-color-select__clear-wrap");
			builder.AddAttribute(18, CssScope);
			builder.OpenElement(19, "button");
			builder.AddAttribute(20, "type", "button");
			builder.AddAttribute(21, "class", "btn btn-sm shadow-none zp-color-select__clear");
			builder.AddAttribute(22, "title", "Löschen");
			builder.AddAttribute(23, "aria-label", "Farbe löschen");
			builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.Reset));
			builder.AddEventStopPropagationAttribute(25, "onclick", true);
			builder.AddEventPreventDefaultAttribute(26, "onmousedown", true);
			builder.AddEventStopPropagationAttribute(27, "onmousedown", true);
			builder.AddAttribute(28, CssScope);
			builder.AddMarkupContent(29, $"<i class=\"zp-btn-only-icon bi bi-x\" {CssScope}></i>");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}
		#endregion rendering
	}
}
