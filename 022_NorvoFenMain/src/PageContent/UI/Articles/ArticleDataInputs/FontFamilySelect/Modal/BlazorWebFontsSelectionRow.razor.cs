/*
 * Renders one font entry in the web font dialog as a button showing the family and, when known,
 * its variant count. A click reports the font through OnSelect, and a double click reports it
 * through OnConfirm. IsSelected adds the active class, and Font must be set, since its Family is
 * read without a null check.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;

public sealed class BlazorWebFontsSelectionRow : ComponentBase
{
	/// <summary>
	/// Added to every element the row renders.
	/// </summary>
	private const string ScopeAttribute = "b-ihsk754etp";

	[Parameter]
	public GoogleFontModel Font { get; set; }

	[Parameter]
	public bool IsSelected { get; set; }

	[Parameter]
	public EventCallback<GoogleFontModel> OnSelect { get; set; }

	[Parameter]
	public EventCallback<GoogleFontModel> OnConfirm { get; set; }

	private string MetaText
	{
		get
		{
			// Null variants count as zero.
			int count = Font.Variants?.Length ?? 0;
			if (count <= 0)
			{
				return string.Empty;
			}
			// German singular or plural: 1 gives "1 Schnitt", 4 gives "4 Schnitte".
			return $"{count} Schnitt{((count == 1) ? string.Empty : "e")}";
		}
	}

	private async Task SelectAsync()
	{
		await OnSelect.InvokeAsync(Font);
	}

	private async Task ConfirmAsync()
	{
		await OnConfirm.InvokeAsync(Font);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "type", "button");
		// Unselected rows keep a trailing space in the class value.
		builder.AddAttribute(2, "class", "zp-webfonts-dialog-row " + (IsSelected ? "active" : null));
		builder.AddAttribute(3, "title", Font.Family);
		builder.AddAttribute(4, "data-webfonts-dialog-role", "row");
		builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectAsync));
		// Browsers fire click events before dblclick, so confirming a row also selects it first.
		builder.AddAttribute(6, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmAsync));
		builder.AddAttribute(7, ScopeAttribute);

		builder.OpenElement(8, "span");
		builder.AddAttribute(9, "class", "zp-webfonts-dialog-row__family");
		builder.AddAttribute(10, ScopeAttribute);
		builder.AddContent(11, Font.Family);
		builder.CloseElement();

		// A zero count yields an empty MetaText, so the meta span is left out.
		if (!string.IsNullOrWhiteSpace(MetaText))
		{
			builder.OpenElement(12, "span");
			builder.AddAttribute(13, "class", "zp-webfonts-dialog-row__meta");
			builder.AddAttribute(14, ScopeAttribute);
			builder.AddContent(15, MetaText);
			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
