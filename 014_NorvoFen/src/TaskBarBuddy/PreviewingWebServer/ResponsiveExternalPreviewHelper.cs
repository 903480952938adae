/*
 * Replaces the current-skin placeholder in HTML with the fixed value light; null or empty input is
 * returned unchanged.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer;

using System;

internal static class ResponsiveExternalPreviewHelper
{
    public static string? InsertAdditionalHtml(string? html)
    {
        if (!String.IsNullOrEmpty(html))
        {
            return (doInsertHtml(html));
        }
        return (html);
    }

    private static string? doInsertHtml(string? text)
    {
        text = text?.Replace("[[ZP.CurrentSkin]]", "light");
        return (text);
    }
}
