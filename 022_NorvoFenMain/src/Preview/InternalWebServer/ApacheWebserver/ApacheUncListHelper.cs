/*
 * Builds an Apache UNCList directive naming the distinct servers that a set of file paths live on.
 * Each path is first brought to UNC form: extended-length prefixes are stripped, and mapped drive
 * letters are resolved through the Windows networking API. The host segment is then cut out and
 * collected case-insensitively. Local, unmapped or unparseable paths simply drop out, and when no
 * host remains the builder returns null.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;

internal static class ApacheUncListHelper
{
    /// <summary>
    /// WNetGetConnection turns a device name such as "Z:" into the remote name it is mapped to and
    /// returns 0 on success or a Windows error code otherwise, for example when the drive is not a
    /// network connection.
    /// </summary>
    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

    private static IReadOnlyList<string> ExtractUncHosts(IEnumerable<string> paths)
    {
        if (paths == null)
        {
            return Array.Empty<string>();
        }

        // OrdinalIgnoreCase makes "\\Srv\a" and "\\srv\b" count as one host; the list order is
        // whatever the set enumerates, not the input order.
        var uncHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (string rawPath in paths)
        {
            string normalized = TryNormalizeToUncPath(rawPath);
            if (string.IsNullOrWhiteSpace(normalized))
            {
                continue;
            }

            string host = TryExtractUncHost(normalized);
            if (!string.IsNullOrWhiteSpace(host))
            {
                uncHosts.Add(host);
            }
        }

        return uncHosts.ToList();
    }

    private static string? TryNormalizeToUncPath(string? rawPath)
    {
        if (string.IsNullOrWhiteSpace(rawPath))
        {
            return null;
        }

        string p = rawPath.Trim();

        // The UNC form has to be tested before the generic "\\?\" prefix, or "\\?\UNC\srv\share"
        // would become "UNC\srv\share" and be rejected; "\\?\UNC\" is 8 characters, so
        // "\\?\UNC\srv\share" becomes "\\srv\share".
        if (p.StartsWith("\\\\?\\UNC\\", StringComparison.OrdinalIgnoreCase))
        {
            p = "\\\\" + p.Substring(8);
        }
        else if (p.StartsWith("//?/UNC/", StringComparison.OrdinalIgnoreCase))
        {
            p = "//" + p.Substring(8);
        }
        else if (p.StartsWith("\\\\?\\", StringComparison.OrdinalIgnoreCase))
        {
            // Stripping the 4-character prefix turns "\\?\C:\dir" into "C:\dir", which then goes
            // through drive-letter resolution below.
            p = p.Substring(4);
        }
        else if (p.StartsWith("//?/", StringComparison.OrdinalIgnoreCase))
        {
            p = p.Substring(4);
        }

        // Both slash styles are accepted as UNC here; TryExtractUncHost unifies the slashes later.
        if (p.StartsWith("\\\\") || p.StartsWith("//"))
        {
            return p;
        }

        if (!IsDriveLetterPath(p))
        {
            return null;
        }

        string? uncRoot = TryGetUncFromDriveLetter(p);
        if (string.IsNullOrWhiteSpace(uncRoot))
        {
            return null;
        }

        // Example: with Z: mapped to "\\srv\share", "Z:\docs\a.txt" gives rest "docs\a.txt" and
        // returns "\\srv\share\docs\a.txt", while a bare "Z:" returns the root alone.
        string rest = p.Substring(2).TrimStart('\\', '/');
        if (rest.Length == 0)
        {
            return uncRoot;
        }

        return uncRoot.TrimEnd('\\', '/') + "\\" + rest;
    }

    private static bool IsDriveLetterPath(string path)
    {
        return path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]);
    }

    private static string? TryGetUncFromDriveLetter(string path)
    {
        // Only the two-character device name is passed, because the API resolves drives, not full
        // paths.
        string drive = path.Length >= 2 && path[1] == ':' ? path.Substring(0, 2) : path;

        if (!IsDriveLetterPath(drive))
        {
            return null;
        }

        // The 260-character buffer size goes in as length; a longer remote name makes the call
        // return nonzero, and the method then yields null.
        var sb = new StringBuilder(260);
        int length = sb.Capacity;
        int res = WNetGetConnection(drive, sb, ref length);

        if (res != 0)
        {
            return null;
        }

        string remote = sb.ToString().Trim();
        return string.IsNullOrWhiteSpace(remote) ? null : remote;
    }

    private static string? TryExtractUncHost(string? uncPath)
    {
        if (string.IsNullOrWhiteSpace(uncPath))
        {
            return null;
        }

        string p = uncPath.Trim();
        // Backslashes become slashes so both UNC spellings are parsed by the same rule.
        p = p.Replace('\\', '/');

        if (!p.StartsWith("//", StringComparison.Ordinal))
        {
            return null;
        }

        // "//server/share/..." → nach den führenden Slashes
        string after = p.Substring(2);
        if (after.Length == 0)
        {
            return null;
        }

        // Example: "//srv/share/x" leaves "srv/share/x", so the host is "srv"; "//srv" yields
        // "srv"; "///x" gives an empty host and therefore null.
        int endIdx = after.IndexOf('/');
        string host = endIdx >= 0 ? after.Substring(0, endIdx) : after;

        return string.IsNullOrWhiteSpace(host) ? null : host.Trim();
    }

    /// <summary>
    /// Returns null when no path yields a host, otherwise e.g. "UNCList srv1 srv2"; forceLowercase
    /// is applied after de-duplication, so the de-duplication itself is always case-insensitive.
    /// </summary>
    public static string? BuildUncListDirective(IEnumerable<string> paths, bool forceLowercase = false)
    {
        IReadOnlyList<string> uncHosts = ExtractUncHosts(paths);

        if (uncHosts.Count == 0)
        {
            return null;
        }

        IEnumerable<string> hosts = uncHosts;
        if (forceLowercase)
        {
            hosts = uncHosts.Select(h => h.ToLowerInvariant());
        }

        return "UNCList " + string.Join(" ", hosts);
    }
}
