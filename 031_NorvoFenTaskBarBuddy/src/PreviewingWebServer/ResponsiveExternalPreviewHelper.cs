/*
 * Replaces the skin placeholder in preview HTML with the fixed value light; null or empty input is
 * returned as is.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer;


internal static class ResponsiveExternalPreviewHelper {

	#region Public methods

	public static string? InsertAdditionalHtml(string html) {
		if (!string.IsNullOrEmpty(html)) {
			return coreDoInsertHtml(html);
		}

		return html;
	}

	#endregion // Public methods

	#region Private methods

	private static string? coreDoInsertHtml(string text) {
		text = text?.Replace("[[ZP.CurrentSkin]]", "light");
		return text;
	}

	#endregion // Private methods

}
