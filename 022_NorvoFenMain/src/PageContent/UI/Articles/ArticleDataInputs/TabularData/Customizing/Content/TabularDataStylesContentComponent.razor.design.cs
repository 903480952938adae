/*
 * Renders the styles panel, only once Model.Configuration exists, in three titled groups: table
 * head, odd rows and even rows. The head group adds a visibility switch bound to showTableHead.
 * Each group then shows a pair of colour pickers for text colour and background colour. Every
 * picker reads its value from one of the colour properties and writes back through ColorChanged. A
 * pick therefore runs the property setter, which updates the matching attribute string and raises
 * OnContentChanged. Headings and labels are literal markup, and sequence numbers must stay unique
 * and stable for Blazor's render diffing.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content {
	using System;
	using System.Drawing;
	using System.Linq.Expressions;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.CompilerServices;
	using Microsoft.AspNetCore.Components.Rendering;
	using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect;
	
	
	public sealed partial class TabularDataStylesContentComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The whole panel is hidden while Configuration is null, so no control can fire a
			// change that the setters would discard.
			if (Model?.Configuration != null)
			{
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "class", "zp-form-control d-flex flex-column gap-4");
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "d-flex flex-column gap-1");
				builder.OpenElement(4, "div");
				builder.AddAttribute(5, "class", "d-flex gap-3");
				builder.AddMarkupContent(6, "<h2>Tabellenkopf</h2>\r\n                ");
				// Switch-styled check box; toggling it runs the showTableHead setter, which stores
				// the flag and raises the content-changed notification.
				builder.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(7);
				builder.AddComponentParameter(8, "CheckType", DevExpress.Blazor.CheckType.Switch);
				builder.AddComponentParameter(9, "Checked", showTableHead);
				builder.AddComponentParameter(10, "CheckedChanged", EventCallback.Factory.Create<bool>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => showTableHead = value, showTableHead)));
				builder.AddComponentParameter(11, "CheckedExpression", (Expression<Func<bool>>)(() => showTableHead));
				// ChildContent supplies the caption text shown beside the switch.
				builder.AddComponentParameter(12, "ChildContent", (RenderFragment)(childBuilder =>
				{
					childBuilder.AddContent(13, "Sichtbar");
				}));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(14, "\r\n            ");
				builder.OpenElement(15, "div");
				builder.AddAttribute(16, "class", "d-flex gap-3");
				builder.OpenElement(17, "div");
				builder.AddAttribute(18, "class", "flex-grow-1");
				builder.AddMarkupContent(19, "<label>Textfarbe</label>\r\n\t\t\t\t    ");
				builder.OpenComponent<ColorSelectComponent>(20);
				// Transparent is offered as the default colour; if the picker reports
				// "transparent" or an empty string, the setter removes the CSS property instead of
				// writing it.
				builder.AddComponentParameter(21, "DefaultColor", (Color?)Color.Transparent);
				// The getter parses the colour out of HtmlAttributesHeadRow on every render, so
				// the picker shows edits made elsewhere once this component re-renders.
				builder.AddComponentParameter(22, "Color", tableHeadTextColor);
				// Writes back through the tableHeadTextColor setter; because the callback is
				// created with this component as receiver, Blazor re-renders this component after
				// the callback completes.
				builder.AddComponentParameter(23, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => tableHeadTextColor = value, tableHeadTextColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(24, "\r\n                ");
				builder.OpenElement(25, "div");
				builder.AddAttribute(26, "class", "flex-grow-1");
				builder.AddMarkupContent(27, "<label>Hintergrundfarbe</label>\r\n\t\t\t\t    ");
				builder.OpenComponent<ColorSelectComponent>(28);
				builder.AddComponentParameter(29, "DefaultColor", (Color?)Color.Transparent);
				// Uses the same head-row attribute string as the text colour but reads and writes
				// background-color, so the two pickers edit one string without overwriting each
				// other's property.
				builder.AddComponentParameter(30, "Color", tableHeadBackgroundColor);
				builder.AddComponentParameter(31, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => tableHeadBackgroundColor = value, tableHeadBackgroundColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(32, "\r\n\r\n        ");
				builder.OpenElement(33, "div");
				builder.AddAttribute(34, "class", "d-flex flex-column gap-1");
				builder.AddMarkupContent(35, "<h2>Ungerade Zeilen</h2>\r\n            ");
				builder.OpenElement(36, "div");
				builder.AddAttribute(37, "class", "d-flex gap-3");
				builder.OpenElement(38, "div");
				builder.AddAttribute(39, "class", "flex-grow-1");
				builder.AddMarkupContent(40, "<label>Textfarbe</label>\r\n\t\t\t\t    ");
				builder.OpenComponent<ColorSelectComponent>(41);
				builder.AddComponentParameter(42, "DefaultColor", (Color?)Color.Transparent);
				// Odd-row pickers follow the head-row pattern but target HtmlAttributesOddRows.
				builder.AddComponentParameter(43, "Color", oddRowsTextColor);
				builder.AddComponentParameter(44, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => oddRowsTextColor = value, oddRowsTextColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(45, "\r\n                ");
				builder.OpenElement(46, "div");
				builder.AddAttribute(47, "class", "flex-grow-1");
				builder.AddMarkupContent(48, "<label>Hintergrundfarbe</label>\r\n\t\t\t\t    ");
				builder.OpenComponent<ColorSelectComponent>(49);
				builder.AddComponentParameter(50, "DefaultColor", (Color?)Color.Transparent);
				builder.AddComponentParameter(51, "Color", oddRowsBackgroundColor);
				builder.AddComponentParameter(52, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => oddRowsBackgroundColor = value, oddRowsBackgroundColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(53, "\r\n\r\n        ");
				builder.OpenElement(54, "div");
				builder.AddAttribute(55, "class", "d-flex flex-column gap-1");
				builder.AddMarkupContent(56, "<h2>Gerade Zeilen</h2>\r\n            ");
				builder.OpenElement(57, "div");
				builder.AddAttribute(58, "class", "d-flex gap-3");
				builder.OpenElement(59, "div");
				builder.AddAttribute(60, "class", "flex-grow-1");
				builder.AddMarkupContent(61, "<label>Textfarbe</label>\r\n\t\t\t        ");
				builder.OpenComponent<ColorSelectComponent>(62);
				builder.AddComponentParameter(63, "DefaultColor", (Color?)Color.Transparent);
				// Even-row pickers target HtmlAttributesEvenRows; only the attribute string
				// differs from the two groups above.
				builder.AddComponentParameter(64, "Color", evenRowsTextColor);
				builder.AddComponentParameter(65, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => evenRowsTextColor = value, evenRowsTextColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(66, "\r\n                ");
				builder.OpenElement(67, "div");
				builder.AddAttribute(68, "class", "flex-grow-1");
				builder.AddMarkupContent(69, "<label>Hintergrundfarbe</label>\r\n\t\t\t        ");
				builder.OpenComponent<ColorSelectComponent>(70);
				builder.AddComponentParameter(71, "DefaultColor", (Color?)Color.Transparent);
				builder.AddComponentParameter(72, "Color", evenRowsBackgroundColor);
				builder.AddComponentParameter(73, "ColorChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => evenRowsBackgroundColor = value, evenRowsBackgroundColor)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
		}
	}
}
