/*
 * Renders the group in one of two layouts. When the definition has ShowAsPopup or ShowAsDialog
 * set, the group editor is placed inside a DevExpress drop-down box, followed by a label showing
 * the collapsed name. Otherwise a toggle button switches showMore, and the editor is rendered
 * inline only while the group is expanded. Both layouts give ArticleSurfaceEditorComponent the
 * group definition and the model's Provider and Style, or null when there is no Model.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.StyleGroup
{
	public sealed partial class StyleGroupDataInputComponent : DataInputComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// Either flag selects the drop-down layout; the early return keeps the toggle layout
			// from also being rendered.
			if ((RealFieldDefinition?.ShowAsPopup ?? false) || (RealFieldDefinition?.ShowAsDialog ?? false))
			{
				__builder.OpenElement(0, "div");
				__builder.AddAttribute(1, "class", "zp-form-control zp-style-group-field");
				__builder.OpenComponent<DxDropDownBox>(2);
				// The box always shows an empty value and is not validated; the group's name
				// appears in the label after it instead.
				__builder.AddComponentParameter(3, "Value", string.Empty);
				__builder.AddComponentParameter(4, "ValidationEnabled", (bool?)false);
				__builder.AddComponentParameter(5, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
				__builder.AddComponentParameter(6, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
				__builder.AddComponentParameter(7, "NullText", "");
				// The input uses the per-instance id that OnDropDownVisibleChanged passes to the
				// script functions.
				__builder.AddComponentParameter(8, "InputId", this.dropDownInputId);
				__builder.AddComponentParameter(9, "DropDownVisibleChanged", EventCallback.Factory.Create<bool>(this, OnDropDownVisibleChanged));
				__builder.AddComponentParameter(10, "CssClass", "w-100");
				// The drop-down body renders the group's nested fields through the same editor
				// component that the inline layout uses.
				__builder.AddAttribute(11, "DropDownBodyTemplate", (RenderFragment<DropDownBoxTemplateContext>)(context => __builder2 =>
				{
					__builder2.OpenComponent<ArticleSurfaceEditorComponent>(12);
					__builder2.AddComponentParameter(13, "ParentGroup", RealFieldDefinition);
					__builder2.AddComponentParameter(14, "Provider", Model?.Provider);
					__builder2.AddComponentParameter(15, "Style", Model?.Style);
					__builder2.CloseComponent();
				}));
				__builder.CloseComponent();
				__builder.AddMarkupContent(16, "\r\n\t\t");
				__builder.OpenElement(17, "label");
				__builder.AddContent(18, collapsedNameIntelligent);
				__builder.CloseElement();
				__builder.CloseElement();
				return;
			}

			// In the inline layout, the button's class, title and aria-pressed all follow
			// showMore.
			__builder.OpenElement(19, "button");
			__builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowMode));
			__builder.AddAttribute(21, "class", GetButtonCss());
			__builder.AddAttribute(22, "style", "min-width: 0");
			__builder.AddAttribute(23, "title", GetButtonTitle());
			__builder.AddAttribute(24, "aria-pressed", showMore);
			// Expanded shows a minus icon and the full name; collapsed shows a plus icon and the
			// collapsed name.
			if (showMore)
			{
				__builder.AddMarkupContent(25, "<i class=\"bi bi-dash-circle\"></i>");
				__builder.AddContent(26, RealFieldDefinition?.NameIntelligent);
			}
			else
			{
				__builder.AddMarkupContent(27, "<i class=\"bi bi-plus-circle\"></i>");
				__builder.AddContent(28, RealFieldDefinition?.CollapsedNameIntelligent);
			}
			__builder.CloseElement();

			// The editor is added to the render tree only while expanded, so collapsing removes
			// the component instance.
			if (showMore)
			{
				__builder.OpenComponent<ArticleSurfaceEditorComponent>(29);
				__builder.AddComponentParameter(30, "ParentGroup", RealFieldDefinition);
				__builder.AddComponentParameter(31, "Provider", Model?.Provider);
				__builder.AddComponentParameter(32, "Style", Model?.Style);
				__builder.CloseComponent();
			}
		}
	}
}
