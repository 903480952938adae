/*
 * Lays out every page. An empty LoadingOverlay element comes first, then the routed page body
 * inside the div with id zp-main-body, then a static loading panel with an image and a default
 * text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.UI.Base;
namespace NorvoFen.Main.UI.Shared;

public class MainLayout : RalvenorLayoutComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }
    [Inject]
    private NavigationManager NavigationManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // OpenElement writes a literal element named LoadingOverlay with no attributes or content.
        __builder.OpenElement(0, "LoadingOverlay");
        __builder.CloseElement();
        __builder.AddMarkupContent(1, "\r\n\r\n");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "id", "zp-main-body");
        // Body is the routed page content supplied to the layout; everything around it is rendered
        // for every page.
        __builder.AddContent(4, Body);
        __builder.CloseElement();
        __builder.AddMarkupContent(5, "\r\n\r\n");
        // Static markup that no C# code here updates. The text div carries its default text twice,
        // as content and in data-default-text.
        __builder.AddMarkupContent(6, "<div id=\"loading-panel\"><div class=\"loading-panel-inner\"><div class=\"loading-panel-overlay\"></div>\r\n\t\t<img src=\"images/loading.svg\" alt>\r\n\t\t<div class=\"loading-panel-text\" id=\"loading-panel-text\" data-default-text=\"Laden…\">Laden…</div></div></div>");
    }
}
