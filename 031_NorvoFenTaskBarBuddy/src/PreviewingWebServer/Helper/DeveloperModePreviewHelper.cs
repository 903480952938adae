/*
 * Developer-mode preview helpers that pass HTML through unchanged and reduce a URL to a numeric
 * key.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

using System;
using System.Globalization;

internal static class DeveloperModePreviewHelper {

	#region Public methods

	public static string? InsertAdditionalHtml(string html, string? urlAbsolute) {
		return html;
	}

	public static string NormalizeUrl(string url) {
		url = url.Trim().Trim('/').ToLowerInvariant();
		// Whitespace and slashes are trimmed and the text lower-cased first, so " /Docs/ " and
		// "docs" give the same key; string hashes differ between process runs.
		return Math.Abs(url.GetHashCode()).ToString(CultureInfo.InvariantCulture);
	}

	#endregion // Public methods
}
