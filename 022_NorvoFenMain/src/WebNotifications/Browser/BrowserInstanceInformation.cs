/*
 * Pairs one created browser control with whether its WebView2 core finished initializing
 * successfully.
 */
using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.WebNotifications.Browser;

internal sealed class BrowserInstanceInformation
{
    #region Public Properties

    public NorvoFenWebView2WebBrowserControl Browser { get; set; }

    public bool IsBrowserInitialized { get; set; }

    #endregion Public Properties
}
