// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms's service registration: the
// served WebView services (renderer, JS runtime, navigation) of Microsoft.AspNetCore.Components.WebView.

using Microsoft.AspNetCore.Components.WebView.WindowsForms;

namespace Microsoft.Extensions.DependencyInjection;

internal sealed class BlazorWebViewDeveloperTools
{
    public bool Enabled { get; init; }
}

public interface IWindowsFormsBlazorWebViewBuilder
{
    IServiceCollection Services { get; }
}

public static class BlazorWebViewServiceCollectionExtensions
{
    private sealed class WindowsFormsBlazorWebViewBuilder(IServiceCollection services) : IWindowsFormsBlazorWebViewBuilder
    {
        public IServiceCollection Services { get; } = services;
    }

    public static IWindowsFormsBlazorWebViewBuilder AddWindowsFormsBlazorWebView(this IServiceCollection services)
    {
        services.AddBlazorWebView();
        return new WindowsFormsBlazorWebViewBuilder(services);
    }

    /// <summary>Lets the BlazorWebView open the browser's developer tools (F12).</summary>
    public static IServiceCollection AddBlazorWebViewDeveloperTools(this IServiceCollection services) =>
        services.AddSingleton(new BlazorWebViewDeveloperTools { Enabled = true });
}
