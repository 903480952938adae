/*
 * Holds the CSS class and inline CSS being edited, both defaulting to empty strings.
 */
namespace NorvoFen.Main.PageContent.UI.Paragraphs.Edit;

internal sealed class ParagraphEditComponentModel
{
	public string CssClass { get; set; } = string.Empty;

	public string InlineCss { get; set; } = string.Empty;
}
