using System;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class ProducerUrlHelper
    {
        private const string RandomParameterName = @"__r";

        /// <summary>
        /// The URL with a random parameter, so that a browser loads it again instead of taking it
        /// from its cache.
        /// </summary>
        public static string AppendRandom(this string url)
        {
            return AppendParameter(url, RandomParameterName, Guid.NewGuid().ToString(@"N"));
        }

        /// <summary>
        /// The URL or text with the random parameters that AppendRandom added taken out.
        /// </summary>
        public static string RemoveRandom(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            text = Regex.Replace(text, @"\?" + RandomParameterName + @"=[0-9a-f]{32}&", @"?");
            return Regex.Replace(text, @"[?&]" + RandomParameterName + @"=[0-9a-f]{32}", string.Empty);
        }

        /// <summary>
        /// The URL with the parameter appended (URL-encoded), before any "#" part.
        /// </summary>
        public static string AppendParameter(this string url, string name, string value)
        {
            url ??= string.Empty;

            var hash = url.IndexOf('#');
            var fragment = hash >= 0 ? url.Substring(hash) : string.Empty;
            if (hash >= 0) url = url.Substring(0, hash);

            var separator = url.IndexOf('?') >= 0 ? (url.EndsWith(@"?", StringComparison.Ordinal) || url.EndsWith(@"&", StringComparison.Ordinal) ? string.Empty : @"&") : @"?";
            return url + separator + Uri.EscapeDataString(name) + @"=" + Uri.EscapeDataString(value ?? string.Empty) + fragment;
        }

        /// <summary>
        /// The URL without its "http://", "https://" (or other scheme) prefix.
        /// </summary>
        public static string RemoveProtocol(this string url)
        {
            return string.IsNullOrEmpty(url) ? url : Regex.Replace(url, @"^[a-zA-Z][a-zA-Z0-9+.\-]*://", string.Empty);
        }

        /// <summary>
        /// True for an absolute http or https URL.
        /// </summary>
        public static bool IsValidUrl(string url)
        {
            return Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) &&
                   !string.IsNullOrEmpty(uri.Host);
        }

        /// <summary>
        /// The text with its blanks as "%20", for use in a "mailto:" link.
        /// </summary>
        public static string EscapeBlanks(string text)
        {
            return text?.Replace(@" ", @"%20");
        }
    }
}
