// Stand-in for WebView2's CoreWebView2Controller (Microsoft.Web.WebView2.Core): holds the bounds
// that the headless Chromium renders at.

using System.Drawing;

namespace Microsoft.Web.WebView2.Core;

public sealed class CoreWebView2Controller
{
    internal CoreWebView2Controller(CoreWebView2 coreWebView2)
    {
        CoreWebView2 = coreWebView2;
        coreWebView2.Controller = this;
    }

    public CoreWebView2 CoreWebView2 { get; }

    public CoreWebView2BoundsMode BoundsMode { get; set; }

    public Rectangle Bounds { get; set; }

    public void Close()
    {
        CoreWebView2.Close();
    }
}
