/*
 * Renders a visible DevExpress loading panel wrapped in a plain div, showing only its text, with
 * no background shading and no indicator area; the two parameters set the text and the CSS class.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.MainMaui.Components.Shared;

public sealed class LoadingSpinner: ComponentBase
{
    [Parameter]
    public string? AlternativeText { get; set; }
    /// <summary>
    /// Falls back to the fixed default whenever AlternativeText is null or empty, so a caller
    /// passing "" still gets the default text.
    /// </summary>
    private string text => !String.IsNullOrEmpty(AlternativeText) ? AlternativeText : "Laden…";
    [Parameter]
    public string CssClass { get; set; } = "zp-loading-panel-spinner";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenComponent<DxLoadingPanel>(1);
        builder.AddComponentParameter(2, "ApplyBackgroundShading", false);
        builder.AddComponentParameter(3, "IndicatorAreaVisible", false);
        // default() passes the zero-valued member of each enum rather than naming one.
        builder.AddComponentParameter(4, "IndicatorAnimationType", default(WaitIndicatorAnimationType));
        builder.AddComponentParameter(5, "TextAlignment", default(LoadingPanelTextAlignment));
        builder.AddComponentParameter(6, "Visible", true);
        builder.AddComponentParameter(7, "Text", text);
        builder.AddComponentParameter(8, "CssClass", CssClass);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
