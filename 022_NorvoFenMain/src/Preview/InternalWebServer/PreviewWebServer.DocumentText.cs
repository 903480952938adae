using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using HttpServer;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    public sealed partial class PreviewWebServer
    {
        private const string DocumentTextBaseUrl = "/document-text/";

        private readonly ConcurrentDictionary<string, string> _documentTexts = new();
        private DocumentTextUrlHandler? _documentTextUrlHandler;

        /// <summary>
        /// Serves <paramref name="html"/> (a message page that exists in no file, e.g. an error of the
        /// preview) under an address of this server and returns that address. Each owner has one such
        /// page; a later call of the same owner replaces its text.
        /// </summary>
        public string SetDocumentText(object owner, string html)
        {
            var key = RuntimeHelpers.GetHashCode(owner).ToString("x8");
            _documentTexts[key] = html ?? string.Empty;

            if (_documentTextUrlHandler == null)
            {
                _documentTextUrlHandler = new DocumentTextUrlHandler(this);
                AddUrlHandler(_documentTextUrlHandler);
            }

            // The random part keeps the browser from showing the text of an earlier call.
            return ProducerUrlHelper.AppendRandom($"{CoreBaseFullAbsoluteUrl}{DocumentTextBaseUrl.TrimStart('/')}{key}.html");
        }

        private sealed class DocumentTextUrlHandler(PreviewWebServer server) : IPreviewWebServerUrlHandler
        {
            public bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response)
            {
                if (!urlAbsolute.StartsWith(DocumentTextBaseUrl)) return false;

                var key = urlAbsolute.Substring(DocumentTextBaseUrl.Length);
                if (key.EndsWith(".html")) key = key.Substring(0, key.Length - ".html".Length);
                if (!server._documentTexts.TryGetValue(key, out var html)) return false;

                SendText(response, html, @"text/html");
                return true;
            }
        }
    }
}
