namespace NorvoFen.Main.Pages.UI.SearchAndReplace;

/// <summary>
/// Whether the search dialog only searches or also replaces.
/// </summary>
public enum SearchAndReplaceComponentMode
{
	Search,
	Replace
}
