using System;
using System.Linq;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class ProducerPathHelper
    {
        /// <summary>
        /// A local file path as the path part of a preview web server URL: each folder and the file
        /// name URL-encoded, joined by "/" (a drive's colon encoded as well).
        /// </summary>
        public static string EncodePreviewWebServerFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return filePath;

            var parts = filePath.Replace('\\', '/').Split('/');
            return string.Join(@"/", parts.Select(Uri.EscapeDataString));
        }

        /// <summary>
        /// The text URL-encoded (UTF-8), as one part of a URL.
        /// </summary>
        public static string UrlEncode(this string text)
        {
            return text == null ? null : Uri.EscapeDataString(text);
        }

        /// <summary>
        /// The local file path a "file:" URL stands for; other texts unchanged.
        /// </summary>
        public static string ConvertFileUrlToFilePath(string url)
        {
            if (string.IsNullOrEmpty(url) || !url.StartsWith(@"file:", StringComparison.OrdinalIgnoreCase)) return url;

            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.IsFile
                ? uri.LocalPath
                : Uri.UnescapeDataString(url.Substring(5).TrimStart('/'));
        }
    }
}
