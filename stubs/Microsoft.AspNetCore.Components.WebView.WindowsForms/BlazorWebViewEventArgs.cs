// Stand-in for the event arguments of Microsoft.AspNetCore.Components.WebView.WindowsForms's
// BlazorWebView: raised before the WebView2 environment is made and after the browser is ready.

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Microsoft.AspNetCore.Components.WebView;

public class BlazorWebViewInitializingEventArgs : EventArgs
{
    public string? BrowserExecutableFolder { get; set; }
    public string? UserDataFolder { get; set; }
    public CoreWebView2EnvironmentOptions? EnvironmentOptions { get; set; }
}

public class BlazorWebViewInitializedEventArgs : EventArgs
{
    public WebView2 WebView { get; internal set; } = null!;
}
