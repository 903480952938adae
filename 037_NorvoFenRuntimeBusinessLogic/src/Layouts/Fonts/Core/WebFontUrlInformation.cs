using System.Security.Cryptography;
using System.Text;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>A web font the pages load, and the address of its stylesheet (<see cref="WebFontsRenderUrlController"/>).</summary>
public sealed class WebFontUrlInformation
{
    public string? Family { get; set; }

    public string? Url { get; set; }
}

public static class WebFontUrlInformationExtensions
{
    /// <summary>
    /// A short hash of the list's addresses, for the query string of the fonts' stylesheet: a changed list of fonts
    /// gives a new value, so a browser does not keep the old stylesheet. "0" for no fonts.
    /// </summary>
    public static string GetCssUrlVersionHash(this IEnumerable<WebFontUrlInformation>? list)
    {
        var urls = (list ?? Enumerable.Empty<WebFontUrlInformation>()).Select(u => u.Url ?? string.Empty).ToArray();
        if (urls.Length == 0) return @"0";

        using var sha = SHA1.Create();
        var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", urls)));
        return string.Concat(hash.Take(4).Select(b => b.ToString(@"x2")));
    }
}
