// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.PathHelper of the maker's library (written from its
// callers): URL encoding of path parts and file URLs.
using System.Text;

namespace Zeta.VoyagerLibrary.Core.Common.IO;

public static class PathHelper
{
    /// <summary>How <see cref="UrlEncode(string?, UrlEncoding, Encoding)"/> encodes.</summary>
    public enum UrlEncoding
    {
        /// <summary>As a query value: the bytes of the given encoding, blanks as "+".</summary>
        Forward
    }

    public static string UrlEncode(string? text) => string.IsNullOrEmpty(text) ? string.Empty : Uri.EscapeDataString(text);

    /// <summary>
    /// Letters, digits and "-_.~" stay; a blank becomes "+", every other byte of the text in
    /// <paramref name="encoding"/> becomes "%XX".
    /// </summary>
    public static string UrlEncode(string? text, UrlEncoding mode, Encoding encoding)
    {
        if (string.IsNullOrEmpty(text)) return string.Empty;

        var result = new StringBuilder();
        foreach (var b in (encoding ?? Encoding.UTF8).GetBytes(text))
        {
            var c = (char)b;
            if (c is >= 'a' and <= 'z' or >= 'A' and <= 'Z' or >= '0' and <= '9' or '-' or '_' or '.' or '~') result.Append(c);
            else if (c == ' ') result.Append('+');
            else result.Append('%').Append(b.ToString(@"X2"));
        }

        return result.ToString();
    }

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
