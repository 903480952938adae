using System;
using System.Text;
using System.Text.RegularExpressions;

namespace NorvoFen.Main.Clipboard.Html;

#nullable enable

/// <summary>
/// Reads the HTML that other programs put on the clipboard (the "HTML Format": a header with the
/// byte offsets StartHTML, EndHTML, StartFragment and EndFragment, followed by the HTML in UTF-8).
/// </summary>
public static class HtmlClipboardHelper
{
    /// <summary>
    /// The copied fragment (between StartFragment and EndFragment), or null when there is no HTML
    /// on the clipboard.
    /// </summary>
    public static string? GetClipboardHtmlText()
    {
        var raw = getRaw();
        if (raw == null) return null;

        return slice(raw, "StartFragment", "EndFragment") ?? slice(raw, "StartHTML", "EndHTML") ?? raw;
    }

    /// <summary>
    /// The inner part of the copied document's body, or null when there is no HTML on the clipboard.
    /// </summary>
    public static string? GetClipboardHtmlTextBody()
    {
        var raw = getRaw();
        if (raw == null) return null;

        var html = slice(raw, "StartHTML", "EndHTML") ?? raw;
        var body = Regex.Match(html, @"<body[^>]*>(.*)</body\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        return body.Success ? body.Groups[1].Value : html;
    }

    private static string? getRaw()
    {
        if (!System.Windows.Forms.Clipboard.ContainsText(System.Windows.Forms.TextDataFormat.Html)) return null;

        var raw = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Html);
        return string.IsNullOrEmpty(raw) ? null : raw;
    }

    private static string? slice(string raw, string startName, string endName)
    {
        var start = headerValue(raw, startName);
        var end = headerValue(raw, endName);
        var bytes = Encoding.UTF8.GetBytes(raw);
        if (start < 0 || end < start || end > bytes.Length) return null;

        return Encoding.UTF8.GetString(bytes, start, end - start);
    }

    private static int headerValue(string raw, string name)
    {
        var match = Regex.Match(raw, "^" + name + @":\s*(-?\d+)", RegexOptions.Multiline);
        return match.Success ? int.Parse(match.Groups[1].Value) : -1;
    }
}
