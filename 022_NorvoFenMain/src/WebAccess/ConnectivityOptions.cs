/*
 * Reads connectivity settings through a lookup the caller supplies, checks each one, and uses a
 * default for anything missing, unparsable or out of range. Every property has a private init, so
 * Load is the only place that sets values. The local helpers share the rejected list, so
 * RejectedKeys names every setting that was present but refused or whose lookup threw.
 * FormatEndpointForLog cuts a URI down to scheme, host and any non-default port, so log lines
 * carry no path, query or user info.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorvoFen.Main.WebAccess;

internal sealed class ConnectivityOptions
{
    public bool PublicHttpCheckEnabled { get; private init; }

    public Uri PublicHttpCheckUrl { get; private init; } =
        new Uri("https://www.google.de");

    public int ProbeTimeoutSeconds { get; private init; } = 5;

    public int SuccessCacheSeconds { get; private init; } = 120;

    public int FailureCacheSeconds { get; private init; } = 5;

    public bool VerboseLogging { get; private init; }

    /// <summary>
    /// Holds full names with the "Connectivity." prefix; empty when every setting was either absent
    /// or accepted.
    /// </summary>
    public IReadOnlyList<string> RejectedKeys { get; private init; } =
        Array.Empty<string>();

    public static ConnectivityOptions Load(Func<string, string> getSetting)
    {
        ArgumentNullException.ThrowIfNull(getSetting);

        var rejected = new List<string>();
        Uri url = new Uri("https://www.google.de");

        string rawUrl = getSettingOrReject("PublicHttpCheckUrl");
        if (!string.IsNullOrEmpty(rawUrl))
        {
            // Accepts only absolute http or https URLs that have a host and carry no user info or
            // fragment. The raw text is also checked for an '@' in the authority and for any '#',
            // so such input is refused whatever the parsed Uri reports.
            if (Uri.TryCreate(rawUrl, UriKind.Absolute, out Uri candidate) &&
                (candidate.Scheme == Uri.UriSchemeHttp ||
                 candidate.Scheme == Uri.UriSchemeHttps) &&
                !string.IsNullOrEmpty(candidate.Host) &&
                string.IsNullOrEmpty(candidate.UserInfo) &&
                !HasCredentials(rawUrl) &&
                string.IsNullOrEmpty(candidate.Fragment) &&
                !rawUrl.Contains('#'))
            {
                url = candidate;
            }
            else
            {
                rejectKey("PublicHttpCheckUrl");
            }
        }

        // Initializer members run top to bottom, so rejected keys follow this order after any URL
        // rejection. RejectedKeys wraps the list only after every parse call has run.
        return new ConnectivityOptions
        {
            PublicHttpCheckEnabled = parseBoolean("PublicHttpCheckEnabled"),
            PublicHttpCheckUrl = url,
            ProbeTimeoutSeconds = parseInteger(
                "ProbeTimeoutSeconds",
                fallback: 5,
                minimum: 1,
                maximum: 30),
            SuccessCacheSeconds = parseInteger(
                "SuccessCacheSeconds",
                fallback: 120,
                minimum: 0,
                maximum: 600),
            FailureCacheSeconds = parseInteger(
                "FailureCacheSeconds",
                fallback: 5,
                minimum: 0,
                maximum: 30),
            VerboseLogging = parseBoolean("VerboseLogging"),
            RejectedKeys = rejected.AsReadOnly()
        };

        string getSettingOrReject(string name)
        {
            string fullName = "Connectivity." + name;

            try
            {
                // Because of the trim, a value made only of spaces counts as missing and gets the
                // fallback without being rejected.
                return getSetting(fullName)?.Trim();
            }
            catch
            {
                rejected.Add(fullName);
                return null;
            }
        }

        void rejectKey(string name)
        {
            string fullName = "Connectivity." + name;
            if (!rejected.Contains(fullName))
            {
                rejected.Add(fullName);
            }
        }

        bool parseBoolean(string name)
        {
            string raw = getSettingOrReject(name);
            if (string.IsNullOrEmpty(raw))
            {
                return false;
            }

            // bool.TryParse accepts only true or false, in any case; values such as 1 or yes are
            // rejected and read as false.
            if (bool.TryParse(raw, out bool parsed))
            {
                return parsed;
            }

            rejectKey(name);
            return false;
        }

        int parseInteger(string name, int fallback, int minimum, int maximum)
        {
            string raw = getSettingOrReject(name);
            if (string.IsNullOrEmpty(raw))
            {
                return fallback;
            }

            // Example: a ProbeTimeoutSeconds of 45 parses but exceeds 30, so it is rejected and 5
            // is used. A SuccessCacheSeconds of 0 is within its range and kept.
            if (int.TryParse(
                    raw,
                    NumberStyles.Integer,
                    CultureInfo.InvariantCulture,
                    out int parsed) &&
                parsed >= minimum &&
                parsed <= maximum)
            {
                return parsed;
            }

            rejectKey(name);
            return fallback;
        }
    }

    private static bool HasCredentials(string url)
    {
        int authorityStart = url.IndexOf("://", StringComparison.Ordinal) + 3;
        int authorityEnd = url.IndexOfAny(new[] { '/', '\\', '?', '#' }, authorityStart);

        if (authorityEnd < 0)
            authorityEnd = url.Length;

        return url.IndexOf('@', authorityStart, authorityEnd - authorityStart) >= 0;
    }

    public static string FormatEndpointForLog(Uri endpoint)
    {
        if (endpoint == null ||
            !endpoint.IsAbsoluteUri ||
            (endpoint.Scheme != Uri.UriSchemeHttp && endpoint.Scheme != Uri.UriSchemeHttps))
        {
            return "(invalid endpoint)";
        }

        UriBuilder safe = new(
            endpoint.Scheme,
            endpoint.Host,
            endpoint.IsDefaultPort ? -1 : endpoint.Port);

        // Example: a URI on port 8443 with a path and query is logged as its scheme, host and
        // :8443 only. On the default port, the port is left out.
        return safe.Uri.GetLeftPart(UriPartial.Authority);
    }
}
