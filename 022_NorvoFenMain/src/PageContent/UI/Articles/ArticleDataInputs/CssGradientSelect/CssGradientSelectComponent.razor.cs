/*
 * Renders a gradient picker as a preview button showing the current gradient as its inline style,
 * plus a reset button. The preview uses the bound value, or the default when that value is empty.
 * Clicking the preview opens a selection dialog seeded with that effective gradient, and only a
 * confirmed dialog stores and reports a new value. Reset clears the value and reports null, so the
 * preview falls back to the default.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect;

public sealed class CssGradientSelectComponent : RalvenorComponentBase
{
	/// <summary>
	/// The scoped CSS attribute is added to every element, and the same value is repeated inside
	/// the raw markup strings, so changing it means editing both places.
	/// </summary>
	private const string ScopeAttribute = "b-iu1agt1mkb";

	private CssGradientModel? currentValue = null;

	[Parameter]
	public CssGradientModel? Value
	{
		get
		{
			return currentValue;
		}
		set
		{
			// Stores what CssGradientController.CloneModel returns instead of the caller's
			// reference, so the parent's instance and this field stay separate objects.
			currentValue = CssGradientController.CloneModel(value);
		}
	}

	[Parameter]
	public EventCallback<CssGradientModel?> ValueChanged { get; set; }

	[Parameter]
	public CssGradientModel? DefaultValue { get; set; }

	[Inject]
	private MainFormContext? Context { get; set; }

	private CssGradientModel? EffectiveValue
	{
		get
		{
			// Any value that CssGradientController.IsEmpty reports as empty, null included, falls
			// back to DefaultValue, which may itself be null.
			if (!CssGradientController.IsEmpty(Value))
			{
				return Value;
			}

			return DefaultValue;
		}
	}

	private string PreviewStyle
	{
		get
		{
			string value = EffectiveValue.AsString();

			// A whitespace-only gradient string becomes an empty string, so the style attribute
			// and the title fallback treat it as no gradient.
			if (!string.IsNullOrWhiteSpace(value))
			{
				return value;
			}

			return string.Empty;
		}
	}

	private string PreviewTitle
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(PreviewStyle))
			{
				return PreviewStyle;
			}

			return "Kein Farbverlauf";
		}
	}


	private async Task Edit()
	{
		// The dialog is seeded with EffectiveValue, so with no own value it opens on the default
		// gradient.
		CssGradientSelectionComponentResult? result = await CssGradientSelectionComponentHelper.ShowCssGradientSelectionComponent(Modal, EffectiveValue);

		// A null result or a dialog closed without OK leaves Value unchanged and raises no event.
		if (result is not null)
		{
			if (result.ClosedWithOK)
			{
				Value = result.Value;

				// The parent gets its own clone, separate from the instance that the Value setter
				// stored.
				await ValueChanged.InvokeAsync(CssGradientController.CloneModel(result.Value));
			}
		}
	}

	private async Task Reset()
	{
		// After this, EffectiveValue yields DefaultValue on the next render.
		Value = null;

		await ValueChanged.InvokeAsync(null);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center flex-grow-1 gap-1 zp-css-gradient-select");
		builder.AddAttribute(2, ScopeAttribute);

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "flex-grow-1");
		builder.AddAttribute(5, ScopeAttribute);

		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "type", "button");
		builder.AddAttribute(8, "class", "form-control zp-css-gradient-select__preview");
		builder.AddAttribute(9, "style", PreviewStyle);
		builder.AddAttribute(10, "title", PreviewTitle);
		builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Edit));
		builder.AddAttribute(12, ScopeAttribute);
		builder.AddMarkupContent(13, "<span class=\"visually-hidden\" b-iu1agt1mkb>Farbverlauf bearbeiten</span>");
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, ScopeAttribute);

		builder.OpenElement(17, "button");
		builder.AddAttribute(18, "type", "button");
		builder.AddAttribute(19, "class", "btn btn-sm btn-outline-secondary shadow-none");
		builder.AddAttribute(20, "title", "Löschen");
		builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddAttribute(22, ScopeAttribute);
		builder.AddMarkupContent(23, "<i class=\"zp-btn-only-icon bi bi-x\" b-iu1agt1mkb></i>");
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();
	}
}
