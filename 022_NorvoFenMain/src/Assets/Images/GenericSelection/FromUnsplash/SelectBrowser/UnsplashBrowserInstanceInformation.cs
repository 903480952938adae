using NorvoFen.Main.Html.WebView2;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowser;

/// <summary>
///     Small holder with the WebView2 control and an initialization-completed flag.
/// </summary>
internal sealed class UnsplashBrowserInstanceInformation
{
    /// <summary>
    /// This is assigned once in CreateAndBind and read through the owner control.
    /// </summary>
    public NorvoFenWebView2WebBrowserControl Browser { get; set; }

    /// <summary>
    /// This becomes true only after a successful CoreWebView2 initialization, and it is never
    /// reset.
    /// </summary>
    public bool IsBrowserInitialized { get; set; }
}
