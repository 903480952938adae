/*
 * Renders no markup. Each time its parameters are set, it writes the trimmed Text to the browser
 * console in the given LogMode. This happens only while the global switch WantLogToBrowserConsole
 * is on and Text is not blank.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Runtime.CompilerServices;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.UI.Shared;

public class QuickClientConsoleLogCall : ComponentBase
{
    [Inject]
    private Microsoft.JSInterop.IJSRuntime JSRuntime { get; set; } = null!;

    [Parameter]
    public string? Text { get; set; }

    [Parameter]
    public JsConsoleLogMode LogMode { get; set; }

    /// <summary>
    /// Left empty, so the component adds nothing to the page; its only effect is the console call.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Whitespace-only Text is skipped, so after the check the trimmed text is never empty.
        if (JSRuntimeExtensions.WantLogToBrowserConsole &&
            !string.IsNullOrWhiteSpace(Text))
        {
            var displayText = Text?.Trim();
            await JSRuntime.LogToBrowserConsoleLogTyped(LogMode, displayText!);
        }
    }
}
