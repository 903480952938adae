/*
 * Builds an Apache UNCList directive that names the file servers behind a set of paths. Each path
 * is stripped of a long-path prefix and kept if it is already UNC. If it starts with a drive
 * letter, it is resolved through WNetGetConnection to the network share that letter maps. The
 * server part is then cut out of the UNC path. Hosts are collected case-insensitively without
 * duplicates, and paths that cannot be resolved are dropped without an error.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;

internal static class ApacheUncListHelper
{
    /// <summary>
    /// Windows networking call that returns the remote name a local device such as 'Z:' is
    /// connected to; a return value of 0 means success.
    /// </summary>
    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);
    
    #region Serverfreigegeben Mappings (Apache UNCList)

    /// <summary>
    /// Normalisiert Pfade (Long Path, verbundene Laufwerke) und extrahiert die Host-Teile (z. B. "\\SERVER\Share" -> "SERVER")
    /// für die Apache-UNCList-Regel (UNCList).
    /// </summary>
    private static IReadOnlyList<string> ExtractUncHosts(IEnumerable<string> paths)
    {
        if (paths == null)
        {
            return Array.Empty<string>();
        }
        
        // The set is case-insensitive, so '\\SERVER\a' and '\\server\b' yield one host, and the
        // first spelling seen is kept.
        var hosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        
        foreach (var path in paths)
        {
            var uncPath = TryNormalizeToUncPath(path);
            if (string.IsNullOrWhiteSpace(uncPath))
            {
                continue;
            }
            
            var host = TryExtractUncHost(uncPath);
            if (!string.IsNullOrWhiteSpace(host))
            {
                hosts.Add(host);
            }
        }
        
        return hosts.ToList();
    }
    
    /// <summary>
    /// Normalisiert UNC- und LongPath-Prefixe, versucht lokale Laufwerksbuchstaben
    /// auf ihren UNC-Pfad zu mappen und gibt einen passenden, absoluten UNC-Pfad zurück
    /// oder <c>null</c>, wenn dies nicht möglich ist.
    /// </summary>
    private static string? TryNormalizeToUncPath(string rawPath)
    {
        if (string.IsNullOrWhiteSpace(rawPath))
        {
            return null;
        }
        
        var withoutLongPathPrefix = rawPath.Trim();
        
        // This is checked before the shorter '\\?\' prefix, which also matches and would leave
        // 'UNC\SERVER\Share'. Substring(8) drops the eight-character prefix and two leading
        // slashes are restored, so '\\?\UNC\SRV\Share' becomes '\\SRV\Share'.
        if (withoutLongPathPrefix.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase))
        {
            withoutLongPathPrefix = @"\\" + withoutLongPathPrefix.Substring(8);
        }
        else if (withoutLongPathPrefix.StartsWith(@"//?/UNC/", StringComparison.OrdinalIgnoreCase))
        {
            withoutLongPathPrefix = @"//" + withoutLongPathPrefix.Substring(8);
        }
        else if (withoutLongPathPrefix.StartsWith(@"\\?\", StringComparison.OrdinalIgnoreCase))
        {
            withoutLongPathPrefix = withoutLongPathPrefix.Substring(4);
        }
        else if (withoutLongPathPrefix.StartsWith(@"//?/", StringComparison.OrdinalIgnoreCase))
        {
            withoutLongPathPrefix = withoutLongPathPrefix.Substring(4);
        }
        
        // Paths already in UNC form, with either slash style, are returned unchanged.
        if (withoutLongPathPrefix.StartsWith(@"\\") || withoutLongPathPrefix.StartsWith("//"))
        {
            return withoutLongPathPrefix;
        }
        
        // Relative and other non-drive paths cannot be mapped to a share and are dropped.
        if (!IsDriveLetterPath(withoutLongPathPrefix))
        {
            return null;
        }
        
        var driveRoot = TryGetUncFromDriveLetter(withoutLongPathPrefix);
        if (string.IsNullOrWhiteSpace(driveRoot))
        {
            return null;
        }
        
        // Cuts off the 'X:' and any leading separators; for example, 'Z:\Output' with Z: mapped to
        // '\\SRV\Share' becomes '\\SRV\Share\Output'.
        var pathBelowDrive = withoutLongPathPrefix
            .Substring(2)
            .TrimStart('\\', '/');
        
        if (pathBelowDrive.Length == 0)
        {
            return driveRoot;
        }
        
        return driveRoot.TrimEnd('\\', '/') + "\\" + pathBelowDrive;
    }
    
    private static bool IsDriveLetterPath(string path)
    {
        // True for any string that starts with a letter and a colon, such as 'C:' or 'c:\x';
        // char.IsLetter lets non-ASCII letters pass as well.
        return path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]);
    }
    
    /// <summary>
    /// Ermittelt einen UNC-Pfad für einen lokalen Laufwerksbuchstaben (z. B. "Z:")
    /// mittels WinAPI; gibt <c>null</c> zurück, wenn der Laufwerksbuchstabe nicht verbunden ist.
    /// </summary>
    private static string? TryGetUncFromDriveLetter(string path)
    {
        // Only the 'X:' part is passed to the API, which expects a device name rather than a full
        // path.
        var driveKey = path.Length >= 2 && path[1] == ':' ? path.Substring(0, 2) : path;
        
        if (!IsDriveLetterPath(driveKey))
        {
            return null;
        }
        
        // The buffer holds 260 characters. The length variable carries the buffer size in and the
        // required size out, and any nonzero status, such as a drive that is not mapped or a
        // buffer that is too small, yields null.
        var buffer = new StringBuilder(260);
        var length = buffer.Capacity;
        var status = WNetGetConnection(driveKey, buffer, ref length);
        
        if (status != 0)
        {
            return null;
        }
        
        var uncPath = buffer.ToString().Trim();
        
        return string.IsNullOrWhiteSpace(uncPath) ? null : uncPath;
    }
    
    private static string? TryExtractUncHost(string uncPath)
    {
        if (string.IsNullOrWhiteSpace(uncPath))
        {
            return null;
        }
        
        // Backslashes are turned into forward slashes so that both UNC spellings split the same
        // way.
        var normalizedPart = uncPath.Trim().Replace('\\', '/');
        
        if (!normalizedPart.StartsWith("//", StringComparison.Ordinal))
        {
            return null;
        }
        
        var serverAndShare = normalizedPart.Substring(2);
        if (serverAndShare.Length == 0)
        {
            return null;
        }
        
        // The host is the text up to the first slash: '//SERVER/Share/x' gives 'SERVER', and
        // '//SERVER' gives the whole remainder.
        var slashIndex = serverAndShare.IndexOf('/');
        var host = slashIndex >= 0 ? serverAndShare.Substring(0, slashIndex) : serverAndShare;
        
        if (string.IsNullOrWhiteSpace(host))
        {
            return null;
        }
        
        return host.Trim();
    }
    
    /// <summary>
    /// Erzeugt die Apache-UNCList-Anweisung.
    /// </summary>
    /// <param name="paths">UNC- oder lokal mapbare Pfade (z. B. "\\SERVER\Share" oder "Z:\Output")</param>
    /// <param name="forceLowercase">Wenn <c>true</c>, werden die Host-Namen in Kleinbuchstaben dargestellt</param>
    /// <returns>Erzeugter UNCList-Befehl oder <c>null</c>, falls keine Einträge vorhanden sind</returns>
    public static string? BuildUncListDirective(IEnumerable<string> paths, bool forceLowercase = false)
    {
        var hosts = ExtractUncHosts(paths);
        if (hosts.Count == 0)
        {
            return null;
        }
        
        var directiveHosts = hosts;
        // Lowercasing happens after deduplication, so hosts that differ only in case have already
        // been merged.
        if (forceLowercase)
        {
            directiveHosts = hosts.Select(h => h.ToLowerInvariant()).ToList();
        }
        
        // Hosts are joined with single spaces after the keyword, for example 'UNCList srv1 srv2'.
        return $"UNCList {string.Join(" ", directiveHosts)}";
    }
    
    #endregion Serverfreigegeben Mappings (Apache UNCList)
}
