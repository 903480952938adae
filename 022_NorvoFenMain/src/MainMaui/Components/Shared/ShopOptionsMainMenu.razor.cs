/*
 * Renders one div with a configurable CSS class, defaulting to zp-loading-panel, holding a loading
 * caption; the default "Laden…" is used unless AlternativeText is non-empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Toasts;
using NorvoFen.Main.MainMaui.Components.Widgets;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Shared;

public sealed class Loading : ComponentBase
{
    [Parameter]
    public string CssClass { get; set; } = "zp-loading-panel";

    [Parameter]
    public string AlternativeText { get; set; }

    /// <summary>
    /// Wrapped in MarkupString, so any HTML in AlternativeText is rendered as markup instead of
    /// being shown as text.
    /// </summary>
    private MarkupString text => new MarkupString(string.IsNullOrEmpty(AlternativeText) ? "Laden…" : AlternativeText) ;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass);
        builder.AddContent(2, text);
        builder.CloseElement();
    }
}
