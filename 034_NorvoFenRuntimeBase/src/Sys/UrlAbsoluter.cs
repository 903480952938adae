using System;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>Tells addresses that stand on their own from those relative to a website.</summary>
    public static class UrlAbsoluter
    {
        private static readonly Regex SchemeRegex = new(@"^[a-z][a-z0-9+.\-]*:", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>True for an address with a scheme ("https://…", "mailto:…") or a protocol-relative one ("//host/…").</summary>
        public static bool IsAbsoluteUrl(string url)
        {
            var text = url?.Trim();
            if (string.IsNullOrEmpty(text)) return false;
            return text.StartsWith(@"//", StringComparison.Ordinal) || SchemeRegex.IsMatch(text);
        }
    }
}
