/*
 * Outcome of a run: whether it was cancelled, plus the destination folder.
 */
namespace NorvoFen.HtmlSpider.ClientLibrary {
	public sealed class HtmlSpiderProcessResult {
		public bool Aborted { get; set; }
		public string BaseFolderPath { get; set; } = string.Empty;
	}
}
