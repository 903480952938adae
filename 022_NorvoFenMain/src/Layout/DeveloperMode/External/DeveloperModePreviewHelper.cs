/*
 * Injects the developer-mode script into preview HTML while developer mode is active. The script's
 * placeholders are filled with the preview server's base URL, a fresh browser id and a hash of the
 * requested URL.
 */
#nullable enable

using System.Globalization;
using NorvoFen.Main.Layout.DeveloperMode.Helper;

namespace NorvoFen.Main.Layout.DeveloperMode.External;

internal static class DeveloperModePreviewHelper
{
    public static string? InsertAdditionalHtml(string? html, string urlAbsolute)
    {
        // Null or empty HTML, and any HTML while the mode is off, is returned unchanged.
        if (!string.IsNullOrEmpty(html))
        {
            if (DeveloperModeSwitchController.IsDeveloperModeActive)
            {
                html = coreDoInsertDeveloperModeHtml(html, urlAbsolute);
            }
        }

        return html;
    }

    private static string coreDoInsertDeveloperModeHtml(string text, string urlAbsolute)
    {
        var script =
            "<script>" +
            DeveloperModeResources.DeveloperMode_ScriptToInject +
            "</script></head>";

        script = script
            .Replace("[[WebServerBaseUrl]]", NorvoFen.Main.AppHost.MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl.TrimEnd('/'))
            .Replace("[[BrowserUnique]]", Guid.NewGuid().ToString("N"))
            .Replace("[[UrlHash]]", NormalizeUrl(urlAbsolute));

        // The script goes in before every '</head>' in the page, and HTML without one is returned
        // as it is.
        text = text?.Replace("</head>", script);

        return text;
    }

    private static string NormalizeUrl(string url)
    {
        url = url.Trim().Trim('/').ToLowerInvariant();
        return Math.Abs(url.GetHashCode()).ToString(CultureInfo.InvariantCulture);
    }
}
