using System.Net;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.Dom;

/// <summary>
/// The object "project" of the page scripts (<c>[$=project.imageDescription(id, 'plain')$]</c>): what the
/// editor computes itself in the same form as a script would.
/// </summary>
public static class WebProjectScriptObject
{
    private static readonly Regex TagRegex = new(@"<[^>]*>", RegexOptions.Compiled);

    /// <summary>A text in the format a script asks for: "plain" gives the text without HTML tags and entities; any other format the text as it is.</summary>
    // ReSharper disable once InconsistentNaming
    public static string getFormatted(string? text, string? format)
    {
        if (string.IsNullOrEmpty(text)) return string.Empty;
        return string.Equals(format, @"plain", StringComparison.OrdinalIgnoreCase)
            ? WebUtility.HtmlDecode(TagRegex.Replace(text, string.Empty)).Trim()
            : text;
    }
}
