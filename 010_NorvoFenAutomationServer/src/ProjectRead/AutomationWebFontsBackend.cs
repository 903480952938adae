/*
 * Answers web-font backend calls by dispatching on a "cmd" value to the web fonts REST API and
 * returning results as name/value tuples. Every download path goes through RequireDownload, so
 * missing or empty data ends in an exception instead of an empty result.
 */
using System.Text.Json.Nodes;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationWebFontsBackend : IBackendServerCaller {
    /// <summary>
    /// Always reports online, so callers never see an offline state from this backend.
    /// </summary>
    public bool IsOnline => true;

    /// <summary>
    /// Keys are matched case-insensitively and the first match wins. A missing key yields null, so
    /// an absent "cmd" falls through to the exception. Both known commands answer with a single
    /// "content" tuple: the JSON string (empty when null) or the downloaded bytes.
    /// </summary>
    public IEnumerable<Tuple<string, object>> CallServer(IEnumerable<Tuple<string, object>>? information, bool allowOffline) {
        var infos = information?.ToList() ?? new List<Tuple<string, object>>();
        var manager = new WebFontsRestApiManager(new ServerInformation {
            Proxy = WebProxyHelper.SafeGetSystemWebProxy()
        });

        var command = GetValue("cmd");
        switch (command) {
            case "getWebFontsJson":
                var json = manager.GetJsonSync().Content;
                return new[] { new Tuple<string, object>("content", json ?? string.Empty) };

            case "downloadFile":
                var content = manager.DownloadFileSync(new WebFontsDownloadRequestApiModel {
                    Url = GetValue("url"),
                    UserAgent = GetValue("userAgent")
                }).Content;
                return new[] { new Tuple<string, object>("content", RequireDownload(content)) };

            default:
                throw new InvalidOperationException("Unbekannter Webfont-Befehl: " + command + ".");
        }

        string? GetValue(string key) =>
            infos.FirstOrDefault(i => string.Equals(i.Item1, key, StringComparison.OrdinalIgnoreCase))?.Item2?.ToString();
    }

    /// <summary>
    /// Fetches the URL directly with the system proxy and the caller's user agent, bypassing the
    /// REST API, and rejects an empty body.
    /// </summary>
    public byte[] DirectDownloadData(string url, string userAgent) {
        using var client = new WebClientEnhanced {
            Proxy = WebProxyHelper.SafeGetSystemWebProxy()
        };
        client.Headers[System.Net.HttpRequestHeader.UserAgent] = userAgent;
        return RequireDownload(client.DownloadData(url));
    }

    private static byte[] RequireDownload(byte[]? content) {
        if (content is null || content.Length == 0) {
            throw new InvalidOperationException("Der Webfont-Download hat keine Daten geliefert. Erstellen Sie die Website erneut, bevor Sie veröffentlichen.");
        }

        return content;
    }
}
