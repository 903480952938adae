/*
 * Holds a created browser control and whether its WebView2 initialization succeeded.
 */
#nullable enable
using NorvoFen.Main.Html.CefSharp;


namespace NorvoFen.Main.Html.CefSharpSimple.Browser;

internal sealed class BrowserInstanceInformation
{
    public NorvoFenCefSharpWebBrowserControl? Browser { get; set; }

    public bool IsBrowserInitialized { get; set; }
}
