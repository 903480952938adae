namespace NorvoFen.Main.Pages.UI.PageEditing;

/// <summary>
/// The tab the page editing dialog opens on (in the order of its tabs).
/// </summary>
public enum StartAtPage
{
	Default,
	Seo,
	OpenGraph,
	Attributes
}
