/*
 * Writes Text, trimmed, to the browser console each time parameters are set, unless console
 * logging is switched off or Text is blank.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.Shared;

public class QuickClientConsoleLogCall: ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; } = default!;

    [Parameter]
    public string? Text { get; set; }
    [Parameter]
    public JsConsoleLogMode LogMode { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();


        if (!Base.JSRuntimeExtensions.WantLogToBrowserConsole) return;

        // Whitespace-only text is skipped as well, so the trim below never produces an empty
        // message.
        if (string.IsNullOrWhiteSpace(Text)) return;
        var t = Text?.Trim();
        await JSRuntime.LogToBrowserConsoleLogTyped(LogMode, t);
    }
}
