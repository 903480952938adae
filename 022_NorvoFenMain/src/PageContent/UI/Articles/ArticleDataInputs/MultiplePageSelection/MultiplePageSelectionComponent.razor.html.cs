/*
 * Renders the selection button and a short status text. The button opens the edit dialog through
 * ShowModal, and the text shows how many pages are selected.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	public sealed partial class MultiplePageSelectionComponent : RalvenorComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "d-flex align-items-center gap-2");
			__builder.OpenElement(2, "button");
			__builder.AddAttribute(3, "type", "button");
			__builder.AddAttribute(4, "class", "btn btn-primary");
			__builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowModal));
			// The button's label is an icon plus the text "Auswählen".
			__builder.AddMarkupContent(6, "<i class=\"bi bi-plus-circle\"></i> Auswählen\r\n\t");
			__builder.CloseElement();
			__builder.AddMarkupContent(7, "\r\n\r\n\t");
			__builder.OpenElement(8, "span");
			// There are three outcomes: null or empty shows a muted "Keine Seiten ausgewählt", a
			// count of 1 shows fixed singular text, and a count of 3 shows "3 Seiten ausgewählt".
			// Each branch uses its own sequence numbers so Blazor's diff treats them as distinct
			// content.
			List<SelectedPageInListViewModel>? a = Pages; if (a is null or { Count: <=0 })
			{
				__builder.AddMarkupContent(9, "<span class=\"text-muted\">Keine Seiten ausgewählt</span>");
			}
			else if (Pages!.Count == 1)
			{
				__builder.AddMarkupContent(10, "<span class=\"text-primary\">\r\n\t\t\t\t1 Seite ausgewählt\r\n\t\t\t</span>");
			}
			else if (Pages.Count>1)
			{
				// Only the plural case builds the span from parts, because the count has to be
				// inserted as content.
				__builder.OpenElement(11, "span");
				__builder.AddAttribute(12, "class", "text-primary");
				__builder.AddContent(13, Pages.Count);
				__builder.AddMarkupContent(14, " Seiten ausgewählt\r\n\t\t\t");
				__builder.CloseElement();
			}
			__builder.CloseElement();
			__builder.CloseElement();
		}
	}
}
