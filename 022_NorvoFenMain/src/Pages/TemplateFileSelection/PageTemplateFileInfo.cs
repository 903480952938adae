/*
 * Pairs a page template file with its running one-based position in a list.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

namespace NorvoFen.Main.Pages.TemplateFileSelection;

public sealed class PageTemplateFileInfo
{
	public PageTemplateInfo? TemplateHtmlFileInfo { get; set; }

	public int RunningOneBasedIndex { get; set; }
}
