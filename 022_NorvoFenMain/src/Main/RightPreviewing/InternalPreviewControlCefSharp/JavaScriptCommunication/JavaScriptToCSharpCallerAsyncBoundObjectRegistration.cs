using Microsoft.Web.WebView2.WinForms;
using System;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;

internal static class JavaScriptToCSharpCallerAsyncBoundObjectRegistration
{
    /// <summary>
    /// Must be called after CoreWebView2 is initialized; otherwise it throws. In page script the
    /// object is exposed under the name "norvoFenCallerAsync", so that name must match what page
    /// script uses.
    /// </summary>
    public static JavaScriptToCSharpCallerAsyncBoundObject Register(WebView2 browser,
        PreviewGetSetScriptCommunicator communicator)
    {
        if (browser.CoreWebView2 is null)
        {
            throw new InvalidOperationException("The browser.CoreWebView2 property is null.");
        }

        var result = new JavaScriptToCSharpCallerAsyncBoundObject(communicator);
        browser.CoreWebView2.AddHostObjectToScript("norvoFenCallerAsync", result);

        return result;
    }
}
