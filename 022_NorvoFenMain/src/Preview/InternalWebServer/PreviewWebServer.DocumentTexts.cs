using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using HttpServer;
using NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    /// <summary>
    /// Pages made in memory by a dialog (e.g. the preview of a CSS background) and local files that such a page
    /// refers to, served to the dialog's browser control under this server's address.
    /// </summary>
    public sealed partial class PreviewWebServer
    {
        private const string DocumentTextUrlPrefix = "/document-text/";

        private readonly ConcurrentDictionary<int, (string Html, Dictionary<string, string>? Headers)> _documentTexts = new();
        private DocumentTextUrlHandler? _documentTextUrlHandler;
        private int _documentTextVersion;

        /// <summary>The URL under which this server sends the local file (the owner is the object the file belongs to).</summary>
        public string SetLocalFile(object owner, string filePath) => MakeGetFileUrl(filePath);

        /// <summary>
        /// Keeps the HTML as the page of the owner (replacing its previous one) and returns the URL under which this
        /// server sends it, with the given extra headers. Each call gives a new URL, so a browser loads the new text.
        /// </summary>
        public string SetDocumentText(object owner, string html, Dictionary<string, string>? additionalHeaders = null)
        {
            if (_documentTextUrlHandler == null)
            {
                _documentTextUrlHandler = new DocumentTextUrlHandler(this);
                AddUrlHandler(_documentTextUrlHandler);
            }

            var id = RuntimeHelpers.GetHashCode(owner);
            _documentTexts[id] = (html ?? string.Empty, additionalHeaders);
            var version = Interlocked.Increment(ref _documentTextVersion);
            return $"{CoreBaseFullAbsoluteUrl?.TrimEnd('/')}{DocumentTextUrlPrefix}{id}.html?v={version}";
        }

        private sealed class DocumentTextUrlHandler : IPreviewWebServerUrlHandler
        {
            private readonly PreviewWebServer _server;

            public DocumentTextUrlHandler(PreviewWebServer server) => _server = server;

            public bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response)
            {
                if (!urlAbsolute.StartsWith(DocumentTextUrlPrefix)) return false;

                var name = urlAbsolute.Substring(DocumentTextUrlPrefix.Length);
                var end = name.IndexOfAny(new[] { '.', '?' });
                if (end >= 0) name = name.Substring(0, end);

                if (!int.TryParse(name, out var id) || !_server._documentTexts.TryGetValue(id, out var page)) return false;

                SendText(response, page.Html, "text/html", page.Headers);
                return true;
            }
        }
    }
}
