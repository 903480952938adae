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
        public static string EscapeBlanks(this string text)
        {
            return text?.Replace(@" ", @"%20");
        }
    
        /// <summary>
        /// The query of the URL (what follows "?", without it and without a "#" part); empty when
        /// it has none.
        /// </summary>
        public static string ExtractQueryString(this string url)
        {
            if (string.IsNullOrEmpty(url)) return string.Empty;

            var question = url.IndexOf('?');
            if (question < 0) return string.Empty;

            var query = url.Substring(question + 1);
            var hash = query.IndexOf('#');
            return hash >= 0 ? query.Substring(0, hash) : query;
        }

        /// <summary>
        /// The URL without its query (a "#" part stays).
        /// </summary>
        public static string RemoveQueryString(this string url)
        {
            if (string.IsNullOrEmpty(url)) return url;

            var question = url.IndexOf('?');
            if (question < 0) return url;

            var hash = url.IndexOf('#', question);
            return url.Substring(0, question) + (hash >= 0 ? url.Substring(hash) : string.Empty);
        }

        /// <summary>
        /// The URL with the query (with or without its leading "?") in place of its own; unchanged
        /// for an empty query.
        /// </summary>
        public static string CheckSetQueryString(this string url, string queryString)
        {
            if (url == null || string.IsNullOrWhiteSpace(queryString)) return url;

            var hash = url.IndexOf('#');
            var fragment = hash >= 0 ? url.Substring(hash) : string.Empty;
            return RemoveQueryString(hash >= 0 ? url.Substring(0, hash) : url) + @"?" + queryString.TrimStart('?') + fragment;
        }
}
}
