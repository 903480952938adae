/*
 * Renders one div with a configurable CSS class that holds a loading text, either AlternativeText
 * or the German default.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.UI.Base;
namespace NorvoFen.Main.UI.Shared
{
    /// <summary>
    /// Wird während der Ladephase gezeigt.
    /// </summary>
    public sealed class Loading : ComponentBase
    {
        [Parameter]
        public string CssClass { get; set; } = "zp-loading-panel";
        [Parameter]
        public string? AlternativeText { get; set; }

        /// <summary>
        /// Null or empty AlternativeText falls back to "Laden…". The result is wrapped as
        /// MarkupString, so it is written into the div as markup rather than as encoded text, and
        /// HTML tags in it take effect.
        /// </summary>
        private MarkupString text => new MarkupString(string.IsNullOrEmpty(AlternativeText) ? "Laden…" : AlternativeText);

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", CssClass);
            __builder.AddContent(2, text);
            __builder.CloseElement();
        }
    }
}
