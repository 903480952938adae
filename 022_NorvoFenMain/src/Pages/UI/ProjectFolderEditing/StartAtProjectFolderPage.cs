namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing;

/// <summary>
/// The tab the project folder editing dialog opens on.
/// </summary>
public enum StartAtProjectFolderPage
{
	Default,
	Attributes
}
