#nullable enable
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.Html.WebView2Simple.Browser;

/// <summary>
/// Pairs the browser control with a flag set only after successful engine initialization.
/// </summary>
internal sealed class BrowserInstanceInformation
{
    public NorvoFenWebView2WebBrowserControl? Browser { get; set; }

    public bool IsBrowserInitialized { get; set; }
}
