// Stand-in for WebView2's CoreWebView2Environment (Microsoft.Web.WebView2.Core): instead of the
// Windows WebView2 runtime it locates Debian's Chromium, which renders the pages.

using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core;

public sealed class CoreWebView2EnvironmentOptions
{
}

public sealed class CoreWebView2Environment
{
    private static readonly string[] BrowserNames = ["chromium", "chromium-browser", "google-chrome"];

    private CoreWebView2Environment(string browserExecutablePath)
    {
        BrowserExecutablePath = browserExecutablePath;
    }

    internal string BrowserExecutablePath { get; }

    /// <summary>
    /// The browser is looked up in <paramref name="browserExecutableFolder"/> first, then on PATH.
    /// </summary>
    public static Task<CoreWebView2Environment> CreateAsync(
        string browserExecutableFolder = null,
        string userDataFolder = null,
        CoreWebView2EnvironmentOptions options = null)
    {
        var folders = (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator);
        if (!string.IsNullOrEmpty(browserExecutableFolder))
            folders = [browserExecutableFolder, .. folders];

        foreach (var folder in folders)
        {
            if (string.IsNullOrEmpty(folder))
                continue;
            foreach (var name in BrowserNames)
            {
                var path = Path.Combine(folder, name);
                if (File.Exists(path))
                    return Task.FromResult(new CoreWebView2Environment(path));
            }
        }

        throw new FileNotFoundException("No Chromium browser found to stand in for the WebView2 runtime.", browserExecutableFolder);
    }

    public Task<CoreWebView2Controller> CreateCoreWebView2ControllerAsync(IntPtr parentWindow)
    {
        return Task.FromResult(new CoreWebView2Controller(new CoreWebView2(this)));
    }
}
