using Microsoft.Web.WebView2.WinForms;

namespace NorvoFen.Main.WebAccess
{
    internal static partial class WebView2Helper
    {
        /// <summary>
        /// Shows the HTML source of the page that the browser shows ("view-source:" of its address);
        /// the browser's Back returns to the page. Does nothing before the browser is initialized or
        /// while it shows no page.
        /// </summary>
        public static void ViewSource(WebView2 browser)
        {
            var url = browser?.Source?.ToString();
            if (browser?.CoreWebView2 == null || string.IsNullOrEmpty(url) || url == @"about:blank") return;

            browser.CoreWebView2.Navigate(@"view-source:" + url);
        }
    }
}
