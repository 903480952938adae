namespace NorvoFen.Main.Pages.UI;

/// <summary>
/// What the page tree shows as its root: nothing yet (no project), the project's only project
/// folder, or the project with its project folders below it.
/// </summary>
public enum TreeRootMode
{
	Empty,
	RootIsProjectFolder,
	RootIsParent
}
