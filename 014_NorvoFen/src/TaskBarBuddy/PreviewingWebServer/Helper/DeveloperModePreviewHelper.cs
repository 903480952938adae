/*
 * InsertAdditionalHtml returns its input unchanged. NormalizeUrl trims whitespace and slashes,
 * lowercases, and returns the absolute string hash as decimal text.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

using System;
using System.Globalization;

internal static class DeveloperModePreviewHelper
{
    public static string InsertAdditionalHtml(string html, string urlAbsolute)
    {
        return (html);
    }

    public static string NormalizeUrl(string url)
    {
        url = url.Trim().Trim('/').ToLowerInvariant();
        return Math.Abs(url.GetHashCode()).ToString(CultureInfo.InvariantCulture);
    }
}
