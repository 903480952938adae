/*
 * Renders a DevExpress DxLoadingPanel inside a plain div. The panel is always visible, with no
 * background shading, a spinning indicator and text aligned to the right. The text is
 * AlternativeText, or the German default when that is missing.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.UI.Shared
{
    public sealed class LoadingSpinner : ComponentBase
    {
        [Parameter]
        public string CssClass { get; set; } = "zp-loading-panel-spinner";
        [Parameter]
        public string? AlternativeText { get; set; }

        /// <summary>
        /// Unlike Loading, the text goes to the panel as a plain string parameter, not as markup.
        /// Null or empty AlternativeText yields "Laden…".
        /// </summary>
        private string text
        {
            get
            {
                if (!string.IsNullOrEmpty(AlternativeText))
                    return AlternativeText;

                return "Laden…";
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // Parameters are set by name as strings. A name that DxLoadingPanel does not declare
            // fails only at render time, not at build time.
            __builder.OpenComponent<DxLoadingPanel>(1);
            __builder.AddComponentParameter(2, "ApplyBackgroundShading", false);
            __builder.AddComponentParameter(3, "IndicatorAreaVisible", false);
            __builder.AddComponentParameter(4, "IndicatorAnimationType", WaitIndicatorAnimationType.Spin);
            __builder.AddComponentParameter(5, "TextAlignment", LoadingPanelTextAlignment.Right);
            __builder.AddComponentParameter(6, "Visible", true);
            __builder.AddComponentParameter(7, "Text", text);
            __builder.AddComponentParameter(8, "CssClass", CssClass);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }
}
