/*
 * Turns a set of file paths into one line of the form "UNCList host1 host2" naming every network
 * host the paths point to. BuildUncListDirective passes the paths to ExtractUncHosts, which
 * normalizes each path to UNC form and then takes the host part. Normalizing strips long-path
 * prefixes, and for mapped drive letters it asks Windows for the network share behind the drive.
 * Paths that are neither UNC nor on a mapped drive contribute nothing.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver
{
  internal static class ApacheUncListHelper
  {
    /// <summary>
    /// Returns 0 on success and writes the remote name of a local device such as "Z:" into the
    /// buffer; length is the buffer size in characters.
    /// </summary>
    [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
    private static extern int WNetGetConnection(
      string localName,
      StringBuilder remoteName,
      ref int length);

    private static IReadOnlyList<string> ExtractUncHosts(IEnumerable<string> paths)
    {
      if (paths == null)
      {
        return Array.Empty<string>();
      }

      // Case-insensitive, so "\\Server\a" and "\\server\b" yield one host; the returned order is
      // the set's enumeration order, not the input order.
      var hosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      foreach (var rawPath in paths)
      {
        var normalizedUncPath = TryNormalizeToUncPath(rawPath);
        if (string.IsNullOrWhiteSpace(normalizedUncPath))
        {
          continue;
        }

        var host = TryExtractUncHost(normalizedUncPath);
        if (!string.IsNullOrWhiteSpace(host))
        {
          hosts.Add(host);
        }
      }

      return hosts.ToList();
    }

    private static string TryNormalizeToUncPath(string rawPath)
    {
      if (string.IsNullOrWhiteSpace(rawPath))
      {
        return null;
      }

      var path = rawPath.Trim();
      // Example: "\\?\UNC\srv\share\x" loses its 8-character prefix and becomes "\\srv\share\x";
      // "\\?\C:\x" becomes "C:\x" and is then resolved as a drive path.
      if (path.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase))
      {
        path = @"\\" + path.Substring(8);
      }
      else if (path.StartsWith(@"//?/UNC/", StringComparison.OrdinalIgnoreCase))
      {
        path = "//" + path.Substring(8);
      }
      else if (path.StartsWith(@"\\?\", StringComparison.OrdinalIgnoreCase))
      {
        path = path.Substring(4);
      }
      else if (path.StartsWith("//?/", StringComparison.OrdinalIgnoreCase))
      {
        path = path.Substring(4);
      }

      // UNC paths are returned as they are; local paths without a drive letter, such as relative
      // or "\x" paths, give null.
      if (path.StartsWith(@"\\") || path.StartsWith("//"))
      {
        return path;
      }

      if (!IsDriveLetterPath(path))
      {
        return null;
      }

      var driveRoot = TryGetUncFromDriveLetter(path);
      if (string.IsNullOrWhiteSpace(driveRoot))
      {
        return null;
      }

      // Example: "Z:\docs\a" with Z: mapped to "\\srv\share" gives "\\srv\share\docs\a"; "Z:"
      // alone gives "\\srv\share".
      var remainder = path.Substring(2).TrimStart('\\', '/');
      if (remainder.Length == 0)
      {
        return driveRoot;
      }

      return driveRoot.TrimEnd('\\', '/') + @"\" + remainder;
    }

    private static bool IsDriveLetterPath(string path)
    {
      return path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]);
    }

    private static string TryGetUncFromDriveLetter(string path)
    {
      // Only the first two characters, such as "Z:", are queried; a drive that is not
      // network-mapped or a failing call gives null.
      var localName = path.Length >= 2 && path[1] == ':'
        ? path.Substring(0, 2)
        : path;
      if (!IsDriveLetterPath(localName))
      {
        return null;
      }

      var sb = new StringBuilder(260);
      var length = sb.Capacity;
      var result = WNetGetConnection(localName, sb, ref length);
      if (result != 0)
      {
        return null;
      }

      var remote = sb.ToString().Trim();
      if (!string.IsNullOrWhiteSpace(remote))
      {
        return remote;
      }

      return null;
    }

    private static string TryExtractUncHost(string uncPath)
    {
      if (string.IsNullOrWhiteSpace(uncPath))
      {
        return null;
      }

      var path = uncPath.Trim();
      // Both separator styles are unified, so "//srv/share/x" and "\\srv\share\x" both yield
      // "srv"; "//" alone or "///x" has an empty host and gives null.
      path = path.Replace('\\', '/');
      if (!path.StartsWith("//", StringComparison.Ordinal))
      {
        return null;
      }

      var afterPrefix = path.Substring(2);
      if (afterPrefix.Length == 0)
      {
        return null;
      }

      var slashIndex = afterPrefix.IndexOf('/');
      var host = slashIndex >= 0
        ? afterPrefix.Substring(0, slashIndex)
        : afterPrefix;

      if (string.IsNullOrWhiteSpace(host))
      {
        return null;
      }

      return host.Trim();
    }

    public static string BuildUncListDirective(IEnumerable<string> paths, bool forceLowercase = false)
    {
      var hosts = ExtractUncHosts(paths);
      if (hosts.Count == 0)
      {
        // With no usable host, null is returned rather than a bare "UNCList".
        return null;
      }

      IEnumerable<string> final = hosts;
      if (forceLowercase)
      {
        // Lowercasing happens after deduplication; since the set already ignores case, it creates
        // no duplicates.
        final = hosts.Select(h => h.ToLowerInvariant());
      }

      return "UNCList " + string.Join(" ", final);
    }
  }
}
