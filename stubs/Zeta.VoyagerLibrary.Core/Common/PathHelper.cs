// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.PathHelper of the maker's library (written from its
// callers): URL encoding of path parts and file URLs.
using System.Text;

namespace Zeta.VoyagerLibrary.Core.Common.IO;

public static class PathHelper
{
    public static Encoding UrlEncoding { get; } = new UTF8Encoding(false);

    public static string UrlEncode(string? text) => string.IsNullOrEmpty(text) ? string.Empty : Uri.EscapeDataString(text);

    public static string UrlDecode(string? text)
        => string.IsNullOrEmpty(text) ? string.Empty : Uri.UnescapeDataString(text!.Replace('+', ' '));

    /// <summary>
    /// "file:///C:/a%20b/c.txt" gives "C:\a b\c.txt" on Windows ("/a b/c.txt" elsewhere); anything
    /// that is no file URL comes back as given.
    /// </summary>
    public static string? ConvertFileUrlToFilePath(string? url)
    {
        if (string.IsNullOrEmpty(url)) return url;
        return Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.IsFile ? uri.LocalPath : url;
    }

    /// <summary>
    /// A new, not yet existing file path in the temporary folder (with the given extension).
    /// </summary>
    public static FileInfo GetTempFileName(string? extension = null)
    {
        var ext = string.IsNullOrEmpty(extension) ? @".tmp" : extension!.StartsWith(@".") ? extension : @"." + extension;
        return new FileInfo(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}{ext}"));
    }
}
