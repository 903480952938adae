/*
 * Renders the optional link switches and the extra-attributes box for the hyperlink modal. Nothing
 * is rendered unless both Model and Results are set. Which controls appear follows the Model.Infos
 * flags, while the values are read from and written to Results.Result, so edits take effect on the
 * shared result object at once.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class HyperLinkMoreSettingsComponent : ComponentBase
{
    [Parameter] public SelectInsertUrlHyperLinkComponentModel? Model { get; set; }
    [Parameter] public SelectInsertUrlHyperLinkComponentResult? Results { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Both parameters must be present; otherwise the component renders no markup at all.
        if (Model != null && Results != null)
        {
            // The padded wrapper is emitted only when at least one of the two switches will be
            // shown, so no empty spacing div is left behind.
            if (Model.Infos.CanEnterLinkTarget || Model.Infos.CanEnterNoFollow)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "pb-3");

                if (Model.Infos.CanEnterLinkTarget)
                {
                    builder.OpenComponent<DxCheckBox<bool>>(2);
                    builder.AddComponentParameter(3, "CheckType", CheckType.Switch);
                    // Checked, CheckedChanged and CheckedExpression form a two-way binding, so
                    // toggling the switch sets Results.Result.NewWindow directly.
                    builder.AddComponentParameter(4, "Checked", Results.Result.NewWindow);
                    builder.AddComponentParameter(5, "CheckedChanged",
                        EventCallback.Factory.Create<bool>(this, value => Results.Result.NewWindow = value));
                    builder.AddComponentParameter(6, "CheckedExpression",
                        (Expression<Func<bool>>)(() => Results.Result.NewWindow));
                    builder.AddComponentParameter(7, "ChildContent",
                        (RenderFragment)(content => content.AddContent(8, "Neues Fenster")));
                    builder.CloseComponent();
                }

                if (Model.Infos.CanEnterNoFollow)
                {
                    builder.OpenComponent<DxCheckBox<bool>>(9);
                    builder.AddComponentParameter(10, "CheckType", CheckType.Switch);
                    // Same two-way binding pattern, here for Results.Result.NoFollow.
                    builder.AddComponentParameter(11, "Checked", Results.Result.NoFollow);
                    builder.AddComponentParameter(12, "CheckedChanged",
                        EventCallback.Factory.Create<bool>(this, value => Results.Result.NoFollow = value));
                    builder.AddComponentParameter(13, "CheckedExpression",
                        (Expression<Func<bool>>)(() => Results.Result.NoFollow));
                    builder.AddComponentParameter(14, "ChildContent",
                        (RenderFragment)(content => content.AddMarkupContent(15, "„nofollow“ für Google")));
                    builder.CloseComponent();
                }

                builder.CloseElement();
            }

            // Independent of the switch block, so this box can appear alone when only
            // CanEnterMoreHtmlAttributes is set.
            if (Model.Infos.CanEnterMoreHtmlAttributes)
            {
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "zp-form-control");

                builder.OpenComponent<DxTextBox>(18);
                builder.AddComponentParameter(19, "NullText", "");
                builder.AddComponentParameter(20, "CssClass", "w-100");
                // The typed text is stored unchanged in Results.Result.AdditionalHtmlAttributes
                // through the TextChanged callback.
                builder.AddComponentParameter(21, "Text", Results.Result.AdditionalHtmlAttributes);
                builder.AddComponentParameter(22, "TextChanged",
                    EventCallback.Factory.Create<string>(this, value => Results.Result.AdditionalHtmlAttributes = value));
                builder.AddComponentParameter(23, "TextExpression",
                    (Expression<Func<string>>)(() => Results.Result.AdditionalHtmlAttributes));
                builder.CloseComponent();

                builder.AddMarkupContent(24, "\r\n            ");
                builder.AddMarkupContent(25, "<label>Zusätzliche HTML-Attribute</label>");
                builder.CloseElement();
            }
        }
    }
}
