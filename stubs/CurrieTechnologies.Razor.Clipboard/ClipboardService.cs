// Stand-in for CurrieTechnologies.Razor.Clipboard's ClipboardService: hands text to and from the
// browser's asynchronous clipboard (navigator.clipboard) through JS interop.

using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace CurrieTechnologies.Razor.Clipboard;

public class ClipboardService
{
    private readonly IJSRuntime _jsRuntime;

    public ClipboardService(IJSRuntime jsRuntime) => _jsRuntime = jsRuntime;

    public ValueTask<string> ReadTextAsync() => _jsRuntime.InvokeAsync<string>("navigator.clipboard.readText");

    public ValueTask WriteTextAsync(string text) => _jsRuntime.InvokeVoidAsync("navigator.clipboard.writeText", text);
}

public static class ClipboardServiceCollectionExtensions
{
    public static IServiceCollection AddClipboard(this IServiceCollection services) =>
        services.AddScoped<ClipboardService>();
}
