using System;
using System.Configuration;
using System.Text.RegularExpressions;

namespace NorvoFen.BackendRuntime.Helper
{
    /// <summary>
    /// Where the product's backend server lives. The base address is resolved once from the
    /// application settings and kept until <see cref="InvalidateResolvedBaseUrl"/> is called.
    /// </summary>
    /// <remarks>
    /// The application setting "alternativeBackendBaseUrl" (e.g. "http://127.0.0.1:5080") points
    /// every backend call at another server; without it the public backend is used.
    /// </remarks>
    public static class BackendHelper
    {
        /// <summary>
        /// The public backend the product is built against.
        /// </summary>
        public const string DefaultBaseUrl = @"https://backend.norvofen.example/17.2";

        public const string AlternativeBaseUrlSettingName = @"alternativeBackendBaseUrl";

        // The addresses compiled into the SOAP references and the licensing code: host and
        // version folder, e.g. "https://backend.example/17.0".
        private static readonly Regex DefaultBackendPrefix = new Regex(
            @"^https?://backend(\.norvofen)?\.example/\d+(\.\d+)*",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private static readonly object TypeLock = new object();
        private static string _resolvedBaseUrl;

        /// <summary>
        /// The base address without a trailing slash.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                lock (TypeLock)
                {
                    return _resolvedBaseUrl ??= resolveBaseUrl();
                }
            }
        }

        /// <summary>
        /// The SOAP licensing and activation service on the current backend.
        /// </summary>
        public static string BackendActivationServiceUrl => BaseUrl + @"/WebServices/LicensingAndActivationService.asmx";

        /// <summary>
        /// The next read of <see cref="BaseUrl"/> reads the settings again.
        /// </summary>
        public static void InvalidateResolvedBaseUrl()
        {
            lock (TypeLock)
            {
                _resolvedBaseUrl = null;
            }
        }

        /// <summary>
        /// Replaces the compiled-in default backend address at the start of a URL by the current
        /// base address; other URLs are returned unchanged.
        /// </summary>
        public static string ReplaceDefaultBackendUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;

            var match = DefaultBackendPrefix.Match(url);
            return match.Success ? BaseUrl + url.Substring(match.Length) : url;
        }

        /// <summary>
        /// Expands "{BackendBaseUrl}" and "{DispatchUrl}" in a text; null stays null.
        /// </summary>
        public static string ExpandBackendUrlPlaceholder(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            return text
                .Replace(@"{BackendBaseUrl}", BaseUrl)
                .Replace(@"{DispatchUrl}", BaseUrl + @"/dispatch");
        }

        private static string resolveBaseUrl()
        {
            ConfigurationManager.RefreshSection(@"appSettings");
            var alternative = ConfigurationManager.AppSettings[AlternativeBaseUrlSettingName];

            return (string.IsNullOrWhiteSpace(alternative) ? DefaultBaseUrl : alternative.Trim()).TrimEnd('/');
        }
    }
}
