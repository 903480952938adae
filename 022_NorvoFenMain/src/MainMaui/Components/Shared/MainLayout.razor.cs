/*
 * Lays out every page as an empty LoadingOverlay element, then the routed page Body inside the div
 * with id zp-main-body, then a static loading panel whose text element carries a data-default-text
 * attribute.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.Shared;

public class MainLayout: ZetaLayoutComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; } = default!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // OpenElement with this name emits a raw HTML element called LoadingOverlay, not a Razor
        // component.
        builder.OpenElement(0, "LoadingOverlay");
        builder.CloseElement();
        builder.AddMarkupContent(1, "\n\n");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "id", "zp-main-body");
        builder.AddContent(4, Body);
        builder.CloseElement();
        builder.AddMarkupContent(5, "\n\n");
        // Added as one markup frame, so this panel is emitted as fixed HTML regardless of
        // component state.
        builder.AddMarkupContent(6,
            "<div id=\"loading-panel\"><div class=\"loading-panel-inner\"><div class=\"loading-panel-overlay\"></div>\n\t\t<img src=\"images/loading.svg\" alt>\n\t\t<div class=\"loading-panel-text\" id=\"loading-panel-text\" data-default-text=\"Laden…\">Laden…</div></div></div>");
    }
}
