using System;
using System.Collections.Concurrent;
using HttpServer;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    public sealed partial class PreviewWebServer
    {
        /// <summary>Local files offered under an address of their own (e.g. the print page under "/preview/print.html").</summary>
        private readonly ConcurrentDictionary<string, string> _urlMap = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>Offers <paramref name="localFilePath"/> under <paramref name="absoluteUrl"/>; returns its full address.</summary>
        public string AddUrlMap(string localFilePath, string absoluteUrl)
        {
            var path = "/" + absoluteUrl.TrimStart('/');
            _urlMap[path] = localFilePath;
            return CoreBaseFullAbsoluteUrl?.TrimEnd('/') + path;
        }

        public void ClearUrlMap() => _urlMap.Clear();

        sealed partial class PreviewWebServerModule
        {
            /// <summary>Sends the file mapped to the address; false when the address is not mapped.</summary>
            private bool checkSendMappedFile(string urlAbsolute, IHttpRequest request, IHttpResponse response)
            {
                if (!_webServer._urlMap.TryGetValue(urlAbsolute, out var filePath)) return false;
                CheckSendFilePath(_webServer.InstanceName, request, response, filePath);
                return true;
            }
        }
    }
}
