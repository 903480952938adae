/*
 * Registers the bound object under the name norvoFenCallerAsync, reachable from script via
 * chrome.webview.hostObjects; CoreWebView2 must already exist.
 */
using Microsoft.Web.WebView2.WinForms;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication
{
    internal static class JavaScriptToCSharpCallerAsyncBoundObjectRegistration
    {
        public static void Register(WebView2 browser, SyntaxEditorGetSetScriptCommunicator communicator)
        {
            browser.CoreWebView2.AddHostObjectToScript("norvoFenCallerAsync", new JavaScriptToCSharpCallerAsyncBoundObject(communicator));
        }
    }
}
