// Stand-in part of Microsoft.AspNetCore.Components.WebView.WindowsForms: joins the served
// WebViewManager (renderer, interop, static content, blazor.webview.js) to a WebView2 control:
// requests to the app's address are answered from the content folder, messages go both ways
// through the WebView2 message channel.

using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.FileProviders;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms;

internal sealed class WebView2WebViewManager : WebViewManager
{
    internal static readonly Uri AppOrigin = new("https://0.0.0.1/");

    private readonly WebView2 _webView;

    public WebView2WebViewManager(WebView2 webView, IServiceProvider services, Dispatcher dispatcher,
        IFileProvider fileProvider, JSComponentConfigurationStore jsComponents, string hostPageRelativePath)
        : base(services, dispatcher, AppOrigin, fileProvider, jsComponents, hostPageRelativePath)
    {
        _webView = webView;
    }

    public async Task AttachAsync()
    {
        var core = _webView.CoreWebView2;
        core.AddWebResourceRequestedFilter($"{AppOrigin}*", CoreWebView2WebResourceContext.All);
        core.WebResourceRequested += (_, e) =>
        {
            var allowFallback = e.ResourceContext == CoreWebView2WebResourceContext.Document;
            if (TryGetResponseContent(e.Request.Uri, allowFallback, out var statusCode, out var statusMessage,
                    out var content, out var headers))
            {
                var headerText = string.Join(Environment.NewLine, headers.Select(h => $"{h.Key}: {h.Value}"));
                e.Response = core.Environment.CreateWebResourceResponse(content, statusCode, statusMessage, headerText);
            }
        };
        core.WebMessageReceived += (_, e) => MessageReceived(new Uri(e.Source), e.TryGetWebMessageAsString());

        await core.AddScriptToExecuteOnDocumentCreatedAsync(
            "window.external = { sendMessage: m => window.chrome.webview.postMessage(m), " +
            "receiveMessage: cb => window.chrome.webview.addEventListener('message', e => cb(e.data)) };");
    }

    protected override void NavigateCore(Uri absoluteUri) => _webView.Source = absoluteUri;

    protected override void SendMessage(string message) => _webView.CoreWebView2.PostWebMessageAsString(message);
}
