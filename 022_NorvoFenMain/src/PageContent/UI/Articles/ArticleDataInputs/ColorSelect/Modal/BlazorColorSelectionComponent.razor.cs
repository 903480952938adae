/*
 * Shows a modal color picker built from a hue/saturation area, a lightness slider, an optional
 * alpha slider, swatches, a hex or named-color text box and a browser eyedropper, and returns the
 * chosen color through the Blazored modal result. Every input path ends in applyColor or
 * clearExplicitColor, which keep _selectedColor, _hasExplicitColor and _htmlValue consistent and
 * optionally raise Information.ColorChanged for live previews. The render methods only read that
 * state through the style properties. The JS module is imported after the first render and is
 * needed by the eyedropper. OK, Cancel, the header close button and disposal all route through
 * _didClose so the modal is closed at most once from this component.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TellaRa.Colors;
using EldaFen;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;

public sealed class BlazorColorSelectionComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Only the first MaxSwatches entries of Information.SwatchColors are rendered; any further
	/// entries are ignored by the swatch loop.
	/// </summary>
	internal const int MaxSwatches = 30;

	private const string JsModulePath = "./js/blazor-color-selection.js";
	/// <summary>
	/// The mouse math in updateFromColorArea and the slider handlers treats the surface and sliders
	/// as this many pixels, so a change to their CSS size must be mirrored here or picked positions
	/// will drift.
	/// </summary>
	private const double SurfaceWidth = 200;
	private const double SurfaceHeight = 200;
	private const double HslHueScale = 360;
	private const double HslValueScale = 100;
	private const double AlphaScale = 255;
	private const string CheckerboardImageCss = "repeating-conic-gradient(#d5d5d5 0 25%, #ffffff 0 50%)";
	/// <summary>
	/// Added as an empty attribute to every rendered element, and written literally into the raw
	/// markup strings, so that scoped style rules keyed on it match this component's elements.
	/// </summary>
	private const string CssScope = "b-ewkfc2waeb";

	/// <summary>
	/// Fallback color that drives the sliders and caret whenever no explicit color is chosen; it is
	/// never returned as a result on its own, because _hasExplicitColor stays false in that case.
	/// </summary>
	private static readonly Color DefaultDialogColor = Color.FromArgb(0, 102, 204);
	/// <summary>
	/// Built once on first access and shared by all instances, since the bitmap is the same for
	/// every dialog and costs 361 × 101 pixel writes.
	/// </summary>
	private static readonly Lazy<string> ColorAreaBackgroundDataUri = new(BlazorColorSelectionVisualHelper.CreateColorAreaBackgroundDataUri);

	[Inject]
	private MainFormContext Context { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	[Parameter]
	public BlazorColorSelectionComponentInformation Information { get; set; } = new();

	private Color _selectedColor;
	private string _htmlValue = string.Empty;
	private bool _htmlInputInvalid;
	private bool _didInitiallyFill;
	private bool _hasExplicitColor;
	private bool _didClose;
	private bool _isDraggingColorArea;
	private bool _isDraggingLightSlider;
	private bool _isDraggingAlphaSlider;
	private bool _didInitializeJs;
	private bool _isEyeDropperSupported;
	private bool _isEyeDropperActive;
	private string _eyeDropperStatusText;
	private IJSObjectReference _module;

	/// <summary>
	/// The extra footer button appears only when both a non-blank caption and a color value are
	/// supplied.
	/// </summary>
	private bool HasAdditionalButton
	{
		get
		{
			return !string.IsNullOrWhiteSpace(Information.AdditionalButtonText) && Information.AdditionalButtonColor.HasValue;
		}
	}

	private string EyeDropperStatusText
	{
		get
		{
			return string.IsNullOrWhiteSpace(_eyeDropperStatusText)
				? "Bildschirmfarbe wird ausgewählt…"
				: _eyeDropperStatusText;
		}
	}

	private string HtmlInputCssClass
	{
		get
		{
			return _htmlInputInvalid
				? "form-control is-invalid"
				: "form-control";
		}
	}

	/// <summary>
	/// Used for the preview's title and aria-label; without an explicit color it reads "no color
	/// value" instead of the default color's code.
	/// </summary>
	private string PreviewText
	{
		get
		{
			if (!_hasExplicitColor)
			{
				return "Kein Farbwert";
			}

			return ColorConvertingHelper.Instance.ConvertColorToHtmlColor(_selectedColor) ?? string.Empty;
		}
	}

	private string ColorAreaStyle
	{
		get
		{
			return "background-image: url('" + ColorAreaBackgroundDataUri.Value + "');";
		}
	}

	/// <summary>
	/// The gradient runs from lightness 100% at the top to 0% at the bottom with the current hue
	/// and saturation, matching the inverted mapping in updateFromLightSlider and
	/// LightSliderHandleStyle.
	/// </summary>
	private string LightSliderStyle
	{
		get
		{
			var hsl = HslColor.FromColor(_selectedColor);
			var hue = format(hsl.PreciseHue);
			var saturation = format(hsl.PreciseSaturation);
			return $"background-image: linear-gradient(to bottom, hsl({hue} {saturation}% 100%), hsl({hue} {saturation}% 0%));";
		}
	}

	/// <summary>
	/// Alpha is forced to 255 so the gradient runs from the fully opaque color at the top to fully
	/// transparent at the bottom over the checkerboard, independent of the current alpha.
	/// </summary>
	private string AlphaSliderStyle
	{
		get
		{
			var opaqueColor = Color.FromArgb(255, _selectedColor);
			return $"background-image: linear-gradient(to bottom, {toCssRgba(opaqueColor, 1d)}, {toCssRgba(opaqueColor, 0d)}), {CheckerboardImageCss};";
		}
	}

	/// <summary>
	/// With no explicit color only the checkerboard shows; otherwise the color is drawn as a layer
	/// over it, so partly transparent colors reveal the pattern.
	/// </summary>
	private string PreviewStyle
	{
		get
		{
			if (!_hasExplicitColor)
			{
				return "background-image: " + CheckerboardImageCss + ";";
			}

			return $"background-image: {toSolidFillLayerCss(_selectedColor)}, {CheckerboardImageCss};";
		}
	}

	/// <summary>
	/// Maps hue 0..360 to 0..100% horizontally and saturation 100..0 to 0..100% vertically, the
	/// same axes as the background bitmap. For example hue 180 and saturation 75 give left 50% and
	/// top 25%, each shifted by 7px toward the top left.
	/// </summary>
	private string ColorAreaCaretStyle
	{
		get
		{
			var hsl = HslColor.FromColor(_selectedColor);
			var x = clamp(hsl.PreciseHue / HslHueScale * HslValueScale, 0d, HslValueScale);
			var y = clamp((HslValueScale - hsl.PreciseSaturation) / HslValueScale * HslValueScale, 0d, HslValueScale);
			return $"left: calc({format(x)}% - 7px); top: calc({format(y)}% - 7px);";
		}
	}

	/// <summary>
	/// Lightness 100 puts the handle at the top and 0 at the bottom; lightness 50 gives top:
	/// calc(50% - 3px).
	/// </summary>
	private string LightSliderHandleStyle
	{
		get
		{
			var hsl = HslColor.FromColor(_selectedColor);
			var y = clamp((HslValueScale - hsl.PreciseLight) / HslValueScale * HslValueScale, 0d, HslValueScale);
			return "top: calc(" + format(y) + "% - 3px);";
		}
	}

	/// <summary>
	/// Alpha 255 puts the handle at 0% and alpha 0 at 100%; for example alpha 51 gives (255 − 51) /
	/// 255 × 100 = 80%.
	/// </summary>
	private string AlphaSliderHandleStyle
	{
		get
		{
			var y = clamp((AlphaScale - _selectedColor.A) / AlphaScale * HslValueScale, 0d, HslValueScale);
			return "top: calc(" + format(y) + "% - 3px);";
		}
	}

	/// <summary>
	/// Sequence numbers must stay constant per source position for Blazor's diffing, and the
	/// header, body and footer templates use separate ranges so they never collide. Reordering or
	/// reusing them can make re-renders patch the wrong nodes.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "580px");
		builder.AddComponentParameter(7, "Width", "580px");
		builder.AddComponentParameter(8, "Height", "452px");
		builder.AddComponentParameter(9, "MinHeight", "452px");
		builder.AddComponentParameter(10, "MaxWidth", "580px");
		builder.AddComponentParameter(11, "MaxHeight", "452px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "CloseOnEscape", true);
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
		// Fires when the popup is dismissed by its own close button or Escape, which then goes
		// through OnPopupClosed so the modal is cancelled.
		builder.AddComponentParameter(17, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(18, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildHeader));
		builder.AddAttribute(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildBody));
		builder.AddAttribute(151, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
		builder.CloseComponent();
	}

	private void buildHeader(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(19, "Farbe");
	}

	private void buildBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(21, "div");
		builder.AddAttribute(22, "class", "zp-color-selection h-100 p-4");
		builder.AddAttribute(23, "data-color-selection-dialog", "true");
		// These data attributes expose the eyedropper state on the dialog root so that markup-side
		// styling or script can react to it.
		builder.AddAttribute(24, "data-color-selection-eyedropper-supported", _isEyeDropperSupported ? "true" : "false");
		builder.AddAttribute(25, "data-color-selection-eyedropper-active", _isEyeDropperActive ? "true" : "false");
		builder.AddAttribute(26, CssScope);

		// While the eyedropper runs, an overlay with a spinner and the status text covers the
		// body.
		if (_isEyeDropperActive)
		{
			builder.OpenElement(27, "div");
			builder.AddAttribute(28, "class", "zp-color-selection__overlay");
			builder.AddAttribute(29, "data-color-selection-role", "eyedropper-overlay");
			builder.AddAttribute(30, CssScope);
			builder.OpenComponent<LoadingSpinner>(31);
			builder.AddComponentParameter(32, "AlternativeText", EyeDropperStatusText);
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "zp-color-selection__body");
		builder.AddAttribute(35, CssScope);

		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "zp-color-selection__surface-row");
		builder.AddAttribute(38, CssScope);

		builder.OpenElement(39, "div");
		builder.AddAttribute(40, "class", "zp-color-selection__surface");
		builder.AddAttribute(41, "style", ColorAreaStyle);
		builder.AddAttribute(42, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, HandleColorAreaMouseDown));
		builder.AddAttribute(43, "onmousemove", EventCallback.Factory.Create<MouseEventArgs>(this, HandleColorAreaMouseMove));
		builder.AddAttribute(44, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, HandleColorAreaMouseUp));
		builder.AddAttribute(45, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, HandleColorAreaMouseLeave));
		// Suppressing the browser's default for mousedown and mousemove keeps drags from selecting
		// text or starting a native drag while the color is being picked.
		builder.AddEventPreventDefaultAttribute(46, "onmousedown", true);
		builder.AddEventPreventDefaultAttribute(47, "onmousemove", true);
		builder.AddAttribute(48, CssScope);
		builder.OpenElement(49, "div");
		builder.AddAttribute(50, "class", "zp-color-selection__surface-caret");
		builder.AddAttribute(51, "style", ColorAreaCaretStyle);
		builder.AddAttribute(52, CssScope);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(54, "div");
		builder.AddAttribute(55, "class", "zp-color-selection__slider zp-color-selection__slider--light");
		builder.AddAttribute(56, "style", LightSliderStyle);
		builder.AddAttribute(57, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLightSliderMouseDown));
		builder.AddAttribute(58, "onmousemove", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLightSliderMouseMove));
		builder.AddAttribute(59, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLightSliderMouseUp));
		builder.AddAttribute(60, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLightSliderMouseLeave));
		builder.AddEventPreventDefaultAttribute(61, "onmousedown", true);
		builder.AddEventPreventDefaultAttribute(62, "onmousemove", true);
		builder.AddAttribute(63, CssScope);
		builder.OpenElement(64, "div");
		builder.AddAttribute(65, "class", "zp-color-selection__slider-handle");
		builder.AddAttribute(66, "style", LightSliderHandleStyle);
		builder.AddAttribute(67, CssScope);
		builder.CloseElement();
		builder.CloseElement();

		// The alpha slider is omitted entirely when alpha is not allowed; the update methods also
		// force alpha to 255 in that case.
		if (Information.AllowAlpha)
		{
			builder.OpenElement(68, "div");
			builder.AddAttribute(69, "class", "zp-color-selection__slider zp-color-selection__slider--alpha");
			builder.AddAttribute(70, "style", AlphaSliderStyle);
			builder.AddAttribute(71, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAlphaSliderMouseDown));
			builder.AddAttribute(72, "onmousemove", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAlphaSliderMouseMove));
			builder.AddAttribute(73, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAlphaSliderMouseUp));
			builder.AddAttribute(74, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAlphaSliderMouseLeave));
			builder.AddEventPreventDefaultAttribute(75, "onmousedown", true);
			builder.AddEventPreventDefaultAttribute(76, "onmousemove", true);
			builder.AddAttribute(77, CssScope);
			builder.OpenElement(78, "div");
			builder.AddAttribute(79, "class", "zp-color-selection__slider-handle");
			builder.AddAttribute(80, "style", AlphaSliderHandleStyle);
			builder.AddAttribute(81, CssScope);
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.CloseElement();

		builder.OpenElement(83, "div");
		builder.AddAttribute(84, "class", "zp-color-selection__side");
		builder.AddAttribute(85, CssScope);

		builder.OpenElement(86, "div");
		builder.AddAttribute(87, "class", "zp-color-selection__preview-wrap");
		builder.AddAttribute(88, CssScope);
		builder.OpenElement(89, "div");
		builder.AddAttribute(90, "class", "zp-color-selection__preview");
		builder.AddAttribute(91, "style", PreviewStyle);
		builder.AddAttribute(92, "title", PreviewText);
		builder.AddAttribute(93, "aria-label", "Aktuelle Farbe " + PreviewText);
		builder.AddAttribute(94, CssScope);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(96, "div");
		builder.AddAttribute(97, "class", "zp-color-selection__side-actions");
		builder.AddAttribute(98, CssScope);

		if (_isEyeDropperSupported)
		{
			builder.OpenElement(99, "button");
			builder.AddAttribute(100, "type", "button");
			builder.AddAttribute(101, "class", "btn btn-outline-secondary zp-color-selection__eyedropper-button");
			builder.AddAttribute(102, "data-color-selection-role", "eyedropper-button");
			builder.AddAttribute(103, "title", "Farbe vom Bildschirm wählen");
			builder.AddAttribute(104, "aria-label", "Farbe vom Bildschirm wählen");
			// Disabled while a pick is running so a second click cannot start another one;
			// PickColorFromScreenAsync checks the same flag.
			builder.AddAttribute(105, "disabled", _isEyeDropperActive);
			builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PickColorFromScreenAsync));
			builder.AddAttribute(107, CssScope);
			builder.AddMarkupContent(108, "<i class=\"bi bi-eyedropper zp-btn-only-icon\" aria-hidden=\"true\" b-ewkfc2waeb></i>");
			builder.AddMarkupContent(109, "<span class=\"visually-hidden\" b-ewkfc2waeb>Farbe vom Bildschirm wählen</span>");
			builder.CloseElement();
		}

		builder.OpenElement(110, "button");
		builder.AddAttribute(111, "type", "button");
		builder.AddAttribute(112, "class", "btn btn-outline-secondary");
		builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetTransparent));
		builder.AddAttribute(114, CssScope);
		builder.AddMarkupContent(115, "Transparent");
		builder.CloseElement();

		builder.CloseElement();

		// The status line stays visible after the eyedropper finishes, so the user sees whether
		// the pick was taken, cancelled or failed.
		if (!string.IsNullOrWhiteSpace(_eyeDropperStatusText))
		{
			builder.OpenElement(116, "div");
			builder.AddAttribute(117, "class", "zp-color-selection__status text-muted small");
			builder.AddAttribute(118, "data-color-selection-role", "eyedropper-status");
			builder.AddAttribute(119, CssScope);
			builder.AddContent(120, _eyeDropperStatusText);
			builder.CloseElement();
		}

		if (Information.SwatchColors.Count > 0)
		{
			builder.OpenElement(121, "div");
			builder.AddAttribute(122, "class", "zp-color-selection__swatches");
			builder.AddAttribute(123, CssScope);

			// The foreach variable is fresh per iteration, so each button's lambda passes its own
			// swatch string to SelectSwatch.
			foreach (var swatch in Information.SwatchColors.Take(MaxSwatches))
			{
				builder.OpenElement(124, "button");
				builder.AddAttribute(125, "type", "button");
				builder.AddAttribute(126, "class", GetSwatchButtonCss(swatch));
				builder.AddAttribute(127, "title", swatch);
				builder.AddAttribute(128, "aria-label", "Farbe " + swatch);
				builder.AddAttribute(129, "style", GetSwatchStyle(swatch));
				builder.AddAttribute(130, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectSwatch(swatch)));
				builder.AddAttribute(131, CssScope);
				builder.OpenElement(132, "span");
				builder.AddAttribute(133, "class", "visually-hidden");
				builder.AddAttribute(134, CssScope);
				builder.AddContent(135, swatch);
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(137, "div");
		builder.AddAttribute(138, "class", "zp-color-selection__input-row");
		builder.AddAttribute(139, CssScope);
		builder.AddMarkupContent(140, "<label class=\"form-label mb-1\" for=\"zp-color-selection-html\" b-ewkfc2waeb>HTML-Farbwert</label>");
		builder.OpenElement(141, "input");
		builder.AddAttribute(142, "id", "zp-color-selection-html");
		builder.AddAttribute(143, "class", HtmlInputCssClass);
		builder.AddAttribute(144, "type", "text");
		builder.AddAttribute(145, "spellcheck", "false");
		// The input is one-way bound: _htmlValue is written by the handlers and pushed back here
		// on each render, so normalized text appears only when applyColor or clearExplicitColor
		// changes it.
		builder.AddAttribute(146, "value", _htmlValue);
		builder.AddAttribute(147, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, HandleHtmlInputChanged));
		// Leaving the field commits the text, rewriting a valid entry into the helper's normalized
		// form or flagging it as invalid.
		builder.AddAttribute(148, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, NormalizeHtmlInput));
		builder.AddAttribute(149, CssScope);
		builder.CloseElement();

		if (_htmlInputInvalid)
		{
			builder.AddMarkupContent(150, "<div class=\"invalid-feedback d-block\" b-ewkfc2waeb>Ungültiger Farbwert.</div>");
		}

		builder.CloseElement();
		builder.CloseElement();
	}

	private void buildFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(152, "div");
		builder.AddAttribute(153, "class", "d-flex flex-grow-1 justify-content-between");
		builder.AddAttribute(154, CssScope);

		// This container is rendered even when empty so the flex layout keeps OK and Cancel pushed
		// to the right edge.
		builder.OpenElement(155, "div");
		builder.AddAttribute(156, CssScope);

		if (HasAdditionalButton)
		{
			builder.OpenElement(157, "button");
			builder.AddAttribute(158, "type", "button");
			builder.AddAttribute(159, "class", "btn btn-outline-secondary");
			builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyAdditionalButton));
			builder.AddAttribute(161, CssScope);
			builder.AddContent(162, Information.AdditionalButtonText);
			builder.CloseElement();
		}

		builder.CloseElement();

		builder.OpenElement(164, "div");
		builder.AddAttribute(165, CssScope);

		builder.OpenElement(166, "button");
		builder.AddAttribute(167, "type", "button");
		builder.AddAttribute(168, "class", "btn btn-primary");
		builder.AddAttribute(169, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupOK));
		builder.AddAttribute(170, CssScope);
		builder.AddContent(171, "OK");
		builder.CloseElement();

		builder.OpenElement(173, "button");
		builder.AddAttribute(174, "type", "button");
		builder.AddAttribute(175, "class", "btn btn-secondary");
		builder.AddAttribute(176, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddAttribute(177, CssScope);
		builder.AddContent(178, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// JS interop is only usable after rendering, so the module is imported once here; the flag
		// guards against a second import.
		if (!firstRender || _didInitializeJs)
		{
			return;
		}

		_didInitializeJs = true;
		_module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", JsModulePath);
		_isEyeDropperSupported = await _module.InvokeAsync<bool>("isEyeDropperSupported");
		// A second render is needed because the eyedropper button depends on
		// _isEyeDropperSupported, which is known only now.
		await InvokeAsync(StateHasChanged);
	}

	protected override Task OnParametersSetAsync()
	{
		// Only the first parameter set seeds the state from InitialColor; later parameter updates
		// from the parent would otherwise overwrite the user's edits.
		if (!_didInitiallyFill)
		{
			_didInitiallyFill = true;

			var initialColor = Information.InitialColor;
			// A null or empty initial color leaves the dialog without an explicit color: the
			// controls show the default color, the text box is empty and the preview shows the
			// checkerboard.
			if (initialColor.HasValue && !initialColor.Value.IsEmpty)
			{
				_hasExplicitColor = true;
				_selectedColor = initialColor.Value;
			}
			else
			{
				_hasExplicitColor = false;
				_selectedColor = DefaultDialogColor;
			}

			_htmlValue = _hasExplicitColor
				? ColorConvertingHelper.Instance.ConvertColorToHtmlColor(_selectedColor) ?? string.Empty
				: string.Empty;
		}

		return base.OnParametersSetAsync();
	}

	private async Task HidePopupOK()
	{
		// Text typed but not yet committed must parse first; if it does not, the dialog stays open
		// and the invalid-value message is shown.
		if (!commitHtmlInput())
		{
			return;
		}

		await AbortEyeDropperAsync();
		_didClose = true;

		// Returns null when no explicit color is set, so clearing the text box and pressing OK
		// yields "no color" rather than the default color.
		var colorToReturn = _hasExplicitColor && !_selectedColor.IsEmpty
			? _selectedColor
			: (Color?) null;

		await BlazoredModal.CloseAsync(ModalResult.Ok(new BlazorColorSelectionComponentResult
		{
			DialogResult = new ColorSelectionDialogResult
			{
				ClosedWithOK = true,
				SelectedColor = colorToReturn
			},
			AddSelectedColorToSwatches = _hasExplicitColor && !_selectedColor.IsEmpty
		}));
	}

	private async Task HidePopupCancel()
	{
		await AbortEyeDropperAsync();
		_didClose = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// _didClose is already true when OK, Cancel or the extra button closed the modal, so only a
	/// dismissal through the popup itself is turned into a cancel here.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!_didClose)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Cancels any running pick before the module is released, then cancels the modal if it was
	/// never closed, so the caller's awaited result is not left pending.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		await AbortEyeDropperAsync();

		if (_module != null)
		{
			try
			{
				await _module.DisposeAsync();
			}
			catch
			{
				// Ignore disposal issues while the popup is already closing.
			}
		}

		if (!_didClose)
		{
			await HidePopupCancel();
		}
	}

	private void SetTransparent()
	{
		// Color.Transparent is not Color.Empty, so this counts as an explicit color and is
		// returned on OK.
		applyColor(Color.Transparent, explicitColor: true, notifyLive: true);
	}

	private async Task PickColorFromScreenAsync()
	{
		// The pick needs the imported module and a supporting environment, and runs only once at a
		// time.
		if (_module == null || !_isEyeDropperSupported || _isEyeDropperActive)
		{
			return;
		}

		_isEyeDropperActive = true;
		_eyeDropperStatusText = "Pipette ist aktiv. Klicken Sie eine Farbe auf dem Bildschirm an oder drücken Sie Esc.";
		// Re-render now so the overlay and disabled button appear while the JS call is awaited.
		await InvokeAsync(StateHasChanged);

		try
		{
			// The JS side reports a status string, compared case-insensitively. "picked" carries
			// an sRGB hex, "cancelled" and "unsupported" are handled separately, and anything else
			// or a thrown error counts as a failure to start.
			var result = await _module.InvokeAsync<EyeDropperResult>("openEyeDropper");
			if (string.Equals(result.Status, "picked", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(result.SRgbHex))
			{
				var parsedColor = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(result.SRgbHex);
				if (parsedColor.HasValue)
				{
					applyColor(parsedColor.Value, explicitColor: true, notifyLive: true);
					_eyeDropperStatusText = "Bildschirmfarbe übernommen: " + result.SRgbHex;
				}
				else
				{
					_eyeDropperStatusText = "Die ausgewählte Bildschirmfarbe konnte nicht übernommen werden.";
				}
			}
			else if (string.Equals(result.Status, "cancelled", StringComparison.OrdinalIgnoreCase))
			{
				_eyeDropperStatusText = "Bildschirm-Pipette abgebrochen.";
			}
			else if (string.Equals(result.Status, "unsupported", StringComparison.OrdinalIgnoreCase))
			{
				// Turning support off hides the eyedropper button for the rest of this dialog.
				_isEyeDropperSupported = false;
				_eyeDropperStatusText = "Die Bildschirm-Pipette wird in dieser Umgebung nicht unterstützt.";
			}
			else
			{
				_eyeDropperStatusText = "Die Bildschirm-Pipette konnte nicht gestartet werden.";
			}
		}
		catch
		{
			_eyeDropperStatusText = "Die Bildschirm-Pipette konnte nicht gestartet werden.";
		}
		finally
		{
			_isEyeDropperActive = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task AbortEyeDropperAsync()
	{
		// Before the module is loaded no pick can be running, so only the flag is reset.
		if (_module == null)
		{
			_isEyeDropperActive = false;
			return;
		}

		try
		{
			await _module.InvokeVoidAsync("cancelEyeDropper");
		}
		catch
		{
			// Ignore failures during close/dispose.
		}
		finally
		{
			_isEyeDropperActive = false;
		}
	}

	/// <summary>
	/// Closes immediately with the configured color and does not commit pending text input. An
	/// empty configured color means "no color" and is returned as null. The result never asks for
	/// the color to be added to the swatches.
	/// </summary>
	private async Task ApplyAdditionalButton()
	{
		var additionalColor = Information.AdditionalButtonColor;
		if (!additionalColor.HasValue)
		{
			return;
		}

		if (additionalColor.Value.IsEmpty)
		{
			clearExplicitColor();
		}
		else
		{
			// Applying first also raises ColorChanged, so live listeners see the chosen color
			// before the modal closes.
			applyColor(additionalColor.Value, explicitColor: true, notifyLive: true);
		}

		_didClose = true;

		await BlazoredModal.CloseAsync(ModalResult.Ok(new BlazorColorSelectionComponentResult
		{
			DialogResult = new ColorSelectionDialogResult
			{
				ClosedWithOK = true,
				SelectedColor = additionalColor.Value.IsEmpty ? null : additionalColor.Value
			},
			AddSelectedColorToSwatches = false
		}));
	}

	private void SelectSwatch(string swatch)
	{
		// Malformed swatch strings that make the helper throw, or that it cannot parse, leave the
		// current color unchanged.
		try
		{
			var converted = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(swatch);
			if (converted.HasValue)
			{
				applyColor(converted.Value, explicitColor: true, notifyLive: true);
			}
		}
		catch
		{
			// Ignore malformed swatches.
		}
	}

	private string GetSwatchStyle(string swatch)
	{
		// The same color at both ends of a gradient makes a solid image layer that can sit over
		// the checkerboard, which background-color cannot because it is painted beneath all
		// images.
		return $"background-image: linear-gradient(to bottom, {swatch}, {swatch}), {CheckerboardImageCss};";
	}

	private string GetSwatchButtonCss(string swatch)
	{
		// A swatch is marked only when its text equals the helper's output for the current color,
		// ignoring case, so a swatch written in another notation for the same color is not
		// highlighted.
		var currentColor = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(_selectedColor) ?? string.Empty;
		var isSelected = _hasExplicitColor && currentColor.Equals(swatch, StringComparison.OrdinalIgnoreCase);
		return isSelected
			? "zp-color-selection__swatch zp-color-selection__swatch--selected"
			: "zp-color-selection__swatch";
	}

	/// <summary>
	/// Runs on every keystroke. A complete value is applied without rewriting the text, so the
	/// caret and the user's spelling stay as typed, and without raising ColorChanged. Incomplete
	/// input is flagged only when further typing cannot make it valid: "#12" is accepted silently,
	/// while "#12g" is flagged.
	/// </summary>
	private void HandleHtmlInputChanged(ChangeEventArgs args)
	{
		var value = args.Value?.ToString() ?? string.Empty;
		_htmlValue = value;

		if (string.IsNullOrWhiteSpace(value))
		{
			_htmlInputInvalid = false;
			clearExplicitColor();
			return;
		}

		if (tryParseHtmlColor(value, out var parsedColor))
		{
			_htmlInputInvalid = false;
			applyColor(parsedColor, explicitColor: true, notifyLive: false, updateHtmlInput: false);
			return;
		}

		_htmlInputInvalid = !isPotentialHtmlColorInput(value);
	}

	private void NormalizeHtmlInput(FocusEventArgs args)
	{
		commitHtmlInput();
	}

	/// <summary>
	/// Shared by blur and OK. It returns false only for non-blank text that does not parse; blank
	/// text clears the color, and valid text is applied and rewritten to its normalized form.
	/// </summary>
	private bool commitHtmlInput()
	{
		if (string.IsNullOrWhiteSpace(_htmlValue))
		{
			clearExplicitColor();
			return true;
		}

		if (tryParseHtmlColor(_htmlValue, out var parsedColor))
		{
			applyColor(parsedColor, explicitColor: true, notifyLive: false, updateHtmlInput: true);
			return true;
		}

		_htmlInputInvalid = true;
		return false;
	}

	/// <summary>
	/// Each drag surface follows the same pattern: mousedown starts a drag and applies the point,
	/// mousemove applies while dragging or while the primary button is held, mouseup applies the
	/// final point and ends the drag, and mouseleave ends the drag without applying.
	/// </summary>
	private void HandleColorAreaMouseDown(MouseEventArgs args)
	{
		_isDraggingColorArea = true;
		updateFromColorArea(args);
	}

	private void HandleColorAreaMouseMove(MouseEventArgs args)
	{
		// Checking the button state as well lets a press that began outside the area update the
		// color once the pointer moves in.
		if (_isDraggingColorArea || isPrimaryButtonPressed(args))
		{
			updateFromColorArea(args);
		}
	}

	private void HandleColorAreaMouseUp(MouseEventArgs args)
	{
		if (_isDraggingColorArea)
		{
			updateFromColorArea(args);
		}

		_isDraggingColorArea = false;
	}

	private void HandleColorAreaMouseLeave(MouseEventArgs args)
	{
		_isDraggingColorArea = false;
	}

	private void HandleLightSliderMouseDown(MouseEventArgs args)
	{
		_isDraggingLightSlider = true;
		updateFromLightSlider(args);
	}

	private void HandleLightSliderMouseMove(MouseEventArgs args)
	{
		if (_isDraggingLightSlider || isPrimaryButtonPressed(args))
		{
			updateFromLightSlider(args);
		}
	}

	private void HandleLightSliderMouseUp(MouseEventArgs args)
	{
		if (_isDraggingLightSlider)
		{
			updateFromLightSlider(args);
		}

		_isDraggingLightSlider = false;
	}

	private void HandleLightSliderMouseLeave(MouseEventArgs args)
	{
		_isDraggingLightSlider = false;
	}

	private void HandleAlphaSliderMouseDown(MouseEventArgs args)
	{
		_isDraggingAlphaSlider = true;
		updateFromAlphaSlider(args);
	}

	private void HandleAlphaSliderMouseMove(MouseEventArgs args)
	{
		if (_isDraggingAlphaSlider || isPrimaryButtonPressed(args))
		{
			updateFromAlphaSlider(args);
		}
	}

	private void HandleAlphaSliderMouseUp(MouseEventArgs args)
	{
		if (_isDraggingAlphaSlider)
		{
			updateFromAlphaSlider(args);
		}

		_isDraggingAlphaSlider = false;
	}

	private void HandleAlphaSliderMouseLeave(MouseEventArgs args)
	{
		_isDraggingAlphaSlider = false;
	}

	private void updateFromColorArea(MouseEventArgs args)
	{
		// OffsetX and OffsetY are relative to the surface element. For example offset (100, 50)
		// gives hue 100 / 200 × 360 = 180 and saturation (200 − 50) / 200 × 100 = 75.
		var hue = clamp(args.OffsetX / SurfaceWidth * HslHueScale, 0d, HslHueScale);
		var saturation = clamp((SurfaceHeight - args.OffsetY) / SurfaceHeight * HslValueScale, 0d, HslValueScale);
		var hsl = HslColor.FromColor(_selectedColor);
		var alpha = Information.AllowAlpha ? hsl.Alpha : 255;
		// Lightness is reset to 50 on every pick in the area, matching the bitmap, which is drawn
		// at lightness 50; alpha is kept only when alpha is allowed.
		var color = new HslColor(hue, saturation, 50d, alpha).ToColor();
		applyColor(color, explicitColor: true, notifyLive: true);
	}

	private void updateFromLightSlider(MouseEventArgs args)
	{
		var hsl = HslColor.FromColor(_selectedColor);
		// Top is lightness 100 and bottom 0; for example OffsetY 50 gives 100 − 50 / 200 × 100 =
		// 75. Hue and saturation are carried over from the current color.
		var light = clamp(HslValueScale - (args.OffsetY / SurfaceHeight * HslValueScale), 0d, HslValueScale);
		var alpha = Information.AllowAlpha ? hsl.Alpha : 255;
		var updatedColor = new HslColor(hsl.PreciseHue, hsl.PreciseSaturation, light, alpha).ToColor();
		applyColor(updatedColor, explicitColor: true, notifyLive: true);
	}

	private void updateFromAlphaSlider(MouseEventArgs args)
	{
		if (!Information.AllowAlpha)
		{
			return;
		}

		var hsl = HslColor.FromColor(_selectedColor);
		// Top is alpha 255 and bottom 0. For example OffsetY 100 gives 127.5, which
		// Convert.ToInt32 rounds to the even value 128.
		var alpha = Convert.ToInt32(clamp(AlphaScale - (args.OffsetY / SurfaceHeight * AlphaScale), 0d, AlphaScale));
		var updatedColor = new HslColor(hsl.PreciseHue, hsl.PreciseSaturation, hsl.PreciseLight, alpha).ToColor();
		applyColor(updatedColor, explicitColor: true, notifyLive: true);
	}

	/// <summary>
	/// Central state update. An empty color falls back to the default and is never explicit. A
	/// non-empty color is explicit only if the caller says so; it rewrites the text box when
	/// updateHtmlInput is set and raises ColorChanged when notifyLive is set. Any non-explicit
	/// result empties the text box.
	/// </summary>
	private void applyColor(Color color, bool explicitColor, bool notifyLive, bool updateHtmlInput = true)
	{
		_selectedColor = color.IsEmpty ? DefaultDialogColor : color;
		_hasExplicitColor = explicitColor && !color.IsEmpty;
		_htmlInputInvalid = false;

		if (_hasExplicitColor)
		{
			if (updateHtmlInput)
			{
				_htmlValue = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(color) ?? string.Empty;
			}

			if (notifyLive)
			{
				Information.ColorChanged?.Invoke(color);
			}
		}
		else
		{
			_htmlValue = string.Empty;
		}
	}

	private static bool tryParseHtmlColor(string value, out Color color)
	{
		// Checks run in order: "transparent" in any case, then hex-like text, then whatever
		// ColorConvertingHelper accepts, such as named colors. Any exception counts as a failed
		// parse.
		color = Color.Empty;

		var normalizedValue = value.Trim();
		if (normalizedValue.Equals("transparent", StringComparison.OrdinalIgnoreCase))
		{
			color = Color.Transparent;
			return true;
		}

		if (isHexColorInput(normalizedValue))
		{
			// Hex-like text must have 3, 4, 6 or 8 digits and gets a leading '#' if it lacks one.
			// For example "ff0000" becomes "#ff0000", while "#12345" is rejected without calling
			// the helper.
			if (!isCompleteHexColor(normalizedValue))
			{
				return false;
			}

			normalizedValue = normalizedValue.StartsWith("#", StringComparison.Ordinal)
				? normalizedValue
				: "#" + normalizedValue;
		}

		try
		{
			var parsedColor = ColorConvertingHelper.Instance.ConvertHtmlColorToColor(normalizedValue);
			if (!parsedColor.HasValue)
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

	private static bool isCompleteHexColor(string value)
	{
		var hex = value.StartsWith("#", StringComparison.Ordinal)
			? value.Substring(1)
			: value;

		return hex.Length is 3 or 4 or 6 or 8
			&& hex.All(isHexDigit);
	}

	/// <summary>
	/// True for anything starting with '#', or made only of hex digits, so words like "bad" or
	/// "abc" are treated as hex rather than as names.
	/// </summary>
	private static bool isHexColorInput(string value)
	{
		var hex = value.StartsWith("#", StringComparison.Ordinal)
			? value.Substring(1)
			: value;

		return value.StartsWith("#", StringComparison.Ordinal) || hex.All(isHexDigit);
	}

	/// <summary>
	/// Decides whether partial text may still become valid: any prefix of "transparent", up to 8
	/// hex digits with or without '#', or up to 32 letters as the start of a color name.
	/// </summary>
	private static bool isPotentialHtmlColorInput(string value)
	{
		var trimmedValue = value.Trim();
		if (trimmedValue.Length == 0)
		{
			return true;
		}

		if ("transparent".StartsWith(trimmedValue, StringComparison.OrdinalIgnoreCase))
		{
			return true;
		}

		var hex = trimmedValue.StartsWith("#", StringComparison.Ordinal)
			? trimmedValue.Substring(1)
			: trimmedValue;

		return hex.Length <= 8 && hex.All(isHexDigit) || trimmedValue.Length <= 32 && trimmedValue.All(isPotentialNamedColorChar);
	}

	private static bool isHexDigit(char c)
	{
		return c is >= '0' and <= '9' or >= 'a' and <= 'f' or >= 'A' and <= 'F';
	}

	private static bool isPotentialNamedColorChar(char c)
	{
		return c is >= 'a' and <= 'z' or >= 'A' and <= 'Z';
	}

	/// <summary>
	/// Same end state as applyColor with an empty color, but ColorChanged is not raised.
	/// </summary>
	private void clearExplicitColor()
	{
		_selectedColor = DefaultDialogColor;
		_hasExplicitColor = false;
		_htmlInputInvalid = false;
		_htmlValue = string.Empty;
	}

	private static double clamp(double value, double lower, double upper)
	{
		return Math.Max(lower, Math.Min(upper, value));
	}

	/// <summary>
	/// Invariant culture keeps '.' as the decimal separator in CSS regardless of the user's locale;
	/// values are cut to at most three decimals, so 33.33333 becomes "33.333".
	/// </summary>
	private static string format(double value)
	{
		return value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
	}

	private static string toCssRgba(Color color, double alpha)
	{
		return FormattableString.Invariant($"rgba({color.R}, {color.G}, {color.B}, {alpha:0.###})");
	}

	private static string toSolidFillLayerCss(Color color)
	{
		// Color.A (0..255) is scaled to CSS opacity 0..1; for example A = 51 gives 0.2.
		var fillColor = toCssRgba(color, color.A / AlphaScale);
		return $"linear-gradient(to bottom, {fillColor}, {fillColor})";
	}

	private static bool isPrimaryButtonPressed(MouseEventArgs args)
	{
		// Bit 1 of MouseEvent.buttons is the primary button, so the test holds even while other
		// buttons are also pressed.
		return (args.Buttons & 1) == 1;
	}

	private static class BlazorColorSelectionVisualHelper
	{
		public static string CreateColorAreaBackgroundDataUri()
		{
			// The width of 361 pixels covers hue 0..360 inclusive, and the height of 101 covers
			// saturation 100 at the top down to 0 at the bottom, all at lightness 50 and full
			// opacity. The browser stretches the image to the surface.
			using var bmp = new Bitmap(361, 101);

			for (var y = 0; y < bmp.Height; y++)
			{
				for (var x = 0; x < bmp.Width; x++)
				{
					var color = new HslColor(x, HslValueScale - y, 50d, 255).ToColor();
					bmp.SetPixel(x, y, color);
				}
			}

			using var memoryStream = new MemoryStream();
			bmp.Save(memoryStream, ImageFormat.Png);
			// The PNG is embedded as a base64 data URI so ColorAreaStyle can inline it without
			// serving a file.
			return "data:image/png;base64," + Convert.ToBase64String(memoryStream.ToArray());
		}
	}
}
